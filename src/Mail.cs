using Garrimex;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Mailbox scene: a LOAD step waits for loaders and API, then input runs through the MainFunc
/// delegate, swapped per mode (list input, bulk claim, dialog wait, loader stop).
/// </summary>
public class Mail : BaseScene
{
    /// <summary>
    /// One cell per mail in the full list, indexed by display position in StartMakeSC; sized once
    /// when the server read completes.
    /// </summary>
    AePlayer[] mAeCell;
    /// <summary>
    /// Indexed by the AE enum; only the first AE.Length entries are loaded, so the third entry is
    /// never read.
    /// </summary>
    readonly PathTable[] m_AePathTbl = new PathTable[]
    {
            new PathTable("Ae/Menu_Bg", "Atlas/Menu_Bg"),
            new PathTable("Ae/MailBox", "Atlas/Mail"),
            new PathTable("Ae/Mail", "Atlas/Mail"),
    };

    enum AE
    {
        BG = 0,
        MAILBOX,
        Length
    }
    enum STEP
    {
        NONE = 0,
        LOAD,
        MAIL_BOX,
        MAIL,
        END,
    }
    enum BULK_STEP
    {
        NONE = 0,
        INIT,
        CHECK,
        MAIL_BOX,
        END,
    }
    enum STATE
    {
        UNREAD,
        READ,
    }
    /// <summary>
    /// Indexes into Flag; UNREAD and READ act as a pair of tab states, ALL_GET enables the bulk
    /// claim button.
    /// </summary>
    enum BTTON
    {
        UNREAD,
        READ,
        ALL_GET,
        MAX
    }

