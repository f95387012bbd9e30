/*
 * Runs the battle HUD for normal and boss battles. Load starts async creation of four animation
 * players and builds the damage lists plus either enemy windows or boss and core windows. Init
 * returns early while BaseLoader.IsBusy is set; otherwise it attaches those windows as layers of
 * the players and starts them playing. Each frame, the Disp methods draw according to the static
 * VisibleMode, and the Update methods turn taps into callback calls. BattleStart, BattlePause,
 * BattleEnd and BattleRestart toggle mFlag, which decides which inputs respond. Speed and auto
 * mode live in UserData.Option through properties, and UISpGauge spreads one SP value over two bar
 * layers.
 */
using UnityEngine;
using System;

using System.IO;
using System.Text;
using System.Collections.Generic;

using Garrimex;

public class NormalGirlsConsole : GirlsConsole
{

	/// <summary>
	/// Indices into mFlag, with Length sizing it. SPEED, AUTO and PAUSE gate the three buttons in
	/// UpdateBtn, HOLD gates UpdateArmsReserve, SPDETAIL gates the long-tap detail in UpdateTouch,
	/// and IS_PAUSE records whether BattlePause last paused.
	/// </summary>
	private enum FLAG
	{
		SPEED,
		AUTO,
		PAUSE,
		HOLD,
		SPDETAIL,
		IS_PAUSE,
		Length
	}

	/// <summary>
	/// Indices into mAe; UI_MAX is 4, matching the array size.
	/// </summary>
	private enum UI
	{
		BTLMAIN,
		BTLMAIN_BTN,
		BTLTEAM,
		LINK_TARGET,

		UI_MAX
	}

	/// <summary>
	/// The AutoMode setter wraps these values, so repeated decrements cycle SP, MAIN, NONE, then SP
	/// again.
	/// </summary>
	private enum AUTOMODE
	{
		NONE,
		MAIN,
		SP,
	}

	//-----------------------------------------------

	public Action OnTapPause;
	/// <summary>
	/// UpdateTouch consumes a tap only when one of these callbacks returns true.
	/// </summary>
	public Func<GirlsUnit, bool> OnTapGirls;
	public Func<GirlsUnit, bool> OnTapSpButton;
	public Func<GirlsUnit, bool> OnSpDetailOpen;

	//-----------------------------------------------
	public static VISIBLE VisibleMode = VISIBLE.ALL;

	private Flag mFlag = new Flag((int)FLAG.Length);

