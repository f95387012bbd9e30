/*
 * Opening sub-scene of a VR battle. Start queues async loads of the start animation, environment,
 * robot model and motion, and a task polls until the loader is idle to initialize both cinemas and
 * set IsReady. Init picks a random arena map, instantiates the robot and plays the start
 * animation; Game then runs whatever step GameFunc holds, going from the start animation to the
 * thruster cinema and finally to End, which starts the BGM and warp-loop cinema and switches to
 * VRBattleMain. A tap anywhere in the 1920x1080 area skips ahead, and OnDestroy releases whatever
 * is still held.
 */
using System;
using Garrimex;
using UnityEngine;
using Dalrenex;
using Object=UnityEngine.Object;

public class VRBattleStart : IVRBattle
{
	GameObject mRobot;

	CinemaPlayer mThrusterCinema;

	ArenaMapDataDic mArenaMapDataDic;

	/// <summary>
	/// Current per-frame step run by Game; null means Game does nothing.
	/// </summary>
	Action GameFunc;
	AePlayer mAeMissionStart;
	Task mTask;

	// 開始処理
	protected override void Start()
	{
		base.Start();

		// IsReady stays false until CheckCinemaLoad finds every queued load finished.
		IsReady = false;

		Loader.AePlayer .CreateAsync("Ae/ArenaStart"  , "Atlas/MissionStart", (ae)=>{ mAeMissionStart = ae;});

		Loader.Model.CreateAsync("Model/Env/CommonEnv", null);
		Loader.Model.CreateAsync(OriginData.RobotsToModelPath(RID,"Model/Robot/"), null);
		Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(RobotData.ContolollerType), null);

		mThrusterCinema = new CinemaPlayer("Model/Camera/Sortie");
		
		mArenaMapDataDic = new ArenaMapDataDic();
		mArenaMapDataDic.Load();
		
		// The task keeps calling CheckCinemaLoad until it clears itself.
		mTask = new Task(CheckCinemaLoad, Priority.USER_SCENE_MAIN);
	}
	// 終了処理
	protected override void OnDestroy()
	{
		if(mRobot != null)
		{
			Object.Destroy( mRobot );
		}
		if(mThrusterCinema != null)
		{
			mThrusterCinema.Delete();
			mThrusterCinema = null;
		}
		if(mArenaMapDataDic != null)
		{
			mArenaMapDataDic.Clear();
			mArenaMapDataDic = null;
		}
		if(mAeMissionStart != null)
		{
			mAeMissionStart.Delete();
			mAeMissionStart = null;
		}
		
		if(mTask != null)
		{
			mTask.Clear();
			mTask = null;
		}
	}

	private void CheckCinemaLoad()
	{
		// Cinemas are initialized only once all async loads are done; clearing the task right
		// after makes this run exactly once.
		if(BaseLoader.IsBusy == false)
		{
			BaseLoader.EnableGauge = false;

			mThrusterCinema.Init();
			mBase.mWarpLoopCinema.Init();

			mTask.Clear();
			mTask = null;
			
			IsReady = true;
		}
	}
	
	// 初期化
	public override void Init()
	{
		// The map dictionary must be initialized before GetRandom can pick the arena shown in the
		// StageName layer.
		mArenaMapDataDic.Init();
		mBase.mArenaMapData = mArenaMapDataDic.GetRandom();
		
		mAeMissionStart.Play();
		
		mAeMissionStart["StageName"].String = mBase.mArenaMapData.Name;
		mAeMissionStart["ArenaName"].String = OriginData.SysTexts["VRMISSION_ARENANAME"];

		// 音再生
		SoundUtil.PlaySysVoice("SRT_START4");

		mBase.mCommonEnv = Loader.Model.CreateInstance("Model/Env/CommonEnv");
	
		// ロボット
		mRobot = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(RID,"Model/Robot/"));

		// モーション
		RuntimeAnimatorController controller = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(RobotData.ContolollerType));

		Animator animator = mRobot.GetComponent<Animator>();
		// The loaded controller is attached only when the robot model carries an Animator.
		if(animator != null)
		{
			animator.runtimeAnimatorController = controller;
		}

		// キャラを登録
		mThrusterCinema.RegistActor("Main0", mRobot);
		
		// カットインの準備
		mBase.mEventCutin.Init();

		GameFunc = Game_AeMissionStart;

		// Loader caches are cleared only after every instance this scene needs has been created
		// from them.
		Loader.AeBinary.Clear();
		Loader.AePlayer.Clear();
		Loader.Param.Clear();
	}	

	public override void Disp()
	{
		mAeMissionStart.Disp();
	}
	
	public override void Game()
	{
		if(GameFunc != null)
		{
			GameFunc();
		}
	}

	private void Game_AeMissionStart()
	{
		// When the start voice finishes, the animation stops and the thruster cinema begins; a tap
		// before that skips the cinema entirely and goes straight to End.
		if(VoicePlayer.Active() == false)
		{
			mAeMissionStart.Stop();

			mThrusterCinema.Play();

			GameFunc = Game_ThrusterCinema;
			return;
		}

		if(Garrimex.Touch.CheckTap(0, 0, 1920, 1080, 0))
		{
			mAeMissionStart.Stop();
			End();
			return;
		}
	}

	private void Game_ThrusterCinema()
	{
		// Natural end of the cinema: it is deleted here, the transition is closed if open, and the
		// scene moves on.
		if(mThrusterCinema.IsPlay == false)
		{
			mThrusterCinema.Stop();

			mThrusterCinema.Delete();
			mThrusterCinema = null;
			
			if(TransSingle.Trans.IsActive)
				TransSingle.Trans.Out();
			
			End();
			return;
		}
		
		if(Garrimex.Touch.CheckTap(0, 0, 1920, 1080, 0))
		{
			mThrusterCinema.Stop();
			// After a tap, Stop is requested and GameFunc waits each frame until IsPlay turns
			// false, so the cinema is deleted only once it has actually stopped.
			GameFunc = () =>
			{
				if(mThrusterCinema.IsPlay == false)
				{
					mThrusterCinema.Delete();
					mThrusterCinema = null;

					if(TransSingle.Trans.IsActive)
						TransSingle.Trans.Out();
					
					End();
					return;
				}
			};
			return;
		}
	}

	/// <summary>
	/// Starts the battle BGM and warp-loop cinema before handing over to VRBattleMain.
	/// </summary>
	private void End()
	{
		BgmPlayer.Play("Bgm/bgm003", 0.5f, true);
		
		mBase.mWarpLoopCinema.Play();

		mBase.SubSceneChange( typeof(VRBattleMain) );
	}

	private string RID
	{
		// The robot used throughout comes from the first unit of the player's battle team.
		get { return Battle.User.Unit[0].Robot.RID; }
	}

	private DataRobot RobotData
	{
		get { return OriginData.Robots[RID]; }
	}
}