    /// <summary>
    /// The Parameter field is cast to STEP when tapped, so STEP.END here makes the scene fade out
    /// and load SceneNext.
    /// </summary>
    static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
    {
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton", null, (int)STEP.NONE, false, false, false),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton", "CCC", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton", "SubMenu", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage", "Mail", (int)STEP.END, true, false, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton", "Shop", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton", "StarBadgeShop", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton", "Shop", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton", "Sortie", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton", "Team", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton", "Factory", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton", "StarLobby", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton", "Gacha", (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton", "Quest", (int)STEP.END, true, true, true),
    };

    AePlayer[] mAe = new AePlayer[(int)AE.Length];
    /// <summary>
    /// Scenes that are not remembered as the return target, so coming back from them keeps the
    /// earlier sBeforeScene.
    /// </summary>
    readonly string[] mIgnoreScene = new string[] { "Shop" };
    Atlas mAtlas;
    bool mUseLoader;
    STEP mStep;
    BULK_STEP mBulkStep = BULK_STEP.NONE;
    bool mBulkActive = false;
    System.Action MainFunc;
    string mNextScene;
    /// <summary>
    /// Static so the return target survives leaving and re-entering this scene through an ignored
    /// scene.
    /// </summary>
    static string sBeforeScene;
    
    List<HoldMail> mAllMailList;
    List<HoldMail> mDispMailList;
    bool[] Flag;

    [UnityEngine.SerializeField]
    ScrollView mScrollMailBox;
    ScrollRewardCell mScrollRewardCell;
    STATE mState;
    List<RewardItem> mBulkItems = new List<RewardItem>();

    void Start()
    {
        mUseLoader = false;
        // Runs asynchronously; Flag is assigned later in Start, so this callback relies on
        // completing after Start returns, otherwise Flag is still null.
        UserData.Mails.ServerRead(() =>
        {
            mAllMailList = new List<HoldMail>(UserData.Mails.List.Values);
            mDispMailList = new List<HoldMail>(mAllMailList);
            mAeCell = new AePlayer[mAllMailList.Count];
            for (int i = 0; i < mAllMailList.Count; i++)
            {
                // Copy of the loop variable so each async callback writes its own slot.
                int n = i;
                Loader.AePlayer.CreateAsync("Ae/MailboxCell", "Atlas/Mail", (AePlayer ae) =>
                {
                    mAeCell[n] = ae;
                });
            }

            if (mAllMailList == null)
                return;
            for (int i = 0; i < mAllMailList.Count; i++)
            {
                // Enables bulk claim only for an unread mail that carries a reward; DispListCreate
                // later enables it for any unread mail.
                if (!mAllMailList[i].IsRead && mAllMailList[i].RewardID != "NONE")
                {
                    Flag[(int)BTTON.ALL_GET] = true;
                    break;
                }
            }
        });

        mScrollRewardCell = new ScrollRewardCell(transform);

        // メニュー共通パーツ読み込み
        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
        MainMenu.TEvSet(sTouchEv);

        Loader.Atlas.CreateAsync("Atlas/Mail", (atlas) =>
        {
            mAtlas = atlas;
        }, true, true);

        for (int i = 0; i < (int)AE.Length; i++)
        {
            int index = i;
            Loader.AePlayer.CreateAsync(m_AePathTbl[index].binaryPath, m_AePathTbl[index].atlasPath, (ap) =>
            {
                mAe[index] = ap;
            });
        }

        mStep = STEP.LOAD;
        mBulkStep = BULK_STEP.NONE;
        mBulkActive = false;
        // Tabs start on unread; ALL_GET is recomputed in DispListCreate once the list is built.
        Flag = new bool[(int)BTTON.MAX];
        Flag[(int)BTTON.UNREAD] = true;
        Flag[(int)BTTON.READ] = false;
        Flag[(int)BTTON.ALL_GET] = false;
    }

    public override void OnDestroy()
    {
        mAtlas = null;

        if (mAllMailList != null)
        {
            mAllMailList.Clear();
            mAllMailList = null;
        }
        if (mDispMailList != null)
        {
            mDispMailList.Clear();
            mDispMailList = null;
        }
        if (mAe != null)
        {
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
        if (mAeCell != null)
        {
            for (int i = 0; i < mAeCell.Length; ++i)
            {
                if (mAeCell[i] != null)
                {
                    mAeCell[i].Delete();
                    mAeCell[i] = null;
                }
            }
            mAeCell = null;
        }

        if (mScrollRewardCell != null)
        {
            mScrollRewardCell.Delete();
            mScrollRewardCell = null;
        }

        if (mBulkItems != null)
        {
            mBulkItems.Clear();
            mBulkItems = null;
        }

        // Release loader caches after the players and cells above are deleted.
        BaseLoader.ClearAll(true);

        base.OnDestroy();
    }

    void Init()
    {
        // Clear loader caches after all assets of the LOAD step are held in mAe and mAtlas.
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);

        mAe[(int)AE.BG].Play();
        mAe[(int)AE.MAILBOX].Play();

        MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
        MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);

        // シーン復帰の設定
        // 無視情報から戻ると戻り先失うのでバックアップとって条件外の場合使う
        if (!string.IsNullOrEmpty(SceneManager.OldSceneName))
        {
            // Saves OldSceneName only when the loop reaches the last entry without a match; a
            // match breaks first and keeps the previous value.
            for (int i = 0; i < mIgnoreScene.Length; i++)
            {
                if (SceneManager.OldSceneName == mIgnoreScene[i])
                    break;
                //ループが正常終了した場合でもシーンを条件外として保存する
                if (i == mIgnoreScene.Length - 1)
                    sBeforeScene = SceneManager.OldSceneName;
            }
            if (string.IsNullOrEmpty(sBeforeScene))
                sBeforeScene = "CCC";
        }
        else
            sBeforeScene = "CCC";

        mNextScene = string.Empty;

        mAe[(int)AE.MAILBOX]["Text1"].String = OriginData.SysTexts["MAIL_BOX_TEXT1"];
        mAe[(int)AE.MAILBOX]["Text2"].String = OriginData.SysTexts["MAIL_BOX_TEXT2"];

        Dalrenex.Utility.SetLayerAll(mScrollMailBox.gameObject, UnityEngine.LayerMask.NameToLayer("UI"));
        // Binds the scroll view rect and bar to Ae layers so their taps and positions follow the
        // Ae layout.
        mAe[(int)AE.MAILBOX]["AreaPos"] = new ScrollView.AeLayer(mScrollMailBox.DispScrollRect);
        mAe[(int)AE.MAILBOX]["Scroll"] = new ScrollView.AeLayer(mScrollMailBox.DispScrollbar);
        mScrollMailBox.Stop();
        mScrollMailBox.m_ScrollRect.enabled = true;
        mScrollMailBox.m_Scrollbar.enabled = true;
        mScrollMailBox.m_ScrollContents.m_List.Clear();
        mScrollMailBox.m_Scrollbar.value = 1f;

        mAe[(int)AE.MAILBOX]["UnreadBtn"].Texture = Flag[(int)BTTON.UNREAD] ? mAtlas["UnreadBtn2"] : mAtlas["UnreadBtn1"];
        mAe[(int)AE.MAILBOX]["ReadBtn"].Texture = Flag[(int)BTTON.READ] ? mAtlas["ReadBtn2"] : mAtlas["ReadBtn1"];
        mAe[(int)AE.MAILBOX]["AllGetBtn"].Texture = Flag[(int)BTTON.ALL_GET] ? mAtlas["AllGetBtn2"] : mAtlas["AllGetBtn1"];
    }

