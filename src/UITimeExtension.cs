/*
 * Handles the battle time-out. Play runs the time-out animation, and Update_WaitAe opens a dialog
 * when it ends. The dialog offers four choices: continue by item, continue by crystals, open a
 * shop, or end the battle. The continue choices send interruption data to the server, refresh the
 * user data and call OnEnd(true). Ending calls OnEnd(false).
 */
using System;
using UnityEngine;

public class UITimeExtension
{
	// プロパティ
	private Action UpdateFunc = null;
	private Func<byte[]> GetInterruptionData = null;
	private Action<bool> OnEnd = null;
	
	// コンポーネント
	private Garrimex.AePlayer mAe = null;
	private SimpleShop mSimpleShop = null;
	
	/****
	 * パブリックメソッド
	 ****/
	/// <summary>
	/// 読み込んできます。
	/// </summary>
	public void Load()
	{
		// Aeを読み込む
		Loader.AePlayer.CreateAsync("Ae/Battle/TimeOut", "Atlas/BattleStart", ae =>{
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
	/// エフェクト表示。
	/// </summary>
	public void Disp()
	{
		mAe.Disp();
	}
	
	/// <summary>
	/// 呼び出し元のクラスから呼び出されます。
	/// </summary>
	public void Play(SimpleShop simpleShop, Func<byte[]> getInterruptionData, Action<bool> onEnd)
	{
		GetInterruptionData = getInterruptionData;
		OnEnd = onEnd;
		
		mSimpleShop = simpleShop;
		
		UpdateFunc = Update_WaitAe;
		mAe.Play();
	}
	
	private void Update_WaitAe()
	{
		if(mAe.EndFrame)
		{
			mAe.Stop();
			
			PlayDialog();
		}
	}
	
	private void PlayDialog()
	{
		// Cleared because the message box now drives input until a choice is made.
		UpdateFunc = null;
		
		MessageBox.PlayItemBadgeDialog(OriginData.SysTexts["BATTLE_EXTENSION"], "EXTENSION",
			() =>{	// ガチャチケ消費して続行
				// GetInterruptionData is called when the choice is made, so the data sent is
				// current at that moment.
				WebAPI.Battle.time_extension(true,
					GetInterruptionData(),
					() =>{
						// Item更新
						UserData.Items.SetServerData(BaseAPI.getData(BaseAPI.DATA.ITEM));
						
						OnEnd(true);
					});
			},
			() =>{	// クリスタル消費して続行
				WebAPI.Battle.time_extension(false,
					GetInterruptionData(),
					() =>{
						// Item,CrystalBalance更新
						UserData.Root.SetServerData_StarBatch(BaseAPI.getData(BaseAPI.DATA.STAR));
						
						OnEnd(true);
					});
			},
			() =>{	// チケットを増やす（もしくはクリスタルを増やす）
				mSimpleShop.Play();
				
				// The shop runs in Update; OnEnd = PlayDialog reopens this dialog when the shop
				// closes, so the player can choose again.
				UpdateFunc = mSimpleShop.Main;
				mSimpleShop.OnEnd = PlayDialog;
			},
			() =>{	// 戦闘終了
				OnEnd(false);
			}
		);
	}
}
