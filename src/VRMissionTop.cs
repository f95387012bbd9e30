/*
 * Drives the arena top screen. Start queues asynchronous loads into mAtlas, mAe and mAeLog, and
 * Init then fills text layers, builds the battle log and picks the first state for GameFunc. A
 * pending ranking reset runs Game_RankingResetIn, Game_RankingResetLoop and Game_RankingResetOut
 * before Game_Top, which handles button taps; while a dialog or web view is open GameFunc is null,
 * and the dialog's callbacks restore it. Disp redraws the battle points each call and reruns
 * TeamChange when the team state may have changed. The unready layers TeamChange sets are what
 * Game_Top checks before a sortie.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using Dalrenex;
using static Dalrenex.Utility;
using SortieUI;

public class VRMissionTop : IVRMission
{
	private enum AE { TOP, RESET, Length, }
	private enum ATLAS { TOP, RESET, Length, }

    /// <summary>
    /// Two slots, indexed by ATLAS.TOP and ATLAS.RESET; the RESET slot is only filled when a
    /// ranking reset is pending, so otherwise it stays null.
    /// </summary>
    private Atlas[] mAtlas = new Atlas[(int)ATLAS.RESET + 1];
    /// <summary>
    /// Same layout as mAtlas, holding animation players; Disp checks the RESET entry for null for
    /// this reason.
    /// </summary>
    private AePlayer[] mAe = new AePlayer[(int)AE.RESET + 1];

	/// <summary>
	/// Layer names for the five battle point icons; icon i is visible when the current points
	/// exceed i.
	/// </summary>
	private string[] mBPLayer = new string[] { "Bp1", "Bp2", "Bp3", "Bp4", "Bp5", };
	/// <summary>
	/// Indexed directly by the battle point count, so it covers counts 0 through 10.
	/// </summary>
	private string[] mBPNumStr = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", };

	private SortieUI.UIFleetSelect mUIFleetSelect = new SortieUI.UIFleetSelect(false, true);

	private ScrollViewCanvasSet mScrollViewCanvasSet;
	private ScrollView mScrollView { get { return mScrollViewCanvasSet.mScrollView; } }

	/// <summary>
	/// One player per battle log line, sized from mBattleLog in Start and filled by Init in the
	/// same order.
	/// </summary>
	private AePlayer[] mAeLog;
	private TimeString mTimeString;
	private NumberAtlas mRatingNumberAtlas;

	/// <summary>
	/// Result of the last SortieCheck in TeamChange, read by Disp and by the opponent button
	/// handling in Game_Top.
	/// </summary>
	private TeamData.SORTIE_STATUS mTeamCondition;

	// タイミング依存のエラーを無視して出撃可能な状態かをチェックするためのフラグ
	private int mIgnoreSt_FatigueError = -129;

	//-------------------------------------------------------------------------
	protected override void Start()
	{
		// TOP画面ではリターンボタンを使わない演出
		MainMenu.TEvParam("ReturnButton", false, false, false);

		// The battle log scroll view sits on its own child object so OnDestroy can destroy it as a
		// whole.
		var logObj = new GameObject("BattleLog");
		logObj.transform.SetParent(this.transform);
		mScrollViewCanvasSet = logObj.AddComponent<ScrollViewCanvasSet>();

		mTimeString = new TimeStringSec(string.Format(OriginData.SysTexts["VRMISSION_BPREPAIR_TIME"],"HH:mm:ss"));
		
		// Loads finish through callbacks that write into the arrays, so each entry is null until
		// its load completes.
		Loader.Atlas.CreateAsync("Atlas/Arena/ArenaTop", (atlas) => mAtlas[(int)ATLAS.TOP] = atlas);
		Loader.AePlayer.CreateAsync("Ae/Arena/ArenaTop", "Atlas/Arena/ArenaTop", (ae) => mAe[(int)AE.TOP] = ae);

		mAeLog = new AePlayer[mBattleLog.Count];
		for(int ii = 0; ii < mAeLog.Length; ii++)
		{
			// Copies the loop counter so each callback writes its own slot rather than the
			// counter's final value.
			int i = ii;
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaBattleLogText", "Atlas/Arena/ArenaTop", (ae) => mAeLog[i] = ae);
		}

		mUIFleetSelect.Load("Ae/Arena/ArenaBattleMemberPos", "Atlas/Arena/ArenaTop");

		if(IsRankingReset)
		{
			mRatingNumberAtlas = new NumberAtlas("RatingPoint", "RatingPoint_Num", new string[] { "1", "10", "100", "1000", "10000", "100000", "1000000", "10000000", });
			Loader.Atlas.CreateAsync("Atlas/Arena/ArenaReset", (atlas) => mAtlas[(int)ATLAS.RESET] = atlas);
			// Ranks 1 to 10 use a separate reset animation that shows rank images; ranks above 10
			// use the text-based one.
			if(mData.mResetRank <= 10)
			{
				Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResetTop10", "Atlas/Arena/ArenaReset", (ae) => mAe[(int)AE.RESET] = ae);
			}
			else
			{
				Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResetUnder10", "Atlas/Arena/ArenaReset", (ae) => mAe[(int)AE.RESET] = ae);
			}
		}
	}

	//-------------------------------------------------------------------------
	protected override void OnDestroy()
	{
		if(mScrollViewCanvasSet != null)
		{
			if(mScrollViewCanvasSet.gameObject != null)
			{
				GameObject.Destroy(mScrollViewCanvasSet.gameObject);
			}
			mScrollViewCanvasSet = null;
		}

		mAtlas = null;

		if(mAe != null)
		{
			for(int i = 0; i < mAe.Length; i++)
			{
				if(mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		mAeLog = null;

		if(mUIFleetSelect != null)
		{
			// Saves the fleet list ordering before the selector is deleted; Init hands mSorting
			// back through SetTeamSorting, so the ordering carries over when the screen is built
			// again.
			mSorting = mUIFleetSelect.GetTeamSorting();
			mUIFleetSelect.Delete();
			mUIFleetSelect = null;
		}

		mTimeString = null;
		mRatingNumberAtlas = null;
	}

	//-------------------------------------------------------------------------
	public override void Init()
	{
		mAe[(int)AE.TOP]["HintText"].String = OriginData.SysTexts["HINT_VRMISSION_TOP"];
		mAe[(int)AE.TOP]["RankText"].String = GameCalc.ToRankText(mUserData.Rank);
		mAe[(int)AE.TOP]["RatingPointText"].String = mUserData.RatingText;
		// Picks the largest nonzero unit: 2 days 5 hours shows the day text with 2, 0 days 3 hours
		// shows the hour text with 3, and anything under an hour shows minutes.
		mAe[(int)AE.TOP]["RankingTimeLimit"].String = 
			mRankingTimeSpan.Days > 0  ? string.Format(OriginData.SysTexts["VRMISSION_RANKING_TIMELIMIT_DAY"],mRankingTimeSpan.Days) : 
			mRankingTimeSpan.Hours > 0 ? string.Format(OriginData.SysTexts["VRMISSION_RANKING_TIMELIMIT_HOUR"],mRankingTimeSpan.Hours) :
			string.Format(OriginData.SysTexts["VRMISSION_RANKING_TIMELIMIT_MINUTE"],mRankingTimeSpan.Minutes);
		mAe[(int)AE.TOP]["BpRepairText"].String = OriginData.SysTexts["VRMISSION_BPREPAIR_BUTTON"];
		mAe[(int)AE.TOP]["BpRepairAllText"].String = OriginData.SysTexts["VRMISSION_BPREPAIR_ALL_BUTTON"];

		mAe[(int)AE.TOP]["ArenaBadge"].String = string.Format(OriginData.SysTexts["GAHCA_TEXT_PRICE"], UserData.Items["VRBADGE"].DispCount.ToString());

		Utility.SetLayerAll(mScrollView.gameObject, LayerMask.NameToLayer("UI"));

		mAe[(int)AE.TOP]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
		mAe[(int)AE.TOP]["BattleLogArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);

		// 演習期間終了情報
		mAe[(int)AE.TOP]["AggregateMark"].Visible = false;
		mAe[(int)AE.TOP]["TermMark"].Visible = false;
		// TermMark shows when the term is over and aggregation is done, AggregateMark when it is
		// over but not yet aggregated; the opponent button chooses its message with the same
		// split.
		if (IsOutOfTerm)
		{
			if (IsAggregated)
			{
				mAe[(int)AE.TOP]["TermMark"].Visible = true;
			}
			else
			{
				mAe[(int)AE.TOP]["AggregateMark"].Visible = true;
			}
		}

		mAe[(int)AE.TOP]["RankingFont"].String = OriginData.SysTexts["VRMISSION_TOP_RANKING"];
		mAe[(int)AE.TOP]["RatingPoint"].String = OriginData.SysTexts["VRMISSION_TOP_RATING"];

		// The push notice shows when at least one cell in the first reward list can be received;
		// FindIndex returns -1 when none match.
		mAe[(int)AE.TOP]["RewardListButton_Push"].Visible = 
			mData.mRewardList[0].FindIndex((VRMissionRewardList.BaseCell a) => (a as VRMissionRewardList.RatingCell).CanReceive) >= 0;

		// 対戦履歴表示
		for(int i = 0; i < mBattleLog.Count; i++)
		{
			// Each entry is added with a size argument of 120, and mAeLog must hold at least as
			// many players as mBattleLog has entries.
			mScrollView.AddContent(120, mAeLog[i]);
			mAeLog[i]["BattleLog1"].String = mBattleLog[i];
			mAeLog[i].Play();
		}

		// Starts from team sTeamNo; the first callback moves to the star badge shop scene and the
		// second passes selector events to the main menu check.
		mUIFleetSelect.Init(sTeamNo, null, 
		() => { SceneChange.Invoke("StarBadgeShop");  }, // 星徽章交換所ボタンをタップ
		(tev) => { CheckMainMenuTap(tev); }); // メインメニュー制御
		mUIFleetSelect.SetTeamSorting(mSorting);
		// Sets mTeamCondition and the unready layers that Disp and Game_Top read.
		TeamChange(mUIFleetSelect.mTeamNo);

		mAe[(int)AE.TOP].Play();
		mUIFleetSelect.Play();

		// ランキングリセットを確認
		if(IsRankingReset)
		{
			// Cleared in mData at once so the reset sequence plays only once, even if the screen
			// is built again.
			IsRankingReset = false;

			// メインメニューを隠す
			MainMenu.Stop(MainMenu.TYPE.TOP);
			// The main menus stay stopped, and the battle log stays hidden, until the player taps
			// during Game_RankingResetLoop.
			MainMenu.Stop(MainMenu.TYPE.MAIN);

			// ScrollViewCanvasSetを隠す
			mScrollViewCanvasSet.gameObject.SetActive(false);

			// 表示するAEの初期化
			SePlayer.Play("Se/jingle0001", 128);
			// The in section plays once without looping; Game_RankingResetIn waits for its end
			// frame before switching to the loop section.
			mAe[(int)AE.RESET].Play("in");
			mAe[(int)AE.RESET].Loop = false;

			mAe[(int)AE.RESET]["HintText"].String = OriginData.SysTexts["VRMISSION_RANKING_REWARD_SEND"];
			mRatingNumberAtlas.Set(mAe[(int)AE.RESET], mAtlas[(int)ATLAS.RESET], mData.mResetRating, 3);
			// Top 10 ranks are drawn as images named RankTop_ plus the rank, so rank 3 uses
			// RankTop_3 on both rank layers; other ranks are written as rank text.
			if(mData.mResetRank <= 10)
			{
				mAe[(int)AE.RESET]["Rank"].Texture = mAtlas[(int)ATLAS.RESET]["RankTop_" + mData.mResetRank];
				mAe[(int)AE.RESET]["Rank2"].Texture = mAtlas[(int)ATLAS.RESET]["RankTop_" + mData.mResetRank];
			}
			else
			{
				mAe[(int)AE.RESET]["Rank"].String = GameCalc.ToRankText(mData.mResetRank);
			}
            GameFunc = Game_RankingResetIn;

		}
		else
		{
            GameFunc = Game_Top;
		}

        Loader.AeBinary.Clear();
        Loader.AePlayer.Clear();
	}

	//-------------------------------------------------------------------------
	public override void Disp()
	{
		int bp = UserData.BattlePoint.Now;
		for(int i = 0; i < mBPLayer.Length; i++)
		{
			mAe[(int)AE.TOP][mBPLayer[i]].Visible = (bp > i);
		}

		// Exactly one number layer is visible: R for zero, W from 1 up to MAX, B above MAX. For
		// example, 3 points show Bp1 to Bp3 and the W number 3.
		if (bp == 0)
		{
			mAe[(int)AE.TOP]["BpNumberR"].Visible = true;
			mAe[(int)AE.TOP]["BpNumberR"].String = mBPNumStr[bp];
			mAe[(int)AE.TOP]["BpNumberW"].Visible = false;
			mAe[(int)AE.TOP]["BpNumberB"].Visible = false;
		}
		else if (bp <= UserData.BattlePoint.MAX)
		{
			mAe[(int)AE.TOP]["BpNumberR"].Visible = false;
			mAe[(int)AE.TOP]["BpNumberW"].Visible = true;
			mAe[(int)AE.TOP]["BpNumberW"].String = mBPNumStr[bp];
			mAe[(int)AE.TOP]["BpNumberB"].Visible = false;
		}
		else
		{
			mAe[(int)AE.TOP]["BpNumberR"].Visible = false;
			mAe[(int)AE.TOP]["BpNumberW"].Visible = false;
			mAe[(int)AE.TOP]["BpNumberB"].Visible = true;
			mAe[(int)AE.TOP]["BpNumberB"].String = mBPNumStr[bp];
		}

		// Remaining recovery time is shown only while points are below the maximum, formatted
		// through mTimeString.
		if(UserData.BattlePoint.IsMax)
		{
			mAe[(int)AE.TOP]["BpRepairTime"].Visible = false;
		}
		else
		{
			var time = TimeSpan.FromSeconds(UserData.BattlePoint.GetRemainSeconds());
			mAe[(int)AE.TOP]["BpRepairTime"].Visible = true;
			mAe[(int)AE.TOP]["BpRepairTime"].String = mTimeString.SetText(time);
		}

		// チームの状態チェック
		if(mTeamCondition == TeamData.SORTIE_STATUS.FATIGUE_ERROR)
		{
			// 出撃できない状態の場合はチェック条件を緩くしてチェック
			var status2 = UserData.Teams[sTeamNo].SortieCheck(null, mIgnoreSt_FatigueError, "NONE");
			// Once the looser check no longer reports fatigue, TeamChange reruns the normal check
			// so the unready layers update without the player switching teams.
			if(status2 != TeamData.SORTIE_STATUS.FATIGUE_ERROR)
			{
				TeamChange(sTeamNo);
			}
		}
		else if(mAe[(int)AE.TOP]["UnreadyBp"].Visible && bp > 0)
		{
			// Points came back while the battle point warning was showing, so the team state is
			// recomputed to clear it.
			TeamChange(sTeamNo);
		}

		mAe[(int)AE.TOP].Disp();
		mUIFleetSelect.Disp();
		// Only created when a ranking reset was pending at Start.
		if(mAe[(int)AE.RESET] != null)
		{
			mAe[(int)AE.RESET].Disp();
		}
	}

	//-------------------------------------------------------------------------
	private void Game_RankingResetIn()
	{
		// Each reset state polls the reset animation's end frame and moves on: the in section,
		// then the loop section until a tap, then the out section, then Game_Top.
		if(mAe[(int)AE.RESET].EndFrame)
		{
			mAe[(int)AE.RESET].Play("loop");
			mAe[(int)AE.RESET].Loop = true;
            GameFunc = Game_RankingResetLoop;
		}
	}

	//-------------------------------------------------------------------------
	private void Game_RankingResetLoop()
	{
		// A tap anywhere ends the loop; the out section plays while the menus and the battle log
		// are shown again.
		if(Garrimex.Touch.CheckTap())
		{
			Utility.PlayTapSe();

			mAe[(int)AE.RESET].Play("out");
			mAe[(int)AE.RESET].Loop = false;

			MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
			MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);

			// ScrollViewを再表示
			mScrollViewCanvasSet.gameObject.SetActive(true);

            GameFunc = Game_RankingResetOut;
		}
	}

	//-------------------------------------------------------------------------
	private void Game_RankingResetOut()
	{
		if(mAe[(int)AE.RESET].EndFrame)
		{
			mAe[(int)AE.RESET].Stop();
			GameFunc = Game_Top;
		}
	}

	//-------------------------------------------------------------------------
	private void Game_Top()
	{
		// Nothing on the screen reacts while a load is running.
		if(BaseLoader.IsBusy)
		{
			return;
		}

		if(CheckMainMenuTap(MainMenu.Tap()))
		{
			return;
		}

		// Checked again after the main menu tap so that no button below runs in a frame where the
		// loader has become busy.
		if(BaseLoader.IsBusy)
		{
			return;
		}

        if (mAe[(int)AE.TOP]["HelpButton"].Tap)
        {
			Utility.PlayTapSe();
			// Clearing GameFunc stops input handling while the web view is open, and its close
			// callback restores Game_Top; the dialogs below follow the same pattern.
			GameFunc = null;
			FullWebView.Open(OriginData.Url.ServerSwitch("ARENA_HELP"), true, () =>
			{
				GameFunc = Game_Top;
			}, "WebViewArena");
		}
		else if (mAe[(int)AE.TOP]["RankingButton"].Tap)
		{
			Utility.PlayTapSe();
			GameFunc = null;
			FullWebView.Open(OriginData.Url.ServerSwitch("ARENA_RANKING"), true, () =>
			{
				GameFunc = Game_Top;
			}, "WebViewArena");
		}
		else if (mAe[(int)AE.TOP]["LastRankingButton"].Tap)
		{
			Utility.PlayTapSe();
			GameFunc = null;
			FullWebView.Open(OriginData.Url.ServerSwitch("ARENA_LAST_RANKING"), true, () =>
			{
				GameFunc = Game_Top;
			}, "WebViewArena");
		}
		else if(mAe[(int)AE.TOP]["BpRepairButton"].Tap)
		{
			// BP回復
			GameFunc = null;
			if(UserData.BattlePoint.IsMax)
			{
				MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_BPREPAIR_NG"], () =>
				{
					GameFunc = Game_Top;
				});
			}
			else
			{
				// The first callback spends an item to recover one point and returns to Game_Top
				// whatever the result; the second stops loading and opens the shop; the third
				// returns with no change.
				MessageBox.PlayItemDialog(OriginData.SysTexts["VRMISSION_BPREPAIR_MSG"], "BP_RECOVER", () =>
				{
					UserData.BattlePoint.RecoverOne(true, (success) =>
					{
						GameFunc = Game_Top;
					});
				},
				() =>
				{
					LoaderStop(() =>
					{
						SceneChange.Invoke("Shop");
					});
				}, () =>
				{
					GameFunc = Game_Top;
				});
			}
		}
		else if(mAe[(int)AE.TOP]["BpRepairAllButton"].Tap)
		{
			// BP回復
			GameFunc = null;
			if(UserData.BattlePoint.IsMax)
			{
				MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_BPREPAIR_NG"], () =>
				{
					GameFunc = Game_Top;
				});
			}
			else
			{
				// Same flow as the single repair, but it recovers all points with the full
				// recovery item.
				MessageBox.PlayItemDialog(OriginData.SysTexts["VRMISSION_BPREPAIR_ALL_MSG"], "BP_RECOVER_FULL", () =>
				{
					UserData.BattlePoint.RecoverAll(true, (success) =>
					{
						GameFunc = Game_Top;
					});
				},
				() => {
					LoaderStop(() => {
						SceneChange.Invoke("Shop");
					});
				}, () =>
				{
					GameFunc = Game_Top;
				});
			}
		}
		else if(mAe[(int)AE.TOP]["RewardListButton"].Tap)
		{
			// 報酬リスト
			Utility.PlayTapSe("Se/sysse0007");
			LoaderStop(() =>
			{
                SubSceneChange.Invoke(typeof(VRMissionRewardList));
			});
		}
		else if(mAe[(int)AE.TOP]["TradeShopButton"].Tap)
		{
			// 交換所
			Utility.PlayTapSe("Se/sysse0007");
			// Set before the scene change so the shop opens on this tab.
			Shop.sDefaultTabName = "演習";       // 交換所を表示させるときに演習を選択する
			LoaderStop(() => 
			{
				SceneChange.Invoke("Shop");
			});
		}
		else if(mAe[(int)AE.TOP]["OpponentButton"].Tap)
		{
			// 対戦相手ボタン
			// 期間終了のチェック
			if (IsOutOfTerm)
			{
				// The opponent button checks in order: term over, missing mission, team problem,
				// no battle points, then sortie warnings, so only the first blocking reason is
				// reported.
				if (IsAggregated)
				{
					MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_OUT_OF_TERM_MSG"], () =>
					{
						GameFunc = Game_Top;
					});
				}
				else
				{
					MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_AGGREGATE_MSG"], () =>
					{
						GameFunc = Game_Top;
					});
				}
			}
			// ミッションを受けていない
			else if (mAe[(int)AE.TOP]["UnreadyMission"].Visible)
			{
				// Without a mission only a sound plays, and the screen stays in Game_Top.
				Utility.PlayTapSe("Se/sysse0004");
			}
			// チームの状態チェック
			else if(mAe[(int)AE.TOP]["UnreadyTeam"].Visible)
			{
				GameFunc = null;
				// The message comes from the stored condition: a broken robot leads to the Factory
				// scene, while a missing leader and every other blocking state lead to the Team
				// scene, each through the first callback.
				switch(mTeamCondition)
				{
					case TeamData.SORTIE_STATUS.ROBOT_BREAK:
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_ROBOT_BREAK"],
					() => {
						LoaderStop(() => {
							SceneChange.Invoke("Factory");
						});
					},
					() => {
						GameFunc = Game_Top;
					});
					break;
					case TeamData.SORTIE_STATUS.NO_LEADER:
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NO_LEADER"],
					() => {
						LoaderStop(() => {
							SceneChange.Invoke("Team");
						});
					},
					() => {
						GameFunc = Game_Top;
					});
					break;
					default:
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NG"],
					() => {
						LoaderStop(() => {
							SceneChange.Invoke("Team");
						});
					},
					() => {
						GameFunc = Game_Top;
					});
					break;
				}
			}
			// BPが0
			else if(mAe[(int)AE.TOP]["UnreadyBp"].Visible)
			{
				GameFunc = null;
					MessageBox.PlayDialogOK(OriginData.SysTexts["VRMISSION_BP_ERROR"],
					() => {
						GameFunc = Game_Top;
					});
			}
			// 出撃確認ウィンドウ
			else
			{
				GameFunc = null;
				// HP and fatigue warnings ask for confirmation before moving to the opponent list;
				// any other condition goes there directly.
				switch(mTeamCondition)
				{
					case TeamData.SORTIE_STATUS.HP_DANGER:
					case TeamData.SORTIE_STATUS.HP_WARNING:
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_HP_WARNING"],
					() => 
					{
						LoaderStop(() => {
							SubSceneChange.Invoke(typeof(VRMissionOpponent));
						});
					},
					() => {
						GameFunc = Game_Top;
					});
					break;
					case TeamData.SORTIE_STATUS.WARNING:
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_FATIGUE_WARNING"],
					() =>
					{
						LoaderStop(() => {
							SubSceneChange.Invoke(typeof(VRMissionOpponent));
						});
					},
					() => {
						GameFunc = Game_Top;
					});
					break;
					default:
					Utility.PlayTapSe();
					LoaderStop(() => {
						SubSceneChange.Invoke(typeof(VRMissionOpponent));
					});
					break;
				}
			}
		}
		else if(mAe[(int)AE.TOP]["TeamSwipeArea"].Edge && !BaseLoader.IsBusy)
		{
            // A swipe on the team area hands input to the fleet selector through Game_UI; the
            // first callback returns to Game_Top and applies the chosen team, and the second and
            // third turn the return button parameters and battle log scrolling off and back on.
            GameFunc = Game_UI;
			mUIFleetSelect.Start(() => 
				{
                    GameFunc = Game_Top;
					TeamChange(mUIFleetSelect.mTeamNo);
				},
				() =>
				{
					MainMenu.TEvParam("ReturnButton", false, true, true);
					mScrollView.m_ScrollRect.enabled = false;
					mScrollView.m_Scrollbar.gameObject.SetActive(false);
				},
				() =>
				{
					MainMenu.TEvParam("ReturnButton", false, false, false);
					mScrollView.m_ScrollRect.enabled = true;
					mScrollView.m_Scrollbar.gameObject.SetActive(true);
				});
		}
		else
		{
			mUIFleetSelect.Update();
		}
	}
	//-------------------------------------------------------------------------
	private void Game_UI()
	{
		// Main menu taps are only handled while the fleet selector is not busy; otherwise, or when
		// no tap is consumed, the selector is updated.
		if(!mUIFleetSelect.IsBusy && CheckMainMenuTap(MainMenu.Tap()))
		{
			return;
		}
		mUIFleetSelect.Update();
	}

	//-------------------------------------------------------------------------
	protected override void OnTapReturn()
	{
		SceneChange.Invoke("CCC");
	}
	
	//-------------------------------------------------------------------------
	private void TeamChange(int teamNo)
	{
		// Stored first so Disp rechecks the same team afterwards.
		sTeamNo = teamNo;
		TeamData team = UserData.Teams[teamNo];

		mUserData.SetTeam(team);

		// Shows TNO + 1, so TNO 0 appears as 1.
		mAe[(int)AE.TOP]["TeamName"].String = string.Format(OriginData.SysTexts["PROBE_TEAM"], team.TNO + 1);
		mAe[(int)AE.TOP]["TeamName"].Environment.EdgeTable = null;
		mTeamCondition = team.SortieCheck(null, 2, "NONE");	// チームの状態を保存

		// エラー状態
		mAe[(int)AE.TOP]["UnreadyMission"].Visible = false;
		// All unready layers and the sortie effect are cleared first, so exactly one of the four
		// states is visible after the checks below.
		mAe[(int)AE.TOP]["UnreadyTeam"].Visible = false;
		mAe[(int)AE.TOP]["UnreadyBp"].Visible = false;
		mAe[(int)AE.TOP]["SortieButtonEf"].Visible = false;
		mAe[(int)AE.TOP]["OpponentButton"].Texture = null;
		if(mTeamCondition == TeamData.SORTIE_STATUS.ERROR)
		{
			mAe[(int)AE.TOP]["UnreadyMission"].Visible = true;
		}
		else if(mTeamCondition < TeamData.SORTIE_STATUS.WARNING)
		{
			// Depends on enum order: any status below WARNING other than ERROR counts as a team
			// problem, while WARNING and above fall through to the battle point check.
			mAe[(int)AE.TOP]["UnreadyTeam"].Visible = true;
		}
		else if(UserData.BattlePoint.Now == 0)
		{
			mAe[(int)AE.TOP]["UnreadyBp"].Visible = true;
		}
		else
		{
			mAe[(int)AE.TOP]["SortieButtonEf"].Visible = true;
			// Only a ready team gets the opponent button image; otherwise the texture stays null.
			mAe[(int)AE.TOP]["OpponentButton"].Texture = mAtlas[(int)ATLAS.TOP]["OpponentBtn"];
		}
	}

	// 複合
	private int ArenaID
	{
		get { return mData.mArenaID; }
	}
	/// <summary>
	/// These properties forward to mData, so values such as IsRankingReset are kept there rather
	/// than on this screen object.
	/// </summary>
	private bool IsRankingReset
	{
		get { return mData.IsRankingReset; }
		set { mData.IsRankingReset = value; }
	}
	private bool IsOutOfTerm
	{
		get { return mData.IsOutOfTerm; }
		set { mData.IsOutOfTerm = value; }
	}
	private bool IsAggregated
	{
		get { return mData.IsAggregated; }
		set { mData.IsAggregated = value; }
	}
	private List<string> mBattleLog
	{
		get { return mData.mBattleLog; }
	}
	private TimeSpan mRankingTimeSpan
	{
		get { return mData.mRankingTimeSpan; }
	}
}