    public override void UpdateMain()
    {
        switch (mStep)
        {
            case STEP.LOAD:
                // Init dereferences mAe, mAtlas and the cells, so it waits until every async load
                // and the mail server read finish.
                if (!BaseLoader.IsBusy && !BaseLoader.IsBusy && !BaseAPI.IsBusy)
                {
                    BaseLoader.Complete();
                    Init();
                    if (!Loader.Screen.IsBusy)
                        Fade.In(0.5f);
                    mStep = STEP.NONE;
                    // Polled each frame until the fade ends and the loading screen is no longer
                    // waiting; only then input starts and the list is built.
                    new Task(() =>
                    {
                        if (!Fade.Check() && !Loader.Screen.IsWait)
                        {
                            Loader.Screen.Off();
                            mStep = STEP.MAIL_BOX;
                            MainFunc = MailBoxInput;
                            Task.ClearSelf();

                            DispListCreate();
                            StartMakeSC();
                        }
                    }, Garrimex.Priority.USER_SCENE_MAIN);
                }
                break;
            case STEP.MAIL_BOX:
                Game();
                break;
            // Refresh the menu's new-mail badge before leaving, since reads here can change
            // UserData.Mails.IsNew.
            case STEP.END:
                // メニューボタンの状態変更
                MainMenu.TEvPush("MenuMessage", UserData.Mails.IsNew);

                // When the loading screen is used it covers the transition, so no fade-out is
                // started.
                if (!mUseLoader)
                    Fade.Out(0.5f);
                mStep = STEP.NONE;
                new Task(() =>
                {
                    if (!Fade.Check())
                    {
                        MainMenu.TEvClear();
                        MainMenu.Stop(MainMenu.TYPE.TOP);
                        MainMenu.Stop(MainMenu.TYPE.MAIN);

                        if (mUseLoader)
                        {
                            Loader.Screen.OnTips(OriginData.GetTips());
                        }
                        if (string.IsNullOrEmpty(mNextScene))
                            UnityEngine.Debug.LogWarning("復帰するシーンが指定されていません");
                        else
                            SceneManager.LoadScene(mNextScene);
                        Task.ClearSelf();
                    }
                }, Garrimex.Priority.USER_SCENE_MAIN);
                break;
        }
        Disp();
    }

    void DispOff()
    {
        for (int i = 0; i < mAe.Length; ++i)
        {
            mAe[i].Stop();
        }
    }

    void Disp()
    {
        if (mAe[(int)AE.BG] != null)
            mAe[(int)AE.BG].Disp();
        if (mAe[(int)AE.MAILBOX] != null)
            mAe[(int)AE.MAILBOX].Disp();
    }

    void Game()
    {
        if (MainFunc != null)
            MainFunc();
    }

    int mIndex = 0;

