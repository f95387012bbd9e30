/*
 * Runs a robot-merge screen: the player picks a base robot and up to eight material robots, sends
 * a merge request, and watches the merge, success and result animations. Each frame, UpdateMain
 * calls the Update* handler for mState, then the mGGModelFunc step delegate, then Disp.
 * mGGModelFunc is a one-slot per-frame job. CreateGGModel, DestroyGGModel, WaitMakeGGModel and
 * WaitPlayGGAnimation hand it from one to the next to rebuild the 3D model, and TurnGGModel uses
 * it for drag rotation. ResourceLoad must run before DispStart, which writes into the animation
 * players it loads. SetInfoToReadyAe takes the pre-merge snapshot that SetInfoToResultAe compares
 * against once ConnectServer has stored the server reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// ロボ-マージルーム.
/// </summary>
public class RoboMerge : BaseRoom
{
	#region Structer
	/// <summary>
	/// Each value except NONE and DIALOG has one handler in UpdateMain. While mState is NONE or
	/// DIALOG nothing advances until a message-box or server callback assigns a new state.
	/// </summary>
	private enum STATE
	{
		NONE = 0,			/// 無し.
		TOP,				/// トップ.
		LOAD_LIST,			/// リスト読込中.
		SELECT_BASE,		/// ベース選択中.
		SELECT_MAT,			/// 素材選択中.
		LOAD_STATUS,		/// ステータス読込中.
		STATUS,				/// ステータス.
		READY,				/// 合成待機.
		DIALOG,				/// ダイアログ表示中.
		START_SERVER,		/// サーバー通信開始.
		MERGE_FADE,			/// 合成開始待機.
		MERGE,				/// 合成中.
		SUCCESS_NURMAL,		/// 通常成功演出.
		SUCCESS_GREAT,		/// 大成功演出.
		RESULT,				/// 結果.
		RESULT_FADE,		/// 結果フェード待機.

		Length,
	}

	/// <summary>
	/// 合成成功度.
	/// </summary>
	private enum SUCCESS
	{
		/// <summary>
		/// ConnectServer casts the server's integer straight to this type. UpdateMerge treats only
		/// NORMAL specially, so any value other than 0 plays the great-success branch.
		/// </summary>
		NORMAL = 0,		/// 通常成功.
		GREAT,			/// 大成功.

		Length,
	}

	/// <summary>
	/// パラメータ種別.
	/// </summary>
	private enum PARAM
	{
		/// <summary>
		/// The order must match mParamName, because SetInfoToResultAe uses the same index for both.
		/// Indices above HP (ARMOR, FUEL, THRUSTER) also get a rank icon.
		/// </summary>
		LV = 0,
		HP,
		ARMOR,
		FUEL,
		THRUSTER,

		/// <summary>
		/// Used only to size the per-parameter work arrays in SetInfoToReadyAe and
		/// SetInfoToResultAe.
		/// </summary>
		Length,
	}

	/// <summary>
	/// 合成前後.
	/// </summary>
	private enum PROGRESS
	{
		/// <summary>
		/// Indexes mLv, mExp and mHp. BEFORE holds the snapshot taken in SetInfoToReadyAe; AFTER
		/// holds the preview and then the server reply.
		/// </summary>
		BEFORE = 0,
		AFTER,

		Length,
	}
	#endregion

	#region Constant
	//==============================
	// 定数.
	//==============================
	/// <summary>
	/// 素材最大数.
	/// </summary>
	private const int SELECT_MAT_MAX = 8;

	/// <summary>
	/// モーションを待つ時間.
	/// </summary>
	private const int WAIT_MOTION_FRAME = 5;

	/// <summary>
	/// ギアギガ回転速度.
	/// </summary>
	private const float GG_TURN_RATE = -0.2f;

	/// <summary>
	/// 合成演出の終了フレーム.
	/// </summary>
	private const int EFFECT_END_FRAME = 50;

	/// <summary>
	/// Local rotation given to every freshly instanced model under mGGModelParent.
	/// </summary>
	private readonly Vector3 GG_MODEL_ANGLE = new Vector3(0.0f, 135f, 0.0f);
	/// <summary>
	/// Added to the model's Icon local position, and the sum is used as the up camera's world
	/// position in WaitMakeGGModel.
	/// </summary>
	private readonly Vector3 GG_UP_CAMERA_POS = new Vector3(0.36f, 0.94f, -3.287f);
	/// <summary>
	/// World rotation the up camera is reset to every time it is reparented.
	/// </summary>
	private readonly Vector3 GG_UP_CAMERA_ANGLE = new Vector3(24f, 0f, 0f);
	#endregion

	#region Private
	//==============================
	// param(s).
	//==============================
	/// <summary>
	/// AE管理クラスの添字.
	/// </summary>
	private enum AE
	{
		/// <summary>
		/// Indexes both mAe and mAePathTbl, so a new entry needs a row at the same position in the
		/// table.
		/// </summary>
		TOP = 0,		/// トップ画面.
		READY,			/// 合成前.
		MERGE,			/// 合成演出.
		SUCCESS_NURMAL,	/// 通常成功演出.
		SUCCESS_GREAT,	/// 大成功演出.
		RESULT,			/// 結果表示.
		SKILL_UP,		/// スキルLv上昇演出.

		Length,
	}

	/// <summary>
	/// ロボットパラメータパス情報.
	/// </summary>
	private struct PathTable
	{
		public string binaryPath;
		public string atlasPath;

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="_binary">バイナリパス</param>
		/// <param name="_atlas">アトラスパス</param>
		public PathTable(string _binary = "", string _atlas = "")
		{
			binaryPath = _binary;
			atlasPath = _atlas;
		}
	}

	/// <summary>
	/// One row per AE value, in the same order. ResourceLoad loads row i into mAe[i].
	/// </summary>
	private readonly PathTable[] mAePathTbl = new PathTable[]
	{
		new PathTable("Ae/Factory/RoboMergeTOP", "Atlas/Factory/RoboMerge"),			// TOP.
		new PathTable("Ae/Factory/RoboMergeSelect", "Atlas/Factory/RoboMerge"),			// READY
		new PathTable("Ae/Factory/RoboMergeEffect", "Atlas/Factory/RoboMerge"),			// MERGE
		new PathTable("Ae/Factory/RoboMergeResult1", "Atlas/Factory/RoboMerge"),		// SUCCESS_NORMAL
		new PathTable("Ae/Factory/RoboMergeResult2", "Atlas/Factory/RoboMerge"),		// SUCESS_GREAT
		new PathTable("Ae/Factory/RoboMergePowerUpStatus", "Atlas/Factory/RoboMerge"),	// RESULT
		new PathTable("Ae/Factory/RoboMergeSkillUp", "Atlas/Factory/RoboMerge"),		// SKILL_UP
	};

	//==============================
	// variable(s).
	//==============================
	[SerializeField]
	private GameObject mGGModelParent;
	/// <summary>
	/// Both cameras move between mGGModelParent and the model's Root transform. They must be back
	/// under the parent before the model is destroyed.
	/// </summary>
	[SerializeField]
	private GameObject mGGUpCamera;
	[SerializeField]
	private GameObject mGGFrontCamera;

	/// <summary>
	/// All three are assigned asynchronously by loader callbacks in ResourceLoad and are null until
	/// those callbacks have run.
	/// </summary>
	private Garrimex.Atlas mAtlas;
	private Garrimex.Atlas mAtlasList;
	private Garrimex.Atlas mAtlasRobotIcon;
	/// <summary>
	/// One cell player per material slot (SELECT_MAT_MAX). DispStart embeds each one in the READY
	/// animation as layer GGList1..GGList8.
	/// </summary>
	private Garrimex.AePlayer[] mAeSelectMatCell;

	private GameObject mGGModel;
	/// <summary>
	/// The model's "Root" child. It is null while the model is being rebuilt, and
	/// WaitPlayGGAnimation waits for it to be set.
	/// </summary>
	private Transform mTransRoot;
	/// <summary>
	/// Frame counter shared by TurnGGModel and WaitPlayGGAnimation. Both reset it to 0 when they
	/// finish, so the two never count at once.
	/// </summary>
	private int		mHoldCount;
	private bool	mGGTurn;
	private Action	mGGModelFunc;
	/// <summary>
	/// Set by the model and motion loader callbacks. WaitMakeGGModel waits until both are true.
	/// </summary>
	private bool mModelReady;
	private bool mMotionReady;
	/// <summary>
	/// Front camera local pose captured once in ResourceLoad. mFrontCameraAnimePos is the Icon
	/// offset plus this base position.
	/// </summary>
	private Vector3 mFrontCameraBasePos;
	private Vector3 mFrontCameraBaseAngle;
	private Vector3 mFrontCameraAnimePos;

	private STATE		mState;
	private SUCCESS		mSuccess;
	private HoldRobot	mBaseRobot;
	/// <summary>
	/// Material count captured when the request is sent, because the reply clears mSelectMatList
	/// before SetInfoToMergeAe reads the count.
	/// </summary>
	private int			mMatNum;
	private int[] mLv;
	private int[] mExp;
	private int[] mHp;
	/// <summary>
	/// Skill names and revamp levels per slot before the merge. SetInfoToResultAe compares them
	/// with the base robot after the reply.
	/// </summary>
	private string[] mSkill;
	private int[] mSkillRevamp;
	/// <summary>
	/// Set by SetInfoToResultAe when any skill revamp rose. The success handlers read it afterwards
	/// to decide whether to play the SKILL_UP animation.
	/// </summary>
	private bool mSkillUp;
	/// <summary>
	/// Set by ReturnEnd and consumed (reset to false) by whichever state handler acts on it.
	/// </summary>
	private bool mTapReturn;
	private CommonListGG	mGGList;
	private GearStatus		mGGStatus;
	/// <summary>
	/// Cell that was long-tapped. UpdateLoadStatus reads it after the status view has loaded.
	/// </summary>
	private CommonListGG.GGCell	mLongTapGG;
	private bool	mBackBlack;
	/// <summary>
	/// State to return to when the status view is closed, either SELECT_BASE or SELECT_MAT.
	/// </summary>
	private STATE	mBackState;

	/// <summary>
	/// Layer name prefixes. SetInfoToResultAe builds names such as "HpNext", "HpPlus" and
	/// "HpBalloon" from them by PARAM index.
	/// </summary>
	private readonly string[] mParamName = new string[]
	{
		"Lv",
		"Hp",
		"Armor",
		"Fuel",
		"Thruster",
	};

	/// <summary>
	/// mSelectMatList is the committed material set. mSelectMatListBuf is the in-progress selection
	/// while the list is open; it is copied over only on Decide.
	/// </summary>
	private List<HoldRobot> mSelectMatList;
	private List<HoldRobot> mSelectMatListBuf;
	#endregion	// Private.

	#region BaseRoom method(s)
	/// <summary>
	/// Init this instance.
	/// </summary>
	protected sealed override void Init()
	{
	}

	/// <summary>
	/// Quit this instance.
	/// </summary>
	protected sealed override void Quit()
	{
	}

	/// <summary>
	/// コンポーネントのリソースを読み込む.
	/// </summary>
	public sealed override void ResourceLoad()
	{
		// 配列確保.
		mAe				= new Garrimex.AePlayer[(int)AE.Length];
		// The length-2 arrays are indexed by PROGRESS. The length-3 arrays hold the three skill
		// slots.
		mAeSelectMatCell = new Garrimex.AePlayer[SELECT_MAT_MAX];
		mLv				= new int[2];
		mExp			= new int[2];
		mHp				= new int[2];
		mSkill			= new string[3];
		mSkillRevamp	= new int[3];
		mSelectMatList		= new List<HoldRobot>();
		mSelectMatListBuf	= new List<HoldRobot>();

		// アトラスの読込.
		Loader.Atlas.CreateAsync("Atlas/Factory/RoboMerge", (atlas) => { mAtlas = atlas; }, true, true);
		// The trailing flags are passed unchanged to each loader call. The atlas callbacks only
		// store the result.
		Loader.Atlas.CreateAsync("Atlas/CommonList", (atlas) => { mAtlasList = atlas; }, true, true);
		Loader.Atlas.CreateAsync("Atlas/CommonIcon/RobotType", (atlas) => { mAtlasRobotIcon = atlas; }, true, true);

		// アニメーション読込.
		for (int i = 0; i < (int)AE.Length; ++i)
		{
			// Copies the loop variable so each callback writes its own slot. Without the copy,
			// every callback would capture the final value of i.
			int idx = i;
			Loader.AePlayer.CreateAsync(mAePathTbl[idx].binaryPath, mAePathTbl[idx].atlasPath, (ap) => { mAe[idx] = ap; });
		}

		// 素材GG用のウィンドウ生成.
		for (int i = 0; i < mAeSelectMatCell.Length; ++i)
		{
			int idx = i;
			Loader.AePlayer.CreateAsync("Ae/CommonListCell_GG", "Atlas/CommonList", (ap) => { mAeSelectMatCell[idx] = ap; });
		}

		// カメラ座標.
		mFrontCameraBasePos = new Vector3(mGGFrontCamera.transform.localPosition.x, mGGFrontCamera.transform.localPosition.y, mGGFrontCamera.transform.localPosition.z);
		mFrontCameraBaseAngle = new Vector3(mGGFrontCamera.transform.localEulerAngles.x, mGGFrontCamera.transform.localEulerAngles.y, mGGFrontCamera.transform.localEulerAngles.z);
	}
	
	/// <summary>
	/// コンポーネントのリソースを解放する.
	/// </summary>
	public sealed override void ResourceDelete()
	{
		// AE解放.
		if (mAe != null)
		{
			// Deletes each loaded animation player. Slots whose load never completed are null and
			// are skipped.
			for (int i = 0; i < mAe.Length; ++i)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		// 	AE解放.
		if (mAeSelectMatCell != null)
		{
			for (int i = 0; i < mAeSelectMatCell.Length; ++i)
			{
				if (mAeSelectMatCell[i] != null)
				{
					mAeSelectMatCell[i].Delete();
					mAeSelectMatCell[i] = null;
				}
			}
			mAeSelectMatCell = null;
		}

		// モデル解放.
		if (mGGModel != null)
		{
			// The cameras may be children of the model's Root after WaitMakeGGModel, so they are
			// moved back first. Otherwise they would be destroyed with the model.
			mGGUpCamera.transform.SetParent(mGGModelParent.transform);
			mGGFrontCamera.transform.SetParent(mGGModelParent.transform);
			UnityEngine.Object.Destroy(mGGModel);
			mGGModel = null;
		}
		// Puts the front camera back at the pose captured in ResourceLoad.
		mGGFrontCamera.transform.position = mFrontCameraBasePos;
		mGGFrontCamera.transform.eulerAngles = mFrontCameraBaseAngle;

		// GG一覧リスト解放.
		if (mGGList != null)
		{
			mGGList.Destroy();
			mGGList = null;
		}

		// GG詳細解放.
		if (mGGStatus != null)
		{
			mGGStatus.Delete();
			mGGStatus = null;
		}

		// 参照参照リストクリア.
		if (mSelectMatList != null)
		{
			mSelectMatList.Clear();
			mSelectMatList = null;
		}
		if (mSelectMatListBuf != null)
		{
			mSelectMatListBuf.Clear();
			mSelectMatListBuf = null;
		}

		// 参照解放.
		mAtlas			= null;
		mAtlasList		= null;
		mAtlasRobotIcon = null;
		mTransRoot		= null;
		mGGModelFunc	= null;
		mBaseRobot		= null;
		mLongTapGG		= null;

		// 配列解放.
		mLv				= null;
		mExp			= null;
		mHp				= null;
		mSkill			= null;
		mSkillRevamp	= null;

		// メッセージボックスを削除.
		MessageBox.Delete();

		// AEプレイヤークリア.
		Loader.AePlayer.Clear();

		// The loader caches are cleared after the players and model that used them have been
		// released.
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
		Loader.Model.Clear(true);
		Loader.Motion.Clear(true);
	}

	/// <summary>
	/// 開始演出.
	/// </summary>
	public sealed override void DispStart()
	{
		// モデルのアクティブ化.
		SetActive(true);

		// フッターメニュー変更.
		MainMenu.TEvParam("FactoryButton", "Factory", 0, true, true, true);
		// Footer setup for this room. DispEnd turns the return button off again.
		MainMenu.TEvParam("ReturnButton", true, true, true);

		// プレイヤーのクリア.
		Loader.AeBinary.Clear(true);
		Loader.AePlayer.Clear();

		// Forgets any model reference from a previous visit so CreateGGModel builds a new one.
		mGGModel = null;

		// 準備.
		mAe[(int)AE.TOP]["HintFont"].String = OriginData.SysTexts["HINT_ROBOMERGE_TOP"];
		// The TOP counter always starts at 0/8.
		mAe[(int)AE.TOP]["SelectNum"].String = "0" + "/" + SELECT_MAT_MAX;

		for (int i = 0; i < mAeSelectMatCell.Length; ++i)
		{
			// Wraps each material cell player as a layer of the READY animation, so the cells are
			// drawn and placed as part of that animation.
			mAe[(int)AE.READY]["GGList" + (i + 1)] = new Garrimex.AeLayerAe(mAeSelectMatCell[i]);
		}

		mGGFrontCamera.SetActive(false);
		// Resets the flow to TOP with no base, zeroed stats and empty skill slots.
		// SetInfoToReadyAe fills real values once a base is picked.
		mState = STATE.TOP;
		mSuccess = SUCCESS.NORMAL;
		mTransRoot = null;
		mHoldCount = 0;
		mGGTurn = false;

		mBaseRobot = null;

		// ステータス系.
		for (int i = 0; i < 2; ++i)
		{
			mLv[i] = 0;
			mExp[i] = 0;
			mHp[i] = 0;
		}
		for (int i = 0; i < 3; ++i)
		{
			mSkill[i] = "NONE";
			mSkillRevamp[i] = 0;
		}

		mSkillUp = false;

		// ファクトリートップを起動.
		mAe[(int)AE.TOP].Play();
	}
	
	/// <summary>
	/// 終了演出.
	/// </summary>
	public sealed override void DispEnd()
	{
		// モデルの非アクティブ化.
		SetActive(false);

		// GG一覧リストを停止.
		if (mGGList != null)
		{
			mGGList.Stop();
		}

		// ステータスを終了.
		if (mGGStatus != null)
		{
			mGGStatus.DispOff();
		}

		// フッターメニュー変更.
		MainMenu.TEvParam("ReturnButton", false, false, false);

		// AE停止.
		for (int i = 0; i < mAe.Length; ++i)
		{
			// Stops every animation player. Disp keeps calling Disp on them, so they need to be
			// stopped to stop showing.
			mAe[i].Stop();
		}

		// モデルを非アクティブ.
		if (mGGModel != null)
		{
			mGGModel.SetActive(false);
		}
	}

	/// <summary>
	/// 描画処理.
	/// </summary>
	public void Disp()
	{
		// アクティブ状態なら描画する.
		if (gameObject.activeSelf)
		{
			// 黒塗り.
			if (mBackBlack)
			{
				// While mBackBlack is true (from merge start until the result fade ends), a full
				// 1920x1080 square is drawn on the BACK layer behind the animations.
				Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK);
				Garrimex.Fig.Square.Disp(0f, 0f, 1920f, 1080.0f, new Garrimex.ColorEx(128));
				Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
			}

			// AE再生.
			mAe[(int)AE.TOP].Disp();
			// All seven players are drawn every frame in this fixed order. Players that are not
			// playing are expected to draw nothing.
			mAe[(int)AE.READY].Disp();
			mAe[(int)AE.MERGE].Disp();
			mAe[(int)AE.RESULT].Disp();
			mAe[(int)AE.SKILL_UP].Disp();
			mAe[(int)AE.SUCCESS_NURMAL].Disp();
			mAe[(int)AE.SUCCESS_GREAT].Disp();

			// GG一覧リスト描画.
			if (mGGList != null)
			{
				mGGList.Disp();
			}

			// ステータス描画.
			if (mGGStatus != null)
			{
				mGGStatus.Disp();
			}
		}
	}
	#endregion

	#region Update method(s)
	/// <summary>
	/// 更新処理.
	/// </summary>
	protected sealed override void UpdateMain()
	{
		// 有効状態なら更新する.
		if (IsActive)
		{
			// ステートごとの更新.
			switch (mState)
			{
			case STATE.TOP:				UpdateTop();				break;
			case STATE.LOAD_LIST:		UpdateLoadList();			break;
			case STATE.SELECT_BASE:		UpdateSelectBase();			break;
			case STATE.SELECT_MAT:		UpdateSelectMat();			break;
			case STATE.LOAD_STATUS:		UpdateLoadStatus();			break;
			case STATE.STATUS:			UpdateStatus();				break;
			case STATE.READY:			UpdateReady();				break;
			// Waits for the message-box callbacks from UpdateStartServer to set READY or, through
			// ConnectServer, MERGE_FADE.
			case STATE.DIALOG:										break;
			case STATE.START_SERVER:	UpdateStartServer();		break;
			case STATE.MERGE_FADE:		UpdateMergeFade();			break;
			case STATE.MERGE:			UpdateMerge();				break;
			case STATE.SUCCESS_NURMAL:	UpdateSuccessNormal();		break;
			case STATE.SUCCESS_GREAT:	UpdateSuccessGreat();		break;
			case STATE.RESULT:			UpdateResult();				break;
			case STATE.RESULT_FADE:		UpdateResultFade();			break;
			}

			// GG回転や移動.
			if (mGGModelFunc != null)
			{
				// Runs after the state handler, so a step assigned in this frame's handler (for
				// example TurnGGModel) already runs in the same frame.
				mGGModelFunc();
			}

			// 描画.
			Disp();
		}
	}

	/// <summary>
	/// 開始処理.
	/// </summary>
	public sealed override void UpdateStart()
	{
		IsActive = true;
		// -1 means stay in this room. UpdateTop sets 0 when the player backs out.
		ChangeRoom = -1;
	}

	/// <summary>
	/// 終了処理.
	/// </summary>
	public sealed override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	/// <summary>
	/// 戻るボタンが押された時.
	/// </summary>
	public sealed override void ReturnEnd()
	{
		mTapReturn = true;
	}
	#endregion	// Update method(s)
	
	#region Private methods
	//==============================
	// method(s).
	//==============================
	/// <summary>
	/// Update処理/トップ.
	/// </summary>
	private void UpdateTop()
	{
		// 戻るを押したとき.
		if (mTapReturn)
		{
			mTapReturn = false;
			// Leaving from TOP hands control back by setting ChangeRoom to 0 and stopping updates.
			ChangeRoom = 0;
			IsActive = false;
		}
		// 判定.
		else if (mAe[(int)AE.TOP]["BaseSelectBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";

			// リストをセットアップ.
			if (mGGList != null)
			{
				mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
				mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
				mGGList.SetHintText(OriginData.SysTexts["HINT_ROBOMERGE_BASE_LIST"]);
				// Base candidates: not under repair, not broken, either not in a team or in a team
				// whose IsProbe is false, and not maxed in both level and skill.
				mGGList.SetBaseList(UserData.Robots.GetHoldRobot(a =>
				{
					return (a != null
						&& a.IsRepair == false
						&& a.IsBroken == false
						&& (a.IsTeam == false || UserData.Teams[a.TeamNo].IsProbe == false)
						&& (a.IsLevelMax == false || a.IsSkillMax == false));
				}));
				mGGList.CheckList.Clear();
				mGGList.SetSelectNumText(-1, -1);
				mGGList.Compare = null;

				mState = STATE.SELECT_BASE;
				mAe[(int)AE.TOP].Stop();
				mGGList.Play();
			}
			else
			{
				// First use: the list is created here, and UpdateLoadList finishes the same setup
				// as the branch above once loading completes.
				BaseLoader.EnableGauge = false;
				mGGList = new CommonListGG();

				mState = STATE.LOAD_LIST;
			}
		}
	}

	/// <summary>
	/// Update処理/リスト読込中.
	/// </summary>
	private void UpdateLoadList()
	{
		// Polled each frame until the list reports that loading is complete.
		if (mGGList.IsLoadComplete)
		{
			// Init runs only once, for the first load. Later visits reuse mGGList and skip
			// straight to the setup in UpdateTop.
			mGGList.Init("RobotsPowerUp");
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
			mGGList.SetHintText(OriginData.SysTexts["HINT_ROBOMERGE_BASE_LIST"]);
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot(a =>
			{
				return (a != null
					&& a.IsRepair == false
					&& a.IsBroken == false
					&& (a.IsTeam == false || UserData.Teams[a.TeamNo].IsProbe == false)
					&& (a.IsLevelMax == false || a.IsSkillMax == false));
			}));
			mGGList.CheckList.Clear();
			mGGList.SetSelectNumText(-1, -1);
			mGGList.Compare = null;

			mState = STATE.SELECT_BASE;
			mAe[(int)AE.TOP].Stop();
			mGGList.Play();
		}
	}

	/// <summary>
	/// Update処理/ベース選択中.
	/// </summary>
	private void UpdateSelectBase()
	{
		// Main runs first so the tap and long-tap queries below see this frame's input.
		mGGList.Main();

		// 戻るボタンを押したとき.
		if (mTapReturn)
		{
			// ベースを選択していないなら終了する.
			mTapReturn = false;
			// Returning before any base is chosen goes back to TOP. With a base already set, it
			// restores the READY screen unchanged.
			if (mBaseRobot == null)
			{
				mState = STATE.TOP;
				mGGList.Stop();
				mAe[(int)AE.TOP].Play();
			}
			// もどる.
			else
			{
				mState = STATE.READY;
				mGGList.Stop();
				mAe[(int)AE.READY].Play();

				// レディ画面の情報をセット.
				SetInfoToReadyAe();

				// モデルを調整する.
				CreateGGModel();
			}
		}
		// ロングタップ中なら.
		else if (mGGList.LongTapGG() != null)
		{
			// A long tap opens the status view for that cell. The first time, GearStatus has to
			// load, via LOAD_STATUS.
			mLongTapGG = mGGList.LongTapGG();
			mBackState = STATE.SELECT_BASE;

			if (mGGStatus != null)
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

				mState = STATE.LOAD_STATUS;
			}
		}
		// ギアギガ選択中.
		else if (mGGList.TapGG() != null)
		{
			TouchEffect.Se = "Se/sysse0008";
			mState = STATE.READY;
			mGGList.Stop();
			mAe[(int)AE.READY].Play();

			// A new base clears the committed materials, because the material filter in
			// UpdateReady depends on the base (same-RID rules, exclusion of the base itself).
			mBaseRobot = mGGList.TapGG().Robot;
			mSelectMatList.Clear();

			// レディ画面の情報をセット.
			SetInfoToReadyAe();

			// モデルを取得.
			CreateGGModel();

			// With the material list just cleared, SetInfoToReadyAe plays no cells, so all cells
			// are stopped.
			for (int i = 0; i < mAeSelectMatCell.Length; ++i)
			{
				mAeSelectMatCell[i].Stop();
			}
		}
	}

	/// <summary>
	/// Update処理/素材選択中.
	/// </summary>
	private void UpdateSelectMat()
	{
		mGGList.Main();

		// 戻るボタンを押したとき.
		if (mTapReturn)
		{
			// 選択物を元に戻す.
			mTapReturn = false;
			// Return discards the pending selection. Marks on buffered cells are hidden, then
			// marks for the committed list are shown again.
			List<CommonListGG.GGCell> retList1 = mGGList.GetGGList(a =>
			{
				return (Array.Exists(mSelectMatListBuf.ToArray(), robot => robot.DUID == a.Robot.DUID));
			});
			foreach (var item in retList1)
			{
				if (item.Ae != null)
				{
					item.Ae["SelectMaterial"].Visible = false;
					item.Ae["SelectFrame1"].Visible = false;
					item.Ae["SelectFrame2"].Visible = false;
					item.Ae["SelectFrame3"].Visible = false;
					item.Ae["SelectFrame4"].Visible = false;
					item.Ae["SelectFrame5"].Visible = false;
				}
			}
			retList1.Clear();

			List<CommonListGG.GGCell> retList2 = mGGList.GetGGList(a =>
			{
				return (Array.Exists(mSelectMatList.ToArray(), robot => robot.DUID == a.Robot.DUID));
			});
			foreach (var item in retList2)
			{
				if (item.Ae != null)
				{
					item.Ae["SelectMaterial"].Visible = true;
					item.Ae["SelectFrame1"].Visible = true;
					item.Ae["SelectFrame2"].Visible = true;
					item.Ae["SelectFrame3"].Visible = true;
					item.Ae["SelectFrame4"].Visible = true;
					item.Ae["SelectFrame5"].Visible = true;
				}
			}

			// もどる.
			mState = STATE.READY;
			mGGList.Stop();
			mAe[(int)AE.READY].Play();

			// レディ画面の情報をセット.
			SetInfoToReadyAe();

			// モデルを調整する.
			CreateGGModel();
		}
		// 決定ボタンを押したとき.
		else if (mGGList.TapDecide())
		{
			// Decide copies the buffer into the committed list. That list is what SetInfoToReadyAe
			// displays and ConnectServer sends.
			TouchEffect.Se = "Se/sysse0002";
			// もどる.
			mState = STATE.READY;
			mGGList.Stop();
			mAe[(int)AE.READY].Play();

			// 選択物登録.
			mSelectMatList.Clear();
			for (int i = 0; i < mSelectMatListBuf.Count; ++i)
			{
				mSelectMatList.Add(mSelectMatListBuf[i]);
			}
			mSelectMatListBuf.Clear();

			// レディ画面の情報をセット.
			SetInfoToReadyAe();

			// モデルを調整する.
			CreateGGModel();
		}
		// キャンセルボタンを押したとき.
		else if (mGGList.TapCancel())
		{
			TouchEffect.Se = "Se/sysse0003";
			// Cancel clears the pending selection and its marks but stays in material selection.
			List<CommonListGG.GGCell> retList = mGGList.GetGGList(a =>
			{
				return (Array.Exists(mSelectMatListBuf.ToArray(), robot => robot.DUID == a.Robot.DUID));
			});
			foreach (var item in retList)
			{
				if (item.Ae != null)
				{
					item.Ae["SelectMaterial"].Visible = false;
					item.Ae["SelectFrame1"].Visible = false;
					item.Ae["SelectFrame2"].Visible = false;
					item.Ae["SelectFrame3"].Visible = false;
					item.Ae["SelectFrame4"].Visible = false;
					item.Ae["SelectFrame5"].Visible = false;
				}
			}

			mSelectMatListBuf.Clear();
			mGGList.CheckList.Clear();
			mGGList.SetSelectNumText(mSelectMatListBuf.Count, SELECT_MAT_MAX);
		}
		// ロングタップ中なら.
		else if (mGGList.LongTapGG() != null)
		{
			mLongTapGG = mGGList.LongTapGG();
			mBackState = STATE.SELECT_MAT;

			if (mGGStatus != null)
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

				mState = STATE.LOAD_STATUS;
			}
		}
		// ギアギガ選択中.
		else if (mGGList.TapGG() != null)
		{
			TouchEffect.Se = "Se/sysse0008";

			// 素材を選択されたギアギガの選択を解除する.
			CommonListGG.GGCell unit = mGGList.TapGG();
			// A tap toggles selection. A selected robot is removed. An unselected one is added
			// only while fewer than 8 are buffered; with 8 buffered, a tap on a ninth changes
			// nothing but the count text.
			if (mSelectMatListBuf.Contains(unit.Robot))
			{
				mSelectMatListBuf.Remove(unit.Robot);
				mGGList.CheckList.Remove(unit.Robot);
				unit.Ae["SelectMaterial"].Visible = false;
				unit.Ae["SelectFrame1"].Visible = false;
				unit.Ae["SelectFrame2"].Visible = false;
				unit.Ae["SelectFrame3"].Visible = false;
				unit.Ae["SelectFrame4"].Visible = false;
				unit.Ae["SelectFrame5"].Visible = false;
			}
			// 最大個数以下なら素材を選択されたギアギガを選択する.
			else if (mSelectMatListBuf.Count < SELECT_MAT_MAX)
			{
				mSelectMatListBuf.Add(unit.Robot);
				mGGList.CheckList.Add(unit.Robot);
				unit.Ae["SelectMaterial"].Visible = true;
				unit.Ae["SelectFrame1"].Visible = true;
				unit.Ae["SelectFrame2"].Visible = true;
				unit.Ae["SelectFrame3"].Visible = true;
				unit.Ae["SelectFrame4"].Visible = true;
				unit.Ae["SelectFrame5"].Visible = true;
			}

			mGGList.SetSelectNumText(mSelectMatListBuf.Count, SELECT_MAT_MAX);
		}
	}

	/// <summary>
	/// Update処理/ステータス読込中.
	/// </summary>
	private void UpdateLoadStatus()
	{
		// ステータス読込終了時.
		if (mGGStatus.IsLoadComplete)
		{
			mState = STATE.STATUS;
			mGGList.Stop();

			// Registers the RIDs of the first unit of team 0 and of the base robot in DontClearRID
			// before the status view loads its robot.
			mGGStatus.Init();
			mGGStatus.DontClearRID.Clear();
			if (UserData.Teams[0].Unit[0].Robot != null)
			{
				mGGStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
			}
			if (mBaseRobot != null)
			{
				mGGStatus.DontClearRID.Add(mBaseRobot.RID);
			}
			mGGStatus.Robot = mGGList.GetGGArray();
			mGGStatus.Index = mLongTapGG.Index;
			mGGStatus.RobotLoadAsync(mLongTapGG.Robot.RID);
			mGGStatus.DispOn();
		}
	}

	/// <summary>
	/// Update処理/ステータス.
	/// </summary>
	private void UpdateStatus()
	{
		mGGStatus.Main();

		// 戻る.
		if (!mGGStatus.IsSlide && mTapReturn)
		{
			// ロックされたギアギガを素材から除外する.
			mTapReturn = false;
			mGGStatus.DispOff();
			// Robots locked inside the status view are dropped from the committed materials. If
			// the view was opened from material selection, they are also dropped from the buffer.
			if (mGGStatus.LockRobot.Count > 0)
			{
				foreach (var lockRobot in mGGStatus.LockRobot)
				{
					if (mSelectMatList.Contains(lockRobot)) mSelectMatList.Remove(lockRobot);
				}

				if (mBackState == STATE.SELECT_MAT)
				{
					foreach (var lockRobot in mGGStatus.LockRobot)
					{
						if (mSelectMatListBuf.Contains(lockRobot)) mSelectMatListBuf.Remove(lockRobot);
					}

					mGGList.SetSelectNumText(mSelectMatListBuf.Count, SELECT_MAT_MAX);
					// Rebuilds the material list with the same filter as UpdateReady. Because it
					// requires Lock == false, newly locked robots disappear, and the check marks
					// are restored from the buffer.
					mGGList.SetBaseList(UserData.Robots.GetHoldRobot(a =>
					{
						return (a != null
						&& a.IsTeam == false
						&& a.Lock == false
						&& a != UserData.Reserve.Robot
						&& a.IsRepair == false
						&& (mBaseRobot == null || (a != mBaseRobot && (mBaseRobot.IsLevelMax == false || (mBaseRobot.IsSkillMax == false && mBaseRobot.RID == a.RID)))));
					}));
					mGGList.CheckList.Clear();
					foreach (var robot in mSelectMatListBuf)
					{
						mGGList.CheckList.Add(robot);
					}
				}
			}

			// もどる.
			mGGList.Play();
			// Resumes the list in whichever selection state opened the status view.
			mState = mBackState;
		}
	}

	/// <summary>
	/// Update処理/合成準備.
	/// </summary>
	private void UpdateReady()
	{
		// Merging requires between 1 and SELECT_MAT_MAX materials. The button tap is ignored
		// outside that range.
		int mergeNum = (mSelectMatList != null) ? mSelectMatList.Count : 0;

		// 戻る.
		if (mTapReturn)
		{
			mTapReturn = false;
			mBaseRobot = null;
			CreateGGModel();
			mSelectMatList.Clear();

			mState = STATE.TOP;
			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.TOP].Play();
		}
		// [合成]を押したとき.
		else if (mAe[(int)AE.READY]["MergeBtn"].Tap && 0 < mergeNum && SELECT_MAT_MAX >= mergeNum)
		{
			TouchEffect.Se = "Se/sysse0002";

			// 新規取得処理をストップさせる.
			mGGList.StopMaking();

			// 通信開始ステートへ.
			mState = STATE.START_SERVER;
		}
		// [ベース変更]を押したとき.
		else if (mAe[(int)AE.READY]["BaseSelectBtn"].Tap)
		{
			// Base change lists the same candidates as the first base pick but excludes the
			// current base by DUID, and sets it as the list's Compare target.
			TouchEffect.Se = "Se/sysse0002";
			mState = STATE.SELECT_BASE;

			mAe[(int)AE.READY].Stop();

			// リストをセットアップ.
			mGGList.SetCellMode(CommonListGG.CELL_MODE.NORMAL);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
			mGGList.SetHintText(OriginData.SysTexts["HINT_ROBOMERGE_BASE_LIST"]);
			mGGList.SetSelectNumText(-1, -1);
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot(a =>
			{
				return (a != null
					&& a.IsRepair == false
					&& a.IsBroken == false
					&& (a.IsTeam == false || UserData.Teams[a.TeamNo].IsProbe == false)
					&& (a.IsLevelMax == false || a.IsSkillMax == false)
					&& (mBaseRobot == null || a.DUID != mBaseRobot.DUID));
			}));
			mGGList.Compare = mBaseRobot;

			// リストを再開.
			mGGList.Play();
			for (int i = 0; i < mAeSelectMatCell.Length; ++i)
			{
				mAeSelectMatCell[i].Stop();
			}

			// モデルを非アクティブ.
			if (mGGModel != null)
			{
				mGGModel.SetActive(false);
			}
		}
		// [合成素材選択]を押した時.
		else if (mAe[(int)AE.READY]["MergeSelectBtn"].Tap || mAe[(int)AE.READY]["MergeSelectBtn2"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mState = STATE.SELECT_MAT;
			mAe[(int)AE.READY].Stop();

			// リストをセットアップ.
			mGGList.SetCellMode(CommonListGG.CELL_MODE.CHECK);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, true);
			mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, true);
			mGGList.SetHintText(OriginData.SysTexts["HINT_ROBOMERGE_MAT_LIST"]);
			mGGList.SetBaseList(UserData.Robots.GetHoldRobot(a =>
			{
				return (a != null
				&& a.IsTeam == false
				&& a.Lock == false
				&& a != UserData.Reserve.Robot
				&& a.IsRepair == false
				&& (mBaseRobot == null || (a != mBaseRobot && (mBaseRobot.IsLevelMax == false || (mBaseRobot.IsSkillMax == false && mBaseRobot.RID == a.RID)))));
			}));
			mGGList.CheckList.Clear();
			foreach(var robot in mSelectMatList)
			{
				mGGList.CheckList.Add(robot);
			}
			mGGList.SetSelectNumText(mSelectMatList.Count, SELECT_MAT_MAX);
			mGGList.Compare = null;

			// リストを再開.
			mGGList.Play();
			for (int i = 0; i < mAeSelectMatCell.Length; ++i)
			{
				mAeSelectMatCell[i].Stop();
			}

			// モデルを非アクティブ.
			if (mGGModel != null)
			{
				mGGModel.SetActive(false);
			}

			// 素材一覧候補を作成.
			mSelectMatListBuf.Clear();
			for (int i = 0; i < mSelectMatList.Count; ++i)
			{
				if (mSelectMatList[i] != null)
				{
					mSelectMatListBuf.Add(mSelectMatList[i]);
				}
			}
		}
		// [素材自動選択]を押した時.
		else if (mAe[(int)AE.READY]["AutoSelectBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";

			// バックアップを取る.
			List<HoldRobot> bak = UserData.Robots.GetHoldRobot(a =>
			{
				return (a != null
				&& a.IsTeam == false
				&& a.Lock == false
				&& a != UserData.Reserve.Robot
				&& a.IsRepair == false
				&& (((a.Rank == OriginData.Robots[a.RID].RankMin && a.Exp == 0 && a.Rank <= 2) || (OriginData.Robots[a.RID].IsForExp == true && OriginData.Robots[a.RID].RobotType == mBaseRobot.RobotType))
					&& a.DUID != mBaseRobot.DUID
					&& (mBaseRobot.IsLevelMax == false || (mBaseRobot.IsSkillMax == false && mBaseRobot.RID == a.RID))));
			});

			// Sort order: exp-only robots of the base's type first, then lower rank, then the
			// base's type before other types (then by type value), then SortId, exp and DUID. For
			// example, two non-exp robots of rank 1 and rank 2 sort with rank 1 first.
			bak.Sort((a, b) =>
			{
				int[] flags = new int[2];
				flags[0] = ((OriginData.Robots[a.RID].IsForExp == true && OriginData.Robots[a.RID].RobotType == mBaseRobot.RobotType) ? 0 : 1);
				flags[1] = ((OriginData.Robots[b.RID].IsForExp == true && OriginData.Robots[b.RID].RobotType == mBaseRobot.RobotType) ? 0 : 1);
				if (flags[0] != flags[1]) return flags[0] - flags[1];

				// ランクチェック.
				if (a.Rank != b.Rank) return a.Rank - b.Rank;

				// パーツチェック.
				if (a.RobotType != b.RobotType)
				{
					var morfarray = new int[2];
					morfarray[0] = (a.RobotType == mBaseRobot.RobotType ? 0 : 1);
					morfarray[1] = (b.RobotType == mBaseRobot.RobotType ? 0 : 1);
					if (morfarray[0] != morfarray[1]) return (morfarray[0] - morfarray[1]);
					return ((int)a.RobotType - (int)b.RobotType);
				}

				// リソースIDチェック.
				if (OriginData.Robots[a.RID].SortId != OriginData.Robots[b.RID].SortId) return OriginData.Robots[a.RID].SortId - OriginData.Robots[b.RID].SortId;

				// 経験値チェック.
				if (a.Exp != b.Exp) return a.Exp - b.Exp;

				// DUID.
				return a.DUID - b.DUID;
			});

			// 素材登録.
			mSelectMatList.Clear();
			// Takes at most the first 8 sorted candidates, replacing any previous selection.
			for (int i = 0; i < bak.Count; ++i)
			{
				if (mSelectMatList.Count >= SELECT_MAT_MAX) break;
				mSelectMatList.Add(bak[i]);
			}

			// 情報を更新.
			SetInfoToReadyAe();
		}
		// ギガ体をタップ中.
		else if (mAe[(int)AE.READY]["TapArea"].Edge && mGGModelFunc == null
				&& (mAe[(int)AE.READY]["MergeBtn"].Edge == false)
				&& (mAe[(int)AE.READY]["BaseSelectBtn"].Edge == false)
				&& (mAe[(int)AE.READY]["MergeSelectBtn"].Edge == false)
				&& (mAe[(int)AE.READY]["AutoSelectBtn"].Edge == false)
				&& (mAe[(int)AE.READY]["MergeSelectBtn2"].Edge == false))
		{
			// Passing 0 means rotation begins on the second held frame (see TurnGGModel).
			mGGModelFunc = () =>
			{
				TurnGGModel(0);
			};
		}
	}

	/// <summary>
	/// Update処理/通信開始.
	/// </summary>
	private void UpdateStartServer()
	{
		// Waits for the loader to be idle before sending, then drops the list's pending load
		// tasks.
		if (!BaseLoader.IsBusy)
		{
			mGGList.ClearLoadTask();

			// 育成済みの素材が含まれていれば確認する.
			for (int i = 0; i < mSelectMatList.Count; ++i)
			{
				// 育成済み素材なら.
				if (mSelectMatList[i].Rank >= 3 || mSelectMatList[i].Rank > OriginData.Robots[mSelectMatList[i].RID].RankMin || mSelectMatList[i].Exp > 0)
				{
					// 確認メッセージ.
					mState = STATE.DIALOG;
					// Yes sends the request. No returns to READY with the selection intact. Until
					// one is chosen, the state stays DIALOG.
					MessageBox.PlayYesNo(OriginData.SysTexts["ROBOMERGE_WARNING"], () =>
					{
						ConnectServer(() =>
						{
							mState = STATE.MERGE_FADE;
							Garrimex.Fade.Out(0.3f);
						});
					},
					() =>
					{
						mState = STATE.READY;
					});
					return;
				}
			}

			// NONE runs no handler, so nothing advances until the reply callback sets MERGE_FADE.
			mState = STATE.NONE;
			ConnectServer(() =>
			{
				mState = STATE.MERGE_FADE;
				Garrimex.Fade.Out(0.3f);
			});
		}
	}
	private void ConnectServer(Action _cb)
	{
		// With no base or no materials, nothing is queued and _cb is not called.
		if (mBaseRobot != null && mSelectMatList != null && mSelectMatList.Count > 0)
		{
			// ロボット強化レスポンスを受け取るまでボタンタップ不可.
			MainMenu.EnableTap = false;

			// 素材ロボットDUIDリスト取得.
			int[] matDUIDs = new int[mSelectMatList.Count];
			for (int i = 0; i < mSelectMatList.Count; ++i)
			{
				matDUIDs[i] = mSelectMatList[i].DUID;
			}

			// ロボットマージを実行.
			mMatNum = mSelectMatList.Count;
			BaseAPI.AddQueue(() =>
			{
				// The reply callback stores the server's exp, level, HP, success and skill levels
				// on the base robot and in the AFTER slots, then removes the materials locally
				// before calling _cb.
				WebAPI.Robot.strength(mBaseRobot.DUID, matDUIDs, () =>
				{
					// 獲得経験値を取得.
					int exp = BaseAPI.getInt(BaseAPI.DATA.EXP);
					int lv = BaseAPI.getInt(BaseAPI.DATA.LV);
					int success = BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
					int hp = BaseAPI.getInt(BaseAPI.DATA.HP);
					int[] skillLv = new int[3];
					skillLv[0] = BaseAPI.getInt(BaseAPI.DATA.SKILL_LV1);
					skillLv[1] = BaseAPI.getInt(BaseAPI.DATA.SKILL_LV2);
					skillLv[2] = BaseAPI.getInt(BaseAPI.DATA.SKILL_LV3);

					// ギアギガを切り替える.
					mBaseRobot.Exp = exp;
					mBaseRobot.Level = lv;
					mBaseRobot.HpNow = hp;
					mExp[1] = exp;
					mLv[1] = lv;
					mHp[1] = hp;
					// The success value is stored here; UpdateMerge branches on it only after the
					// merge animation.
					mSuccess = (SUCCESS)success;
					for (int i = 0; i < 3; ++i)
					{
						// Revamp levels are written only for slots where the robot's origin data
						// has a skill.
						if (OriginData.Robots[mBaseRobot.RID].Skill[i] != "NONE")
						{
							mBaseRobot.SkillRevamp[i] = skillLv[i];
						}
					}

					// 素材ギアギガを削除.
					for (int i = 0; i < mSelectMatList.Count; ++i)
					{
						// The materials are deleted from the local robot store by DUID, then both
						// selection lists are emptied.
						UserData.Robots.Delete(mSelectMatList[i].DUID);
					}
					mSelectMatList.Clear();
					mSelectMatListBuf.Clear();

					// 通信コールバック.
					if (_cb != null) _cb();
				});
			});
			// Called right after queueing, not inside the reply.
			MainMenu.CheckNotice();
		}
	}

	/// <summary>
	/// Update処理/合成開始.
	/// </summary>
	private void UpdateMergeFade()
	{
		// Waits for the fade-out started by the reply callback to finish, then fades back in on
		// the merge animation.
		if (!Garrimex.Fade.Check())
		{
			Garrimex.Fade.In(0.3f);
			mState = STATE.MERGE;

			// ボタン類を切る.
			mAe[(int)AE.READY].Stop();
			mAe[(int)AE.TOP].Stop();

			// スキップ設定ならAEを早送り.
			if (UserData.Option.PowerUpSkip)
			{
				// With the skip option on, Play receives EFFECT_END_FRAME for both arguments
				// instead of playing from the start.
				mAe[(int)AE.MERGE].Play(EFFECT_END_FRAME, EFFECT_END_FRAME);
			}
			else
			{
				mAe[(int)AE.MERGE].Play();
			}
			mAe[(int)AE.MERGE].Loop = false;
			mBackBlack = true;
			// Must follow ConnectServer's reply, because it reads mMatNum set there.
			SetInfoToMergeAe();

			// カメラ調整.
			if (mGGUpCamera != null) mGGUpCamera.SetActive(false);
			if (mGGFrontCamera != null)
			{
				mGGFrontCamera.SetActive(true);
				// The front camera goes to the Icon-based position that WaitMakeGGModel computed.
				mGGFrontCamera.transform.localPosition = mFrontCameraAnimePos;
			}
			// フッターを非表示.
			MainMenu.Enable = false;
			SePlayer.Play("Se/sysse0055", 128, 1.0f, false);
		}
	}

	/// <summary>
	/// Update処理/合成中.
	/// </summary>
	private void UpdateMerge()
	{
		// Releasing a touch skips the rest of the merge animation. The success branch depends on
		// the server's mSuccess.
		if (Garrimex.Touch.End() || mAe[(int)AE.MERGE].EndFrame)
		{
			if (mSuccess == SUCCESS.NORMAL)
			{
				mState = STATE.SUCCESS_NURMAL;
				mAe[(int)AE.SUCCESS_NURMAL].Play();
			}
			else
			{
				mState = STATE.SUCCESS_GREAT;
				mAe[(int)AE.SUCCESS_GREAT].Play();
			}
		}
	}

	/// <summary>
	/// Update処理/通常成功演出.
	/// </summary>
	private void UpdateSuccessNormal()
	{
		if (mAe[(int)AE.SUCCESS_NURMAL].EndFrame || Garrimex.Touch.End())
		{
			mState = STATE.RESULT;
			mAe[(int)AE.SUCCESS_NURMAL].Stop();
			mAe[(int)AE.MERGE].Stop();

			// When skipped by touch, the result starts at its "Loop" marker instead of the
			// beginning.
			if (Garrimex.Touch.End())
			{
				mAe[(int)AE.RESULT].Play("Loop");
			}
			else
			{
				mAe[(int)AE.RESULT].Play();
			}
			mAe[(int)AE.RESULT].Loop = false;
			// Must run before mSkillUp is read just below, because it recomputes mSkillUp.
			SetInfoToResultAe();

			if (mSkillUp)
			{
				mAe[(int)AE.SKILL_UP].Play();
				mAe[(int)AE.SKILL_UP].Loop = false;
			}
		}
	}

	/// <summary>
	/// Update処理/大成功演出.
	/// </summary>
	private void UpdateSuccessGreat()
	{
		// Same flow as UpdateSuccessNormal, for the great-success animation.
		if (Garrimex.Touch.End() || mAe[(int)AE.SUCCESS_GREAT].EndFrame)
		{
			mState = STATE.RESULT;
			mAe[(int)AE.SUCCESS_GREAT].Stop();
			mAe[(int)AE.MERGE].Stop();

			if (Garrimex.Touch.End())
			{
				mAe[(int)AE.RESULT].Play("Loop");
			}
			else
			{
				mAe[(int)AE.RESULT].Play();
			}
			mAe[(int)AE.RESULT].Loop = false;
			SetInfoToResultAe();

			if (mSkillUp)
			{
				mAe[(int)AE.SKILL_UP].Play();
				mAe[(int)AE.SKILL_UP].Loop = false;
			}
		}
	}

	/// <summary>
	/// Update処理/結果.
	/// </summary>
	private void UpdateResult()
	{
		// Ratio of the current frame to the Loop marker's end frame, multiplied by 16384 and cast
		// to short before Sin. For example, frame 30 of a 60-frame marker gives 8192.
		float animeRate = Garrimex.Math.Sin((short)(16384f *
			((float)mAe[(int)AE.RESULT].Frame / (float)mAe[(int)AE.RESULT].GetMarkerData("Loop").EndFrame)));
		// Only the x position moves, by animeRate times -0.3 from the Icon-based position.
		mGGFrontCamera.transform.localPosition = new Vector3(
			mFrontCameraAnimePos.x + animeRate * -0.3f,
			mFrontCameraAnimePos.y,
			mFrontCameraAnimePos.z);

		// The first tap before the end jumps to the "Loop" marker. A tap after the animation has
		// ended fades out to READY.
		if (Garrimex.Touch.End())
		{
			if (!mAe[(int)AE.RESULT].EndFrame)
			{
				mAe[(int)AE.RESULT].Play("Loop");
			}
			else
			{
				mState = STATE.RESULT_FADE;
				Garrimex.Fade.Out(0.3f);
			}
		}
	}

	/// <summary>
	/// Update処理/結果終了.
	/// </summary>
	private void UpdateResultFade()
	{
		if (!Garrimex.Fade.Check())
		{
			// Clears any return pressed during the result so READY does not act on it.
			mTapReturn = false;
			mState = STATE.READY;
			Garrimex.Fade.In(0.3f);

			mAe[(int)AE.MERGE].Stop();
			mAe[(int)AE.RESULT].Stop();
			mAe[(int)AE.SKILL_UP].Stop();

			mBackBlack = false;
			mAe[(int)AE.READY].Play();
			// Redraws READY from the updated base robot with an empty material list.
			SetInfoToReadyAe();

			// カメラ調整.
			if (mGGFrontCamera != null) mGGFrontCamera.SetActive(false);
			if (mGGUpCamera != null) mGGUpCamera.SetActive(true);

			// Undoes the tap lock set in ConnectServer and the footer hiding in UpdateMergeFade.
			MainMenu.EnableTap = true;
			MainMenu.Enable = true;
		}
	}

	/// <summary>
	/// GGモデルをベースロボットでリセットする関数.
	/// </summary>
	private void CreateGGModel()
	{
		// The model is named with its RID in WaitMakeGGModel. If the base robot has the same RID,
		// the existing model is only reshown and its animation restarted.
		if (mGGModel != null && mBaseRobot != null && mGGModel.name == mBaseRobot.RID)
		{
			mGGModel.SetActive(true);
			mGGModel.GetComponent<Animator>().Play("MOVE_SS");
		}
		else
		{
			// ステータスに表示していたモデルを破棄に向かわせる.
			if (mGGStatus != null)
			{
				// Refreshes DontClearRID to the first unit of team 0 and the new base before the
				// old model is released.
				mGGStatus.DontClearRID.Clear();
				if (UserData.Teams[0].Unit[0].Robot != null)
				{
					mGGStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
				}
				if (mBaseRobot != null)
				{
					mGGStatus.DontClearRID.Add(mBaseRobot.RID);
				}
			}

			mTransRoot = null;

			if (mGGModelParent != null)
			{
				// The up camera keeps its world position but is detached from the model, so it
				// survives the destroy. Its angle is reset.
				Vector3 pos = mGGUpCamera.transform.position;
				mGGUpCamera.transform.SetParent(mGGModelParent.transform);
				mGGUpCamera.transform.position = pos;
				mGGUpCamera.transform.eulerAngles = this.GG_UP_CAMERA_ANGLE;
				mGGFrontCamera.transform.SetParent(mGGModelParent.transform);
			}

			// Unity destroys the object at the end of the frame. DestroyGGModel polls until the
			// reference compares equal to null before loading the new model.
			UnityEngine.Object.Destroy(mGGModel);
			// When mBaseRobot is null (return from READY), the chain stops at DestroyGGModel and
			// no new model is loaded.
			mGGModelFunc = () =>
			{
				DestroyGGModel();
			};
		}
	}

	private void DestroyGGModel()
	{
		if (mGGModel == null)
		{
			// Runs once the old model is gone. The step ends with no base RID; otherwise it starts
			// the model and motion loads and moves on to WaitMakeGGModel.
			Garrimex.Memory.Clear();

			if (mBaseRobot == null|| string.IsNullOrEmpty(mBaseRobot.RID))
			{
				mGGModelFunc = null;
			}
			else
			{
				mGGModelFunc = () =>
				{
					WaitMakeGGModel();
				};
				mModelReady = false;
				mMotionReady = false;
				BaseLoader.EnableGauge = false;
				// The two loads complete independently, and each callback sets only its own flag.
				Loader.Model.CreateInsertAsync(OriginData.RobotsToModelPath(mBaseRobot.RID), (model) => { mModelReady = true; }, true, true);
				Loader.Motion.CreateInsertAsync(OriginData.GetRobotMotionPath(mBaseRobot.ContolollerType), (motion) => { mMotionReady = true; }, true, true);
			}
		}
	}

	private void WaitMakeGGModel()
	{
		// Polled every frame until both loads have reported completion.
		if (mModelReady && mMotionReady)
		{
			mGGModel = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(mBaseRobot.RID));
			// Naming by RID is what CreateGGModel's reuse check compares against.
			mGGModel.name = mBaseRobot.RID;
			mGGModel.transform.SetParent(mGGModelParent.transform);
			mGGModel.transform.localPosition = Vector3.zero;
			mGGModel.transform.localEulerAngles = GG_MODEL_ANGLE;
			mGGModel.transform.localScale = Vector3.one;
			mGGModel.SetActive(true);

			// Puts every child on the "PowerUpGGModel" layer.
			Dalrenex.Utility.SetLayerAll(mGGModel, LayerMask.NameToLayer("PowerUpGGModel"));
			Animator anim = mGGModel.GetComponent<Animator>();
			anim.runtimeAnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(mBaseRobot.ContolollerType));
			anim.Play("MOVE_SS");

			// Root is the transform the cameras follow; Icon supplies their offset. Without both,
			// the cameras are left where they are and a warning is logged.
			mTransRoot = Dalrenex.Utility.FindChild(mGGModel.transform, a => a.name == "Root");

			Transform transIcon = Dalrenex.Utility.FindChild(mGGModel.transform, a => a.name.ToString() == "Icon");

			if (mTransRoot != null && transIcon != null)
			{
				// Front camera local position = Icon local position + base position. For example,
				// Icon (0, 1.2, 0) plus base (0, 0, -2) gives (0, 1.2, -2).
				mGGFrontCamera.transform.SetParent(mTransRoot);
				mFrontCameraAnimePos = transIcon.localPosition;
				mFrontCameraAnimePos += mFrontCameraBasePos;
				mGGFrontCamera.transform.localPosition = mFrontCameraAnimePos;
				mGGFrontCamera.transform.localEulerAngles = mFrontCameraBaseAngle;

				mGGUpCamera.transform.SetParent(mTransRoot);
				// The Icon's local position plus GG_UP_CAMERA_POS is assigned as a world position.
				Vector3 worldIconPos = transIcon.localPosition;
				worldIconPos += this.GG_UP_CAMERA_POS;
				mGGUpCamera.transform.position = worldIconPos;
				mGGUpCamera.transform.eulerAngles = GG_UP_CAMERA_ANGLE;
			}
			else
			{
				Debug.LogWarning("GameObject [Icon] has not be found.");
			}

			if (mGGFrontCamera != null) mGGFrontCamera.SetActive(false);

			// Hands over to WaitPlayGGAnimation, which lets the up camera follow Root for a few
			// frames.
			mGGModelFunc = () =>
			{
				WaitPlayGGAnimation();
			};
		}
	}

	private void WaitPlayGGAnimation()
	{
		// After WAIT_MOTION_FRAME (5) calls, the up camera is detached from Root at its current
		// world position. The chain then ends, and mHoldCount is reset for TurnGGModel.
		mHoldCount++;
		if (mHoldCount >= WAIT_MOTION_FRAME && mTransRoot != null)
		{
			Vector3 pos = mGGUpCamera.transform.position;
			mGGUpCamera.transform.SetParent(mGGModelParent.transform);
			mGGUpCamera.transform.position = pos;
			mGGUpCamera.transform.eulerAngles = GG_UP_CAMERA_ANGLE;

			mGGModelFunc = null;
			mHoldCount = 0;
		}
	}

	/// <summary>
	/// GGを回転する関数.
	/// </summary>
	/// <param name="_waitFrame">フリック扱いするまでのフレーム数.</param>
	private void TurnGGModel(uint _waitFrame)
	{
		// Rotation ends as soon as the touch is released or the model is missing, and all rotation
		// state is reset.
		if (mGGModel == null || !Garrimex.Touch.Push())
		{
			mGGModelFunc = null;
			mHoldCount = 0;
			mGGTurn = false;
		}
		else
		{
			// With _waitFrame 0, the first held frame only raises mHoldCount from 0 to 1. On the
			// second frame, 1 > 0 and turning begins.
			if (mHoldCount > _waitFrame && !mGGTurn)
			{
				mHoldCount = 0;
				mGGTurn = true;
			}

			if (mGGTurn)
			{
				Vector3 angle = mGGModel.transform.eulerAngles;
				// The yaw changes by DeltaX times -0.2. For example, DeltaX 10 turns the model -2
				// degrees.
				angle.y += Garrimex.Touch.DeltaX() * GG_TURN_RATE;
				mGGModel.transform.eulerAngles = angle;
			}
			else
			{
				mHoldCount++;
			}
		}
	}

	/// <summary>
	/// アニメに文字情報をセットする関数.
	/// </summary>
	private void SetInfoToReadyAe()
	{
		// Both null checks return before any field is written, leaving the READY animation as it
		// was.
		if (mBaseRobot == null)
		{
			Debug.LogWarning("本来ここには来ないはず");
			return;
		}
		if (mSelectMatList == null)
		{
			Debug.LogWarning("本来ここには来ないはず");
			return;
		}

		Garrimex.AePlayer ae = mAe[(int)AE.READY];

		// 説明文.
		if (mSelectMatList.Count > 0)
		{
			ae["HintFont"].String = OriginData.SysTexts["HINT_ROBOMERGE_TOP_READY"];
		}
		else
		{
			ae["HintFont"].String = OriginData.SysTexts["HINT_ROBOMERGE_TOP_ONLYBASE"];
		}

		// GG情報.
		string uniqueName = (mBaseRobot.User != "NONE") ? mBaseRobot.User : string.Empty;
		ae["GGName"].String = mBaseRobot.Name;
		ae["GGNumber"].String = mBaseRobot.ModelNo;
		ae["OnlyGGName"].String = uniqueName;
		ae["LvFont"] = (mBaseRobot.IsLevelMax ? mAtlas["FontLv2"] : mAtlas["FontLv1"]);
		ae["Lv"].String = mBaseRobot.Level.ToString();
		ae["Lv"].Color = (mBaseRobot.IsLevelMax ? Color.red : Color.white);
		ae["Exp"].String = mBaseRobot.Exp.ToString();
		ae["Hp"].String = mBaseRobot.HpMax.ToString();
		ae["Armor"].String = mBaseRobot.Armor.ToString();
		ae["Fuel"].String = mBaseRobot.Consumption.ToString();
		ae["Thruster"].String = mBaseRobot.Thruster.ToString();
		// Wraps the layer's texture in a mirrored gauge sized by name length: 0.04 + len/20 ×
		// 0.96. For example, 10 characters give 0.52 and 20 give 1.0.
		ae["SozaiOnlyGGName"] = new AeLayerGaugeMirror(((Garrimex.AeLayerAtlas)ae["SozaiOnlyGGName"]).Tex);
		((AeLayerGaugeMirror)ae["SozaiOnlyGGName"]).Rate = 0.04f + ((float)uniqueName.Length / 20.0f) * 0.96f;
		ae["OnlyGGName"].Visible = (mBaseRobot.User != "NONE");
		ae["SozaiOnlyGGName"].Visible = (mBaseRobot.User != "NONE");

		// スキル情報.
		for (int i = 0; i < 3; ++i)
		{
			string skill = OriginData.Robots[mBaseRobot.RID].Skill[i];
			int skillLv = OriginData.Robots[mBaseRobot.RID].Skill_getlv[i];
			string getLv = ((skillLv / 10) > 0) ? skillLv.ToString() : "　" + skillLv;
			// Three cases per slot: no skill (all hidden), not yet unlocked at the current level
			// (grey name plus unlock level), or unlocked (gauge with one pip per revamp level,
			// 1..4).
			if (skill == "NONE")
			{
				ae["Skill" + (1 + i)].Visible = false;
				ae["SkillOpen" + (1 + i)].Visible = false;
				ae["SkillGaugeFont" + (1 + i)].Visible = false;
				ae["SkillGauge" + (1 + i)].Visible = false;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = false;
			}
			// スキル未開放.
			else if (mBaseRobot.Level < skillLv)
			{
				ae["Skill" + (1 + i)].Visible = true;
				ae["Skill" + (1 + i)].String = OriginData.RobotSkills[skill].Name;
				ae["Skill" + (1 + i)].Color = Color.gray;
				ae["SkillOpen" + (1 + i)].Visible = true;
				ae["SkillOpen" + (1 + i)].String = string.Format(OriginData.SysTexts["ROBOT_STATUS_SKILL_LEVEL"], getLv);
				ae["SkillGaugeFont" + (1 + i)].Visible = false;
				ae["SkillGauge" + (1 + i)].Visible = false;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = false;
			}
			else
			{
				ae["Skill" + (1 + i)].Visible = true;
				ae["Skill" + (1 + i)].String = OriginData.RobotSkills[skill].Name;
				ae["Skill" + (1 + i)].Color = Color.white;
				ae["SkillOpen" + (1 + i)].Visible = false;
				ae["SkillGaugeFont" + (1 + i)].Visible = true;
				ae["SkillGauge" + (1 + i)].Visible = true;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = (j <= mBaseRobot.SkillRevamp[i]);
			}

		}


		// 選択数情報.
		ae["SelectNum"].String = mSelectMatList.Count + "/" + SELECT_MAT_MAX;
		// The counter color changes once the count reaches SELECT_MAT_MAX.
		if (mSelectMatList.Count >= SELECT_MAT_MAX) ae["SelectNum"].Color = new Garrimex.ColorEx(0xFF0000FF);
		else ae["SelectNum"].Color = new Garrimex.ColorEx(0xFFFFFFFF);

		// All cells are stopped first, so slots beyond the current material count stay hidden.
		for (int i = 0; i < mAeSelectMatCell.Length; ++i)
		{
			mAeSelectMatCell[i].Stop();
		}
		// Sorts the committed list in place by SortId, then DUID. Cell order and the DUID order
		// sent by ConnectServer follow this sort.
		mSelectMatList.Sort((a, b) =>
		{
			if (OriginData.Robots[a.RID].SortId == OriginData.Robots[b.RID].SortId) return a.DUID - b.DUID;
			return OriginData.Robots[a.RID].SortId - OriginData.Robots[b.RID].SortId;
		});
		int bonusValue = 0;
		int notLvMax = 0;
		// Counts skill slots that have a skill and a revamp below 4. The bonus is shown only if at
		// least one exists.
		for (int i = 0; i < 3; i++)
		{
			if (mBaseRobot.GetSkill(i) != "NONE" && mBaseRobot.SkillRevamp[i] < 4)
			{
				notLvMax++;
			}
		}
		if(notLvMax >0)
		{
			if(OriginData.Robots[mBaseRobot.RID].Gettype == 0)
			{
				// sum starts at 1, so it stays 1 only when every revamp is 0. For example, revamps
				// 0, 0, 0 give 100, and 0, 1, 0 give sum 2 and therefore 80. A Gettype other than
				// 0 always gives 20.
				int sum = 1;
				for(int i = 0;i<3;i++)
				{
					sum += mBaseRobot.SkillRevamp[i];
				}
				if(sum == 1)
				{
					bonusValue = 100;
				}
				else
				{
					bonusValue = 80;
				}
			}
			else
			{
				bonusValue = 20;
			}
		}
		else
		{
			bonusValue = 0;
		}
		// One cell per committed material. The selection code caps the list at 8, matching the
		// cell array.
		for (int i = 0; i < mSelectMatList.Count; ++i)
		{
			Garrimex.AePlayer aeCell = mAeSelectMatCell[i];
			CommonCellUtils.GGCell_Setup(mSelectMatList[i], aeCell, mAtlasList);

			// 習得ボーナス.
			if (mSelectMatList[i].RID == mBaseRobot.RID && bonusValue > 0)
			{
				aeCell["SkillDetail"].Visible = true;
				aeCell["SkillDetail"].String = string.Format(OriginData.SysTexts["ROBOMERGE_REVAMP"], bonusValue);
				aeCell["SkillBase"].Visible = true;
			}
			else
			{
				aeCell["SkillDetail"].Visible = false;
				aeCell["SkillDetail"].String = string.Empty;
				aeCell["SkillBase"].Visible = false;
			}

			aeCell.Play();
		}

		// 計算情報.
		// 獲得経験値によるレベルアップ処理や、レベルアップ時の体力上昇などを計算しておく.
		int getExp = 0;
		// Preview exp is the sum of GameCalc.RobotMergeExp for each material. The server reply
		// later replaces these AFTER values.
		for (int i = 0; i < mSelectMatList.Count; ++i)
		{
			getExp += GameCalc.RobotMergeExp(mBaseRobot, mSelectMatList[i]);
		}
		// Snapshots the base before the merge. SetInfoToResultAe compares the post-merge state
		// with these values.
		for (int i = 0; i < 3; ++i)
		{
			mSkill[i] = mBaseRobot.GetSkill(i);
			mSkillRevamp[i] = mBaseRobot.SkillRevamp[i];
		}
		mExp[0] = mBaseRobot.Exp;
		mLv[0] = mBaseRobot.Level;
		mHp[0] = mBaseRobot.HpNow;

		// 表示されている情報.
		mExp[1] = mBaseRobot.Exp + getExp;
		mLv[1] = OriginData.ExpRobots.GetLevel(mExp[1]);
		// Clamps the preview to the rank's level cap. For example, with cap 30, a gain that would
		// pass level 30 is cut to ExpRobots[30] minus the current exp.
		if (mLv[1] >= OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap)
		{
			mLv[1] = OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap;
			mExp[1] = OriginData.ExpRobots[mLv[1]];
			getExp = mExp[1] - mBaseRobot.Exp;
		}
		// mHp[0] is set to the current HP plus the projected increase in max HP.
		mHp[0] = mBaseRobot.HpNow + HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Hp_lv99, OriginData.Robots[mBaseRobot.RID].Hp_lv1, mLv[1]) - mBaseRobot.HpMax;
		int[] plus = new int[(int)PARAM.Length];
		plus[(int)PARAM.LV] = mLv[1] - mLv[0];
		plus[(int)PARAM.HP] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Hp_lv99, OriginData.Robots[mBaseRobot.RID].Hp_lv1, mLv[1]) - mBaseRobot.HpMax;
		// Fuel gain is always 0, so FuelPlus stays empty.
		plus[(int)PARAM.FUEL] = 0;
		plus[(int)PARAM.ARMOR] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Armor_lv99, OriginData.Robots[mBaseRobot.RID].Armor_lv1, mLv[1]) - mBaseRobot.Armor;
		plus[(int)PARAM.THRUSTER] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Thruster_lv99, OriginData.Robots[mBaseRobot.RID].Thruster_lv1, mLv[1]) - mBaseRobot.Thruster;


		// レベル情報.
		ae["LvMaxAlert"].Visible = (mLv[1] >= OriginData.RobotsLevelCaps[mBaseRobot.Rank].LevelCap && !mBaseRobot.IsLevelMax);
		ae["LvPlus"].String = (plus[(int)PARAM.LV] <= 0) ? string.Empty : ("+" + plus[(int)PARAM.LV]);
		ae["ExpPlus"].String = (getExp <= 0) ? string.Empty : "+" + getExp;
		ae["HpPlus"].String = (plus[(int)PARAM.HP] <= 0) ? string.Empty : ("+" + plus[(int)PARAM.HP]);
		ae["ArmorPlus"].String = (plus[(int)PARAM.ARMOR] <= 0) ? string.Empty : ("+" + plus[(int)PARAM.ARMOR]);
		ae["FuelPlus"].String = (plus[(int)PARAM.FUEL] <= 0) ? string.Empty : ("+" + plus[(int)PARAM.FUEL]);
		ae["ThrusterPlus"].String = (plus[(int)PARAM.THRUSTER] <= 0) ? string.Empty : ("+" + plus[(int)PARAM.THRUSTER]);

		// 合成ボタン切り替え.
		if (mSelectMatList.Count <= 0)
		{
			ae["MergeBtnFont"] = mAtlas["MergeBtnFont2"];
			ae["MergeBtn1"] = mAtlas["RankUpBtn1_2"];
			ae["MergeBtn2"] = mAtlas["RankUpBtn2_2"];
			ae["MergeBtn3"] = mAtlas["RankUpBtn1_2"];
		}
		else
		{
			ae["MergeBtnFont"] = mAtlas["MergeBtnFont1"];
			ae["MergeBtn1"] = mAtlas["RankUpBtn1_1"];
			ae["MergeBtn2"] = mAtlas["RankUpBtn2_1"];
			ae["MergeBtn3"] = mAtlas["RankUpBtn1_1"];
		}
	}

	/// <summary>
	/// AEに情報をセットする.
	/// </summary>
	private void SetInfoToMergeAe()
	{
		if (mMatNum >= 0)
		{
			// Ten circle groups exist. Group i (01..10) is shown when i < mMatNum; for example, 3
			// materials show 01 to 03.
			for (int i = 0; i < 10; ++i)
			{
				mAe[(int)AE.MERGE]["Circle02_" + (i + 1).ToString("00") + "BR"].Visible = (i < mMatNum) ? true : false;
				mAe[(int)AE.MERGE]["Circle02_" + (i + 1).ToString("00") + "TR"].Visible = (i < mMatNum) ? true : false;
				mAe[(int)AE.MERGE]["Circle02_" + (i + 1).ToString("00") + "BL"].Visible = (i < mMatNum) ? true : false;
				mAe[(int)AE.MERGE]["Circle02_" + (i + 1).ToString("00") + "TL"].Visible = (i < mMatNum) ? true : false;
			}
		}
	}

	/// <summary>
	/// AEに結果を入れる.
	/// </summary>
	private void SetInfoToResultAe()
	{
		Garrimex.AePlayer ae = mAe[(int)AE.RESULT];

		// ギアギガ情報.
		ae["RobotType"] = mAtlasRobotIcon[OriginData.RobotTypeData.Dic[mBaseRobot.RobotType].IconPath];
		string uniqueName = (mBaseRobot.User != "NONE") ? mBaseRobot.User : string.Empty;
		ae["GGNumber"].String = mBaseRobot.ModelNo;
		ae["OnlyGGName"].String = uniqueName;
		ae["GGName"].String = mBaseRobot.Name;
		ae["SozaiOnlyGGName"] = new AeLayerGaugeMirror(((Garrimex.AeLayerAtlas)ae["SozaiOnlyGGName"]).Tex);
		((AeLayerGaugeMirror)ae["SozaiOnlyGGName"]).Rate = 0.04f + ((float)uniqueName.Length / 20.0f) * 0.96f;
		ae["OnlyGGName"].Visible = (mBaseRobot.User != "NONE");
		ae["SozaiOnlyGGName"].Visible = (mBaseRobot.User != "NONE");
		// Stars 1..8: hidden above RankMax, Star1 above the current rank, Star3 above RankMin up
		// to the current rank, Star2 up to RankMin. For example, RankMin 2, Rank 4, RankMax 5
		// gives 1-2 Star2, 3-4 Star3, 5 Star1 and 6-8 hidden.
		for (int i = 1; i <= 8; ++i)
		{
			ae["Rank" + i].Visible = true;
			if (OriginData.Robots[mBaseRobot.RID].RankMax < i)
			{
				ae["Rank" + i].Visible = false;
			}
			else if (mBaseRobot.Rank < i)
			{
				ae["Rank" + i] = mAtlas["ListRarityStar1"];
			}
			else if (OriginData.Robots[mBaseRobot.RID].RankMin < i)
			{
				ae["Rank" + i] = mAtlas["ListRarityStar3"];
			}
			else
			{
				ae["Rank" + i] = mAtlas["ListRarityStar2"];
			}
		}

		// スキル情報.
		mSkillUp = false;
		for (int i = 0; i < 3; ++i)
		{
			string skill = OriginData.Robots[mBaseRobot.RID].Skill[i];
			int skillLv = OriginData.Robots[mBaseRobot.RID].Skill_getlv[i];
			string nextLv = ((skillLv / 10) > 0) ? skillLv.ToString() : "　" + skillLv;
			// スキルを持たない.
			if (skill == "NONE")
			{
				ae["ReleaseSkill" + (1 + i)].Visible = false;
				ae["NewSkill" + (1 + i)].String = string.Empty;
				ae["Skill" + (1 + i)].String = string.Empty;
				ae["Skill" + (1 + i)].Color = Color.white;
				ae["SkillOpen" + (1 + i)].Visible = false;
				ae["SkillGaugeFont" + (1 + i)].Visible = false;
				ae["SkillGauge" + (1 + i)].Visible = false;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = false;
			}
			// 未習得.
			else if (mBaseRobot.Level < skillLv)
			{
				ae["ReleaseSkill" + (1 + i)].Visible = false;
				ae["NewSkill" + (1 + i)].String = string.Empty;
				ae["Skill" + (1 + i)].String = OriginData.RobotSkills[skill].Name;
				ae["Skill" + (1 + i)].Color = Color.gray;
				ae["SkillOpen" + (1 + i)].Visible = true;
				ae["SkillOpen" + (1 + i)].String = string.Format(OriginData.SysTexts["ROBOT_STATUS_SKILL_LEVEL"], nextLv);
				ae["SkillGaugeFont" + (1 + i)].Visible = false;
				ae["SkillGauge" + (1 + i)].Visible = false;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = false;
			}
			// スキル習得直後.
			else if (skill != mSkill[i])
			{
				ae["ReleaseSkill" + (1 + i)].Visible = true;
				ae["NewSkill" + (1 + i)].String = OriginData.RobotSkills[skill].Name;
				ae["Skill" + (1 + i)].String = string.Empty;
				ae["Skill" + (1 + i)].Color = Color.white;
				ae["SkillOpen" + (1 + i)].Visible = false;
				ae["SkillGaugeFont" + (1 + i)].Visible = true;
				ae["SkillGauge" + (1 + i)].Visible = true;
				for (int j = 1; j <= 4; ++j) ae["SkillGauge" + (1 + i) + "_" + j].Visible = (j <= mBaseRobot.SkillRevamp[i]);
			}
			// 習得済み.
			else
			{
				ae["ReleaseSkill" + (1 + i)].Visible = false;
				ae["NewSkill" + (1 + i)].String = string.Empty;
				ae["Skill" + (1 + i)].String = OriginData.RobotSkills[skill].Name;
				ae["Skill" + (1 + i)].Color = Color.white;
				ae["SkillOpen" + (1 + i)].Visible = false;
				ae["SkillGaugeFont" + (1 + i)].Visible = true;
				ae["SkillGauge" + (1 + i)].Visible = true;
				for (int j = 1; j <= 4; ++j)
				{
					ae["SkillGauge" + (1 + i) + "_" + j] = mAtlas["SkillRemodeling1"];
					// Only the pip equal to the new revamp level is highlighted, and only if the
					// level rose. For example, a change from 1 to 2 highlights pip 2.
					if (mSkillRevamp[i] < mBaseRobot.SkillRevamp[i] && mBaseRobot.SkillRevamp[i] == j)
					{
						ae["SkillGauge" + (1 + i) + "_" + j] = mAtlas["SkillRemodeling2"];
						mSkillUp = true;
					}
					ae["SkillGauge" + (1 + i) + "_" + j].Visible = (j <= mBaseRobot.SkillRevamp[i]);
				}
			}
		}

		// レベル情報.
		int nextExp = OriginData.ExpRobots.GetNextExp(mBaseRobot.Level);
		int prevNextExp = (mBaseRobot.Level > 1) ? OriginData.ExpRobots.GetNextExp(mBaseRobot.Level - 1) : 0;
		int nowNextExp = mBaseRobot.Exp - prevNextExp;
		ae["NextExpBar"] = new AeLayerGauge(((Garrimex.AeLayerAtlas)ae["NextExpBar"]).Tex);
		if (mBaseRobot.IsLevelMax)
		{
			ae["Exp"].String = "0";
			((AeLayerGauge)ae["NextExpBar"]).Rate = 1.0f;
		}
		else
		{
			ae["Exp"].String = (nextExp - mBaseRobot.Exp).ToString();
			((AeLayerGauge)ae["NextExpBar"]).Rate = (float)nowNextExp / (float)(nextExp - prevNextExp);
		}

		// The before values come from the BEFORE level through LvPer. Fuel uses Consumption on
		// both sides, so its gain is 0.
		int[] origin = new int[(int)PARAM.Length];
		origin[(int)PARAM.LV] = mLv[(int)PROGRESS.BEFORE];
		origin[(int)PARAM.HP] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Hp_lv99, OriginData.Robots[mBaseRobot.RID].Hp_lv1, mLv[(int)PROGRESS.BEFORE]);
		origin[(int)PARAM.ARMOR] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Armor_lv99, OriginData.Robots[mBaseRobot.RID].Armor_lv1, mLv[(int)PROGRESS.BEFORE]);
		origin[(int)PARAM.FUEL] = mBaseRobot.Consumption;
		origin[(int)PARAM.THRUSTER] = HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Thruster_lv99, OriginData.Robots[mBaseRobot.RID].Thruster_lv1, mLv[(int)PROGRESS.BEFORE]);
		int[] after = new int[(int)PARAM.Length];
		after[(int)PARAM.LV] = mBaseRobot.Level;
		after[(int)PARAM.HP] = mBaseRobot.HpMax;
		after[(int)PARAM.ARMOR] = mBaseRobot.Armor;
		after[(int)PARAM.FUEL] = mBaseRobot.Consumption;
		after[(int)PARAM.THRUSTER] = mBaseRobot.Thruster;
		int[] plus = new int[(int)PARAM.Length];
		plus[(int)PARAM.LV] = after[(int)PARAM.LV] - mLv[(int)PROGRESS.BEFORE];
		plus[(int)PARAM.HP] = after[(int)PARAM.HP] - HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Hp_lv99, OriginData.Robots[mBaseRobot.RID].Hp_lv1, mLv[(int)PROGRESS.BEFORE]);
		plus[(int)PARAM.ARMOR] = after[(int)PARAM.ARMOR] - HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Armor_lv99, OriginData.Robots[mBaseRobot.RID].Armor_lv1, mLv[(int)PROGRESS.BEFORE]);
		plus[(int)PARAM.FUEL] = 0;
		plus[(int)PARAM.THRUSTER] = after[(int)PARAM.THRUSTER] - HoldRobot.LvPer(OriginData.Robots[mBaseRobot.RID].Thruster_lv99, OriginData.Robots[mBaseRobot.RID].Thruster_lv1, mLv[(int)PROGRESS.BEFORE]);
		for (int i = 0; i < (int)PARAM.Length; i++)
		{
			ae[mParamName[i]].String = origin[i].ToString();
			ae[mParamName[i] + "Next"].String = after[i].ToString();
			ae[mParamName[i] + "Next"].Color = (plus[i] <= 0) ? new Garrimex.ColorEx(0xFFFFFFFF) : new Garrimex.ColorEx(0x1BFF86FF);
			// Each gain text and balloon is shown only when that parameter increased.
			ae[mParamName[i] + "Plus"].String = "+" + plus[i];
			ae[mParamName[i] + "Plus"].Visible = (plus[i] > 0);
			ae[mParamName[i] + "Balloon"].Visible = (plus[i] > 0);
			// Only ARMOR, FUEL and THRUSTER get a rank icon, named "StaRank" plus a two-digit rank
			// from GameCalc.RobotParameterRank.
			if (i > (int)PARAM.HP) ae[mParamName[i] + "Rank"] = mAtlas["StaRank" + GameCalc.RobotParameterRank(mParamName[i], after[i]).ToString("00")];
		}
	}
	#endregion	// Private methods
	#region Private class
	/// <summary>
	/// Animation layer that draws the texture given to its constructor after the base layer's own
	/// drawing.
	/// </summary>
	private class AeLayer : Garrimex.AeLayer
	{
		private Texture m_Tex;

		public AeLayer(Texture _tex)
		{
			m_Tex = _tex;
		}

		public override void Disp(Garrimex.AePlayer ae, ref Garrimex.AePlayer.FrameData dat)
		{
			base.Disp(ae, ref dat);
			// Draws m_Tex at pos_, the layer position filled in by the base Disp call just before.
			Garrimex.Sprite.Disp(m_Tex, ref pos_, Garrimex.Attribute.NORMAL);
		}
	}
	#endregion // Private class
}
