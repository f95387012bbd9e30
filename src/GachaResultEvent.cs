/*
 * Shows the prizes won from an event draw in a shared event list and, when the list's OK is
 * tapped, hands control to the room stored in the static NextRoom. Callers set the static
 * GetResult and NextRoom before the room starts. ResourceLoad creates the list and DispStart
 * initialises it with GetResult and plays it in result mode. UpdateMain then drives and draws it
 * each frame, and DispEnd stops it.
 */
using System.Collections.Generic;
using UnityEngine;

/* ------------------------------------------------------------------------- *
 * ガチャ結果（イベント P3専用）
 * ------------------------------------------------------------------------- */
public class GachaResultEvent : BaseRoom
{
	// 外部セット
	public static Gacha.ROOM NextRoom;

	// Variable
	private STATE mState;

	// 獲得リスト
	private CommonListEvent mPrizeList = null;
	
	// 獲得品一覧
	public static List<CommonListEvent.EventPrize> GetResult = null;
	
	//! 初期化
	protected override void Init()
	{
	}
	
	//! 破棄
	protected override void Quit()
	{
	}

	//! 更新メイン
	protected override void UpdateMain()
	{
		// 入力チェック
		if (IsActive)
		{
			switch (mState)
			{
			case STATE.IDLE:
				mPrizeList.Main();

				if (mPrizeList.TapOk())
				{
					// Setting ChangeRoom to NextRoom and clearing IsActive requests the room
					// change and stops input handling, so OK cannot be acted on twice.
					TouchEffect.Se = "Se/sysse0002";
					BaseLoader.Enable = false;					// ローダーを不許可にする
					ChangeRoom = (int)NextRoom;
					IsActive = false;
				}
				break;
			}
		}
		
		// 描画
		if (gameObject.activeSelf)
		{
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			// Drawing runs whenever the object is active, independent of IsActive, so the list is
			// checked for null.
			if (mPrizeList != null) mPrizeList.Disp();
		}
	}

	//! リソースロード
	public override void ResourceLoad()
	{
		mPrizeList = new CommonListEvent();
	}

	//! リソースデリート
	public override void ResourceDelete()
	{
		// 削除
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		
		if (mPrizeList != null)
		{
			mPrizeList.Destroy();
		}
	}
	
	//! ルーム開始
	public override void DispStart()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, true, true);

		// 稼動
		SetActive(true);
		mState = STATE.IDLE;
		Garrimex.Fade.In(0.5f);
		
		mPrizeList.Init();
		// GetResult is read here, so it must already hold the prizes when DispStart is called.
		mPrizeList.SetBaseList(GetResult);
		mPrizeList.Play(CommonListEvent.MODE.RESULT);
	}

	//! ルーム終了
	public override void DispEnd()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, false, true);

		if(mPrizeList!=null) mPrizeList.Stop();
		SetActive(false);
	}
	
	//! 更新ルーム開始
	public override void UpdateStart()
	{
		// ChangeRoom is set to -1 on both update start and update end so a room number from a
		// previous pass is not acted on again.
		IsActive = true;
		ChangeRoom = -1;
	}

	//! 更新ルーム終了
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	/// <summary>
	/// UpdateMain only handles IDLE, and any other value makes it ignore input.
	/// </summary>
	enum STATE
	{
		NONE = 0,
		IDLE,
		
		STAT_LOAD,
		STAT_INIT,
		STAT_MAIN
	};
}