    void MailBoxInput()
    {
        // Reset each frame; CheckTapCell overwrites it with -1 when no cell is tapped.
        mIndex = 0;
        MainMenu.TEv tEv = MainMenu.Tap(true);
        if (tEv != null)
        {
            if (tEv.SceneNext != "Return")
            {
                // Loads are disabled and the scene change waits in LoaderStop until pending loads
                // drain.
                LoaderStop(() =>
                {
                    MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                    mNextScene = tEv.SceneNext;
                    mStep = (STEP)tEv.Parameter;
                    mUseLoader = tEv.UseLoader;

                    mScrollMailBox.m_Scrollbar.value = 1f;
                    mScrollMailBox.gameObject.SetActive(false);
                    mScrollMailBox.m_Scrollbar.gameObject.SetActive(false);
                });
            }
            else
            {
                LoaderStop(() =>
                {
                    MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                    mStep = STEP.END;
                    mUseLoader = true;
                    mNextScene = "CCC";

                    mScrollMailBox.m_Scrollbar.value = 1f;
                    mScrollMailBox.gameObject.SetActive(false);
                    mScrollMailBox.m_Scrollbar.gameObject.SetActive(false);
                });
            }
        }
        else if (mAe[(int)AE.MAILBOX]["UnreadBtn"].Tap && !Flag[(int)BTTON.UNREAD])
        {
            SePlayer.Play("Se/sysse0002", 128, 1f, false);
            Flag[(int)BTTON.UNREAD] = true;
            Flag[(int)BTTON.READ] = false;
            DispListCreate();
            StartMakeSC();
        }
        else if (mAe[(int)AE.MAILBOX]["ReadBtn"].Tap && Flag[(int)BTTON.UNREAD])
        {
            SePlayer.Play("Se/sysse0002", 128, 1f, false);
            Flag[(int)BTTON.UNREAD] = false;
            Flag[(int)BTTON.READ] = true;
            DispListCreate();
            StartMakeSC();
        }
        else if (mAe[(int)AE.MAILBOX]["AllGetBtn"].Tap && Flag[(int)BTTON.ALL_GET])
        {
            SePlayer.Play("Se/sysse0002", 128, 1f, false);
            Flag[(int)BTTON.ALL_GET] = false;
            // AllRead's INIT step copies the full list again, so bulk indices refer to
            // mAllMailList order.
            mDispMailList = new List<HoldMail>(mAllMailList);
            if (mDispMailList.Count > 0)
            {
                mBulkActive = true;
                MainFunc = AllRead;
                mBulkStep = BULK_STEP.INIT;
                mScrollMailBox.m_ScrollRect.enabled = false;
                mScrollMailBox.m_Scrollbar.enabled = false;
            }
        }
        else if (mAe[(int)AE.MAILBOX]["AreaPos"].Tap && CheckTapCell(out mIndex) && mDispMailList.Count > 0)
        {
            // Null MainFunc blocks list input while the dialog is open; every dialog path restores
            // ReturnMailBoxInput.
            MainFunc = null;
            mScrollMailBox.m_ScrollRect.enabled = false;
            mScrollMailBox.m_Scrollbar.enabled = false;
            PlayYesNoMail(mIndex, () =>
            {
                if (!mDispMailList[mIndex].IsRead)
                    MailRead(mIndex, (reward) =>
                    {
                        if (reward)
                        {
                            mScrollRewardCell.SetUp(mDispMailList[mIndex].Rewards);
                            MessageBox.PlayDialogScrollOk(OriginData.SysTexts["MAIL_DIALOG_TEXT_GET_MES"],
                                mScrollRewardCell.Rect, mScrollRewardCell.Bar, () =>
                    {
                        LoaderStop(() =>
                        {
                            mScrollRewardCell.Clear();
                            // ReturnMailBoxInput switches back a frame later, so the tap that
                            // closed the dialog is not read as list input.
                            MainFunc = ReturnMailBoxInput;
                            mScrollMailBox.m_ScrollRect.enabled = true;
                            mScrollMailBox.m_Scrollbar.enabled = true;
                            DispListCreate();
                            StartMakeSC();
                            // Claimed rewards may change experience, so it is fetched again from
                            // the server.
                            UserData.Root.ExpUp.ServerRead();
                        });
                    }, null);
                        }
                        else
                        {
                            MainFunc = ReturnMailBoxInput;
                            mScrollMailBox.m_ScrollRect.enabled = true;
                            mScrollMailBox.m_Scrollbar.enabled = true;
                            DispListCreate();
                            StartMakeSC();
                        }
                    });
                else
                {
                    MainFunc = ReturnMailBoxInput;
                    mScrollMailBox.m_ScrollRect.enabled = true;
                    mScrollMailBox.m_Scrollbar.enabled = true;
                }
            }, () =>
            {
                MainFunc = ReturnMailBoxInput;
                mScrollMailBox.m_ScrollRect.enabled = true;
                mScrollMailBox.m_Scrollbar.enabled = true;
            });
        }

        mAe[(int)AE.MAILBOX]["UnreadBtn"].Texture = Flag[(int)BTTON.UNREAD] ? mAtlas["UnreadBtn2"] : mAtlas["UnreadBtn1"];
        mAe[(int)AE.MAILBOX]["ReadBtn"].Texture = Flag[(int)BTTON.READ] ? mAtlas["ReadBtn2"] : mAtlas["ReadBtn1"];
        mAe[(int)AE.MAILBOX]["AllGetBtn"].Texture = Flag[(int)BTTON.ALL_GET] ? mAtlas["AllGetBtn2"] : mAtlas["AllGetBtn1"];
    }

