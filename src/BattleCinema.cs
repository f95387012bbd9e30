/*
 * Runs the battle cutscenes through a state machine that a Garrimex.Task calls every frame. There
 * are three flows: normal arm attacks (PlayMainArm driving UpdateState), SP attacks (PlaySpArm
 * driving UpdateStateSp) and sub-arms death (PlaySubArmsDead driving UpdateStateDead). Each flow
 * fades to black, builds ParentTrack objects into mMainTracks and plays them in order through
 * REVERT and PLAY; TrackEnd stops each finished track and restores the actors. The Create*Track
 * methods add per-track hooks to the static OnTrackStarts and OnTrackEnds dictionaries, and the
 * CinemaDirector callbacks set in Init send cut events such as damage display, transitions and
 * skip markers back into this instance. Call the constructor, then Load, then Init, and only then
 * a Play method; Quit resets per-run state when the closing fade ends, and Delete releases
 * everything.
 */
using UnityEngine;
using System.Collections.Generic;

public class BattleCinema
{
	/// <summary>
	/// Static, so it is shared by every instance. Each Play method sets it and returns at once
	/// while it is already true, so only one cinema runs at a time; Quit and Delete clear it.
	/// </summary>
	public static bool IsActive{ get; private set; }
	/// <summary>
	/// True only during a PlaySpArm run.
	/// </summary>
	public static bool IsSp{ get; private set; }
	/// <summary>
	/// Null between runs and after the last track ends, because mNowTrack is cleared at those
	/// points.
	/// </summary>
	public CinemaDirector.Cutscene NowCut { get { return mNowTrack != null ? mNowTrack.PlayCut : null; } }

	// デフォルトのパーツ
	private const string DefaultArm = "HGb_01";
	/// <summary>
	/// Fallback arm IDs. When the arm-specific cut asset does not exist, the Get*Cut helpers pass
	/// these to OriginData.ArmsCinemaToPath instead.
	/// </summary>
	private const string DefaultDefArm = "SH_001";
	private const string DefaultChaffArm = "PDa_01";
	private const string DefaultSwerveArm = "MSMq_01";
	/// <summary>
	/// Mesh-name prefix used by GetDamageCut_boss and GetDestroyCut_boss when the core's own cut
	/// asset is missing.
	/// </summary>
	private const string DefaultBossHit = "Ark16_left_sheild_skin";//表示デフォルトボス関係基本合致表示データ参照

	public delegate void OnTrackFunc();
	/// <summary>
	/// The constructor adds a null entry for every TRACK_NO, so reading by index never throws and
	/// += always has a key. Handlers pile up as multicast delegates during one run, and Quit sets
	/// every entry back to null.
	/// </summary>
	public static Dictionary<TRACK_NO, OnTrackFunc> OnTrackEnds;	// トラック終了時の処理
	public static Dictionary<TRACK_NO, OnTrackFunc> OnTrackStarts;	// トラック開始時の処理
	public delegate void OnTransFunc();
	/// <summary>
	/// Invoked in STATE.IN of every flow once the opening fade reports IsLoop, just before that
	/// flow's setup work.
	/// </summary>
	public OnTransFunc OnFirstTransEnd;	// 最初のトランジション画面になった時の処理
	/// <summary>
	/// Invoked in STATE.END, right after the closing Trans.Out is started.
	/// </summary>
	public OnTransFunc OnLastTransStart;	// 最後の画面暗転が始まる時の処理

	/// <summary>
	/// Keyed by robot GameObject, and SetActors checks ContainsKey first, so each object is saved
	/// once. Every actor is hidden before a track plays, parents are restored after each track, and
	/// CinemaEnd restores and clears the whole set.
	/// </summary>
	private Dictionary<GameObject, ActorSave> mActors = new Dictionary<GameObject, ActorSave>();	// 演出に使うアクター
	/// <summary>
	/// Links each CinemaCut to the ArmOrder whose damage it applies. The event handlers reach it
	/// through SearchCinemaCut; cuts never added here, such as destroy and reserve cuts, are
	/// ignored by those handlers.
	/// </summary>
	private Dictionary<CinemaCut, ArmOrder> mArmOrders = new Dictionary<CinemaCut, ArmOrder>();	// 演出をする武装
	/// <summary>
	/// Play order. mTrackNo indexes it, and destroy and reserve tracks can be appended while a run
	/// is in progress.
	/// </summary>
	private List<ParentTrack> mMainTracks = new List<ParentTrack>();	// カットが入ったメインのトラック
	/// <summary>
	/// Destroy tracks built ahead of time for each possible victim. DestroyCheck moves only those
	/// of targets that actually broke into mMainTracks.
	/// </summary>
	private Dictionary<IBulletTarget, ParentTrack> mDestroyTracks = new Dictionary<IBulletTarget, ParentTrack>();	// 撃墜演出トラック
	private CinemaRequest[] mRequests;
	private CinemaOrder mCinemaOrder;
	private CinemaOrderSp mCinemaOrderSp;
	private CinemaOrderDead mCinemaOrderDead;
	/// <summary>
	/// The single cut of the SP_ATTACK track; EventDamageDispSp takes its camera to place the
	/// damage numbers.
	/// </summary>
	private CinemaCut mSpCinemaCut;
	/// <summary>
	/// mEndTrack is the track that just finished. It is stopped only in the next REVERT, after
	/// loading is done, or directly when no track follows.
	/// </summary>
	private ParentTrack mNowTrack, mEndTrack;
	private int mTrackNo;
	/// <summary>
	/// Loaded in Init from the camera-parameter bundle and passed to every AddCut; it stays null if
	/// that bundle was not created.
	/// </summary>
	private GameObject mCameraParam;
	/// <summary>
	/// Hidden helper object made in Load. For boss damage it is re-parented onto the defender's
	/// first hit mark and registered as an actor.
	/// </summary>
	private GameObject mDummyActor;

	/// <summary>
	/// mTask runs the active flow's update each frame until Quit clears it. mEventAeTask polls for
	/// the end of a cutin effect and then resumes the paused track.
	/// </summary>
	private Garrimex.Task mTask, mEventAeTask;
	private STATE mState;
	/// <summary>
	/// Set by Init; Disp draws nothing but the movie until it is true.
	/// </summary>
	private bool bInit;
	private bool bEdge;

	/// <summary>
	/// Set at the start of each flow from the order's force. It is passed to every AddCut except
	/// reserve cuts and mirrors the x coordinate of damage numbers.
	/// </summary>
	private bool IsReverse;	// 演出カメラが反転しているか

	/// <summary>
	/// Built by the SP SKIP state and run by EventMarker at the "skip" marker, where it fades out
	/// and restores volume and time scale. SKIP_PLAY drops it when the track ends.
	/// </summary>
	private System.Action mSkipEnd;
	/// <summary>
	/// Set when the "skip" marker is reached and reset by PlaySpArm. Once set, it blocks
	/// tap-skipping in the SP flow.
	/// </summary>
	private bool bSkipOver;

	private BattleCommonUI.CinemaDamageAe mDamage;
	private BattleCommonUI.DamageAeList mDamageSp;

	private CinemaUI mCinemaUI;
	private CinemaCutin mCinemaCutin;
	private MoviePlayer mMoviePlayer;

	/// <summary>
	/// Declaration order matters. PLAY compares TrackNo &lt; LINK_DAMAGE or &lt; SP_DESTROY to tell
	/// skippable attack-phase tracks apart, and SKIP steps through the values with ++ to fire end
	/// hooks.
	/// </summary>
	public enum TRACK_NO
	{
		NONE,

		LINK_ATTACK,
		ATTACK,
		CHAFF,
		SHIELD,

		LINK_DAMAGE,
		DAMAGE,

		DESTROY,
		DESTROY_END,

		RESERVE,

		SP_ATTACK,
		SP_DESTROY,
		SP_DESTROY_END,
		SP_RESERVE,

		DEAD_DESTROY,
		DEAD_RESERVE,
	}

	private enum STATE
	{
		NONE,
		IN,
		LOAD,
		CUTIN,

		PLAY,
		REVERT,
		SKIP,
		SKIP_PLAY,
		DESTROY_CHECK,

		RESERVE_CHECK,
		RESERVE_LOAD,
		RESERVE_LOAD2,

		END,
		OUT,
	}

	/// <summary>
	/// Assigning the static handler dictionaries here replaces any built by an earlier instance.
	/// </summary>
	public BattleCinema(TeamData ally, TeamData enemy)
	{
		IsActive = false;
		IsSp = false;

		mCinemaUI = new CinemaUI(ally, enemy);
		mCinemaCutin = new CinemaCutin();

		OnFirstTransEnd = null;
		OnLastTransStart = null;

		mMoviePlayer = null;

		mCameraParam = null;

		bInit = false;

		mSkipEnd = null;
		bSkipOver = false;
		
		// 監督:トラック終了時のハンドラ
		OnTrackEnds = new Dictionary<TRACK_NO, OnTrackFunc>();

		// Pre-fills every key with null so that later += and index reads never hit a missing key.
		foreach(TRACK_NO track in System.Enum.GetValues(typeof(TRACK_NO)))
		{
			OnTrackEnds.Add(track, null);
		}

		// 監督:トラック開始時のハンドラ
		OnTrackStarts = new Dictionary<TRACK_NO, OnTrackFunc>();

		foreach(TRACK_NO track in System.Enum.GetValues(typeof(TRACK_NO)))
		{
			OnTrackStarts.Add(track, null);
		}
	}

	/// <summary>
	/// 各演出OBJのロード.
	/// </summary>
	public void Load()
	{
		// Starts the asynchronous loads and creates the damage displays. Init uses these objects
		// and loads the camera parameters synchronously, so Load has to run first.
		mCinemaUI.Load();
		mCinemaCutin.Load();

		// GetCameraParam ignores the map number, so this always loads the same parameter bundle.
		Loader.Model.CreateAsync(GetCameraParam(UserData.Strategy.MapNo));

		TransSingle.Load();

		mDamage = new BattleCommonUI.CinemaDamageAe("Ae/Battle/CinemaDamage", "Atlas/BattleMain");
		mDamageSp = new BattleCommonUI.DamageAeList("Ae/Battle/CinemaDamageSP", "Atlas/BattleMain", 6);

		AudioPlayer.Load("Audio/ShieldBreak");

		// When the dummy model finishes loading, an instance is created under the Battle object at
		// a zero local pose and hidden until a boss damage run uses it.
		Loader.Model.CreateAsync("Model/Effect/DummyActor", (ab)=>
			{
				mDummyActor = Loader.Model.CreateInstance("Model/Effect/DummyActor");

				mDummyActor.transform.SetParent(Battle.Instance.transform);
				mDummyActor.transform.localPosition = Vector3.zero;
				mDummyActor.transform.localEulerAngles = Vector3.zero;

				mDummyActor.SetActive(false);

			}, true, true);
	}
	public void LoadReserve(TeamUnit reserve_tUnit, TeamUnit dead_tUnit)
	{
		mCinemaUI.LoadReserve(reserve_tUnit, dead_tUnit);
	}

