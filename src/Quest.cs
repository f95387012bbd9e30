/*
 * Drives the quest list screen. Start requests the menu, background and quest assets and the quest
 * data, and UpdateMain then steps a state machine: it waits for loading, fades in, runs the
 * interactive mode, leaves by fade-out or loading screen, and loads the next scene. While the
 * screen runs, the GameFunc delegate holds the current mode (list, sort filter, confirm dialog,
 * clear report or reward detail), and each mode switches it to the next. LoaderStop puts a wait
 * for pending asset loads before any list rebuild or scene exit. mCell holds one QuestCell per
 * known quest, and Filtering copies a sorted subset into mDispCell. MakeScrollContents then builds
 * one scroll entry per mDispCell element at the same index, which tap handling relies on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using Garrimex;

/// <summary>クエスト.</summary>
public class Quest : BaseScene
{
    /// <summary>シーン管理.</summary>
    public static Quest Instance { get; private set; }

    #region AEデータ順列挙型
    ///<summary>AEデータ順列挙型.</summary>
    private enum AE
    {
        /// <summary>
        /// Index into mAe, with MAX sizing the array. Only BG and TOP are filled by Start, and the
        /// loops over mAe skip null slots.
        /// </summary>
        BG,
        TOP,
        FILTER,
        CONFIRM,
        REPORT,
        MAX
    }
    #endregion

    #region アトラス順列挙型
    ///<summary>アトラス順列挙型.</summary>
    private enum ATLAS
    {
        /// <summary>
        /// Index into mAtlas. Only QUESTS is loaded, and cells use it for type icons, number digits
        /// and info button textures.
        /// </summary>
        BG,
        QUESTS,
        MAX
    }
    #endregion

    #region STEP終了処理の引数に渡す列挙型
    /// <summary>STEP終了処理の引数に渡す列挙型.</summary>
    private enum STEP
    {
        /// <summary>
        /// Values of mStep, advanced by UpdateMain in declaration order from LOAD. NONE has no case
        /// there, so once QUIT has requested the next scene the screen does nothing further.
        /// </summary>
        NONE,	//未初期化.

        LOAD,	//読込.
        INIT,
        FIN,
        GAME,	//メインループ.
        END,
        FOUT,
        QUIT	//終了処理.
    }
    #endregion

    #region 各状態遷移用.
    /// <summary>フェーズ.</summary>
    private STEP mStep = STEP.LOAD;

    /// <summary>初期化フラグ.</summary>
    private bool mInit = false;
    /// <summary>
    /// Runs once before the first UpdateMain. Instance is only taken when empty, so a second Quest
    /// leaves the first registered. Assets arrive in mAe and mAtlas from async callbacks, which is
    /// why Init waits until the LOAD step sees the loaders idle before indexing them.
    /// </summary>
    private void Start()
    {
        if (Instance == null)
        {
            Instance = this;
        }

        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
        // sTouchEv lists the menu buttons with their next scene names, and CheckMainMenuTap
        // receives the tapped entry.
        MainMenu.TEvSet(sTouchEv);


        // The list and the reward detail view live on child objects of this screen, and OnDestroy
        // destroys them explicitly.
        GameObject go = new GameObject("QuestList");
        go.transform.SetParent(transform);
        mScrollViewCanvasSet = go.AddComponent<ScrollViewCanvasSet>();

        go = new GameObject("UIDropStatus");
        go.transform.SetParent(transform);
        mUIDropStatus = go.AddComponent<UIDropStatus>();

        Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (AePlayer ae) =>
        {
            mAe[(int)AE.BG] = ae;
        });

        Loader.Atlas.CreateAsync("Atlas/Quests", (Atlas atlas) =>
        {
            mAtlas[(int)ATLAS.QUESTS] = atlas;
        }, true, true);

        Loader.AePlayer.CreateAsync("Ae/QuestsTop", "Atlas/Quests", (AePlayer ae) =>
        {
            mAe[(int)AE.TOP] = ae;

        });

        mFilter = new QuestFilter("Ae/QuestsSortFilter", "Atlas/Quests");
        mConfirm = new QuestDialogConfirm(this, "Ae/QuestsConfirm", "Atlas/Quests");
        mReport = new QuestDialogReport(this, "Ae/QuestsReport", "Atlas/Quests");

        // Quest data is fetched from the server here. The LOAD step also waits for BaseAPI to be
        // idle, so AddQuestCell in Init reads the fetched UserData.Quest.List.
        UserData.Quest.ServerRead();
    }

    /// <summary>破棄.</summary>
    public override void OnDestroy()
    {
        // Dialogs release their own animations through Delete. Every reference is nulled so the
        // released objects are not reached again.
        if (mFilter != null)
        {
            mFilter.Delete();
            mFilter = null;
        }
		
        if (mConfirm != null)
        {
            mConfirm.Delete();
            mConfirm = null;
        }
		
        if (mReport != null)
        {
            mReport.Delete();
            mReport = null;
        }
		
        if (mScrollViewCanvasSet != null)
        {
            if (mScrollViewCanvasSet.gameObject != null)
            {
                Destroy(mScrollViewCanvasSet.gameObject);
            }
            mScrollViewCanvasSet = null;
        }

        if (mUIDropStatus != null)
        {
            if (mUIDropStatus.gameObject != null)
            {
                Destroy(mUIDropStatus.gameObject);
            }
            mUIDropStatus = null;
        }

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

        // Cells are only dropped here. Their animations are attached to scroll contents and are
        // not deleted by this loop.
        if (mCell != null)
        {
            for (int i = 0; i < mCell.Count; i++)
            {
                mCell[i] = null;
            }
            mCell.Clear();
            mCell = null;
        }

        if (mDispCell != null)
        {
            mDispCell.Clear();
            mDispCell = null;
        }

        if (mEventLimitTime != null)
        {
            mEventLimitTime.Clear();
            mEventLimitTime = null;
        }
        // Instance is cleared so that the next Quest screen can register itself in Start.
        Instance = null;

        BaseLoader.ClearAll(true);

        base.OnDestroy();
    }
    #endregion

    #region 初期化
    /// <summary>初期化.</summary>
    private void Init()
    {
        // Called once from the LOAD step, after loaders and the API are idle, so mAe and mAtlas
        // are filled. mInit gates Disp, which UpdateMain calls every frame, even before this
        // point.
        mInit = true;
        // Named layers in the top animation are replaced with interactive wrappers: a two-texture
        // toggle bound to its tap area, a range layer whose Range Game_Filter later sets, and the
        // scrollbar and list area layers drawn through the ScrollView.
        mAe[(int)AE.TOP]["ToggleFont"] = new AeLayerToggleButton(mAtlas[(int)ATLAS.QUESTS]["ToggleBtnFont1"], mAtlas[(int)ATLAS.QUESTS]["ToggleBtnFont2"], mAe[(int)AE.TOP]["ToggleTapArea"]);
        mToggleBtn = mAe[(int)AE.TOP]["ToggleFont"] as AeLayerToggleButton;
        mAe[(int)AE.TOP]["SortBtnFont"] = new AeLayerRange(mAtlas[(int)ATLAS.QUESTS], "SortBtnFont", 7);
        mSortBtn = mAe[(int)AE.TOP]["SortBtnFont"] as AeLayerRange;
        mAe[(int)AE.TOP]["ScrollBar"] = new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollbar));
        mAe[(int)AE.TOP]["ListArea"] = new ScrollView.AeLayer(new ScrollView.AeLayer.DispFunc(mScrollView.DispScrollRect));

        mFilter.Init();
        mConfirm.Init();
        mReport.Init();
        mUIDropStatus.Init();
        mAe[(int)AE.TOP].Play();
        mAe[(int)AE.BG].Play();
        MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
        MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);
        Loader.AeBinary.Clear();
        Loader.AePlayer.Clear();

        mCell = new List<QuestCell>();

        // The first list shows every quest that is not None and not ended, of any type, which
        // matches IsEndQuest starting false.
        AddQuestCell();
        Filtering(QUEST_TYPE.NONE, false);
        MakeScrollContents();

        // Input handling starts only now. Until this point GameFunc is null and Game does nothing.
        GameFunc = Game_Top;
    }

    #endregion

    #region メインループ
    /// <summary>更新.</summary>
    public override void UpdateMain()
    {
        // Each call advances at most one step, and steps that wait re-check their condition every
        // frame.
        switch (mStep)
        {
            case STEP.LOAD:
                // Loads and API calls started in Start must all finish before Init indexes the
                // loaded assets.
                if (BaseLoader.IsBusy == false && BaseAPI.IsBusy == false)
                {
                    BaseLoader.Complete();
                    Init();
                    mStep = STEP.INIT;
                }
                break;
            case STEP.INIT:
                // The fade-in is skipped while the loading screen is still busy, but the step
                // moves to FIN either way. FIN then waits for the fade and for the loading screen
                // before switching it off.
                if (Loader.Screen.IsBusy == false)
                {
                    Fade.In(0.5f);
                }
                mStep = STEP.FIN;
                break;
            case STEP.FIN:
                if (Fade.Check() == false && Loader.Screen.IsWait == false)
                {
                    Loader.Screen.Off();
                    mStep = STEP.GAME;
                }
                break;
            case STEP.GAME:
                Game();
                break;
            case STEP.END:
                // When leaving through the loading screen (mUseLoader, set by GameEnd and
                // ContentsJump), no fade-out is started, and FOUT shows tips on the loading screen
                // instead.
                if (!mUseLoader)
                {
                    Fade.Out(0.5f);
                }
                mStep = STEP.FOUT;
                break;
            case STEP.FOUT:
                if (Fade.Check() == false)
                {
                    MainMenu.TEvClear();
                    MainMenu.Stop(MainMenu.TYPE.TOP);
                    MainMenu.Stop(MainMenu.TYPE.MAIN);
                    if (mUseLoader)
                    {
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }
                    mStep = STEP.QUIT;
                }
                break;
            case STEP.QUIT:
                // mStep becomes NONE, which has no case, so the scene load is requested only once.
                SceneManager.LoadScene(mNextScene);
                mStep = STEP.NONE;
                break;
        }

        // Drawing happens every frame in every step, and Disp itself checks mInit.
        Disp();
    }

    /// <summary>描画.</summary>
    private void Disp()
    {
        // Call order sets the layers: background at BACK; list, filter and reward detail at MAIN;
        // confirm and report dialogs at FRONT over them. The layer is left at MAIN afterwards.
        if (mInit == true)
        {
            Garrimex.Graphic.SetLayer(Layer.BACK);
            mAe[(int)AE.BG].Disp();
            Garrimex.Graphic.SetLayer(Layer.MAIN);
            mAe[(int)AE.TOP].Disp();
            mFilter.Disp();
            mUIDropStatus.Disp();
            Garrimex.Graphic.SetLayer(Layer.FRONT);
            mConfirm.Disp();
            mReport.Disp();
            Garrimex.Graphic.SetLayer(Layer.MAIN);
        }
    }

    /// <summary>ゲーム.</summary>
    private void Game()
    {
        // GameFunc is null while a reward claim waits on the API, or after LoaderStop finishes
        // until its callback sets a mode, and input is ignored for those frames.
        if (GameFunc != null)
        {
            GameFunc();
        }
    }
    #endregion

    #region 各状態ループ
    /// <summary>
    /// Owns the ScrollView, which mScrollView reads through. It must exist before Init binds the
    /// scroll layers to it.
    /// </summary>
    private ScrollViewCanvasSet mScrollViewCanvasSet;
    private ScrollView mScrollView { get { return mScrollViewCanvasSet.mScrollView; } }
    /// <summary>
    /// True when leaving through the loading screen. It chooses between fade-out and loading-screen
    /// tips in END and FOUT.
    /// </summary>
    private bool mUseLoader = false;
    /// <summary>
    /// Current state of the ended-quests toggle, reused every time the list is refiltered.
    /// </summary>
    private bool IsEndQuest = false;
    private string mNextScene;
    private AeLayerToggleButton mToggleBtn;
    private AeLayerRange mSortBtn;
    /// <summary>
    /// Current input mode, run once per frame during the GAME step.
    /// </summary>
    private Action GameFunc;
    private TimeSpan mDailyLimitTime;
    private TimeSpan mWeeklyLimitTime;
    private TimeSpan mMonthlyLimitTime;

    /// <summary>クエスト画面.</summary>
    private void Game_Top()
    {
        // A main menu tap takes priority over every other input in the frame, since it starts
        // leaving the screen.
        if (CheckMainMenuTap(MainMenu.Tap()) == true)
        {
            return;
        }

        //クエスト終了フィルター切り替え.
        if (mToggleBtn.TapButton == true)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // The assignment stores the toggle state so later refilters keep the same ended or
            // open selection. The list is rebuilt only after pending loads have stopped.
            Filtering(mFilter.FilterQuest, IsEndQuest = mToggleBtn.Toggle);
            LoaderStop(() =>
            {
                ClearLoaderTask();
                MakeScrollContents();
                GameFunc = Game_Top;
            });
        }
        //ソートフィルター画面へ
        else if (mAe[(int)AE.TOP]["SortTapArea"].Tap == true)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // Scrolling is turned off while the filter screen is open, and Game_Filter turns it
            // back on.
            SetScrollEnable(false);
            mFilter.Start();
            GameFunc = Game_Filter;
        }
        else
        {
            // mDispCell[i] pairs with m_ScrollContents[i] because MakeScrollContents adds one
            // content per displayed cell in the same order. Entries that are not shown, or whose
            // animation has not loaded yet, are skipped.
            for (int i = 0; i < mScrollView.m_ScrollContents.Count; i++)
            {
                if (mScrollView.m_ScrollContents[i].IsDisp == false)
                {
                    continue;
                }
                if (mScrollView.m_ScrollContents[i].m_Ae == null)
                {
                    continue;
                }
                mTargetCell = mDispCell[i];
                // The tap must register on the list area layer as well as on the cell's info
                // button. Disp opens the detail dialog, and Clear claims the reward.
                if (mAe[(int)AE.TOP]["ListArea"].Tap == true && mTargetCell.Ae["InfoBtn"].Visible == true && mTargetCell.Ae["InfoBtn"].Tap == true)
                {
                    if (mTargetCell.QuestFlagData.Disp == true)
                    {
                        OpenConfirm();
                    }
                    else if (mTargetCell.QuestFlagData.Clear == true)
                    {
                        Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                        // Clearing GameFunc halts input until OpenReport sets Game_Report, so
                        // mTargetCell keeps this cell while the queued calls run.
                        GameFunc = null;

                        // The queued steps run in order: claim the reward and apply the returned
                        // rewards and resources, re-read the quests, then add new quest cells and
                        // open the report.
                        BaseAPI.AddQueue(() =>//@メインAPI
                        {
                            WebAPI.Challenge.receive_reward(mTargetCell.Id, () =>
                            {
                                int num = BaseAPI.getInt(BaseAPI.DATA.REWARD_NUM);
                                var reward = BaseAPI.getData(BaseAPI.DATA.REWARD);
                                if (reward != null)
                                {
                                    Dalrenex.Utility.Acceptance(num, reward);
                                }

                                var resource = BaseAPI.getData(BaseAPI.DATA.RESOURCE);
                                if (resource != null) UserData.Resource.SetServerData(resource);
                            });
                        });

                        BaseAPI.AddQueue(() =>
                        {
                            // After the re-read, the main menu quest notice is cleared when no
                            // cell still has a reward to claim. AddQuestCell and OpenReport are
                            // queued from inside this step so they run after the re-read.
                            UserData.Quest.ServerRead(() =>
                            {
                                // If no cell is still waiting for a reward claim, the notice on the
                                // main menu quest button is cleared.
                                if (mCell.FindIndex((QuestCell a) => { return a.QuestFlagData.Clear == true; }) < 0)
                                {
                                    MainMenu.TEvPush("QuestButton", false);
                                }
                            });
                            BaseAPI.AddQueue(AddQuestCell);
                            BaseAPI.AddQueue(OpenReport);
                        });
                    }
                    // The loop stops after the first info button tap, even when the quest is
                    // neither Disp nor Clear.
                    break;
                }
                else if ((mAe[(int)AE.TOP]["ListArea"].Tap == true && mTargetCell.Ae["ItemIconFrame"].Visible == true && mTargetCell.Ae["ItemIconFrame"].Tap == true) || (mAe[(int)AE.TOP]["ListArea"].LongTap == true && mTargetCell.Ae["ItemIconFrame"].Visible == true && mTargetCell.Ae["ItemIconFrame"].LongTap == true))
                {
                    // A tap or long press on the reward icon also opens the detail dialog.
                    // QuestCell.Init hides the icon frame for quests without an icon, so those
                    // cells never match here.
                    OpenConfirm();
                    break;
                }
            }
        }
    }

    /// <summary>ソートフィルターループ.</summary>
    private void Game_Filter()
    {
        if (CheckMainMenuTap(MainMenu.Tap()) == true)
        {
            return;
        }

        // mFilter.Main runs the filter screen. Once it reports inactive, its choice is applied and
        // the list is rebuilt.
        mFilter.Main();

        if (mFilter.IsActive == false)
        {
            // The sort button shows the chosen filter value, and the ended toggle (IsEndQuest) is
            // kept as it was.
            mSortBtn.Range = mFilter.FilterValue;
            SetScrollEnable(true);
            Filtering(mFilter.FilterQuest, IsEndQuest);
            LoaderStop(() =>
            {
                ClearLoaderTask();
                MakeScrollContents();
                GameFunc = Game_Top;
            });
        }
    }

    /// <summary>クリアレポート.</summary>
    private void Game_Report()
    {
        if (CheckMainMenuTap(MainMenu.Tap()) == true)
        {
            return;
        }
        // The report and confirm modes only forward to their dialog, which leaves through the
        // callbacks given in OpenReport and OpenConfirm.
        mReport.Main();
    }

    /// <summary>確認ダイアログ.</summary>
    private void Game_Confirm()
    {
        if (CheckMainMenuTap(MainMenu.Tap()) == true)
        {
            return;
        }
        mConfirm.Main();
    }
    #endregion

    #region スクロール設定
    /// <summary>スクロール可否の設定.</summary>
    /// <param name="flag">フラグ.</param>
    public void SetScrollEnable(bool flag)
    {
        // Used while a dialog or the filter is open, so the list cannot be dragged underneath it.
        mScrollView.m_ScrollRect.enabled = flag;
        mScrollView.m_Scrollbar.gameObject.SetActive(flag);
    }

    /// <summary>チュートリアル中のスクロール可否の設定.</summary>
    /// <param name="flag">フラグ.</param>
    public void SetScrollEnableTutorial(bool flag)
    {
        // Disabling the EventSystem stops all uGUI input, not only scrolling. The EventSystem is
        // looked up once and cached in mEventSystem, and if none exists the call does nothing.
        if (mEventSystem == null)
        {
            mEventSystem = GameObject.FindObjectOfType<EventSystem>();
        }

        if (mEventSystem != null)
        {
            mEventSystem.enabled = flag;
        }
    }

    private EventSystem mEventSystem;
    #endregion

    #region クリアレポート

    /// <summary>クリアレポートﾛｰﾄﾞ.</summary>
    private void OpenReport()
    {
        // Runs from the API queue after a reward claim and the quest re-read.
        SePlayer.Play("Se/sysse0026");

        SetScrollEnable(false);
        // The cell is marked as seen, and its info and clear icons are hidden.
        mTargetCell.EndNew();
        mTargetCell.Report();
        GameFunc = Game_Report;

        mTargetDialog = mReport;

        // All displayed cell animations are stopped while the report is up. Closing the report
        // rebuilds the list, which creates new cell animations.
        if (mDispCell != null)
        {
            for (int i = 0; i < mDispCell.Count; i++)
            {
                if (mDispCell[i].Ae != null)
                {
                    mDispCell[i].Ae.Stop();
                }
            }
        }
        // The first callback closes the report and rebuilds the list with the current filter and
        // toggle. The last one opens the reward detail and returns to this report afterwards.
        mReport.Start(mTargetCell.Id, () =>
        {
            SetScrollEnable(true);
            Filtering(mFilter.FilterQuest, IsEndQuest);
            LoaderStop(() =>
            {
                ClearLoaderTask();
                MakeScrollContents();
                GameFunc = Game_Top;
            });
        }, null, (reward) =>
        {
            OpenRewardStatus(reward.Type, reward.Reward, () =>
            {
                GameFunc = Game_Report;
            });
        });
    }

    #endregion

    #region 確認ダイアログ.
    /// <summary>確認ダイアログﾛｰﾄﾞ.</summary>
    private void OpenConfirm()
    {
        Dalrenex.Utility.PlayTapSe("Se/sysse0007");

        SetScrollEnable(false);
        mTargetCell.EndNew();
        GameFunc = Game_Confirm;

        mTargetDialog = mConfirm;

        // On accept, ContentsJump picks a destination scene; if there is one, the screen leaves
        // after loads stop, otherwise it returns to the list. Cancel returns to the list, and the
        // reward callback shows reward detail and then comes back to this dialog.
        mConfirm.Start(mTargetCell.Id, () =>
        {
            SetScrollEnable(true);
            if (ContentsJump(mConfirm.QuestId) == true)
            {
                LoaderStop(() =>
                {
                    mStep = STEP.END;
                });
            }
            else
            {
                GameFunc = Game_Top;
            }
        }, () =>
        {
            SetScrollEnable(true);
            GameFunc = Game_Top;
        }, (reward) =>
        {
            OpenRewardStatus(reward.Type, reward.Reward, () =>
            {
                GameFunc = Game_Confirm;
            });
        });
    }
    #endregion

    #region リワードステータス
    /// <summary>
    /// Waits for pending loads and cancels the unfinished ones. It then hides the dialog, list and
    /// top animation and hands input to the reward detail view. mTargetDialog must already be set
    /// by OpenConfirm or OpenReport.
    /// </summary>
    void OpenRewardStatus(REWORD reward_type, string reward_id, Action onEnd)
    {
        LoaderStop(() =>
        {
            ClearLoaderTask();

            mTargetDialog.mAe.Stop();
            mAe[(int)AE.TOP].Stop();
            mScrollViewCanvasSet.gameObject.SetActive(false);
            // While the detail view is shown, each frame runs its Update instead of a quest mode.
            GameFunc = mUIDropStatus.Update;

            MainMenu.TEvParam("ReturnButton", false, true, true);
            mUIDropStatus.Show(
                reward_type,
                reward_id,
                () =>
                {
                    mTargetDialog.mAe.Play();
                    mAe[(int)AE.TOP].Play();
                    mScrollViewCanvasSet.gameObject.SetActive(true);

                    // Cells whose animation load was cancelled by ClearLoaderTask still have no
                    // m_Ae, so they are requested again with their original index.
                    for (int i = 0; i < mScrollView.m_ScrollContents.Count; i++)
                    {
                        if (mScrollView.m_ScrollContents[i].m_Ae == null)
                        {
                            CreateCell(mScrollView.m_ScrollContents[i], mDispCell[i], i);
                        }
                    }

                    MainMenu.TEvParam("ReturnButton", false, false, false);

                    // onEnd is cleared after its first call, so it cannot run twice.
                    if (onEnd != null)
                    {
                        onEnd();
                        onEnd = null;
                    }
                },
                (tev) =>
                {
                    // A menu tap from the detail view leaves the screen the same way as from any
                    // quest mode.
                    CheckMainMenuTap(tev);
                    MainMenu.TEvParam("ReturnButton", false, false, false);
                },
                () =>
                {
                    // The third callback leaves toward the Sortie scene.
                    GameEnd("Sortie");
                    MainMenu.TEvParam("ReturnButton", false, false, false);
                }
            );
        }
        );
    }
    #endregion

    #region メインメニューﾀｯﾁ判定
    /// <summary>
    /// Last menu event passed to CheckMainMenuTap. The LoaderStop callback reads this field once
    /// loads have stopped, not the value captured at the time of the tap.
    /// </summary>
    MainMenu.TEv mtev;

    /// <summary>メインメニューﾀｯﾁ判定.</summary>
    bool CheckMainMenuTap(MainMenu.TEv tev)
    {
        // Returns true when a menu button was tapped, so the caller stops handling input for the
        // frame. Leaving waits for loads through LoaderStop, which replaces GameFunc, so later
        // frames do not check the menu again.
        mtev = tev;
        if (mtev != null)
        {
            LoaderStop(() =>
            {
                GameEnd(mtev.SceneNext);
            });
            return true;
        }
        return false;
    }

    /// <summary>ｹﾞｰﾑ終了.</summary>
    /// <param name="nextScene">次シーン名.</param>
    void GameEnd(string nextScene)
    {
        // Leaving through here always uses the loading screen and tips rather than a fade-out.
        mNextScene = nextScene;
        mStep = STEP.END;
        mUseLoader = true;
    }
    #endregion

    #region ローダー制御

    /// <summary>ローダー停止まち.</summary>
    /// <param name="onStop">後処理.</param>
    void LoaderStop(Action onStop)
    {
        // Turns the loader off and replaces GameFunc with a check that waits for the loader to go
        // idle. It then clears GameFunc and runs onStop once. onStop must set the next mode or
        // step itself, or input stays off.
        BaseLoader.Enable = false;
        GameFunc = () =>
        {
            if (BaseLoader.IsBusy == false)
            {
                GameFunc = null;
                if (onStop != null)
                {
                    onStop();
                    onStop = null;
                }
            }
        };
    }
    #endregion

    #region ｽｸﾛｰﾙ管理

    private void MakeScrollContents()
    {
        // Discards all scroll entries and rebuilds them from mDispCell, resetting the scrollbar
        // value on every rebuild.
        mScrollView.Stop();
        mScrollView.DeleteAllContent();

        mScrollView.m_Scrollbar.value = 1.0f;

        // An empty selection hides the scrollbar and shows the QUEST_NONE system text in the
        // Nothing layer instead.
        if (mDispCell.Count == 0)
        {
            mScrollView.m_Scrollbar.gameObject.SetActive(false);
            mAe[(int)AE.TOP]["Nothing"].String = OriginData.SysTexts["QUEST_NONE"];
        }
        else
        {
            mScrollView.m_Scrollbar.gameObject.SetActive(true);
            mAe[(int)AE.TOP]["Nothing"].String = string.Empty;
            for (int i = 0; i < mDispCell.Count; i++)
            {
                // Each entry is 192 units tall. Its animation loads asynchronously, so m_Ae stays
                // null until SetUpCell runs.
                ScrollContent sc = mScrollView.AddContent(192.0f);
                CreateCell(sc, mDispCell[i], i);
            }
        }
    }

    private void CreateCell(ScrollContent sc, QuestCell cell, int idx)
    {
        // The two loads can finish in either order. Both callbacks share these locals and call
        // SetUpCell, which returns until every needed asset has arrived, so the cell is set up by
        // whichever load finishes last. Without an icon path, only the animation is waited for.
        AePlayer cellAe = null;
        Atlas cellAtlas = null;
        Loader.AePlayer.CreateAsync("Ae/QuestsCell", "Atlas/Quests", (AePlayer ae) =>
        {
            cellAe = ae;
            SetUpCell(sc, cell, idx, cellAe, cellAtlas);
        });
        if (string.IsNullOrEmpty(cell.IconPath) == false)
        {
            Loader.Atlas.CreateAsync(cell.IconPath, (Atlas atlas_icon) =>
            {
                cellAtlas = atlas_icon;
                SetUpCell(sc, cell, idx, cellAe, cellAtlas);
            }
            , true, true);
        }
    }

    private void SetUpCell(ScrollContent sc, QuestCell cell, int idx, AePlayer ae, Atlas atlas_icon)
    {
        if (ae == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(cell.IconPath) == false && atlas_icon == null)
        {
            return;
        }

        ae.Play();
        sc.m_Ae = ae;
        // The index is appended with three digits, so entry 7 gets "007".
        sc.name += idx.ToString("000");

        bool bLimitTime = false;
        TimeSpan ts = TimeSpan.Zero;
        // Only quests with an end time show a remaining time. Otherwise ts stays zero and Init
        // ignores it.
        if (cell.QuestData.EnableEndAt)
        {
            bLimitTime = true;
            ts = cell.QuestData.RemainTime;
        }

        cell.Init(ae, mAtlas[(int)ATLAS.QUESTS], atlas_icon, bLimitTime, ts);
    }
    #endregion

    #region その他
    /// <summary>終了用ﾛｰﾀﾞｰのﾀｽｸを破棄.</summary>
    private void ClearLoaderTask()
    {
        // Drops pending cell animation loads. Icon atlases are cleared only when they have not
        // finished loading, so icons already loaded stay available.
        Loader.AePlayer.Clear();

        //アイコンの破棄
        for (int i = 0; i < mDispCell.Count; i++)
        {
            if (string.IsNullOrEmpty(mDispCell[i].IconPath) == false)
            {
                Loader.Atlas atlas = Loader.Atlas.FindData(mDispCell[i].IconPath);
                if (atlas != null && atlas.IsLoaded == false)
                {
                    Loader.Atlas.Clear(mDispCell[i].IconPath);
                }
            }
        }
    }

    /// <summary>リスト整列.</summary>
    /// <param name="qtype">目的のクエストタイプ.</param>
    /// <param name="isEndQuest">クリア済みか.</param>
    private void Filtering(QUEST_TYPE qtype, bool isEndQuest)
    {
        // Rebuilds mDispCell from mCell. A cell must match the ended flag and must not be None,
        // and QUEST_TYPE.NONE accepts every type.
        mDispCell.Clear();

        if (qtype == QUEST_TYPE.NONE)
        {//未選択時
            foreach (QuestCell cell in mCell)
            {
                if (cell.QuestFlagData.End == isEndQuest && !cell.QuestFlagData.None)
                {
                    mDispCell.Add(cell);
                }
            }
        }
        else
        {
            foreach (QuestCell cell in mCell)
            {
                if (cell.QuestType == qtype && cell.QuestFlagData.End == isEndQuest && !cell.QuestFlagData.None)
                {
                    mDispCell.Add(cell);
                }
            }
        }

        //クリア済みを先頭でソート
        mDispCell.Sort((QuestCell a, QuestCell b) =>
        {
            // Each side scores 2 when cleared and 1 when its SortID is the smaller, and the higher
            // score comes first. For example, a cleared SortID 5 against an open SortID 3 scores 2
            // to 1, so the cleared one goes first. Two cleared quests with SortID 3 and 5 score 3
            // to 2, so SortID 3 goes first. Equal state and SortID return 0.
            int aa = 0;
            int bb = 0;
            if (a.QuestData.Clear == true) aa |= 2;
            if (b.QuestData.Clear == true) bb |= 2;
            if (a.QuestData.SortID < b.QuestData.SortID) aa |= 1;
            if (b.QuestData.SortID < a.QuestData.SortID) bb |= 1;
            return bb - aa;
        });
    }

    /// <summary>コンテンツへのジャンプ.</summary>
    /// <param name="qid">クエストID.</param>
    /// <returns>可否</returns>
    bool ContentsJump(int qid)
    {
        // Maps the quest's jump target to a scene name and sets mUseLoader. It returns false for
        // NONE or any unlisted value, which makes the confirm dialog return to the list.
        QuestData d = UserData.Quest[qid];
        switch (d.JumpContents)
        {
            case QUEST_JUMP.NONE:
                return false;
            case QUEST_JUMP.JUMP_MISSION:
                mNextScene = "Sortie";
                // A mission jump passes the challenge id on through UniverseMap, unless the
                // parameter is the literal "NONE".
                if (d.JumpParam != "NONE")
                {
                    UniverseMap.ChallengeID = d.JumpParam;
                }
                mUseLoader = true;
                return true;
            case QUEST_JUMP.JUMP_GIRL:
                mNextScene = "StarLobby";
                mUseLoader = true;
                return true;
            case QUEST_JUMP.JUMP_GG:
                mNextScene = "Factory";
                mUseLoader = true;
                return true;
            case QUEST_JUMP.JUMP_DRUFT:
                mNextScene = "CosmicDraft";
                mUseLoader = true;
                return true;
            case QUEST_JUMP.JUMP_GACHA:
                mNextScene = "Gacha";
                mUseLoader = true;
                return true;
            case QUEST_JUMP.JUMP_VRMISSION:
                mNextScene = "VRMissionLobby";
                mUseLoader = true;
                return true;
        }
        return false;
    }

    /// <summary>所持してるクエスト情報を作る.</summary>
    private void AddQuestCell()
    {
        // Adds a cell for each quest that is not None and not yet in mCell. Existing cells are
        // kept and none are removed, so calling this again after a re-read only appends new
        // quests.
        foreach (KeyValuePair<int, QuestData> quest in UserData.Quest.List)
        {
            if (quest.Value.None == true) { continue; }
            if (mCell.FindIndex((QuestCell a) => { return a.Id == quest.Value.ID; }) < 0)
            {
                mCell.Add(new QuestCell(quest.Value.ID));
            }
        }
    }

    #endregion

    #region 内部変数
    /// <summary>AEﾃﾞｰﾀ.</summary>
    private AePlayer[] mAe = new AePlayer[(int)AE.MAX];

    /// <summary>アトラスデータ.</summary>
    private Atlas[] mAtlas = new Atlas[(int)ATLAS.MAX];

    /// <summary>フィルター画面.</summary>
    private QuestFilter mFilter;

    /// <summary>確認ﾀﾞｲｱﾛｸﾞ.</summary>
    private QuestDialogConfirm mConfirm;

    /// <summary>リポート画面.</summary>
    private QuestDialogReport mReport;

    /// <summary>
    /// Reward detail view. OpenRewardStatus hands it input through GameFunc.
    /// </summary>
    private UIDropStatus mUIDropStatus;

    /// <summary>セルデータ.</summary>
    private List<QuestCell> mCell;

    /// <summary>表示用のデータ.</summary>
    private List<QuestCell> mDispCell = new List<QuestCell>();

    /// <summary>操作対象のセル.</summary>
    private QuestCell mTargetCell;

    /// <summary>表示中のダイアログ.</summary>
    private QuestDialog mTargetDialog;

    /// <summary>イベントクエストの残り時間管理用.</summary>
    private Dictionary<string, TimeSpan> mEventLimitTime = new Dictionary<string, TimeSpan>();

    /// <summary>メインメニューボタン ID.</summary>
    static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
    {
        //TOP.
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton", null, 0, false, false, false),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton", "CCC", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton", "SubMenu", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage", "Mail", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", 5, true),

        //MAIN.
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton", "Shop", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton", "Sortie", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton", "Team", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton", "Gacha", 5, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest", 5, true, false),
    };
    #endregion
}

/// <summary>クエスト情報管理.</summary>
class QuestCell
{
    /// <summary>クエストID.</summary>
    public readonly int Id;
    /// <summary>クエストタイプ.</summary>
    public readonly QUEST_TYPE QuestType;
    /// <summary>コンストラクタ.</summary>
    /// <param name="id">対象のクエストID.</param>
    public QuestCell(int id)
    {
        // Id is assigned first because the QuestData property looks the quest up by it. The type
        // is clamped to at least 1, so a stored 0 becomes 1, and Init builds the type icon name
        // from this value.
        Id = id;
        QuestType = (QUEST_TYPE)Mathf.Max((int)QuestData.Type, 1);
    }

    /// <summary>アイコンへのパス.</summary>
    public string IconPath
    {
        // Icon path of the first reward, or empty when the quest has no rewards. An empty path
        // means no icon atlas is loaded and the icon frame is hidden.
        get { return UserData.Quest[Id].Reward.Length > 0 ? UserData.Quest[Id].Reward[0].IconPath : string.Empty; }
    }

    /// <summary>AEデータ.</summary>
    public AePlayer Ae { get; private set; }

    /// <summary>クエストデータの参照.</summary>
    public QuestData QuestData { get { return UserData.Quest[Id]; } }
    /// <summary>クエストデータの参照.</summary>
    public QuestData QuestFlagData { get { return UserData.Quest[Id]; } }

    /// <summary>初期化.</summary>
    /// <param name="ae">AEﾃﾞｰﾀ.</param>
    /// <param name="atlas">アトラス.</param>
    /// <param name="atlas_icon">アイコン.</param>
    /// <param name="bLimitTime">残り時間を表示するか.</param>
    /// <param name="ts">残り時間.</param>
    public void Init(AePlayer ae, Atlas atlas, Atlas atlas_icon, bool bLimitTime, TimeSpan ts)
    {
        // Both QuestData and QuestFlagData look up UserData.Quest[Id] on each access. The
        // remaining time is shown in its largest whole unit: 2 days 5 hours shows 2 days, 0 days 3
        // hours shows 3 hours, and anything shorter shows minutes.
        Ae = ae;
        if (bLimitTime)
        {
            if (ts.Days > 0)
            {
                Ae["Limit"].String = string.Format(OriginData.SysTexts["QUEST_LIMIT_TIME_DAY"], ts.Days);
            }
            else if (ts.Hours > 0)
            {
                Ae["Limit"].String = string.Format(OriginData.SysTexts["QUEST_LIMIT_TIME_HOUR"], ts.Hours);
            }
            else
            {
                Ae["Limit"].String = string.Format(OriginData.SysTexts["QUEST_LIMIT_TIME_MINUTES"], ts.Minutes);
            }
        }
        Ae["QuestsName"].String = QuestData.Name;
        Ae["BasicRewardNum3"].String = QuestData.RewardR.ToString();
        Ae["BasicRewardNum2"].String = QuestData.RewardP.ToString();
        Ae["BasicRewardNum1"].String = QuestData.RewardG.ToString();
        Ae["BasicRewardNum4"].String = QuestData.RewardN.ToString();
        if (atlas_icon != null)
        {
            Ae["ItemIcon"].Texture = atlas_icon[0];
        }
        else
        {
            Ae["ItemIconFrame"].Visible = false;
        }

        Ae["Progress"].String = OriginData.SysTexts["QUEST_CELL_PROGRESS"];
        // The texture name joins "QuestsType" and the type number, so type 2 uses "QuestsType2".
        Ae["QuestsType"].Texture = atlas["QuestsType" + (int)QuestType];
        // Progress is capped at MaxCount, so 12 of 10 shows 10 with a full bar (rate 1.0).
        int num = QuestData.NowCount > QuestFlagData.MaxCount ? QuestFlagData.MaxCount : QuestData.NowCount;//@今現在の進捗
        AeNumberUtils.SetAeNumber(Ae, "QuestsNowNum", atlas, "QuestsNum", 5, num, true, false, false);
        AeNumberUtils.SetAeNumber(Ae, "QuestsMaxNum", atlas, "QuestsNum", 5, QuestFlagData.MaxCount, true, false, false);
        Ae["ProgressBar"] = new AeLayerGauge(Ae["ProgressBar"]);
        ((AeLayerGauge)Ae["ProgressBar"]).Rate = (float)num / QuestFlagData.MaxCount;

        // Ended quests never show the new mark and always show the clear icon, and cleared quests
        // show it too. The info button is hidden for ended quests; otherwise Disp is checked
        // before Clear to pick its texture.
        Ae["NewMark"].Visible = QuestFlagData.End ? false : QuestFlagData.IsNew;
        Ae["QuestsClearIcon"].Visible = QuestFlagData.Clear || QuestFlagData.End;
        if (QuestFlagData.End)
        {
            Ae["InfoBtn"].Visible = false;
        }
        else if (QuestFlagData.Disp == true)
        {
            Ae["InfoBtn"].Texture = atlas["QuestsInfoBtn1"];
        }
        else if (QuestFlagData.Clear == true)
        {
            Ae["InfoBtn"].Texture = atlas["QuestsInfoBtn2"];
        }
    }

    /// <summary>NEWフラグの無効化.</summary>
    public void EndNew()
    {
        // The flag is written into the quest data in UserData.Quest, so other readers of that
        // entry see it too.
        QuestData.NewState = UserData.NEW_FLAG.NONE;
        Ae["NewMark"].Visible = false;
    }

    /// <summary>クリアレポート.</summary>
    public void Report()
    {
        // Called when the report opens. Both icons stay hidden until the list is rebuilt.
        Ae["InfoBtn"].Visible = false;
        Ae["QuestsClearIcon"].Visible = false;
    }
}
