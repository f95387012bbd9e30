/*
 * Drives a robot status screen whose two AE players alternate as pages of a slide view. Load
 * starts four async resource loads, and IsLoadComplete turns true once all four callbacks have
 * arrived. Init then needs those resources: it builds the slide page, hooks the slide callbacks
 * and creates the model parent and render camera. DispOn, Main, Disp and DispOff run the visible
 * phase: taps change lock and squad state, and a drag on the model turns it. Robot and Index pick
 * the shown robot. Its 3D model is built once both bundles arrive and is drawn through mGGCamera
 * into the page's "GG" layer. Delete releases everything, and Load must run again before reuse.
 */
using UnityEngine;
using System.Collections.Generic;

//*****************************************************************
//ギアステータス
//*****************************************************************
public class GearStatus
{
    //AEデータの種類
    enum AEDATA
    {
        /// <summary>
        /// BASE1 and BASE2 index mAe and are the two pages UISlidePage swaps between; MAX only
        /// sizes the array.
        /// </summary>
        BASE1,
        BASE2,
        MAX
    }

    //アドレス読み込み状態
    enum LOAD
    {
        /// <summary>
        /// Each entry names one flag slot in mRecourceLoad; Length sizes the array and bounds the
        /// scan in LoadCheck.
        /// </summary>
        ATLAS_BASE,
        ATLAS_ICON,
        AE_BASE1,
        AE_BASE2,

        Length,
    }

    //内部状態
    enum STATE
    {
        /// <summary>
        /// NONE is the start value and is set again by DispOff; DispOn sets MAIN; tapping a loaded
        /// model sets TURN.
        /// </summary>
        NONE,       //何もしていない
        MAIN,       //メイン
        TURN
    }

    //GG回転率
    const float GG_TURN_RATE = -0.2f;

	/// <summary> GGの3Dモデルが設定される角度				</summary>
	private readonly Vector3 GG_MODEL_ANGLE = new Vector3(0f, -30f, 0f);


    //ロボット
    public HoldRobot[] Robot { get; set; }

    /// <summary> 小隊編成連携ロックリスト（逐一更新される） </summary>
	public List<HoldRobot>	LockRobot;

	/// <summary>
	/// 小隊編成連携のロック解除時にロードしたRIDを残しておくリスト
	/// </summary>
	public List<string>	DontClearRID;

    //インデックス
    public int Index { get; set; }

    //アクティブ中かどうか
    public bool IsActive
    {
        // Set true by DispOn and false by DispOff.
        get;
        private set;
    }

    //設定完了したか
    public bool IsSetOk
    {
        // Becomes true in Init and false again in Delete, so it tells whether Init has run since
        // the last Delete.
        get;
        private set;
    }

    //ロード完了したか
    public bool IsLoadComplete { get; set; }

    //ロック中かどうか
    public bool Lock { get; set; }

    //スライド中かどうか
    public bool IsSlide
    {
        get
        {
            // Reports false before Init creates the slide page and after Delete drops it.
            if (mSlidePage != null) return mSlidePage.IsSlide; else return false;
        }
    }

    /// <summary>
    /// Passed to CheckRobotUserID in SetRobot; a non-empty result there turns on the squad stat
    /// bonus.
    /// </summary>
    public TeamUnit ReserveUnit;

    //ロード
    public void Load()
    {
        //ロード未完了にする
        IsLoadComplete = false;

        //ロード画面は無し
        BaseLoader.EnableGauge = false;

        //ロード用配列生成
        mRecourceLoad = new bool[(int)LOAD.Length];

        //AE用配列生成
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];

        //土台ロード
        Loader.Atlas.CreateInsertAsync("Atlas/Status/RobotStatus", delegate(Garrimex.Atlas atlas)
        {
            // This atlas supplies every sprite that SetRobot and Main swap in: lock keys, stars,
            // squad buttons, logos, fonts and rank icons.
            mAtlas = atlas;
            // Each callback marks only its own slot and then rechecks, so whichever of the four
            // loads finishes last sets IsLoadComplete, in any order.
            mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
            LoadCheck();
        });

        //アイコンロード
        Loader.Atlas.CreateInsertAsync("Atlas/CommonIcon/RobotType", delegate (Garrimex.Atlas atlas)
        {
            mAtlasRobotIcon = atlas;
            mRecourceLoad[(int)LOAD.ATLAS_ICON] = true;
            LoadCheck();
        });