    /// <summary>
    /// Bulk claim state machine: CHECK queues one read per unread mail, END waits for the API queue
    /// to drain, then shows all collected rewards in one dialog.
    /// </summary>
    void AllRead()
    {
        switch (mBulkStep)
        {
            case BULK_STEP.INIT:
                mDispMailList = new List<HoldMail>(mAllMailList);
                mBulkStep = BULK_STEP.CHECK;
                break;
            case BULK_STEP.CHECK:
                mBulkStep = BULK_STEP.END;
                mBulkItems.Clear();
                // リストの中から未読だけを一気に既読にして、報酬の既読が終わるまで待つ
                for (int i = 0; i < mDispMailList.Count; ++i)
                {
                    int n = i;
                    if (!mDispMailList[n].IsRead)
                    {
                        // Clears the new flag now; the read flag is set only when each server call
                        // returns.
                        mDispMailList[n].IsNew = false;
                        MailRead(n, (reward) =>
                           {
                               if (reward)
                                   mBulkItems.AddRange(mDispMailList[n].Rewards);
                           });
                    }
                }
                break;
            case BULK_STEP.END:
                // MailRead callbacks run from the API queue, so mBulkItems is only complete once
                // BaseAPI is idle.
                if (BaseAPI.IsBusy)
                    break;

                mBulkStep = BULK_STEP.NONE;

                if (mBulkItems.Count > 0)
                {
                    mScrollRewardCell.SetUp(mBulkItems.ToArray());
                    MessageBox.PlayDialogScrollOk(OriginData.SysTexts["MAIL_DIALOG_TEXT_GET_MES"]
                        , mScrollRewardCell.Rect, mScrollRewardCell.Bar, () =>
                    {
                        LoaderStop(() =>
                        {
                            mBulkItems.Clear();
                            mScrollRewardCell.Clear();
                            mBulkActive = false;
                            MainFunc = ReturnMailBoxInput;
                            DispListCreate();
                            StartMakeSC();
                            mScrollMailBox.m_ScrollRect.enabled = true;
                            mScrollMailBox.m_Scrollbar.enabled = true;
                            UserData.Root.ExpUp.ServerRead();
                        });
                    }, null);
                }
                else
                {
                    mBulkActive = false;
                    MainFunc = ReturnMailBoxInput;
                    DispListCreate();
                    StartMakeSC();
                    mScrollMailBox.m_ScrollRect.enabled = true;
                    mScrollMailBox.m_Scrollbar.enabled = true;
                }
                break;
        }
    }

    /// <summary>
    /// Rebuilds mDispMailList from the full list filtered by the current tab; if both flags match,
    /// mState keeps its previous value.
    /// </summary>
    void DispListCreate()
    {
        // 表示用のリストを元のリストで初期化
        mDispMailList = new List<HoldMail>(mAllMailList);

        if (Flag[(int)BTTON.UNREAD] && !Flag[(int)BTTON.READ])
            mState = STATE.UNREAD;
        else if (!Flag[(int)BTTON.UNREAD] && Flag[(int)BTTON.READ])
            mState = STATE.READ;

        int i = 0;
        string textLog = string.Empty;
        switch (mState)
        {
            // それぞれの条件に合わないものをリストから削除
            case STATE.UNREAD:
                // Index advances only when no item is removed, because RemoveAt shifts the rest
                // down.
                while (i < mDispMailList.Count)
                {
                    if (mDispMailList[i].IsRead)
                    {
                        mDispMailList.RemoveAt(i);
                    }
                    else
                    {
                        ++i;
                    }
                }
                textLog = OriginData.SysTexts["MAIL_BOX_NONE_TEXT1"];
                break;
            case STATE.READ:
                while (i < mDispMailList.Count)
                {
                    if (!mDispMailList[i].IsRead)
                    {
                        mDispMailList.RemoveAt(i);
                    }
                    else
                    {
                        ++i;
                    }
                }
                textLog = OriginData.SysTexts["MAIL_BOX_NONE_TEXT2"];
                break;
        }
        mScrollMailBox.gameObject.SetActive(mDispMailList.Count > 0 ? true : false);
        mAe[(int)AE.MAILBOX]["Nothing"].String = mDispMailList.Count > 0 ? string.Empty : textLog;

        // The bulk button stays enabled while any mail in the full list is unread, whatever tab is
        // shown.
        Flag[(int)BTTON.ALL_GET] = false;
        if (mAllMailList != null)
        {
            // 一括受け取りのフラグ設定
            foreach (var iter in mAllMailList)
            {
                if (!iter.IsRead)
                {
                    Flag[(int)BTTON.ALL_GET] = true;
                    break;
                }
            }
        }

        // メニューボタンの状態変更
        MainMenu.TEvPush("MenuMessage", UserData.Mails.IsNew);
    }

