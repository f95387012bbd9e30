/*
 * Drives the factory scene. A step machine in UpdateMain opens one of the serialized rooms, waits
 * for loading and fades, forwards menu taps, and then either switches room inside the scene or
 * loads another scene. Start sets the singleton, queues the factory_all request, loads the top and
 * side menus, and starts async loads of the background model and, when team 0 is not a probe and
 * has a lead robot, that robot's model and motion. Each load callback calls SetUpBG, which places
 * models only once all three are ready. The static NextRoom picks the room that INIT opens. Rooms
 * ask for changes through ChangeRoom and ChangeScene, and the ChangeScene method can also be
 * called directly.
 */
using LitJson;
using Dalrenex;
using Garrimex;
using System;
using System.Collections.Generic;
using UnityEngine;

public class Factory : BaseScene
{
  /// <summary>
  /// Value order matters: MAIN casts a menu button's Parameter straight to STEP, so the Parameter 5
  /// used in sTouchEv means END (NONE 0, INIT 1, LOAD 2, FIN 3, MAIN 4, END 5).
  /// </summary>
  public enum STEP
  {
    NONE = 0,
    INIT,
    LOAD,
    FIN,
    MAIN,
    END,
    FOUT,
    QUIT,
  }

  /// <summary>
  /// NONE (-1) means no room change is pending. A room's ChangeRoom integer is cast to this enum.
  /// </summary>
  public enum ROOM
  {
    NONE = -1,
    TOP = 0,
    ROBO_MERGE,
    ROBO_RANKUP,
    REPAIR,
    SCRAP,
    HANGER,
    ARMS_BUILD,
    ARMS_RANKUP,
    ARMORY,
    WAREHOUSE,
  }

  /// <summary>
  /// The room chosen in INIT. Every later step forwards its lifecycle calls to it.
  /// </summary>
  BaseRoom mRoom;
  public static Factory Instance;
  [SerializeField]
  FactoryTop mTop;
  [SerializeField]
  RoboMerge mRoboMerge;
  [SerializeField]
  RoboRankUp mRoboRankUp;
  [SerializeField]
  RepairDock mRepair;
  [SerializeField]
  FactoryScrap mScrap;
  [SerializeField]
  Hanger mHanger;
  [SerializeField]
  ArmsBuild mArmsBuild;
  [SerializeField]
  ArmsRankUp mArmsRankUp;
  [SerializeField]
  Armory mArmory;
  [SerializeField]
  WareHouse mWareHouse;
  [SerializeField]
  GameObject mBgObject;
  [SerializeField]
  GameObject mGgObject;
  [SerializeField]
  GameObject mBloom;