	/// <summary>
	/// Clears every CinemaDirector callback hooked in Init so cut events stop reaching this
	/// instance. Each owned object is deleted and set to null, and the static handler dictionaries
	/// are emptied and set to null.
	/// </summary>
	public void Delete()
	{
		IsActive = false;

		CinemaDirector.Transition.cb = null;
		CinemaDirector.AePlayEvent.cb = null;
		CinemaDirector.CutStart.cb = null;
		CinemaDirector.Marker.cb = null;
		CinemaDirector.SpPlayEvent.cb = null;
		CinemaDirector.HitMotion.cb = null;
		CinemaDirector.ThrusterJet.cb = null;
		CinemaDirector.HitFake.cb = null;

		TransSingle.Delete();

		if(mCinemaUI != null)
		{
			mCinemaUI.Delete();
			mCinemaUI = null;
		}

		if(mDamage != null)
		{
			mDamage.Delete();
			mDamage = null;
		}
		if(mDamageSp != null)
		{
			mDamageSp.Delete();
			mDamageSp = null;
		}

		if(mMoviePlayer != null)
		{
			mMoviePlayer.Delete();
			mMoviePlayer = null;
		}

		if(mCinemaCutin != null)
		{
			mCinemaCutin.Delete();
			mCinemaCutin = null;
		}
		
		if(OnTrackEnds != null)
		{
			OnTrackEnds.Clear();
			OnTrackEnds = null;
		}
		if(OnTrackStarts != null)
		{
			OnTrackStarts.Clear();
			OnTrackStarts = null;
		}
		if(mDummyActor != null)
		{
			GameObject.Destroy(mDummyActor);
			mDummyActor = null;
		}
	}

	public void Init()
	{
		// Hooks the director events to this instance. The most recently initialised BattleCinema
		// receives them.
		CinemaDirector.Transition.cb = EventTransition;
		CinemaDirector.AePlayEvent.cb = EventAePlay;
		CinemaDirector.CutStart.cb = EventCutStart;
		CinemaDirector.Marker.cb = EventMarker;
		CinemaDirector.SpPlayEvent.cb = EventSpPlay;
		CinemaDirector.HitMotion.cb = EventHit;
		CinemaDirector.ThrusterJet.cb = EventJet;
		CinemaDirector.HitFake.cb = EventHitFake;

		CinemaUtil.Init();

		TransSingle.Init();
		
		mCinemaUI.Init();
		mCinemaCutin.Init();

		mDamage.Init();
		mDamageSp.Init(false);

		// Takes the first asset name in the bundle as the camera-parameter GameObject. If the
		// bundle comes back null, mCameraParam stays null.
		AssetBundle assetBundle = Loader.Model.Create(GetCameraParam(UserData.Strategy.MapNo));
		if(assetBundle != null)
		{
			mCameraParam = assetBundle.LoadAsset<GameObject>(assetBundle.GetAllAssetNames()[0]);
		}

		bInit = true;
	}

	public void Disp()
	{
		// Draws on the FRONT layer and switches back to MAIN afterwards, so later drawing by other
		// code is unaffected.
		Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
		
		// While an SP movie is active, only the movie is drawn; damage numbers, cinema UI and
		// cutins wait until it stops.
		if(mMoviePlayer != null && mMoviePlayer.IsActive)
		{
			mMoviePlayer.Disp();
		}
		else if(bInit)
		{
			mDamage.Disp();
			mDamageSp.Disp();
			mCinemaUI.Disp();
			mCinemaCutin.Disp();
		}

		Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
	}

	//==================================================================================================================================
	// 通常演出
	//==================================================================================================================================
	/// <summary>
	/// 演出let's go
	/// </summary>
	public void PlayMainArm(CinemaRequest[] reqs)
	{
		// A second request while a cinema is running is dropped, not queued.
		if(IsActive)	{ return; }
		
		mRequests = reqs;
		
		// Registers every attacker and target robot before the order is built, so their state can
		// be saved and restored.
		SetActors(mRequests);

		mCinemaOrder = new CinemaOrder(reqs);

		IsActive = true;
		IsSp = false;
		mTask = new Garrimex.Task(UpdateState, Garrimex.Priority.USER_BATTLE_CINEMA);

		mState = STATE.IN;
		// Fades to black; STATE.IN does nothing until the transition reports IsLoop.
		TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);