        //ケース１用AEロード
        Loader.AePlayer.CreateInsertAsync("Ae/Status/GGStatus", "Atlas/Status/RobotStatus", delegate(Garrimex.AePlayer ap)
        {
            // Both players are built from the same animation and atlas; two instances let one page
            // be filled while the other is on screen.
            mAe[(int)AEDATA.BASE1] = ap;
            mRecourceLoad[(int)LOAD.AE_BASE1] = true;
            LoadCheck();
        }
        );

        //ケース２用AEロード
        Loader.AePlayer.CreateInsertAsync("Ae/Status/GGStatus", "Atlas/Status/RobotStatus", delegate(Garrimex.AePlayer ap)
        {
            mAe[(int)AEDATA.BASE2] = ap;
            mRecourceLoad[(int)LOAD.AE_BASE2] = true;
            LoadCheck();
        }
        );

        // These lists are created here, not in Init, and Delete nulls them, so DispOn (which
        // clears LockRobot) needs Load to have run first.
        LockRobot = new List<HoldRobot>();

        DontClearRID = new List<string>();
    }

    //ロード完了確認
    void LoadCheck()
    {
        // The scan stops at the first unset slot; ok stays true only if all four flags are set.
        bool ok = true;
        for (int i = 0; i < (int)LOAD.Length; i++)
        {
            if (!mRecourceLoad[i])
            {
                ok = false;
                break;
            }
        }

        // False is also written, so IsLoadComplete stays false until the final callback arrives.
        IsLoadComplete = ok;
    }

    //非同期にロボリソースをロードする（適切なAe内に生成)
    public void RobotLoadAsync(string _rid, Garrimex.AePlayer _ae = null)
    {
        //AEが無い場合は無条件で中央に設定
        if(_ae == null)
            _ae = mSlidePage.Now;

        //筐体削除
        GameObject.Destroy(mGGModel);

        // The task body runs on the task system at USER_SCENE_MAIN priority; it returns early
        // while mGGModel still compares non-null.
        new Garrimex.Task(delegate()
        {
            if (mGGModel != null)
            {
                return;
            }

            //メモリをきれいに
            Garrimex.Memory.Clear();

            //カメラを切っておく
            mGGCamera.enabled = false;

            //ロボットIDがなにも設定されていない場合
            if (string.IsNullOrEmpty(_rid))
            {
                // With no robot ID the camera stays disabled and nothing is loaded, so no model
                // texture is produced.
                Garrimex.Task.ClearSelf();
                return;
            }

            // Both flags are captured by the two callbacks; each sets its own and calls
            // SetUpGGModel, which builds only when both are true, so the later of the two loads
            // builds the model.
            bool modelReady = false, motionReady = false;
            //ロード画面もぐるぐるも不要
            BaseLoader.EnableGauge = false;

            //ロード発動
            Loader.Model.CreateInsertAsync(
                OriginData.RobotsToModelPath(_rid, "Model/Robot/"),
                delegate(AssetBundle model)
                {
                    modelReady = true;
                    SetUpGGModel(_rid, _ae, modelReady, motionReady);
                },
                true,
                true);
            // The motion path comes from the robot's controller type, so _rid must be a key in
            // OriginData.Robots.
            Loader.Motion.CreateInsertAsync(
                OriginData.GetRobotMotionPath(OriginData.Robots[_rid].ContolollerType),
                delegate(AssetBundle _ab)
                {
                    motionReady = true;
                    SetUpGGModel(_rid, _ae, modelReady, motionReady);
                },
                true,
                true);

            // The task ends after requesting the loads; the model is built later from the
            // callbacks.
            Garrimex.Task.ClearSelf();
        }, Garrimex.Priority.USER_SCENE_MAIN);
    }

    /// <summary>
    /// Does nothing unless both bundles are ready; otherwise it instantiates the model under
    /// mGGModelParent, starts the MOVE_SS motion, limits camera and lights to the model's layer,
    /// and hands a fresh render texture to the "GG" layer of _ae.
    /// </summary>
    private void SetUpGGModel(string _rid, Garrimex.AePlayer _ae, bool _modelReady, bool _motionReady)
    {
        if (_modelReady && _motionReady)
        {
            //筐体設定
            mGGModel = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(_rid, "Model/Robot/"));
            // The instance is named after its robot ID.
            mGGModel.name = _rid;
            mGGModel.transform.SetParent(mGGModelParent.transform);
            mGGModel.transform.localPosition = Vector3.zero;
            // Starts at a -30 degree yaw; TurnGGModel later changes the y angle from there.
            mGGModel.transform.localEulerAngles = GG_MODEL_ANGLE;
            mGGModel.transform.localScale = Vector3.one;
            mGGModel.SetActive(true);
            // The culling masks below read mGGModel.layer, so this layer change has to come before
            // them.
            Dalrenex.Utility.SetLayerAll(mGGModel, LayerMask.NameToLayer("StatusGGModel"));

            //モーション設定
            var anim = mGGModel.GetComponent<Animator>();
            anim.runtimeAnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(OriginData.Robots[_rid].ContolollerType));
            anim.Play("MOVE_SS");

            //すでに3dでロードされたモデルは同じ3Dカメラにどんどん重なってしまう
            //そこで、3Dレイヤーを変更して、こちらのカメラで捉えるようにする。
            //これで、カメラは追加設定していくだけでよくなりました。
            mGGCamera.cullingMask = 1 << mGGModel.layer;
            //加えて、ライトも同レイヤーにしないと見えません。
            foreach (Light light in mGGCamera.GetComponentsInChildren<Light>())
            {
                // The mask has only the model's layer bit set; for a layer index of 9 this is 1 <<
                // 9 = 512.
                light.cullingMask = 1 << mGGModel.layer;
            }

            //カメラを有効にする
            mGGCamera.enabled = true;

            //描画先テクスチャ登録
            var rt = new RenderTexture(540, 720, 24);
            // The camera now renders into this new 540 by 720 texture. Putting it in _ae's "GG"
            // layer shows the model on the page passed in, which in the slide callbacks is the
            // page sliding in.
            mGGCamera.targetTexture = rt;
            _ae["GG"] = rt;
        }
    }

    //現在選択中のギア削除
    public void GearDelete(string _rid)
    {
        //小隊編隊処理後は消さない
        bool CanDelete = true;
        // Any entry in DontClearRID that matches keeps the model loaded, for robots kept after
        // squad handling.
        for (int i = 0; i < DontClearRID.Count; i++)
        {
            if (DontClearRID[i] == _rid)
                CanDelete = false;
        }
        if (CanDelete)
        {
            // Unloads this robot's model bundle, then clears the graphic and memory caches.
            Loader.Model.Clear(OriginData.RobotsToModelPath(_rid, "Model/Robot/"));
            Garrimex.Graphic.Clear();
            Garrimex.Memory.Clear();
        }
    }

	//削除
	public void Delete()
    {
        // Each owned object is null-checked before release, so this part also copes with Load or
        // Init not having run.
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

        if (mSlidePage != null)
        {
            mSlidePage.Delete();
            mSlidePage = null;
        }

        if (mGGModelParent != null)
        {
            // Destroying the parent also takes its children: the camera from Init and any model
            // set up under it.
            GameObject.Destroy(mGGModelParent);
            mGGModelParent = null;
        }
        if (mGGModel != null)
        {
            GameObject.Destroy(mGGModel);
            mGGModel = null;
        }

        //小隊編員連携ロックリストクリーン
        if (LockRobot != null)
        {
            LockRobot.Clear();
            LockRobot = null;
        }

        if (DontClearRID != null)
        {
            DontClearRID.Clear();
            DontClearRID = null;
        }

        //単純な参照の削除
        Robot = null;
        mRecourceLoad = null;
        mAtlas = null;
        mAtlasRobotIcon = null;
        mPrevRobot = null;
        mGGCamera = null;

        //アトラスアンロード
        Loader.Atlas.Clear("Atlas/Status/RobotStatus");
        Loader.Atlas.Clear("Atlas/CommonIcon/RobotType");

        //箱の中身破棄
        Loader.Model.Clear(true);
        Loader.Motion.Clear(true);

        //ロード状態初期化
        IsLoadComplete = false;
        // With IsSetOk false, Init has to run again before the screen is used.
        IsSetOk = false;
    }

    //初期設定
    public void Init()
    {
        //設定完了にする
        IsSetOk = true;

        //スライドページ設定
        mSlidePage = new UISlidePage(mAe[(int)AEDATA.BASE1], mAe[(int)AEDATA.BASE2], null, 30, 0.7f);//画面スケーラーがいらないのを確認済みです。
        // A left slide moves to the next robot and wraps at the end: with 5 robots, Index 4
        // becomes 5 and then 0. The incoming page is filled and gets the model load.
        mSlidePage.OnSlideLeft = delegate()
        {
            mPrevRobot = Robot[Index];//直接AE操作されると前のロボットがわからないため
            Index++;
            if (Robot.Length == Index)
                Index = 0;

            //スライド後に表示するAE
            Garrimex.AePlayer NonActiveAe = mSlidePage.Next;

            SetRobot(mSlidePage.Next, Robot[Index]);
            RobotLoadAsync(Robot[Index].RID, NonActiveAe);
            SePlayer.Play("Se/sysse0009", 128);
        };
        // The mirror of the left slide: Index 0 becomes -1 and then wraps to Length - 1.
        mSlidePage.OnSlideRight = delegate()
        {
            mPrevRobot = Robot[Index];//直接AE操作されると前のロボットがわからないため
            Index--;
            if (Index < 0)
                Index = Robot.Length - 1;

            //スライド後に表示するAE
            Garrimex.AePlayer NonActiveAe = mSlidePage.Next;

            SetRobot(mSlidePage.Next, Robot[Index]);
            RobotLoadAsync(Robot[Index].RID, NonActiveAe);
            SePlayer.Play("Se/sysse0009", 128);
        };

        // Blanks the "GG" layer of mSlidePage.Next and unloads the previous robot's model. The
        // unload is skipped when the RID is unchanged, as with a one-robot list that wraps to
        // itself.
        mSlidePage.OnSlideEnd = delegate()
        {
            if (mPrevRobot != null)
            {
                mSlidePage.Next["GG"] = new Garrimex.AeLayer();
                if (mPrevRobot.RID != Robot[Index].RID)
                    GearDelete(mPrevRobot.RID);
            }
        };

        //非同期ロード開始
        //ロボットが０件もあり得る（例えば再アクセス時）
        if (Robot != null && Index < Robot.Length && Robot[Index] != null)
        {
            // The first model goes to BASE1, the page shown first. The guard covers a null or
            // empty array, an Index past the end and a null entry.
            RobotLoadAsync(Robot[Index].RID, mAe[(int)AEDATA.BASE1]);
        }

        //gg回転用の空のオブジェクトを設定
        mGGModelParent = new GameObject("3DGGModel");//ただの空オブジェクトを作る。gg個別にはせず、1つの空オブジェクトを回すことにした
        // Until SetUpGGModel assigns a model, Main's tap check and TurnGGModel see no model.
        mGGModel = null;

        //ＧＧを射影するための３Dカメラ
        GameObject gg_camera = Object.Instantiate((GameObject)Resources.Load("PkgPrefab/GGStatusCamera/Camera"));
        gg_camera.name = "Camera";
        gg_camera.transform.SetParent(mGGModelParent.transform);
        mGGCamera = gg_camera.GetComponent<Camera>();

        // Same size as the texture SetUpGGModel creates: 540 by 720 with a 24-bit depth buffer.
        RenderTexture rt = new RenderTexture(540, 720, 24);
        mGGCamera.targetTexture = rt;

        //GG回転
        mGGTurn = false;
    }

	/// <summary>
	/// ロボ情報を更新する
	/// </summary>
	/// <param name="_ae"></param>
	/// <param name="_robot"></param>
	void SetRobot(Garrimex.AePlayer _ae, HoldRobot _robot)
    {
		//ロボットの種類のアイコン
		var data_type	= OriginData.RobotTypeData.Dic[_robot.RobotType];
		// The type icon is looked up by the type data's IconPath in the robot icon atlas.
		_ae["RobotType"]= mAtlasRobotIcon[data_type.IconPath];

		//型式
		_ae["ModelNo"].String = _robot.ModelNo;

		//名前
		_ae["Name"].String = _robot.Name;

        //カスタムの名前
        //常時表示しないように
        if (_robot.User != null && _robot.User != "NONE")
        {
            // A User value of "NONE" is treated like null and shows an empty name.
            _ae["Custom"].String = _robot.User;
        }
        else
        {
            _ae["Custom"].String = string.Empty;
        }

		//ロック中かどうか
		_ae["Lock"] = _robot.Lock ? mAtlas["StatusKey2"] : mAtlas["StatusKey1"];

		//星のランク
		for(uint i = 1; i <= 8; ++i)
		{
			// Visibility is reset first because pages are reused. Example: RankMin 2, RankMax 5,
			// Rank 3 gives Rank1 and Rank2 Star2, Rank3 Star3, Rank4 and Rank5 Star1, and Rank6 to
			// Rank8 hidden.
			_ae["Rank" + i].Visible = true;

			if(OriginData.Robots[_robot.RID].RankMax < i)
			{
				_ae["Rank" + i].Visible = false;
				continue;
			}

			if(_robot.Rank < i)
				_ae["Rank" + i] = mAtlas["ListRarityStar1"];
			else if(OriginData.Robots[_robot.RID].RankMin < i)
				_ae["Rank" + i] = mAtlas["ListRarityStar3"];
			else
				_ae["Rank" + i] = mAtlas["ListRarityStar2"];
		}

		//小隊の有無
		switch(Robot[Index].Army)
		{
			// The highlight reads Robot[Index], not _robot; the slide callbacks move Index before
			// calling, so both are the same robot. Army 1 to 3 highlights that button, and any
			// other value leaves all three plain.
			case 1:
				_ae["Select1"] = mAtlas["StatSelect1_2"];
				_ae["Select2"] = mAtlas["StatSelect2_1"];
				_ae["Select3"] = mAtlas["StatSelect3_1"];
				break;
			case 2:
				_ae["Select1"] = mAtlas["StatSelect1_1"];
				_ae["Select2"] = mAtlas["StatSelect2_2"];
				_ae["Select3"] = mAtlas["StatSelect3_1"];
				break;
			case 3:
				_ae["Select1"] = mAtlas["StatSelect1_1"];
				_ae["Select2"] = mAtlas["StatSelect2_1"];
				_ae["Select3"] = mAtlas["StatSelect3_2"];
				break;
			default:
                _ae["Select1"] = mAtlas["StatSelect1_1"];
                _ae["Select2"] = mAtlas["StatSelect2_1"];
                _ae["Select3"] = mAtlas["StatSelect3_1"];
                break;
		}

        //企業のロゴ
        int cp_num = mCampanyDic[OriginData.Robots[_robot.RID].Maker];
        // The maker must be one of the dictionary's keys. 0 (UNKNOWN) hides the logo; 1 to 3
        // choose CompanyLogo1 to CompanyLogo3.
        if (cp_num > 0)
        {
            _ae["CompanyLogo"].Visible = true;
            _ae["CompanyLogo"].Texture = mAtlas["CompanyLogo" + cp_num];
        }
        else
        {
            _ae["CompanyLogo"].Visible = false;
        }

		//経験値ゲージ
		_ae["ExpBar"] = new AeLayerGauge(_ae["ExpBar"]);
		// The gauge wrapper is rebuilt on each call. ExpNext shows what is still needed: with a
		// next-level value of 200 and Exp 150 it shows "50".
		if(_robot.IsLevelMax == false)
		{
            //現在レベルの経験値から次レベルの経験値までの割合でゲージを計算する
			var cur = OriginData.ExpRobots[_robot.Level];
			var max = OriginData.ExpRobots.GetNextExp(_robot.Level);
			var rate = (_robot.Exp - cur) / (max - cur);

			(_ae["ExpBar"] as AeLayerGauge).Rate = rate;
			_ae["ExpNext"].String = (max - _robot.Exp).ToString();
			_ae["ExpNext"].Color = Color.white;
		}
		else
		{
			// At max level the text is a red "0" and the gauge rate is not set.
			_ae["ExpNext"].String = "0";
			_ae["ExpNext"].Color = Color.red;
		}

		//小隊編成即時改修値
		var user_id = _robot.CheckRobotUserID(ReserveUnit);
        var armor_val = 0;
        var thruster_val = 0;
        _ae["Armor"].Color = Garrimex.ColorEx.White;
        _ae["Thruster"].Color = Garrimex.ColorEx.White;
        if (!string.IsNullOrEmpty(user_id))
        {
            armor_val = Mathf.RoundToInt(_robot.Armor * OriginData.RobotsUsers[user_id].GetParam("Armor") * 0.01f);
            thruster_val = Mathf.RoundToInt(_robot.Thruster * OriginData.RobotsUsers[user_id].GetParam("Thruster") * 0.01f);
            if (armor_val > 0)
            {
                _ae["Armor"].Color = new Garrimex.ColorEx(0x00FF00FFu);
            }
            if (thruster_val > 0)
            {
                _ae["Thruster"].Color = new Garrimex.ColorEx(0x00FF00FFu);
            }
        }

        //レベル
        _ae["LV"].String = _robot.Level.ToString();
        // At max level LV turns red and the Lv and Next fonts switch to their "2" sprites.
        _ae["LV"].Color = _robot.IsLevelMax ? Color.red : Color.white;
        _ae["LvFont"] = _robot.IsLevelMax ? mAtlas["LvFont2"] : mAtlas["LvFont1"];
        _ae["NextFont"] = _robot.IsLevelMax ? mAtlas["NextFont2"] : mAtlas["NextFont1"];

        //パラメータ（以下の計算では念の為にAeLayerを一時変数に代入して扱う
        var ae_hp = _ae["Hp"];
        ae_hp.String = _robot.HpMax.ToString();

        var ae_armor = _ae["Armor"];
        ae_armor.String = (_robot.Armor + armor_val).ToString();

        var ae_thruster = _ae["Thruster"];
        ae_thruster.String = (_robot.Thruster + thruster_val).ToString();

        var ae_consumption = _ae["Fuel"];
        ae_consumption.String = _robot.Consumption.ToString();

        //ランク
        _ae["ArmorRank"]    = mAtlas["StaRank" + GameCalc.RobotParameterRank("Armor", _robot.Armor + armor_val).ToString("00")];
        _ae["ThrusterRank"] = mAtlas["StaRank" + GameCalc.RobotParameterRank("Thruster", _robot.Thruster + thruster_val).ToString("00")];
        _ae["FuelRank"]     = mAtlas["StaRank" + GameCalc.RobotParameterRank("Fuel", _robot.Consumption).ToString("00")];

        //コスト
        _ae["CostNum"].String = _robot.Consumption.ToString();

        //開放可能レベル
        for ( int i = 0; i < 3; i ++ )
        {
            //スキルID
			var id = OriginData.Robots[_robot.RID].Skill[i];
			var open = OriginData.Robots[_robot.RID].Skill_getlv[i];
			var openLv = open / 10 > 0 ? open.ToString() : "　" + open;


            //説明用テキスト変換
            string _text = string.Empty;
            if ( id != "NONE" )
            {
                DataRobotSkill _data = OriginData.RobotSkills[ id ];
                //補正値取得
                var _hosei = 1f + _robot.SkillRevamp[i] * 0.1f;//現在値
                // Param1 and Param2 are scaled by 1 + 0.1 × SkillRevamp (revamp 3 gives 1.3), and
                // Param3 is left as is. Factor 34 rounds with RoundToFloat100, all other factors
                // with RoundToInt100.
                if (_data.Factor == 34)
                {
                    _text = string.Format(
                          _data.Text,
                          GameCalc.RoundToFloat100(_data.Param1 * _hosei),
                          GameCalc.RoundToFloat100(_data.Param2 * _hosei),
                          _data.Param3
                     );
                }
                else
                {
                    _text = string.Format(
                          _data.Text,
                          GameCalc.RoundToInt100(_data.Param1 * _hosei),
                          GameCalc.RoundToInt100(_data.Param2 * _hosei),
                          _data.Param3
                     );
                }
            }

            //スキルが未設定の場合
            if ( id == "NONE" )
            {
                // An empty skill slot hides its name, text, lines, font, gauge and all four gauge
                // pips.
                _ae["Skill" + ( 1 + i ) ].Visible                 = false;
                _ae["SkillInfo" + ( 1 + i )].Visible              = false;
                _ae["SkillOpen" + ( 1 + i )].Visible              = false;
                _ae["SkillLine" + ( 1 + i ) + "_1"].Visible       = false;
                _ae["SkillLine" + ( 1 + i ) + "_2"].Visible       = false;
                _ae["SkillFont" + ( 1 + i )].Visible              = false;
                _ae["SkillGauge" + ( 1 + i )].Visible             = false;

                for ( int j = 1; j <= 4; j++ )
                {
                    _ae["SkillGauge" + ( 1 + i ) + "_" + j].Visible = false;
                }
            }
            //レベルが未開放の場合
            else if ( _robot.Level < open )
            {
                // A skill not yet unlocked shows its name in gray with the unlock-level text and
                // no gauge.
                _ae["Skill" + ( 1 + i )].Visible                  = true;
                _ae["Skill" + ( 1 + i )].String                   = OriginData.RobotSkills[id].Name;
                _ae["Skill" + ( 1 + i )].Color                    = Color.gray;
                _ae["SkillInfo" + ( 1 + i )].Visible              = true;
                _ae["SkillInfo" + ( 1 + i )].String               = _text;
                _ae["SkillOpen" + ( 1 + i )].Visible              = true;
                _ae["SkillOpen" + ( 1 + i )].String               = string.Format(OriginData.SysTexts["ROBOT_STATUS_SKILL_LEVEL"],openLv);
                _ae["SkillLine" + ( 1 + i ) + "_1"].Visible       = true;
                _ae["SkillLine" + ( 1 + i ) + "_2"].Visible       = true;
                _ae["SkillFont" + ( 1 + i )].Visible              = false;
                _ae["SkillGauge" + ( 1 + i )].Visible             = false;

                for ( int j = 1; j <= 4; j++ )
                {
                    _ae["SkillGauge" + ( 1 + i ) + "_" + j].Visible = false;
                }
            }
            //その他の場合
            else
            {
                // An unlocked skill is white, and its gauge pips light up to SkillRevamp: revamp 2
                // lights pips 1 and 2.
                _ae["Skill" + ( 1 + i )].Visible                  = true;
                _ae["Skill" + ( 1 + i )].String                   = OriginData.RobotSkills[id].Name;
                _ae["Skill" + ( 1 + i )].Color                    = Color.white;
                _ae["SkillInfo" + ( 1 + i )].Visible              = true;
                _ae["SkillInfo" + ( 1 + i )].String               = _text;
                _ae["SkillOpen" + ( 1 + i )].Visible              = false;
                _ae["SkillLine" + ( 1 + i ) + "_1"].Visible       = true;
                _ae["SkillLine" + ( 1 + i ) + "_2"].Visible       = true;
                _ae["SkillFont" + ( 1 + i )].Visible              = true;
                _ae["SkillGauge" + ( 1 + i )].Visible             = true;

                for ( int j = 1; j <= 4; j++ )
                {
                    _ae["SkillGauge" + ( 1 + i ) + "_" + j].Visible = j <= _robot.SkillRevamp[i];
                }
            }
        }

        //装備武器
        bool disp_arms = false;
        // The array is cloned, so the swap below leaves the master weapon data unchanged.
        string[] arms = (string[])OriginData.Robots[_robot.RID].FixedWeapon.Clone();

        //メインが設定されていない場合はサブにメインがあれば入れ替える
        if (string.IsNullOrEmpty(arms[0]) || arms[0] == "NONE")
        {
            if (!string.IsNullOrEmpty(arms[1]) && arms[1] != "NONE")
            {
                // When the main slot is empty or "NONE" and the sub slot has a weapon, the sub
                // weapon moves into the main slot.
                arms[0] = arms[1];
                arms[1] = string.Empty;
            }
        }

        //メインウェポン
        if (!string.IsNullOrEmpty(arms[0]) && arms[0] != "NONE")
        {
            _ae["WeaponMain"].Visible = true;
            _ae["WeaponMain"].String = OriginData.Arms[arms[0]].Name;
            disp_arms = true;
        }
        else
        {
            _ae["WeaponMain"].Visible = false;
        }

        //サブウェポン
        if (!string.IsNullOrEmpty(arms[1]) && arms[1] != "NONE")
        {
            _ae["WeaponSub"].Visible = true;
            _ae["WeaponSub"].String = OriginData.Arms[arms[1]].Name;
            disp_arms = true;
        }
        else
        {
            _ae["WeaponSub"].Visible = false;
        }
            

        //どちらか片方でも存在すればラベルを表示する
        if (disp_arms)
        {
            // The weapon labels appear if at least one weapon is shown.
            _ae["LabelFont3"].Visible = true;
            _ae["Label3_1"].Visible = true;
            _ae["Label3_2"].Visible = true;
        }
        else
        {
            _ae["LabelFont3"].Visible = false;
            _ae["Label3_1"].Visible = false;
            _ae["Label3_2"].Visible = false;
        }
    }

    //メイン
    public void Main()
    {
        // Runs once per frame.
        switch (mState)
        {
            case STATE.NONE:
                break;
            case STATE.MAIN:
                // The lock flag is passed to the slide page each frame before it updates.
                mSlidePage.Lock = Lock;
                mSlidePage.Update();

                // Taps are ignored while a slide is running.
                if (mSlidePage.IsSlide)
                {
                    break;
                }

                // The else-if chain handles one tap per frame, Lock first. LockRobot gains robots
                // locked during this display and drops them when they are unlocked.
                if (mSlidePage.Now["Lock"].Tap)
                {
                    TouchEffect.Se = "Se/sysse0008";
                    Robot[Index].Lock = !Robot[Index].Lock;
                    mSlidePage.Now["Lock"] = Robot[Index].Lock ? mAtlas["StatusKey2"] : mAtlas["StatusKey1"];

                    if (Robot[Index].Lock)
                    {
                        LockRobot.Add(Robot[Index]);
                    }
                    else if (LockRobot.Contains(Robot[Index]))
                    {
                        LockRobot.Remove(Robot[Index]);
                    }
                }
                else if (mSlidePage.Now["Select1"].Tap)
                {
                    // The squad buttons act as a radio group: tapping the active one sets Army to
                    // 0, and choosing another resets the other two sprites.
                    TouchEffect.Se = "Se/sysse0008";
                    if (Robot[Index].Army == 1)
                    {
                        Robot[Index].Army = 0;
                        mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                    }
                    else
                    {
                        Robot[Index].Army = 1;
                        mSlidePage.Now["Select1"] = mAtlas["StatSelect1_2"];
                        mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                        mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                    }
                }
                else if (mSlidePage.Now["Select2"].Tap)
                {
                    // Same handling as Select1, for squad 2.
                    TouchEffect.Se = "Se/sysse0008";
                    if (Robot[Index].Army == 2)
                    {
                        Robot[Index].Army = 0;
                        mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                    }
                    else
                    {
                        Robot[Index].Army = 2;
                        mSlidePage.Now["Select2"] = mAtlas["StatSelect2_2"];
                        mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                        mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                    }
                }
                else if (mSlidePage.Now["Select3"].Tap)
                {
                    // Same handling as Select1, for squad 3.
                    TouchEffect.Se = "Se/sysse0008";
                    if (Robot[Index].Army == 3)
                    {
                        Robot[Index].Army = 0;
                        mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                    }
                    else
                    {
                        Robot[Index].Army = 3;
                        mSlidePage.Now["Select3"] = mAtlas["StatSelect3_2"];
                        mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                        mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                    }
                }
                else if (mSlidePage.Now["GG"].Edge && mGGModel != null)
                {//GGを押して筐体が読み込まれている場合→筐体を回す遷移に
                    
                    //ターンに遷移
                    mState = STATE.TURN;
                }

                break;
            case STATE.TURN://ターン中の遷移処理
                // TURN stays active until TurnGGModel switches back to MAIN.
                TurnGGModel();

                break;
        }

	}

    //回転遷移中の回転処理
    private void TurnGGModel()
    {
        // Leaves TURN when the model is gone or touch 0 ends.
        if ( mGGModel == null || Garrimex.Touch.End(0) )
        {
            mState    = STATE.MAIN;
            mGGTurn = false;
        }
        else
        {
            if (!mGGTurn)
            {
                mGGTurn = true;
            }

            // Each frame turns the model by DeltaX × -0.2: a 50-unit drag to the right lowers the
            // y angle by 10 degrees.
            Vector3 _rot = mGGModel.transform.eulerAngles;
            _rot.y += Garrimex.Touch.DeltaX(0) * GG_TURN_RATE;

            mGGModel.transform.eulerAngles = _rot;
        }
    }

    //ディスプレイ
    public void Disp()
    {
        // Does nothing before Load and after Delete, when mAe is null.
        if (mAe != null)
        {
            if (mAe[(int)AEDATA.BASE1] != null)
            {
                mAe[(int)AEDATA.BASE1].Disp();
            }

            if (mAe[(int)AEDATA.BASE2] != null)
            {
                mAe[(int)AEDATA.BASE2].Disp();
            }
        }

    }

    //ディスプレイオン
    public void DispOn()
    {
        // Needs Init, since it uses mSlidePage. It fills the current page, plays it, enters MAIN
        // and empties LockRobot for this display.
        TouchEffect.Se = "Se/sysse0012";

        IsActive = true;
        SetRobot(mSlidePage.Now, Robot[Index]);
        mSlidePage.Now.Play();
        mState = STATE.MAIN;
        LockRobot.Clear();
    }

    //ディスプレイオフ
    public void DispOff()
    {
        IsActive = false;
        // Stops both players, blanks the current page's model layer and unloads the current
        // robot's model unless its RID is in DontClearRID.
        mAe[0].Stop();
        mAe[1].Stop();
        mSlidePage.Now["GG"] = new Garrimex.AeLayer();
        mState = STATE.NONE;
        mGGTurn = false;

        //ギアを削除
        if (Robot != null && Robot[Index] != null)
        {
            GearDelete(Robot[Index].RID);
        }
    }
    //ロードしたリソース保持
    bool[] mRecourceLoad;

    /// <summary>
    /// Read only by Main.
    /// </summary>
    STATE mState = STATE.NONE;
    Garrimex.Atlas mAtlas;
    Garrimex.Atlas mAtlasRobotIcon;               //ロボットアイコン
    /// <summary>
    /// Indexed by AEDATA.
    /// </summary>
    Garrimex.AePlayer[] mAe;
    UISlidePage mSlidePage;
    /// <summary>
    /// The robot shown before the last slide; OnSlideEnd uses it to decide what to unload.
    /// </summary>
    HoldRobot mPrevRobot;

    GameObject mGGModelParent;
    /// <summary>
    /// Null until SetUpGGModel has built the current robot's model.
    /// </summary>
    GameObject mGGModel;
    private Camera mGGCamera;

    //回転しているか
    bool mGGTurn = false;

    //企業コード（テキトー）
    Dictionary<string, int> mCampanyDic = new Dictionary<string, int>()
    {
        { "UNKNOWN", 0 },
        { "ZEUS", 1 },
        { "CPI", 2 },
        { "AMATSU", 3 },
    };
}
