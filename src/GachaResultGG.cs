/*
 * Shows the weapons and GG gear won from a draw as tappable cells inside a top animation, and
 * opens a status view for a tapped cell. Callers set the static GetResult, ResultText and
 * NextRoom. ResourceLoad starts async loads of the top animation, the list atlas, and a cell for
 * each prize, with the cell's layout chosen by prize type. DispStart fills the cells, embeds them
 * in the top animation and plays it. UpdateMain runs a state machine: IDLE waits for OK or a cell
 * tap, STAT_LOAD starts loading a status view, STAT_INIT waits for the loader and shows it, and
 * STAT_MAIN runs it until it closes.
 */
using System;
using UnityEngine;

/* ------------------------------------------------------------------------- *
 * ガチャ結果（GG）
 * ------------------------------------------------------------------------- */
public class GachaResultGG : BaseRoom
{
	// 外部セット
	public static Gacha.ROOM NextRoom;

	// Variable
	private STATE mState;

	// セル
	private Garrimex.AePlayer[] mCell = null;

	// Atlas
	private Garrimex.Atlas mAtlas;

	// ステータス
	private ArmsStatus mArmsStatus;
	/// <summary>
	/// Both status views are created in ResourceLoad and drawn each frame, but only the one
	/// matching the selected prize's Type is loaded and run.
	/// </summary>
	private GearStatus mGearStatus;
	
	// 見てるカプセル番号
	private int mSelectIndex;
	
	// 獲得品一覧
	public static CommonListEvent.EventPrize[] GetResult = null;
	/// <summary>
	/// When non-empty, DispStart writes this into the top animation's ResultText layer;
	/// ResourceDelete resets it to empty.
	/// </summary>
	public static string ResultText = string.Empty;
	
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
				// OK takes priority, so cell taps are not checked on a frame when OK is tapped.
				if (mAe[(int)AE.TOP]["OkBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					BaseLoader.Enable = false;					// ローダーを不許可にする
					ChangeRoom = (int)NextRoom;
					IsActive = false;
				}
				else 
				{
					// カードタップ
					for (int i = 0; i < mCell.Length; i++)
					{
						// The loop has no break, so if several cells report a tap on the same
						// frame, the highest index becomes mSelectIndex.
						if (mCell[i]["TapArea"].Tap)
						{
							mSelectIndex = i;
							mState = STATE.STAT_LOAD;
						}
					}
				}
				break;

			case STATE.STAT_LOAD:
				// ロード
				if (GetResult[mSelectIndex].Type == REWORD.REWARD_GGEAR)
				{
					// Load runs only when the view is not yet set up. Prize types other than GG
					// gear and weapon load nothing but still move on to STAT_INIT.
					if (!mGearStatus.IsSetOk) mGearStatus.Load();
				}
				else if(GetResult[mSelectIndex].Type == REWORD.REWARD_WEAPON)
				{
					if (!mArmsStatus.IsSetOk) mArmsStatus.Load();
				}
				mState = STATE.STAT_INIT;
				break;
			// STAT_INIT does nothing while BaseLoader.IsBusy, so the status view is initialised
			// only after the load started in STAT_LOAD completes.
			case STATE.STAT_INIT:
				// ステータスの処理
				if (BaseLoader.IsBusy) break;
				
				// メインメニュー調整
				MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);

				// ロード完了
				if (GetResult[mSelectIndex].Type == REWORD.REWARD_GGEAR)
				{
					if (!mGearStatus.IsSetOk) mGearStatus.Init();
					mGearStatus.Lock = true;
					// The single prize is wrapped in a one-element array with Index 0, so the
					// status view holds only that robot.
					mGearStatus.Robot = new HoldRobot[] { GetResult[mSelectIndex].Robot };
					mGearStatus.Index = 0;

					mGearStatus.RobotLoadAsync(GetResult[mSelectIndex].Robot.RID);
					mGearStatus.DispOn();
				}
				else if (GetResult[mSelectIndex].Type == REWORD.REWARD_WEAPON)
				{
					if (!mArmsStatus.IsSetOk) mArmsStatus.Init();
					mArmsStatus.Lock = true;
					mArmsStatus.Arms = new HoldArms[] { GetResult[mSelectIndex].Arms };
					mArmsStatus.Index = 0;

					mArmsStatus.ArmsLoadAsync(GetResult[mSelectIndex].Arms.AID);
					mArmsStatus.DispOn();
				}
				mState = STATE.STAT_MAIN;
				break;
			case STATE.STAT_MAIN:
				// ステータスを閉じる判定
				bool close = false;
				// Closing is driven by the main menu's ReturnButton, which is enabled in STAT_INIT
				// and disabled again on the way back to IDLE.
				MainMenu.TEv tap = MainMenu.Tap();
				if (tap != null)
				{
					if (tap.TouchLayer == "ReturnButton") close = true;
				}

