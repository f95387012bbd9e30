/*
 * Plays the mission-start intro before a probe sortie. Start queues async loads of the environment
 * and robot models, the motion, the atlases, the AE players and a face atlas for each member of
 * the probe team. Init relies on those loads: it fills the mission texts, spawns the models and
 * embeds six girl cells into the probe-start AE. Game then waits for the intro voice to end or for
 * a tap, and asks the sortie to reload its scene.
 */
using UnityEngine;

/// <summary>
/// プローブ作成開始シーン.
/// </summary>
public class ProbeStart : ISortie
{
    /// <summary>
    /// マルチのデータ.
    /// </summary>
    private TeamUnit mUnit
    {
        get
        {
            // The robot shown is the robot of unit 0 in the team selected by mProbeTeamNo.
            return UserData.Teams[mSortie.mProbeTeamNo].Unit[0];
        }
    }
    /// <summary>
    /// The read.
    /// </summary>
    private bool mLoad;
    /// <summary>
    /// The atlas face.
    /// </summary>
    private Garrimex.Atlas[] mAtlasFace = new Garrimex.Atlas[6];
    /// <summary>
    /// The atlas hex.
    /// </summary>
    private Garrimex.Atlas mAtlasHex;
    /// <summary>
    /// The ae hex.
    /// </summary>
    private Garrimex.AePlayer[] mAeHex = new Garrimex.AePlayer[6];
    /// <summary>
    /// The ae mission start.
    /// </summary>
    private Garrimex.AePlayer mAeMissionStart;
    /// <summary>
    /// The ae probe start.
    /// </summary>
    private Garrimex.AePlayer mAeProbeStart;
    /// <summary>
    /// 再生ファンクじ.
    /// </summary>
    private System.Action GameFunc;

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected override void Start()
    {
        base.Start();

        // The model and motion paths requested here must match those passed to CreateInstance in
        // Init.
        Loader.Model.CreateAsync("Model/Env/CommonEnv", null, true, true);
        Loader.Model.CreateAsync(
            OriginData.RobotsToModelPath(mUnit.Robot.RID, "Model/Robot/"),
            null,
            true,
            true
        );
        Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(mUnit.Robot.ContolollerType), null, true, true);

        Loader.Atlas.CreateAsync("Atlas/CommonList", (Garrimex.Atlas atlas) => { mAtlasHex = atlas; }, true, true);

