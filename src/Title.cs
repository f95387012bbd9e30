/**
 *  @file   Title.cs
 *  
 *  @date   2017/01/10
 */
using UnityEngine;
using Garrimex;

/**
 *  タイトルシーンクラス
 */
public class Title : BaseScene
{
    //! AEデータ
    private enum AEDATA
    {
        /// <summary>
        /// TITLE indexes the only animation player slot, and MAX sizes mAe, so with TITLE = 0 the
        /// array has exactly one element.
        /// </summary>
        TITLE = 0,
        MAX
    };

    //! ステップ
    private enum STEP : int
    {
        /// <summary>
        /// Steps of the state machine that UpdateMain advances once per frame. NONE parks it while
        /// a dialog or queued web call has control, and their callbacks set the next step. The
        /// usual path is INIT, LOAD, FIN, GAME, and then on leaving either FOUT directly or LOGIN
        /// and STRATEGY_CHECK first, followed by TUTOLIAL and QUIT.
        /// </summary>
        NONE = 0,
        INIT,
        LOAD,
        GAME,
        LOGIN,
        STRATEGY_CHECK,
        FIN,
        FOUT,
        NEWGAME,
        TUTOLIAL,
        QUIT,
    };

    // メンバ変数

    //! ステップ
    private STEP mStep;
    //! 次シーン
    private string mNextScene;
    //! アプデ必要
    private bool mIsNewUser;
    //! 更新保存データ必要
    private bool mIsNewData;

    //! AE情報
    private AePlayer[] mAe;
    //! アトラス
    private Atlas mAtlas;

    //! テキスト用環境
    Garrimex.Text.Environment mEnv = new Garrimex.Text.Environment(32, TextAlignment.Left, -1f, -1f, 0.8f);

    //! 出撃中か？
    private bool IsSortie = false;

    /**
     *  スタート
     */
    void Start()
    {
        // 変数初期化
        mStep = STEP.INIT;
        // The flag is copied before the stored value is cleared, so this scene still knows the
        // player is new. It uses that to hide the backup and contact controls and to pick the
        // new-game path.
        mIsNewUser = UserData.Root.IsNewUser;       // アクセス値取得のため保持しておく（以降削除する）
        UserData.Root.IsNewUser = false;
        // True when assets are not installed. Only then is the download button kept visible, and
        // only then does GAME react to a tap on it.
        mIsNewData = !AssetManager.Installed;       // ダウンロードされているかどうか
        IsSortie = false;
        BaseLoader.EnableGauge = false;

        // AEデータロード
        mAe = new AePlayer[(int)AEDATA.MAX];
        // Slots start null so that UpdateMain and OnDestroy can tell whether the asynchronous load
        // callback has filled them yet.
        for (int i = 0; i < mAe.Length; i++)
        {
            mAe[i] = null;
        }
        // Both loads complete through callbacks. UpdateMain's LOAD step touches mAe and mAtlas
        // only after BaseLoader.IsBusy is false.
        Loader.Atlas.CreateAsync("Atlas/Title", (atlas) =>
        {
            mAtlas = atlas;
        },
        true, true);
        // The player "Ae/TitleBase" is created against the "Atlas/Title" atlas requested just
        // above, and its callback fills the TITLE slot.
        Loader.AePlayer.CreateAsync("Ae/TitleBase", "Atlas/Title", (ap) =>
        {
            mAe[(int)AEDATA.TITLE] = ap;
        });

        // 音量データ再設定
        Bgm.Volume = PlayerPrefs.GetInt("BgmVolume", 50) / 100f;
        // Volumes are stored as integer percentages and divided by 100f to give a float, for
        // example the Bgm default of 50 becomes 0.5 and the Se and Voice defaults of 100 become
        // 1.0.
        Se.Volume = PlayerPrefs.GetInt("SeVolume", 100) / 100f;
        Voice.Volume = PlayerPrefs.GetInt("VoiceVolume", 100) / 100f;

        // バックグラウンドミュージック再生
        BgmPlayer.Play("Bgm/starly_nights", 0.5f, true);
    }

