/*
 * Drives a paged robot catalogue screen. It loads one atlas and two Ae pages asynchronously, then
 * pairs the pages in a UISlidePage so that a slide fills the off-screen page with the next robot
 * while the other stays visible. Each page's "GG" layer shows a 3D model that a dedicated camera
 * renders into a RenderTexture; the model is built only after its model and motion data have both
 * arrived and the request is still the latest. Callers are expected to run Load, wait for
 * IsLoadComplete, set Robot and Index, then call Init and DispOn, call Main and Disp every frame,
 * and finish with DispOff and Delete.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class GearDictionary
{
	private enum AEDATA
	{
		BASE1,
		BASE2,
		MAX
	}

	private enum LOAD
	{
		ATLAS,
		AE_BASE1,
		AE_BASE2,
		Length
	}

	private enum STATE
	{
		NONE,
		MAIN,
		DIALOG,
		TURN,
		QUIT
	}

	/// <summary>
	/// Degrees of y rotation per unit of horizontal touch delta: a DeltaX of 10 turns the model by
	/// -2 degrees.
	/// </summary>
	private const float GG_TURN_RATE = -0.2f;
	private readonly Vector3 GG_MODEL_ANGLE = new Vector3(0f, -30f, 0f);

	public List<BookRobot> Robot { get; set; }
	public int Index { get; set; }
	public bool IsActive { get; private set; }
	public bool IsSetOk { get; private set; }
	public bool IsLoadComplete { get; set; }
	public bool Lock { get; set; }
	/// <summary>
	/// Reads false until Init has created the slide page.
	/// </summary>
	public bool IsSlide { get { return mSlidePage != null && mSlidePage.IsSlide; } }

	// メンバ変数
	private bool[] mRecourceLoad;
	/// <summary>
	/// Indexed by AEDATA; these two players are the alternating pages handed to UISlidePage.
	/// </summary>
	private AePlayer[] mAe;
	private STATE mState;

	private Atlas mAtlas;
	private UISlidePage mSlidePage;
	private BookRobot mPrevRobot;

	// GGの回転用
	private GameObject mGGModelParent;
	private GameObject mGGModel;
	private Camera mGGCamera;
	private bool mGGTurn;                // GGを回転させている
	private int mPageIndex;
	/// <summary>
	/// Each RobotLoadAsync call captures its own id, so callbacks from an older request see a
	/// mismatch and do nothing.
	/// </summary>
	private int mGGLoadId;               // 最新のGG読み込み番号

	/// <summary>
	/// Maps a robot's Maker string to a logo number; SetRobot hides the logo for 0, and a maker
	/// missing from these keys makes the lookup throw.
	/// </summary>
	private Dictionary<string, int> mCampanyDic;

	/// <summary>
	/// コンストラクタ
	/// </summary>
	public GearDictionary()
	{
		mCampanyDic = new Dictionary<string, int>();
		mCampanyDic.Add("UNKNOWN", 0);
		mCampanyDic.Add("ZEUS", 1);
		mCampanyDic.Add("CPI", 2);
		mCampanyDic.Add("AMATSU", 3);
	}

	/// <summary>
	/// データのロード
	/// </summary>
	public void Load()
	{
		IsLoadComplete = false;
		BaseLoader.EnableGauge = false;

		// ローダー用の配列作成
		mRecourceLoad = new bool[(int)LOAD.Length];
		mAe = new AePlayer[(int)AEDATA.MAX];

		// アトラスのロード
		Loader.Atlas.CreateInsertAsync("Atlas/SubMenu/Dictionary", (atlas) =>
		{
			mAtlas = atlas;
			// Every load callback flags its own LOAD slot and rechecks, so completion does not
			// depend on arrival order.
			mRecourceLoad[(int)LOAD.ATLAS] = true;
			LoadCheck();
		}, true, true);

		// Aeのロード
		Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryGG", "Atlas/SubMenu/Dictionary", (ap) =>
		{
			mAe[(int)AEDATA.BASE1] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE1] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryGG", "Atlas/SubMenu/Dictionary", (ap) =>
		{
			mAe[(int)AEDATA.BASE2] = ap;
			mRecourceLoad[(int)LOAD.AE_BASE2] = true;
			LoadCheck();
		});
	}

	/// <summary>
	/// ロードチェック
	/// </summary>
	private void LoadCheck()
	{
		bool check = true;
		// IsLoadComplete becomes true only when all three slots are flagged.
		for (int i = 0; i < (int)LOAD.Length; i++)
		{
			if (!mRecourceLoad[i])
			{
				check = false;
			}
		}
		IsLoadComplete = check;
	}

	/// <summary>
	/// GGのロード
	/// </summary>
	public void RobotLoadAsync(string _rid, AePlayer _ae = null)
	{
		if (_ae == null)
		{
			_ae = mSlidePage.Now;
		}

		// Blanks the GG layer so the previous robot's render is not shown while the new one loads.
		_ae["GG"] = new AeLayer();
		UnityEngine.Object.Destroy(mGGModel);
		int loadId = ++mGGLoadId;

		// ロボットモデルの読み込みが既に走ってれば一回キャンセルする
		new Task(new Task.Func(() =>
		{
			// Destroy only takes effect at frame end, so this returns early until Unity's null
			// check reports the old model gone.
			if (mGGModel != null)
			{
				return;
			}
	
			// プリロードしたものなどを片付ける
			Memory.Clear();
	
			mGGCamera.enabled = false;
	
			// With no RID the camera stays disabled and the GG layer stays empty.
			if (string.IsNullOrEmpty(_rid))
			{
				Task.ClearSelf();
				return;
			}

			// Both flags are shared by the two callbacks; whichever finishes second passes true
			// for both, e.g. model first gives (true,false) and builds nothing, then motion gives
			// (true,true).
			bool modelReady = false;
			bool motionReady = false;
	
			BaseLoader.EnableGauge = false;
			Loader.Model.CreateInsertAsync(OriginData.RobotsToModelPath(_rid, "Model/Robot/"), (model) =>
			{
				// A newer request has replaced this one, so its result is dropped.
				if (loadId != mGGLoadId)
				{
					return;
				}
				modelReady = true;
				SetUpGGModel(_rid, _ae, modelReady, motionReady);
			}, true, true);
	
			Loader.Motion.CreateInsertAsync(OriginData.GetRobotMotionPath(OriginData.Robots[_rid].ContolollerType), (motion) =>
			{
				if (loadId != mGGLoadId)
				{
					return;
				}
				motionReady = true;
				SetUpGGModel(_rid, _ae, modelReady, motionReady);
			}, true, true);
			Task.ClearSelf();
		}), Priority.USER_SCENE_MAIN);

	}

	// GGモデルのセットアップ
	private void SetUpGGModel(string _rid, AePlayer _ae, bool _modelReady, bool _motionReady)
	{
		// Builds the model, starts its motion, and points the camera at it only once both
		// resources are ready.
		if (_modelReady && _motionReady)
		{
			mGGModel = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(_rid, "Model/Robot/"));
			mGGModel.name = _rid;
			mGGModel.transform.SetParent(mGGModelParent.transform);
			mGGModel.transform.localPosition = Vector3.zero;
			mGGModel.transform.localEulerAngles = GG_MODEL_ANGLE;
			mGGModel.transform.localScale = Vector3.one;
			mGGModel.SetActive(true);
			Dalrenex.Utility.SetLayerAll(mGGModel, LayerMask.NameToLayer("StatusGGModel"));

			// アニメーション再生
			Animator animator = mGGModel.GetComponent<Animator>();
			animator.runtimeAnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(OriginData.Robots[_rid].ContolollerType));
			animator.Play("MOVE_SS");

			// カメラパラメータにモデル情報たたき込む
			mGGCamera.cullingMask = 1 << mGGModel.layer;
			Light[] lights = mGGCamera.GetComponentsInChildren<Light>();
			foreach (Light l in lights)
			{
				l.cullingMask = 1 << mGGModel.layer;
			}

			mGGCamera.enabled = true;

			// RenderTextureを貼り付ける
			RenderTexture renderTexture = new RenderTexture(540, 720, 24);
			mGGCamera.targetTexture = renderTexture;
			_ae["GG"] = (Texture)renderTexture;
		}
	}

	/// <summary>
	/// GG削除
	/// </summary>
	/// <param name="_rid">GG対象のロボットのRID</param>
	public void GearDelete(string _rid)
	{
		string modelPath = OriginData.RobotsToModelPath(_rid, "Model/Robot/");
		Loader.Model loader = Loader.Model.FindData(modelPath);
		// Clears the model and runs the shared cleanup only if the loader holds finished data for
		// this path.
		if (loader != null && loader.IsLoaded)
		{
			Loader.Model.Clear(modelPath);
			Garrimex.Graphic.Clear();
			Memory.Clear();
		}
	}	

	/// <summary>
	/// メモリ破棄
	/// </summary>
	public void Delete()
	{
		// Aeの解放
		if (mAe != null)
		{
			// AeBaseの解放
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

		// SlidePageの解放
		if (mSlidePage != null)
		{
			mSlidePage = null;
		}

		// GGModelの破棄
		if (mGGModelParent != null)
		{
			// Destroying the parent also removes the camera and any model under it.
			UnityEngine.Object.Destroy(mGGModelParent);
			mGGModelParent = null;
		}

		IsLoadComplete = false;
		Loader.Model.Clear(true);
		Loader.Motion.Clear(true);
	}

	/// <summary>
	/// 一覧データ初期化
	/// </summary>
	/// <param name="parent"></param>
	public void Init(Transform parent)
	{
		IsSetOk = true;
		mPageIndex = 0;
		// The slide page alternates between the two Ae players, so Load must have finished first.
		mSlidePage = new UISlidePage(mAe[(int)AEDATA.BASE1], mAe[(int)AEDATA.BASE2], null, 30f, 0.7f);
		
		// 左スライドボタンが押されたとき
		mSlidePage.OnSlideLeft = () =>
		{
			// Advances with wraparound: with 5 robots, Index 4 becomes 5 and then resets to 0.
			mPrevRobot = Robot[Index];
			Index++;
			if (Robot.Count == Index)
			{
				Index = 0;
			}
			mPageIndex ^= 1;

			AePlayer ae = mSlidePage.Next; //current.Pageを引っ張ってから実行しないと前の値が消える
			// The data and the model load both target the incoming page.
			SetRobot(mSlidePage.Next, Robot[Index]);
			RobotLoadAsync(Robot[Index].RID, ae);
			
			SePlayer.Play("Se/sysse0009", 128, 1.0f, false);
		};

		// 右スライドボタンが押されたとき
		mSlidePage.OnSlideRight = () =>
		{
			mPrevRobot = Robot[Index];
			// Steps back with wraparound: Index 0 becomes -1 and then resets to Robot.Count - 1.
			Index--;
			if (Index < 0)
			{
				Index = Robot.Count - 1;
			}
			mPageIndex ^= 1;

			AePlayer ae = mSlidePage.Next; //current.Pageを引っ張ってから実行しないと前の値が消える
			SetRobot(mSlidePage.Next, Robot[Index]);
			RobotLoadAsync(Robot[Index].RID, ae);
			
			SePlayer.Play("Se/sysse0009", 128, 1.0f, false);
		};

		// スライド終了時
		mSlidePage.OnSlideEnd = () => 
		{
			// Nothing to release before the first slide. Otherwise the GG layer on Next is
			// blanked, and the previous model is freed only if a different robot is now shown.
			if (mPrevRobot != null)
			{
				mSlidePage.Next["GG"] = new AeLayer();
				if (mPrevRobot.RID != Robot[Index].RID)
				{
					GearDelete(mPrevRobot.RID);
				}
				Garrimex.Graphic.Clear();
				Memory.Clear();
			}
		};

		// 初回KEYおせちゃう
		if (Robot != null && Robot[Index] != null)
		{
			RobotLoadAsync(Robot[Index].RID, mAe[(int)AEDATA.BASE1]);
		}

		// GG一時表示用のキャラモデル
		mGGModelParent = new GameObject("3DGGModel");
		mGGModel = null;

		GameObject camera = UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("PkgPrefab/GGStatusCamera/Camera")) as GameObject;
		camera.name = "Camera";
		camera.transform.SetParent(mGGModelParent.transform);
		mGGCamera = camera.GetComponent<Camera>();

		// The camera renders into this target until SetUpGGModel gives it a new one.
		RenderTexture renderTexture = new RenderTexture(540, 720, 24);
		mGGCamera.targetTexture = renderTexture;

		mGGTurn = false;

	}

	// ロボットデータを読み込んで表示
	private void SetRobot(AePlayer _ae, BookRobot _robot)
	{
		DataRobot robot = OriginData.Robots[_robot.RID];

		_ae["ModelNo"].String = robot.ModelNo;
		_ae["Name"].String = robot.Name;

		// カスタマイズしてたら載せる
		if (robot.User != null && robot.User != "NONE")
		{
			_ae["Custom"].String = robot.User;
		}
		else
		{
			_ae["Custom"].String = string.Empty;
		}

		// レアリティ表示
		for (int i = 1; i <= 8; i++)
		{
			_ae["Rank" + i].Visible = true;
			if (OriginData.Robots[_robot.RID].RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else if (OriginData.Robots[_robot.RID].RankMin < i)
			{
				_ae["Rank" + i] = mAtlas["ListRarityStar1"];
			}
			else
			{
				_ae["Rank" + i] = mAtlas["ListRarityStar2"];
			}
		}

		// カンパニーロゴ
		int campanyNo = mCampanyDic[OriginData.Robots[_robot.RID].Maker];
		if (campanyNo > 0)
		{
			_ae["CompanyLogo"].Visible = true;
			_ae["CompanyLogo"].Texture = mAtlas["CompanyLogo" + campanyNo];
		}
		else
		{
			_ae["CompanyLogo"].Visible = false;
		}

		// スキル表示
		for (int i = 0; i < 3; i++ )
		{
			string skillName = robot.Skill[i];
			int skillLevel = OriginData.Robots[_robot.RID].Skill_getlv[i];
			string levelName = (skillLevel / 10 > 0) ?
				skillLevel.ToString() :
				"　" + skillLevel;
			string skillText = string.Empty;
			// A "NONE" skill hides all five layers of that slot.
			if (skillName == "NONE")
			{
				_ae["SkillName" + (1 + i)].Visible = false;
				_ae["SkillInfo" + (1 + i)].Visible = false;
				_ae["SkillOpen" + (1 + i)].Visible = false;
				_ae["SkillLine" + (1 + i) + "_1"].Visible = false;
				_ae["SkillLine" + (1 + i) + "_2"].Visible = false;
			}
			else
			{
				DataRobotSkill skillData = OriginData.RobotSkills[skillName];
				skillText = string.Format(skillData.Text, skillData.Param1, skillData.Param2, skillData.Param3);
				_ae["SkillName" + (1 + i)].Visible = true;
				_ae["SkillName" + (1 + i)].String = OriginData.RobotSkills[skillName].Name;
				_ae["SkillInfo" + (1 + i)].Visible = true;
				_ae["SkillInfo" + (1 + i)].String = skillText;
				_ae["SkillOpen" + (1 + i)].Visible = true;
				_ae["SkillOpen" + (1 + i)].String = string.Format(OriginData.SysTexts["ROBOT_STATUS_SKILL_LEVEL"], levelName);
				_ae["SkillLine" + (1 + i) + "_1"].Visible = true;
				_ae["SkillLine" + (1 + i) + "_2"].Visible = true;
			}
		}

		// とりあえず武器なかったら見ない
		bool noWeapon = false;

		// Cloned so that moving the sub weapon into the main slot below leaves the shared robot
		// data unchanged; at least two entries are read.
		string[] weapon = (string[])OriginData.Robots[_robot.RID].FixedWeapon.Clone();
		
		// メインが無くサブがあればメインに詰める
		if (string.IsNullOrEmpty(weapon[0]) || weapon[0] == "NONE")
		{
			if (!string.IsNullOrEmpty(weapon[1]) && weapon[1] != "NONE")
			{
				weapon[0] = weapon[1];
				weapon[1] = string.Empty;
			}
		}
		
		// メイン
		if (weapon[0] != null && weapon[0] != "NONE")
		{
			// noWeapon turns true when either weapon slot is shown, and it drives the four label
			// layers below.
			noWeapon = true;
			_ae["WeaponMain"].Visible = true;
			_ae["WeaponMain"].String = weapon[0];
		}
		else
		{
			_ae["WeaponMain"].Visible = false;
		}
		// サブ
		if (weapon[1] != null && weapon[1] != "NONE")
		{
			noWeapon = true;
			_ae["WeaponSub"].Visible = true;
			_ae["WeaponSub"].String = weapon[1];
		}
		else
		{
			_ae["WeaponSub"].Visible = false;
		}
		_ae["LabelFont3"].Visible = noWeapon;
		_ae["Label3_1"].Visible = noWeapon;
		_ae["Label3_2"].Visible = noWeapon;
		_ae["Label3_3"].Visible = noWeapon;

		_ae["DetailText"].String = OriginData.Robots[_robot.RID].Text;

		// Sets bit value 4 in the BookRobot's Flag after its details are shown.
		_robot.Flag |= 4;
	}

	/// <summary>
	/// モード毎制御
	/// </summary>
	public void Main()
	{
		switch (mState)
		{
			case STATE.NONE:
				break;
			case STATE.MAIN:
				// ロック解除で待機に
				mSlidePage.Lock = Lock;
				// Forwards the external Lock before updating, so the slide page can refuse input.
				mSlidePage.Update();
				// Touches on the GG layer are ignored while a slide is running.
				if (mSlidePage.IsSlide)
				{
					break;
				}
				// A GG layer edge with a built model switches to TURN, where drags rotate the
				// model.
				if (mSlidePage.Now["GG"].Edge)
				{
					if (mGGModel != null)
					{
						mState = STATE.TURN;
					}
				}
				break;
			case STATE.TURN:
				TurnGGModel();
				break;
		}
	}

	/// <summary>
	/// GGの回転させる
	/// </summary>
	private void TurnGGModel()
	{
		// Releasing touch 0, or losing the model, returns control to MAIN.
		if (mGGModel == null || Garrimex.Touch.End(0))
		{
			mState = STATE.MAIN;
			mGGTurn = false;
			return;
		}

		if (!mGGTurn)
		{
			mGGTurn = true;
		}

		Vector3 v = mGGModel.transform.eulerAngles;
		// Only the y angle changes, by the frame's horizontal drag times GG_TURN_RATE.
		v.y += Garrimex.Touch.DeltaX(0) * GG_TURN_RATE;
		mGGModel.transform.eulerAngles = v;
	}

	/// <summary>
	/// 描画
	/// </summary>
	public void Disp()
	{
		if (mAe != null)
		{
			if (mAe[0] != null)
			{
				mAe[0].Disp();
			}
			if (mAe[1] != null)
			{
				mAe[1].Disp();
			}
		}
	}

	/// <summary>
	/// 表示開始
	/// </summary>
	public void DispOn()
	{
		TouchEffect.Se = "Se/sysse0012";
		IsActive = true;
		// Fills the current page before playing it; Robot, Index and Init must already be set.
		SetRobot(mSlidePage.Now, Robot[Index]);
		mSlidePage.Now.Play();
		mState = STATE.MAIN;
		if (mGGModel != null)
		{
			mGGModel.SetActive(true);
		}
	}

	/// <summary>
	/// 表示終了
	/// </summary>
	public void DispOff()
	{
		IsActive = false;
		// Indexes both players directly, so this needs a completed Load and must not run after
		// Delete.
		mAe[0].Stop();
		mAe[1].Stop();
		mState = STATE.NONE;
		mGGTurn = false;
		if (mGGModel != null)
		{
			mGGModel.SetActive(false);
		}
	}

}
