/*
 * Shows a special weapon's detail dialog with the same In, Loop and Out state machine in
 * UpdateFunc. Play fills the name and effect text from the girl's special weapon data, colours the
 * text by the weapon's function type and shows the active or grey execute buttons depending on
 * ready. OnEnd receives true only when execute is tapped while ready.
 */
using System;
using UnityEngine;
using Garrimex;

public class UISpDetail
{
	// プロパティ
	private Action UpdateFunc = null;
	private Action<bool> OnEnd = null;
	
	// コンポーネント
	private AePlayer mAe = null;
	
	// Result
	private bool mReady = false;
	private bool mResult = false;
	
	/****
	 * パブリックメソッド
	 ****/
	/// <summary>
	/// 読み込んできます。
	/// </summary>
	public void Load()
	{
		// Aeを読み込む
		Loader.AePlayer.CreateAsync("Ae/SpecialInfo", "Atlas/CommonBattle", ae =>{
			mAe = ae;
		});
	}
	
	/// <summary>
	/// リリースします。
	/// </summary>
	public void Delete()
	{
		if( mAe != null )
		{
			mAe.Delete();
			mAe = null;
		}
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
	/// スペシャル表示。
	/// </summary>
	public void Disp()
	{
		mAe.Disp();
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// </summary>
	public void Play(GirlsUnit unit, bool ready, Action<bool> onEnd)
	{
		// Looks up the girl's special weapon and then its function type.
		var item = OriginData.StarWeapons[unit.Girl.SpArms];
		var spType = CinemaOrderSp.SpData.Dic[item.StarWeaponType].mSpFuncType;
		mReady = ready;

		mAe["SpecialBtnGray"].String = OriginData.SysTexts["BATTLE_SP_DETAIL_EXE"];
		mAe["SpecialBtnBlue"].String = OriginData.SysTexts["BATTLE_SP_DETAIL_EXE"];
		mAe["SpecialBtnRed"].String = OriginData.SysTexts["BATTLE_SP_DETAIL_CANCEL"];
		
		mAe["SpecialName"].String = item.Name;
		mAe["SpecialDetail"].String = item.FactorText;
		// One colour for function type 0, another for every other type.
		mAe["SpecialDetail"].Color = spType == 0 ? new ColorEx(0xFF5050u) : new ColorEx(0x50FF64u);
		
		// Blue buttons when ready and grey ones otherwise, so exactly one set shows.
		mAe["SpecialBtnBlue1"].Visible = mAe["SpecialBtnBlue2"].Visible = mAe["SpecialBtnBlue3"].Visible = mAe["SpecialBtnBlue"].Visible = mReady;
		mAe["SpecialBtnGray1"].Visible = mAe["SpecialBtnGray2"].Visible = mAe["SpecialBtnGray3"].Visible = mAe["SpecialBtnGray"].Visible = !mReady;
		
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
		if(mAe["SpecialBtnArea"].Tap)
		{
			// When not ready, tapping execute only plays a sound.
			if(mReady)
			{
				mResult = true;
				mAe.Play("Out");
				mAe.Loop = false;
				UpdateFunc = Update_Out;
			}
			else
			{
				TouchEffect.Se = "Se/sysse0004";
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
		// Only in the loop phase; clearing mResult makes OnEnd report false.
		if(mAe.Loop)
		{
			mResult = false;
			mAe.Play("Out");
			mAe.Loop = false;
			UpdateFunc = Update_Out;
		}
	}
}
