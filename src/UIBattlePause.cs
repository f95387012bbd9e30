/*
 * Runs the pause dialog as a state machine in UpdateFunc: Play starts the "In" clip, Update_In
 * switches to "Loop", Update_Loop handles the withdraw and cancel buttons, and Update_Out waits
 * for "Out" to finish before calling OnEnd with the result. Load is asynchronous and must finish
 * before Play or Disp. After a withdrawal has been chosen, later Plays show grey, inactive
 * buttons.
 */
using System;
using UnityEngine;
using Garrimex;

public class UIBattlePause
{
	// プロパティ
	private Action UpdateFunc = null;
	private Action<bool> OnEnd = null;

	// コンポーネント
	private AePlayer mAe = null;
	private AePlayer mAeBtn = null;
	private Atlas mAtlas = null;
	
	// Result
	private bool mResult = false;
	private bool mMono = false;
	
	/****
	 * パブリックメソッド
	 ****/
	/// <summary>
	/// 読み込んできます。
	/// </summary>
	public void Load()
	{
		Loader.Atlas.CreateAsync("Atlas/CommonBattle", atlas =>{
			mAtlas = atlas;
		});
		
		Loader.AePlayer.CreateAsync("Ae/PauseInfo", "Atlas/CommonBattle", ae =>{
			mAe = ae;
		});
	}
	
	/// <summary>
	/// リリースします。
	/// </summary>
	public void Delete()
	{
		UpdateFunc = null;
		OnEnd = null;
		
		if( mAe != null )
		{
			mAe.Delete();
			mAe = null;
		}
		
		mAtlas = null;
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// </summary>
	public void Update()
	{
		if(UpdateFunc != null)
		{
			UpdateFunc();
		}
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// ポーズ表示。
	/// </summary>
	public void Disp()
	{
		mAe.Disp();
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// </summary>
	public void Play(Action<bool> onEnd)
	{
		// mResult still true here means the last dialog ended in withdrawal; mMono makes the
		// button swap happen only once.
		if(mResult && !mMono)
		{
			mMono = true;
			
			mAe["BtnRed1"] = new AeLayerMono(mAtlas["SpecialBtnRed1"]);
			mAe["BtnRed2"] = new AeLayerMono(mAtlas["SpecialBtnRed2"]);
			mAe["BtnRed3"] = new AeLayerMono(mAtlas["SpecialBtnRed1"]);
			mAe["WithdrawlBtnText"].Color = Color.gray;
		}
		
		// Reset so that a cancel reports false.
		mResult = false;
		mAe["PauseText"].String = OriginData.SysTexts["BATTLE_PAUSE_WITHDRAW_MESSAGE"];
		mAe["WithdrawlBtnText"].String = OriginData.SysTexts["BATTLE_PAUSE_WITHDRAW_BUTTON"];
		mAe["CancelBtnText"].String = OriginData.SysTexts["BATTLE_PAUSE_CANCEL_BUTTON"];
		
		mAe.Play("In");
		mAe.Loop = false;
		
		mAe.UnscaleTime = true;
		
		UpdateFunc = Update_In;
		OnEnd = onEnd;
		
		SePlayer.Play("Se/sysse0015");
	}
	
	/// <summary>
	/// Update_In
	/// </summary>
	private void Update_In()
	{
		if(mAe.EndFrame)
		{
			mAe.Play("Loop");
			mAe.Loop = true;
			
			UpdateFunc = Update_Loop;
		}
	}
	
	/// <summary>
	/// Update_Loop
	/// </summary>
	private void Update_Loop()
	{
		if(mAe["WithdrawBtnArea"].Tap)
		{
			// With mono buttons a withdraw tap only plays a sound and the dialog stays open.
			if(mMono)
			{
				TouchEffect.Se = "Se/sysse0004";
			}
			else
			{
				TouchEffect.Se = "Se/sysse0007";
				mAe.Play("Out");
				mAe.Loop = false;
				UpdateFunc = Update_Out;
				
				// Kept until Update_Out hands it to OnEnd.
				mResult = true;
			}
		}
		else if(mAe["CancelBtnArea"].Tap)
		{
			TouchEffect.Se = "Se/sysse0003";
			Cancel();
		}
	}
	
	/// <summary>
	/// Update_Out
	/// </summary>
	private void Update_Out()
	{
		if(mAe.EndFrame)
		{
			mAe.Stop();
			OnEnd(mResult);
			UpdateFunc = null;
		}
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// </summary>
	public void Cancel()
	{
		// Loop is true only in the loop phase, so Cancel during "In" or "Out" does nothing.
		if(mAe.Loop)
		{
			mAe.Play("Out");
			mAe.Loop = false;
			UpdateFunc = Update_Out;
		}
	}
}