    void ReturnMailBoxInput()
    {
        MainFunc = MailBoxInput;
    }

    void SetMailCell(HoldMail mail, AePlayer ae)
    {
        ae["NewMark"].Visible = !mail.IsRead;

        // Builds e.g. 2024/03/07/09:05 for March 7, 9:05, with two-digit month, day, hour and
        // minute.
        var builder = mail.DeliveryAt.Year.ToString();
        builder += '/' + mail.DeliveryAt.Month.ToString("00");
        builder += '/' + mail.DeliveryAt.Day.ToString("00");
        builder += '/' + mail.DeliveryAt.Hour.ToString("00");
        builder += ':' + mail.DeliveryAt.Minute.ToString("00");
        ae["DateAndTime"].String = builder;
        ae["Title"].String = mail.Title;
        ae["IndexText"].String = mail.Heading;
        if (mail.RewardID != "NONE")
        {
            ae["PresentIcon"].Visible = true;
            ae["PresentIcon"].Texture = mail.IsRead ?
                mAtlas["MailPresentIcon2"] : mAtlas["MailPresentIcon1"];
        }
        else
        {
            ae["PresentIcon"].Visible = false;
        }

        // メールに報酬が設定されている場合、かつ未読だった場合タイムリミットを表示する
        if (mail.RewardID != "NONE" && !mail.IsRead)
        {
            ae["TimeLimit"].String = GameCalc.GetMailRemainTime(mail.DeleteAt);
            ae["TimeLimit"].Environment.EdgeTable = null;   // 黒フチ解除
            ae["BalloonL"].Visible = true;
            ae["BalloonC"].Visible = true;
            ae["BalloonR"].Visible = true;
        }
        else
        {
            ae["TimeLimit"].String = string.Empty;
            ae["BalloonL"].Visible = false;
            ae["BalloonC"].Visible = false;
            ae["BalloonR"].Visible = false;
        }
    }

    void SetMailRead(HoldMail mailData, AePlayer ae)
    {
        ae["TimeLimit"].String = string.Empty;
        ae["BalloonL"].Visible = false;
        ae["BalloonC"].Visible = false;
        ae["BalloonR"].Visible = false;
        if (mailData.RewardID != "NONE")
        {
            ae["PresentIcon"].Visible = true;
            ae["PresentIcon"].Texture = mailData.IsRead ?
                mAtlas["MailPresentIcon2"] : mAtlas["MailPresentIcon1"];
        }
        else
        {
            ae["PresentIcon"].Visible = false;
        }
    }

    void SetMailNewOff(HoldMail mailData, AePlayer ae)
    {
        mailData.IsNew = false;
        ae["NewMark"].Visible = false;
    }

    /// <summary>
    /// Returns the display position of the first visible tapped cell, or -1 and false when none.
    /// </summary>
    public bool CheckTapCell(out int index)
    {
        for (int i = 0; i < mScrollMailBox.m_ScrollContents.Count; i++)
        {
            if (mScrollMailBox.m_ScrollContents[i].IsDisp && mScrollMailBox.m_ScrollContents[i].m_Ae["TapArea"].Tap)
            {
                index = i;
                return true;
            }
        }
        index = -1;
        return false;
    }

