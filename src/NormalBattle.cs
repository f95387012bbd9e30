/*
 * Runs one battle scene as a state machine that Game advances once per frame. Load queues assets
 * and InitParam connects the console and cinema callbacks. Game then moves m_State from INIT
 * through the warp-in and start animation into BATTLE, with an optional link-selection detour, and
 * ends through BATTLE_END and QUIT, where OnBattleEnd is invoked once. Player taps and the auto
 * AIs both go through ExecMainArms and ExecSpArms, which hand requests to BattleCinema; its first
 * and last transition callbacks hide and restore the map view. The pause and SP-detail dialogs
 * park the current state in m_TmpState and set STATE.NONE until their callback restores it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using CinemaDirector;
using static Garrimex.Sound;

public class NormalBattle : Battle
{
	/// <summary>
	/// Indexes the slots of mAe; MAX sizes the array.
	/// </summary>
	private enum AE
	{
		START		= 0,
		FINISH		= 1,
		LINK_TIMER	= 2,
		MAX			= 3,
	}

	/// <summary>
	/// Set only by Puase, so Resume restores m_TmpState only after a matching Puase.
	/// </summary>
	private bool				m_bPause;
	/// <summary>
	/// Countdown for the link-selection window, in unscaled seconds, starting from 3.
	/// </summary>
	private float				m_Timer;
	private SPEED				m_Speed;
	/// <summary>
	/// Holds the state to return to while pause, SP detail or Puase keeps m_State at NONE. All
	/// three share it, so a second save before a restore overwrites the first.
	/// </summary>
	private STATE				m_TmpState;
	private BattleCinema		m_BattleCinema;
	/// <summary>
	/// Used once for the warp-in camera cinema, then deleted and nulled in the FIN state.
	/// </summary>
	private CinemaPlayer		m_WarpEnd;
	private SimpleShop			m_SimpleShop;
	private NormalSpaceMap		m_SpaceMap;
	private NormalGirlsConsole	m_GirlsConsole;
	/// <summary>
	/// Looping sound handles. Non-null means the loop is playing; CheckSe starts and stops them.
	/// </summary>
	private Garrimex.Sound.Player		m_SeMainArmsReady;
	private Garrimex.Sound.Player		m_SeMainArmsCritical;
	private Garrimex.Sound.Player		m_SeTimeLimit;
	/// <summary>
	/// Tutorial-only ready loop. CheckSe never touches it; TutorialMainArmsStart starts it and
	/// stops it again.
	/// </summary>
	private Garrimex.Sound.Player		m_SeMainArmsReadyTutorial;
	private Garrimex.Atlas			m_Atlas;
	/// <summary>
	/// Gates character drawing in Disp. Cleared when link selection starts, and set again when a
	/// link attack fails or MainVisibleOn runs.
	/// </summary>
	private bool				m_bVisibleFace		= true;
	/// <summary>
	/// Layer for the second half of Disp. The tutorial steps switch it to MAIN and set it back to
	/// LOADER after the tutorial tap.
	/// </summary>
	private Garrimex.Layer			m_Layer				= Garrimex.Layer.LOADER;
	private UITimeExtension		mUITimeExtension	= new UITimeExtension();
	private UISpDetail			mUISpDetail			= new UISpDetail();
	private UIBattlePause		mUIBattlePause		= new UIBattlePause();
	/// <summary>
	/// Entries stay null until their asynchronous loads complete. Among the Game states, only INIT
	/// null-checks a slot.
	/// </summary>
	private Garrimex.AePlayer[]		mAe					= new Garrimex.AePlayer[(int)AE.MAX];

	public NormalBattle() { }

	protected override void Awake()
	{
		base.Awake();
	}

	protected override void OnDestroy()
	{
		// Each owned object is deleted and its field nulled, so later checks in this method treat
		// it as gone.
		if (m_BattleCinema != null) { m_BattleCinema.Delete(); m_BattleCinema = null; }
		if (m_WarpEnd != null) { m_WarpEnd.Delete(); m_WarpEnd = null; }
		if (m_SimpleShop != null) { m_SimpleShop.Delete(); m_SimpleShop = null; }
		if (mUITimeExtension != null) { mUITimeExtension.Delete(); mUITimeExtension = null; }
		if (mUISpDetail != null) { mUISpDetail.Delete(); mUISpDetail = null; }
		if (mUIBattlePause != null) { mUIBattlePause.Delete(); mUIBattlePause = null; }

		// Stop(0) ends the looping sounds immediately, so they do not outlive the scene.
		if (m_SeMainArmsReady != null)		 { m_SeMainArmsReady.Stop(0);		m_SeMainArmsReady = null; }
		if (m_SeMainArmsCritical != null)	 { m_SeMainArmsCritical.Stop(0);	m_SeMainArmsCritical = null; }
		if (m_SeTimeLimit != null)			 { m_SeTimeLimit.Stop(0);			m_SeTimeLimit = null; }

		m_Atlas = null;
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)		{ mAe[i].Delete();	mAe[i] = null; }
			}
			mAe = null;
		}

		// The static cinema hook and permanent list outlive this object, so they are reset here,
		// before base cleanup runs last.
		TransSingle.Delete();

		// BattleStart installs this hook. Clearing it stops cinema time scale from reading the
		// battle speed after the scene is gone.
		CinemaDirector.SetTimeScale.GetBaseTimeScale = null;
		CinemaUtil.ClearPermanentList();

		base.OnDestroy();
	}

	// パラメータの初期化
	protected override void InitParam()
	{
		// Base setup runs first; the child components are looked up after it.
		base.InitParam();

		//-----
		//ノーマル戦用のクラスを取得する
		m_SpaceMap		= this.GetComponentInChildren<NormalSpaceMap>();
		// The console must exist under this object, because the next lines dereference it without
		// a check.
		m_GirlsConsole	= this.GetComponentInChildren<NormalGirlsConsole>();
		// Console input routing: girl tap goes to ExecMainArmsCB, SP button to ExecSpArms, detail
		// to OpenSpDetail, pause to OnTapPause. The dialogs swap OnTapPause out temporarily.
		m_GirlsConsole.OnTapGirls		= ExecMainArmsCB;
		m_GirlsConsole.OnTapSpButton	= ExecSpArms;
		m_GirlsConsole.OnSpDetailOpen	= OpenSpDetail;
		m_GirlsConsole.OnTapPause		= OnTapPause;

		//シネマ演出のクラスを初期化する
		m_BattleCinema = new BattleCinema(User, Enemy);
		// OnFirstTransEnd is replaced with =, while OnLastTransStart chains with +=. MainVisibleOn
		// therefore runs before ReserveChange, and ReserveChange stays subscribed until
		// OnReserveChange or a restored swap removes it.
		m_BattleCinema.OnFirstTransEnd	  = MainVisibleOff;
		m_BattleCinema.OnLastTransStart	 += MainVisibleOn;
		m_BattleCinema.OnLastTransStart	 += Battle.ReserveChange;

		//購入ショップを初期化
		m_SimpleShop = new SimpleShop();

		// Left empty until BattleStart installs the battle-speed hook.
		CinemaDirector.SetTimeScale.GetBaseTimeScale = null;
	}

	/// <summary>
	/// Copies a saved, interrupted battle from m_InterruptionData into the freshly built units.
	/// Below version 1 nothing is restored. Versions 1 and 2 restore HP, distance, a reserve swap,
	/// hit counts and damage statistics, and version 3 or higher adds shields. HP rows are 0 for
	/// ally and 1 for enemy, indexed by unit slot.
	/// </summary>
	protected override void SetInterruptionData(ref GirlsUnit[] ally_girl, ref Vector3 enemy_pos)
	{
		if (m_InterruptionData.m_Version < 1)
		{ return; }

		//HP設定
		for (int i = 0; i < User.Unit.Length; i++)
		{
			// Inactive slots keep their default HP.
			if (User.Unit[i].IsActive(false) == false)
			{ continue; }
			User.Unit[i].Robot.HpNow	= m_InterruptionData.m_HpNow[0, i];
		}

		if (Battle.IsBoss == false)
		{
			for (int i = 0; i < Enemy.Unit.Length; i++)
			{
				if (Enemy.Unit[i].IsActive(false) == false)
				{ continue; }
				Enemy.Unit[i].Robot.HpNow	= m_InterruptionData.m_HpNow[1, i];
			}
		}
		else
		{
			//ボスの場合は、Robotに対してコアのHpの合計の入力が必要
			HoldRobot_Boss boss = (HoldRobot_Boss)Enemy.Unit[0].Robot;
			// Boss HP is rebuilt as the sum of its cores, so it is zeroed first. For example,
			// cores at 300 and 200 give the boss HpNow 500.
			boss.HpNow = 0;
			for (int i = 0; i < boss.mCore.Count; i++)
			{
				boss.mCore[i].HpNow	 = m_InterruptionData.m_HpNow[1, i];
				boss.HpNow			+= boss.mCore[i].HpNow;
			}
		}

		//距離
		enemy_pos.x = m_InterruptionData.m_Distance;

		//破壊される少女の入れ替え
		if (m_InterruptionData.m_DeadUnitNo >= 0)
		{
			// A non-negative DeadUnitNo means an ally was swapped for the reserve before the save.
			// The swap is replayed here: a new unit is built from strategy data and put in
			// UnitEntry, and the displaced unit is kept in m_ReserveUnit.
			int unit_no				= m_InterruptionData.m_DeadUnitNo;
			TeamUnit tReserveNew	= UserData.Strategy.ReserveChangeInterruption(unit_no);
			GirlsUnit gReserveNew	= GirlsUnit.ReserveSetup(unit_no, tReserveNew, ally_girl[0]);
			for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
			{
				if (GameCalc.UnitEntry[i].Force == FORCE.ALLY && GameCalc.UnitEntry[i].UnitNo == unit_no)
				{
					//退場ユニットを保持
					m_ReserveUnit			= GameCalc.UnitEntry[i];
					// Only the first ally entry with a matching unit number is replaced.
					GameCalc.UnitEntry[i]	= gReserveNew;
					break;
				}
			}

			//ReserveChangeのイベントを削除する
			m_BattleCinema.OnLastTransStart	-= Battle.ReserveChange;

			//予備ユニットのHP設定
			tReserveNew.Robot.HpNow	= m_InterruptionData.m_HpNowReserve;

			//定数の登場人物配列の差し替え
			int idx_reserve	 = Array.IndexOf(ally_girl, m_ReserveUnit);
			// The displaced unit must appear in ally_girl; an index of -1 would throw here.
			ally_girl[idx_reserve]	 = gReserveNew;
		}

		//GirlsUnitの情報として以下の共通のものを設定
		for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
		{
			GirlsUnit unit = GameCalc.UnitEntry[i];
			if (unit.Force != FORCE.ALLY)
			{ continue; }
			// The hit-count row is 6 for planet units and TeamPos for others. Column 0 is main
			// hits and column 1 is sub hits.
			int index		= unit.IsPlanet == true ? 6 : unit.Girl.TeamPos;
			unit.MainHit	= m_InterruptionData.m_HitCount[index, 0];
			unit.SubHit		= m_InterruptionData.m_HitCount[index, 1];
		}
		//予備メンバーの設定
		if (m_ReserveUnit != null && m_ReserveUnit.IsPlanet == false)
		{
			// The displaced unit is no longer in UnitEntry, so its counts are set separately here.
			int index					= m_ReserveUnit.IsPlanet == true ? 6 : m_ReserveUnit.Girl.TeamPos;
			m_ReserveUnit.MainHit		= m_InterruptionData.m_HitCount[index, 0];
			m_ReserveUnit.SubHit		= m_InterruptionData.m_HitCount[index, 1];
		}


		//GirlsUnitの情報として以下の共通のものを設定
		for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
		{
			GirlsUnit unit	= GameCalc.UnitEntry[i];
			// Damage and destroy arrays are indexed by force row, then UnitNo.
			int index		= unit.Force == FORCE.ALLY ? 0 : 1;

			unit.DamageAlly		= m_InterruptionData.m_DamageAlly[index, unit.UnitNo];
			unit.DamageEnemy	= m_InterruptionData.m_DamageEnemy[index, unit.UnitNo];
			unit.DestroyPoint	= m_InterruptionData.m_DestroyPoint[index, unit.UnitNo];
		}
		//予備メンバーの設定
		if (m_ReserveUnit != null)
		{
			// The displaced unit takes its values from the dedicated reserve fields rather than
			// the arrays.
			m_ReserveUnit.DamageAlly	= m_InterruptionData.m_DamageAllyReserve;
			m_ReserveUnit.DamageEnemy	= m_InterruptionData.m_DamageEnemyReserve;
			m_ReserveUnit.DestroyPoint	= m_InterruptionData.m_DestroyPointReserve;
		}

		// Shield HP is stored only from version 3 on.
		if (m_InterruptionData.m_Version < 3)
		{ return; }
		for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
		{
			GirlsUnit unit	= GameCalc.UnitEntry[i];
			int index		= unit.Force == FORCE.ALLY ? 0 : 1;

			// Boss shields are per core, indexed by core position j. Other units are indexed by
			// UnitNo.
			if (unit is BossUnit == true)
			{
				List<CoreUnit> list = (unit as BossUnit).mCoreUnit;
				for (int j = 0; j < list.Count; j++)
				{
					list[j].ShieldHP = m_InterruptionData.m_ShieldHp[index, j];
				}
			}
			else
			{
				unit.ShieldHP = m_InterruptionData.m_ShieldHp[index, unit.UnitNo];
			}
		}
	}

	// データの読み込み
	protected override void Load()
	{
		// Speed is read from options before base.Load runs.
		m_Speed	= (SPEED)UserData.Option.BattleSpeed;

		//Battleで読み込んでいる
		base.Load();

		//バトル用アトラス
		Loader.Atlas.CreateAsync("Atlas/CommonBattle", x => { m_Atlas = x; });

		//バトル開始・終了用
		Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(User.Unit[0].Girl.GID));
		// These callbacks fill the mAe slots whenever their loads finish.
		Loader.AePlayer.CreateAsync("Ae/Battle/Start",	"Atlas/BattleStart", x => { mAe[(int)AE.START]	 = x; });
		Loader.AePlayer.CreateAsync("Ae/Battle/Finish",	"Atlas/BattleStart", x => { mAe[(int)AE.FINISH] = x; });
		Loader.AePlayer.CreateAsync("Ae/LinkSelect",		"Atlas/CommonBattle", x => { mAe[(int)AE.LINK_TIMER] = x; });

		// Created here, initialized in DispStart and played in the INIT state.
		m_WarpEnd = new CinemaPlayer("Model/Camera/StrategyWarpEnd01", null, true);

		//各ロード
		m_BattleCinema.Load();
		m_SimpleShop.Load();
		mUITimeExtension.Load();
		mUISpDetail.Load();
		mUIBattlePause.Load();

		// Cut-in characters are loaded for every entry and for the reserve, so a swapped-in unit
		// already has its cut-in.
		foreach (GirlsUnit unit in GameCalc.UnitEntry)
		{
			m_EventCutin.CharaLoad(unit.Girl);
		}
		//予備メンバー用
		LoadReserveCharaEventCutin();

		BattleActionData.Instance.Load();

		TransSingle.Load();
	}

	//--------------------------------------------------------------------------------
	// Pre-Process

	public override void DispStart()
	{
		// m_WarpEnd.Init relies on Load having created it.
		base.DispStart();

		m_WarpEnd.Init();

		TransSingle.Init();
	}

	// FrameRate以下のスピードで描画。
	public override void Disp()
	{
		// コンソールはMAINにしか描画しない
		Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
		// The first group draws on MAIN. Cut-ins, dialogs, buttons and the ally window then draw
		// on m_Layer, and MAIN is restored at the end.
		m_GirlsConsole.DispCoreGauge();

		//キャラクターを描画
		if (m_bVisibleFace)
		{
			for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
			{
				// パフォーマンス向上のために、シネマカメラが設定されていない（フェーズ終了時など）は描画しない
				if (m_BattleCamera.m_Camera != null)
				{
					// Characters draw only while m_bVisibleFace is set and a battle camera exists.
					GameCalc.UnitEntry[i].Disp(m_BattleCamera.m_Camera);
				}
			}
		}

		// The mAe slots are dereferenced without checks here.
		mAe[(int)AE.LINK_TIMER].Disp();
		m_GirlsConsole.DispEnemyWindow();
		mAe[(int)AE.START].Disp();
		mAe[(int)AE.FINISH].Disp();

		//Timer描画
		mUITimeExtension.Disp();

		m_SimpleShop.Disp();

		//----------
		Garrimex.Graphic.SetLayer(m_Layer);
		m_EventCutin.Disp();

		mUISpDetail.Disp();
		mUIBattlePause.Disp();

		m_GirlsConsole.DispBtn();
		m_GirlsConsole.DispAllyWindow();

		Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
	}

	//--------------------------------------------------------------------------------
	// Main-Process

	public override void GameStart()
	{
		base.GameStart();

		// Game advances from INIT on the following frames.
		m_State = STATE.INIT;

		CinemaUtil.GetPermanentList();
	}

	// FrameRate以下のスピードで呼び出される。
	public override void Game()
	{
		// This per-frame work runs before the state switch, even while the state is parked at
		// NONE.
		Bullet.Run();

		m_GirlsConsole.UpdateBtn();
		if(!UserData.Root.IsTutorial)
			m_GirlsConsole.UpdateArmsReserve();

		if (mUIBattlePause != null)
		{
			mUIBattlePause.Update();
		}


		switch (m_State)
		{
			case STATE.INIT:
				// Each return ends the whole frame, including the trailing updates, until the
				// loader, map and console are all idle.
				if (BaseLoader.IsBusy) { return; }
				BaseLoader.Complete();
				if (m_SpaceMap.IsBusy) { return; }
				if (m_GirlsConsole.IsBusy) { return; }
				if (mAe[(int)AE.START] != null)
				{
					mAe[(int)AE.START].Loop = false;
					var atlas = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(User.Unit[0].Girl.GID));
					// The first texture of the girl's full atlas replaces the GirlsPos layer of
					// the start animation.
					mAe[(int)AE.START]["GirlsPos"] = atlas[0];
				}

				// Wraps the existing LinkBar layer in a gauge, so LINK_SELECT can cast it back and
				// set Rate.
				mAe[(int)AE.LINK_TIMER]["LinkBar"] = new AeLayerGauge(mAe[(int)AE.LINK_TIMER]["LinkBar"]);

				m_BattleCinema.Init();
				//ゲージ設定
				m_GirlsConsole.SetTime(m_LimitTime);
				// The gauge is shown once, then kept in sync through the OnGauge callback.
				m_GirlsConsole.SetSpGauge(m_AllySpAI.Gauge);
				m_AllySpAI.OnGauge = m_GirlsConsole.SetSpGauge;

				BgmPlayer.Play(IsBoss ? "Bgm/bgm005" : "Bgm/bgm004", 0.5f);

				//購入ショップを表示
				m_SimpleShop.Init();

				// Loader caches are cleared once the scene is set up.
				Loader.AeBinary.Clear(true);
				Loader.AePlayer.Clear();
				Loader.Prefab.Clear(true);
				Loader.Param.Clear(true);

				Garrimex.Se.Stop();
				Loader.Screen.Off();

				// Living allies are registered as actors named by list index, with null or dead
				// entries skipped. For example, a list of alive, dead, alive registers Main0 and
				// Main2.
				List<SpaceMap_Unit> unit_list = SpaceMap.GetForceUnit(FORCE.ALLY);
				for (int i = 0; i < unit_list.Count; i++)
				{
					if (unit_list[i] != null && unit_list[i].IsDead == false)
					{
						m_WarpEnd.RegistActor("Main" + i.ToString(), unit_list[i].Robot);
						unit_list[i].SetTrailVisible(false);
					}
				}
				m_WarpEnd.Play();
				SePlayer.Play("Se/sysse0006_a");

				SpaceMap.SetBattleRingActive(false);
				// The battle camera and ring stay off while the warp-in cinema plays.
				m_BattleCamera.mGameObject.SetActive(false);
				m_EventCutin.OpenSysVoice("MSN_ARRIVAL");

				m_State = STATE.WARPEND;
				break;


			case STATE.WARPEND:
				// Waits for the warp-in cinema to finish, then restores the camera, cut-in, ring
				// and trails and starts the transition out.
				if (m_WarpEnd.IsPlay == false)
				{
					m_BattleCamera.mGameObject.SetActive(true);
					m_EventCutin.Close();

					TransSingle.Trans.Out();


					NormalGirlsConsole.VisibleMode	= GirlsConsole.VISIBLE.ALL;

					SpaceMap.SetBattleRingActive(true);

					for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
					{
						GameCalc.UnitEntry[i].m_SpUnit.SetTrailVisible(true);
					}

					m_State = STATE.FIN;

					// A map boss fight that was not resumed and is not a tutorial runs the start
					// script and hides the console.
					if (m_bMapBoss == true && m_InterruptionData.Enabled == false && !UserData.Root.IsTutorial)
					{
						ScriptManager.ScriptSet("Script/BattleEventStart", 0, true);
						NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.NONE;
					}
				}
				break;

			case STATE.FIN:
				// Frees the warp cinema once the transition has finished.
				if (TransSingle.Trans.IsActive == false)
				{
					m_WarpEnd.Delete();
					m_WarpEnd	 = null;
					m_State		 = STATE.EV_START;
				}
				break;

			case STATE.EV_START:
				// Applies the battle speed to Unity's time scale, then moves to START on the next
				// frame.
				Time.timeScale = GameCalc.BattleSpeed;
				mAe[(int)AE.START].Play();
				SePlayer.Play("Se/sysse0006_b");
				m_State = STATE.START;
				break;
			case STATE.START:
				// After the start animation ends, frees its atlas and caches. Random.Range(1, 3)
				// on ints excludes 3, so the voice is BTL_START1 or BTL_START2.
				if (mAe[(int)AE.START].EndFrame == true)
				{
					mAe[(int)AE.START].Stop();

					Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(User.Unit[0].Girl.GID));

					Garrimex.Graphic.Clear();
					Garrimex.Memory.Clear();

					m_EventCutin.OpenSysVoice("BTL_START" + UnityEngine.Random.Range(1, 3).ToString());
					m_State = BattleStart();
				}
				break;

			case STATE.BATTLE:

				// Battle logic freezes while time is stopped or a cinema plays.
				if(Time.timeScale == 0.0f)
				{
					break;
				}


				if(BattleCinema.IsActive == true)
				{ break; }

				NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.ALL;

				// When the judge reports an end, BattleEnd decides the next state;
				// CheckTimeExtension lets subclasses skip the extension offer.
				mBattleJudge.Update();
				m_GirlsConsole.SetTime(mBattleJudge.mTime);
				if(mBattleJudge.IsEnd == true)
				{
					m_State = BattleEnd(CheckTimeExtension);
				}
				else
				{
					// Units update first. Then at most one action fires per frame, in priority
					// order: player touch, ally auto SP (if the option is on), ally main arms,
					// enemy SP, enemy main arms. Each success breaks out and also skips the event
					// check.
					for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
					{
						GameCalc.UnitEntry[i].Update();
					}

					if(!UserData.Root.IsTutorial)
					{
						m_AllyHate.Update();
						m_EnemyHate.Update();

						if (m_GirlsConsole.UpdateTouch() == true)
						{ break; }	// タップをフラグとして返す

						//オートSP
						if (UserData.Option.BattleAutoSp == true)
						{
							GirlsUnit unit_tmp = m_AllySpAI.Check();
							if (unit_tmp != null && ExecSpArms(unit_tmp) == true)
							{ break; }
						}

						// 攻撃
						if (m_AllyHate.Ready == true && ExecMainArms(m_AllyHate, m_EnemyHate) == true)	
						{ break; }

						//オートSP
						GirlsUnit unit_tmp2 = m_EnemySpAI.Check();
						if (unit_tmp2 != null && ExecSpArms(unit_tmp2) == true)
						{ break; }

						// 攻撃
						if (m_EnemyHate.Ready == true && ExecMainArms(m_EnemyHate, m_AllyHate) == true)	
						{ break; }
					}

					// A new event cut-in opens only when none is active.
					if (m_EventCutin.IsActive == false && GameCalc.EventCheck() == true)
					{
						m_EventCutin.Open(GameCalc.EventUnit, GameCalc.EventType);
					}

				}

				break;

			case STATE.LINK_TRANS:
				// Once the transition reports IsLoop, sets up link selection. The camera follows
				// the leader, faces, trails and items are hidden, the timer animation plays and
				// the target's HP is shown, with a 3-second window.
				if (TransSingle.Trans.IsLoop)
				{
					TransSingle.Trans.Out(Transition.Mode.BLACK_LEFT);
					m_EventCutin.OpenInterrupt(GameCalc.LinkUnits[0], "BTL_MAIN_ARMS");
					m_BattleCamera.SetUnit(GameCalc.LinkUnits[0].m_SpUnit);
					m_bVisibleFace = false;

					foreach(GirlsUnit unit in GameCalc.UnitEntry)
					{
						unit.m_SpUnit.SetTrailVisible(false);
					}

					ItemBox.VisibleOff();

					mAe[(int)AE.LINK_TIMER].Play();

					SetLinkTarget(GameCalc.LinkUnits[0].MainArmsTarget.GUnit);

					m_GirlsConsole.LinkSelectStart(GameCalc.LinkUnits[0]);

					m_Timer = 3.0f;
					m_State = STATE.LINK_SELECT;
				}
				break;

			case STATE.LINK_SELECT:
				m_GirlsConsole.UpdateLinkSelect();
				// Unscaled time keeps the countdown independent of battle speed.
				m_Timer -= Time.unscaledDeltaTime;

				if (m_Timer < 0.0f)
				{
					mAe[(int)AE.LINK_TIMER].Stop();
					// The console finalizes LinkUnits by ref before the attack fires. If the
					// attack is refused, the normal view is restored; the state returns to BATTLE
					// either way.
					m_GirlsConsole.LinkSelectEnd(ref GameCalc.LinkUnits);
					bool ret = ExecMainArms(m_AllyHate, m_EnemyHate, GameCalc.LinkUnits);
					if (ret == false)
					{
						m_BattleCamera.SetUnit(null);
						m_bVisibleFace = true;

						foreach (GirlsUnit unit in GameCalc.UnitEntry)
						{
							unit.m_SpUnit.SetTrailVisible(true);
						}
					}

					m_State = STATE.BATTLE;
				}
				else
				{
					var gaugeGUI					= (AeLayerGauge)mAe[(int)AE.LINK_TIMER]["LinkBar"];
					// The bar shows the remaining fraction; for example, 1.5 s left gives a Rate
					// of 0.5.
					gaugeGUI.Rate					= m_Timer / 3.0f;
				}
				break;

			case STATE.BATTLE_END:
				// A tap anywhere in the 1920 by 1080 area skips the finish animation and closes a
				// speaking cut-in.
				if (Garrimex.Touch.CheckTap(0, 0, 1920.0f, 1080.0f) == true)
				{
					mAe[(int)AE.FINISH].Stop();

					if (m_EventCutin.IsActive)
					{ m_EventCutin.Close(); VoicePlayer.Stop(); }
				}

				if (mAe[(int)AE.FINISH].Active == true && mAe[(int)AE.FINISH].EndFrame == true)
				{
					mAe[(int)AE.FINISH].Stop();
				}

				// Once both are idle, a cleared map runs the end script and parks at NONE.
				// Otherwise the battle ends through EV_END.
				if (mAe[(int)AE.FINISH].Active == false && m_EventCutin.IsActive == false)
				{
					if (MissionMapBase.IsMapClear == true && !UserData.Root.IsTutorial)
					{
						ScriptManager.ScriptSet("Script/BattleEventEnd", 0, true);
						m_State = STATE.NONE;
					}
					else
					{
						m_State = STATE.EV_END;
					}
				}
				break;

			case STATE.EV_END:
				// BGM fades over 1 second, and QUIT follows on the next frame.
				BgmPlayer.Stop(1.0f);

				m_State = STATE.QUIT;
				break;

			case STATE.QUIT:
				// The handler is cleared after one call, so it fires once.
				if (OnBattleEnd != null)
				{
					OnBattleEnd();
					OnBattleEnd = null;
				}
				m_State = STATE.NONE;
				break;
		}

		// These updates run every frame after the switch, except when INIT returned early.
		m_SpaceMap.Game();
		m_GirlsConsole.UpdateTutorial();
		m_GirlsConsole.UpdateState();

		CheckSe();

		//必ず実行する処理
		if(m_EventCutin != null)
		{ m_EventCutin.Update(); }
		if (mUISpDetail != null)
		{ mUISpDetail.Update(); }
		if (mUITimeExtension != null)
		{ mUITimeExtension.Update(); }
	}

	private void LateUpdate()
	{
		// Unity calls this after all Update calls; it forwards to the cinema.
		if (m_BattleCinema != null) { m_BattleCinema.LateUpdate(); }
	}

	//Inner-Func

	//Cinema演出の最初のフェードが終わるとき
	private void MainVisibleOff()
	{
		// Runs when the cinema's first transition ends. The console mode follows the CinemaUIDisp
		// option, and robots, trails, ring, camera, cut-in and items are hidden.
		if (UserData.Option.CinemaUIDisp)
		{ NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.OPTION_BTN; }
		else
		{ NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.BTN_ONLY; }



		//不可視化と外部描画の停止
		foreach (GirlsUnit unit in GameCalc.UnitEntry)
		{
			if (unit != null)
			{
				// The map lookup is dereferenced without a check.
				SpaceMap_Unit sUnit = SpaceMap.GetUnit(unit);
				sUnit.Robot.SetActive(false);
				sUnit.SetTrailVisible(false);
			}
		}
		SpaceMap.SetBattleRingActive(false);
		m_BattleCamera.mGameObject.SetActive(false);
		m_EventCutin.Close();
		ItemBox.VisibleOff();

		//時間加速演出あり
		if (BattleCinema.IsSp == true)
		{
			// Map gimmicks are turned off only for SP cinemas.
			m_SpaceMap.SetGimmickActive(false);
		}

		// Decoy targets of both forces are hidden during the cinema.
		foreach (IBulletTarget i in Bullet.sTargets[(int)FORCE.ALLY])
		{
			if (i.IsDecoy == true)
			{ i.Robot.SetActive(false); }
		}
		foreach (IBulletTarget i in Bullet.sTargets[(int)FORCE.ENEMY])
		{
			if (i.IsDecoy == true)
			{ i.Robot.SetActive(false); }
		}
	}

	//Cinema演出の最後の部分
	private void MainVisibleOn()
	{
		// Runs at the start of the cinema's last transition and reverses MainVisibleOff.
		NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.ALL;

		//先にDead化を済ませているターゲットからの指定で消えている物を戻す
		for (int j = 0; j < Bullet.sTargets.Length; j++)
		{
			// Dead(true) is reapplied to targets whose unit died during the cinema.
			for (int i = 0; i < Bullet.sTargets[j].Count; i++)
			{
				IBulletTarget target = Bullet.sTargets[j][i];
				if (target.GUnit.IsDead == true)
				{ target.Dead(true); }
			}
		}

		//可視化と外部描画の開始
		foreach (GirlsUnit unit in GameCalc.UnitEntry)
		{
			// Only living units are shown again.
			if (unit != null && unit.IsDead == false)
			{
				SpaceMap_Unit sUnit = SpaceMap.GetUnit(unit);
				sUnit.Robot.SetActive(true);
				sUnit.SetTrailVisible(true);
			}
		}
		SpaceMap.SetBattleRingActive(true);
		m_BattleCamera.mGameObject.SetActive(true);
		m_BattleCamera.SetUnit(null);
		m_bVisibleFace = true;

		//時間加速演出あり
		if (BattleCinema.IsSp == true)
		{
			m_SpaceMap.SetGimmickActive(true);
		}

		//PlayerAUTO時にAllyのCinema外では表示されてるのに、中では見えないバグ対策
		foreach (IBulletTarget i in Bullet.sTargets[(int)FORCE.ALLY])
		{
			// Decoys return only if they are still alive.
			if (i.IsDecoy == true && i.IsDead == false)
			{ i.Robot.SetActive(true); }
		}
		foreach (IBulletTarget i in Bullet.sTargets[(int)FORCE.ENEMY])
		{
			if (i.IsDecoy == true && i.IsDead == false)
			{ i.Robot.SetActive(true); }
		}
	}

	/// <summary>
	/// Tap handler for a girl. Rejects the tap during a cinema, for a null, dead or not-ready unit,
	/// or during an interrupting cut-in. The tapped unit becomes the link leader.
	/// </summary>
	private bool ExecMainArmsCB(GirlsUnit unit)
	{
		if (BattleCinema.IsActive == true) { return false; }
		if (unit == null) { return false; }
		if (unit.IsDead == true) { return false; }
		if (unit.IsMainArmsReady == false) { return false; }

		//イベント中の処理中断(ユーザー追加)
		if (m_EventCutin.IsInterrupt)
		{ return false; }

		GameCalc.LinkUnits.Clear();
		GameCalc.LinkUnits.Add(unit);

		// The count includes the tapped unit. For example, the tapped unit plus one other ready
		// ally gives 2, which leads to link selection.
		int count = 0;
		foreach(GirlsUnit u in GameCalc.UnitEntry)
		{
			if (u.Force == FORCE.ALLY && u.IsMainArmsReady && !u.IsDead)
			{
				count++;
			}
		}

		if (count > 1)
		{
			TransSingle.Trans.In(Transition.Mode.BLACK_LEFT);
			m_State = STATE.LINK_TRANS;
		}
		else
		{
			// With only one ready ally, the attack fires immediately. true is returned even if
			// ExecMainArms refuses.
			ExecMainArms(m_AllyHate, m_EnemyHate, GameCalc.LinkUnits);
		}

		return true;
	}

	/// <summary>
	/// When attackers is null, the link group is taken from GameCalc using the attacker AI's ID and
	/// force. Returns false for an empty group or a dead leader target. Otherwise it builds cinema
	/// requests, clears the ready flags, resets recharge and hate, and plays the cinema.
	/// </summary>
	private bool ExecMainArms(EnemyHate attackerHate, EnemyHate defenderHate, List<GirlsUnit> attackers = null)
	{

		if (BattleCinema.IsActive == true) { return false; }

		if (attackers == null)
		{
			attackers = GameCalc.GetLinkUnit(attackerHate.mAI.ID, attackerHate.mForce);
		}

		if (attackers.Count <= 0)
		{
			return false;
		}
		if (attackers[0].MainArmsTarget.IsDead)
		{
			return false;
		}


		//射撃演出
		foreach (GirlsUnit unitTmp in GameCalc.UnitEntry)
		{
			// Sub-arms of all units are cancelled before the cinema starts.
			unitTmp.m_SpUnit.CancelSubArms();
		}

		CinemaRequest[] rRequests = new CinemaRequest[attackers.Count];
		rRequests[0] = new CinemaRequest(attackers[0].MainArms, attackers[0].m_SpUnit, attackers[0].MainArmsTarget);
		attackers[0].IsMainArmsReady = false;

		for (int i = 1; i < attackers.Count; i++)
		{
			// Followers fire at the leader's target, not their own.
			rRequests[i] = new CinemaRequest(attackers[i].MainArms, attackers[i].m_SpUnit, attackers[0].MainArmsTarget);
			attackers[i].IsMainArmsReady = false;
		}


		//状態のリセットとカウンター
		foreach (CinemaRequest request in rRequests)
		{
			request.Mine.GUnit.ResetMainArmsRecharge();
		}
		// The attacker's hate resets and the defender gains counter hate.
		attackerHate.Reset();
		defenderHate.AddCounterHate();

		//演出割り込み
		m_BattleCinema.PlayMainArm(rRequests);

		return true;
	}

	/// <summary>
	/// Rejects the call during a cinema or for a null or dead unit; this method does not check the
	/// SP gauge. The user's side is the caster's own force, and the aim side is the other force,
	/// with dead units filtered out.
	/// </summary>
	protected bool ExecSpArms(GirlsUnit unit)
	{
		if (BattleCinema.IsActive == true)
		{ return false; }

		if (unit == null)
		{ return false; }

		if (unit.IsDead == true)
		{ return false; }


		foreach (GirlsUnit unitTmp in GameCalc.UnitEntry)
		{
			unitTmp.m_SpUnit.CancelSubArms();
		}

		SpaceMap_Unit own = SpaceMap.GetUnit(unit);
		List<SpaceMap_Unit> away = SpaceMap.GetForceUnit(FORCE.ALLY).FindAll(a => !a.IsDead);		// 非生存を除去
		List<SpaceMap_Unit> aim = SpaceMap.GetForceUnit(FORCE.ENEMY).FindAll(a => !a.IsDead);		// 非生存を除去
		if (unit.Force == FORCE.ALLY)
		{
			SePlayer.Play("Se/sysse0039");
			// Consumes the ally SP AI; the enemy branch uses the enemy AI instead.
			m_AllySpAI.Use();
			m_BattleCinema.PlaySpArm(own, away.ToArray(), aim.ToArray());
		}
		else
		{
			m_EnemySpAI.Use();
			m_BattleCinema.PlaySpArm(own, aim.ToArray(), away.ToArray());
		}

		return true;
	}

	private bool OpenSpDetail(GirlsUnit unit)
	{

		if (BattleCinema.IsActive == true)
		{ return false; }

		if (unit == null)
		{ return false; }

		if (unit.IsDead == true)
		{ return false; }

		// Parks the state while the detail dialog is open. A pause tap now cancels the dialog
		// instead.
		m_TmpState = m_State;
		m_State = STATE.NONE;

		m_GirlsConsole.BattlePause(true);
		m_GirlsConsole.OnTapPause = mUISpDetail.Cancel;

		mUISpDetail.Play(unit, m_AllySpAI.IsReady, shot =>
		{
			// On confirm, SP fires while the state is still NONE; the state, console and pause
			// handler are restored afterwards.
			if (shot)
			{ ExecSpArms(unit); }
			m_State = m_TmpState;
			m_GirlsConsole.BattlePause(false);
			m_GirlsConsole.OnTapPause = OnTapPause;
		});

		return true;
	}

	private void OnTapPause()
	{
		// Parking LINK_SELECT would stop its countdown, so pausing is refused there.
		if (m_State == STATE.LINK_SELECT)
		{
			//Link選択ではポーズ禁止
			return;
		}

		m_TmpState = m_State;
		m_State = STATE.NONE;

		m_GirlsConsole.BattlePause(true);
		m_GirlsConsole.OnTapPause = mUIBattlePause.Cancel;

		mUIBattlePause.Play(withdraw =>
		{
			// A withdraw request is judged on a later BATTLE update, after the state is restored.
			if (withdraw)
			{ mBattleJudge.RequestWithdraw(); }

			m_State = m_TmpState;
			m_GirlsConsole.BattlePause(false);
			m_GirlsConsole.OnTapPause = OnTapPause;
		});
	}

	//バトル開始前のセットアップ
	private STATE BattleStart()
	{
		m_GirlsConsole.BattleStart();
		m_SpaceMap.BattleStart();


		//時間加速
		CinemaDirector.SetTimeScale.GetBaseTimeScale = delegate
		{ return GameCalc.BattleSpeed; };

		return STATE.BATTLE;
	}

	//バトル終了時の処理
	private STATE BattleEnd(bool CheckTime)
	{
		// The console and map leave battle mode before the result is decided.
		m_GirlsConsole.BattleEnd();
		m_SpaceMap.BattleEnd();


		//時間加速
		CinemaDirector.SetTimeScale.GetBaseTimeScale = null;

		//タイマー終了
		if (CheckTime == true && mBattleJudge.mResult == BattleJudge.RESULT.TIMEOVER)
		{
			// On a timeout with extension allowed, the extension dialog opens and the state parks
			// at NONE. The snapshot callback adds 100 to the ally SP gauge, then saves and returns
			// the interruption data.
			mUITimeExtension.Play(m_SimpleShop, () =>
				{
					//復帰待ち時間100%追加
					m_AllySpAI.Gauge += 100.0f;
					m_InterruptionData.Save(this);
					return m_InterruptionData.GetBytes();
				},
				result =>
				{
					if (result)
					{

						// Restart runs before the 15-second limit is set, so the 15 s is what
						// remains afterwards.
						m_State = BattleRestart();
						mBattleJudge.mTime = 15.0f;
					}
					else
					{
						// Declining ends the battle again without offering another extension.
						m_State = BattleEnd(false);
					}
				}
			);

			return STATE.NONE;
		}

		bool withdraw = (mBattleJudge.mResult == BattleJudge.RESULT.WITHDRAW);

		// バトル終了時に戦歴に追加
		if (UserData.Strategy != null)
		{
			UserData.Strategy.Withdraw	= withdraw;
		}
		CalcResult(withdraw);

		// <= RESULT.A matches A and any value declared before it in the enum.
		if (m_bMapBoss == true && Battle.ResultEval <= RESULT.A)
		{
			// マップクリアを記録
			MissionMapBase.IsMapClear = true;
		}

		if(IsBoss == true && Battle.ResultEval <= RESULT.A)
		{
			m_EventCutin.OpenSysVoice("BTL_BOSS_DESTROY");
		}
		else
		{
			m_EventCutin.OpenSysVoice("RES_INFORMATION");
		}
		// The finish animation plays once; BATTLE_END waits for it.
		mAe[(int)AE.FINISH].Loop = false;
		mAe[(int)AE.FINISH].Play();

		return STATE.BATTLE_END;
	}

	private STATE BattleRestart()
	{
		m_GirlsConsole.BattleRestart();
		m_SpaceMap.BattleRestart();

		// Returns BATTLE so play resumes on the next frame.
		mBattleJudge.Restart();

		return STATE.BATTLE;
	}

	protected void CheckSe()
	{
		// ゲーム状態SE
		if (IsMainMode == true)
		{
			// In main mode, each loop starts when its count becomes positive and stops when it
			// returns to 0. For example, total going from 0 to 2 to 0 starts and then stops the
			// ready loop.
			int total = 0;
			int crtcal = 0;

			m_GirlsConsole.CheckMainArmsState(out total, out crtcal);

			if (m_SeMainArmsReady == null)
			{
				if (total > 0)
				{
					m_SeMainArmsReady = SePlayer.Play("Se/sysse0041", 1, 1.0f, true);
				}
			}
			else
			{
				if (total == 0)
				{
					m_SeMainArmsReady.Stop(0);
					m_SeMainArmsReady = null;
				}
			}

			if (m_SeMainArmsCritical == null)
			{
				if (crtcal > 0)
				{
					m_SeMainArmsCritical = SePlayer.Play("Se/sysse0042", 1, 1.0f, true);
				}
			}
			else
			{
				if (crtcal == 0)
				{
					m_SeMainArmsCritical.Stop(0);
					m_SeMainArmsCritical = null;
				}
			}

			// The time-limit loop starts at 10 s or less and stops only when main mode ends. After
			// an extension it restarts only once the time drops to 10 s again.
			if (m_SeTimeLimit == null && mBattleJudge.mTime <= 10.0f)
			{
				m_SeTimeLimit = SePlayer.Play("Se/sysse0043", 1, 1.0f, true);
			}
		}
		else
		{
			// Outside main mode all three loops stop, so they restart when main mode resumes if
			// their conditions still hold.
			if (m_SeMainArmsReady != null)
			{
				m_SeMainArmsReady.Stop(0);
				m_SeMainArmsReady = null;
			}
			if (m_SeMainArmsCritical != null)
			{
				m_SeMainArmsCritical.Stop(0);
				m_SeMainArmsCritical = null;
			}
			if (m_SeTimeLimit != null)
			{
				m_SeTimeLimit.Stop(0);
				m_SeTimeLimit = null;
			}
		}
	}

	private void SetLinkTarget(GirlsUnit unit)
	{
		mAe[(int)AE.LINK_TIMER]["MiniHpBarD"].Visible = false;

		// For example, RobotType 0 selects the RingTimer1 and TeamBaseP2_1 frames.
		string tmp = ((int)unit.Girl.RobotType + 1).ToString();	//ロボの種類を足して1から始まる数値に変換
		mAe[(int)AE.LINK_TIMER]["BaseU"] = m_Atlas["RingTimer" + tmp];
		mAe[(int)AE.LINK_TIMER]["BaseB"] = m_Atlas["TeamBaseP2_" + tmp];

		// The hex portrait is filled in whenever the atlas load finishes.
		Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(unit.Girl.GID), atlas =>
		{
			mAe[(int)AE.LINK_TIMER]["GirlsHex"].Texture = atlas[0];
		});


		AeLayerGauge gauge;
		// The cast makes the division floating-point, so 450 of 1000 gives 0.45, which selects the
		// middle tier.
		float rate = ((float)unit.Robot.HpNow / unit.Robot.HpMax);

		// Tier 1 is above 0.6, tier 2 above 0.3, and tier 3 for everything else; each tier uses
		// matching bar, base, slash and digit frames with up to 5 digits.
		if (rate > 0.6f)
		{
			gauge = new AeLayerGauge(m_Atlas["MiniHpBar1"]);

			mAe[(int)AE.LINK_TIMER]["MiniHpBar"]		= gauge;
			mAe[(int)AE.LINK_TIMER]["MiniBaseHpBase"]	= m_Atlas["MiniBaseHpBase1"];
			mAe[(int)AE.LINK_TIMER]["MiniEHPslash"]		= m_Atlas["MiniHPslash1"];

			//数値の更新
			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1NOW",					// アニメブレイヤー
				m_Atlas, "MiniHP1_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpNow);										// 対象数値

			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1MAX",					// アニメブレイヤー
				m_Atlas, "MiniHP1_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpMax, true, false, true );					// 対象数値
		}
		else if (rate > 0.3f)
		{
			gauge = new AeLayerGauge(m_Atlas["MiniHpBar2"]);

			mAe[(int)AE.LINK_TIMER]["MiniHpBar"]		= gauge;
			mAe[(int)AE.LINK_TIMER]["MiniBaseHpBase"]	= m_Atlas["MiniBaseHpBase2"];
			mAe[(int)AE.LINK_TIMER]["MiniEHPslash"]		= m_Atlas["MiniHPslash2"];
			
			//数値の更新
			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1NOW",					// アニメブレイヤー
				m_Atlas, "MiniHP2_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpNow);										// 対象数値

			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1MAX",					// アニメブレイヤー
				m_Atlas, "MiniHP2_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpMax, true, false, true);					// 対象数値
		}
		else
		{
			gauge = new AeLayerGauge(m_Atlas["MiniHpBar3"]);

			mAe[(int)AE.LINK_TIMER]["MiniHpBar"]			= gauge;
			mAe[(int)AE.LINK_TIMER]["MiniBaseHpBase"]	= m_Atlas["MiniBaseHpBase3"];
			mAe[(int)AE.LINK_TIMER]["MiniEHPslash"]		= m_Atlas["MiniHPslash3"];
			
			//数値の更新
			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1NOW",					// アニメブレイヤー
				m_Atlas, "MiniHP3_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpNow);										// 対象数値

			AeNumberUtils.SetAeNumber(
				mAe[(int)AE.LINK_TIMER], "MiniEHP1MAX",					// アニメブレイヤー
				m_Atlas, "MiniHP3_",									// アトラス
				5,														// 最大桁数
				unit.Robot.HpMax, true, false, true );					// 対象数値
		}

		// A new gauge is built on each call and set to the current rate.
		gauge.Rate = rate;
	}

	#region Battle
	/// <summary>
	/// Tells the base class which component types to use for the map and console.
	/// </summary>
	protected override Type SpaceMapType			{ get { return typeof(NormalSpaceMap); } }
	protected override Type GirlsConsoleType		{ get { return typeof(NormalGirlsConsole); } }
	#endregion

	//Script-Access Method
	#region Battle

	protected override bool IsAutoMainArms()
	{ return UserData.Option.BattleAuto; }

	/// <summary>
	/// Main mode means BATTLE with no cinema playing; CheckSe depends on it.
	/// </summary>
	protected override bool IsMainMode_
	{ get { return m_State == STATE.BATTLE && BattleCinema.IsActive == false; } }

	protected override SPEED GameSpeed_
	{ set { m_Speed = value; } get { return m_Speed; } }

	protected override void PlaySubArmsDead_(SpaceMap_Unit deadunit)
	{ m_BattleCinema.PlaySubArmsDead(deadunit); }

	/// <summary>
	/// Unsubscribes ReserveChange so the swap happens once, and holds the transition until
	/// LoadReserve's task resumes it.
	/// </summary>
	protected override void OnReserveChange()
	{
		m_BattleCinema.OnLastTransStart -= Battle.ReserveChange;
		TransSingle.Trans.Pause(true);
	}

	protected override void LoadReserve(TeamUnit reserve_tUnit, GirlsUnit reserve_gUnit, TeamUnit dead_tUnit)
	{
		// Assets, console entry, cut-in and cinema data for the reserve are loaded before the task
		// below polls.
		reserve_gUnit.LoadAssets();
		m_GirlsConsole.LoadReserve(reserve_tUnit, reserve_gUnit);
		m_EventCutin.CharaLoad(reserve_gUnit.Girl);
		m_BattleCinema.LoadReserve(reserve_tUnit, dead_tUnit);

		//最後に入れ替えのトランジションの削除
		new Garrimex.Task(
		() =>
		{
			// The task polls every frame until the loader is idle, then creates the reserve,
			// resumes the transition and removes itself.
			if (BaseLoader.IsBusy == true)
			{ return; }
			CreateReserve(reserve_gUnit);
			TransSingle.Trans.Pause(false);
			Garrimex.Task.ClearSelf();
		}
		, Garrimex.Priority.USER_SCENE_MAIN);
	}

	//予備メンバーのカットイン用キャラ読み込み
	protected virtual void LoadReserveCharaEventCutin()
	{
		TeamUnit reserve;
		// Loads the reserve cut-in only if the strategy reports an available reserve.
		if (UserData.Strategy.CheckReserveEnable(out reserve))
		{
			m_EventCutin.CharaLoad(reserve.Girl);
		}
	}

	/// <summary>
	/// Subclasses may return false to skip the time-extension offer.
	/// </summary>
	protected virtual bool CheckTimeExtension
	{ get { return true; } }

	protected override bool IsVRMission
	{ get { return false; } }

	//ユーザー追加
	public override void Puase()
	{ m_bPause = true; m_TmpState = m_State; m_State = STATE.NONE; }

	public override void Resume()
	{ if (m_bPause == true) { m_State = m_TmpState; } m_bPause = false; }

	public override void TutorialStart()
	{
		m_GirlsConsole.TutorialStart();
	}

	public override void TutorialMainArmsStart()
	{
		// The tutorial overlay draws on MAIN and plays its own ready loop until the player taps.
		m_Layer = Garrimex.Layer.MAIN;
		if (m_SeMainArmsReadyTutorial == null)
		{
			m_SeMainArmsReadyTutorial = SePlayer.Play("Se/sysse0041", 1, 1.0f, true);
		}
		m_GirlsConsole.TutorialMainArmsStart((attacker) =>
		{
			GameCalc.LinkUnits.Clear();
			GameCalc.LinkUnits.Add(attacker);
			// The first target is always used, then the attack fires and the layer and sound are
			// reset.
			attacker.MainArmsTarget = attacker.Target[0];		// 先頭を必ず選択される
			ExecMainArms(m_AllyHate, m_EnemyHate, GameCalc.LinkUnits);
			m_Layer = Garrimex.Layer.LOADER;
			if (m_SeMainArmsReadyTutorial != null)
			{
				m_SeMainArmsReadyTutorial.Stop(0);
				m_SeMainArmsReadyTutorial = null;
			}
		});
	}

	public override void TutorialSpArmsStart()
	{

		m_Layer = Garrimex.Layer.MAIN;
		// Fills the ally SP gauge so the tutorial SP can be used.
		m_AllySpAI.Gauge = 100.0f;
		m_GirlsConsole.TutorialSpArmsStart((attacker) =>
		{
			ExecSpArms(attacker);
			m_Layer = Garrimex.Layer.LOADER;
		});
	}

	public override void TutorialEnd()
	{
	}

	public override void ConsoleVisible(bool visible)
	{
		// true shows the whole console and false hides it.
		NormalGirlsConsole.VisibleMode	  = visible ? GirlsConsole.VISIBLE.ALL : GirlsConsole.VISIBLE.NONE;
	}

	#endregion

}