  public static STEP sStep;
  /// <summary>
  /// Static, so it can be set before the scene loads. INIT consumes it and resets it to NONE.
  /// </summary>
  public static ROOM NextRoom = ROOM.TOP;
  /// <summary>
  /// Holds the enum name of the most recently opened room.
  /// </summary>
  public static string sSubSceneName { get; private set; }
  private string mNextScene;
  /// <summary>
  /// True shows the loading screen with tips when leaving. False uses 0.5-second fades instead,
  /// including the fade-in in LOAD.
  /// </summary>
  public bool UseLoader;
  public Action OnSceneChange;
  /// <summary>
  /// Menu bindings registered in Start. "Factory" is treated by MAIN as a return to the top room
  /// rather than a scene change, and ReturnButton carries no scene.
  /// </summary>
  private static MainMenu.TEv[] sTouchEv =
  {
    new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton"  , null          , 0, false, false, false),
    new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton"     , "CCC"         , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton"    , "SubMenu"     , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage"   , "Mail"        , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop"        , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton","StarBadgeShop",5, true , true , true ),
    
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton"   , "Shop"        , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton" , "Sortie"      , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton"   , "Team"        , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory"     , 5, false, false, true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby" , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton"  , "Gacha"       , 5, true , true , true ),
    new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton"  , "Quest"       , 5, true , true , true ),
  };

  private void Start()
  {
    // Only the first instance is stored. A later instance leaves Instance pointing at the earlier
    // one.
    if (Instance == null)
    {
      Instance = this;
    }

    GetFactoryAll();

    //====================================
    // 初期化.
    //------------------------------------
    sStep = STEP.INIT;
    mNextScene = null;
    UseLoader = true;

    //====================================
    // リソース.
    //------------------------------------
    if (NextRoom == ROOM.NONE)
    {
      NextRoom = ROOM.TOP;
    }
    MainMenu.Load(MainMenu.TYPE.TOP , "Ae/Menu_Top", "Atlas/Menu_Top");
    MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
    MainMenu.TEvSet(sTouchEv);
    sStep = STEP.INIT;

    // The lambdas below capture these locals, so whichever load finishes last calls SetUpBG with
    // all three set to true.
    bool bgReady = false;
    bool modelReady = false;
    bool motionReady = false;

    if(!UserData.Teams[0].IsProbe && UserData.Teams[0].Unit[0].Robot != null)
    {
      string rid = UserData.Teams[0].Unit[0].Robot.RID;
      mModelPath = OriginData.RobotsToModelPath(rid, "Model/Robot/");
      mMotionPath = OriginData.GetRobotMotionPath(OriginData.Robots[rid].ContolollerType);

      Loader.Model.CreateAsync(mModelPath, (_model) => {
        modelReady = true;
        SetUpBG(bgReady, modelReady, motionReady);
      }, false, true);

      Loader.Motion.CreateAsync(mMotionPath, (_motion) => {
        motionReady = true;
        SetUpBG(bgReady, modelReady, motionReady);
      }, false, true);
    }

    else
    {
      // With no lead robot, only the background load is awaited, so its completion alone triggers
      // placement.
      modelReady = true;
      motionReady = true;
    }

    Loader.Model.CreateAsync("Model/BG/BG_Factory", (_) =>
    {
      bgReady = true;
		SetUpBG(bgReady, modelReady, motionReady);
	}, false, true);

    // Disables the Bloom effect on mBloom when the user option turns bloom off.
    if (UserData.Option.BloomOff)
    {
      UnityStandardAssets.ImageEffects.Bloom _bloom = mBloom.GetComponent<UnityStandardAssets.ImageEffects.Bloom>();
      if (_bloom != null)
      {
        _bloom.enabled = false;
      }
    }


  }

  /// <summary>
  /// Queues one request that sends the DUIDs of held robots and arms with DUID &gt; 0 and IsReadAll
  /// false. Its callback applies the returned robot and arms data, boost state, dock repair states,
  /// menu badge flags and finished repairs to UserData.
  /// </summary>
  private void GetFactoryAll()
  {
    BaseAPI.AddQueue( () =>
    {
      //修理が終了しているダックがあるかのチェック
      FactoryTop.mRepairEnd = false;
      // Read when the queued action runs. It caps how many repair-state entries are examined.
      int _haveDock = UserData.Root.RepairDockMax;

      List<int> robot_ids = new List<int>();
      foreach(HoldRobot _robot in UserData.Robots.Holder.Values)
      {
        if (_robot == null) continue;
        else if (_robot.DUID <= 0) continue;
        else if (!_robot.IsReadAll) robot_ids.Add(_robot.DUID);
      }

      List<int> arms_ids = new List<int>();
      foreach (HoldArms _arms in UserData.Arms.Holder.Values)
      {
        if (_arms == null) continue;
        else if (_arms.DUID <= 0) continue;
        else if (!_arms.IsReadAll) arms_ids.Add(_arms.DUID);
      }

      WebAPI.Connection_bind.factory_all(robot_ids.ToArray(), arms_ids.ToArray(), () => {

        //robot
        if(robot_ids.Count > 0)
        {
          JsonData _jsonData = BaseAPI.getData(
          BaseAPI.DATA.ROBOT_DATA);

          for (int i = 0; i < _jsonData.Count; i++)
          {
            int _rid = BaseAPI.getInt(_jsonData, i, BaseAPI.DATA.ID);

            HoldRobot _robot = UserData.Robots.Holder[_rid];

            _robot.SetServerData(_jsonData[i]);

          }
        }

        //arms
        if (arms_ids.Count > 0)
        {
          JsonData _jsonData = BaseAPI.getData(
          BaseAPI.DATA.ARMS_DATA);

          for (int i = 0; i < _jsonData.Count; i++)
          {
            int _aid = BaseAPI.getInt(_jsonData, i, BaseAPI.DATA.ID);

            HoldArms _arms = UserData.Arms.Holder[_aid];

            _arms.SetServerData(_jsonData[i]);
          }
        }

        //ブーストの最新チェック
        {
          JsonData _chkBoostData = BaseAPI.getData(BaseAPI.DATA.CHECK_NOW_BOOST);
          int _chkBoostNum = BaseAPI.getInt(_chkBoostData, BaseAPI.DATA.EXP_BOOST_NUM);
          DateTime _chkBoostServerAt = Dalrenex.Utility.ToDateTime(BaseAPI.getString(_chkBoostData, BaseAPI.DATA.SERVER_AT));
          JsonData _chkBoostChild = BaseAPI.getData(_chkBoostData, BaseAPI.DATA.EXP_BOOST);
          // Bounded by both the reported count and the actual array length. A matching ID updates
          // the existing entry; otherwise a new entry is added.
          for (int boostIdx = 0; boostIdx < _chkBoostNum; boostIdx++)
          {
            if (boostIdx >= _chkBoostChild.Count) { break; }
            int _boostId = BaseAPI.getInt(_chkBoostChild[boostIdx], BaseAPI.DATA.ID);
            int _boostHoldIdx = UserData.Root.ExpUp.Holder.FindIndex((_) => { return _.ID == _boostId; });
            if (_boostHoldIdx >= 0)
            {
              UserData.Root.ExpUp.Holder[_boostHoldIdx].Set(_chkBoostServerAt, _chkBoostChild[boostIdx]);
            }
            else
            {
              ExpUpChild _boostChild = new ExpUpChild();
              _boostChild.Set(_chkBoostServerAt, _chkBoostChild[boostIdx]);
              UserData.Root.ExpUp.Holder.Add(_boostChild);
            }
          }
          // Iterates over a copy so that Remove does not disturb the enumeration. Every entry
          // whose IsUpdate is false is dropped.
          List<ExpUpChild> _removeChild = new List<ExpUpChild>(UserData.Root.ExpUp.Holder);
          foreach (ExpUpChild _boost in _removeChild)
          {
            if (!_boost.IsUpdate)
            {
              UserData.Root.ExpUp.Holder.Remove(_boost);
            }
          }
        }

        //ダック修理完了チェック
        {
          JsonData _repairData = BaseAPI.getData(BaseAPI.DATA.GET_REPAIR_STATE);

          if (_repairData != null)
          {
            // Example: RepairDockMax 2 with states [0,1,1] sets mRepairEnd at index 1 and stops
            // before index 2.
            for (int i = 0; i < _repairData.Count; i++)
            {
              if (i >= _haveDock) break;

              int _dock_state = BaseAPI.getInt(_repairData, i, BaseAPI.DATA.REPAIR_STATE);

              if (_dock_state == 1)
              {
                FactoryTop.mRepairEnd = true;
              }

            }
          }
        }

        JsonData _meNoticeData = BaseAPI.getData(
            BaseAPI.DATA.NOTICE_CHECK_APIS);
        // A value of 1 turns the badge on for the matching menu button.
        MainMenu.TEvPush("GachaButton", BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_OBSERVE) == 1);
        MainMenu.TEvPush("QuestButton", BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_CHALLENGE) == 1);
        MainMenu.TEvPush("MenuButton" , BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_FRIEND_REQUEST) == 1);
        MainMenu.TEvPush("MenuMessage", BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_MAIL) == 1);
        MainMenu.TEvPush("FactoryButton", BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_REPAIR) == 1);
        CCCTop.EventCheck = BaseAPI.getInt(_meNoticeData, BaseAPI.DATA.NOTICE_EVENT) == 1 ? true : false;

        // 回復が終了したロボットをローカルに適応させる
        int[] _repairComplete = BaseAPI.getIntArray(_meNoticeData, BaseAPI.DATA.REPAIR_COMPLETE);
        if(_repairComplete != null)
        {
          for (int idx = 0; idx < _repairComplete.Length; idx++)
          {
            HoldRobot _holdRobot = UserData.Robots[_repairComplete[idx]];
            _holdRobot.Repair(_holdRobot.HpMax);
            _holdRobot.IsRepair = false;
            _holdRobot.IsAutoRepair = true;
          }
        }

      }, ()=>{
        //EMPTY
      });
    });
  }
  //----------------------------------------
  // Factory上の背景を読み込んだらここで読む
  // モデルの配置、モーションを当てる
  private void SetUpBG(bool _bg, bool _model, bool _motion)
  {
    // Called from each load callback; it does nothing until all three flags are true.
    if (_bg && _model && _motion)
    {
      //背景モデルの配置
      var bgModel = Loader.Model.CreateInstance("Model/BG/BG_Factory");
      Dalrenex.Utility.SetLayerAll(bgModel, LayerMask.NameToLayer("BgModel"));
      bgModel.transform.SetParent(mBgObject.transform);
      var lights = bgModel.GetComponentsInChildren<Light>();
      foreach(var light in lights)
      {
        // Restricts each background light to the background layer's bit; for example, layer 8
        // gives mask 256.
        light.cullingMask = 1 << bgModel.layer;
      }

      //ロボット配置
      if (!UserData.Teams[0].IsProbe && UserData.Teams[0].Unit[0].Robot != null)
      {
        var model = Loader.Model.CreateInstance(mModelPath);
        model.name = UserData.Teams[0].Unit[0].Robot.RID;
        Dalrenex.Utility.SetLayerAll(model, LayerMask.NameToLayer("BgGGModel"));
        model.transform.SetParent(mGgObject.transform);
        model.transform.localPosition = Vector3.zero;
        model.transform.localEulerAngles = Vector3.zero;
        model.transform.localScale = Vector3.one;
        model.SetActive(true);
        Animator _animator = model.GetComponent<Animator>();
        _animator.runtimeAnimatorController = Loader.Motion.CreateInstance(mMotionPath);
        _animator.Play("DOCK");
      }
    }
  }

  public override void OnDestroy()
  {
    MessageBox.Delete(false);
    Loader.Model.Clear("Model/BG/BG_Factory");
    // mModelPath is assigned only when a lead robot was loaded, so otherwise there is nothing
    // extra to clear.
    if (!String.IsNullOrEmpty(mModelPath))
    {
      Loader.Model.Clear(mModelPath);
      Loader.Motion.Clear(mMotionPath);
    }
    BaseLoader.ClearAll(true);

    base.OnDestroy();
  }

  /// <summary>
  /// Advances sStep by at most one stage per call. Some steps wait over several calls for loaders
  /// or fades.
  /// </summary>
  public override void UpdateMain()
  {
    switch (sStep)
    {
      case STEP.INIT:
        // Set to Depth while the factory is shown, and restored to SolidColor before leaving the
        // scene.
        Graphic.GetLayer(Layer.BACK).Camera.clearFlags = CameraClearFlags.Depth;

        // 初期化
        switch (NextRoom)
        {
          case ROOM.TOP: mRoom = mTop; break;
          case ROOM.ROBO_MERGE: mRoom = mRoboMerge; break;
          case ROOM.ROBO_RANKUP: mRoom = mRoboRankUp; break;
          case ROOM.REPAIR: mRoom = mRepair; break;
          case ROOM.SCRAP: mRoom = mScrap; break;
          case ROOM.HANGER: mRoom = mHanger; break;
          case ROOM.ARMS_BUILD: mRoom = mArmsBuild; break;
          case ROOM.ARMS_RANKUP: mRoom = mArmsRankUp; break;
          case ROOM.ARMORY: mRoom = mArmory; break;
          case ROOM.WAREHOUSE: mRoom = mWareHouse; break;
          default: break;
        }
        // NextRoom is reset after use, so FOUT re-enters INIT only when a new room change was
        // requested.
        sSubSceneName = NextRoom.ToString();
        NextRoom = ROOM.NONE;
        mRoom.Open();
        sStep = STEP.LOAD;
        break;

      // ロード.
      case STEP.LOAD:
        // Waits until both the asset loader and the API queue, which holds the factory_all
        // request, are idle.
        if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
        {
          BaseLoader.Complete();
          MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
          MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);
          mRoom.DispStart();
          // With the loader in use there is no fade; the loading screen is turned off in FIN
          // instead.
          if (!UseLoader) { Fade.In(0.5f); }
          sStep = STEP.FIN;
        }
        break;

      // フェードインの完了.
      case STEP.FIN:
        if (!Fade.Check() && !Loader.Screen.IsWait)
        {
          Loader.Screen.Off();
          mRoom.UpdateStart();
          sStep = STEP.MAIN;
        }
        break;

      // メイン.
      case STEP.MAIN:
        MainMenu.TEv _button = MainMenu.Tap(true);
        if (_button != null)
        {
          // The Factory button reopens the top room inside this scene instead of loading a scene.
          if (_button.SceneNext == "Factory")
          {
            NextRoom = ROOM.TOP;
            mRoom.UpdateEnd();
            sStep = STEP.END;
          }
          else if (_button.TouchLayer == "ReturnButton")
          {
              // The room handles Return itself, and the step does not change here.
              mRoom.ReturnEnd();
          }
          else
          {
            mNextScene = _button.SceneNext;
            UseLoader = _button.UseLoader;
            // Parameter 5 from sTouchEv becomes STEP.END.
            sStep = (STEP)_button.Parameter;
            mRoom.UpdateEnd();
          }
        }
        else
        {
          // Without a tap, checks whether the room has asked for another room or another scene.
          mNextScene = mRoom.ChangeScene;
          NextRoom = (ROOM)mRoom.ChangeRoom;
          if (NextRoom != ROOM.NONE || !string.IsNullOrEmpty(mNextScene))
          {
            mRoom.UpdateEnd();
            sStep = STEP.END;
          }
        }
        break;

      // フェードアウトの開始.
      case STEP.END:
        // Tips or a fade-out start only when leaving the scene. A room switch goes straight to
        // FOUT.
        if (!string.IsNullOrEmpty(mNextScene))
        {
          if (UseLoader)
          {
            Loader.Screen.OnTips(OriginData.GetTips());
          }
          else
          {
            Fade.Out(0.5f);
          }
        }
        if (BaseLoader.IsBusy)
        {
          BaseLoader.Enable = false;
        }
        sStep = STEP.FOUT;
        break;

      // フェードアウトの完了.
      case STEP.FOUT:
        if (!Fade.Check())
        {
          // Waits for any busy loader before closing the room.
          if (BaseLoader.IsBusy) { break; }
          // Resets the ReturnButton binding to no scene, parameter 0 and all flags false.
          MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
          mRoom.DispEnd();
          // Leaving the scene stops the menus and goes to QUIT. A room change closes only the room
          // and loops back to INIT.
          if (!string.IsNullOrEmpty(mNextScene))
          {
            MainMenu.TEvClear();
            MainMenu.Stop(MainMenu.TYPE.TOP );
            MainMenu.Stop(MainMenu.TYPE.MAIN);
            mRoom.Close();
            Graphic.GetLayer(Layer.BACK).Camera.clearFlags = CameraClearFlags.SolidColor;
            sStep = STEP.QUIT;

          }
          else if (NextRoom != ROOM.NONE)
          {
            mRoom.Close();
            sStep = STEP.INIT;
          }
        }
        break;

      // シーンを終了.
      case STEP.QUIT:
        SceneManager.LoadScene(mNextScene);
        // NONE matches no case, so nothing more happens after the scene load is requested.
        sStep = STEP.NONE;
        break;
    }
  }

  /// <summary>
  /// Lets other code start leaving the scene directly, bypassing the checks in MAIN.
  /// </summary>
  public void ChangeScene(string _nextScene, bool _useLoader)
  {
    mNextScene = _nextScene;
    UseLoader = _useLoader;
    sStep = STEP.END;
    mRoom.UpdateEnd();
  }

  private Type mInsideType;
  /// <summary>
  /// Set in Start only when team 0 has a lead robot; SetUpBG and OnDestroy reuse it.
  /// </summary>
  private string mModelPath;
  private string mMotionPath;
}
