/*
 * Runs a VR battle as a chain of sub-scene components on one GameObject. Start loads the shared
 * battle assets and adds VRBattleStart, and from then on UpdateMain dispatches through UpdateFunc.
 * Update_Init waits until loaders and API calls are idle and the sub-scene reports ready, then
 * calls its Init and moves to Update_Game, which calls Game and then Disp every frame.
 * SubSceneChange destroys the current sub-scene and waits for it to be gone before adding the next
 * type.
 */
using Garrimex;
using System;
using UnityEngine;



/// <summary>
/// VR専用のバトルベース
/// </summary>
public class VRBattleBase : BaseScene
{
    protected Action UpdateFunc = null;
    
    // VR専用
    protected Type mNextSubSceneType;
    protected IVRBattle mSubScene = null;

    // サブから参照する用
    public CinemaPlayer mWarpLoopCinema = null;
    public EventCutin mEventCutin = null;
    public GameObject mCommonEnv = null;
    public ArenaMapDataDic.Data mArenaMapData;
    public BattleCamera mBattleCamera = null;

    /// <summary>
    /// 開始
    /// </summary>
    void Start()
    {
        mBattleCamera = GetComponentInChildren<BattleCamera>();
        mBattleCamera.mGameObject.SetActive(false);
        // 共通アトラスロード
        Loader.Atlas.CreateAsync("Atlas/CommonBattle");
        Loader.Atlas.CreateAsync("Atlas/BattleMain");
        //ワープループカメラロード
        mWarpLoopCinema = new CinemaPlayer("Model/Camera/WarpLoop", null, false);
        //カットイン(SpEvent)Loader作成
        mEventCutin = new EventCutin();
        mEventCutin.Load();

        // IsReady on the added component stays false until Unity runs its Start, which is why
        // Update_Init polls it.
        mSubScene = gameObject.AddComponent<VRBattleStart>();
        UpdateFunc = Update_Init;
    }


    /// <summary>
    /// 終了
    /// </summary>
    public override void OnDestroy()
    {
        if (mWarpLoopCinema != null)
        {
            mWarpLoopCinema.Delete(); mWarpLoopCinema = null;
        }
        if (mEventCutin != null)
        {
            mEventCutin.Delete(); mEventCutin = null;
        }
        mBattleCamera = null;
        // 共通アトラス削除
        Loader.Atlas.Clear("Atlas/CommonBattle");
        Loader.Atlas.Clear("Atlas/BattleMain");
        Loader.Model.Clear(false);
        BaseLoader.ClearAll(true);
        base.OnDestroy();
    }


    /// <summary>
    /// 更新
    /// </summary>
    public override void UpdateMain()
    {
        if (UpdateFunc != null) UpdateFunc();
    }


    /// <summary>
    /// 初期化
    /// </summary>
    protected void Update_Init()
    {
        if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
        {
            if (mSubScene.IsReady)
            {
                Loader.Screen.Off();
                mSubScene.Init();
                UpdateFunc = Update_Game;
            }
        }
    }


    /// <summary>
    /// ゲーム
    /// </summary>
    void Update_Game()
    {
        mSubScene.Game();
        mSubScene.Disp();
    }


    #region サブシーンチェンジ

    /// <summary>
    /// サブシーン更新
    /// </summary>
    void Update_SubSceneChange()
    {
        // Unity's Destroy takes effect later, and until then the reference does not compare equal
        // to null, so the next component is added only after the old one is gone.
        if (mSubScene == null)
        {
            BaseLoader.ClearAll(true);
            Graphic.Clear();
            Memory.Clear();
            // The type passed to SubSceneChange must derive from IVRBattle, or this cast throws.
            mSubScene = (IVRBattle)gameObject.AddComponent(mNextSubSceneType);
            UpdateFunc = Update_Init;
        }
    }


    /// <summary>
    /// サブシーン切り替え
    /// </summary>
    public void SubSceneChange(Type nextSubSceneType)
    {
        mNextSubSceneType = nextSubSceneType;
        Destroy(mSubScene);
        UpdateFunc = Update_SubSceneChange;
    }

    #endregion
}