	private UIAllyWindow mUIAllyWindow = new UIAllyWindow();
	private UISpGauge mUISpGauge = new UISpGauge();
	private StringBuilder mStr = new StringBuilder();
	/// <summary>
	/// Drop counts per rarity, where rarity 1 to 3 uses index 0 to 2.
	/// </summary>
	private int[] mItemBoxNum = new int[3];
	/// <summary>
	/// Maps a digit 0 to 9 to its string for SetTime.
	/// </summary>
	private string[] mTimeStr = new string[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

	private AePlayer[] mAe = new AePlayer[4];
	private bool IsBoss;
	/// <summary>
	/// Is 0 while the timer shows normally and 1 once it has gone under 10 seconds; SetTime uses it
	/// to change the limit layers only on transitions.
	/// </summary>
	private int mTimerState;

	/// <summary>
	/// Active enemy units are packed into consecutive slots, so unused trailing slots stay null,
	/// and in boss battles every slot is null.
	/// </summary>
	private BattleCommonUI.EnemyTeamWin[] mEnemyUnitWindow = new BattleCommonUI.EnemyTeamWin[6];
	private BattleCommonUI.BossWindow mBossWindow;
	private BattleCommonUI.CoreWindow[] mCoreWindow;
	/// <summary>
	/// Index 0 serves the ally windows and index 1 serves the enemy or boss windows.
	/// </summary>
	private BattleCommonUI.DamageAeList[] mDamage = new BattleCommonUI.DamageAeList[2];

	/// <summary>
	/// Bitmask keyed by UnitNo that keeps each ally's main-arms hold state across a link selection.
	/// </summary>
	private int mMainArmsHoldSave;

	private TeamData mEnemyTeamData;
	private Atlas mAtlas;
	//---------------------------------
	protected override void OnDestroy()
	{
		// Clears the tap callbacks, then deletes each owned player, window and damage list before
		// the base cleanup runs.
		OnTapGirls = null;
		OnTapSpButton = null;

		if (mUISpGauge != null)
		{
			mUISpGauge.Dispose();
			mUISpGauge = null;
		}
		mStr = null;
		mItemBoxNum = null;
		mTimeStr = null;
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

		if (mUIAllyWindow != null)
		{
			mUIAllyWindow.Delete();
			mUIAllyWindow = null;
		}

		if (mEnemyUnitWindow != null)
		{
			for (int i = 0; i < mEnemyUnitWindow.Length; i++)
			{
				if (mEnemyUnitWindow[i] != null)
				{
					mEnemyUnitWindow[i].Delete();
					mEnemyUnitWindow[i] = null;
				}
			}
			mEnemyUnitWindow = null;
		}
		if (mBossWindow != null)
		{
			mBossWindow.Delete();
			mBossWindow = null;
		}
		if (mCoreWindow != null)
		{
			for (int i = 0; i < mCoreWindow.Length; i++)
			{
				mCoreWindow[i].Delete();
				mCoreWindow[i] = null;
			}
			mCoreWindow = null;
		}

		if (mDamage != null)
		{
			for (int i = 0; i < mDamage.Length; i++)
			{
				mDamage[i].Delete();
				mDamage[i] = null;
			}
			mDamage = null;
		}
		base.OnDestroy();
	}

	//---------------------------------
	public override void Load(TeamData ally, TeamData enemy, bool isBoss)
	{
		base.Load(ally, enemy, isBoss);
		IsBoss = isBoss;
		mEnemyTeamData = enemy;
		mFlag.SetFlagAll(false);
		// The four CreateAsync callbacks fill the mAe slots later, and Init indexes those slots.
		Loader.AePlayer.CreateAsync(
							"Ae/Battle/Main",
							"Atlas/BattleMain",
							delegate(AePlayer ap)
							{
								mAe[(int)UI.BTLMAIN] = ap;
							});

		Loader.AePlayer.CreateAsync(
							"Ae/Battle/MainButton",
							"Atlas/BattleMain",
							delegate(AePlayer ap)
							{
								mAe[(int)UI.BTLMAIN_BTN] = ap;
							});

		Loader.AePlayer.CreateAsync(
							"Ae/Battle/TeamPos",
							"Atlas/BattleMain",
							delegate(AePlayer ap)
							{
								mAe[(int)UI.BTLTEAM] = ap;
							});
		Loader.AePlayer.CreateAsync(
							"Ae/LinkTarget",
							"Atlas/CommonBattle",
							delegate(AePlayer ap)
							{
								mAe[(int)UI.LINK_TARGET] = ap;
							});
		// These lists are handed out in Init: mDamage[0] goes to the ally window and mDamage[1]
		// becomes the DamageList of each enemy or boss window.
		mDamage[0] = new BattleCommonUI.DamageAeList("Ae/Battle/Damage1", "Atlas/BattleMain", 8);
		mDamage[1] = new BattleCommonUI.DamageAeList("Ae/Battle/Damage2", "Atlas/BattleMain", 8);

		mUIAllyWindow.Load(ally);

		if(IsBoss)
		{
			// Takes the first BossUnit in GameCalc.UnitEntry and creates one CoreWindow for each
			// of its core units.
			BossUnit boss = (BossUnit)GameCalc.UnitEntry.Find(a => a is BossUnit);
			mBossWindow = new BattleCommonUI.BossWindow(boss);
			mBossWindow.Load();

			mCoreWindow = new BattleCommonUI.CoreWindow[boss.mCoreUnit.Count];
			for(int i = 0;i < mCoreWindow.Length;i++)
			{
				mCoreWindow[i] = new BattleCommonUI.CoreWindow(boss.mCoreUnit[i]);
				mCoreWindow[i].Load();
			}
		}
		else
		{
			// WinIndex counts only active units. For example, if units 0 and 2 are active and unit
			// 1 is not, they get windows 0 and 1. Init repeats the same skip rule so each index
			// reaches the same window.
			int WinIndex = 0;
			for(int i = 0;i < mEnemyTeamData.Unit.Length;i++)
			{
				if(mEnemyTeamData.Unit[i].IsActive() == false)
				{
					continue;
				}
				GirlsUnit u = GameCalc.UnitEntry.Find(a => a.Force == FORCE.ENEMY && a.UnitNo == i);
				mEnemyUnitWindow[WinIndex] = new BattleCommonUI.EnemyTeamWin(u);
				mEnemyUnitWindow[WinIndex].Load();
				WinIndex++;
			}
		}
	}

	//---------------------------------
	protected override void Init()
	{
		if(BaseLoader.IsBusy)
		{
			return;
		}

		// mAtlas is first set here, so LowSpeedTex, HighSpeedTex and the Switching textures depend
		// on Init having run.
		mAtlas = Loader.Atlas.Create("Atlas/BattleMain", true);
		mDamage[0].Init(true);
		mDamage[1].Init(false);
		// Places ally window n into the BTLTEAM layer named GirlsWinPos plus n+1; for example,
		// window 0 goes into GirlsWinPos1.
		mUIAllyWindow.Init(
							delegate(int n, AePlayer ae)
							{
								mStr.Length = 0;
								mStr.Append("GirlsWinPos").Append(n+1);
								mAe[(int)UI.BTLTEAM][mStr.ToString()] = new AeLayerAe(ae);
								
							}, 
							mDamage[0]);

		if(IsBoss)
		{
			mBossWindow.Init();
			mBossWindow.DamageList = mDamage[1];

			mAe[(int)UI.BTLMAIN]["BossWinPos"] = new AeLayerAe(mBossWindow.Ae);

			if(mCoreWindow != null)
			{
				foreach(var core in mCoreWindow)
				{
					if(core != null)
					{
						core.Init();
					}
				}
			}
		}
		else
		{
			int WinIndex = 0;
			for(int i = 0;i < mEnemyTeamData.Unit.Length;i++)
			{
				if(mEnemyTeamData.Unit[i].IsActive() == false)
				{
					continue;
				}
				mEnemyUnitWindow[WinIndex].Init();
				mEnemyUnitWindow[WinIndex].DamageList = mDamage[1];

				mStr.Length = 0;
				// Names run from EnemyWinPos1, following the packed window index.
				mStr.Append("EnemyWinPos").Append(WinIndex+1);
				mAe[(int)UI.BTLMAIN][mStr.ToString()] = new AeLayerAe(mEnemyUnitWindow[WinIndex].Ae);

				WinIndex++;
			}
		}

		// The limit backgrounds stay hidden until SetTime first drops below 10 seconds.
		mAe[(int)UI.BTLMAIN]["PhaseBackLimit1"].Visible = false;
		mAe[(int)UI.BTLMAIN]["PhaseBackLimit2"].Visible = false;

		// Shows the counts currently stored in mItemBoxNum.
		mAe[(int)UI.BTLMAIN]["ItemBox1Num"].String = mItemBoxNum[0].ToString();
		mAe[(int)UI.BTLMAIN]["ItemBox2Num"].String = mItemBoxNum[1].ToString();
		mAe[(int)UI.BTLMAIN]["ItemBox3Num"].String = mItemBoxNum[2].ToString();
		mAe[(int)UI.BTLMAIN_BTN]["SpdBtn"] = (mSpeed == Battle.SPEED.LOW) ? LowSpeedTex : HighSpeedTex;
		// AutoMode 0, 1 or 2 selects BtSwitching1, 2 or 3.
		mAe[(int)UI.BTLMAIN_BTN]["Switching"].Texture = mAtlas["BtSwitching"+(AutoMode+1)];

		mUISpGauge.Init(mAe[(int)UI.BTLMAIN], mAtlas);

		mAe[(int)UI.BTLMAIN].Play();
		mAe[(int)UI.BTLMAIN_BTN].Play();
		mAe[(int)UI.BTLTEAM].Play();

		// Load cleared every flag, so before BattleStart only the speed and auto buttons respond.
		mFlag.SetFlag((int)FLAG.SPEED, true);
		mFlag.SetFlag((int)FLAG.AUTO, true);
		InitEnd();
	}
	//---------------------------------
	public void DispCoreGauge()
	{
		// Core gauges are drawn only in modes other than NONE, BTN_ONLY and OPTION_BTN, projected
		// through the battle camera.
		if(VisibleMode == VISIBLE.NONE)
		{
			return;
		}
		if(VisibleMode == VISIBLE.BTN_ONLY)
		{
			return;
		}
		if(VisibleMode == VISIBLE.OPTION_BTN)
		{
			return;
		}
		if(mCoreWindow == null)
		{
			return;
		}
		foreach(var W in mCoreWindow)
		{
			if(W != null)
			{
				W.Disp(Battle.battleCamera.m_Camera);
			}
		}
	}
	//---------------------------------
	public void DispEnemyWindow()
	{
		if(VisibleMode == VISIBLE.NONE)
		{
			return;
		}
		if(VisibleMode == VISIBLE.BTN_ONLY)
		{
			return;
		}
		if(VisibleMode == VISIBLE.OPTION_BTN)
		{
			return;
		}
		mAe[(int)UI.BTLMAIN].Disp();
		mDamage[1].Disp();
	}
	//---------------------------------
	public void DispAllyWindow()
	{
		// Unlike the enemy side, the ally windows are still drawn in BTN_ONLY.
		if(VisibleMode == VISIBLE.NONE)
		{
			return;
		}
		if(VisibleMode == VISIBLE.OPTION_BTN)
		{
			return;
		}
		mAe[(int)UI.BTLTEAM].Disp();
		mDamage[0].Disp();
	}
	//---------------------------------
	public void DispBtn()
	{
		// The buttons are drawn in every mode except NONE.
		if(VisibleMode == VISIBLE.NONE)
		{
			return;
		}
		mAe[(int)UI.BTLMAIN_BTN].Disp();
	}

	//---------------------------------
	public bool UpdateBtn()
	{
		// Returns true when a button used the tap. Buttons are checked in the order speed, auto,
		// pause, and only the first tapped one is handled per call.
		if(IsBusy)
		{
			return false;
		}
		if(UserData.Root.IsTutorial)
		{
			return false;
		}
		if(VisibleMode == VISIBLE.NONE)
		{
			return false;
		}
		//速度変更ボタン
		if(mAe[(int)UI.BTLMAIN_BTN]["SpdBtn"].Tap && mFlag.GetFlag((int)FLAG.SPEED))
		{
			mSpeed = (mSpeed == Battle.SPEED.LOW) ? Battle.SPEED.HIGH : Battle.SPEED.LOW;
			mAe[(int)UI.BTLMAIN_BTN]["SpdBtn"] = (mSpeed == Battle.SPEED.LOW) ? LowSpeedTex : HighSpeedTex;
			// While paused, the new speed is only stored; BattlePause(false) applies it later
			// through mSpeed.
			if(!mFlag.GetFlag((int)FLAG.IS_PAUSE))
			{
				Battle.GameSpeed = mSpeed;
				Time.timeScale = GameCalc.BattleSpeed;
			}
			return true;
		}

		//自動戦闘ボタン
		if(mAe[(int)UI.BTLMAIN_BTN]["Switching"].Tap && mFlag.GetFlag((int)FLAG.AUTO))
		{
			// Stepping below NONE wraps to SP in the setter, so 0 minus 1 becomes 2.
			AutoMode--;
			mAe[(int)UI.BTLMAIN_BTN]["Switching"].Texture = mAtlas["BtSwitching"+(AutoMode+1)];
			return true;
		}
		//ポーズボタン
		if(mAe[(int)UI.BTLMAIN_BTN]["PauseBtn"].Tap && mFlag.GetFlag((int)FLAG.PAUSE))
		{
			OnTapPause();
			return true;
		}
		return false;
	}

	//---------------------------------
	public void UpdateArmsReserve()
	{
		if(VisibleMode == VISIBLE.NONE)
		{
			return;
		}
		if(VisibleMode == VISIBLE.OPTION_BTN)
		{
			return;
		}

		if(mFlag.GetFlag((int)FLAG.HOLD))
		{
			mUIAllyWindow.UpdateArmsReserve();
		}
	}
	//---------------------------------
	public bool UpdateTouch()
	{
		// Taps are tried in priority order: the SP button once the gauge is full, then a long-tap
		// detail request, then a main-arms hold. With CinemaUIDisp on, the SP reservation is
		// released at once; otherwise IsSPAction is set.
		if(mUIAllyWindow.mSpWindow != null && mUISpGauge.IsReady)
		{
			if(OnTapSpButton(mUIAllyWindow.mSpWindow.GUnit))
			{
				if(UserData.Option.CinemaUIDisp)
				{
					mUIAllyWindow.SPUnreserving();
				}
				else
				{
					mUIAllyWindow.IsSPAction = true;
				}
				return true;
			}
		}
		if(mFlag.GetFlag((int)FLAG.SPDETAIL))
		{
			BattleCommonUI.BattleTeamWin sel = mUIAllyWindow.CheckLongTapWindow();
			if(sel != null)
			{
				if(OnSpDetailOpen(sel.GUnit))
				{
					mUIAllyWindow.SetSpDetailWindow(sel);
					return true;
				}
			}
		}

		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			// OnTapGirls is called only for windows that are holding, because of short-circuit
			// evaluation, and the hold is cleared once the callback accepts.
			if(W.IsMainArmsHold && OnTapGirls(W.GUnit))
			{
				W.IsMainArmsHold = false;
				return true;
			}
		}
		return false;
	}
	//---------------------------------
	public void UpdateLinkSelect()
	{
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			W.LinkCheck();
		}
	}
	//---------------------------------
	public void UpdateState()
	{
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			W.Main();
		}
		//ポーズ時はこれ以上動かさない
		if(Time.timeScale == 0.0f)
		{
			return;
		}

		if(IsBoss)
		{
			if(mBossWindow != null)
			{
				mBossWindow.Main();
			}
			if(mCoreWindow != null)
			{
				foreach(var W in mCoreWindow)
				{
					if(W != null)
					{
						W.Main();
					}
				}
			}
		}
		else
		{
			foreach(var W in mEnemyUnitWindow)
			{
				if(W == null)
				{
					continue;
				}
				W.Main();
			}
		}
	}

	//---------------------------------
	public void BattleStart()
	{
		// SetFlagAll(true) also sets IS_PAUSE, so it is cleared again straight after.
		mFlag.SetFlagAll(true);
		mFlag.SetFlag((int)FLAG.IS_PAUSE, false);
	}
	//---------------------------------
	public void BattlePause(bool pause)
	{
		// Detail long-taps are disabled only while paused, and Battle.GameSpeed becomes STOP on
		// pause or the stored mSpeed on resume.
		mFlag.SetFlag((int)FLAG.SPEED, true);
		mFlag.SetFlag((int)FLAG.AUTO, true);
		mFlag.SetFlag((int)FLAG.PAUSE, true);
		mFlag.SetFlag((int)FLAG.HOLD, true);
		mFlag.SetFlag((int)FLAG.SPDETAIL, !pause);
		mFlag.SetFlag((int)FLAG.IS_PAUSE, pause);
		Battle.GameSpeed = pause ? Battle.SPEED.STOP : mSpeed;
		Time.timeScale = GameCalc.BattleSpeed;
	}
	//---------------------------------
	public void BattleEnd()
	{
		mFlag.SetFlagAll(false);
		// Besides disabling every input, this hides the HUD, so every Disp method and UpdateBtn do
		// nothing.
		VisibleMode = VISIBLE.NONE;
	}
	//---------------------------------
	public void BattleRestart()
	{
		mFlag.SetFlagAll(true);
		mFlag.SetFlag((int)FLAG.IS_PAUSE, false);
		VisibleMode = VISIBLE.ALL;
	}
	//---------------------------------
	public void LinkSelectStart(GirlsUnit main_attacker)
	{
		// Saves each ally's hold state into mMainArmsHoldSave; for example, unit 2 holding sets
		// bit 1<<2, which is 4. It then clears the hold and marks the main attacker apart from the
		// other link candidates.
		mFlag.SetFlag((int)FLAG.HOLD, false);
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null || W.GUnit == null)
			{
				continue;
			}
			if(W.IsMainArmsHold)
			{
				mMainArmsHoldSave = mMainArmsHoldSave | (1 << W.GUnit.UnitNo);
			}
			else
			{
				mMainArmsHoldSave = mMainArmsHoldSave & ~(1 << W.GUnit.UnitNo);
			}
			W.IsMainArmsHold = false;
			W.ReliefOff();
			if(W.GUnit == main_attacker)
			{
				W.LinkMain();
			}
			else
			{
				W.LinkReady();
			}
		}

		foreach(var W in mEnemyUnitWindow)
		{
			//ターゲットになる相手にはリンクターゲットを表示
			if(W != null && W.GUnit == main_attacker.MainArmsTarget.GUnit)
			{
				mAe[(int)UI.LINK_TARGET].Loop = false;
				mAe[(int)UI.LINK_TARGET].Play();
				W.Ae["LinkTarget"] = new AeLayerAe(mAe[(int)UI.LINK_TARGET]);
			}
		}

	}
	//---------------------------------
	public void LinkSelectEnd(ref List<GirlsUnit> units)
	{
		// Adds linked units to the caller's list. Linked units drop their saved hold and the
		// others get it back; for example, mask 0b0101 with unit 2 linked becomes 0b0001, so only
		// unit 0 resumes holding.
		mFlag.SetFlag((int)FLAG.HOLD, true);
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null || W.GUnit == null)
			{
				continue;
			}
			if(W.IsLink)
			{
				units.Add(W.GUnit);
				// The & 0x1f matches C#'s own masking of int shift counts, so it selects the same
				// bit as the other shifts.
				mMainArmsHoldSave = mMainArmsHoldSave & ~(1 << (W.GUnit.UnitNo & 0x1f));
			}
			W.LinkOff();
			W.IsMainArmsHold = ((mMainArmsHoldSave & (1 << W.GUnit.UnitNo)) > 0);
		}
		foreach(var W in mEnemyUnitWindow)
		{
			if(W == null)
			{
				continue;
			}
			// Replaces the marker with an empty layer.
			W.Ae["LinkTarget"] = new AeLayer();
		}
	}
	//---------------------------------
	public void LoadReserve(TeamUnit tUnit, GirlsUnit gUnit)
	{
		// Passes the reserve data to the ally window whose unit has the same UnitNo.
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W.GUnit != null && W.GUnit.UnitNo == gUnit.UnitNo)
			{
				W.ReserveLoad(tUnit, gUnit);
			}
		}
	}
	//---------------------------------
	public void CheckMainArmsState(out int readyCnt, out int criticalCnt)
	{
		readyCnt = 0;
		criticalCnt = 0;
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			// A window counts as ready or critical when its GirlsHexAdd or Critical layer is
			// visible.
			if(W.Ae["GirlsHexAdd"].Visible)
			{
				readyCnt++;
			}
			if(W.Ae["Critical"].Visible)
			{
				criticalCnt++;
			}
		}
	}

	//---------------------------------
	public override void SetTime(float time)
	{
		// Turns seconds into hundredths and shows four digits as SS:CC. For example, 12.34 gives
		// T=1234 and the text "12:34"; values of 100 seconds or more lose their leading digits.
		int T = (int)(time * 100.0f);
		mStr.Length = 0;
		mStr.Append(mTimeStr[(T%10000) / 1000]);
		mStr.Append(mTimeStr[(T%1000) / 100]);
		mStr.Append(":");
		mStr.Append(mTimeStr[(T%100) / 10]);
		mStr.Append(mTimeStr[T%10]);
		// Under 3 seconds the text gets a red colour prefix, and while mTimerState is 1 every call
		// sets the Limit2 texture and hides Limit1.
		if(time < 3.0f)
		{
			//やばいぞ！
			if(mTimerState == 1)
			{
				mAe[(int)UI.BTLMAIN]["PhaseBackLimit2"] = mAtlas["PhaseBackLimit2"];
				mAe[(int)UI.BTLMAIN]["PhaseBackLimit1"].Visible = false;
			}
			mStr.Insert(0, "#ff0000");
		}
		else if(time < 10.0f)
		{
			//あとちょい
			if(mTimerState == 0)
			{
				mAe[(int)UI.BTLMAIN]["PhaseBackLimit1"] = mAtlas["PhaseBackLimit1"];
				mTimerState = 1;
			}
			mStr.Insert(0, "#ffff00");
		}
		else
		{
			//フラッシュクリア
			if(mTimerState != 0)
			{
				mAe[(int)UI.BTLMAIN]["PhaseBackLimit1"].Visible = false;
				mAe[(int)UI.BTLMAIN]["PhaseBackLimit2"].Visible = false;
				mTimerState = 0;
			}
		}
		mAe[(int)UI.BTLMAIN]["Time"].String = mStr.ToString();
	}
	//---------------------------------
	public override void SetItemDrop(int rarity)
	{
		mStr.Length = 0;
		mStr.Append("ItemBox").Append(rarity).Append("Num");
		// For example, rarity 2 increments mItemBoxNum[1] and writes the new count to ItemBox2Num.
		mItemBoxNum[rarity-1]++;
		mAe[(int)UI.BTLMAIN][mStr.ToString()].String = mItemBoxNum[rarity-1].ToString();
	}
	//---------------------------------
	public override void SetSpGauge(float gauge)
	{
		mUISpGauge.SetGauge(gauge);
	}
	//---------------------------------------------------
	private int AutoMode
	{
		set
		{
			// Stores the mode as two options: NONE is false/false, MAIN is BattleAuto only, and SP
			// sets both. The getter reverses this and checks BattleAutoSp first.
			if(value < (int)AUTOMODE.NONE)
			{
				value = (int)AUTOMODE.SP;
			}
			else if(value > (int)AUTOMODE.SP)
			{
				value = (int)AUTOMODE.NONE;
			}
			UserData.Option.BattleAuto = (value >= (int)AUTOMODE.MAIN);
			UserData.Option.BattleAutoSp = (value == (int)AUTOMODE.SP);
		}
		get
		{
			return (UserData.Option.BattleAutoSp) ? (int)AUTOMODE.SP : ((UserData.Option.BattleAuto) ? (int)AUTOMODE.MAIN : (int)AUTOMODE.NONE);
		}
	}

	//---------------------------------------------------
	private Atlas.Texture LowSpeedTex
	{
		// Option value 0 picks SpdButton1, and any other value picks SpdButton2.
		get{return (UserData.Option.BattleSpeedLow==0) ? mAtlas["SpdButton1"] : mAtlas["SpdButton2"];}
	}
	//---------------------------------------------------
	private Atlas.Texture HighSpeedTex
	{
		get{return (UserData.Option.BattleSpeedHigh==0) ? mAtlas["SpdButton3"] : mAtlas["SpdButton4"];}
	}
	//---------------------------------------------------
	public Battle.SPEED mSpeed
	{
		set
		{
			// Has no backing field, so every read and write goes straight to
			// UserData.Option.BattleSpeed as the enum's int value.
			UserData.Option.BattleSpeed = (int)value;
		}
		get
		{
			return (Battle.SPEED)UserData.Option.BattleSpeed;
		}
	}

	//---------------------------------------------------
	public void TutorialStart()
	{
		// Clears any pending tutorial step and puts every ally window into tutorial mode with no
		// forced flash.
		UpdateTutorialFunc = null;
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			W.IsTutorial = true;
			W.ForceFlash = false;
		}
	}
	//---------------------------------------------------
	public void TutorialMainArmsStart(Action<GirlsUnit> onTap)
	{
		UpdateTutorialFunc = UpdateTutorial_MainArms;
		OnTutorialTap = onTap;
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null || W.GUnit == null)
			{
				continue;
			}
			W.IsTutorial = true;
			// Only windows whose unit has IsFlag set are made to flash.
			W.ForceFlash = W.GUnit.IsFlag;
		}
	}
	//---------------------------------------------------
	public void TutorialSpArmsStart(Action<GirlsUnit> onTapSp)
	{
		UpdateTutorialFunc = UpdateTutorial_SpArms;
		OnTutorialTapSp = onTapSp;
		foreach(var W in mUIAllyWindow.mWindow)
		{
			if(W == null)
			{
				continue;
			}
			W.IsTutorial = true;
			W.ForceFlash = false;
		}
	}
	//---------------------------------------------------
	public void UpdateTutorial()
	{
		if(UpdateTutorialFunc != null)
		{
			UpdateTutorialFunc();
		}
	}
	//---------------------------------------------------
	private void UpdateTutorial_MainArms()
	{
		// Watches only the first ally window; after one tap it reports the unit, stops the flash
		// and clears the step.
		if(mUIAllyWindow.mWindow[0].Tap)
		{
			OnTutorialTap(mUIAllyWindow.mWindow[0].GUnit);
			mUIAllyWindow.mWindow[0].ForceFlash = false;
			UpdateTutorialFunc = null;
		}
	}
	//---------------------------------------------------
	private void UpdateTutorial_SpArms()
	{
		mUIAllyWindow.UpdateTutorial_SpArms();
		// Reports the SP unit once mSpWindow is set, then clears the step so the report happens
		// once.
		if(mUIAllyWindow.mSpWindow != null)
		{
			OnTutorialTapSp(mUIAllyWindow.mSpWindow.GUnit);
			UpdateTutorialFunc = null;
		}
	}
	//---------------------------------------------------
	private Action UpdateTutorialFunc;
	private Action<GirlsUnit> OnTutorialTap;
	private Action<GirlsUnit> OnTutorialTapSp;



}
/**********************************************/
public class UISpGauge : IDisposable
{
	/// <summary>
	/// Two bars, so a full gauge displays as twice one bar.
	/// </summary>
	private const int GAUGE_MAX = 2;

