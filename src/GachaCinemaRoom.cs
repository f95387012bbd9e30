/*
 * Plays the gacha reward presentation as a room: capsules are loaded and launched, then each
 * selected prize is opened and shown with a status panel before control passes to NextRoom.
 * ResourceLoad reads the static GetResult, picks the prizes to display into mDispResult and starts
 * async loads. GachaCinemaLoad builds one CinemaPlayer per CINEMA entry, and DispStart then builds
 * the capsules and starts the first cut. UpdateMain drives the STATE machine each frame, and
 * touches skip cuts. Per-prize work is dispatched through static dictionaries keyed by reward
 * type, whose handlers reach the room through the static Instance and share mCount as the cursor
 * into mDispResult.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

//----- CinemaDirector用 -----
using CinemaDirector;
//----------------------------

public class GachaCinemaRoom : BaseRoom
{
	//----- Public Member Property -----

	public static Gacha.ROOM	NextRoom;		//	ガチャ完了後のシーン
	/// <summary>
	/// Prizes to present. It has to be set before ResourceLoad, which reads its Length, and
	/// ResourceDelete resets it to null. In the non-event flow each entry gets its own capsule, and
	/// its length also forms the marker name checked in GachaMarkerCB.
	/// </summary>
	public static CommonListEvent.EventPrize[]	GetResult = null;//	ガチャ結果(取得情報)
	/// <summary>
	/// Guards GachaCinemaLoad so the CinemaPlayer array is built once. Init and Quit clear it, so
	/// the next GachaCinemaLoad call rebuilds the players.
	/// </summary>
	public static bool	IsCinemaLoad = false;	//	ネットワークロード完了確認
	/// <summary>
	/// When true, DispStart creates no capsules and jumps to SKIP_LAUNCH. ResourceLoad then keeps
	/// only robot, weapon and material prizes whose IsEffect is set. ResourceDelete clears it back
	/// to false.
	/// </summary>
	public static bool	IsEventGacha = false;	//	イベントガチャ確認

	//----------------------------------


	//----- Private Member Property -----

	private static readonly string[]	CAPSULE_NAME = {	//	カプセルアセットパス
		"Model/Effect/CapsuleLow1",
		"Model/Effect/CapsuleLow2",
		"Model/Effect/CapsuleLow3"
	};

	/// <summary>
	/// Launch-size capsule models, indexed like CAPSULE_NAME by (int)GACHA_RANK (COMMON 0, UNCOMMON
	/// 1, RARE 2), so the three entries must stay in rank order. One of each is also instanced as
	/// the opening capsule.
	/// </summary>
	private static readonly string[]	CAPSULE_NAME_HIGH = {	//	カプセルアセットパス
		"Model/Effect/CapsuleHigh1",
		"Model/Effect/CapsuleHigh2",
		"Model/Effect/CapsuleHigh3"
	};

	/// <summary>
	/// Cut asset paths indexed by (int)CINEMA. The order here has to match the CINEMA enum exactly,
	/// because GachaCinemaLoad and Quit pair each player with CINEMA_NAME by the same index.
	/// </summary>
	private static readonly string[]	CINEMA_NAME = {		//	カットアセットパス
		"Model/Camera/GachaLoad1",		// カプセル読み込み演出（単発）
		"Model/Camera/GachaLoad10",		// カプセル読み込み演出（１０連）
		"Model/Camera/GachaLaunch1",	// カプセル発射演出（単発）
		"Model/Camera/GachaLaunch10",	// カプセル発射演出（１０連）
		"Model/Camera/GachaLaunchEnd",	// カプセル桁上げ演出（共通）
		"Model/Camera/GachaOpen",		// カプセル開封演出（ロボット）
		"Model/Camera/GachaOpenArms",	// カプセル開封演出（装備）
		"Model/Camera/GachaOpenRankup",		// カプセル開封演出（ロボット）ランクアップ
		"Model/Camera/GachaOpenArmsRankup",	// カプセル開封演出（装備）ランクアップ
		"Model/Camera/GachaTurnRobot1",	// カプセル→ロボット回転演出（通常）
		"Model/Camera/GachaTurnRobot2",	// カプセル→ロボット回転演出（レア）
		"Model/Camera/GachaTurnArms1",	// カプセル→装備回転演出（通常）
		"Model/Camera/GachaTurnArms2",	// カプセル→装備回転演出（レア）
	};

	/// <summary>
	/// Phases advanced by UpdateMain. The normal order is LOAD_CAPSULE, LAUNCH, LAUNCH_END,
	/// LOAD_CHECK, OPEN, OPEN_WAIT, then OPEN_NEXT back to OPEN for each further prize. The SKIP
	/// states come from touches and LOAD_CAPSULE_STOP from the marker callback. NONE does no work
	/// and is set on exit.
	/// </summary>
	private enum STATE {
		NONE = 0,
		LOAD_CAPSULE,		// カプセルのみロード演出再生
		LOAD_CAPSULE_STOP,	//	カプセルのみロード再生命令：停止
		LAUNCH,				// 発射演出再生
		LAUNCH_END,			// 発射演出再生終了
		LOAD_CHECK,			// 次のガチャ結果歓声ロード演出待ち
		SKIP_LAUNCH,		// 発射演出スキップ
		OPEN,				// 開封演出再生
		OPEN_WAIT,			// 開封演出再生終了（次の開封演出待機）
		OPEN_NEXT,			// 次の開封演出
		SKIP_OPEN,			// 開封演出スキップ
		END,				//	ナビゲーションに帰る	
	}

	private enum STEP {
		NONE = 0,
		INIT,
		GAME,
		END,
		FOUT,
		QUIT,
	}

	/// <summary>
	/// Current phase. ResourceLoad and DispStart set it, and UpdateMain, the skip helpers,
	/// Open_OnLastTransStart and GachaMarkerCB change it.
	/// </summary>
	private STATE	mState;									//	ステート管理

	/// <summary>
	/// Index into mCinema and CINEMA_NAME; MAX is the array length.
	/// </summary>
	enum CINEMA {			//	カットアセット番号（配列用）
		LOAD1 = 0,		// カプセル読み込み演出（単発）
		LOAD10,			// カプセル読み込み演出（１０連）
		LAUNCH1,		// カプセル発射演出（単発）
		LAUNCH10,		// カプセル発射演出（１０連）
		LAUNCH_END,		// カプセル桁上げ演出（共通）
		OPEN_GG,		// カプセル開封演出（ロボット）
		OPEN_ARMS,		// カプセル開封演出（装備）
		OPEN_GG_RANK_UP,// カプセル開封演出（ロボット）ランクアップ
		OPEN_ARMS_RANK_UP,// カプセル開封演出（装備）ランクアップ
		RESULT_N_GG,	// カプセル→ロボット回転演出（通常）
		RESULT_R_GG,	// カプセル→ロボット回転演出（レア）
		RESULT_N_ARMS,	// カプセル→装備回転演出（通常）
		RESULT_R_ARMS,	// カプセル→装備回転演出（レア）
		
		MAX				//	最大数
	}

	/// <summary>
	/// Display tier that the GetRank_ functions derive from a 1 to 6 rank. Its value also indexes
	/// the capsule arrays, so reordering it changes which model each tier gets.
	/// </summary>
	enum GACHA_RANK
	{
		COMMON,
		UNCOMMON,
		RARE,
	}

	/// <summary>
	/// Slots in mAe filled by the async load callbacks in ResourceLoad. A slot stays null until its
	/// load completes, so UpdateMain and DispEnd null-check each one.
	/// </summary>
	private enum AEDATA		//	エフェクト番号
	{
		GET_GG = 0,		// ロボット取得演出（演出）
		GET_ARMS,		// 装備取得演出（演出）
		GET_MAT,		// 材料取得演出（演出）
		MAT_ICON,		// 材料アイコン取得（微演出）
		MAT_ICON_OPEN,	// 材料アイコン取得（演出）
		MAX,
	}


	/// <summary>
	/// Atlas holding the rank-star, stat-rank and font sprites used by the SetStatus methods. An
	/// async callback assigns it, so it has to be loaded before the first result panel is filled.
	/// </summary>
	private Garrimex.Atlas		mAtlas;
	private Garrimex.Atlas		mAtlasWeaponIcon;
	private Garrimex.Atlas		mAtlasRobotIcon;
	private Garrimex.Atlas		mAtlasEquipIcon;
	private Garrimex.Task			mTask;

	/// <summary>
	/// True only when a non-event result list has exactly one entry. It selects the single-shot
	/// load and launch cuts and makes LAUNCH_END always go on to LOAD_CHECK.
	/// </summary>
	private bool			IsSingle;						//	単発ガチャ判定
	/// <summary>
	/// Subset of GetResult that gets an opening cut and a result cut, kept in GetResult order.
	/// </summary>
	private List<CommonListEvent.EventPrize> mDispResult;	//	ガチャ表示結果
	/// <summary>
	/// Index of the prize being opened. Open_OnLastTransStart advances it, so during OPEN_WAIT it
	/// already points one past the prize on screen.
	/// </summary>
	private int				mCount;							//	今何回目の処理か
	/// <summary>
	/// Set in DispStart when any rare capsule was downgraded for a rank-up. It makes
	/// LOAD_CAPSULE_STOP play the rank-up voice when the launch starts.
	/// </summary>
	private bool			IsRankUp;						//	ランクアップしたかどうか

	private GameObject		mEnv;							//	ガチャ背景
	/// <summary>
	/// One low capsule per GetResult entry, registered as actors Main0, Main1 and onward in the
	/// launch cut.
	/// </summary>
	private GameObject[]	mCapsule;						//	仮カプセル
	/// <summary>
	/// One launch capsule per GetResult entry, used as the actors of both the load cut and the
	/// launch-end cut.
	/// </summary>
	private GameObject[]	mCapsuleHigh;					//	発射カプセル
	/// <summary>
	/// One opening capsule per GACHA_RANK value; the opening handlers pick one by rank.
	/// </summary>
	private GameObject[]	mOpenCapsule;					//  開封カプセル
	/// <summary>
	/// Model of the prize being opened. Each SetOpenCinema handler destroys it before building the
	/// next prize's model.
	/// </summary>
	private GameObject		mGetModel;						//	入手物モデル

	/// <summary>
	/// All cut players, indexed by CINEMA and created by GachaCinemaLoad. DispStart and UpdateMain
	/// index the array without null checks, so GachaCinemaLoad has to run before DispStart.
	/// </summary>
	private CinemaPlayer[]	mCinema;						//	カットプレイヤー
	/// <summary>
	/// Either the single or the ten-shot load cut, chosen in DispStart from IsSingle; mGachaLaunch
	/// is chosen the same way.
	/// </summary>
	private CinemaPlayer	mGachaLoad;						//	カプセル読み込み演出
	private CinemaPlayer	mGachaLaunch;					//	カプセル発射演出
	/// <summary>
	/// Cut that SkipLaunch paused; SKIP_LAUNCH stops it once the fade covers the screen. It is null
	/// in the event flow.
	/// </summary>
	private CinemaPlayer	mSkipTarget;					//	スキップ対象
	/// <summary>
	/// Looping result cut chosen by SetResultCinema and stopped by CloseOpenResult before the next
	/// prize.
	/// </summary>
	private CinemaPlayer	mResultTarget;					//	リザルト対象
	/// <summary>
	/// Opening cut chosen by SetOpenCinema for the current prize.
	/// </summary>
	private CinemaPlayer	mOpenTarget;					//	開封演出対象


	/// <summary>
	/// Room used by the static handlers and the marker callback. ResourceLoad sets it only when it
	/// is empty and ResourceDelete clears it, so only one room drives the handlers at a time.
	/// </summary>
	private static GachaCinemaRoom Instance = null;

	//-----------------------------------


	//----- Public Method -----

	public GachaCinemaRoom()
	{
	}

	/// <summary>
	/// Creates one CinemaPlayer per CINEMA entry. A second call before Init or Quit clears
	/// IsCinemaLoad does nothing.
	/// </summary>
	public void GachaCinemaLoad()
	{
		if(IsCinemaLoad == false) {
			mCinema = new CinemaPlayer[(int)CINEMA.MAX];
			for(int ii = 0;ii < (int)CINEMA.MAX;ii++) {
				int	index = ii;
				mCinema[index] = new CinemaPlayer(CINEMA_NAME[index],null, false);
			}
			IsCinemaLoad = true;
		}
	}

	/// <summary>
	/// Clears the load flag so GachaCinemaLoad rebuilds the players for this room.
	/// </summary>
	protected override void Init()
	{
		IsCinemaLoad = false;
	}

	/// <summary>
	/// Deletes every cut player and clears its cached model by the matching CINEMA_NAME path, then
	/// clears the rest of the model cache and the audio.
	/// </summary>
	protected override void Quit()
	{
		IsCinemaLoad = false;
		
		//	カットプレイヤーを削除
		if(mCinema != null) {
			for(int ii = 0;ii < mCinema.Length;ii++) {
				if(mCinema[ii] != null) {
					mCinema[ii].Delete();
					mCinema[ii] = null;
					Loader.Model.Clear(CINEMA_NAME[ii]);
				}
			}
			mCinema = null;
		}
	
		Loader.Model.Clear(false);
		AudioPlayer.Clear(false);
	}

	/// <summary>
	/// Runs each frame. While the room is active, a touch release turns a playing load, launch,
	/// launch-end or opening cut into its skip state, and the switch then advances the current
	/// phase. After that the Ae players are drawn on the front layer.
	/// </summary>
	protected override void UpdateMain()
	{
		// While the room is inactive no phase advances and touches are ignored, but the Ae players
		// below are still drawn.
		if(IsActive == true) {
			if(Garrimex.Touch.End(0) == true) {
				switch(mState) {
				case STATE.LOAD_CAPSULE:
					SkipLaunch(mGachaLoad);
					break;
				case STATE.LAUNCH:
					SkipLaunch(mGachaLaunch);
					break;
				case STATE.LAUNCH_END:
					SkipLaunch(mCinema[(int)CINEMA.LAUNCH_END]);
					break;
				case STATE.OPEN:
					SkipOpen();
					break;
				}
			}
			switch(mState) {
			case STATE.LOAD_CAPSULE:	//	発射演出再生
				// The load cut ended on its own. Hide the preview capsules and start the launch
				// cut with one actor per result.
				if(mGachaLoad.IsPlay == false) {
					//	仮カプセルを消す
					CapsuleVisible(false);

					if(mGachaLaunch.Ready == false) {
						mGachaLaunch.Init();
					}
					// With 10 results this registers Main0 through Main9.
					for(int loop = 0;loop < GetResult.Length;loop++) {
						mGachaLaunch.RegistActor(string.Format("Main{0}",loop),mCapsule[loop]);
					}
					mGachaLaunch.Play();
					mGachaLaunch.IsAutoOff = false;
					// The load cut is stopped only when the launch cut raises OnCutStart, not
					// here.
					mGachaLaunch.OnCutStart = delegate() {
							mGachaLoad.Stop();
						};
					mState = STATE.LAUNCH;
				}
				break;

			// Entered from GachaMarkerCB after it pauses the load cut at its marker. The launch
			// set-up is the same as above, plus the rank-up voice.
			case STATE.LOAD_CAPSULE_STOP:	// カプセル発射演出待機
				CapsuleVisible(false);

				if(mGachaLaunch.Ready == false) {
					mGachaLaunch.Init();
				}
				for(int loop = 0;loop < GetResult.Length;loop++) {
					mGachaLaunch.RegistActor(string.Format("Main{0}",loop),mCapsule[loop]);
				}
				mGachaLaunch.Play();
				mGachaLaunch.IsAutoOff = false;
				mGachaLaunch.OnCutStart = delegate() {
						mGachaLoad.Stop();
					};
				if(IsRankUp == true) {
					SoundUtil.PlaySysVoice("CCC_GACHAUP", 0);
				}
				mState = STATE.LAUNCH;
				break;

			case STATE.LAUNCH:	//	発射演出再生
				// The launch is done, so play the launch-end cut with the launch capsules. The
				// launch cut is stopped when the new cut starts.
				if(mGachaLaunch.IsPlay == false) {
					//	発射演出（桁上げ演出）再生
					if(mCinema[(int)CINEMA.LAUNCH_END].Ready == false) {
						mCinema[(int)CINEMA.LAUNCH_END].Init();
					}
					for(int loop = 0;loop < GetResult.Length;loop++) {
						mCinema[(int)CINEMA.LAUNCH_END].RegistActor(string.Format("Main{0}",loop),mCapsuleHigh[loop]);
					}
					mCinema[(int)CINEMA.LAUNCH_END].Play();
					mCinema[(int)CINEMA.LAUNCH_END].OnCutStart = delegate() {
							mGachaLaunch.Stop();
						};
					mState = STATE.LAUNCH_END;
				}
				break;
			case STATE.LAUNCH_END:	//	発射演出（桁上げ演出）再生
				if(mCinema[(int)CINEMA.LAUNCH_END].IsPlay == false) {
					//	桁上げ演出再生終了後、結果取得
					if(IsSingle != true && mDispResult != null && mCount >= mDispResult.Count) {
						mState = STATE.NONE;
						ChangeRoom = (int)NextRoom;
						IsActive = false;
					} else {
						mState = STATE.LOAD_CHECK;
					}
				}
				break;
			case STATE.LOAD_CHECK:		//	開封演出
				{
					//	演出再生
					SetOpenCinema[mDispResult[mCount].Type]();
					// Each opening cut plays without a fade-in and fades out at its end. That last
					// transition reaches Open_OnLastTransStart through the OnLastTransStart hooks
					// set in DispStart.
					mOpenTarget.TransIn = false;
					mOpenTarget.TransOut = true;
					if(mOpenTarget.Ready == false) {
						mOpenTarget.Init();
					}
					mOpenTarget.Play();
					mState = STATE.OPEN;
				}
				break;
			// Nothing to do here. Open_OnLastTransStart moves to OPEN_WAIT when the cut reaches
			// its last transition, and a touch goes through SkipOpen.
			case STATE.OPEN:		//	開封演出
				break;	//	ただ終わるのを待つだけ　ムービー終了は挙動上スキップと同じ

			case STATE.OPEN_WAIT:	//	開封演出待機
				// mCount was already advanced, so mCount >= Count means the prize on screen was
				// the last one. Otherwise the screen fades to black before the next prize.
				if(Garrimex.Touch.End(0) == true) {
					SePlayer.Play("Se/sysse0002",128);
					if(mDispResult != null && mCount >= mDispResult.Count) {
						mState = STATE.NONE;
						ChangeRoom = (int)NextRoom;
						IsActive = false;
					} else {
						TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
						mState = STATE.OPEN_NEXT;
					}
				}
				break;
			case STATE.OPEN_NEXT:	//	開封演出待機
				// Once the fade covers the screen, close the previous prize (mCount - 1) and start
				// the opening cut of the current one.
				if(TransSingle.Trans.IsLoop == true) {
					CloseOpenResult[mDispResult[mCount-1].Type]();
					SetOpenCinema[mDispResult[mCount].Type]();
					mOpenTarget.TransIn = false;
					mOpenTarget.TransOut = true;

					if(mOpenTarget.Ready == false) {
						mOpenTarget.Init();
					}
					mOpenTarget.Play();
					mState = STATE.OPEN;
				}
				break;

			case STATE.SKIP_LAUNCH:	//	発射演出スキップ
				// Once the black fade loops, stop the paused cut and choose the next phase the
				// same way LAUNCH_END does. In the event flow this is the first state and there is
				// no paused cut.
				if(TransSingle.Trans.IsLoop == true) {
					if(mSkipTarget != null) {
						mSkipTarget.Stop();
					}
					//	桁上げ演出再生終了後、結果取得
					if(IsSingle != true && mDispResult != null && mCount >= mDispResult.Count) {
						mState = STATE.NONE;
						ChangeRoom = (int)NextRoom;
						IsActive = false;
					} else {
						mState = STATE.LOAD_CHECK;
					}
				}
				break;
			case STATE.SKIP_OPEN:	//	開封演出スキップ
				// Once the white fade covers the screen, stop the opening cut and drop its
				// cut-start hook. Then run the set-up the cut's last transition would have run,
				// and fade back out.
				if(TransSingle.Trans.IsLoop == true) {
					mOpenTarget.Stop();
					mOpenTarget.OnCutStart = null;
					Open_OnLastTransStart();
					TransSingle.Trans.Out();
					mState = STATE.OPEN_WAIT;
				}
				break;
			}
		}

		//	非表示中は立体物表示しない
		if(gameObject.activeSelf == true) {
			//	UIカメラのデプス変更
			Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
			// The Ae players are drawn under the FRONT layer, and the layer is set back to MAIN
			// afterwards.
			for(int loop = 0;loop < (int)AEDATA.MAX;loop++) {
				if(mAe[loop] != null) {
					mAe[loop].Disp();
				}
			}
			//	UIカメラデプス戻す
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
		}
	}

	/// <summary>
	/// Resets per-room state, picks the prizes to display, registers the marker callback and starts
	/// every async load the room needs. Nothing here waits for the loads to finish.
	/// </summary>
	public override void ResourceLoad()
	{
		// Only the first room claims Instance. A later room leaves the static handlers pointing at
		// the earlier one until ResourceDelete clears it.
		if(Instance == null) {
			Instance = this;
		}

		//	内部パラメータ初期化
		mState = STATE.NONE;
		IsSingle = false;
		IsRankUp = false;
		mCount = 0;
		mDispResult = new List<CommonListEvent.EventPrize>();

		//	マーカーコールバック設定
		Marker.cb = GachaMarkerCB;

		//	表示用リストに結果を突っ込む
		//	イベントガチャ結果は別処理
		if(IsEventGacha == true) {
			// Event prizes: keep only robot, weapon and material rewards that have IsEffect set.
			// Any other prize gets no cut.
			for(int ii = 0;ii < GetResult.Length;ii++) {
				//	表示対象は表示用リストに加える
				if((GetResult[ii].Type == REWORD.REWARD_MATERIAL || GetResult[ii].Type == REWORD.REWARD_WEAPON || GetResult[ii].Type == REWORD.REWARD_GGEAR)) {
					if(GetResult[ii].IsEffect == true) {
						mDispResult.Add(GetResult[ii]);
					}
				}
			}
		} else {
			//	結果が１個の場合は単発、複数個の場合は10回
			if(GetResult.Length == 1) {
				// A single result is a single pull and is shown whatever its rank or novelty.
				IsSingle = true;
				mDispResult.Clear();
				mDispResult.Add(GetResult[0]);
			} else {
				for(int ii = 0;ii < GetResult.Length;ii++) {
					//	表示対象は表示用リストに加える
					if(GetResult[ii].IsNew == true || DispRankCheck(GetResult[ii]) == true) {
						// In a multi-pull a prize is shown only if it is new or DispRankCheck
						// finds its master rank above 3.
						mDispResult.Add(GetResult[ii]);
					}
				}
			}
		}
		// The slots start null and are filled as each async load completes.
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
		Loader.Atlas.CreateAsync("Atlas/GachaResult",delegate(Garrimex.Atlas atlas) {
				mAtlas = atlas;
			},true,true);	//	アトラス先読み
		Loader.Atlas.CreateAsync("Atlas/CommonIcon/WeaponIcon",delegate(Garrimex.Atlas atlas) {
				mAtlasWeaponIcon = atlas;
			},true,true);	//	アトラス先読み
		Loader.Atlas.CreateAsync("Atlas/CommonIcon/RobotType",delegate(Garrimex.Atlas atlas) {
				mAtlasRobotIcon = atlas;
			},true,true);	//	アトラス先読み
		Loader.Atlas.CreateAsync("Atlas/CommonIcon/EquipType", delegate(Garrimex.Atlas atlas) {
				mAtlasEquipIcon = atlas;
			}, true, true);	//	アトラス先読み

		//----- AE Load -----
		Loader.AePlayer.CreateAsync("Ae/GachaResult_StatusGG", "Atlas/GachaResult",delegate(Garrimex.AePlayer ap) {
				// Each callback stores its player in the AEDATA slot that matches the loaded
				// asset.
				mAe[(int)AEDATA.GET_GG] = ap;
			});
		Loader.AePlayer.CreateAsync("Ae/GachaResult_StatusArms","Atlas/GachaResult",delegate(Garrimex.AePlayer ap) {
				mAe[(int)AEDATA.GET_ARMS] = ap;
			});
		Loader.AePlayer.CreateAsync("Ae/GachaResult_StatusMaterial", "Atlas/GachaResult",delegate(Garrimex.AePlayer ap) {
				mAe[(int)AEDATA.GET_MAT] = ap;
			});
		Loader.AePlayer.CreateAsync("Ae/GachaMaterialIcon", "Atlas/GachaMaterialIcon",delegate(Garrimex.AePlayer ap) {
				mAe[(int)AEDATA.MAT_ICON] = ap;
			});
		Loader.AePlayer.CreateAsync("Ae/GachaMaterialIconOpen", "Atlas/GachaMaterialIcon",delegate(Garrimex.AePlayer ap) {
				mAe[(int)AEDATA.MAT_ICON_OPEN] = ap;
			});
		//------

		//	使用アセットロード
		Loader.Model.CreateAsync("Model/Env/CommonEnv");	//	背景セットロード

		//	モーション
		List<string>	loaded = new List<string>();
		// Loads one motion set per distinct controller type across all robots; five robots that
		// share two controller types start two loads.
		foreach(KeyValuePair<string,DataRobot> robot in OriginData.Robots.List) {
			string str = loaded.Find(delegate(string s){ return s == robot.Value.ContolollerType; });
			if ( str == null ) {
				loaded.Add(robot.Value.ContolollerType);
				Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(robot.Value.ContolollerType));	//	モーションセットロード
			}
		}

		//	カプセルモデル
		for(int loop = 0;loop < CAPSULE_NAME.Length;loop++) {
			// Both capsule sets are loaded for every rank, because each result's rank is only
			// decided in DispStart.
			Loader.Model.CreateAsync(CAPSULE_NAME[loop]);
			Loader.Model.CreateAsync(CAPSULE_NAME_HIGH[loop]);
		}

		//	リザルトデータセット
		for(int loop = 0;loop < mDispResult.Count;loop++) {
			// Preloads the model or icon each displayed prize needs, by reward type; any other
			// type loads nothing.
			switch(mDispResult[loop].Type) {
			case REWORD.REWARD_GGEAR:
				Loader.Model.CreateAsync(OriginData.RobotsToModelPath(mDispResult[loop].Robot.RID, "Model/Robot/"));
				break;
			case REWORD.REWARD_WEAPON:
				Loader.Model.CreateAsync(OriginData.ArmsToModelPath(mDispResult[loop].Arms.AID, "Model/Arms/"));
				break;
			case REWORD.REWARD_MATERIAL:
				Loader.Atlas.CreateAsync(OriginData.MaterialToIconPath(mDispResult[loop].Material.MID));
				break;
			}
		}
	}

	/// <summary>
	/// Releases what ResourceLoad and DispStart created. It also resets the static inputs NextRoom,
	/// GetResult and IsEventGacha, together with Instance and the marker callback.
	/// </summary>
	public override void ResourceDelete()
	{
		//	復元
		NextRoom	= Gacha.ROOM.NONE;

		Instance = null;

		//	結果情報初期化
		GetResult = null;

		//	マーカーコールバック削除
		Marker.cb = null;

		// イベントガチャ状態初期化
		IsEventGacha = false;

		// Deletes each Ae player; null slots are skipped.
		if(mAe != null) {
			for(int loop = 0;loop < mAe.Length;loop++) {
				if(mAe[loop] != null) {
					mAe[loop].Delete();
					mAe[loop] = null;
				}
			}
			mAe = null;
		}

		//	背景オブジェクト削除
		if(mEnv != null) {
			GameObject.Destroy(mEnv);
			mEnv = null;
		}

		//	取得物体モデル削除
		if(mGetModel != null) {
			GameObject.Destroy(mGetModel);
			mGetModel = null;
		}

		//	カプセル削除
		if(mCapsule != null) {
			for(int loop = 0;loop < mCapsule.Length;loop++) {
				if(mCapsule[loop] != null) {
					GameObject.Destroy(mCapsule[loop]);
					mCapsule[loop] = null;
				}
			}
			mCapsule = null;
		}

		//	高密度カプセル削除
		if(mCapsuleHigh != null) {
			for(int loop = 0;loop < mCapsuleHigh.Length;loop++) {
				if(mCapsuleHigh[loop] != null) {
					GameObject.Destroy(mCapsuleHigh[loop]);
					mCapsuleHigh[loop] = null;
				}
			}
			mCapsuleHigh = null;
		}

		//	開封仮モデル削除
		if(mOpenCapsule != null) {
			for(int loop = 0;loop < mOpenCapsule.Length;loop++) {
				if(mOpenCapsule[loop] != null) {
					GameObject.Destroy(mOpenCapsule[loop]);
					mOpenCapsule[loop] = null;
				}
			}
			mOpenCapsule = null;
		}

		//	問い合わせタスク削除
		if(mTask != null) {
			mTask.Clear();
			mTask = null;
		}
	}

	/// <summary>
	/// Builds the scene from the loaded resources and starts the first phase. It indexes mCinema
	/// and the material icon slots of mAe directly, so GachaCinemaLoad has to have run and those
	/// icon loads must be complete.
	/// </summary>
	public override void DispStart()
	{
		//	ガチャ演出設定
		if(IsSingle == true)
		{
			mGachaLoad = mCinema[(int)CINEMA.LOAD1];
			mGachaLaunch = mCinema[(int)CINEMA.LAUNCH1];
		}
		else
		{
			mGachaLoad = mCinema[(int)CINEMA.LOAD10];
			mGachaLaunch = mCinema[(int)CINEMA.LAUNCH10];
		}

		//-----獲得アイコンのZテスト無効設定
		for(int ii = 0;ii < mAe[(int)AEDATA.MAT_ICON].Length;ii++) {
			// Atlas3d layers in both material icon players get depth testing turned off.
			if(mAe[(int)AEDATA.MAT_ICON][ii] is Garrimex.AeLayerAtlas3d) {
				mAe[(int)AEDATA.MAT_ICON][ii].ZTest = false;
			}
		}

		for(int ii = 0;ii < mAe[(int)AEDATA.MAT_ICON_OPEN].Length;ii++) {
			if(mAe[(int)AEDATA.MAT_ICON_OPEN][ii] is Garrimex.AeLayerAtlas3d) {
				mAe[(int)AEDATA.MAT_ICON_OPEN][ii].ZTest = false;
			}
		}
		//-----

		//	背景
		mEnv = Loader.Model.CreateInstance("Model/Env/CommonEnv");
		mEnv.transform.SetParent(transform);
		mEnv.transform.localPosition = Vector3.zero;
		
		//	演出終了時のコールバック設定
		mCinema[(int)CINEMA.OPEN_GG].OnLastTransStart = Open_OnLastTransStart;
		// All four opening cuts hand over to the result display through the same callback at their
		// last transition.
		mCinema[(int)CINEMA.OPEN_ARMS].OnLastTransStart = Open_OnLastTransStart;
		mCinema[(int)CINEMA.OPEN_GG_RANK_UP].OnLastTransStart = Open_OnLastTransStart;
		mCinema[(int)CINEMA.OPEN_ARMS_RANK_UP].OnLastTransStart = Open_OnLastTransStart;

		//	開封演出カプセルロード
		mOpenCapsule = new GameObject[CAPSULE_NAME.Length];
		// One opening capsule per rank, taken from the launch-size models.
		for(int loop = 0;loop < mOpenCapsule.Length;loop++) {
			mOpenCapsule[loop] = Loader.Model.CreateInstance(CAPSULE_NAME_HIGH[loop]);
		}

		if(IsEventGacha == false) {
			//	入手物決定
			mCapsule = new GameObject[GetResult.Length];
			mCapsuleHigh = new GameObject[GetResult.Length];
			for(int ii = 0;ii < GetResult.Length;ii++) {
				// GetRank is looked up by reward type. A type other than robot, weapon or material
				// throws KeyNotFoundException here.
				GACHA_RANK rank = GetRank[GetResult[ii].Type](GetResult[ii]);

				//	ランクチェック
				if(rank == GACHA_RANK.RARE && GameCalc.GachaRankUp(IsSingle) == true && IsEventGacha == false) {
					//	この回で確率でランクアップ発動したら、このカプセルのみ見た目を下げ結果のハシゴのみランクが上がる
					GetResult[ii].IsRankUp = true;
					// A rare prize whose GachaRankUp roll succeeds is marked IsRankUp and shown in
					// an uncommon capsule. Its opening later uses a rank-up cut.
					rank = GACHA_RANK.UNCOMMON;
					IsRankUp = true;
				}
				// The capsule model is chosen by rank index: COMMON uses entry 0, UNCOMMON 1 and
				// RARE 2.
				mCapsule[ii] = Loader.Model.CreateInstance(CAPSULE_NAME[(int)rank]);
				mCapsuleHigh[ii] = Loader.Model.CreateInstance(CAPSULE_NAME_HIGH[(int)rank]);
			}
			//	オブジェクト表示設定（ガチャ演出で表示するので消しておく）
			CapsuleVisible(false);
			//	ガチャ演出のカプセル読み込み演出再生
			if(mGachaLoad.Ready == false) {
				// The load cut plays with the launch capsules as actors. GachaMarkerCB may pause
				// it at the marker that matches the result count.
				mGachaLoad.Init();
			}
			for(int loop = 0;loop < GetResult.Length;loop++) {
				mGachaLoad.RegistActor(string.Format("Main{0}",loop),mCapsuleHigh[loop]);
			}
			mGachaLoad.Play();
			mGachaLoad.IsAutoOff = false;
			mState = STATE.LOAD_CAPSULE;
		} else {
			// Event prizes skip straight to the opening flow without capsules.
			mState = STATE.SKIP_LAUNCH;
		}

		// All four result cuts are initialised here rather than when a prize is opened.
		if(mCinema[(int)CINEMA.RESULT_N_GG].Ready == false) {
			mCinema[(int)CINEMA.RESULT_N_GG].Init();
		}
		if(mCinema[(int)CINEMA.RESULT_R_GG].Ready == false) {
			mCinema[(int)CINEMA.RESULT_R_GG].Init();
		}
		if(mCinema[(int)CINEMA.RESULT_N_ARMS].Ready == false) {
			mCinema[(int)CINEMA.RESULT_N_ARMS].Init();
		}
		if(mCinema[(int)CINEMA.RESULT_R_ARMS].Ready == false) {
			mCinema[(int)CINEMA.RESULT_R_ARMS].Init();
		}

		//	画面遷移エフェクト
		TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
		// Fades to black and holds the fade; the SKIP and OPEN_NEXT states wait on this same
		// transition's IsLoop.
		TransSingle.Trans.Loop();
		Garrimex.Fade.In(0f);

		//	画面オフ
		Loader.Screen.Off();

		SetActive(true);
	}

	/// <summary>
	/// Stops the loaded Ae players and every initialised cut, stops the transition and deactivates
	/// the room. mCinema and mAe still have to exist when this runs.
	/// </summary>
	public override void DispEnd()
	{
		//	エフェクト停止
		for(int loop = 0;loop < (int)AEDATA.MAX;loop++) {
			if(mAe[loop] != null) {
				mAe[loop].Stop();
			}
		}

		//	演出停止
		for(int loop = 0;loop < (int)CINEMA.MAX;loop++) {
			// Only cuts that were initialised are stopped.
			if(mCinema[loop] != null && mCinema[loop].Ready == true) {
				mCinema[loop].Stop();
			}
		}
		TransSingle.Trans.Stop();

		SetActive(false);
	}

	public override void UpdateStart()
	{
		IsActive = true;
		// ChangeRoom stays -1 until UpdateMain exits by setting it to NextRoom.
		ChangeRoom = -1;
	}

	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	public override void ReturnEnd()
	{
		//	再生中演出情報終了
		IsActive = false;
		// Returning sets ChangeRoom to 0 instead of NextRoom.
		ChangeRoom = 0;
	}

	//-------------------------


	//----- Private Member Method -----
	private void Open_OnLastTransStart()
	{
		//	次に見せる物事前にセット
		SetResultCinema[mDispResult[mCount].Type]();
		// Runs at the end of an opening cut or from SKIP_OPEN. It builds the current prize's
		// result display and loops its result cut without a fade-in, then advances mCount and
		// waits for a touch.
		mResultTarget.TransIn = false;
		mResultTarget.Loop = true;
		if(mResultTarget.Ready == false) {
			mResultTarget.Init();
		}
		mResultTarget.Play();

		// From here mCount points at the next prize, which is why OPEN_NEXT closes mCount - 1.
		mCount++;
		mState = STATE.OPEN_WAIT;
	}


	/// <summary>
	/// Skips a load, launch or launch-end cut. It does nothing if the cut isn't playing; otherwise
	/// it pauses the cut, restores the time scale and fades to black, and SKIP_LAUNCH stops the cut
	/// once the screen is covered.
	/// </summary>
	void SkipLaunch(CinemaPlayer player)
	{
		if(player.Cut.IsPlay == false) {
			return;
		}
		player.Cut.Pause();	//	一瞬で終わらす
		mSkipTarget = player;
		Time.timeScale = 1.0f;	//	タイムスケール戻す
		if(TransSingle.Trans.IsIn == false) {
			TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
		}
		mState = STATE.SKIP_LAUNCH;
	}


	/// <summary>
	/// Skips the current opening cut with a white fade, and SKIP_OPEN finishes it once the screen
	/// is covered. It does nothing if the cut isn't playing.
	/// </summary>
	void SkipOpen()
	{
		if(mOpenTarget.Cut.IsPlay == false) {
			return;
		}
		mOpenTarget.Cut.Pause();	//	一瞬で終わらす
		Time.timeScale = 1.0f;	//	タイムスケール戻す
		if(TransSingle.Trans.IsIn == false) {
			TransSingle.Trans.In(CinemaDirector.Transition.Mode.WHITE_FADE);
		}
		mState = STATE.SKIP_OPEN;
	}

	//-----開封演出カットセット

	static void SetOpenCinema_GGear()
	{
		//	カプセル閉じて開封（モデルは閉じるカプセル内
		if(Instance.mOpenTarget != null) {
			// Robot prize: stop the previous opening cut and replace the prize model with the
			// robot and its motion controller. The model stays hidden until the cut shows it, and
			// then the opening cut is picked and filled.
			Instance.mOpenTarget.Stop();
		}

		Instance.CapsuleVisible(false);
		if(Instance.mGetModel != null) {
			GameObject.Destroy(Instance.mGetModel);
		}

		//	取得物体ロボットの場合もののふ演出のみだが表情を作っておく（加減関係なくどう変わるかしれないため）
		DataRobot rp = OriginData.Robots[Instance.mDispResult[Instance.mCount].Robot.RID];
		Instance.mGetModel = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(rp.ID,"Model/Robot/"));
		ModelController anime = Instance.mGetModel.AddComponent<ModelController>();
		anime.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(rp.ContolollerType));
		Instance.mGetModel.SetActive(false);
		//	開封演出選択
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_GG_RANK_UP];
		} else {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_GG];
		}
		if(Instance.mOpenTarget.Ready == false) {
			Instance.mOpenTarget.Init();
		}
		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			// Rank-up openings use the uncommon capsule, matching the downgraded capsule from
			// DispStart. They take the robot as Main2 and skip the effect toggling.
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)GACHA_RANK.UNCOMMON]);
			Instance.mOpenTarget.RegistActor("Main2",Instance.mGetModel);
		} else {
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)rank]);
			Instance.mOpenTarget.RegistActor("Main1",Instance.mGetModel);
			
			//	エフェクト表示設定
			SetEffect[] effects = Instance.mOpenTarget.Cut.gameObject.GetComponentsInChildren<SetEffect>(true);	//	アクティブではないものもいれる
			// Normal openings show OpenEffectNormal for common or uncommon prizes and
			// OpenEffectRare for rare ones. A missing effect object is skipped.
			SetEffect effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectNormal"; });
			if(effect != null) {	//	見つからなくて参照時に死ぬ（OPEN_GGRankUp
				effect.gameObject.SetActive(rank != GACHA_RANK.RARE);
			}
			effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectRare"; });
			if(effect != null) {
				effect.gameObject.SetActive(rank == GACHA_RANK.RARE);
			}
		}

		return;
	}

	/// <summary>
	/// Weapon prize: same flow as the robot handler, but the model is a weapon lit by
	/// ModelEnvironment. It is not registered as an actor; the cut's SetArms component receives it
	/// instead.
	/// </summary>
	static void SetOpenCinema_Weapon()
	{
		//	カプセル閉じて開封（モデルは閉じるカプセル内
		if(Instance.mOpenTarget != null) {
			Instance.mOpenTarget.Stop();
		}

		Instance.CapsuleVisible(false);
		if(Instance.mGetModel != null) {
			GameObject.Destroy(Instance.mGetModel);
		}

		DataArm arm = OriginData.Arms[Instance.mDispResult[Instance.mCount].Arms.AID];
		Instance.mGetModel = Loader.Model.CreateInstance(OriginData.ArmsToModelPath(arm.ID,"Model/Arms/"));
		Instance.mGetModel.SetActive(false);

		//	ライティングカラー設定
		ModelEnvironment.Instance.GetParam(Instance.mGetModel);

		//	開封演出選択
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_ARMS_RANK_UP];
		} else {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_ARMS];
		}
		if(Instance.mOpenTarget.Ready == false) {
			Instance.mOpenTarget.Init();
		}
		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)GACHA_RANK.UNCOMMON]);
		} else {
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)rank]);

			//	エフェクト表示設定
			SetEffect[] effects = Instance.mOpenTarget.Cut.gameObject.GetComponentsInChildren<SetEffect>(true);	//	アクティブではないものもいれる
			SetEffect effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectNormal"; });
			if(effect != null) {	//	見つからなくて参照時に死ぬ（OPEN_GGRankUp
				effect.gameObject.SetActive(rank != GACHA_RANK.RARE);
			}
			effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectRare"; });
			if(effect != null) {
				effect.gameObject.SetActive(rank == GACHA_RANK.RARE);
			}
		}

		// SetArms gets the model and a callback that crossfades, with zero duration, to GACHA on
		// every animator whose controller has a clip of that name.
		SetArms arms = Instance.mOpenTarget.Cut.gameObject.GetComponentInChildren<SetArms>();
		arms.arms = Instance.mGetModel;
		arms.setArmsCB = delegate(){
				Animator[] anims = Instance.mGetModel.GetComponentsInChildren<Animator>();
				if( anims != null && anims.Length > 0 ){
					for( int i=0; i<anims.Length; i++ ){
						if( anims[i].runtimeAnimatorController == null ){
							continue;
						}
						foreach(AnimationClip clip in anims[i].runtimeAnimatorController.animationClips ){
							if( clip != null && clip.name == "GACHA" ){
								anims[i].CrossFade("GACHA",0,-1,float.NegativeInfinity );
							}
						}
					}
				}
				return;
		};
		return;
	}



	/// <summary>
	/// Material prize: uses the robot opening cuts with only a capsule and builds no model. The
	/// material icon plays once when the opening cut raises OnCutStart.
	/// </summary>
	static void SetOpenCinema_Material()
	{
		//	カプセル閉じて開封（モデルは閉じるカプセル内
		if(Instance.mOpenTarget != null) {
			Instance.mOpenTarget.Stop();
		}

		Instance.CapsuleVisible(false);
		if(Instance.mGetModel != null) {
			GameObject.Destroy(Instance.mGetModel);
		}

		//	開封演出選択
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_GG_RANK_UP];
		} else {
			Instance.mOpenTarget = Instance.mCinema[(int)CINEMA.OPEN_GG];
		}
		if(Instance.mOpenTarget.Ready == false) {
			Instance.mOpenTarget.Init();
		}
		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(Instance.mDispResult[Instance.mCount].IsRankUp == true) {
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)GACHA_RANK.UNCOMMON]);
		} else {
			Instance.mOpenTarget.RegistActor("Main0",Instance.mOpenCapsule[(int)rank]);

			//	エフェクト表示設定
			SetEffect[] effects = Instance.mOpenTarget.Cut.gameObject.GetComponentsInChildren<SetEffect>(true);	//	アクティブではないものもいれる
			SetEffect effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectNormal"; });
			if(effect != null) {	//	見つからなくて参照時に死ぬ（OPEN_GGRankUp
				effect.gameObject.SetActive(rank != GACHA_RANK.RARE);
			}
			effect = Array.Find(effects,delegate(SetEffect a){ return a.name == "OpenEffectRare"; });
			if(effect != null) {
				effect.gameObject.SetActive(rank == GACHA_RANK.RARE);
			}
		}

		//	開封演出終了時コールバック挿入
		Instance.mOpenTarget.OnCutStart = delegate() {
				// Plays the opening icon once and sets its IconDummy texture to the first entry of
				// this material's icon atlas. SetResultCinema_Material stops it and clears this
				// hook.
				Instance.mAe[(int)AEDATA.MAT_ICON_OPEN].Play();
				Instance.mAe[(int)AEDATA.MAT_ICON_OPEN].Loop = false;
				Instance.mAe[(int)AEDATA.MAT_ICON_OPEN]["IconDummy"].Texture = Loader.Atlas.Create(OriginData.MaterialToIconPath(Instance.mDispResult[Instance.mCount].Material.MID),true,true)[0];
			};

		return;
	}



	//-----リザルト演出カットセット

	static void SetResultCinema_GGear()
	{
		//	モデル表示
		Instance.CapsuleVisible(false);
		//	ステータス表示
		Instance.SetStatusGG(Instance.mAe[(int)AEDATA.GET_GG],Instance.mDispResult[Instance.mCount].Robot);

		//	リザルト演出選択
		Instance.mAe[(int)AEDATA.GET_GG].Play();
		// Rare robots get the RESULT_R_GG cut and every other rank gets RESULT_N_GG. The prize
		// model is the cut's Main0 actor.
		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(rank == GACHA_RANK.RARE) {
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_R_GG];
		} else {
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_N_GG];
		}
		if(Instance.mResultTarget.Ready == false) {
			Instance.mResultTarget.Init();
		}
		Instance.mResultTarget.RegistActor("Main0",Instance.mGetModel);

		return;
	}

	/// <summary>
	/// Weapon result: fills the weapon panel and picks the rare or normal weapon result cut. The
	/// model then goes to the cut's XTrailOff and SetArms components, as in the opening.
	/// </summary>
	static void SetResultCinema_Weapon()
	{
		//	モデル表示
		Instance.CapsuleVisible(false);
		//	ステータス表示
		Instance.SetStatusArms(Instance.mAe[(int)AEDATA.GET_ARMS],Instance.mDispResult[Instance.mCount].Arms);

		//	リザルト演出選択
		Instance.mAe[(int)AEDATA.GET_ARMS].Play();
		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(rank == GACHA_RANK.RARE) {
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_R_ARMS];
		} else {
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_N_ARMS];
		}
		if(Instance.mResultTarget.Ready == false) {
			Instance.mResultTarget.Init();
		}
		//	武器セット
		XTrailOff	xtrail = Instance.mResultTarget.Cut.gameObject.GetComponentInChildren<XTrailOff>();
		xtrail.arms = Instance.mGetModel;
		xtrail.Init();

		SetArms arms = Instance.mResultTarget.Cut.gameObject.GetComponentInChildren<SetArms>();
		arms.arms = Instance.mGetModel;
		arms.setArmsCB = delegate(){
				Animator[] anims = Instance.mGetModel.GetComponentsInChildren<Animator>();
				if( anims != null && anims.Length > 0 ){
					for( int i=0; i<anims.Length; i++ ){
						if( anims[i].runtimeAnimatorController == null ){
							continue;
						}
						foreach(AnimationClip clip in anims[i].runtimeAnimatorController.animationClips ){
							if( clip != null && clip.name == "GACHA" ){
								anims[i].CrossFade("GACHA",0,-1,float.NegativeInfinity );
							}
						}
					}
				}
				return;
		};
		return;
	}

	/// <summary>
	/// Material result: stops the opening icon and clears its hook, fills the material panel and
	/// plays the result icon. It then chooses a robot result cut by rank.
	/// </summary>
	static void SetResultCinema_Material()
	{
		//	開封演出アイコン停止
		Instance.mAe[(int)AEDATA.MAT_ICON_OPEN].Stop();

		//	強制で開封演出停止
		if(Instance.mOpenTarget != null) {
			Instance.mOpenTarget.OnCutStart = null;
		}
		//	モデル表示
		Instance.CapsuleVisible(false);
		//	ステータス表示
		Instance.SetStatusMaterial(Instance.mAe[(int)AEDATA.GET_MAT],Instance.mDispResult[Instance.mCount].Material,Instance.mDispResult[Instance.mCount].IsNew);

		//	リザルト演出選択
		Instance.mAe[(int)AEDATA.GET_MAT].Play();
		//----- リザルトアイコン再生
		Instance.mAe[(int)AEDATA.MAT_ICON].Play();
		// The texture is the first entry of the material's icon atlas, as in the opening icon.
		Instance.mAe[(int)AEDATA.MAT_ICON]["IconDummy"].Texture = Loader.Atlas.Create(OriginData.MaterialToIconPath(Instance.mDispResult[Instance.mCount].Material.MID),true,true)[0];
		//-----

		GACHA_RANK	rank = GetRank[Instance.mDispResult[Instance.mCount].Type](Instance.mDispResult[Instance.mCount]);
		if(rank == GACHA_RANK.RARE)
		{
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_R_GG];
		}
		else
		{
			Instance.mResultTarget = Instance.mCinema[(int)CINEMA.RESULT_N_GG];
		}

		return;
	}

	//	演出終了時、比較を終了する
	static void CloseOpenResult_GGear()
	{
		// Run by OPEN_NEXT for the previous prize; it stops that prize's looping result cut and
		// status panel.
		Instance.mResultTarget.Stop();
		Instance.mAe[(int)AEDATA.GET_GG].Stop();
	}

	static void CloseOpenResult_Weapon()
	{
		Instance.mResultTarget.Stop();
		Instance.mAe[(int)AEDATA.GET_ARMS].Stop();
	}

	static void CloseOpenResult_Material()
	{
		Instance.mResultTarget.Stop();
		Instance.mAe[(int)AEDATA.GET_MAT].Stop();
		Instance.mAe[(int)AEDATA.MAT_ICON].Stop();
	}


	/// <summary>
	/// Maps the robot's rank to a tier: 1 and 2 give COMMON, 3 gives UNCOMMON, 4 to 6 give RARE,
	/// and anything else gives COMMON. So rank 5 is RARE, while rank 0 or 7 is COMMON.
	/// </summary>
	static GACHA_RANK	GetRank_GGear(CommonListEvent.EventPrize result)
	{
		int	rank = result.Robot.Rank;
		switch(rank) {
		case 1:
		case 2:
			return GACHA_RANK.COMMON;
		case 3:
			return GACHA_RANK.UNCOMMON;
		case 4:
		case 5:
		case 6:
			return GACHA_RANK.RARE;
		default:
			return GACHA_RANK.COMMON;
		}
	}

	/// <summary>
	/// Same mapping, applied to the held weapon's rank.
	/// </summary>
	static GACHA_RANK	GetRank_Weapon(CommonListEvent.EventPrize result)
	{
		int	rank = result.Arms.Rank;
		switch(rank) {
		case 1:
		case 2:
			return GACHA_RANK.COMMON;
		case 3:
			return GACHA_RANK.UNCOMMON;
		case 4:
		case 5:
		case 6:
			return GACHA_RANK.RARE;
		default:
			return GACHA_RANK.COMMON;
		}
	}

	static GACHA_RANK	GetRank_Material(CommonListEvent.EventPrize result)
	{
		// The material rank comes from master data by MID rather than from the prize, then goes
		// through the same 1 to 6 mapping.
		RANK	m = OriginData.Materials[result.Material.MID].Rank;
		int		rank = (int)m;
		switch(rank) {
		case 1:
		case 2:
			return GACHA_RANK.COMMON;
		case 3:
			return GACHA_RANK.UNCOMMON;
		case 4:
		case 5:
		case 6:
			return GACHA_RANK.RARE;
		default:
			return GACHA_RANK.COMMON;
		}
	}

	/// <summary>
	/// Handlers per reward type. Only robot, weapon and material are registered, and indexing with
	/// any other type throws KeyNotFoundException.
	/// </summary>
	static Dictionary<REWORD, Action>	SetOpenCinema = new Dictionary<REWORD, Action>() {
		{REWORD.REWARD_GGEAR, SetOpenCinema_GGear},
		{REWORD.REWARD_WEAPON, SetOpenCinema_Weapon},
		{REWORD.REWARD_MATERIAL, SetOpenCinema_Material},
	};

	/// <summary>
	/// Result handlers, run from Open_OnLastTransStart for mDispResult[mCount].
	/// </summary>
	static Dictionary<REWORD, Action>	SetResultCinema = new Dictionary<REWORD, Action>() {
		{REWORD.REWARD_GGEAR, SetResultCinema_GGear},
		{REWORD.REWARD_WEAPON, SetResultCinema_Weapon},
		{REWORD.REWARD_MATERIAL, SetResultCinema_Material},
	};

	//	演出終了時、比較を終了する
	static Dictionary<REWORD, Action>	CloseOpenResult = new Dictionary<REWORD, Action>() {
		{REWORD.REWARD_GGEAR, CloseOpenResult_GGear},
		{REWORD.REWARD_WEAPON, CloseOpenResult_Weapon},
		{REWORD.REWARD_MATERIAL, CloseOpenResult_Material},
	};

	/// <summary>
	/// Rank lookup shared by DispStart and the opening and result handlers.
	/// </summary>
	static Dictionary<REWORD, Func<CommonListEvent.EventPrize, GACHA_RANK>>	GetRank = new Dictionary<REWORD, Func<CommonListEvent.EventPrize, GACHA_RANK>>() {
		{REWORD.REWARD_GGEAR, GetRank_GGear},
		{REWORD.REWARD_WEAPON, GetRank_Weapon},
		{REWORD.REWARD_MATERIAL, GetRank_Material},
	};

	/// <summary>
	/// Display filter for multi-pulls: true when the master rank is above 3, using RankMin for
	/// robots. A weapon of rank 4 is shown, while rank 3 is shown only if new. Other types return
	/// false.
	/// </summary>
	bool	DispRankCheck(CommonListEvent.EventPrize result)
	{
		switch(result.Type) {
		case REWORD.REWARD_GGEAR:
			return (OriginData.Robots[result.Robot.RID].RankMin > 3);	//	不明はNー達成で表示
		case REWORD.REWARD_WEAPON:
			return (OriginData.Arms[result.Arms.AID].Rank > 3);	//	不明はNー達成で表示
		case REWORD.REWARD_MATERIAL:
			return ((int)OriginData.Materials[result.Material.MID].Rank > 3);
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Shows or hides every capsule in all three sets, skipping any array not yet created; the
	/// event flow has no per-result capsules.
	/// </summary>
	void CapsuleVisible(bool visible)
	{
		//	表示設定
		if(mCapsule != null) {
			foreach(GameObject capsule in mCapsule) {
				if(capsule != null) {
					capsule.SetActive(visible);
				}
			}
		}
		if(mCapsuleHigh != null) {
			foreach(GameObject capsule in mCapsuleHigh) {
				if(capsule != null) {
					capsule.SetActive(visible);
				}
			}
		}
		if(mOpenCapsule != null) {
			foreach(GameObject capsule in mOpenCapsule) {
				if(capsule != null) {
					capsule.SetActive(visible);
				}
			}
		}
	}


	/// <summary>
	/// Fills the robot status panel with names, the experience gauge, stats with rank sprites,
	/// three skill slots, the robot type icon and eight rarity stars.
	/// </summary>
	void SetStatusGG(Garrimex.AePlayer _ae,HoldRobot _robot)
	{
		_ae["ModelNo"].String = _robot.ModelNo;
		_ae["Name"].String = _robot.Name;
		// A user name other than "NONE" is shown with a mirror gauge that widens with its length.
		// 10 characters give 0.04 + 10/20*0.96 = 0.52.
		if(_robot.User != null && _robot.User != "NONE") {
			_ae["OnlyName"].String = _robot.User;
			_ae["SozaiOnlyName"] = new AeLayerGaugeMirror(((_ae["SozaiOnlyName"] as Garrimex.AeLayerAtlas).Tex));
			(_ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + (_robot.User.Length / 20.0f * 0.96f);
		} else {
			_ae["OnlyName"].String = string.Empty;
			_ae["SozaiOnlyName"].Visible = false;
		}

		// ExpBar is replaced by a gauge that wraps the original layer before its rate is set.
		_ae["ExpBar"] = new AeLayerGauge(_ae["ExpBar"]);
		float	expNow = (float)OriginData.ExpRobots[_robot.Level];
		float	expNext = (float)OriginData.ExpRobots.GetNextExp(_robot.Level);
		// Progress within the current level: with expNow 100, expNext 200 and Exp 150 the rate is
		// 0.5 and the Exp label reads 50.
		float	rate = ((float)_robot.Exp - expNow) / (expNext - expNow);		// 端数込み
		(_ae["ExpBar"] as AeLayerGauge).Rate = rate;
		_ae["Exp"].String = (expNext - _robot.Exp).ToString();
		// At max level the numbers turn red and the alternate Next and Lv font sprites are used.
		_ae["Exp"].Color = _robot.IsLevelMax == true ? UnityEngine.Color.red : UnityEngine.Color.white;
		_ae["NextFont"] = _robot.IsLevelMax == true ? mAtlas["NextFont2"] : mAtlas["NextFont1"];
		_ae["Lv"].String = _robot.Level.ToString();
		_ae["Lv"].Color = _robot.IsLevelMax == true ? UnityEngine.Color.red : UnityEngine.Color.white;
		_ae["LvFont"] = _robot.IsLevelMax == true ? mAtlas["FontLv2"] : mAtlas["FontLv1"];
		_ae["Hp"].String = _robot.HpMax.ToString();
		_ae["Armor"].String = _robot.Armor.ToString();
		_ae["Thruster"].String = _robot.Thruster.ToString();
		_ae["Fuel"].String = _robot.Consumption.ToString();
		// Stat rank sprites are named StaRank0 followed by the rank GameCalc returns.
		_ae["Armor_Rank"]		= mAtlas["StaRank0" + GameCalc.RobotParameterRank("Armor", _robot.Armor)];
		_ae["Thruster_Rank"]	= mAtlas["StaRank0" + GameCalc.RobotParameterRank("Thruster", _robot.Thruster)];
		_ae["Fuel_Rank"]		= mAtlas["StaRank0" + GameCalc.RobotParameterRank("Fuel", _robot.Consumption)];

		for (int i = 0; i < 3; i++)
		{
			string	skltype = OriginData.Robots[_robot.RID].Skill[i];
			int		lv		= OriginData.Robots[_robot.RID].Skill_getlv[i];
			// Single-digit unlock levels are padded with a full-width space: 5 becomes a space
			// followed by 5, while 12 stays 12.
			string	mes		= (lv / 10 > 0) ? lv.ToString() : "　" + lv.ToString();
			
			// A NONE slot hides the whole row. A locked skill (robot level below lv) shows a grey
			// name and its unlock level, and an unlocked one shows a white name with gauge pips.
			if (skltype == "NONE")
			{
				_ae["Skill" + (i+1)].Visible = false;
				_ae["SkillOpen" + (1+i)].Visible = false;
				_ae["SkillGaugeFont" + (1+i)].Visible = false;
				_ae["SkillGauge" + (1+i)].Visible = false;
				for (int j = 1; j <= 4; j++)
				{
					_ae["SkillGauge" + (1+i) + "_" + j].Visible = false;
				}
			}
			else if (_robot.Level < lv) // スキル解放前
			{
				_ae["Skill" + (1+i)].Visible = true;
				_ae["Skill" + (i+1)].String = OriginData.RobotSkills[skltype].Name;
				_ae["Skill" + (i+1)].Color = UnityEngine.Color.gray;
				_ae["SkillOpen" + (1+i)].Visible = true;
				_ae["SkillOpen" + (1+i)].String = string.Format(OriginData.SysTexts["ROBOT_STATUS_SKILL_LEVEL"],mes);
				_ae["SkillGaugeFont" + (1+i)].Visible = false;
				_ae["SkillGauge" + (1+i)].Visible = false;
				for (int j = 1; j <= 4; j++)
				{
					_ae["SkillGauge" + (1+i) + "_" + j].Visible = false;
				}
			}
			else	// スキル解放済み
			{
				_ae["Skill" + (1+i)].Visible = true;
				_ae["Skill" + (1+i)].String = OriginData.RobotSkills[skltype].Name;
				_ae["Skill" + (i+1)].Color = UnityEngine.Color.white;
				_ae["SkillOpen" + (1+i)].Visible = false;
				_ae["SkillGaugeFont" + (1+i)].Visible = true;
				_ae["SkillGauge" + (1+i)].Visible = true;
				for (int j = 1; j <= 4; j++)
				{
			    	// Pip j lights when j <= SkillRevamp[i], so a value of 2 lights pips 1 and 2.
			    	_ae["SkillGauge" + (1+i) + "_" + j].Visible = (j <= _robot.SkillRevamp[i]);
				}
			}
		}
		
		_ae["RobotType"] = mAtlasRobotIcon[OriginData.RobotTypeData.Dic[_robot.RobotType].IconPath];		// ロボットタイプ
		// Stars 1 to 8 are hidden above RankMax, use Star1 above the robot's rank and Star3 above
		// RankMin, and use Star2 otherwise. With RankMax 5, Rank 3 and RankMin 2, stars 1 and 2
		// are Star2, 3 is Star3, 4 and 5 are Star1, and 6 to 8 are hidden.
		for (int i = 1; i <= 8; i++)
		{
			_ae["Rank" + i].Visible = true;
			if (OriginData.Robots[_robot.RID].RankMax < i)		{ _ae["Rank" + i].Visible = false;						continue; }
			if (_robot.Rank < i)								{ _ae["Rank" + i] = mAtlas["ListRarityStar1"];			continue; }
			if (OriginData.Robots[_robot.RID].RankMin < i)		{ _ae["Rank" + i] = mAtlas["ListRarityStar3"];			continue; }
			                                                    _ae["Rank" + i] = mAtlas["ListRarityStar2"];
		}
	}


	/// <summary>
	/// Fills the weapon status panel: name, equip markers, five stats, rows by weapon icon type,
	/// DPS, skills, icon, stars and usable robot types.
	/// </summary>
	void SetStatusArms(Garrimex.AePlayer _ae,HoldArms _arms)
	{

		DataArm arm = OriginData.Arms[_arms.AID];
		_ae["Name"].String = _arms.Name;

		_ae["MainArmsIcon"].Visible = false;
		_ae["SubArmsIcon"].Visible = false;
		if(_arms.IsEquipMain == true) {
			_ae["MainArmsIcon"].Visible = true;
		}
		if(_arms.IsEquipSub == true) {
			_ae["SubArmsIcon"].Visible = true;
		}
		string[]	keys = new string[]{ "Power", "Hit", "Bullets", "Delay", "Range"};
		for(int ii = 0;ii < keys.Length;ii++) {
			// Each stat getter in DicStatus is read twice, once for the rank sprite and once for
			// the number.
			_ae[keys[ii] + "_Rank"]		= mAtlas["StaRank0" + GameCalc.ArmsParameterRank(keys[ii], _arms.DicStatus[keys[ii]]())];
			_ae[keys[ii]].String		= _arms.DicStatus[keys[ii]]().ToString();
		}

		//	武器タイプ別描画
		if(arm.Icon == WEAPON_ICON.SHIELD) {
			// Shield: shows the shield and armor labels and hides the delay, bullets, hit and
			// range rows.
			_ae["DpsFont"].Visible = false;
			_ae["ElectronFont"].Visible = false;
			_ae["ShieldFont"].Visible = true;
			_ae["PowerFont"].Visible = false;
			_ae["ScoutFont"].Visible = false;
			_ae["ArmorFont"].Visible = true;
			_ae["DelayFont"].Visible = false;
			_ae["DelayLine1"].Visible = false;
			_ae["DelayLine2"].Visible = false;
			_ae["Delay"].Visible = false;
			_ae["Delay_Rank"].Visible = false;
			_ae["BulletsFont"].Visible = false;
			_ae["BulletsLine1"].Visible = false;
			_ae["BulletsLine2"].Visible = false;
			_ae["Bullets"].Visible = false;
			_ae["Bullets_Rank"].Visible = false;
			_ae["HitFont"].Visible = false;
			_ae["HitLine1"].Visible = false;
			_ae["HitLine2"].Visible = false;
			_ae["Hit"].Visible = false;
			_ae["Hit_Rank"].Visible = false;
			_ae["RangeFont"].Visible = false;
			_ae["RangeLine1"].Visible = false;
			_ae["RangeLine2"].Visible = false;
			_ae["Range"].Visible = false;
			_ae["Range_Rank"].Visible = false;
		} else if(arm.Icon == WEAPON_ICON.DEVICE || arm.Icon == WEAPON_ICON.INTERRUPTION) {
			// Device and interruption: shows the electron and scout labels and, of the four rows,
			// only delay.
			_ae["DpsFont"].Visible = false;
			_ae["ElectronFont"].Visible = true;
			_ae["ShieldFont"].Visible = false;
			_ae["PowerFont"].Visible = false;
			_ae["ScoutFont"].Visible = true;
			_ae["ArmorFont"].Visible = false;
			_ae["DelayFont"].Visible = true;
			_ae["DelayLine1"].Visible = true;
			_ae["DelayLine2"].Visible = true;
			_ae["Delay"].Visible = true;
			_ae["Delay_Rank"].Visible = true;
			_ae["BulletsFont"].Visible = false;
			_ae["BulletsLine1"].Visible = false;
			_ae["BulletsLine2"].Visible = false;
			_ae["Bullets"].Visible = false;
			_ae["Bullets_Rank"].Visible = false;
			_ae["HitFont"].Visible = false;
			_ae["HitLine1"].Visible = false;
			_ae["HitLine2"].Visible = false;
			_ae["Hit"].Visible = false;
			_ae["Hit_Rank"].Visible = false;
			_ae["RangeFont"].Visible = false;
			_ae["RangeLine1"].Visible = false;
			_ae["RangeLine2"].Visible = false;
			_ae["Range"].Visible = false;
			_ae["Range_Rank"].Visible = false;
		} else {
			// Every other weapon shows the DPS and power labels and all four rows.
			_ae["DpsFont"].Visible = true;
			_ae["ElectronFont"].Visible = false;
			_ae["ShieldFont"].Visible = false;
			_ae["PowerFont"].Visible = true;
			_ae["ScoutFont"].Visible = false;
			_ae["ArmorFont"].Visible = false;
			_ae["DelayFont"].Visible = true;
			_ae["DelayLine1"].Visible = true;
			_ae["DelayLine2"].Visible = true;
			_ae["Delay"].Visible = true;
			_ae["Delay_Rank"].Visible = true;
			_ae["BulletsFont"].Visible = true;
			_ae["BulletsLine1"].Visible = true;
			_ae["BulletsLine2"].Visible = true;
			_ae["Bullets"].Visible = true;
			_ae["Bullets_Rank"].Visible = true;
			_ae["HitFont"].Visible = true;
			_ae["HitLine1"].Visible = true;
			_ae["HitLine2"].Visible = true;
			_ae["Hit"].Visible = true;
			_ae["Hit_Rank"].Visible = true;
			_ae["RangeFont"].Visible = true;
			_ae["RangeLine1"].Visible = true;
			_ae["RangeLine2"].Visible = true;
			_ae["Range"].Visible = true;
			_ae["Range_Rank"].Visible = true;
		}

		_ae["Dps"].String = GameCalc.GetArmsDps(arm, _arms.Version).ToString();

		for (int i = 0; i < 3; i++)
		{
			string str = OriginData.Arms[_arms.AID].Skill[i];
			// A null or NONE skill hides its slot.
			if (str != null && str != "NONE")
			{
				string	Name = OriginData.ArmSkills[str].Name;
				_ae["Skill" + (1+i)].Visible = true;
				_ae["Skill" + (1+i)].String = Name;
			}
			else
			{
				_ae["Skill" + (1+i)].Visible = false;
			}
		}

		_ae["WeaponIcon"] = mAtlasWeaponIcon[OriginData.WeaponIconPath[arm.Icon]];		// 武器アイコン

		// Same star rules as the robot panel, all read from weapon master data.
		for (int i = 1; i <= 8; i++)
		{
			_ae["Rank" + i].Visible = true;
			if (arm.RankMax < i)		{ _ae["Rank" + i].Visible = false;						continue; }
			if (arm.Rank < i)			{ _ae["Rank" + i] = mAtlas["ListRarityStar1"];			continue; }
			if (arm.RankMin < i)		{ _ae["Rank" + i] = mAtlas["ListRarityStar3"];			continue; }
			_ae["Rank" + i] = mAtlas["ListRarityStar2"];
		}
		for (int i = 0; i <= 3; i++)
		{
			// Bit i of RobotType selects the _2 sprite for robotTypeName[i]. RobotType 5 (bits 0
			// and 2) gives Assault and Scout _2, and Snipe and Tank _1.
			if ((arm.RobotType & (1 << i)) == 0)
			{
				_ae["EquipType" + robotTypeName[i]] = mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_1"];
			}
			else
			{
				_ae["EquipType" + robotTypeName[i]] = mAtlasEquipIcon["EquipType" + robotTypeName[i] + "_2"];
			}
		}


		return;
	}

	/// <summary>
	/// The order matches the RobotType bits tested in SetStatusArms.
	/// </summary>
	readonly string[] robotTypeName = {"Assault","Snipe","Scout","Tank"};

	/// <summary>
	/// Fills the material panel with its icon, new mark, name, explanation and one Star2 per rank.
	/// Rank 3 shows Rank_1 to Rank_3 and hides 4 to 8.
	/// </summary>
	void SetStatusMaterial( Garrimex.AePlayer _ae,HoldMaterial _material,bool isNew)
	{
		// アイテム名
		_ae["ItemIcon"].Texture = Loader.Atlas.Create(OriginData.MaterialToIconPath(_material.MID),true,true)[0];
		_ae["NewMark"].Visible = isNew;
		_ae["NameText"].String = OriginData.Materials[_material.MID].Name;
		_ae["DetailText"].String = OriginData.Materials[_material.MID].Explain;

		RANK	rank = OriginData.Materials[_material.MID].Rank;

		for (int i = 1; i <= 8; i++)
		{
			if (rank < (RANK)i)
			{
				_ae["Rank_" + i].Visible = false;				
			}
			else
			{
				_ae["Rank_" + i].Visible = true;
				_ae["Rank_" + i].Texture = mAtlas["ListRarityStar2"];
			}
		}
	}

	/// <summary>マーカーイベント</summary>
	static void GachaMarkerCB(Marker marker)
	{
		// Ignored while no room holds Instance.
		if(Instance == null) {
			return;
		}
		// A marker named gacha plus the result count (gacha10 for ten results) pauses the load cut
		// and hands over to LOAD_CAPSULE_STOP, which starts the launch on the next update.
		if(marker.Name == "gacha" + GetResult.Length.ToString()) {
			Instance.mGachaLoad.Pause();
			Instance.mState = STATE.LOAD_CAPSULE_STOP;
		}
	}
}