    void StartMakeSC()
    {
        mScrollMailBox.Stop();

        // Drops cell references before deleting content so the pooled players in mAeCell are not
        // deleted with it.
        for (int i = 0; i < mScrollMailBox.m_ScrollContents.m_List.Count; i++)
            mScrollMailBox.m_ScrollContents.m_List[i].m_Ae = null;

        mScrollMailBox.DeleteAllContent();

        mScrollMailBox.m_ScrollRect.enabled = true;
        mScrollMailBox.m_Scrollbar.enabled = true;
        mScrollMailBox.m_Scrollbar.gameObject.SetActive(true);
        mScrollMailBox.m_ScrollRect.verticalNormalizedPosition = 1f;

        mScrollMailBox.Play();

        if (mAllMailList != null)
        {
            // Stops every pooled cell, then plays only the first mDispMailList.Count, so cells
            // beyond the filtered list stay hidden.
            for (int i = 0; i < mAllMailList.Count; i++)
                mAeCell[i].Stop();
            for (int i = 0; i < mDispMailList.Count; ++i)
            {
                mAeCell[i].Play();
                // Each row is 140 units high.
                mScrollMailBox.AddContent(140f, mAeCell[i]);

                SetMailCell(mDispMailList[i], mAeCell[i]);
            }
        }
    }

    void PlayYesNoMail(int index, System.Action onYes, System.Action onNo = null)
    {
        HoldMail targetMail = mDispMailList[index];
        StringBuilder msg = new StringBuilder();
        msg.AppendLine(targetMail.Title);
        msg.AppendLine(targetMail.Text);

        // Opening a mail always clears its new mark, even when the dialog is closed without
        // claiming.
        SetMailNewOff(targetMail, mAeCell[index]);

        MessageBox.Create(MessageBox.STYLE.TEXT_OK, false);
        MessageBox.Text = msg.ToString();
        string[] keys = new string[] { "MAIL_DIALOG_TEXT_CLOSE", "MAIL_DIALOG_TEXT_GET" };
        // The OK label reads "get" only for an unread mail with a reward; otherwise it reads
        // "close".
        MessageBox.LabelOk = (targetMail.IsRead || targetMail.RewardID == "NONE") ?
            OriginData.SysTexts[keys[0]] : OriginData.SysTexts[keys[1]];
        MessageBox.Disp(true);

        MessageBox.TapAction = (MessageBox.TAP tap) =>
        {
            if (tap == MessageBox.TAP.OK)
            {
                SePlayer.Play("Se/sysse0002", 128, 1f, false);
                MessageBox.Delete(false);
                // onYes runs once the dialog has closed, so a dialog it opens (the read's rewards)
                // does not come while this one is still closing.
                if (onYes != null)
                    MainFunc = () => { if (!MessageBox.DispOn) { MainFunc = null; onYes(); } };
            }
        };
    }

    /// <summary>
    /// Disables the loader and polls each frame through MainFunc; onStop runs once, after pending
    /// loads finish.
    /// </summary>
    void LoaderStop(System.Action onStop)
    {
        BaseLoader.Enable = false;
        MainFunc = () =>
          {
              if (!BaseLoader.IsBusy)
              {
                  MainFunc = null;
                  if (onStop != null)
                  {
                      onStop();
                      onStop = null;
                  }
              }
          };
    }

    /// <summary>
    /// Queues the server read and then a callback; reward turns false when the response fails the
    /// acceptance check.
    /// </summary>
    void MailRead(int index, System.Action<bool> cb = null)
    {
        // Shared by both queued actions, so the second sees the result written by the first.
        bool reward = true;
        BaseAPI.AddQueue(() =>
        {
            WebAPI.Mail.read(mDispMailList[index].DUID, mDispMailList[index].MailID, () =>
            {
                // Writes the copy back so a struct HoldMail is also updated in the list.
                HoldMail tmp = mDispMailList[index];
                tmp.IsRead = true;
                mDispMailList[index] = tmp;
                if (!mBulkActive)
                    SetMailRead(mDispMailList[index], mAeCell[index]);

                int num = BaseAPI.getInt(BaseAPI.DATA.RECEIVE_NUM);
                var json = BaseAPI.getData(BaseAPI.DATA.RECEIVE);
                if (!Dalrenex.Utility.Acceptance(num, json))
                    reward = false;
                for(int i=0; i<num; ++i)
                {
                    // Icons beyond the mail's reward array are ignored when the server returns
                    // more entries.
                    if (i < tmp.Rewards.Length)
                        tmp.Rewards[i].IconPath = BaseAPI.getString(json, i, BaseAPI.DATA.ICON);
                }
            }, null);
        });
        BaseAPI.AddQueue(() =>
        {
            if (cb != null)
                cb(reward);
        });
    }

    struct PathTable
    {
        public string binaryPath;
        public string atlasPath;
        public PathTable(string _binary = "", string _atlas = "")
        {
            binaryPath = _binary;
            atlasPath = _atlas;
        }
    }
}