		// The damage-display callback is swapped per flow: normal attacks use EventDamageDisp and
		// SP attacks use EventDamageDispSp.
		CinemaDirector.DamageDisp.cb = EventDamageDisp;

	}
	/// <summary>
	/// 演出ステート
	/// </summary>
	private void UpdateState()
	{
		// Normal flow: IN builds the tracks behind the black screen, LOAD waits for assets, then
		// REVERT and PLAY alternate for each track. Afterwards RESERVE_CHECK may add a reserve
		// track, and END and OUT close the run; SKIP can jump from PLAY straight to the damage
		// track. Disp runs after every state.
		switch(mState)
		{
		case STATE.IN:
			
			if(TransSingle.Trans.IsLoop)
			{
				
				BaseLoader.EnableGauge = false;

				if(OnFirstTransEnd != null){ OnFirstTransEnd(); }

				//演出トラック作成
				#region トラック作成

				//既存Actorにダミーを登録(ボスコア用)
				if(mCinemaOrder.IsBossDamage)
				{
					// Boss damage registers the boss unit and the dummy actor, moved onto the
					// defender's first hit mark, so the boss child tracks can aim at it.
					SetActors(mCinemaOrder.BossUnit);

					mDummyActor.transform.SetParent(mCinemaOrder[0].DefMapUnit.HitMarks[0], true);
					mDummyActor.transform.localPosition = Vector3.zero;
					mDummyActor.transform.localEulerAngles = Vector3.zero;

					SetActors(mDummyActor);
				}
				//既存Actorにマルチヒットもろもろを登録
				else
				{
					// Without a boss, every multi-hit target is registered so it is hidden and
					// restored together with the main actors.
					foreach(IBulletTarget target in mCinemaOrder.MultiHitUnit)
					{
						SetActors(target.Robot);
					}
				}

				//全ActorのArmsを外す
				foreach(ActorSave save in mActors.Values)
				{
					// Arms are detached from every registered actor before any track is built.
					save.DetachArms();
				}

				//カリング茶番
				if(mRequests.Length > 0 && mRequests[0].Force == FORCE.ALLY)
				{
					IsReverse = false;
				}
				else
				{
					IsReverse = true;
				}

				//UIロード
				mCinemaUI.Play(mRequests, mCinemaOrder);

				//カットインのロード
				mCinemaCutin.CutinLoad(mCinemaOrder);

				// The build order sets the play order in mMainTracks. With the CinemaSkip option
				// on, the link-attack, attack, chaff and shield tracks are left out and play
				// starts at the damage track.
				if(!UserData.Option.CinemaSkip)
				{
					//リンク攻撃
					CreateLinkAttackTrack();

					//メイン攻撃
					CreateAttackTrack();

					//クラスタまき
					CreateChaffTrack();

					//シールド
					CreateShieldTrack();

					//リンカウント被弾演出
					if(mCinemaOrder.IsBossDamage){ CreateBossDamageTrack(); }
					else{ CreateLinkDamageTrack(); }

					//メイン被弾演出
					if(!mCinemaOrder.IsBossDamage)
					{
						// Boss damage uses its own track numbered LINK_DAMAGE, so no separate
						// DAMAGE track is built for it.
						CreateDamageTrack();
					}

					//撃墜演出
					CreateDestroyTrack();
				}
				else
				{
					//リンカウント被弾演出
					if(mCinemaOrder.IsBossDamage){ CreateBossDamageTrack(); }
					else{ CreateLinkDamageTrack(); }

					//メイン被弾演出
					if(!mCinemaOrder.IsBossDamage)
					{
						CreateDamageTrack();
					}

					//撃墜演出
					CreateDestroyTrack();
				}

				//非リンクシールドの時、開始時に被演出側の映りを切り替える
				if(mCinemaOrder.IsShield)
				{
					// A shield order adds a start hook to the damage track that switches the first
					// defender's Animator "Shield" to 1 and its ArmsNo to 1. Either component may
					// be missing and is then left alone.
					TRACK_NO track = mCinemaOrder.IsLink ? TRACK_NO.LINK_DAMAGE : TRACK_NO.DAMAGE;

					OnTrackStarts[track] += () =>
					{
						Animator anim = mCinemaOrder.Defs[0].GetComponent<Animator>();
						if(anim != null)
						{
							anim.SetInteger("Shield", 1);
						}
						ModelController ctrl = mCinemaOrder.Defs[0].GetComponent<ModelController>();
						if(ctrl != null)
						{
							ctrl.ArmsNo = 1;
						}
					};
				}
				
				#endregion

				mState = STATE.LOAD;
			}
			break;

		case STATE.LOAD:
			
			// Waits for every asynchronous load started during IN. Only then are the cutins
			// initialised and the first track prepared.
			if(!BaseLoader.IsBusy)
			{

				BaseLoader.EnableGauge = false;

				//ロード終了
				mCinemaCutin.CutinInit();

				//演出開始
				if(mMainTracks.Count > 0)
				{
					mTrackNo = 0;

					mNowTrack = mMainTracks[mTrackNo];
					// Preparing happens here, but Play is deferred to REVERT so it waits for any
					// loading that the preparation starts.
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;
				}
			}
			break;

		case STATE.REVERT:

			// Ends the previous track, firing its end hooks, before the next track starts and
			// fires its start hooks, so end hooks always run before the next start hooks. The
			// first REVERT passes a null mEndTrack, which TrackEnd ignores.
			if(BaseLoader.IsBusy)	{ break; }

			TrackEnd(mEndTrack);

			ActorsVisibleOff();
			mNowTrack.Play();
			if(OnTrackStarts[mNowTrack.TrackNo] != null){ OnTrackStarts[mNowTrack.TrackNo](); }

			mState = STATE.PLAY;
			break;

		case STATE.PLAY:

			// Tap-skip is allowed only during tracks ordered before LINK_DAMAGE (link attack,
			// attack, chaff, shield) and not while the battle speed is STOP.
			if(mCinemaUI.TapSkipArea && mNowTrack.TrackNo < TRACK_NO.LINK_DAMAGE && Battle.GameSpeed != Battle.SPEED.STOP)
			{
				// 途中スキップ
				mNowTrack.Pause();
				// Resets the time scale to the battle speed in case the cut had changed it.
				Time.timeScale = GameCalc.BattleSpeed;

				// Starts a fade unless one is already fading in; SKIP acts once the screen is
				// black.
				if(!TransSingle.Trans.IsIn){ TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE); }
				mState = STATE.SKIP;
			}
			else
			{
				mNowTrack.Update();
				mCinemaUI.Main();

				//演出トラック終わったので、次のトラックを演出
				if(!mNowTrack.IsPlay)
				{
					//相殺演出はダメージ表示前には終わってる
					//撃墜演出が始まるかチェック
					if(mNowTrack.TrackNo == TRACK_NO.DAMAGE || mNowTrack.TrackNo == TRACK_NO.LINK_DAMAGE)
					{
						DestroyCheck();
					}

					mEndTrack = mNowTrack;

					//次のパートカット
					mTrackNo++;
					if(mTrackNo < mMainTracks.Count)
					{
						BaseLoader.EnableGauge = false;

						mNowTrack = mMainTracks[mTrackNo];
						mNowTrack.PreparePlay();
						mNowTrack.PrepareChild();

						mState = STATE.REVERT;
					}
					//次の小トラックはない
					else
					{
						// A finished RESERVE track ends the run. Any other last track goes to
						// RESERVE_CHECK, which may append a RESERVE track and play it.
						STATE state = mNowTrack.TrackNo == TRACK_NO.RESERVE ? STATE.END : STATE.RESERVE_CHECK;

						// Stopped here because no REVERT will follow to end it.
						TrackEnd(mNowTrack);

						mNowTrack = null;
						mEndTrack = null;

						mState = state;
					}
				}
			}
			break;

		case STATE.SKIP:

			if(TransSingle.Trans.IsLoop)
			{
				Garrimex.Se.Stop();
				VoicePlayer.Stop();
				mCinemaCutin.Stop();

				// Drops any pending cutin wait so it cannot Restart the track being skipped.
				if(mEventAeTask != null){ mEventAeTask.Clear(); }

				mEndTrack = mNowTrack;

				// スキップ前にトラックのスタック処理だけ行う
				TRACK_NO skip_track = (mCinemaOrder.IsLink || mCinemaOrder.IsBossDamage) ? TRACK_NO.LINK_DAMAGE : TRACK_NO.DAMAGE;
				// Fires the end hooks of the current TrackNo and of every later TrackNo value
				// before the target, whether or not a track was built for it, so effects such as
				// the ATTACK sound stop still happen. For example, skipping a link order during
				// LINK_ATTACK fires LINK_ATTACK, ATTACK, CHAFF and SHIELD.
				for(TRACK_NO track = mNowTrack.TrackNo; track < skip_track; track++)
				{
					if(OnTrackEnds[track] != null){ OnTrackEnds[track](); }
				}

				BaseLoader.EnableGauge = false;

				// Resumes at the first track numbered as the skip target; the skipped track is
				// stopped by the coming REVERT through mEndTrack.
				mTrackNo = mMainTracks.FindIndex((a)=>{ return a.TrackNo == skip_track; });

				mNowTrack = mMainTracks[mTrackNo];
				mNowTrack.PreparePlay();
				mNowTrack.PrepareChild();

				mState = STATE.REVERT;
			}
			break;

		case STATE.RESERVE_CHECK:

			BaseLoader.EnableGauge = false;

			// The order itself decides whether a reserve unit comes in. RESERVE_LOAD waits for the
			// loader before building that track.
			mCinemaOrder.CheckReserve();
			if(mCinemaOrder.IsReserve)
			{
				mState = STATE.RESERVE_LOAD;
			}
			else
			{
				mState = STATE.END;
			}
			break;

		case STATE.RESERVE_LOAD:

			if(!BaseLoader.IsBusy)
			{
				BaseLoader.EnableGauge = false;

				//ロード終了
				mCinemaCutin.CutinLoadReserve(mCinemaOrder);
				
				//UIとトラックを作る
				CreateReserveTrack();

				mState = STATE.RESERVE_LOAD2;

			}
			break;

		case STATE.RESERVE_LOAD2:

			if(!BaseLoader.IsBusy)
			{
				BaseLoader.EnableGauge = false;

				//演出開始
				mTrackNo = mMainTracks.FindIndex((a) => { return a.TrackNo == TRACK_NO.RESERVE; });

				mNowTrack = mMainTracks[mTrackNo];
				mNowTrack.PreparePlay();
				mNowTrack.PrepareChild();

				mState = STATE.REVERT;
			}
			break;

		case STATE.END:

			// Deaths and actor restoration are applied while the screen is still covered, before
			// the closing fade begins.
			CinemaEnd();

			mCinemaUI.Stop();

			TransSingle.Trans.Out();
			if(OnLastTransStart != null){ OnLastTransStart(); }

			mState = STATE.OUT;
			break;

		case STATE.OUT:

			// Quit runs only after the closing transition is no longer active, so clean-up happens
			// off screen.
			if(!TransSingle.Trans.IsActive)
			{
				Quit();
			}
			break;
		}

		// Disp runs every frame whatever the state, which keeps the UI, damage numbers or movie
		// drawn during waits.
		Disp();
	}

	//==================================================================================================================================
	// SP演出
	//==================================================================================================================================

	/// <summary>
	/// 演出let's go
	/// </summary>
	public void PlaySpArm(SpaceMap_Unit trigger, SpaceMap_Unit[] atks, SpaceMap_Unit[] defs)
	{
		// Registers the trigger, attacker and defender robots. CoreUnit entries are skipped inside
		// SetActors.
		if(IsActive)    { return; }

		SetActors(trigger);
		SetActors(atks);
		SetActors(defs);

		mCinemaOrderSp = new CinemaOrderSp(trigger, atks, defs);

		IsActive = true;
		IsSp = true;
		// Cleared for each SP run so tap-skip is allowed again until the skip marker is reached.
		bSkipOver = false;
		mTask = new Garrimex.Task(UpdateStateSp, Garrimex.Priority.USER_BATTLE_CINEMA);

		mState = STATE.IN;
		TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);

		CinemaDirector.DamageDisp.cb = EventDamageDispSp;
	}
	/// <summary>
	/// 演出ステート
	/// </summary>
	private void UpdateStateSp()
	{
		// SP flow: one SP_ATTACK track plays first. DESTROY_CHECK then adds destroy tracks,
		// RESERVE_CHECK may add a reserve track, and RESERVE_LOAD2 resumes play at mTrackNo or
		// ends the run. SKIP fast-forwards the attack cut to its skip marker instead of jumping to
		// a later track.
		switch(mState)
		{
		case STATE.IN:

			if(TransSingle.Trans.IsLoop)
			{
				if (OnFirstTransEnd != null) { OnFirstTransEnd(); }

				//全ActorのArmsを外す
				foreach (ActorSave save in mActors.Values)
				{
					save.DetachArms();
				}

				// UI is started from the order's trigger, attacker and defender units; IsReverse
				// follows the order's force.
				mCinemaUI.PlaySp(mCinemaOrderSp.TriggerUnit, mCinemaOrderSp.AtkMapUnits, mCinemaOrderSp.DefMapUnits);

				//カリング茶番
				if(mCinemaOrderSp.Force == FORCE.ALLY)
				{
					IsReverse = false;
				}
				else
				{
					IsReverse = true;
				}

				// 攻撃側のトラック作る
				CreateSpAttackTrack();

				if(!UserData.Option.CinemaSkip)
				{
					// ムービーロード
					string moviePath = OriginData.GirlsToSpMoviePath(mCinemaOrderSp.TriggerUnit.GUnit.Girl.GID);
					// A movie is created only with CinemaSkip off and a non-empty path for the
					// trigger girl. Its volume is the SE option scaled to 0..1, so 80 becomes 0.8.
					if(!string.IsNullOrEmpty(moviePath))
					{
						var volume = UserData.Option.SeVolume / 100.0f;
						mMoviePlayer = MoviePlayer.Create("Movie/SP_MOVIE", false, false, moviePath, volume);
					}
				}

				mState = STATE.LOAD;
			}
			break;

		case STATE.LOAD:

			// ムービーのロードが終わらないならロードしない
			if(mMoviePlayer != null && !mMoviePlayer.IsReady)
			{
				break;
			}

			if(!BaseLoader.IsBusy)
			{

				if(mMainTracks.Count > 0)
				{

					//ロード終了
					mTrackNo = 0;

					mNowTrack = mMainTracks[mTrackNo];
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;

				}
			}
			break;

		case STATE.REVERT:

			if(BaseLoader.IsBusy)   { break; }

			TrackEnd(mEndTrack);

			ActorsVisibleOff();
			mNowTrack.Play();
			if(OnTrackStarts[mNowTrack.TrackNo] != null){ OnTrackStarts[mNowTrack.TrackNo](); }

			mState = STATE.PLAY;
			break;

		case STATE.PLAY:

			// 設定オフならスキップ
			if(UserData.Option.CinemaSkip && mNowTrack.TrackNo < TRACK_NO.SP_DESTROY)
			{
				mNowTrack.Pause();
				TransSingle.Trans.Loop();

				mState = STATE.SKIP;
			}
			// 途中スキップ
			else if(
				mCinemaUI.TapSkipArea &&
				mNowTrack.TrackNo < TRACK_NO.SP_DESTROY &&
				!bSkipOver &&
				Battle.GameSpeed != Battle.SPEED.STOP)
			{
				mNowTrack.Pause();
				Time.timeScale = GameCalc.BattleSpeed;

				if(!TransSingle.Trans.IsIn){ TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE); }
				mState = STATE.SKIP;
			}
			else
			{
				mNowTrack.Update();
				mCinemaUI.Main();

				//演出トラック終わったので、次のトラックを演出
				if(!mNowTrack.IsPlay)
				{
					mEndTrack = mNowTrack;

					//次のパートカット
					mTrackNo++;
					if(mTrackNo < mMainTracks.Count)
					{
						BaseLoader.EnableGauge = false;

						mNowTrack = mMainTracks[mTrackNo];
						mNowTrack.PreparePlay();
						mNowTrack.PrepareChild();

						mState = STATE.REVERT;
					}
					//次の小トラックはない
					else if(mNowTrack.TrackNo == TRACK_NO.SP_ATTACK)
					{
						mState = STATE.DESTROY_CHECK;
					}
					//次の小トラックはない
					else
					{
						TrackEnd(mNowTrack);

						mNowTrack = null;
						mEndTrack = null;

						mState = STATE.END;
					}
				}
			}
			break;

		case STATE.SKIP:

			// Once the screen is black, sound, voice and movie are stopped and the console buttons
			// are restored according to the CinemaUIDisp option.
			if(TransSingle.Trans.IsLoop)
			{
				Garrimex.Se.Stop();
				VoicePlayer.Stop();

				if(mMoviePlayer != null)
				{
					mMoviePlayer.Stop();
				}

				if(UserData.Option.CinemaUIDisp)
				{
					NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.OPTION_BTN;
				}
				else
				{
					NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.BTN_ONLY;
				}

				// スキップ前にポイントに（ダメージ処理）の直前まで進める
				var cutMarker = mNowTrack.PlayCut.GetComponentInChildren<CinemaDirector.Marker>();
				// Fast-forwarding is set up only when the cut contains a Marker, since that marker
				// runs mSkipEnd.
				if(cutMarker != null)
				{
					// Both Unity time and the director's base time scale go to 10, so the cut
					// races to its marker while the screen stays black.
					Time.timeScale = 10.0f;
					CinemaDirector.SetTimeScale.GetBaseTimeScale = () => 10.0f;

					mNowTrack.Play();

					mState = STATE.SKIP_PLAY;

					// The current SE volume is captured before muting so mSkipEnd can put it back.
					var prev_vol = Garrimex.Se.Volume;
					Garrimex.Se.Volume = 0;
					mSkipEnd = () =>
					{
						TransSingle.Trans.Out();
						Garrimex.Se.Volume = prev_vol;

						Time.timeScale = GameCalc.BattleSpeed;
						CinemaDirector.SetTimeScale.GetBaseTimeScale = () => GameCalc.BattleSpeed;
					};
				}
			}
			break;

		case STATE.SKIP_PLAY:

			// Plays the accelerated track until it ends. mSkipEnd is then dropped whether or not
			// the marker ran it.
			mNowTrack.Update();
			mCinemaUI.Main();

			if(!mNowTrack.IsPlay)
			{
				mSkipEnd = null;
				mEndTrack = mNowTrack;

				//次のパートカット
				mTrackNo++;
				if(mTrackNo < mMainTracks.Count)
				{
					BaseLoader.EnableGauge = false;

					mNowTrack = mMainTracks[mTrackNo];
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;
				}
				else
				{
					// With only the attack track in the list, mTrackNo now equals the count, so
					// control goes to DESTROY_CHECK.
					mState = STATE.DESTROY_CHECK;
				}
			}
			break;

		case STATE.DESTROY_CHECK:

			// mTrackNo already points past the attack track, so destroy tracks appended here are
			// picked up in RESERVE_LOAD2. For example, [SP_ATTACK] with mTrackNo 1 becomes
			// [SP_ATTACK, SP_DESTROY, SP_DESTROY_END] and index 1 plays next.
			mCinemaOrderSp.CheckDestroy();
			if(mCinemaOrderSp.IsDestroy)
			{
				BaseLoader.EnableGauge = false;

				//撃破演出作成
				CreateSpDestroyTrack();

				mState = STATE.RESERVE_CHECK;
			}
			else
			{
				TrackEnd(mNowTrack);

				mNowTrack = null;
				mEndTrack = null;

				mState = STATE.END;
			}
			break;

		case STATE.RESERVE_CHECK:

			BaseLoader.EnableGauge = false;

			// Unlike the normal flow, a missing reserve still goes to RESERVE_LOAD2, because
			// destroy tracks may be waiting there.
			mCinemaOrderSp.CheckReserve();
			if(mCinemaOrderSp.IsReserve)
			{
				mState = STATE.RESERVE_LOAD;
			}
			else
			{
				mState = STATE.RESERVE_LOAD2;
			}
			break;

		case STATE.RESERVE_LOAD:

			if(!BaseLoader.IsBusy)
			{
				BaseLoader.EnableGauge = false;

				//リザーブの演出トラックを作る
				CreateSpReserveTrack();

				mState = STATE.RESERVE_LOAD2;
			}
			break;

		case STATE.RESERVE_LOAD2:

			if(!BaseLoader.IsBusy)
			{
				//演出開始
				if(mTrackNo < mMainTracks.Count)
				{
					BaseLoader.EnableGauge = false;

					//ロード終了
					mCinemaCutin.CutinLoadSp(mCinemaOrderSp);

					mNowTrack = mMainTracks[mTrackNo];
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;

				}
				else
				{
					// Nothing was appended, so the attack track kept in mNowTrack is ended here.
					TrackEnd(mNowTrack);

					mNowTrack = null;
					mEndTrack = null;

					mState = STATE.END;
				}
			}
			break;

		case STATE.END:

			CinemaEnd();

			mCinemaUI.Stop();

			TransSingle.Trans.Out();
			if(OnLastTransStart != null){ OnLastTransStart(); }

			mState = STATE.OUT;
			break;

		case STATE.OUT:

			if(!TransSingle.Trans.IsActive)
			{
				Quit();
			}
			break;
		}

		Disp();
	}

	//==================================================================================================================================
	// 死亡演出
	//==================================================================================================================================

	/// <summary>
	/// 演出let's go
	/// </summary>
	public void PlaySubArmsDead(SpaceMap_Unit trigger)
	{
		// Registers the trigger and, for a core destruction, the boss unit. This flow sets no
		// damage-display callback.
		if(IsActive)    { return; }

		SetActors(trigger);

		mCinemaOrderDead = new CinemaOrderDead(trigger);

		//コア撃破時です
		if(mCinemaOrderDead.IsBossDamage)
		{
			SetActors(mCinemaOrderDead.BossUnit);
		}

		IsActive = true;
		IsSp = false;
		mTask = new Garrimex.Task(UpdateStateDead, Garrimex.Priority.USER_BATTLE_CINEMA);

		mState = STATE.IN;
		TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
	}
	/// <summary>
	/// 演出ステート
	/// </summary>
	private void UpdateStateDead()
	{
		// Death flow: IN builds a DEAD_DESTROY track, and when the order has a reserve,
		// RESERVE_CHECK appends a DEAD_RESERVE track after it. The tracks then play in order with
		// no skip path.
		switch(mState)
		{
		case STATE.IN:

			if(TransSingle.Trans.IsLoop)
			{

				BaseLoader.EnableGauge = false;

				if(OnFirstTransEnd != null)
				{
					OnFirstTransEnd();
				}

				//演出トラック作成
				#region トラック作成

				//全ActorのArmsを外す
				foreach(ActorSave save in mActors.Values)
				{
					save.DetachArms();
				}

				//UIロード
				mCinemaUI.PlayDead(mCinemaOrderDead.TriggerUnit);

				//カットインのロード
				mCinemaCutin.CutinLoadDead(mCinemaOrderDead);

				// The reverse rule is opposite to the other flows: an ENEMY trigger gives an
				// unreversed camera.
				if(mCinemaOrderDead.Force == FORCE.ENEMY)
				{
					IsReverse = false;
				}
				else
				{
					IsReverse = true;
				}
				#endregion

				//リザーブ分岐
				if(mCinemaOrderDead.IsReserve)
				{
					// The next state is chosen before the destroy track is created, but both
					// happen in the same frame, so DEAD_DESTROY always comes first in the list.
					mState = STATE.RESERVE_CHECK;
				}
				else
				{
					mState = STATE.LOAD;
				}

				//撃墜演出
				CreateDeadDestroyTrack();
			}
			break;

		case STATE.RESERVE_CHECK:

			// The reserve decision was fixed when the order was built; this state only waits for
			// the loader and then adds the reserve track.
			if(!BaseLoader.IsBusy)
			{
				BaseLoader.EnableGauge = false;

				//UIとトラックを作る
				CreateDeadReserveTrack();

				mState = STATE.LOAD;
			}
			break;

		case STATE.LOAD:

			if(!BaseLoader.IsBusy)
			{
				//ロード終了
				mCinemaCutin.CutinInit();

				//演出開始
				if(mMainTracks.Count > 0)
				{
					BaseLoader.EnableGauge = false;

					mTrackNo = 0;

					mNowTrack = mMainTracks[mTrackNo];
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;
				}
			}
			break;

		case STATE.REVERT:

			if(BaseLoader.IsBusy)   { break; }

			TrackEnd(mEndTrack);

			ActorsVisibleOff();
			mNowTrack.Play();
			if(OnTrackStarts[mNowTrack.TrackNo] != null){ OnTrackStarts[mNowTrack.TrackNo](); }

			mState = STATE.PLAY;
			break;

		case STATE.PLAY:
			// No tap or option skip is checked here; the death cinema always plays to the end.
			mNowTrack.Update();
			mCinemaUI.Main();

			//演出トラック終わったので、次のトラックを演出
			if(!mNowTrack.IsPlay)
			{
				mEndTrack = mNowTrack;

				//次のパートカット
				mTrackNo++;
				if(mTrackNo < mMainTracks.Count)
				{
					BaseLoader.EnableGauge = false;

					mNowTrack = mMainTracks[mTrackNo];
					mNowTrack.PreparePlay();
					mNowTrack.PrepareChild();

					mState = STATE.REVERT;
				}
				//次の小トラックはない
				else
				{
					TrackEnd(mNowTrack);

					mNowTrack = null;
					mEndTrack = null;

					mState = STATE.END;
				}
			}
			break;

		case STATE.END:

			CinemaEnd();

			mCinemaUI.Stop();

			TransSingle.Trans.Out();
			if(OnLastTransStart != null){ OnLastTransStart(); }

			mState = STATE.OUT;
			break;

		case STATE.OUT:

			if(!TransSingle.Trans.IsActive)
			{
				Quit();
			}
			break;
		}

		Disp();
	}

	//==================================================================================================================================

	//--------------------------------------------------------------------------------------
	//	Update
	//--------------------------------------------------------------------------------------
	public void LateUpdate()
	{
		// Child tracks are not advanced while the loader is busy, and not at all when no track is
		// current.
		if(BaseLoader.IsBusy)  { return; }
		
		//チャイルドトラック演出
		if(mNowTrack != null)
		{
			mNowTrack.PlayChild(mCinemaUI);
		}
		
	}
	private void TrackEnd(ParentTrack endTrack)
	{
		// A null track is ignored, which covers the first REVERT of each run.
		if(endTrack == null)    { return; }

		// Order: stop the track, fire its TrackNo end hooks, restore each actor's parent, then
		// delete the track.
		endTrack.Stop();
		if(OnTrackEnds[endTrack.TrackNo] != null){ OnTrackEnds[endTrack.TrackNo].Invoke(); }
		foreach(ActorSave save in mActors.Values)
		{
			save.LoadParent();
		}
		endTrack.Delete();
	}
	private void CinemaEnd()
	{
		// Actors are restored and the table emptied before deaths are applied. Only the current
		// flow's order is non-null, because Quit clears all three.
		foreach(ActorSave save in mActors.Values)
		{
			save.LoadActor();
		}
		mActors.Clear();

		if(mCinemaOrder != null)
		{
			foreach(IBulletTarget target in mCinemaOrder.DeadList)
			{
				target.Dead();
			}
		}

		if(mCinemaOrderSp != null)
		{
			// Calls Dead only for units the SP order marked as destroyed.
			foreach(KeyValuePair<GirlsUnit, bool> destroy in mCinemaOrderSp.Destroy)
			{
				if(destroy.Value)
				{
					destroy.Key.m_SpUnit.Dead();
				}
			}

			// Every Fellow of the trigger gets the SP arm's OnSupport01, and every Target gets
			// OnSupport02.
			foreach(IBulletTarget other in mCinemaOrderSp.TriggerUnit.GUnit.Fellow)
			{
				mCinemaOrderSp.TriggerUnit.GUnit.SpArms.mArmsSkills.OnSupport01(other);
			}
			foreach(IBulletTarget other in mCinemaOrderSp.TriggerUnit.GUnit.Target)
			{
				mCinemaOrderSp.TriggerUnit.GUnit.SpArms.mArmsSkills.OnSupport02(other);
			}
		}

		if(mCinemaOrderDead != null)
		{
			mCinemaOrderDead.TriggerUnit.Dead();
		}
	}
	private void Quit()
	{
		// Resets per-run state so a new Play call is accepted. The static handler dictionaries
		// keep their keys and have their values set to null.
		IsActive = false;
		IsSp = false;

		mCinemaOrder = null;
		mCinemaOrderSp = null;
		mCinemaOrderDead = null;

		if(mTask != null)
		{
			mTask.Clear();
			mTask = null;
		}

		if(mMoviePlayer != null)
		{
			mMoviePlayer.Delete();
			mMoviePlayer = null;
		}

		if(mCinemaCutin != null)
		{
			mCinemaCutin.Clear();
		}
		
		if(mMainTracks != null)
		{
			for(int cnt = 0; cnt < mMainTracks.Count; cnt++)
			{
				mMainTracks[cnt] = null;
			}
			mMainTracks.Clear();
		}
		
		if(mDestroyTracks != null)
		{
			mDestroyTracks.Clear();
		}

		// Values are reset per key instead of using Clear, because later code reads the
		// dictionaries by index.
		foreach(TRACK_NO track in System.Enum.GetValues(typeof(TRACK_NO)))
		{
			OnTrackEnds[track] = null;
			OnTrackStarts[track] = null;
		}

		CinemaUtil.DeleteCinemaResource();

		Garrimex.Memory.Clear();
		Garrimex.Graphic.Clear();
	}
	//==================================================================================================================================
	
	//--------------------------------------------------------------------------------------
	//	Create Menber
	//--------------------------------------------------------------------------------------
	private void SetActors(CinemaRequest[] reqs)
	{
		// Registers both the Mine and the Target robot of each request, skipping nulls, robots
		// already present and CoreUnit units. The unit's Force is stored for EventJet.
		foreach(CinemaRequest req in reqs)
		{
			// SetActors
			if(req.Mine != null && !mActors.ContainsKey(req.Mine.Robot) && !(req.Mine.GUnit is CoreUnit))
			{
				ActorSave save = new ActorSave(req.Mine.Robot, req.Mine.GUnit.Force);
				mActors.Add(req.Mine.Robot, save);
			}
			if(req.Target != null && !mActors.ContainsKey(req.Target.Robot) && !(req.Target.GUnit is CoreUnit))
			{
				ActorSave save = new ActorSave(req.Target.Robot, req.Target.GUnit.Force);
				mActors.Add(req.Target.Robot, save);
			}
		}
	}
	private void SetActors(SpaceMap_Unit[] units)
	{
		// CoreUnit entries are skipped, and each robot is registered at most once.
		foreach(SpaceMap_Unit unit in units)
		{
			if(unit.GUnit is CoreUnit)
			{
				continue;
			}

			// SetActors
			if(unit != null && !mActors.ContainsKey(unit.Robot))
			{
				ActorSave save = new ActorSave(unit.Robot, unit.GUnit.Force);
				mActors.Add(unit.Robot, save);
			}
		}
	}
	private void SetActors(SpaceMap_Unit unit)
	{
		// CoreUnit is skipped, so a core is never hidden or restored as an actor.
		if(unit.GUnit is CoreUnit)
		{
			return;
		}

		// SetActors
		if(unit != null && !mActors.ContainsKey(unit.Robot))
		{
			ActorSave save = new ActorSave(unit.Robot, unit.GUnit.Force);
			mActors.Add(unit.Robot, save);
		}
	}
	private void SetActors(GameObject obj)
	{
		// SetActors
		if(obj != null && !mActors.ContainsKey(obj))
		{
			ActorSave save = new ActorSave(obj, FORCE.NONE);
			mActors.Add(obj, save);
		}
	}
	
	private void ActorsVisibleOff()
	{
		// Every registered actor is deactivated before a track plays.
		foreach(var actor in mActors.Keys)
		{
			actor.SetActive(false);
		}
	}

	private void CreateLinkAttackTrack()
	{
		// リンク攻撃？
		if(mCinemaOrder.IsLink)
		{
			// メインのトラック作る
			ParentTrack mainTrack = new ParentTrack(TRACK_NO.LINK_ATTACK);
			mainTrack.SetAttackChildTrack(mCinemaOrder, mArmOrders);

			// Link counts 2 to 6 choose the matching camera; any other count uses the two-link
			// cut.
			string cut_path = GetLinkAttackCut(mCinemaOrder.Length);
			CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder.Atks, null, true, IsReverse, mCameraParam);

			mMainTracks.Add(mainTrack);
			mArmOrders.Add(mainCut, mCinemaOrder[0]);

			OnTrackStarts[TRACK_NO.LINK_ATTACK] += () =>
				{
					// The link-attack start hook plays a system sound.
					SePlayer.Play("Se/sysse0038", 100, 1.0f);
				};
		}
	}
	private void CreateAttackTrack()
	{
		// メインのトラック作る
		ParentTrack mainTrack = new ParentTrack(TRACK_NO.ATTACK);

		// The cut comes from the first request's attacker main arm, with the attacker robot first
		// and the defender robot second.
		string cut_path = GetAttackCut(mCinemaOrder[0].Atk.MainArms.AID);
		CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder[0].AtkMapUnit.Robot, mCinemaOrder[0].DefMapUnit.Robot, true, IsReverse, mCameraParam);

		mMainTracks.Add(mainTrack);
		mArmOrders.Add(mainCut, mCinemaOrder[0]);

		// 攻撃終了時にエフェクトの音を止める
		OnTrackEnds[TRACK_NO.ATTACK] += () =>
			{
				Garrimex.Se.Stop();
			};
	}
	private void CreateShieldTrack()
	{
		if(!mCinemaOrder.IsShield)	{ return; }
		
		// メインのトラック作る
		ParentTrack mainTrack = new ParentTrack(TRACK_NO.SHIELD);

		// Picks the defender's sub-arm "Set" cut, falling back to DefaultDefArm.
		string cut_path = GetShieldCut(mCinemaOrder[0].Def.SubArms.AID);
		CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder.Defs, null, true, IsReverse, mCameraParam);

		mMainTracks.Add(mainTrack);
		mArmOrders.Add(mainCut, mCinemaOrder[0]);
	}
	private void CreateChaffTrack()
	{
		if(!mCinemaOrder.IsChaff)	{ return; }

		// メインのトラック作る
		ParentTrack mainTrack = new ParentTrack(TRACK_NO.CHAFF);

		// The chaff user may be neither attacker nor target, so it is registered here to be hidden
		// and restored with the others.
		SetActors(mCinemaOrder.ChaffUser);

		string cut_path = GetChaffCut(mCinemaOrder.ChaffUser.GUnit.SubArms.AID);
		CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder.ChaffUser.Robot, null, true, IsReverse, mCameraParam);

		mMainTracks.Add(mainTrack);
		mArmOrders.Add(mainCut, mCinemaOrder[0]);
	}
	private void CreateLinkDamageTrack()
	{
		// リンク攻撃？
		if(mCinemaOrder.IsLink)
		{
			// メインのトラック作る
			ParentTrack mainTrack = new ParentTrack(TRACK_NO.LINK_DAMAGE);
			// Link damage is one cut over all defenders, with child tracks made from the order.
			mainTrack.SetDamageChildTrack(mCinemaOrder, mArmOrders);

			string cut_path = GetLinkDamageCut(mCinemaOrder.Length);
			CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder.Defs, null, true, IsReverse, mCameraParam);

			mMainTracks.Add(mainTrack);
			mArmOrders.Add(mainCut, mCinemaOrder[0]);

			// When the track starts, the first request's ON_START SP action effect plays.
			OnTrackStarts[TRACK_NO.LINK_DAMAGE] += () =>
			{
				mCinemaUI.PlayAddEffect(SPActs.GetSPActsName(mCinemaOrder[0], SPActs.DISP_TIMING.ON_START));
			};
		}
	}
	private void CreateDamageTrack()
	{
		// リンク攻撃？
		if(mCinemaOrder.IsLink)
		{
			// Link orders get their damage from CreateLinkDamageTrack instead.
			return;
		}
		
		// メインのトラック作る
		ParentTrack mainTrack = new ParentTrack(TRACK_NO.DAMAGE);

		string cut_path;
		// The cut kind depends on the first request: chaff gives Swerve, an avoided attack gives
		// Avoid, and otherwise Hit. All are keyed by the attacker's main arm.
		if(mCinemaOrder[0].IsChaff)
		{
			cut_path = GetSwerveCut(mCinemaOrder[0].Atk.MainArms.AID);
		}
		else if(mCinemaOrder[0].IsAvoid)
		{
			cut_path = GetAvoidCut(mCinemaOrder[0].Atk.MainArms.AID);
		}
		else
		{
			cut_path = GetDamageCut(mCinemaOrder[0].Atk.MainArms.AID);
		}
		// Actor order is reversed compared with the attack cut: defender first, attacker second.
		CinemaCut mainCut = mainTrack.AddCut(cut_path, mCinemaOrder[0].DefMapUnit.Robot, mCinemaOrder[0].AtkMapUnit.Robot, true, IsReverse, mCameraParam);

		mMainTracks.Add(mainTrack);
		mArmOrders.Add(mainCut, mCinemaOrder[0]);

		OnTrackStarts[TRACK_NO.DAMAGE] += () =>
		{
			mCinemaUI.PlayAddEffect(SPActs.GetSPActsName(mCinemaOrder[0], SPActs.DISP_TIMING.ON_START));
		};
	}
	private void CreateBossDamageTrack()
	{
		if(!mCinemaOrder.IsBossDamage){ return; }

		// メインのトラック作る
		ParentTrack track_damage = new ParentTrack(TRACK_NO.LINK_DAMAGE);
		track_damage.SetBossDamageChildTrack(mCinemaOrder, mArmOrders, mDummyActor);

		// The camera is chosen from the link count and the targeted core's mesh.
		string cut_path = GetDamageCut_boss(mCinemaOrder.Length, mCinemaOrder.TargetCore);
		CinemaCut mainCut = track_damage.AddCut(cut_path, mCinemaOrder.BossUnit.Robot, null, true, IsReverse, mCameraParam);

		mMainTracks.Add(track_damage);
		mArmOrders.Add(mainCut, mCinemaOrder[0]);

		OnTrackStarts[TRACK_NO.LINK_DAMAGE] += () =>
			{
				mCinemaUI.PlayAddEffect(SPActs.GetSPActsName(mCinemaOrder[0], SPActs.DISP_TIMING.ON_START));
			};
	}
	private void CreateDestroyTrack()
	{
		//ボスコア撃破時
		if(mCinemaOrder.IsBossDamage)
		{
			// Boss case: one DESTROY_END track on the boss robot, keyed by the first defender. The
			// cutin is set when LINK_DAMAGE ends.
			ParentTrack end_track = new ParentTrack(TRACK_NO.DESTROY_END);
			string cut_path = GetDestroyCut_boss(mCinemaOrder.TargetCore);
			end_track.AddCut(cut_path, mCinemaOrder.BossUnit.Robot, null, true, IsReverse, mCameraParam);
			mDestroyTracks.Add(mCinemaOrder[0].DefMapUnit, end_track);

			OnTrackEnds[TRACK_NO.LINK_DAMAGE] += () =>
				{
					mCinemaCutin.SetDestroyCutin(mCinemaOrder[0].Def);
				};
		}
		//味方撃破時
		else if(mCinemaOrder[0].Def.Force == FORCE.ENEMY)
		{
			// ENEMY defender: one DESTROY_END track on the defender, keyed by that defender. The
			// cutin is set at the end of the link or normal damage track.
			ParentTrack end_track = new ParentTrack(TRACK_NO.DESTROY_END);
			string cut_path = GetDestroyCut();
			end_track.AddCut(cut_path, mCinemaOrder[0].DefMapUnit.Robot, null, true, IsReverse, mCameraParam);
			mDestroyTracks.Add(mCinemaOrder[0].DefMapUnit, end_track);

			TRACK_NO track = mCinemaOrder.IsLink ? TRACK_NO.LINK_DAMAGE : TRACK_NO.DAMAGE;
			OnTrackEnds[track] += () =>
				{
					mCinemaCutin.SetDestroyCutin(mCinemaOrder[0].Def);
				};
		}
		//敵撃破時
		else
		{
			// Otherwise each multi-hit target gets its own DESTROY track. A target must appear
			// only once in MultiHitUnit, because Dictionary.Add rejects a repeated key.
			for(int cnt = 0; cnt < mCinemaOrder.MultiHitUnit.Count; cnt++)
			{
				ParentTrack track = new ParentTrack(TRACK_NO.DESTROY);
				string cut_path = GetDestroyCut();
				track.AddCut(cut_path, mCinemaOrder.MultiHitUnit[cnt].Robot, null, true, IsReverse, mCameraParam);
				mDestroyTracks.Add(mCinemaOrder.MultiHitUnit[cnt], track);
			}
		}
	}
	private void CreateReserveTrack()
	{
		// The reserve cut is never reversed and uses the order's ReserveRobot; when the track
		// starts, the cinema UI is stopped.
		if(!mCinemaOrder.IsReserve)	{ return; }

		//最後に帰還トラック
		ParentTrack track = new ParentTrack(TRACK_NO.RESERVE);
		string cut_path = GetReserveCut();
		track.AddCut(cut_path, mCinemaOrder.ReserveRobot, null, true, false, mCameraParam);
		
		mMainTracks.Add(track);

		OnTrackStarts[TRACK_NO.RESERVE] += () =>
		{
			mCinemaUI.Stop();
		};
	}

	private void CreateSpAttackTrack()
	{
		// メインのトラック作る
		ParentTrack attackTrack = new ParentTrack(TRACK_NO.SP_ATTACK);

		// The cut path comes from the trigger girl's SP cinema setting.
		string cut_path = OriginData.SpArmsCinemaToPath(mCinemaOrderSp.TriggerUnit.GUnit.Girl.SpArmsCinema, "Model/Camera/");
		List<GameObject> atkObjs = new List<GameObject>();
		List<GameObject> defObjs = new List<GameObject>();

		// 支援有利ならビッグ演出対応
		var isBigCut = false;

		// 発動側のオブジェクトをリストに入れる
		atkObjs.Add(mCinemaOrderSp.TriggerUnit.Robot);

		// 味方の攻撃オブジェクトをリストに入れる
		if(mCinemaOrderSp.AtkMapUnits != null)
		{
			int cnt = 1;
			foreach(var unit in mCinemaOrderSp.AtkMapUnits)
			{
				if(unit == mCinemaOrderSp.TriggerUnit)
				{
					continue;
				}

				atkObjs.Add(unit.Robot);

				// Any BossUnit among the attackers or defenders switches AddCut to the big-cut
				// variant.
				if(unit.GUnit is BossUnit)
				{
					isBigCut = true;
				}

				cnt++;
			}
		}

		// 敵の攻撃オブジェクトをリストに入れる
		if(mCinemaOrderSp.DefMapUnits != null)
		{
			int cnt = 0;
			foreach(var unit in mCinemaOrderSp.DefMapUnits)
			{
				defObjs.Add(unit.Robot);

				if(unit.GUnit is BossUnit)
				{
					isBigCut = true;
				}

				cnt++;
			}
		}

		mSpCinemaCut = attackTrack.AddCut(cut_path, atkObjs.ToArray(), defObjs.ToArray(), true, IsReverse, mCameraParam, isBigCut);

		mMainTracks.Add(attackTrack);
	}
	private void CreateSpDestroyTrack()
	{
		// 死んだ敵いないよ
		if(!mCinemaOrderSp.IsDestroy)
		{
			return;
		}

		// Nothing is built when no unit is destroyed, or when the trigger is ALLY and no boss is
		// involved.
		if(!mCinemaOrderSp.IsBoss && mCinemaOrderSp.TriggerUnit.GUnit.Force == FORCE.ALLY)
		{
			return;
		}
		
		// Collects only the units whose Destroy flag is true, in the dictionary's enumeration
		// order.
		List<GirlsUnit> destroy = new List<GirlsUnit>();
		// SP効果の破壊リストから破壊演出の対象のみのリストを作る
		foreach(KeyValuePair<GirlsUnit, bool> pair in mCinemaOrderSp.Destroy)
		{
			if(pair.Value)
			{
				destroy.Add(pair.Key);
			}
		}
		
		if(mCinemaOrderSp.IsBoss)
		{
			// bossが含まれていると常時bossが最後になるようにソートする
			destroy.Sort((a, b)=>
			{
				// Sorts by UnitNo in descending order, so units 3, 7 and 5 come out as 7, 5, 3.
				return b.UnitNo - a.UnitNo;
			});

			for(int i = 0; i < destroy.Count; i++)
			{
				ParentTrack destroyTrack;
				// Only the last unit gets SP_DESTROY_END and every other unit gets SP_DESTROY. All
				// of them share the hook lists, so the captured count says which unit a hook
				// handles.
				if(i == destroy.Count - 1)
				{
					destroyTrack = new ParentTrack(TRACK_NO.SP_DESTROY_END);
				}
				else
				{
					destroyTrack = new ParentTrack(TRACK_NO.SP_DESTROY);
				}

				// bossの演出が来た場合はコアをよぶ
				HoldRobot_Boss.Core bossCore = null;
				SpaceMap_Unit unit = null;
				// For a BossUnit, the core comes from its main-arms core robot and the cut is
				// played on its own map unit. For a CoreUnit, the core is its robot and the cut is
				// played on its flagship's unit.
				if(destroy[i] is BossUnit)
				{
					bossCore = (destroy[i] as BossUnit).mMainArmsCore.Robot as HoldRobot_Boss.Core;
					unit = (destroy[i] as BossUnit).m_SpUnit;
				}
				else if(destroy[i] is CoreUnit)
				{
					bossCore = (destroy[i] as CoreUnit).Robot as HoldRobot_Boss.Core;
					unit = (destroy[i] as CoreUnit).FlagShip.m_SpUnit;
				}

				string cut_path = GetDestroyCut_boss(bossCore);
				destroyTrack.AddCut(cut_path, unit.Robot, null, true, IsReverse, mCameraParam);

				// メインのトラック作る
				mMainTracks.Add(destroyTrack);
			}

			// count is shared by the closures below and moves forward only when an SP_DESTROY
			// track ends. With three units, the first two end hooks hide destroy[0] and
			// destroy[1], so SP_DESTROY_END starts by showing destroy[2].
			var count = 0;
			// 演出が切り替わる時に破壊したユニットオブジェクトを消す
			OnTrackEnds[TRACK_NO.SP_ATTACK] += () =>
			{
				// 攻撃演出後にトランジションをかける
				TransSingle.Trans.Out();
				// The first unit's destroy cutin is set when the attack ends; each SP_DESTROY end
				// clears it again with null.
				mCinemaCutin.SetDestroyCutin(destroy[0]);
			};
			OnTrackStarts[TRACK_NO.SP_DESTROY] += () =>
			{
				destroy[count].m_SpUnit.Robot.SetActive(true);
			};
			OnTrackStarts[TRACK_NO.SP_DESTROY_END] += () =>
			{
				destroy[count].m_SpUnit.Robot.SetActive(true);
			};
			OnTrackEnds[TRACK_NO.SP_DESTROY] += () =>
			{
				mCinemaCutin.SetDestroyCutin(null);
				destroy[count].m_SpUnit.Robot.SetActive(false);
				destroy[count].m_SpUnit.MeshActive(false);
				count++;
			};
		}
		else
		{
			// 死んだ敵の数分繰り返す
			for(int i = 0; i < destroy.Count; i++)
			{
				// 最後に破壊演出するユニットなら終了トラックにする
				ParentTrack destroyTrack;
				if(i == destroy.Count - 1)
				{
					destroyTrack = new ParentTrack(TRACK_NO.SP_DESTROY_END);
				}
				else
				{
					destroyTrack = new ParentTrack(TRACK_NO.SP_DESTROY);
				}

				// 各ユニットの撃破演出をつくる
				string mainCutPath = GetDestroyCut();
				destroyTrack.AddCut(mainCutPath, destroy[i].m_SpUnit.Robot, null, true, IsReverse, mCameraParam);

				// メインのトラック作る
				mMainTracks.Add(destroyTrack);
			}

			// Here count moves forward at the attack end and at every SP_DESTROY end, so the k-th
			// destroy track always opens with destroy[k]'s cutin. With two units, indexes 0 and 1
			// are read, and SP_DESTROY_END has no end hook that would read index 2.
			var count = 0;
			// 演出が切り替わる時に撃破カットインを設定する
			OnTrackEnds[TRACK_NO.SP_ATTACK] += () =>
			{
				// 終了まえにトランジションをかける
				TransSingle.Trans.Out();
				mCinemaCutin.SetDestroyCutin(destroy[count]);
				count++;
			};
			OnTrackEnds[TRACK_NO.SP_DESTROY] += () =>
			{
				mCinemaCutin.SetDestroyCutin(destroy[count]);
				count++;
			};
		}
	}
	private void CreateSpReserveTrack()
	{
		// リザーブなし
		if(!mCinemaOrderSp.IsReserve)
		{
			return;
		}

		// リザーブ演出トラック作る
		ParentTrack reserveTrack = new ParentTrack(TRACK_NO.SP_RESERVE);
		string cutPath = GetReserveCut();
		reserveTrack.AddCut(cutPath, mCinemaOrderSp.ReserveRobot, null, true, false, mCameraParam);

		mMainTracks.Add(reserveTrack);

		OnTrackStarts[TRACK_NO.SP_RESERVE] += () =>
            {
                mCinemaUI.Stop();
            };
	}

	private void CreateDeadDestroyTrack()
	{
		ParentTrack destroyTrack = new ParentTrack(TRACK_NO.DEAD_DESTROY);
		
		// A core destruction plays the boss cut for TargetCore on the boss robot; otherwise the
		// generic destroy cut plays on the trigger robot.
		if(mCinemaOrderDead.IsBossDamage)
		{
			string cut_path = GetDestroyCut_boss(mCinemaOrderDead.TargetCore);
			destroyTrack.AddCut(cut_path, mCinemaOrderDead.BossUnit.Robot, null, true, IsReverse, mCameraParam);
		}
		else
		{
			string cut_path = GetDestroyCut();
			destroyTrack.AddCut(cut_path, mCinemaOrderDead.TriggerUnit.Robot, null, true, IsReverse, mCameraParam);
		}

		mMainTracks.Add(destroyTrack);

		OnTrackStarts[TRACK_NO.DEAD_DESTROY] += () =>
			{
				// The closing fade starts when this track starts, using BLACK_LEFT.
				TransSingle.Trans.Out(CinemaDirector.Transition.Mode.BLACK_LEFT);
			};
	}
	private void CreateDeadReserveTrack()
	{
		// Added only when the death order has a reserve, after the destroy track.
		if(!mCinemaOrderDead.IsReserve)	{ return; }
		
		ParentTrack track = new ParentTrack(TRACK_NO.DEAD_RESERVE);
		string cut_path = GetReserveCut();
		track.AddCut(cut_path, mCinemaOrderDead.ReserveRobot, null, true, false, mCameraParam);
		
		mMainTracks.Add(track);

		OnTrackStarts[TRACK_NO.DEAD_RESERVE] += () =>
		{
			mCinemaUI.Stop();
		};
	}

	//--------------------------------------------------------------------------------------
	//	Search
	//--------------------------------------------------------------------------------------
	private CinemaCut SearchCinemaCut(CinemaDirector.Cutscene cut)
	{
		// Linear search comparing each registered cut's Cutscene. It returns null for cuts not in
		// mArmOrders, and callers stop there.
		foreach(CinemaCut cinemaCut in mArmOrders.Keys)
		{
			if(cinemaCut.Cut == cut)
			{
				return cinemaCut;
			}
		}
		return null;
	}

	//--------------------------------------------------------------------------------------
	//	Skip
	//--------------------------------------------------------------------------------------
	private void SkipDamageSp()
	{
		// OrderEnd guards against double application: once EventDamageDispSp has applied damage,
		// this does nothing. Otherwise all SP damage is applied at once with true as the last
		// argument.
		if(mCinemaOrderSp.OrderEnd)
		{
			// ダメージ演出処理が通過済みであれば演出しない
			return;
		}
		
		foreach(var info in mCinemaOrderSp.Damage)
		{
			info.Key.Damage(info.Value, mCinemaOrderSp.TriggerUnit.GUnit, mCinemaOrderSp.TriggerUnit.GUnit.SpArms, true);
		}

		mCinemaOrderSp.OrderEnd = true;
	}

	//--------------------------------------------------------------------------------------
	//	Long Hit
	//--------------------------------------------------------------------------------------
	private void DestroyCheck()
	{
		// 範囲内のユニットを展開
		foreach(var target in mCinemaOrder.MultiHitUnit)
		{
			// 撃破したユニット
			if(target.GUnit.Robot.IsBroken)
			{
				// 演出時に死亡フラグを立てるためのリスト
				mCinemaOrder.DeadList.Add(target);
				// Every broken target goes into DeadList for CinemaEnd. The first defender always
				// gets a destroy track, and any other non-decoy target gets one only when the
				// order's force is ENEMY.
				if(target == mCinemaOrder[0].DefMapUnit)
				{
					mCinemaOrder.DestroyList.Add(target);
				}
				else if(!target.IsDecoy)
				{
					// 味方には撃破演出をしない
					if(mCinemaOrder.Force == FORCE.ENEMY)
					{
						// 敵だったので撃破演出リストに登録
						mCinemaOrder.DestroyList.Add(target);
					}
				}
			}
		}

		// 撃破したユニットを撃破リストに登録し、演出メインのトラックに登録
		for(int cnt = 0; cnt < mCinemaOrder.DestroyList.Count; cnt++)
		{
			// 名前書き換え(ダメージ演出トラックが撃破演出も兼ねているため)
			if((mCinemaOrder.DestroyList.Count - 1) == cnt)
			{
				// The last victim's track is renumbered DESTROY_END, so no DESTROY end hook runs
				// after it. For DestroyList [A, B, C], the damage end sets A's cutin, A's end sets
				// B's and B's end sets C's; C ends under DESTROY_END, which this method gives no
				// hook.
				mDestroyTracks[mCinemaOrder.DestroyList[cnt]].TrackNo = TRACK_NO.DESTROY_END;
			}
			mMainTracks.Add(mDestroyTracks[mCinemaOrder.DestroyList[cnt]]);
		}

		// 撃破演出のカットインを設定
		if(mCinemaOrder.DestroyList.Count > 0)
		{
			// count is captured by both hooks and moves forward once per destroy cutin shown.
			var count = 0;
			
			TRACK_NO track = mCinemaOrder.IsLink ? TRACK_NO.LINK_DAMAGE : TRACK_NO.DAMAGE;
			OnTrackEnds[track] += () =>
			{
				// Damage display is turned off before the cutin for every victim except the first
				// defender.
				if(mCinemaOrder.DestroyList[count] != mCinemaOrder[0].DefMapUnit)
				{
					mCinemaUI.PlayDamageOff();
				}
				
				mCinemaCutin.SetDestroyCutin(mCinemaOrder.DestroyList[count].GUnit);
				count++;
			};

			OnTrackEnds[TRACK_NO.DESTROY] += () =>
				{
					if(mCinemaOrder.DestroyList[count] != mCinemaOrder[0].DefMapUnit)
					{
						mCinemaUI.PlayDamageOff();
					}
					
					mCinemaCutin.SetDestroyCutin(mCinemaOrder.DestroyList[count].GUnit);
					count++;
				};
		}
	}

	//--------------------------------------------------------------------------------------
	//	エベント
	//--------------------------------------------------------------------------------------
	// トランジション処理
	private void EventTransition(CinemaDirector.Cutscene _cut, CinemaDirector.Transition _trans)
	{
		// For normal orders where the defender died (ALLY force) or was destroyed (ENEMY force),
		// fade-in requests from damage or destroy cuts are ignored.
		if(mNowTrack != null && mCinemaOrder != null)
		{
			// 防御側が撃破された時の干渉
			if((mCinemaOrder.Force == FORCE.ALLY && mCinemaOrder[0].Def.IsDead)
				|| (mCinemaOrder.Force == FORCE.ENEMY && mCinemaOrder.IsDestroy))
			{
				if(mNowTrack.TrackNo == TRACK_NO.DAMAGE || mNowTrack.TrackNo == TRACK_NO.LINK_DAMAGE || mNowTrack.TrackNo == TRACK_NO.DESTROY)
				{
					if(_trans.isIn)
					{
						return;
					}
				}
			}
		}
		
		// SP攻撃の撃破時の制御
		if(mNowTrack != null && mCinemaOrderSp != null && mCinemaOrderSp.IsDestroy)
		{
			// In SP runs that destroy something with an ENEMY trigger or a boss, fade-ins from
			// SP_DESTROY cuts are ignored.
			if(mCinemaOrderSp.TriggerUnit.GUnit.Force == FORCE.ENEMY || mCinemaOrderSp.IsBoss)
			{
				if(mNowTrack.TrackNo == TRACK_NO.SP_DESTROY && _trans.isIn)
				{
					return;
				}
			}
		}

		// Every other request is passed to the shared transition with the cut's own mode.
		var mode = _trans.mode_exec;
		if(_trans.isIn)
		{
			TransSingle.Trans.In(mode);
		}
		else
		{
			TransSingle.Trans.Out(mode);
		}
	}
	// エフェクトを再生（演出専用）
	private void EventAePlay(CinemaDirector.Cutscene _cut, CinemaDirector.AePlayEvent _ev)
	{
		// The DAMAGE effect is skipped when the first defender's robot is already broken.
		if(mCinemaOrder != null && mCinemaOrder[0].Def.Robot.IsBroken && _ev.ev == CinemaDirector.AePlayEvent.EVENT.DAMAGE)
		{
			return;
		}

		// Play returns true only when a cutin started. The track then pauses, and a task restarts
		// it once ActiveAe stops being active and then removes itself.
		var ret = mCinemaCutin.Play(_ev.ev);
		if(ret)
		{
			// カットイン再生中はトラック停止した状態で待機させる
			if(mNowTrack != null)
			{
				mNowTrack.Pause();
			}

			mEventAeTask = new Garrimex.Task(()=>
				{
					// エフェクトが終了したら再開
					if(mCinemaCutin.ActiveAe.Active)
					{
						return;
					}

					mNowTrack.Restart();
					Garrimex.Task.ClearSelf();

				}, Garrimex.Priority.USER_SCENE_MAIN);
		}
	}
	// アクターを動かし始める
	private void EventCutStart(CinemaDirector.Cutscene _cut, CinemaDirector.CutStart _ev, GameObject _actor)
	{
		if(mNowTrack != null)
		{
			// Each cut-start event adds to the current track's stack; it is ignored between
			// tracks.
			mNowTrack.AddStack();
		}
	}
	// マーカー（skip）を実行
	private void EventMarker(CinemaDirector.Marker _ev)
	{
		// skipマーカに到着したらダメージ演出をスキップ
		if(_ev.Name == "skip")
		{
			// Marks the SP damage point as passed, which blocks tap-skip. During a fast-forward it
			// runs mSkipEnd to fade out and restore volume and time scale.
			bSkipOver = true;

			if(mSkipEnd != null)
			{
				mSkipEnd();
			}
		}
	}
	// ダメージ演出開始
	private void EventDamageDisp(CinemaDirector.Cutscene _cut)
	{
		CinemaCut cut = SearchCinemaCut(_cut);

		if(cut == null)
		{
			return;
		}

		// Nothing is applied when the current track has no camera to place the numbers with.
		if(mNowTrack.PlayCinema.Camera == null)
		{
			return;
		}

		// ダメージ表示位置
		Vector3 pos = cut.Atks[0].transform.position;
		pos.y += 0.5f;
		Vector3 p = Dalrenex.Utility.UnityToSxPosition(mNowTrack.PlayCinema.Camera.WorldToScreenPoint(pos));
		p = CinemaUtil.DamagePositionCorrect(p);

		// ダメージ付与
		if(mArmOrders[cut].IsShield)
		{
			mArmOrders[cut].Def.ShieldDamage(mArmOrders[cut].ShieldDamage);

			// シールド破壊
			if(mArmOrders[cut].Def.IsShieldBreak)
			{
				mArmOrders[cut].Def.m_SpUnit.m_Animator.SetInteger("Shield", 0);
				mArmOrders[cut].Def.m_SpUnit.m_ModelCtrl.ArmsNo = -1;

				// The saved actor state is written back with ArmsNo -1, so the stored state agrees
				// with the broken shield.
				ActorSave save = mActors[mArmOrders[cut].Def.m_SpUnit.Robot];
				save.ArmsNo = -1;
				mActors[mArmOrders[cut].Def.m_SpUnit.Robot] = save;

				// サウンド再生
				AudioPlayer.Play("Audio/ShieldBreak");

				// シールド破壊演出
				GameObject hitEffect = ResourceManager.Create("Model/Effect/ShieldBreak01");
				hitEffect.transform.position = mArmOrders[cut].Def.m_SpUnit.m_ShieldPos.transform.position;
				hitEffect.AddComponent<EffectAutoDeleteEx>();
			}
			else
			{
				GameObject hitEffect = ResourceManager.CreateArmsEffect(OriginData.ArmEffects[mArmOrders[cut].Def.SubArms.ArmsEffect].HitEffect);
				hitEffect.transform.SetParent(mArmOrders[cut].Def.m_SpUnit.Robot.transform);
				hitEffect.transform.localPosition = Vector3.zero;
				hitEffect.transform.localEulerAngles = Vector3.zero;
				hitEffect.transform.localScale = Vector3.one;
				hitEffect.AddComponent<EffectAutoDeleteEx>();
			}
		}
		// Body damage is applied and shown only when the order's damage is positive.
		if(mArmOrders[cut].Damage > 0)
		{
			mArmOrders[cut].Def.Damage(mArmOrders[cut].Damage, mArmOrders[cut].Atk, mArmOrders[cut].Atk.MainArms, true);
			mCinemaUI.PlayDamage(mArmOrders[cut].Damage);
		}

		// 爆風
		foreach(var bomb in mArmOrders[cut].BombDamage)
		{
			// Every splash target takes body damage from its attacker's main arm; shield damage
			// comes first, only when the unit has defensive arms.
			if(bomb.Key.GUnit.IsDefArms)
			{
				bomb.Key.GUnit.ShieldDamage(bomb.Value.ShieldDamage);
			}

			bomb.Key.GUnit.Damage(bomb.Value.BodyDamage, bomb.Value.Attacker, bomb.Value.Attacker.MainArms, true);
		}

		// ダメージ表示演出
		if(IsReverse)
		{
			mDamage.Play(-p.x, p.y, mArmOrders[cut].Damage, mArmOrders[cut].IsAvoid);
		}
		else
		{
			mDamage.Play(p.x, p.y, mArmOrders[cut].Damage, mArmOrders[cut].IsAvoid);
		}

		// リンクでなければOnHitのエフェクト演出
		if(!mCinemaOrder.IsLink)
		{
			mCinemaUI.PlayAddEffect(SPActs.GetSPActsName(mArmOrders[cut], SPActs.DISP_TIMING.ON_HIT));
		}

		// Marks this order's damage as applied.
		mArmOrders[cut].OrderEnd = true;
	}
	// シールド演出
	private void EventHitFake(CinemaDirector.Cutscene _cut)
	{
		CinemaCut cut = SearchCinemaCut(_cut);

		if(cut == null)
		{
			return;
		}

		if(mNowTrack.PlayCinema.Camera == null)
		{
			return;
		}

		// Shows the shield hit effect without applying any damage; non-shield orders are ignored.
		if(mArmOrders[cut].IsShield)
		{
			GameObject hitEffect = ResourceManager.CreateArmsEffect(OriginData.ArmEffects[mArmOrders[cut].Def.SubArms.ArmsEffect].HitEffect);
			hitEffect.transform.SetParent(mArmOrders[cut].Def.m_SpUnit.Robot.transform);
			hitEffect.transform.localPosition = Vector3.zero;
			hitEffect.transform.localEulerAngles = Vector3.zero;
			hitEffect.transform.localScale = Vector3.one;
			hitEffect.AddComponent<EffectAutoDeleteEx>();
		}
	}
	// 複数のダメージ演出
	private void EventDamageDispSp(CinemaDirector.Cutscene _cut)
	{
		// All SP damage numbers are placed with the SP attack cut's camera.
		if(mSpCinemaCut == null || mSpCinemaCut.Camera == null)
		{
			return;
		}

		// Each damaged unit gets a number 0.5 above its robot and takes its damage, passing its
		// Destroy flag as the last argument.
		foreach(var info in mCinemaOrderSp.Damage)
		{
			// ダメージ表示位置
			Vector3 pos = info.Key.m_SpUnit.Robot.transform.position;
			pos.y += 0.5f;
			Vector3 p = Dalrenex.Utility.UnityToSxPosition(mSpCinemaCut.Camera.WorldToScreenPoint(pos));
			p = CinemaUtil.DamagePositionCorrect(p);

			// ダメージ表示演出
			if(IsReverse)
			{
				mDamageSp.Play(-p.x, p.y, info.Value);
			}
			else
			{
				mDamageSp.Play(p.x, p.y, info.Value);
			}

			// ダメージ演出
			info.Key.Damage(info.Value, mCinemaOrderSp.TriggerUnit.GUnit, mCinemaOrderSp.TriggerUnit.GUnit.SpArms, mCinemaOrderSp.Destroy[info.Key]);
		}

		// Lets SkipDamageSp know the damage has already been applied.
		mCinemaOrderSp.OrderEnd = true;
	}
	// SP演出実行
	private void EventSpPlay(CinemaDirector.Cutscene _cut, CinemaDirector.SpPlayEvent _ev)
	{
		// Does nothing unless a movie was created in STATE.IN.
		if(mMoviePlayer == null)
		{
			return;
		}

		NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.NONE;

		// The cut is paused and its camera hidden while the movie plays with the SP voice.
		_cut.Pause();
		_cut.ShotCamera.gameObject.SetActive(false);
		mMoviePlayer.Play();
		SoundUtil.PlayGirlsVoice(mCinemaOrderSp.TriggerUnit.GUnit.Girl.GID, "BTL_ATK_SP");

		// Polls until the first voice ends, then plays the name voice. If Quit cleared the order
		// first, it removes itself.
		new Garrimex.Task(()=>
			{
				if(mCinemaOrderSp == null)
				{
					Garrimex.Task.ClearSelf();
					return;
				}

				if(!VoicePlayer.Active())
				{
					SoundUtil.PlayGirlsVoice(mCinemaOrderSp.TriggerUnit.GUnit.Girl.GID, "BTL_ATK_SP_NAME");
					Garrimex.Task.ClearSelf();
				}
			}, Garrimex.Priority.USER_SCENE_MAIN);

		// The flag makes the end handler run only once per event: it re-enables the camera,
		// resumes the cut, stops the movie and restores the console.
		bool onEnd = false;
		mMoviePlayer.OnEnd = ()=>
		{
			if(!onEnd)
			{
				_cut.ShotCamera.gameObject.SetActive(true);
				_cut.Play(false);

				mMoviePlayer.Stop();

				onEnd = true;

				if(UserData.Option.CinemaUIDisp)
				{
					NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.OPTION_BTN;
				}
				else
				{
					NormalGirlsConsole.VisibleMode = GirlsConsole.VISIBLE.BTN_ONLY;
				}
			}
		};
	}
	// ダメージモーション
	private void EventHit(CinemaDirector.Cutscene _cut, GameObject _actor)
	{
		// Actors without an Animator, and cuts missing from mArmOrders, are ignored.
		Animator anim = _actor.GetComponent<Animator>();
		if(anim == null)
		{
			return;
		}

		CinemaCut cut = SearchCinemaCut(_cut);
		if(cut == null)
		{
			return;
		}

		// Cross-fades over 0.5 seconds into SLD001 for shield orders and into DAMAGE otherwise.
		if(mArmOrders[cut].IsShield)
		{
			anim.CrossFade("SLD001", 0.5f);
		}
		else
		{
			anim.CrossFade("DAMAGE", 0.5f);
		}
	}
	// ジェットのEmission値
	private int EventJet(GameObject _actor)
	{
		// Returns the stored FORCE value of a registered actor as an int, and 1 for any other
		// object.
		if(mActors != null && mActors.ContainsKey(_actor))
		{
			return (int)mActors[_actor].Force;
		}
		else
		{
			return 1;
		}
	}

	//--------------------------------------------------------------------------------------
	//	パーツ存在確認
	//--------------------------------------------------------------------------------------
	public static bool CheckExist(string id_name)
	{
		// Exact, case-sensitive name match against AssetManager item list 0.
		return System.Array.Exists(AssetManager.GetItemList(0), (a)=>{ return a.name == id_name; });
	}

	//--------------------------------------------------------------------------------------
	//	武器カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetAttackCut(string aid)
	{
		// Builds the path from the arm ID and the cut kind, and falls back to DefaultArm with the
		// same kind when that asset is not listed. The other per-arm helpers follow the same
		// pattern.
		string path = "Atk";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultArm, path, "Model/Camera/");
		}
	}
	public static string GetAttackShortCut(string aid)
	{
		string path = "AtkS";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultArm, path, "Model/Camera/");
		}
	}
	public static string GetDamageCut(string aid)
	{
		string path = "Hit";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultArm, path, "Model/Camera/");
		}
	}
	public static string GetAvoidCut(string aid)
	{
		string path = "Avoid";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultArm, path, "Model/Camera/");
		}
	}
	public static string GetDamageShortCut(string aid)
	{
		string aid2 = "HitS";
		string attack = OriginData.ArmsCinemaToPath(aid, aid2, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultArm, aid2, "Model/Camera/");
		}
	}
	public static string GetShieldCut(string aid)
	{
		// Shield and chaff both use the "Set" kind but fall back to different default arms.
		string path = "Set";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultDefArm, path, "Model/Camera/");
		}
	}
	public static string GetChaffCut(string aid)
	{
		string path = "Set";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultChaffArm, path, "Model/Camera/");
		}
	}
	public static string GetSwerveCut(string aid)
	{
		string path = "Swerve";
		string attack = OriginData.ArmsCinemaToPath(aid, path, "Model/Camera/");
		if(CheckExist(attack))
		{
			return attack;
		}
		else
		{
			return OriginData.ArmsCinemaToPath(DefaultSwerveArm, path, "Model/Camera/");
		}
	}

	//--------------------------------------------------------------------------------------
	//	リンク攻撃カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetLinkAttackCut(int link_num)
	{
		// Link counts 2 to 6 map one-to-one onto their cuts; any other value returns Link2.
		switch(link_num)
		{
		case 2:
			return "Model/Camera/Link2";

		case 3:
			return "Model/Camera/Link3";

		case 4:
			return "Model/Camera/Link4";

		case 5:
			return "Model/Camera/Link5";

		case 6:
			return "Model/Camera/Link6";

		default:
			return "Model/Camera/Link2";
		}
	}

	//--------------------------------------------------------------------------------------
	//	リンク被弾カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetLinkDamageCut(int link_num)
	{
		// Counts 2 to 6 choose the matching hit cut; any other value goes to the default branch.
		switch(link_num)
		{
		case 2:
			return "Model/Camera/Link_Hit2";

		case 3:
			return "Model/Camera/Link_Hit3";

		case 4:
			return "Model/Camera/Link_Hit4";

		case 5:
			return "Model/Camera/Link_Hit5";

		case 6:
			return "Model/Camera/Link_Hit6";

		default:
			return "Model/Camera/Link2";
		}
	}

	//--------------------------------------------------------------------------------------
	//	撃破カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetDestroyCut()
	{
		return "Model/Camera/Destroy";
	}
	//--------------------------------------------------------------------------------------
	//	リザーブカメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetReserveCut()
	{
		return "Model/Camera/Change";
	}

	//--------------------------------------------------------------------------------------
	//	カメラパラメータ取得
	//--------------------------------------------------------------------------------------
	public static string GetCameraParam(string mapNo)
	{
		// The map number is not used; every map gets the same parameter path.
		return "Model/CameraParam/Basic";
	}

	//--------------------------------------------------------------------------------------
	//	ボス被弾カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetDamageCut_boss(int link_num, HoldRobot_Boss.Core core)
	{
		string name = string.Empty;

		// Counts 1 to 6 choose _Hit1 to _Hit6 for the core's mesh. Any other count returns the
		// core's _Hit1 path at once, without the existence check.
		switch(link_num)
		{
		case 1: name = "Model/Camera/" + core.Mesh + "_Hit1"; break;
		case 2: name = "Model/Camera/" + core.Mesh + "_Hit2"; break;
		case 3: name = "Model/Camera/" + core.Mesh + "_Hit3"; break;
		case 4: name = "Model/Camera/" + core.Mesh + "_Hit4"; break;
		case 5: name = "Model/Camera/" + core.Mesh + "_Hit5"; break;
		case 6: name = "Model/Camera/" + core.Mesh + "_Hit6"; break;
		default: return "Model/Camera/" + core.Mesh + "_Hit1";
		}

		if(CheckExist(name))
		{
			return name;
		}

		//カメラ無ければ代用命令。

		switch(link_num)
		{
		case 1: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit1"; break;
		case 2: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit2"; break;
		case 3: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit3"; break;
		case 4: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit4"; break;
		case 5: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit5"; break;
		case 6: name = "Model/Camera/" + DefaultBossHit + "" + "_Hit6"; break;
		default: return "Model/Camera/" + core.Mesh + "_Hit1";
		}

		return name;
	}
	//--------------------------------------------------------------------------------------
	//	ボス撃破カメラ取得
	//--------------------------------------------------------------------------------------
	public static string GetDestroyCut_boss(HoldRobot_Boss.Core core)
	{
		// Uses the core mesh's _Destroy cut when it exists, otherwise DefaultBossHit's.
		string cut = "Model/Camera/" + core.Mesh + "_Destroy";

		if(CheckExist(cut))
		{
			return cut;
		}
		else
		{
			return "Model/Camera/" + DefaultBossHit + "_Destroy";
		}
	}
}
