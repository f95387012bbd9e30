/*
 * Runs the robot rank-up screen: the player picks a held robot, sees its next rank with the
 * credits and materials it needs, sends the rank-up request, and watches an effect and result
 * sequence. UpdateMain runs once per frame and dispatches on mState, then runs mGGModelFunc, then
 * draws through Disp, so a state change is drawn in the same frame. mGGModelFunc is a per-frame
 * hook that carries the 3D model chain: CreateGGModel, DestroyGGModel, WaitMakeGGModel and
 * WaitPlayGGAnimation. The list, status and drop views are created lazily, each through its own
 * LOAD_ state, and are reused afterwards. ResourceLoad must run, and its async callbacks must fill
 * mAe, before DispStart, DispEnd or Disp index that array.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Garrimex;
using LitJson;

public class RoboRankUp : BaseRoom
{
	/// <summary>
	/// In SetInfoToReadyAe, a rank at or above this value reads row 0 of RankUpData, and a lower
	/// rank reads row Rank-1. For example, rank 3 reads row 2 and rank 6 reads row 0.
	/// </summary>
	private const int CURRENT_RANK_MAX = 6;
	/// <summary>
	/// Number of material slots, named ItemIcon1 to ItemIcon6 in the READY animation. Only the
	/// first three are ever filled from rank-up data; the other three keep null names and stay
	/// hidden.
	/// </summary>
	private const int MAT_MAX = 6;
	/// <summary>
	/// Frames that WaitPlayGGAnimation counts after the model is built before it detaches the up
	/// camera from the model's Root.
	/// </summary>
	private const int WAIT_MOTION_FRAME = 5;
	/// <summary>
	/// Degrees of Y rotation per unit of horizontal touch movement in TurnGGModel. For example, a
	/// DeltaX of 10 turns the model by -2 degrees.
	/// </summary>
	private const float GG_TURN_RATE = -0.2f;
	/// <summary>
	/// Evaluates to 89. When the skip option is on, the effect animation is played from this frame
	/// to this same frame.
	/// </summary>
	private const int EFFECT_END_FRAME = 90 - 1;

	/// <summary>
	/// Parent of the spawned model, and the resting parent that both cameras return to whenever the
	/// model is destroyed.
	/// </summary>
	[SerializeField] private GameObject mGGModelParent;
	[SerializeField] private GameObject mGGUpCamera;
	[SerializeField] private GameObject mGGFrontCamera;

	/// <summary>
	/// Each LOAD_ state polls a lazily created view until it has loaded, then moves to the matching
	/// display state. NONE has no case in UpdateMain, so while the rank-up request is pending no
	/// state code runs.
	/// </summary>
	private enum STATE
	{
		NONE,
		TOP,
		LOAD_LIST,
		LIST,
		LOAD_STATUS,
		STATUS,
		READY,
		LOAD_DROP_STATUS,
		DROP_STATUS,
		EFFECT_FADE,
		EFFECT,
		RANKUP,
		RESULT,
		RESULT_FADE,
		Length
	}

	/// <summary>
	/// Indexes both mAe and mAePathTbl by position. So the fourth path entry feeds RANK_UP and the
	/// fifth feeds RESULT, and the two must keep the same order and length.
	/// </summary>
	private enum AE
	{
		TOP,
		READY,
		EFFECT,
		RANK_UP,
		RESULT,
		Length
	}

	/// <summary>
	/// Pairs an animation binary path with the atlas path it draws from; ResourceLoad passes both
	/// to the loader.
	/// </summary>
	private struct PathTable
	{
		public string binaryPath;
		public string atlasPath;

		public PathTable(string _binary = "",
						 string _atlas  = "")
		{
			binaryPath = _binary;
			atlasPath  = _atlas;
		}
	}

	// アタッチとか使い方のせいかStart()が呼ばれない時があるので、
	// 呼ばれなかった時用に自分で出来た関数
	protected override void Init(){}
	protected override void Quit(){}

	/// <summary>
	/// Local rotation given to the model when it is placed under mGGModelParent.
	/// </summary>
	private readonly Vector3 GG_MODEL_ANGLE = new Vector3( 0.0f, 135.0f, 0.0f );
	/// <summary>
	/// Offset added to the Icon bone's local position to place the up camera in WaitMakeGGModel.
	/// </summary>
	private readonly Vector3 GG_UP_CAMERA_POS = new Vector3( 0.36f, 0.94f, -3.287f );
	private readonly Vector3 GG_UP_CAMERA_ANGLE = new Vector3( 24.0f, 0.0f, 0.0f );
	private readonly PathTable[] mAePathTbl = { new PathTable("Ae/Factory/RoboRankUpTopBefore", "Atlas/Factory/RoboRankUp")
											  , new PathTable("Ae/Factory/RoboRankUpTopAfter", "Atlas/Factory/RoboRankUp")
											  , new PathTable("Ae/Factory/RoboRankUpEffect", "Atlas/Factory/RoboRankUp")
											  , new PathTable("Ae/Factory/RoboRankUpResult", "Atlas/Factory/RoboRankUp")
											  , new PathTable("Ae/Factory/RobotRankUpStatus", "Atlas/Factory/RoboRankUp")};

	private Atlas mAtlas;
	private Atlas mAtlasRobotIcon;
	private GameObject mGGModel;
	private Transform mTransRoot;
	/// <summary>
	/// Frame counter shared by TurnGGModel and WaitPlayGGAnimation. Each of them resets it to 0
	/// when it finishes, which keeps the two from leaking counts into each other.
	/// </summary>
	private int mHoldCount;
	private bool mGGTurn;
	/// <summary>
	/// Per-frame hook called by UpdateMain after the state update, whatever the state. Null means
	/// no model work is pending; the READY tap-to-turn check only starts rotating while it is null.
	/// </summary>
	private Action mGGModelFunc;
	/// <summary>
	/// Set by the model and motion load callbacks; WaitMakeGGModel builds the model only once both
	/// are true.
	/// </summary>
	private bool mModelReady;
	private bool mMotionReady;
	/// <summary>
	/// Front camera local pose captured in ResourceLoad, before any reparenting.
	/// </summary>
	private Vector3 mFrontCameraBasePos;
	private Vector3 mFrontCameraBaseAngle;
	/// <summary>
	/// Front camera position under the model's Root: the Icon bone's local position plus the base
	/// position. The effect and result states start from it, and UpdateResult shakes the camera
	/// around it.
	/// </summary>
	private Vector3 mFrontCameraAnimePos;

	private STATE mState;
	private HoldRobot mBaseRobot;
	/// <summary>
	/// True only when SetInfoToReadyAe found the robot below RankMax with enough credits and every
	/// listed material; it gates the RankUpBtn tap.
	/// </summary>
	private bool mCanRankUp;
	/// <summary>
	/// Material ID for each slot, where index i matches ItemIcon(i+1). UpdateReady reads it to
	/// choose which material the drop view shows.
	/// </summary>
	private List<string> mMIDList;
	private int[] mUseMatCount;

	/// <summary>
	/// Set by ReturnEnd and consumed by whichever state update reads it next; each consumer clears
	/// it.
	/// </summary>
	private bool mTapReturn;
	/// <summary>
	/// While true, Disp draws a dimming rectangle behind the animations. It is set when the effect
	/// starts and cleared after the result fades out.
	/// </summary>
	private bool mBackBlack;

	private CommonListGG mGGList;
	private GearStatus mGGStatus;
	private CommonListGG.GGCell mLongTapGG;

	private DropStatus mDropStatus;
	private string mTapMID;

	/// <summary>
	/// Maps slot index 0 to 2 to the held material whose MID matched that slot; rebuilt on every
	/// SetInfoToReadyAe call.
	/// </summary>
	private Dictionary<int, HoldMaterial> mMatDic;

	public RoboRankUp()
	{
	}

	/// <summary>
	/// Every load here is asynchronous, so the fields are filled in by callbacks later. mAe is
	/// allocated first so those callbacks have an array to store into.
	/// </summary>
	public override void ResourceLoad()
	{
		mAe = new AePlayer[(int)AE.Length];
		mMatDic = new Dictionary<int, HoldMaterial>();
		Loader.Atlas.CreateAsync("Atlas/Factory/RoboRankUp", (_atlas)=>
		{
			mAtlas = _atlas;
		});

		Loader.Atlas.CreateAsync("Atlas/CommonIcon/RobotType", (_atlas) =>
		{
			mAtlasRobotIcon = _atlas;
		});

		for ( int i = 0 ; i < (int)AE.Length ; ++i )
		{
			// The for loop has one shared i, so each closure needs its own copy; without it every
			// callback could write to the same slot.
			int index = i;
			Loader.AePlayer.CreateAsync(mAePathTbl[index].binaryPath, mAePathTbl[index].atlasPath, (_ap) =>
			{
				mAe[index] = _ap;
			});
		}

		mMIDList = new List<string>();
		mMIDList.Clear();

		// Copies the front camera's local pose before anything reparents it, so ResourceDelete and
		// WaitMakeGGModel can rebuild positions from it.
		mFrontCameraBasePos = new Vector3(mGGFrontCamera.transform.localPosition.x,
												 mGGFrontCamera.transform.localPosition.y,
												 mGGFrontCamera.transform.localPosition.z);

		mFrontCameraBaseAngle = new Vector3(mGGFrontCamera.transform.localEulerAngles.x,
												   mGGFrontCamera.transform.localEulerAngles.y,
												   mGGFrontCamera.transform.localEulerAngles.z);
	}

	public override void ResourceDelete()
	{
		if ( mAe != null )
		{
			for ( int i = 0 ; i < mAe.Length ; ++i )
			{
				if ( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		// The cameras may be children of the model's Root, placed there by WaitMakeGGModel. They
		// are moved back to mGGModelParent first so destroying the model does not destroy them
		// too.
		if ( mGGModel != null )
		{
			mGGUpCamera.transform.SetParent(mGGModelParent.transform);
			mGGFrontCamera.transform.SetParent(mGGModelParent.transform);
			Destroy(mGGModel);
			mGGModel = null;
		}

		// Writes the pose captured in ResourceLoad back to the front camera.
		mGGFrontCamera.transform.position    = mFrontCameraBasePos;
		mGGFrontCamera.transform.eulerAngles = mFrontCameraBaseAngle;

		if ( mGGList != null )
		{
			mGGList.Destroy();
			mGGList = null;
		}

		if ( mGGStatus != null )
		{
			mGGStatus.Delete();
			mGGStatus = null;
		}

		if ( mDropStatus != null )
		{
			mDropStatus.Delete();
			mDropStatus = null;
		}

		if ( mMIDList != null )
		{
			mMIDList.Clear();
			mMIDList = null;
		}

		if ( mMatDic != null )
		{
			mMatDic.Clear();
			mMatDic = null;
		}

		mAtlas = null;
		mAtlasRobotIcon = null;
		mTransRoot = null;
		mGGModelFunc = null;
		mBaseRobot = null;
		mLongTapGG = null;
		mUseMatCount = null;

		mGGUpCamera.GetComponent<Camera>().targetTexture = null;
		mGGFrontCamera.GetComponent<Camera>().targetTexture = null;

		// Drops the loaders' cached animations, atlases, models and motions after the screen's own
		// references have been released.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
		Loader.Model.Clear(true);
		Loader.Motion.Clear(true);
	}

	/// <summary>
	/// Assumes every mAe entry has been filled by ResourceLoad's callbacks, because it indexes them
	/// at once to set texts and start TOP.
	/// </summary>
	public override void DispStart()
	{
		SetActive(true);
		MainMenu.TEvParam( "FactoryButton", "Factory", 0, true, true, true);
		MainMenu.TEvParam( "ReturnButton", true, true, true);

		Loader.AeBinary.Clear(true);
		Loader.AePlayer.Clear();
		// Same camera rescue as in ResourceDelete; any model left from an earlier visit is
		// discarded, so the model chain starts over once a robot is chosen.
		if ( mGGModel != null )
		{
			mGGUpCamera.transform.SetParent(mGGModelParent.transform);
			mGGFrontCamera.transform.SetParent(mGGModelParent.transform);
			Destroy(mGGModel);
		}
		mGGModel = null;

		//TOP
		mAe[ (int)AE.TOP ][ "HintFont" ].String = OriginData.SysTexts["HINT_ROBORANKUP_TOP"];
		mAe[ (int)AE.TOP ][ "HintFont2" ].String = OriginData.SysTexts["HINT_ROBORANKUP_MATERIAL_ICON"];
		mAe[ (int)AE.TOP ][ "CreditsText" ].String = OriginData.SysTexts["CREDIT"];
		mAe[ (int)AE.TOP ][ "ItemText" ].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		//READY
		mAe[ (int)AE.READY ][ "HintFont" ].String = OriginData.SysTexts["HINT_ROBORANKUP_TOP_READY"];
		mAe[ (int)AE.READY ][ "HintFont2" ].String = OriginData.SysTexts["HINT_ROBORANKUP_MATERIAL_ICON"];
		mAe[ (int)AE.READY ][ "CreditsText" ].String = OriginData.SysTexts["CREDIT"];
		mAe[ (int)AE.READY ][ "ItemText" ].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		mGGFrontCamera.SetActive(false);

		mState = STATE.TOP;

		mTransRoot     = null;
		mHoldCount     = 0;
		mGGTurn        = false;
		mBaseRobot     = null;
		mCanRankUp     = false;
		// A fresh array on every entry. Slots 3 to 5 are never written later, so they stay 0.
		mUseMatCount   = new int[MAT_MAX];

		mAe[ (int)AE.TOP ].Play();
	}

	public override void DispEnd()
	{
		SetActive(false);

		if ( mGGList   != null ) { mGGList.Stop();     }
		if ( mGGStatus != null ) { mGGStatus.DispOff();}
		if ( mDropStatus != null ) { mDropStatus.DispOff();}
		MainMenu.TEvParam("ReturnButton", false, false, false);

		// Stops every animation player; this assumes all of them were loaded.
		for ( int i = 0 ; i < mAe.Length ; ++i )
		{
			mAe[ i ].Stop();
		}

		if ( mGGModel != null )
		{
			mGGModel.SetActive(false);
		}
	}

	private void Disp()
	{
		if ( gameObject.activeSelf )
		{
			// The rectangle covers 1920 by 1080 on the back layer, then drawing returns to the
			// main layer for the animations.
			if ( mBackBlack )
			{
				Graphic.SetLayer( Layer.BACK );
				Fig.Square.Disp( 0f, 0f, 1920f, 1080f, (ColorEx)( 0x80U ) );
				Graphic.SetLayer( Layer.MAIN );
			}

			mAe[(int)AE.TOP].Disp();
			mAe[(int)AE.READY].Disp();
			mAe[(int)AE.EFFECT].Disp();
			mAe[(int)AE.RESULT].Disp();
			mAe[(int)AE.RANK_UP].Disp();

			// The list, status and drop views are drawn after the animations; each is drawn only
			// once it has been created.
			if (mGGList != null) {mGGList.Disp();}
			if (mGGStatus != null) { mGGStatus.Disp(); }
			if (mDropStatus != null) { mDropStatus.Disp(); }
		}
	}

	protected override void UpdateMain()
	{
		if ( IsActive )
		{
			switch (mState)
			{
				case STATE.TOP:           UpdateTop();           break;
				case STATE.LOAD_LIST:     UpdateLoadList();     break;
				case STATE.LIST:          UpdateList();          break;
				case STATE.LOAD_STATUS:   UpdateLoadStatus();   break;
				case STATE.STATUS:        UpdateStatus();        break;
				case STATE.READY:         UpdateReady();         break;
				case STATE.LOAD_DROP_STATUS: UpdateLoadDropStatus(); break;
				case STATE.DROP_STATUS: UpdateDropStatus(); break;
				case STATE.EFFECT_FADE:   UpdateEffectFade();   break;
				case STATE.EFFECT:        UpdateEffect();        break;
				case STATE.RANKUP:        UpdateRankUp();        break;
				case STATE.RESULT:        UpdateResult();        break;
				case STATE.RESULT_FADE:   UpdateResultFade();   break;
			}

			// Runs after the state update, so a hook installed by a state this frame also takes
			// its first step this frame.
			if (null != mGGModelFunc)
			{
				mGGModelFunc();
			}

			Disp();
		}
	}

	public override void UpdateStart()
	{
		IsActive   = true;
		ChangeRoom = -1;
	}

	public override void UpdateEnd()
	{
		IsActive   = false;
		ChangeRoom = -1;
	}

	/// <summary>
	/// Only raises the flag; the current state's update reacts to it on its next frame.
	/// </summary>
	public override void ReturnEnd() { mTapReturn = true; }

	/// <summary>
	/// Return leaves the room by setting ChangeRoom to 0 and deactivating. BaseSelectBtn opens the
	/// robot list, creating it the first time and reusing it afterwards.
	/// </summary>
	private void UpdateTop()
	{
		if ( mTapReturn )
		{
			mTapReturn = false;

			ChangeRoom = 0;
			IsActive   = false;
		}
		else if ( mAe[ (int)AE.TOP ][ "BaseSelectBtn" ].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";

			//Listが既にインスタンス化されているならコレクションを作る
			if ( mGGList != null )
			{
				mState = STATE.LIST;
				mAe[ (int)AE.TOP ].Stop();
				// 成長可能なロボット一覧を作る⇒ MAX値じゃないやつ
				// 基準ロボ使用中とか紐付かれてるやつは除外
				mGGList.SetBaseList(UserData.Robots.GetHoldRobot((HoldRobot a) =>
																 {
																	 return a != null && !a.IsRepair && !a.IsBroken && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < OriginData.Robots[a.RID].RankMax;
																 }));
				// No comparison robot is shown, because no base robot has been chosen from TOP
				// yet.
				mGGList.Compare = null;
				mGGList.Play();

				//Listをまだインスタンス出来てないならList作りに行く
			}
			else
			{
				BaseLoader.EnableGauge = false;
				mGGList = new CommonListGG();
				mState  = STATE.LOAD_LIST;
			}
		}
	}

	/// <summary>
	/// Polled every frame until the list has loaded, then configured once. GrayOut and the hidden
	/// decide and cancel buttons are set only here and persist on reuse.
	/// </summary>
	private void UpdateLoadList()
	{
		if ( mGGList.IsLoadComplete )
		{
			mGGList.Init("RobotsRankUp");
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
			mGGList.SetHintText(OriginData.SysTexts["HINT_ROBORANKUP_LIST"]);
			// 成長可能なロボット一覧を作る⇒ MAX値じゃないやつ
			// 基準ロボ使用中とか紐付かれてるやつは除外
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot((HoldRobot a) =>
															 {
																 return a != null && !a.IsRepair && !a.IsBroken && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < OriginData.Robots[a.RID].RankMax;
															 }));
			mGGList.Compare   = null;
			mGGList.GrayOut   = true;
			mState = STATE.LIST;
			mAe[ (int)AE.TOP ].Stop();
			mGGList.Play();
		}
	}

	/// <summary>
	/// mGGList.Main runs first so its tap results are current. Return is checked before long tap,
	/// and long tap before tap, so a long tap wins when both report in the same frame.
	/// </summary>
	private void UpdateList()
	{
		mGGList.Main();

		if ( mTapReturn )
		{
			mTapReturn = false;

			//未選択の時撤退
			if ( mBaseRobot == null )
			{
				mState = STATE.TOP;
				mGGList.Stop();
				mAe[ (int)AE.TOP ].Play();

				//他は準備へ戻る
			}
			else
			{
				mState = STATE.READY;
				mGGList.Stop();
				mAe[ (int)AE.READY ].Play();
				SetInfoToReadyAe();
				CreateGGModel();
			}
		}
		else if ( mGGList.LongTapGG() != null )
		{
			mLongTapGG = mGGList.LongTapGG();

			// On later long taps the status view already exists, so it is shown at once instead of
			// going through LOAD_STATUS.
			if ( mGGStatus != null )
			{
				mState = STATE.STATUS;
				mGGList.Stop();

				mGGStatus.Robot = mGGList.GetGGArray();
				mGGStatus.Index = mLongTapGG.Index;
				mGGStatus.RobotLoadAsync(mLongTapGG.Robot.RID);
				mGGStatus.DispOn();
			}
			else
			{
				mGGStatus = new GearStatus();
				mGGStatus.Load();
				mState    = STATE.LOAD_STATUS;
			}
		}
		else if ( mGGList.TapGG() != null )
		{
			TouchEffect.Se = "Se/sysse0008";

			mState = STATE.READY;
			mGGList.Stop();
			mAe[ (int)AE.READY ].Play();

			// The tapped robot becomes the base robot before the READY info is filled in and the
			// model is requested, because both of those read mBaseRobot.
			mBaseRobot = mGGList.TapGG().Robot;
			SetInfoToReadyAe();
			CreateGGModel();
		}
	}

	/// <summary>
	/// The RIDs of team 0's first unit and of the base robot are put in DontClearRID before the
	/// status view loads the long-tapped robot.
	/// </summary>
	private void UpdateLoadStatus()
	{
		if ( mGGStatus.IsLoadComplete )
		{
			mState = STATE.STATUS;
			mGGList.Stop();

			mGGStatus.Init();

			{
				mGGStatus.DontClearRID.Clear();
				if (UserData.Teams[0].Unit[0].Robot != null) {
					mGGStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
				}
				if (mBaseRobot != null) {
					mGGStatus.DontClearRID.Add(mBaseRobot.RID);
				}
			}

			mGGStatus.Robot = mGGList.GetGGArray();
			mGGStatus.Index = mLongTapGG.Index;
			mGGStatus.RobotLoadAsync(mLongTapGG.Robot.RID);
			mGGStatus.DispOn();
		}
	}

	private void UpdateStatus()
	{
		mGGStatus.Main();

		// Return is ignored while the status view is sliding, and mTapReturn stays set, so it
		// takes effect on the first frame after sliding stops.
		if ( mGGStatus.IsSlide == false && mTapReturn )
		{
			mTapReturn = false;

			mGGStatus.DispOff();
			mGGList.Play();

			mState = STATE.LIST;
		}
	}

	/// <summary>
	/// Return clears the base robot and calls CreateGGModel. With a null base robot, that destroys
	/// the model and DestroyGGModel then removes the hook without loading anything, so the screen
	/// goes back to TOP with no model.
	/// </summary>
	private void UpdateReady()
	{
		if ( mTapReturn )
		{
			mTapReturn = false;

			mBaseRobot = null;
			CreateGGModel();

			mState     = STATE.TOP;
			mAe[ (int)AE.READY ].Stop();
			mAe[ (int)AE.TOP ].Play();
		}
		else if ( mAe[ (int)AE.READY ][ "RankUpBtn" ].Tap && mCanRankUp )
		{
			TouchEffect.Se = "Se/sysse0002";

			// NONE stops all state handling until the server callback switches to EFFECT_FADE.
			mState = STATE.NONE;
			ConnectServer(() =>
			{
				SetInfoToResultAe();

				mState = STATE.EFFECT_FADE;
				Fade.Out( 0.3f );
			});
		}
		else if ( mAe[ (int)AE.READY ][ "BaseChangeBtn" ].Tap )
		{
			TouchEffect.Se = "Se/sysse0002";

			mState = STATE.LIST;
			mAe[ (int)AE.READY ].Stop();
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot((HoldRobot a) =>
															 {
																 return a != null && !a.IsRepair && !a.IsBroken && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < OriginData.Robots[a.RID].RankMax && (mBaseRobot == null || a.DUID != mBaseRobot.DUID);
															 }));
			mGGList.Compare   = mBaseRobot;
			mGGList.Play();

			// The model is hidden while the list is in front; CreateGGModel shows it again if the
			// same robot is chosen.
			if ( mGGModel != null )
			{
				mGGModel.SetActive(false);
			}
		}
		//基準機体のタップ処理
		else if ( mAe[(int)AE.READY]["TapArea"].Edge                         &&
				  mGGModelFunc == null                                       &&
				  !mAe[ (int)AE.READY ][ "RankUpBtn" ].Edge && !mAe[ (int)AE.READY ][ "BaseChangeBtn" ].Edge &&
				  !mAe[ (int)AE.READY ][ "ItemIcon1" ].Edge && !mAe[ (int)AE.READY ][ "ItemIcon2" ].Edge     &&
				  !mAe[ (int)AE.READY ][ "ItemIcon3" ].Edge && !mAe[ (int)AE.READY ][ "ItemIcon4" ].Edge     &&
				  !mAe[ (int)AE.READY ][ "ItemIcon5" ].Edge && !mAe[ (int)AE.READY ][ "ItemIcon6" ].Edge     )
		{
			mGGModelFunc = () =>
			{
				TurnGGModel(0);
			};
		}
		else
		{
			//素材ドロップ画面へ
			for ( int i = 0 ; i < MAT_MAX ; ++i )
			{
				if ( mAe[ (int)AE.READY ][ "ItemIcon" + ( i + 1).ToString() ].Tap )
				{
					// Hidden slots can still report taps, and icons only become visible once their
					// async atlas load has finished, so the Visible check keeps empty or
					// still-loading slots from opening the drop view.
					if ( mAe[ (int)AE.READY ][ "ItemIcon" + ( i + 1).ToString() ].Visible )
					{
						TouchEffect.Se = "Se/sysse0002";

						if (mGGList != null)
						{
							mGGList.StopMaking();
						}

						mTapMID = mMIDList[i];
						if ( mDropStatus != null )
						{
							mState = STATE.DROP_STATUS;
							// Index 1 is AE.READY.
							mAe[1].Stop();
							mDropStatus.DispOn(DropStatus.TYPE.MATERIAL,mTapMID);
						}
						else
						{
							mDropStatus = new DropStatus();
							mDropStatus.Load();
							mState = STATE.LOAD_DROP_STATUS;
						}
					}
				}
			}
		}
	}

	private void UpdateLoadDropStatus()
	{
		if ( mDropStatus.IsLoadComplete )
		{
			mState = STATE.DROP_STATUS;
			mAe[1].Stop();
			mDropStatus.Init();
			mDropStatus.DispOn( DropStatus.TYPE.MATERIAL, mTapMID );
			// Set once, after the first load; reused drop views keep the same callback.
			mDropStatus.OnChangeToSortie = () =>
			{
				Factory.Instance.ChangeScene( "Sortie", true );
			};
		}
	}

	private void UpdateDropStatus()
	{
		mDropStatus.Main();

		if (mTapReturn)
		{
			mTapReturn = false;

			mDropStatus.DispOff();
			mState = STATE.READY;
			mAe[1].Play();
		}
	}

	/// <summary>
	/// Turns off menu taps and queues the rank-up request for the base robot's DUID. In the
	/// response it writes the new rank onto mBaseRobot, passes the returned credit through
	/// CreditLimit, replaces each returned material in UserData, and then runs _cb.
	/// MainMenu.CheckNotice runs right after queuing, not after the response arrives. Menu taps are
	/// turned back on in UpdateResultFade.
	/// </summary>
	private void ConnectServer(Action _cb)
	{
		if( mBaseRobot != null )
		{
			MainMenu.EnableTap = false;
			BaseAPI.AddQueue(()=>
			{
				WebAPI.Robot.rankup( mBaseRobot.DUID , ()=>
				{
					int rank = BaseAPI.getInt(BaseAPI.DATA.RANK);
					int credit = BaseAPI.getInt(BaseAPI.DATA.CREDIT);

					mBaseRobot.Rank     = rank;
					UserData.Root.Credit = UserData.Root.CreditLimit( credit );

					JsonData materials = BaseAPI.getData( BaseAPI.DATA.MATERIALS );
					if ( materials != null )
					{
						for ( int i=0; i < materials.Count; ++i )
						{
							HoldMaterial _material = new HoldMaterial();
							_material.SetServerData( materials[i] );
							UserData.Materials.Set( _material );
						}
					}

					if (null != _cb)
					{
						_cb();
					}

				});
			});
			MainMenu.CheckNotice();
		}
		//ここには来ない筈
		else
		{
			//不正な値が入っています(mBaseRobot)
		}
	}

	//エフェクトアニメの前に暗転している処理
	private void UpdateEffectFade()
	{
		// Waits until the fade-out started by the server callback has finished, then fades back in
		// with the front camera at its animation position and the up camera off.
		if( Fade.Check() == false )
		{
			mState = STATE.EFFECT;
			Fade.In( 0.3f );

			mAe[1].Stop();
			// Skipping plays only frame 89, so EndFrame is reached at once and UpdateEffect moves
			// on the next frame.
			if (UserData.Option.PowerUpSkip)
			{
				mAe[ (int)AE.EFFECT ].Play(EFFECT_END_FRAME, EFFECT_END_FRAME);
			}
			else
			{
				mAe[ (int)AE.EFFECT ].Play();
			}
			mAe[ (int)AE.EFFECT ].Loop = false;
			mBackBlack = true;
			if ( mGGUpCamera != null ) { mGGUpCamera.SetActive(false); }
			if ( mGGFrontCamera != null )
			{
				mGGFrontCamera.SetActive(true);
				mGGFrontCamera.transform.localPosition = mFrontCameraAnimePos;
			}

			MainMenu.Enable = false;
			// The list is rebuilt because the rank has changed; a robot that has just reached
			// RankMax no longer passes the filter.
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot((HoldRobot a) =>
															 {
																 return a != null && !a.IsRepair && !a.IsBroken && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < OriginData.Robots[a.RID].RankMax;
															 }));
			SePlayer.Play("Se/sysse0024", 128);
			
		}
	}

	private void UpdateEffect()
	{
		// Either releasing touch 0 or reaching the last frame moves on, so a tap skips the rest of
		// the effect.
		if ( Garrimex.Touch.End( 0 ) || mAe[ (int)AE.EFFECT ].EndFrame == true )
		{
			mState = STATE.RANKUP;
			mAe[ (int)AE.RANK_UP ].Play();
			mAe[ (int)AE.RANK_UP ].Loop = false;
		}
	}

	private void UpdateRankUp()
	{
		// If a touch release caused the move, RESULT starts at its Loop marker; otherwise it plays
		// from the start.
		if ( Garrimex.Touch.End( 0 ) || mAe[ (int)AE.RANK_UP ].EndFrame == true )
		{
			mState = STATE.RESULT;
			mAe[ (int)AE.RANK_UP ].Stop();
			mAe[ (int)AE.EFFECT ].Stop();

			//Loopを再生することで最初の0f~から再生するのを防ぎたい
			if ( Garrimex.Touch.End( 0 ) )
			{
				mAe[ (int)AE.RESULT ].Play( "Loop" );
			}
			else
			{
				mAe[ (int)AE.RESULT ].Play();
			}

			mAe[ (int)AE.RESULT ].Loop = false;
		}
	}

	private void UpdateResult()
	{
		// The ratio of the current frame to the Loop marker's end frame is scaled by 16384 and
		// passed to the sine routine. The camera's x is then offset by -0.3 times the result. For
		// example, at a ratio of 0.5 the argument is 8192.
		float s = Garrimex.Math.Sin((short)(16384.0f * ( (float)mAe[ (int)AE.RESULT ].Frame / (float)mAe[ (int)AE.RESULT ].GetMarkerData( "Loop" ).EndFrame  )));

		//カメラ揺れ
		mGGFrontCamera.transform.localPosition = new Vector3(mFrontCameraAnimePos.x + s * -0.3f ,
																	mFrontCameraAnimePos.y,
																	mFrontCameraAnimePos.z);

		//終わり処理
		if ( Garrimex.Touch.End( 0 ) )
		{
			//タップで揺れを止めるように
			if ( mAe[ (int)AE.RESULT ].EndFrame == false )
			{
				mAe[ (int)AE.RESULT ].Play( "Loop" );
			}

			else
			{
				mState     = STATE.RESULT_FADE;
				Fade.Out( 0.3f );
			}
		}
	}

	/// <summary>
	/// mTapReturn is cleared here so a return pressed during the sequence does not leave READY at
	/// once. SetInfoToReadyAe runs again because the rank, credits and materials have all changed.
	/// </summary>
	private void UpdateResultFade()
	{
		if ( Fade.Check() == false )
		{
			mTapReturn     = false;

			mState     = STATE.READY;
			Fade.In( 0.3f );

			mAe[ (int)AE.EFFECT ].Stop();
			mAe[ (int)AE.RANK_UP ].Stop();
			mAe[ (int)AE.RESULT ].Stop();

			mBackBlack = false;
			mAe[ (int)AE.READY ].Play();
			SetInfoToReadyAe();

			if ( mGGFrontCamera != null ) { mGGFrontCamera.SetActive(false); }
			if ( mGGUpCamera != null ) { mGGUpCamera.SetActive(true); }

			MainMenu.EnableTap = true;
			MainMenu.Enable    = true;
		}
	}

	/// <summary>
	/// The model's name holds the RID of the robot it was built for, so a match just shows the
	/// model again and restarts MOVE_SS. Otherwise the cameras are moved back to mGGModelParent,
	/// with the up camera keeping its world position, the old model is destroyed, and
	/// DestroyGGModel is installed to poll until it is gone.
	/// </summary>
	private void CreateGGModel()
	{
		if ( mGGModel != null && mBaseRobot != null && mGGModel.name == mBaseRobot.RID )
		{
			mGGModel.SetActive( true );
			mGGModel.GetComponent<Animator>().Play( "MOVE_SS" );
			return;
		}
		if ( mGGStatus != null )
		{
			mGGStatus.DontClearRID.Clear();
			if (UserData.Teams[0].Unit[0].Robot != null)
			{
				mGGStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
			}
			if ( mBaseRobot != null ) {
				mGGStatus.DontClearRID.Add(mBaseRobot.RID);
			}
		}

		mTransRoot = null;

		if ( mGGModelParent != null )
		{
			Vector3 pos = mGGUpCamera.transform.position;
			mGGUpCamera.transform.SetParent(mGGModelParent.transform);
			mGGUpCamera.transform.position    = pos;
			mGGUpCamera.transform.eulerAngles = GG_UP_CAMERA_ANGLE;

			mGGFrontCamera.transform.SetParent(mGGModelParent.transform);
		}
		Destroy( mGGModel );
		mGGModelFunc = DestroyGGModel;
	}

	/// <summary>
	/// Does nothing until the destroyed model compares equal to null; if mGGModel was already null,
	/// it goes ahead on its first call. It then starts the model and motion loads in parallel and
	/// installs WaitMakeGGModel to wait for both.
	/// </summary>
	private void DestroyGGModel()
	{
		//GameObject null check
		if ( mGGModel == null )
		{
			Memory.Clear();

			//不正な値が入っているので何も行わない
			if ( mBaseRobot           == null ||
				 string.IsNullOrEmpty( mBaseRobot.RID ) == true
				)
			{
				mGGModelFunc = null;
				return;
			}

			mGGModelFunc = WaitMakeGGModel;
			mModelReady = false;
			mMotionReady = false;
			BaseLoader.EnableGauge = false;
			Loader.Model.CreateInsertAsync( OriginData.RobotsToModelPath( mBaseRobot.RID, "Model/Robot/" ), ( AssetBundle model ) =>
			{
				mModelReady = true;
			});
			Loader.Motion.CreateInsertAsync( OriginData.GetRobotMotionPath( mBaseRobot.ContolollerType ), ( AssetBundle motion ) =>
			{
				mMotionReady = true;
			});
		}
	}

	/// <summary>
	/// Builds the model once both loads are done, names it with the RID for CreateGGModel's reuse
	/// check, and puts it on the PowerUpGGModel layer.
	/// </summary>
	private void WaitMakeGGModel()
	{
		if ( mModelReady && mMotionReady )
		{
			mGGModel = Loader.Model.CreateInstance( OriginData.RobotsToModelPath( mBaseRobot.RID, "Model/Robot/" ) );
			mGGModel.name = mBaseRobot.RID;

			mGGModel.transform.SetParent( mGGModelParent.transform );
			mGGModel.transform.localPosition    = Vector3.zero;
			mGGModel.transform.localEulerAngles = GG_MODEL_ANGLE;
			mGGModel.transform.localScale = Vector3.one;
			mGGModel.SetActive( true );

			Dalrenex.Utility.SetLayerAll(mGGModel, LayerMask.NameToLayer("PowerUpGGModel"));

			//animatorを取得する処理
			Animator animator = mGGModel.GetComponent<Animator>();
			animator.runtimeAnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(mBaseRobot.ContolollerType));
			animator.Play("MOVE_SS");

			// "Root"と"Icon"を探して、カメラを合わせます。
			mTransRoot = Dalrenex.Utility.FindChild(mGGModel.transform, (Transform a) => { return a.name == "Root"; });
			Transform icon = Dalrenex.Utility.FindChild(mGGModel.transform, (Transform a) => { return a.name == "Icon"; });

			// Both cameras are parented under Root so they follow the animated body. The front
			// camera is placed at the Icon position plus its base position. The up camera's world
			// position is set to the Icon's local position plus GG_UP_CAMERA_POS.
			if ( mTransRoot != null && icon != null )
			{
				mGGFrontCamera.transform.SetParent( mTransRoot );
				mFrontCameraAnimePos = icon.localPosition;
				mFrontCameraAnimePos += mFrontCameraBasePos;
				mGGFrontCamera.transform.localPosition    = mFrontCameraAnimePos;
				mGGFrontCamera.transform.localEulerAngles = mFrontCameraBaseAngle;

				mGGUpCamera.transform.SetParent( mTransRoot );
				Vector3 pos = icon.localPosition;
				pos += GG_UP_CAMERA_POS;
				mGGUpCamera.transform.position = pos;
				mGGUpCamera.transform.eulerAngles = GG_UP_CAMERA_ANGLE;
			}
			else
			{
				Debug.LogWarning("GameObject [Icon] has not be found.");
			}
			// The front camera stays off until UpdateEffectFade turns it on.
			if ( mGGFrontCamera != null ) { mGGFrontCamera.SetActive(false); }

			mGGModelFunc = WaitPlayGGAnimation;
		}
	}

	/// <summary>
	/// Counts frames while MOVE_SS plays. After WAIT_MOTION_FRAME frames it takes the up camera off
	/// Root, keeping its world position, so the camera stays where the animation had carried it.
	/// The hook stays installed for as long as mTransRoot is null.
	/// </summary>
	private void WaitPlayGGAnimation()
	{
		++mHoldCount;

		if ( mHoldCount >= WAIT_MOTION_FRAME && mTransRoot != null )
		{
			Vector3 pos = mGGUpCamera.transform.position;
			mGGUpCamera.transform.SetParent( mGGModelParent.transform);
			mGGUpCamera.transform.position    = pos;
			mGGUpCamera.transform.eulerAngles = GG_UP_CAMERA_ANGLE;

			mGGModelFunc = null;
			mHoldCount   = 0;
		}
	}

	/// <summary>
	/// While touch 0 is held, it counts frames until the count exceeds _waitFrame and then switches
	/// to turning. With 0: the first call leaves the count at 1, and the second call sees 1 &gt; 0,
	/// resets the count and starts rotating by DeltaX times GG_TURN_RATE. Releasing the touch, or
	/// having no model, removes the hook.
	/// </summary>
	private void TurnGGModel( uint _waitFrame )
	{
		//モデルがないかタッチしてない時には回転のフラグを折る
		if ( mGGModel == null || Garrimex.Touch.Push(0) == false )
		{
			mGGModelFunc = null;
			mHoldCount = 0;
			mGGTurn = false;
		}

		else
		{
			//ここで回転に移行する
			if ( mHoldCount > _waitFrame && mGGTurn == false )
			{
				mHoldCount = 0;
				mGGTurn = true;
			}

			//回転
			if ( mGGTurn )
			{
				Vector3 eulerAngle = mGGModel.transform.eulerAngles;
				eulerAngle.y += Garrimex.Touch.DeltaX(0) * GG_TURN_RATE;
				mGGModel.transform.eulerAngles = eulerAngle;
			}
			//長押し待ち
			else
			{
				++mHoldCount;
			}
		}
	}

	/// <summary>
	/// Fills the READY animation for mBaseRobot. canRankUp is true only when the rank is below
	/// RankMax. canResourceRankUp starts true and is cleared by a credit shortfall or by any listed
	/// material that is missing or short.
	/// </summary>
	private void SetInfoToReadyAe()
	{
		if ( mBaseRobot == null )
		{
			Debug.LogWarning("本来ここには来ないはず");
			return;
		}

		bool canRankUp           = false;
		bool canResourceRankUp   = false;
		AePlayer ae              = mAe[ (int)AE.READY ];

		//ロボットの名前とか
		//アイコン画像
		OriginData.RobotTypeData robotTypeData = OriginData.RobotTypeData.Dic[mBaseRobot.RobotType];
		ae[ "RobotType" ] = mAtlasRobotIcon[ robotTypeData.IconPath ];

		//ODD/CHANGE
		string userName = mBaseRobot.User != "NONE" ? mBaseRobot.User : "";

		ae[ "GGName" ].String     = mBaseRobot.Name;
		ae[ "GGNumber" ].String   = mBaseRobot.ModelNo;
		ae[ "OnlyGGName" ].String = userName;
		// The gauge rate is 0.04 + length / 20 * 0.96, worked out in float. For example, 10
		// characters give 0.52 and 20 characters give 1.0.
		ae[ "SozaiOnlyGGName" ] = new AeLayerGaugeMirror( ( ae[ "SozaiOnlyGGName" ] as AeLayerAtlas ).Tex );
		( ae[ "SozaiOnlyGGName" ] as AeLayerGaugeMirror ).Rate = 0.04f + (float)userName.Length / 20 * 0.96f;
		ae[ "OnlyGGName" ].Visible     = mBaseRobot.User != "NONE" ? true : false;
		ae[ "SozaiOnlyGGName" ].Visible     = mBaseRobot.User != "NONE" ? true : false;


		//ロボットのレベルとランク

		ae[ "Lv" ].String                      = OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap.ToString();
		if ( mBaseRobot.Rank == OriginData.Robots[ mBaseRobot.RID ].RankMax )
		{
			ae[ "LvNext" ].String                  = "";
			ae[ "LvNextR" ].String                 = OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap.ToString();
			ae[ "RarityMax" ].Visible              = true;
		}
		else
		{
			ae[ "LvNext" ].String                  = OriginData.RobotsLevelCaps[mBaseRobot.Rank + 1].LevelCap.ToString();
			ae[ "LvNextR" ].String                 = "";
			ae[ "RarityMax" ].Visible              = false;
			canRankUp                              = true;
		}

		ae[ "EXP" ].String      = mBaseRobot.Exp.ToString();
		ae[ "Hp" ].String       = mBaseRobot.HpMax.ToString();
		ae[ "Fuel" ].String     = OriginData.Robots[ mBaseRobot.RID ].Fuel_consumption.ToString();
		ae[ "Armor" ].String    = mBaseRobot.Armor.ToString();
		ae[ "Thruster" ].String = mBaseRobot.Thruster.ToString();

		//画像がランク順に並んでるのです{ 黒, 白, 黒,..........緑, 緑 }のようになっている
		ae[ "FuelRank" ]    = mAtlas[ "StaRank" + GameCalc.RobotParameterRank( "Fuel", OriginData.Robots[ mBaseRobot.RID ].Fuel_consumption ).ToString("00") ];
		ae[ "ArmorRank" ]    = mAtlas[ "StaRank" + GameCalc.RobotParameterRank( "Armor", mBaseRobot.Armor ).ToString("00") ];
		ae[ "ThrusterRank" ]    = mAtlas[ "StaRank" + GameCalc.RobotParameterRank( "Thruster", mBaseRobot.Thruster ).ToString("00") ];


		//星
		for ( int i = 1 ; i <= 8 ; ++i )
		{
			ae[ "Rank" + i ].Visible = true;
			ae[ "RankNext" + i ].Visible = true;

			//最大ランクよりいくか
			if ( OriginData.Robots[ mBaseRobot.RID ].RankMax < i )
			{
				ae[ "Rank" + i ].Visible = false;
				ae[ "RankNext" + i ].Visible = false;
			}

			//まだ到達してない白いランク
			else if ( mBaseRobot.Rank + 1 < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar1" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar1" ];
			}
			//次の黄色い白ランク
			else if ( mBaseRobot.Rank < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar1" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar3" ];
			}
			//ランクが足りている青いやつ
			else if ( OriginData.Robots[ mBaseRobot.RID ].RankMin < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar3" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar3" ];
			}
			//足りていない黄色いランク
			else
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar2" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar2" ];
			}

			// At RankMax there is no next rank, so the whole next row is hidden.
			if ( mBaseRobot.Rank == OriginData.Robots[ mBaseRobot.RID ].RankMax )
			{
				ae[ "RankNext"+i ].Visible              = false;
			}
		}

		canResourceRankUp = true;

		//必要な素材
		//もう作れませんの時
		if ( canRankUp == false )
		{
			ae[ "Credits" ].String = "";
			for ( int i = 0 ; i < MAT_MAX ; ++i )
			{
				ae[ "ItemIconFrame" + ( i+1 ).ToString() ].Visible = false;
				ae[ "ItemIcon" + ( i+1 ).ToString() ].Visible      = false;
				ae[ "SlashMark" + ( i+1 ).ToString() ].Visible      = false;
				ae[ "Need_Num" + ( i + 1 ) ].String                = "";
				ae[ "Possess_Num" + ( i + 1 ) ].String             = "";
			}
		}
		else
		{
			// Rank 3 reads row 2 of the robot's rank-up data, and rank 6 or above reads row 0.
			int rank = ( mBaseRobot.Rank >= CURRENT_RANK_MAX ) ? 0 : mBaseRobot.Rank - 1;
			RobotRankUpData rankUpData = OriginData.Robots[ mBaseRobot.RID ].RankUpData[rank];
			//ここでいくつか情報取ってくる


			//ロボット強化クレジット

			ae[ "Credits" ].String = rankUpData.Price.ToString();
			ae[ "Credits" ].Color  = Color.white;

			if ( UserData.Root.Credit < rankUpData.Price )
			{
				ae["Credits"].Color = Color.red;
				canResourceRankUp = false;
			}

			mMatDic.Clear();
			// Only materials with a count above 0 are considered, so a slot whose material is held
			// at 0 stays null. Dictionary.Add throws if two held entries match the same slot.
			List<HoldMaterial> materialList = UserData.Materials.GetHoldMaterials((HoldMaterial a) =>
			                                                                      {
				                                                                      return a != null && a.Count > 0;
			                                                                      });
			HoldMaterial[] useMat = new HoldMaterial[MAT_MAX];
			for ( int i = 0 ; i < materialList.Count ; ++i )
			{

				//NONEじゃない 最高ランクじゃないMIDが所持数の足りているマテリアルで上书きされちゃう
				if ( string.IsNullOrEmpty( rankUpData.Item1 ) == false && materialList[i].MID == rankUpData.Item1 )
				{
					useMat[0] = materialList[i];
					mMatDic.Add( 0, materialList[i] );
				}
				if ( string.IsNullOrEmpty( rankUpData.Item2 ) == false && materialList[i].MID == rankUpData.Item2 )
				{
					useMat[1] = materialList[i];
					mMatDic.Add( 1, materialList[i] );
				}
				if ( string.IsNullOrEmpty( rankUpData.Item3 ) == false && materialList[i].MID == rankUpData.Item3 )
				{
					useMat[2] = materialList[i];
					mMatDic.Add( 2, materialList[i] );
				}
			}

			//素材リスト
			mMIDList.Clear();
			string[] iconPath = new string[MAT_MAX];
			string[] mName    = new string[MAT_MAX];
			iconPath[0] = rankUpData.Item1;
			iconPath[1] = rankUpData.Item2;
			iconPath[2] = rankUpData.Item3;
			// iconPath entries 3 to 5 are null, so those slots get no name.
			for ( int i = 0; i < MAT_MAX; ++i )
			{
				// "NONE" and empty entries in the rank-up data mean no material in that slot. They
				// get no name, so the display loop below hides the slot.
				//MID保存
				mMIDList.Add( iconPath[i] );
				if ( string.IsNullOrEmpty( iconPath[i] ) == false && iconPath[i] != "NONE" )
				{
					mName[i] = OriginData.Materials[ iconPath[i] ].Name;
				}
			}
			mUseMatCount[0] = rankUpData.ItemNum1;
			mUseMatCount[1] = rankUpData.ItemNum2;
			mUseMatCount[2] = rankUpData.ItemNum3;

			for ( int i = 0 ; i < MAT_MAX ; ++i )
			{
				//アイテムが存在しているとき表示
				if ( string.IsNullOrEmpty( mName[i] ) == false && canRankUp == true )
				{
					// A per-iteration copy for the closure. The icon and frame stay hidden until
					// the atlas load calls back, which may be several frames later.
					int index = i;

					ae[ "ItemIcon" + ( i + 1 ).ToString() ].Visible      = false;
					ae[ "ItemIconFrame" + ( i + 1 ).ToString() ].Visible = false;
					BaseLoader.EnableGauge = false;

					Loader.Atlas.CreateAsync( OriginData.MaterialToIconPath( iconPath[ index ] ), ( Atlas _icon ) =>
					{
						ae[ "ItemIcon" + ( index + 1 ).ToString() ] = _icon[ 0 ];
						ae[ "ItemIcon" + ( index + 1 ).ToString() ].Visible      = true;
						ae[ "ItemIconFrame" + ( index + 1 ).ToString() ].Visible = true;
					});

					ae[ "SlashMark" + ( i + 1 ).ToString() ].Visible = true;

					ae[ "Need_Num" + ( i + 1 ) ].String = mUseMatCount[i].ToString();

					//NONE or 誰も指していない
					if (useMat[i] == null)
					{
						ae["Possess_Num" + (i + 1)].String = "0";
						ae["Possess_Num" + (i + 1)].Color = Color.red;
						canResourceRankUp = false;
					}
					//数が足りていない
					else if ( useMat[ i ].Count < mUseMatCount[ i ] )
					{
						ae[ "Possess_Num" + ( i + 1 ) ].String = mMatDic[i].Count.ToString();
						ae[ "Possess_Num" + ( i + 1 ) ].Color  = Color.red;
						canResourceRankUp = false;
					}
					//足りている
					else
					{
						ae[ "Possess_Num" + ( i + 1 ) ].String = mMatDic[i].Count.ToString();
						ae[ "Possess_Num" + ( i + 1 ) ].Color  = Color.white;
					}
				}
				//存在しない時消す
				else
				{
					ae[ "ItemIconFrame" + ( i + 1 ).ToString() ].Visible = false;
					ae[ "ItemIcon" + ( i+1 ).ToString() ].Visible = false;
					ae[ "SlashMark" + ( i + 1 ).ToString() ].Visible = false;
					ae[ "Need_Num" + ( i + 1 ) ].String                = "";
					ae[ "Possess_Num" + ( i + 1 ) ].String             = "";
				}
			}
		}

		// The server request can be sent only when the robot is below RankMax and every cost is
		// covered.
		mCanRankUp = canRankUp && canResourceRankUp;

		//もう作れないです
		if ( canRankUp == false )
		{
			ae[ "RankUpBtnFont" ]    = mAtlas[ "RankUpBtnFont05" ];
			ae[ "RankUpBtn1" ]    = mAtlas[ "RankUpBtn1_2" ];
			ae[ "RankUpBtn2" ]    = mAtlas[ "RankUpBtn2_2" ];
			ae[ "RankUpBtn3" ]    = mAtlas[ "RankUpBtn1_2" ];
		}
		//作れるけどアイテムが足りてない
		else if ( canResourceRankUp == false )
		{
			ae[ "RankUpBtnFont" ]    = mAtlas[ "RankUpBtnFont04" ];
			ae[ "RankUpBtn1" ]    = mAtlas[ "RankUpBtn1_2" ];
			ae[ "RankUpBtn2" ]    = mAtlas[ "RankUpBtn2_2" ];
			ae[ "RankUpBtn3" ]    = mAtlas[ "RankUpBtn1_2" ];
		}
		//作れる
		else
		{
			ae[ "RankUpBtnFont" ]    = mAtlas[ "RankUpBtnFont01" ];
			ae[ "RankUpBtn1" ]    = mAtlas[ "RankUpBtn1_1" ];
			ae[ "RankUpBtn2" ]    = mAtlas[ "RankUpBtn2_1" ];
			ae[ "RankUpBtn3" ]    = mAtlas[ "RankUpBtn1_1" ];
		}
	}

	/// <summary>
	/// Called from the server callback after mBaseRobot.Rank holds the new rank. So Rank-1 gives
	/// the old level cap and Rank gives the new one, and each star test is shifted down by one from
	/// SetInfoToReadyAe; a robot now at rank 4 gets the same stars the READY view showed for rank
	/// 3.
	/// </summary>
	private void SetInfoToResultAe()
	{
		if ( mBaseRobot == null )
		{
			Debug.LogWarning("本来ここには来ないはず");
			return;
		}

		AePlayer ae = mAe[ (int)AE.RESULT ];

		//アイコン画像
		OriginData.RobotTypeData robotTypeData = OriginData.RobotTypeData.Dic[mBaseRobot.RobotType];
		ae[ "RobotType" ]                 = mAtlasRobotIcon[robotTypeData.IconPath];


		//ODD/CHANGE
		string userName = mBaseRobot.User != "NONE" ? mBaseRobot.User : string.Empty;

		ae[ "Name" ].String       = mBaseRobot.Name;
		ae[ "ModelNo" ].String    = mBaseRobot.ModelNo;
		ae[ "OnlyName" ].String = userName;
		ae["SozaiOnlyName"] = new AeLayerGaugeMirror(((ae["SozaiOnlyName"] as AeLayerAtlas).Tex));
		(ae["SozaiOnlyName"] as AeLayerGaugeMirror).Rate = 0.04f + (float)userName.Length / 20 * 0.96f;
		ae["OnlyName"].Visible = mBaseRobot.User != "NONE" ? true : false;
		ae["SozaiOnlyName"].Visible = mBaseRobot.User != "NONE" ? true : false;

		//ロボットのレベルとランク

		ae[ "Lv" ].String       = OriginData.RobotsLevelCaps[mBaseRobot.Rank-1].LevelCap.ToString();
		ae[ "LvNext" ].String   = OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap.ToString();
		ae[ "RarityMax" ].Visible               = false;

		for ( int i=1; i<=8 ; ++i )
		{
			ae[ "Rank" + i ].Visible     = true;
			ae[ "RankNext" + i ].Visible = true;

			//最大ランクよりいくか
			if ( OriginData.Robots[ mBaseRobot.RID ].RankMax < i )
			{
				ae[ "Rank" + i ].Visible = false;
				ae[ "RankNext" + i ].Visible = false;
			}

			//まだ到達してない白いランク
			else if ( mBaseRobot.Rank < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar1" ];
				ae[ "RankNext" + i ] = mAtlas["ListRarityStar1"];
			}

			//次の黄色い白ランク
			else if ( mBaseRobot.Rank - 1 < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar1" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar3" ];
			}
			//ランクが足りている青いやつ
			else if ( OriginData.Robots[ mBaseRobot.RID ].RankMin < i )
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar3" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar3" ];
			}
			//足りていない黄色いランク
			else
			{
				ae[ "Rank" + i ] = mAtlas[ "ListRarityStar2" ];
				ae[ "RankNext" + i ] = mAtlas[ "ListRarityStar2" ];
			}
		}
	}

	/// <summary>
	/// An animation layer that draws the base layer first and then draws its own texture at the
	/// layer's current position.
	/// </summary>
	private class AeLayer : Garrimex.AeLayer
	{
		private Texture m_Tex;

		public AeLayer( Texture _tex )
		{
			m_Tex = _tex;
		}

		public override void Disp( AePlayer ae, ref AePlayer.FrameData dat )
		{
			base.Disp( ae, ref dat );
			Garrimex.Sprite.Disp( m_Tex, ref pos_, Garrimex.Attribute.NORMAL );
		}
	}
}