				if (GetResult[mSelectIndex].Type == REWORD.REWARD_GGEAR)
				{
					// ステータス
					mGearStatus.Main();
					if (close) mGearStatus.DispOff();
					// The state returns to IDLE only once the view reports itself inactive, which
					// may take frames after DispOff.
					if (!mGearStatus.IsActive)
					{
						// メインメニュー調整
						MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
						mState = STATE.IDLE;
					}
				}
				else if (GetResult[mSelectIndex].Type == REWORD.REWARD_WEAPON)
				{
					// ステータス
					mArmsStatus.Main();
					if (close) mArmsStatus.DispOff();
					if (!mArmsStatus.IsActive)
					{
						// メインメニュー調整
						MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
						mState = STATE.IDLE;
					}
				}
				break;
			}
		}
		
		// 描画
		if (gameObject.activeSelf)
		{
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			mAe[(int)AE.TOP].Disp();

			// ステータス
			if (mArmsStatus != null) mArmsStatus.Disp();
			// Both status views are drawn whenever they exist, whatever the state.
			if (mGearStatus != null) mGearStatus.Disp();
		}
	}

	//! リソースロード
	public override void ResourceLoad()
	{
		// ステータス
		mArmsStatus = new ArmsStatus();
		mGearStatus = new GearStatus();

		// ロード
		mAe = new Garrimex.AePlayer[1];
		Loader.AePlayer.CreateAsync("Ae/GachaResult_StarBadge", "Atlas/GachaResult", (Garrimex.AePlayer ap) =>
		{
			mAe[(int)AE.TOP] = ap;
		});
		
		// Atlas
		Loader.Atlas.CreateAsync("Atlas/CommonList", (Garrimex.Atlas atlas) =>
		{
			mAtlas = atlas;
		}, true, true);

		// セルロード
		mCell = new Garrimex.AePlayer[GetResult.Length];
		for (int i = 0; i < GetResult.Length; i++)
		{
			// pos copies i because a for-loop variable is shared by all closures; without the
			// copy, every callback would write to the slot at the loop's final value.
			int pos = i;
			if (GetResult[i].Type == REWORD.REWARD_GGEAR)
			{
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_GGHP", "Atlas/CommonList", (Garrimex.AePlayer ap) =>
				{
					mCell[pos] = ap;
				});
			}
			else if(GetResult[i].Type == REWORD.REWARD_WEAPON)
			{
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_Arms", "Atlas/CommonList", (Garrimex.AePlayer ap) =>
				{
					mCell[pos] = ap;
				});
			}
		}
	}
	private enum AE
	{
		TOP = 0,
		MAX
	};

	//! リソースデリート
	public override void ResourceDelete()
	{
		ResultText = string.Empty;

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

		if (mCell != null)
		{
			for (int i = 0; i < mCell.Length; i++)
			{
				if (mCell[i] != null)
				{
					mCell[i].Delete();
					mCell[i] = null;
				}
			}
		}
		if (mArmsStatus != null)
		{
			mArmsStatus.Delete();
			mArmsStatus = null;
		}
		if (mGearStatus != null)
		{
			mGearStatus.Delete();
			mGearStatus = null;
		}
	}
	
	//! ルーム開始
	public override void DispStart()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, true, true);

		mAe[(int)AE.TOP].Play();
		
		// The animation's own text is replaced only when ResultText is non-empty.
		if(!string.IsNullOrEmpty(ResultText)) mAe[(int)AE.TOP]["ResultText"].String = ResultText;

		if (GetResult != null)
		{
			for (int i = 0; i < mCell.Length; i++)
			{
				if (GetResult[i].Type == REWORD.REWARD_GGEAR)
				{
					// 固定セル
					CommonCellUtils.GGHPCell_Setup(GetResult[i].Robot, mCell[i], mAtlas, SortInfo.CATEGORY.ID, false);
					
					// GG
					int gg_pos = i;
					// gg_pos is copied for the same closure reason, and the robot image is
					// attached whenever its atlas arrives, possibly after the cell has started
					// playing.
					Loader.Atlas.CreateAsync("Atlas/GGList/"+GetResult[i].Robot.RID, (Garrimex.Atlas _gg_atlas) =>
					{
						// 登録
						mCell[gg_pos]["GGPos"] = _gg_atlas[0];
					}, true, true);
				}
				else if (GetResult[i].Type == REWORD.REWARD_WEAPON)
				{
					// 固定セルの作成
					CommonCellUtils.HoldArmsCell_Setup(GetResult[i].Arms, mCell[i], mAtlas, SortInfo.CATEGORY.RANK, false);

					// 武器
					int arms_pos = i;
					Loader.Atlas.CreateAsync("Atlas/ArmsList/"+GetResult[i].Arms.AID, (Garrimex.Atlas _single) =>
					{
						// 登録
						mCell[arms_pos]["ArmsPos"] = _single[0];
					}, true, true);
				}
				mCell[i]["NewMark"].Visible = GetResult[i].IsNew;
				// The cell is then embedded in a 1-based, two-digit layer of the top animation:
				// index 0 fills Cell01 and index 9 fills Cell10.
				mCell[i].Play();
				// 挿入
				mAe[(int)AE.TOP]["Cell" + (i+1).ToString("00")] = new Garrimex.AeLayerAe(mCell[i]);
			}
		}
		
		// 稼動
		SetActive(true);
		mState = STATE.IDLE;
		Garrimex.Fade.In(0.5f);
	}

	//! ルーム終了
	public override void DispEnd()
	{
		// メインメニュー調整
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, false, true);

		mAe[(int)AE.TOP].Stop();
		SetActive(false);
	}
	
	//! 更新ルーム開始
	public override void UpdateStart()
	{
		IsActive = true;
		ChangeRoom = -1;
	}

	//! 更新ルーム終了
	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	enum STATE
	{
		NONE = 0,
		IDLE,
		
		STAT_LOAD,
		STAT_INIT,
		STAT_MAIN
	};
}