    /**
     *  デストロイ
     */
    public override void OnDestroy()
    {
        // AE削除
        if (mAe != null)
        {
            // Every player that was created is deleted and its slot set to null. Slots whose load
            // never completed are still null and are skipped.
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete(); mAe[i] = null;
                }
            }
            mAe = null;
        }

        // ローディングクリア
        BaseLoader.ClearAll(true);

        // The base cleanup runs last, after the players are deleted and the loaders cleared.
        base.OnDestroy();
    }

    /**
     *  アップデート
     */
    public override void UpdateMain()
    {
        // AE描画
        if (mAe[(int)AEDATA.TITLE] != null)
        {
            // Drawing happens every frame whatever the step, but only once the title player
            // exists, so the version text appears together with the title.
            mAe[(int)AEDATA.TITLE].Disp();
            // Two version lines are drawn with mEnv at a fixed x, with their y values 36 units
            // apart (-476 and -512).
            Garrimex.Text.Disp(" package ver : " + Application.version, -960f, -476f, mEnv);
            Garrimex.Text.Disp(" resource ver : " + Define.VERSION_RES, -960f, -512f, mEnv);
        }

        // ステップ別処理
        switch (mStep)
        {
            case STEP.NONE: break;
            case STEP.INIT:
                {
                    // A zero-length fade-out hides the screen at once, so the title is not seen
                    // before LOAD fades it in.
                    Fade.Out(0f);

                    mStep = STEP.LOAD;
                }
                break;
            case STEP.LOAD:
                {
                    // Waits for the asynchronous loads started in Start, because mAe[TITLE] and
                    // mAtlas are dereferenced below.
                    if (BaseLoader.IsBusy) break;

                    // バイナリデータのクリアはしない！（ボイスデータを共有して使っているため、再生中止まってしまう）
                    Loader.AeBinary.Clear(true);
                    Loader.AePlayer.Clear();
                    mAe[(int)AEDATA.TITLE].Play();

                    // New users have no continue-play features, so the contact and backup controls
                    // are hidden. GAME also checks mIsNewUser before reacting to those buttons.
                    if (mIsNewUser)
                    {
                        mAe[(int)AEDATA.TITLE]["BtnFont"].Visible = false;
                        mAe[(int)AEDATA.TITLE]["BackUpButton"].Visible = false;
                        mAe[(int)AEDATA.TITLE]["ContactFont"].Visible = false;
                        mAe[(int)AEDATA.TITLE]["ContactButton"].Visible = false;
                        mAe[(int)AEDATA.TITLE]["ContactFrame"].Visible = false;
                    }
                    // When assets are already installed, the download controls are hidden to match
                    // the mIsNewData check in GAME.
                    if (!mIsNewData)
                    {
                        mAe[(int)AEDATA.TITLE]["DownloadFont"].Visible = false;
                        mAe[(int)AEDATA.TITLE]["DownloadButton"].Visible = false;
                    }
                    // At HIGH resolution the quality label shows the "QualityFont2" texture from
                    // the title atlas.
                    if (UserData.Option.ResolutionLevel == UserOption.RESOLUTION.HIGH)
                    {
                        mAe[(int)AEDATA.TITLE]["QualityFont"].Texture = mAtlas["QualityFont2"];
                    }

                    // シーン演出開始
                    Fade.In(0.5f);
                    // FIN holds the step until the fade-in ends, so taps are ignored during it.
                    mStep = STEP.FIN;
                }
                break;
            case STEP.FIN:
                {
                    // Taps are accepted only once Fade.Check turns false.
                    if (!Fade.Check())
                    {
                        mStep = STEP.GAME;
                    }
                }
                break;

            case STEP.GAME:
                {
                    //
                    // 継続プレイ可
                    //
                    if (!mIsNewUser && mAe[(int)AEDATA.TITLE]["ContactButton"].Tap)
                    {
                        // NONE stops UpdateMain from reacting to further taps while the queued
                        // user check and login run. The Login callback sets GAME again after
                        // opening the page.
                        mStep = STEP.NONE;
                        BaseAPI.AddQueue(() =>
                        {
                            WebAPI.User.check_user_exist(() =>
                            {
                                UserData.Load();

                                UserData.Root.Login(() =>
                                {
                                    TouchEffect.Se = "Se/sysse0002";
                                    // The query string carries the escaped device model, OS, user
                                    // name and friend search id. It is then prefixed with the
                                    // server-specific root returned by ServerSwitch("CONTACT").
                                    string url = string.Format("?device={0}&os={1}&user_name={2}&friend_id={3}",
                                        WWW.EscapeURL(SystemInfo.deviceModel),
                                        WWW.EscapeURL(SystemInfo.operatingSystem),
                                        WWW.EscapeURL(UserData.Root.UserName),
                                        WWW.EscapeURL(UserData.Root.FriendSearchId)
                                    );

                                    // サーバーごとの URL スイッチ
                                    var rootURL = OriginData.Url.ServerSwitch("CONTACT");
                                    url = rootURL + url;

                                    Application.OpenURL(url);
                                    // Returning to GAME re-enables the title buttons after the
                                    // external page is opened.
                                    mStep = STEP.GAME;
                                }
                                );
                            },
                            null
                            );
                        }
                        ); // BaseAPI.AddQueue
                    }
                    else if (!mIsNewUser && mAe[(int)AEDATA.TITLE]["BackUpButton"].Tap)
                    {
                        // Backup needs no server call, so the code goes straight to fade-out with
                        // the next scene set to "Backup".
                        SePlayer.Play("Se/sysse0002");
                        mNextScene = "Backup";
                        Fade.Out(0.5f);
                        mStep = STEP.FOUT;
                    }
                    //
                    // アプリかセーブデータ更新が必要
                    //
                    else if (mIsNewData && mAe[(int)AEDATA.TITLE]["DownloadButton"].Tap)
                    {
                        // The step is parked in NONE until one of the PlayYesNo callbacks below
                        // sets it.
                        mStep = STEP.NONE;

                        // 開始確認
                        MessageBox.PlayYesNo(OriginData.SysTexts["TITLE_ALL_INITIAL"], () =>
                        {
                            // Yes closes the box and leaves for "FullInstall" through FOUT. FOUT
                            // keeps the BGM playing for that scene.
                            TouchEffect.Se = "Se/sysse0002";

                            mStep = STEP.FOUT;
                            MessageBox.Delete();
                            mNextScene = "FullInstall";
                            Fade.Out(0.5f);
                        },
                        () =>
                        {
                            // No returns to GAME so the title buttons respond again.
                            TouchEffect.Se = "Se/sysse0003";
                            mStep = STEP.GAME;
                        }
                        );

                        // The button labels are assigned right after PlayYesNo opens the box.
                        MessageBox.LabelYes = OriginData.SysTexts["YES"];
                        MessageBox.LabelNo = OriginData.SysTexts["NO"];
                    }
                    //
                    // 画質調整
                    //
                    else if (mAe[(int)AEDATA.TITLE]["ChangeButton"].Tap)
                    {
                        // NONE holds until the tap callback in PlayResolutionChangeDialog sets
                        // FOUT or GAME.
                        mStep = STEP.NONE;

                        PlayResolutionChangeDialog();
                    }
                    //
                    // New Game
                    //
                    else if(Garrimex.Touch.CheckTap(0, -96, 1920, 960 + 120, 0))
                    {
                        // Any tap inside the CheckTap region starts the game, but only when no
                        // button earlier in this else-if chain was tapped, so those buttons take
                        // priority.
                        SePlayer.Play("Se/sysse0001");

                        //
                        // 継続プレイ
                        //
                        if (!mIsNewUser)
                        {
                            // An existing user is checked on the server and the local save is
                            // loaded. Both a good save and a broken one end in LOGIN. A broken
                            // save first shows a dialog and is then reset with NewData(false).
                            BaseAPI.AddQueue(() =>
                            {
                                mStep = STEP.NONE;
                                WebAPI.User.check_user_exist(() =>
                                {
                                    UserData.Load();
                                    // When loading fails, the player is told and the data is
                                    // reinitialised, and login goes ahead rather than returning to
                                    // the title.
                                    if (UserData.LoadFailed)
                                    {
                                        MessageBox.PlayDialogOK(OriginData.SysTexts["TITLE_SAVEDATA_BREAK"],
                                            () =>
                                            {
                                                // データ初期化してログインへ
                                                UserData.NewData(false);
                                                mStep = STEP.LOGIN;
                                            }
                                        );
                                    }
                                    else
                                    {
                                        mStep = STEP.LOGIN;
                                    }
                                },
                                null
                                ); // WEB API
                            }
                            ); // BaseAPI.AddQueue
                        }
                        //
                        // 新規に始める
                        //
                        else
                        {
                            // A new user gets fresh save data before the version check. If the
                            // check succeeds, the game fades out to "CreateUser".
                            UserData.NewData(false);
                            BaseAPI.AddQueue(() =>
                            {
                                mStep = STEP.NONE;
                                WebAPI.Sys.check_version(() =>
                                    {
                                        // タイトルから次は、アカウント作成 or チュートリアルスキップへ
                                        mNextScene = "CreateUser";
                                        Fade.Out(0.5f);
                                        mStep = STEP.FOUT;
                                    },
                                    null
                                ); // WEB API
                            }
                            ); // BaseAPI.AddQueue
                        }

                    }
                }
                break;
            case STEP.LOGIN:
                {
                    //
                    // まずノーマルログイン処理
                    //
                    mStep = STEP.NONE;
                    // Login is called with no callback. The second queued action reads IsSortie,
                    // which is set by the success callback of the first, so the order of these two
                    // AddQueue calls matters.
                    UserData.Root.Login(null);

                    BaseAPI.AddQueue(() =>
                    {
                        WebAPI.Sortie.title_sortie_check(
                            () =>
                            {
                                // A SORTIE value of exactly 1 means a sortie is in progress. The
                                // strategy, battle lottery and planet data are then restored from
                                // the server response.
                                IsSortie = (BaseAPI.getInt(BaseAPI.DATA.SORTIE) == 1);
                                if (IsSortie)
                                {
                                    UserData.Strategy.SetServerData(
                                        BaseAPI.getData(BaseAPI.DATA.STG),
                                        BaseAPI.getData(BaseAPI.DATA.BATTLE_LOTTERY),
                                        BaseAPI.getData(BaseAPI.DATA.PLANET)
                                    );
                                    LitJson.JsonData ext = BaseAPI.getData(BaseAPI.DATA.BATTLE_EXT_DATA);
                                    if (ext != null)
                                    {
                                        // The extension data string is stored as UTF-16 bytes,
                                        // since Encoding.Unicode is little-endian UTF-16. When the
                                        // field is absent, the value is reset to null so data from
                                        // an earlier run is not kept.
                                        Battle.TimeExtensionData = System.Text.Encoding.Unicode.GetBytes((string)ext);
                                    }
                                    else
                                    {
                                        Battle.TimeExtensionData = null;
                                    }
                                }
                            },
                            null
                        ); // WEB API
                    }
                    );

                    BaseAPI.AddQueue(() =>
                    {
                        if (IsSortie)
                        {
                            // During a sortie, the team used by the strategy is reread from the
                            // server first. STRATEGY_CHECK is set only in its callback, so the
                            // scene waits in NONE until then.
                            UserData.Teams[UserData.Strategy.TeamNo].ServerRead(() =>
                                {
                                    mStep = STEP.STRATEGY_CHECK;
                                }
                            );
                        }
                        else
                        {
                            mStep = STEP.STRATEGY_CHECK;
                        }
                    }
                    );
                }
                break;
            case STEP.STRATEGY_CHECK:
                {
                    if (IsSortie)
                    {
                        // Both branches go to "MissionMap". LoaderMode decides whether that scene
                        // warps straight into the battle or onto the map.
                        if (UserData.Strategy.State == StrategyData.STATE.BATTLE)
                        {
                            mNextScene = "MissionMap";
                            MissionMapBase.LoaderMode = MissionMapBase.LOAD_MODE.WARP_TO_BATTLE;
                        }
                        else
                        {
                            mNextScene = "MissionMap";
                            MissionMapBase.LoaderMode = MissionMapBase.LOAD_MODE.WARP_TO_MAP;
                        }
                    }
                    else
                    {
                        // Without a sortie the next scene is "CCC", and any leftover strategy data
                        // is reset.
                        mNextScene = "CCC";
                        // 編成済み戦略データクリア
                        UserData.Strategy.Init();

                        // Tutorial補正
                        if (UserData.Root.IsTutorial && UserData.StoryFlag.FlagIsComplete("BATTLE_START_ROUND2", false))
                        {
                            // ここから始める教官はワーピングから開始する
                            UserData.StoryFlag.FlagSetComplete("WITHDRAWAL_SELECT", false);
                            // Tutorial players who have completed "BATTLE_START_ROUND2" also get
                            // these four flags set. Per the comment above, this makes them start
                            // from the warping part.
                            UserData.StoryFlag.FlagSetComplete("BATTLE_START_ROUND1", false);
                            UserData.StoryFlag.FlagSetComplete("MISSION_AREA", false);
                            UserData.StoryFlag.FlagSetComplete("APPOINTED_REPORT2", false);
                        }
                    }

                    // チップスをインストール済みのデータから引く
                    Loader.Screen.OnTips(OriginData.GetTips());

                    // Tips are handed to the loading screen before the fade-out towards the next
                    // scene begins.
                    mStep = STEP.FOUT;
                }
                break;
            case STEP.FOUT:
                {
                    // シーン終了
                    if (BgmPlayer.Active && mNextScene != "CreateUser" && mNextScene != "FullInstall")
                    {
                        // The BGM fades out over 0.5 s unless the next scene is "CreateUser" or
                        // "FullInstall", in which case it keeps playing.
                        BgmPlayer.Stop(0.5f);
                    }
                    if (!Garrimex.Fade.Check())
                    {
                        // Once the fade is done, the title animation is stopped and the script
                        // step follows.
                        mStep = STEP.TUTOLIAL;

                        mAe[(int)AEDATA.TITLE].Stop();
                    }
                }
                break;

            case STEP.TUTOLIAL:
                {
                    // Waits until queued web calls have finished before choosing the script.
                    if (BaseAPI.IsBusy) break;

                    // タイトル時のスクリプト読み込み
                    if (mNextScene != "Title" && mNextScene != "FullInstall" && mNextScene != "ScriptCanvas")
                    {
                        // The prologue script is set for new users or players still in the
                        // tutorial. This applies to every destination except "Title",
                        // "FullInstall" and "ScriptCanvas", so "Restart", "Backup", "CreateUser",
                        // "MissionMap" and "CCC" all qualify.
                        if (mIsNewUser || UserData.Root.IsTutorial)
                        {
                            // チュートリアルの場合 (ストーリークリア状態もこれも条件になる)
                            ScriptManager.ScriptSet("Script/Prologue", 0, true);
                        }
                    }
                    mStep = STEP.QUIT;
                }
                break;
            case STEP.QUIT:
                {
                    // Waits for pending loads before switching scenes.
                    if (BaseLoader.IsBusy) break;
                    SceneManager.LoadScene(mNextScene);
                    // NONE keeps LoadScene from being called again on the following frames.
                    mStep = STEP.NONE;
                }
                break;
        }
    }

    /// <summary>
    /// Opens a yes/no box whose text depends on the current resolution level. Yes toggles the
    /// level, saves it and leaves for "Restart". No returns to GAME. The caller sets NONE first, so
    /// the title ignores input while the box is open.
    /// </summary>
    public void PlayResolutionChangeDialog()
    {
        MessageBox.Create(MessageBox.STYLE.TEXT_YESNO, true);
        MessageBox.Text = UserData.Option.ResolutionLevel == UserOption.RESOLUTION.NORMAL 
            ? OriginData.SysTexts["TITLE_RESOLUTION_CHANGE_NORMAL"] : OriginData.SysTexts["TITLE_RESOLUTION_CHANGE_HIGH"];
        MessageBox.Disp(true);

        // メッセージボックスの処理を登録
        MessageBox.TapAction = (tap) =>
        {
            // [はい]
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play("Se/sysse0002");

                // データ変更
                MessageBox.Delete();
                // The save is reloaded before the option is flipped, and then written back with
                // Save.
                UserData.Load();
                // NORMAL becomes HIGH, and any other level becomes NORMAL.
                UserData.Option.ResolutionLevel =
                  (UserData.Option.ResolutionLevel == UserOption.RESOLUTION.NORMAL ? UserOption.RESOLUTION.HIGH : UserOption.RESOLUTION.NORMAL);
                UserData.Save();
                Fade.Out(0.5f);
                // The game goes through FOUT to "Restart", so the BGM stops and the new level is
                // used after the restart.
                mNextScene = "Restart";
                mStep = STEP.FOUT;
            }
            // [いいえ]
            else if (tap == MessageBox.TAP.NO)
            {
                SePlayer.Play("Se/sysse0003");
                MessageBox.Delete();
                mStep = STEP.GAME;
            }
        };
    }
}
