/*
 * Runs the partner selection screen of a sortie. It builds a paged list of friend and guest
 * entries, either copied from Sortie.sTmpData or fetched from the server, and shows it as three
 * rows of six hexagon cells on a slide page. The chosen partner is stored in
 * UserData.Strategy.Friend, and index 0 always means no partner. Start queues the async loads that
 * Init later uses, so Start must run first. Game runs whichever state method GameFunc holds, and
 * every exit goes through GameEnd, which waits for the loader before running its action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// フレンド選択画面.
/// </summary>
public class FriendSelect :
    IFriendFleetSelect
{
    /// <summary>
    /// フレンド最大数.
    /// </summary>
    private const int FRIEND_MAX = 10;
    /// <summary>
    /// ゲスト最大数.
    /// </summary>
    private const int GUEST_MAX = 4;
    /// <summary>
    /// 1ページのフレンド最大数.
    /// </summary>
    private const int PAGE_FRIEND_MAX = 6;
    /// <summary>
    /// ページ数最大数.
    /// </summary>
    private const int MAX_PAGE = 3;
    /// <summary>
    /// AEの実態.
    /// </summary>
    private enum AE
    {
        /// <summary>
        /// The values index mAe and match the load order in Start: 0 top, 1 partner base, 2 page
        /// marker position, 3 page marker.
        /// </summary>
        HEADER,                         //!< The header.
        BASE,                           //!< The base.
        PAGE_MARKER_POS,                //!< The page marker position.
        PAGE_MARKER,                    //!< The page marker.
        MAX,                            //!< The maximum.
    }
    /// <summary>
    /// AEのマーク.
    /// </summary>
    private string[] mMarker =
        {
            "page1", "page2", "page3"
        };

    /// <summary>
    /// 親.
    /// </summary>
    private Sortie mSortie;
    /// <summary>
    /// フレンド艦隊選択.
    /// </summary>
    private FriendFleetSelect mFriendFleetSelect;
    /// <summary>
    /// AEの配列.
    /// </summary>
    private Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[4];
    /// <summary>
    /// 六角の配列.
    /// </summary>
    private Garrimex.AePlayer[,] mAeHex = new Garrimex.AePlayer[3, 6];
    /// <summary>
    /// 再生するファンクション.
    /// </summary>
    private System.Action GameFunc;
    /// <summary>
    /// 初期化が終わっているか.
    /// </summary>
    private bool mInit;
    /// <summary>
    /// The page maximum.
    /// </summary>
    private int mPageMax;
    /// <summary>
    /// フレンド番号.
    /// </summary>
    private int mFriendNo;
    /// <summary>
    /// The atlas.
    /// </summary>
    private Garrimex.Atlas mAtlas;
    /// <summary>
    /// The atlas single list.
    /// </summary>
	private List<string> mAtlasSingleList = new List<string>();
    /// <summary>
    /// The ui slide page.
    /// </summary>
    private UISlidePageEx mSlidePage = new UISlidePageEx();
    /// <summary>
    /// メインメニュータップ.
    /// </summary>
    private MainMenu.TEv mtev;

    /// <summary>
    /// Initializes a new instance of the <see cref="FriendSelect"/> class.
    /// </summary>
    /// <param name="sortie">Sortie.</param>
    /// <param name="ffs">Friend Fleet Select.</param>
    public FriendSelect(Sortie sortie, FriendFleetSelect ffs)
    {
        // The parent sortie is used for mission data, scene changes and menu taps, and the fleet
        // select receives the final scene change.
        mSortie = sortie;
        mFriendFleetSelect = ffs;

        // 以前のマルチ編成を使用して設定.
        if (Sortie.sTmpData != null)
        {
            // Restores the previously shown page along with the list, so Init and PageChange open
            // on it.
            mPageNo = Sortie.sTmpData.mFriendPageNo;
            mFriendData = new List<HoldFriend>();
            // Each non-null entry is copied through the HoldFriend constructor, so OnDestroy
            // calling Clear on this list does not touch the stored data. Null slots are kept, so
            // index 0 still means no partner.
            foreach (var h in Sortie.sTmpData.mFriendData)
            {
                if (h != null)
                {
                    mFriendData.Add(new HoldFriend(h));
                }
                else
                {
                    mFriendData.Add(null);
                }
            }
            // This is the page count rounded up at six cells per page; for example, 13 entries
            // give 2 + 1 = 3 pages.
            mPageMax = mFriendData.Count / 6 + (mFriendData.Count % 6 > 0 ? 1 : 0);
        }
    }

    /// <summary>
    /// インスタンス.
    /// </summary>
    public static FriendSelect Instance
    {
        get;
        private set;
    }

    /// <summary>
    /// 現在のページ.
    /// </summary>
    public int mPageNo
    {
        get;
        private set;
    }
    /// <summary>
    /// フレンドデータ.
    /// </summary>
    public List<HoldFriend> mFriendData
    {
        get;
        private set;
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    public void Start()
    {
        // Only the first instance registers, and OnDestroy resets it to null.
        if (Instance == null)
        {
            Instance = this;
        }

        // フレンドの惑星データを読み込み.
        if (mFriendData == null)
        {
            // The list is created empty at once so Init and PageChange can read its Count before
            // the server reply fills it.
            mFriendData = new List<HoldFriend>();
            BaseAPI.AddQueue(ServerReadPlanet);
        }

        // プリロード.
        Loader.Atlas.CreateAsync("Atlas/SortieBattle", (Garrimex.Atlas atlas) => { mAtlas = atlas; }, true, true);

        // Each callback stores its player at the slot named by the AE enum; Init and Disp index
        // these slots directly.
        Loader.AePlayer.CreateAsync("Ae/SortieBattleTop", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAe[0] = ae; });
        Loader.AePlayer.CreateAsync("Ae/SortieBattlePartnerBase", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAe[1] = ae; });
        Loader.AePlayer.CreateAsync("Ae/SortieBattlePartnerTop", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAe[2] = ae; });
        Loader.AePlayer.CreateAsync("Ae/SortieBattlePartnerPageMarker", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAe[3] = ae; });

        for (int i = 0; i < 6; i++)
        {
            // The loop variable is copied so each callback writes its own column rather than the
            // final value of i.
            int idx = i;
            Loader.AePlayer.CreateAsync("Ae/SortieBattlePartner", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAeHex[0, idx] = ae; });
            Loader.AePlayer.CreateAsync("Ae/SortieBattlePartner", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAeHex[1, idx] = ae; });
            Loader.AePlayer.CreateAsync("Ae/SortieBattlePartner", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { mAeHex[2, idx] = ae; });
        }

		mSlidePage.Load("Ae/SortieBattlePartnerPos", "Atlas/SortieBattle");
    }

    /// <summary>
    /// 死亡のために呼び出されます  この MonoBehaviour.
    /// </summary>
    public void OnDestroy()
    {
        // Every loaded player is deleted and its slot nulled; Disp checks mAe for null, so drawing
        // stops after destruction.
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
        if (mAeHex != null)
        {
            for (int i = 0; i < mAeHex.GetLength(0); i++)
            {
                for (int j = 0; j < mAeHex.GetLength(1); j++)
                {
                    if (mAeHex[i, j] != null)
                    {
                        mAeHex[i, j].Delete();
                        mAeHex[i, j] = null;
                    }
                }
            }
            mAeHex = null;
        }
        if (mSlidePage != null)
        {
            mSlidePage.Delete();
            mSlidePage = null;
        }
        // Each entry's own Clear runs before the list is dropped; null placeholders are skipped.
        if (mFriendData != null)
        {
            foreach (var v in mFriendData)
            {
                if (v != null)
                {
                    v.Clear();
                }
            }
            mFriendData.Clear();
            mFriendData = null;
        }
        if (mAtlasSingleList != null)
        {
            mAtlasSingleList.Clear();
            mAtlasSingleList = null;
        }

        // Clearing the static lets a later FriendSelect register itself in Start.
        Instance = null;
    }
    /// <summary>
    /// 初期化.
    /// </summary>
    public void Init()
    {
        Sortie.Bg.Play();

        // メインメニューは通常.
        MainMenu.TEvParam("ReturnButton", false, true, true);

        mAe[(int)AE.HEADER].Play();
        mAe[(int)AE.BASE].Play();
        mAe[(int)AE.PAGE_MARKER_POS].Play();
        // mMarker has three names, so mPageNo must stay between 0 and 2 here.
        mAe[(int)AE.PAGE_MARKER].Play(mMarker[mPageNo]);
        mSlidePage.Play();

        // 初期化はされてない?.
        if (!mInit)
        {
            // The setup below runs once per instance, because it embeds the AE players into
            // layers; later calls to Init only replay and re-lay out the page.
            mInit = true;

            DataMission mission = OriginData.Missions[mSortie.mMissionID];
            string missionText = mission.Area + "\n" + mission.Mission;
            mAe[(int)AE.HEADER]["MissionText"].String = missionText;
            mAe[(int)AE.BASE]["Page"].String = (mPageNo + 1) + "/" + mPageMax;
            // The page marker player is drawn as a nested layer of the marker position player,
            // which is why Disp draws only PAGE_MARKER_POS.
            mAe[(int)AE.PAGE_MARKER_POS]["PageMarker"] = new Garrimex.AeLayerAe(mAe[(int)AE.PAGE_MARKER]);
            // One marker is shown per existing page; for example, mPageMax 2 shows markers 1 and
            // 2.
            mAe[(int)AE.PAGE_MARKER]["PageMarker1_1"].Visible = mPageMax > 0;
            mAe[(int)AE.PAGE_MARKER]["PageMarker1_2"].Visible = mPageMax > 1;
            mAe[(int)AE.PAGE_MARKER]["PageMarker1_3"].Visible = mPageMax > 2;

            // Each slide page gets its six hexagon cells embedded as PartnerPos1 to PartnerPos6.
            // Row p of mAeHex belongs to slide page p, so the slide page count must not exceed
            // three.
            for (int p = 0; p < mSlidePage.mAe.Length; p++)
            {
                for (int i = 0; i < 6; i++)
                {
                    mAeHex[p, i].Play();
                    mSlidePage.mAe[p]["PartnerPos" + (i + 1)] = new Garrimex.AeLayerAe(mAeHex[p, i]);
                }
            }
        }
        // PageChange fills the cells after the slide page has been reset.
        mSlidePage.Init();

        // ページ移動.
        PageChange(mPageNo);

        // チュートリアルの場合.
        if (UserData.Root.IsTutorial)
        {
            // The tutorial skips sliding and the main menu; it only accepts a direct tap on a
            // centre-row cell.
            GameFunc = Game_Tutorial;
        }
        else if (mSortie.mUIWarpIn.mAe.Active)
        {
            // While the warp-in effect is still playing, GameFunc is left as it is and input
            // starts only once that effect reports its end.
            mSortie.mUIWarpIn.OnEndOut = () =>
                {
                    GameFunc = Game_Top;
                };
        }
        else
        {
            GameFunc = Game_Top;
        }
    }
    /// <summary>
    /// オフ.
    /// </summary>
    public void DispOff()
    {
        mAe[(int)AE.HEADER].Stop();
        mAe[(int)AE.BASE].Stop();
        mAe[(int)AE.PAGE_MARKER_POS].Stop();
        mAe[(int)AE.PAGE_MARKER].Stop();
        mSlidePage.Stop();
    }
    /// <summary>
    /// 描画.
    /// </summary>
    public void Disp()
    {
        if (mAe != null)
        {
            mAe[(int)AE.BASE].Disp();
            mSlidePage.Disp();
            mAe[(int)AE.PAGE_MARKER_POS].Disp();
            mAe[(int)AE.HEADER].Disp();
        }
    }
    /// <summary>
    /// 再生.
    /// </summary>
    public void Game()
    {
        if (GameFunc != null)
        {
            GameFunc();
        }
    }
    /// <summary>
    /// Game_Top this instance.
    /// </summary>
    private void Game_Top()
    {
        // メインメニュー.
        if (CheckMainMenuTap())
        {
            // A menu tap has already switched GameFunc to the GameEnd wait, so nothing else may
            // run this frame.
            return;
        }

        // スライドページをタップした場合.
        if (mAe[(int)AE.BASE]["PartnerSelectBase"].Edge)
        {
            // A touch on the base starts a slide; the callback below puts GameFunc back to
            // Game_Top when the slide finishes.
            GameFunc = Game_Slide;

            mSlidePage.Start((int result) =>
                {
                    GameFunc = Game_Top;
                    // A non-zero result moves the page against the slide direction; for example,
                    // result 1 on page 2 calls PageChange(1).
                    if (result != 0)
                    {
                        PageChange(mPageNo - result);
                    }
                });

            // A value of -1 means the touch began outside every cell of the centre row, which is
            // row 1 as laid out by PageChange.
            mFriendNo = -1;
            for (int i = 0; i < 6; i++)
            {
                if (mAeHex[1, i]["PartnerFrame1"].Edge)
                {
                    // This is the absolute index into mFriendData; for example, page 1 and cell 2
                    // give 8.
                    mFriendNo = mPageNo * 6 + i;
                    break;
                }
            }

            // If a cell was touched, the state waits for a full tap on that same cell, while the
            // slide already started keeps updating.
            if (mFriendNo >= 0)
            {
                GameFunc = Game_FriendTap;
            }
        }
    }
    /// <summary>
    /// ゲームスライド.
    /// </summary>
    private void Game_Slide()
    {
        // Main menu taps are only accepted while the slide page is not animating.
        if (!mSlidePage.IsBusy)
        {
            if (CheckMainMenuTap())
            {
                return;
            }
        }

        mSlidePage.Update();
    }
    /// <summary>
    /// フレンドをタップ. 
    /// </summary>
    private void Game_FriendTap()
    {
        // This converts the absolute index back to a cell in the centre row; for example, 8 on
        // page 1 gives cell 2.
        int mCrtFriendNo = mFriendNo - mPageNo * 6;

        // Only a completed tap on the same cell confirms the choice; otherwise the touch is
        // treated as a drag.
        if (mAeHex[1, mCrtFriendNo]["PartnerFrame1"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");

            // Index 0 is the no-partner entry, so the stored friend is cleared instead of copied.
            if (0 == mFriendNo)
            {
                UserData.Strategy.Friend = null;
            }
            else
            {
                // A copy is stored, so clearing mFriendData in OnDestroy leaves the selection
                // intact.
                UserData.Strategy.Friend = new HoldFriend(mFriendData[mFriendNo]);
            }

            // The team atlases loaded for the cells are released before moving on to fleet
            // selection.
            GameEnd(() =>
                {
                    AtlasSingleDelete();
                    mFriendFleetSelect.SceneChange(1);
                });
        }
        else
        {
            // The slide page keeps updating, and its completion callback can return the state to
            // Game_Top.
            mSlidePage.Update();
        }
    }
    /// <summary>
    /// ゲームのチュートリアル. 
    /// </summary>
    private void Game_Tutorial()
    {
        for (int i = 0; i < 6; i++)
        {
            if (mAeHex[1, i]["PartnerFrame1"].Tap)
            {
                Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                mFriendNo = mPageNo * 6 + i;

                // The same selection rule applies as in Game_FriendTap: cell 0 of page 0 means no
                // partner.
                if (0 == mFriendNo)
                {
                    UserData.Strategy.Friend = null;
                }
                else
                {
                    UserData.Strategy.Friend = new HoldFriend(mFriendData[mFriendNo]);
                }

                GameEnd(() =>
                    {
                        AtlasSingleDelete();
                        mFriendFleetSelect.SceneChange(1);
                    });
                break;
            }
        }
    }


    /// <summary>
    /// 再生処理終了.
    /// </summary>
    /// <param name="onGameEnd">On game end.</param>
    private void GameEnd(Action onGameEnd)
    {
        // The loader is disabled first, then GameFunc polls each frame until it is no longer busy.
        BaseLoader.Enable = false;

        GameFunc = () =>
            {
                if (!BaseLoader.IsBusy)
                {
                    // GameFunc is cleared before the action runs, so once the action has run no
                    // further state runs on its own.
                    GameFunc = null;
                    if (onGameEnd != null)
                    {
                        onGameEnd();
                        // The action is dropped after it has run, so it can run only once.
                        onGameEnd = null;
                    }
                }
            };
    }

    /// <summary>
    /// Atlasのシングルレフソースを削除する.
    /// </summary>
    private void AtlasSingleDelete()
    {
        // The list is iterated over a copy, and a path can appear more than once because SetHex
        // adds one per cell it fills.
        foreach (var atlas_path in mAtlasSingleList.ToList())
        {
            Loader.Atlas.Clear(atlas_path);
        }

        Garrimex.Graphic.Clear();
        Garrimex.Memory.Clear();

        // The list is emptied so the next round of SetHex calls starts fresh.
        mAtlasSingleList.Clear();
    }
    #region MENU

    /// <summary>
    /// CheckMainMenuTap this instance.
    /// </summary>
    /// <returns><c>true</c>, if main menu tap was checked, <c>false</c> otherwise.</returns>
    private bool CheckMainMenuTap()
    {
        // The event is kept in a field, and the callback below reads it when GameEnd finally runs
        // the action.
        mtev = MainMenu.Tap(true);
        if (mtev != null)
        {
            GameEnd(() =>
                {
                    // The return button goes back to the star map and is disabled to block
                    // repeated presses; any other menu item is passed to the sortie.
                    if (mtev.TouchLayer == "ReturnButton")
                    {
                        mSortie.SubSceneChange<StarMap>(Sortie.LOADER_MODE.MINI);

                        // 操作不可にする.
                        MainMenu.TEvParam("ReturnButton", false, false, false);
                    }
                    else
                    {
                        mSortie.MenuTap(mtev);
                    }
                });				
			// A true result tells the calling state to stop for this frame.
			return true;
		}
		return false;
    }

    #endregion

    /// <summary>
    /// Pages the change.
    /// </summary>
    /// <param name="pageNo">Page no.</param>
    private void PageChange(int pageNo)
    {
        int[] pmPage =
            {
                0, 1, 2
            };

        // Row 1 is the current page and rows 0 and 2 its neighbours, each passed through LoopNum
        // with the range 0 to mPageMax minus 1.
        pmPage[1] = Dalrenex.Utility.LoopNum(pageNo, 0, mPageMax - 1);
        pmPage[0] = Dalrenex.Utility.LoopNum(pmPage[1] - 1, 0, mPageMax - 1);
        pmPage[2] = Dalrenex.Utility.LoopNum(pmPage[1] + 1, 0, mPageMax - 1);

        mPageNo = pmPage[1];

        for (int i = 0; i < pmPage.Length; i++)
        {
            // Each row shows six consecutive entries starting at its page times six.
            int p = pmPage[i] * 6;
            for (int j = 0; j < 6; j++)
            {
                int m = p + j;
                // Cells past the end of the list are stopped; for example, with 8 entries, page 1
                // shows indices 6 and 7 and stops cells 2 to 5.
                if (m < mFriendData.Count)
                {
                    mAeHex[i, j].Play();
                    SetHex(mAeHex[i, j], mFriendData[m]);
                }
                else
                {
                    mAeHex[i, j].Stop();
                }
            }
        }

        // The marker and the page label are refreshed for the new current page; for example, page
        // index 1 of 3 shows "2/3".
        mAe[(int)AE.PAGE_MARKER].Play(mMarker[mPageNo]);
        mAe[(int)AE.BASE]["Page"].String = (mPageNo + 1) + "/" + mPageMax;
    }

    /// <summary>
    /// Sets the hex. 六角
    /// </summary>
    /// <param name="ae">Ae.</param>
    /// <param name="dat">Date.</param>
    private void SetHex(Garrimex.AePlayer ae, HoldFriend dat)
    {
        // A null entry is drawn as an empty cell with the FRIEND_NONE text and the PartnerFrame5
        // frame.
        if (dat == null)
        {
            ae["GirlsLv1"].String = string.Empty;
            ae["GirlsLv2"].String = string.Empty;
            ae["GirlsLv3"].String = string.Empty;
            ae["GirlsLv4"].String = string.Empty;

            ae["GGLv1"].String = string.Empty;
            ae["GGLv2"].String = string.Empty;
            ae["GGLv3"].String = string.Empty;
            ae["GGLv4"].String = string.Empty;
    
            ae["PartnerLVtext"].String = string.Empty;

            ae["GGHP"].String = string.Empty;
            ae["LastLoginTime"].String = string.Empty;
            ae["PartnerName2"].String = OriginData.SysTexts["FRIEND_NONE"];
            ae["PartnerName1"].String = string.Empty;
            ae["GetCp5"].Visible = false;
            ae["GetCp1"].Visible = false;
            ae["PartnerF_Tag"].Visible = false;
            ae["PartnerG_Tag"].Visible = false;

            ae["AttributeIcon1"].Texture = null;
            ae["AttributeIcon2"].Texture = null;
            ae["RangeIcon1"].Texture = null;
            ae["RangeIcon2"].Texture = null;

            ae["GirlsTeam"].Texture = null;
            ae["GGTeam"].Texture = null;

            ae["ArmsName1"].String = string.Empty;
            ae["ArmsName2"].String = string.Empty;
            ae["PartnerFrame1"] = mAtlas["PartnerFrame5"];
        }
        else
        {
            // レベル
            string strKey = OriginData.RobotTypeToReplaceName("GirlsLv", dat.Unit.Girl.RobotType);
            // All four level layers are blanked first so only the one chosen for this robot type
            // shows a value.
            ae["GirlsLv1"].String = string.Empty;
            ae["GirlsLv2"].String = string.Empty;
            ae["GirlsLv3"].String = string.Empty;
            ae["GirlsLv4"].String = string.Empty;

            ae[strKey].String = dat.Unit.Girl.Level.ToString();

            // GG
            strKey = OriginData.RobotTypeToReplaceName("GGLv", dat.Unit.Girl.RobotType);
            ae["GGLv1"].String = string.Empty;
            ae["GGLv2"].String = string.Empty;
            ae["GGLv3"].String = string.Empty;
            ae["GGLv4"].String = string.Empty;

            // The robot level goes into the GGLv layer chosen the same way, by the girl's robot
            // type.
            ae[strKey].String = dat.Unit.Robot.Level.ToString();

            ae["PartnerLVtext"].String = dat.Level.ToString();

            // GGHP
            ae["GGHP"].String = dat.Unit.Robot.HpMax.ToString();
            ae["LastLoginTime"].String = GameCalc.GetLastLoginString(dat.LastLoginTime);
            ae["PartnerName2"].String = string.Empty;
            ae["PartnerName1"].String = dat.Name;
            // The badge layers appear only for cosmic point values of exactly 5 or 1; any other
            // value shows neither.
            ae["GetCp5"].Visible = dat.CosmicPoint == 5;
            ae["GetCp1"].Visible = dat.CosmicPoint == 1;
            ae["PartnerF_Tag"].Visible = dat.IsFriend;
            ae["PartnerG_Tag"].Visible = !dat.IsFriend;

            // The texture is cleared first so a reused cell does not show the previous entry's
            // emblem while the new atlas loads.
            ae["GirlsTeam"].Texture = null;
            Loader.Atlas.CreateAsync(
                OriginData.GirlsToTeamAtlas(dat.Unit.Girl.GID),
                (Garrimex.Atlas atlas) => { ae["GirlsTeam"].Texture = atlas[0]; },
                true,
                true
            );
			// The path is recorded so AtlasSingleDelete can release it when the screen exits.
			mAtlasSingleList.Add(OriginData.GirlsToTeamAtlas(dat.Unit.Girl.GID));

            ae["GGTeam"].Texture = null;
            Loader.Atlas.CreateAsync(
                OriginData.RobotsToTeamAtlasId(dat.Unit.Robot.RID),
                (Garrimex.Atlas atlas) => { ae["GGTeam"].Texture = atlas[0]; },
                true,
                true
            );
			mAtlasSingleList.Add(OriginData.RobotsToTeamAtlasId(dat.Unit.Robot.RID));

            for (int i = 0; i < dat.Unit.Arms.Length; i++)
            {
                string armsName = string.Empty;
                Garrimex.Atlas.Texture tex_range = null;
                Garrimex.Atlas.Texture tex_attr = null;

                // An equipped weapon takes priority; otherwise the robot's fixed weapon for that
                // slot is shown, unless its ID is empty or NONE.
                if (dat.Unit.Arms[i] != null)
                {
                    HoldArms arms = dat.Unit.Arms[i];
                    armsName = arms.Name;
                    // Icon names are 1-based; for example, a value of 0 from GetArmsRangeType
                    // selects RangeIcon_1.
                    tex_range = mAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms.RangeCrt) + 1)];
                    tex_attr = mAtlas["AttributeIcon_" + ((int)arms.Element + 1)];
                }
                else
                {
                    string armsID = OriginData.Robots[dat.Unit.Robot.RID].FixedWeapon[i];
                    if (!String.IsNullOrEmpty(armsID) && armsID != "NONE")
                    {
                        DataArm dataArms = OriginData.Arms[armsID];
                        armsName = dataArms.Name;
                        tex_range = mAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(dataArms.Range_crt) + 1)];
                        tex_attr = mAtlas["AttributeIcon_" + ((int)dataArms.Element + 1)];
                    }
                }

                // Layers are numbered from 1, and a slot with no weapon gets an empty name and no
                // icons.
                ae["ArmsName" + (i + 1)].String = armsName;
                ae["RangeIcon" + (i + 1)].Texture = tex_range;
                ae["AttributeIcon" + (i + 1)].Texture = tex_attr;
            }

            // The cell frame follows the girl's robot type, whereas an empty cell always uses
            // PartnerFrame5.
            ae["PartnerFrame1"] = mAtlas[OriginData.RobotTypeToReplaceName("PartnerFrame", dat.Unit.Girl.RobotType)];
        }
    }

    /// <summary>
    /// Servers the read planet.
    /// </summary>
    private void ServerReadPlanet()
    {
        // This runs from the BaseAPI queue set up in Start, and the list fills only once the reply
        // arrives.
        WebAPI.Friend.get_planet(() =>
            {
                // 未設定データを初期にいれる.
                mFriendData.Add(null);

                // One HoldFriend is built from each row of the reply; the two -1 values are
                // intimacy and clear count, which this screen does not show.
                for (int i = 0; i < BaseAPI.Length; i++)
                {
                    mFriendData.Add(
                        new HoldFriend(
                            BaseAPI.getData(i, BaseAPI.DATA.USER), 			// ユーザーデータ
                            BaseAPI.getData(i, BaseAPI.DATA.PILOT), 		// パイロット
                            BaseAPI.getData(i, BaseAPI.DATA.ROBOT), 		// ロボット
                            BaseAPI.getData(i, BaseAPI.DATA.ARMS1), 		// 武器1
                            BaseAPI.getData(i, BaseAPI.DATA.ARMS2),			// 武器2
                            -1, 			// 親密度は表示しないので何入れてもいい
                            -1				// ついでにクリア数も
                        )
                    );
                }

                // The page count is recomputed with the null entry included; for example, 10
                // results give 11 entries and 2 pages.
                mPageMax = mFriendData.Count / 6 + (mFriendData.Count % 6 > 0 ? 1 : 0);
            }, null);
    }
}