        Loader.AePlayer.CreateAsync(
            "Ae/MissionStart",
            "Atlas/MissionStart",
            (Garrimex.AePlayer ae) => { mAeMissionStart = ae; });
        Loader.AePlayer.CreateAsync(
            "Ae/SortieProbeStart",
            "Atlas/SortieProbe",
            (Garrimex.AePlayer ae) => { mAeProbeStart = ae; });
        for (int i = 0; i < mAeHex.Length; i++)
        {
            // The loop variable is copied so each callback fills its own slot.
            int idx = i;
            Loader.AePlayer.CreateAsync(
                "Ae/CommonListCell_Girls",
                "Atlas/CommonList",
                (Garrimex.AePlayer ae) => { mAeHex[idx] = ae; });

            // 元のデータ
            HoldGirl girl = UserData.Teams[mSortie.mProbeTeamNo].Unit[i].Girl;
            // Face atlases are only requested for occupied slots, and Init reads mAtlasFace only
            // for those same slots.
            if (girl != null)
            {
                Loader.Atlas.CreateAsync(
                    OriginData.GirlsToHexAtlas(girl.GID),
                    (Garrimex.Atlas atlas) =>
                    {
                        mAtlasFace[idx] = atlas;
                    },
                    true,
                    true);
            }
        }
    }
    /// <summary>
    /// ロード.
    /// </summary>
    /// <returns>The load.</returns>
    public override bool Load()
    {
        // This returns true only on the first call, which also turns off the loader gauge; every
        // later call returns false.
        if (!mLoad)
        {
            BaseLoader.EnableGauge = false;

            mLoad = true;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 初期化.
    /// </summary>
    public override void Init()
    {
        // メインメニュー非表示
        MainMenu.TEvClear();
        // The main menu is hidden for the whole intro.
        MainMenu.Stop(MainMenu.TYPE.TOP);
        MainMenu.Stop(MainMenu.TYPE.MAIN);

        // チームの編成
        mAeMissionStart.Play();
        mAeMissionStart["AreaName"].String = OriginData.Areas[mSortie.mAreaID].Name;
        mAeMissionStart["StageName"].String = OriginData.Proves[mSortie.mMissionID].Area;
        mAeMissionStart["MissionName"].String = OriginData.Proves[mSortie.mMissionID].Mission;

        Loader.Model.CreateInstance("Model/Env/CommonEnv");
        GameObject robot_prefab = Loader.Model.CreateInstance(
                                      OriginData.RobotsToModelPath(mUnit.Robot.RID, "Model/Robot/")
                                  );

        RuntimeAnimatorController ctrl = Loader.Motion.CreateInstance(
                                             OriginData.GetRobotMotionPath(mUnit.Robot.ContolollerType)
                                         );
        // The motion controller is attached only if the robot model has an Animator.
        Animator ani = robot_prefab.GetComponent<Animator>();
        if (ani != null)
        {
            ani.runtimeAnimatorController = ctrl;
        }

        for (int i = 0; i < mAeHex.Length; i++)
        {
            mAeHex[i].Play();
            HoldGirl girl = UserData.Teams[mSortie.mProbeTeamNo].Unit[i].Girl;
            if (girl == null)
            {
                // Empty team slots use the shared empty-cell layout instead of face data.
                CommonCellUtils.EmptyGirlCell_Setup(mAeHex[i], mAtlasHex);
            }
            else
			{
                CommonCellUtils.GirlCell_Setup(girl, mAeHex[i], mAtlasHex, SortInfo.CATEGORY.LEVEL, false, false);
                mAeHex[i]["GirlsIcon"].Texture = mAtlasFace[i][0];
            }
            // Each cell is drawn inside the probe-start AE at MemberPos1 to MemberPos6, so Disp
            // draws only the two top-level players.
            mAeProbeStart["MemberPos" + (i + 1)] = new Garrimex.AeLayerAe(mAeHex[i]);
        }

        GameFunc = Game_WaitMissionStartAe;
    }
    /// <summary>
    /// 死亡のために呼び出されます  この MonoBehaviour.
    /// </summary>
    protected override void OnDestroy()
    {
        if (mAeMissionStart != null)
        {
            mAeMissionStart.Delete();
            mAeMissionStart = null;
        }
        if (mAeProbeStart != null)
        {
            mAeProbeStart.Delete();
            mAeProbeStart = null;
        }
        if (mAeHex != null)
        {
            for (int i = 0; i < mAeHex.Length; i++)
            {
                if (mAeHex[i] != null)
                {
                    mAeHex[i].Delete();
                    mAeHex[i] = null;
                }
            }
            mAeHex = null;
        }

        // The face atlases are only dereferenced here, not deleted.
        mAtlasFace = null;
    }
    /// <summary>
    /// 描画.
    /// </summary>
    public override void Disp()
    {
        mAeMissionStart.Disp();
        mAeProbeStart.Disp();
    }
    /// <summary>
    /// 再生.
    /// </summary>
    public override void Game()
    {
        if (GameFunc != null)
        {
            GameFunc();
        }
    }
    /// <summary>
    /// WaitMissionStart. 
    /// </summary>
    private void Game_WaitMissionStartAe()
    {
        // The intro ends when voice channel 0 stops playing or when a tap lands anywhere in the
        // 1920 by 1080 screen area. Both paths stop the voice and the AE and clear GameFunc before
        // reloading the scene.
        if (!VoicePlayer.Active(0))
        {
            VoicePlayer.Stop(0, 0);
            mAeMissionStart.Stop();
            GameFunc = null;
            mSortie.SceneReload();
        }
        else if (Garrimex.Touch.CheckTap(
                     0, 0,
                     1920f,
                     1080f,
                     0))
        {
            VoicePlayer.Stop(0, 0);
            mAeMissionStart.Stop();
            GameFunc = null;
            mSortie.SceneReload();
        }
    }
    /// <summary>
    /// ゲーム終了. 
    /// </summary>
    private void Game_WaitCinema()
    {
        // GameFunc is cleared before the reload so this runs once.
        GameFunc = null;
        mSortie.SceneReload();
    }
    /// <summary>
    /// ゲーム終了. 
    /// </summary>
    private void Game_End()
    {
        // The probe AE either plays to its last frame or is cut short by a full-screen tap, and
        // both paths reload the scene.
        if (mAeProbeStart.EndFrame)
        {
            GameFunc = null;
            mSortie.SceneReload();
        }
        else if (Garrimex.Touch.CheckTap(
                     0, 0,
                     1920f,
                     1080f,
                     0))
        {
            mAeProbeStart.Stop();
            GameFunc = null;
            mSortie.SceneReload();
        }
    }
}