	private AeLayerGauge[] mAeGauge;

	//---------------------------------------------------
	public UISpGauge()
	{
		mAeGauge = new AeLayerGauge[GAUGE_MAX];
	}
	//---------------------------------------------------
	public void Dispose()
	{
		// Only drops references; the layers stay attached to the player that Init gave them to.
		if(mAeGauge != null)
		{
			for(int i = 0;i < mAeGauge.Length;i++)
			{
				mAeGauge[i] = null;
			}
			mAeGauge = null;
		}
	}
	//---------------------------------------------------
	public void Init(AePlayer ae, Atlas atlas)
	{
		// Both bars use the same SpecialBar texture and are read back from the player as
		// AeLayerGauge.
		ae["SpecialBar1"] = new AeLayerGauge(atlas["SpecialBar"]);
		ae["SpecialBar2"] = new AeLayerGauge(atlas["SpecialBar"]);

		mAeGauge[0] = (AeLayerGauge)ae["SpecialBar1"];
		mAeGauge[1] = (AeLayerGauge)ae["SpecialBar2"];

	}
	//---------------------------------------------------
	public void SetGauge(float gauge)
	{
		//グラフ最大値の半分で100%扱いにしないといけないので…
		gauge = Mathf.Clamp(gauge*0.01f, 0.0f, GAUGE_MAX * 1.0f);
		// The percentage is scaled and split across the bars. For example, 150 becomes 1.5, giving
		// bar 0 a rate of 1 and bar 1 a rate of 0.5, while 250 clamps to 2 and fills both.
		for(int i = 0;i < mAeGauge.Length;i++)
		{
			mAeGauge[i].Rate = Mathf.Clamp01(gauge - i);
		}
	}
	//---------------------------------------------------
	public bool IsReady
	{
		// True once the first bar is full, which means a gauge value of 100 or more.
		get{return mAeGauge[0].Rate >= 1.0f;}
	}
}
