/*
 * Shows a reward item's details and a scrollable list of the missions that drop it, and handles
 * taps until the panel closes or a scene change starts. Load fetches the panel's atlas and
 * AePlayer asynchronously. Init must run after both arrive, because it binds layers on mAe to the
 * Quest's drop-log scroll view. Show fills the header and rank stars, builds one cell per mission
 * and switches Update to Update_Main. Each exit goes through LoaderStop, which waits for the
 * loader to go idle before ClearLoaderTask cancels pending loads and the exit action runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Garrimex;

// 報酬入手状況
public class QuestRewardStatus : System.IDisposable
{
    /// <summary>
    /// Called once when the return button closes the panel, then cleared.
    /// </summary>
    public System.Action OnEnd;

    // -- プロパティ・メンバ変数 --
    private System.Action UpdateFunc;
    public bool IsActive { get { return mAe.Active; } }

    public Garrimex.AePlayer mAe { get; private set; }
    public Garrimex.Atlas mAtlas { get; private set; }
    private ScrollView mScrollView { get { return mQuest.mScrollViewDropLog; } }
    private GraphicRaycaster mGraphicRaycaster { get { return mQuest.mGraphicRaycasterDropLog; } }
    /// <summary>
    /// Setting this turns the scroll rect and its raycaster on or off together; reading it is true
    /// only when both are on.
    /// </summary>
    private bool ScrollEnable
    {
        get { return mScrollView.m_ScrollRect.enabled && mGraphicRaycaster.enabled; }
        set { mScrollView.m_ScrollRect.enabled = mGraphicRaycaster.enabled = value; }
    }

    private string mAtlasPath;
    /// <summary>
    /// Icon atlas paths requested for the cells, kept without duplicates so ClearLoaderTask can
    /// cancel the ones still loading.
    /// </summary>
    private List<string> mMissionIconAtlasPath = new List<string>();
    private Quest mQuest;
    private UniverseMap.AreaTypeDataDic mAreaTypeDataDic = new UniverseMap.AreaTypeDataDic();
    /// <summary>
    /// Maps each list cell to its mission id so a tap can find the mission to start.
    /// </summary>
    private Dictionary<ScrollContent, string> mCellToMission = new Dictionary<ScrollContent, string>();

    // -- 処理 --
    public void Load()
    {
        // The shared touch event stays hidden and disabled until Show turns it on.
        Quest.sTouchEv[0].Disp = false;
        Quest.sTouchEv[0].Enable = false;
        Loader.Atlas.CreateAsync("Atlas/Status/ItemStatus", atlas => { mAtlas = atlas; }, true, true);
        Loader.AePlayer.CreateAsync("Ae/Status/ItemStatus", "Atlas/Status/ItemStatus", ae => { mAe = ae; });
    }

    public void Dispose()
    {
        if (mAe != null)
        {
            mAe.Delete();
            mAe = null;
        }
        if (mAreaTypeDataDic != null)
        {
            mAreaTypeDataDic.Clear();
            mAreaTypeDataDic = null;
        }
        if (mMissionIconAtlasPath != null)
        {
            mMissionIconAtlasPath.Clear();
            mMissionIconAtlasPath = null;
        }
        if (mCellToMission != null)
        {
            mCellToMission.Clear();
            mCellToMission = null;
        }
    }

    public void Init(Quest quest)
    {
        mQuest = quest;
        // These layers are replaced, so mAe must already be loaded. The list area and scrollbar
        // layers wrap pieces of the Quest's scroll view.
        mAe["ItemBig"] = new AeLayerAtlasKeepRatio();
        mAe["ListAreaPos"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
        mAe["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
    }

    public void Disp()
    {
        if (mAe != null)
        {
            mAe.Disp();
        }
    }

    public void Update()
    {
        if (UpdateFunc != null)
        {
            UpdateFunc();
        }
    }

    private void Update_Init()
    {
        if (!BaseLoader.IsBusy)
        {
            Loader.AePlayer.Clear();
        }
    }

    private void Update_Main()
    {
        var tev = MainMenu.Tap(true);
        if (tev != null)
        {
            // The return button hides the panel, disables scrolling and the touch event, and fires
            // OnEnd. Any other tapped menu item ends the quest screen and moves to that item's
            // scene.
            if (tev.TouchLayer == "ReturnButton")
            {
                LoaderStop(() =>
                {
                    ClearLoaderTask();
                    mAe.Stop();
                    ScrollEnable = false;
                    mScrollView.m_Scrollbar.gameObject.SetActive(false);
                    Quest.sTouchEv[0].Disp = false;
                    Quest.sTouchEv[0].Enable = false;
                    if (OnEnd != null) { OnEnd(); OnEnd = null; }
                });
            }
            else
            {
                LoaderStop(() =>
                {
                    ClearLoaderTask();
                    mScrollView.m_Scrollbar.gameObject.SetActive(false);
                    mQuest.GameEnd(tev.SceneNext);
                });
            }
        }
        else
        {
            // Only a visible cell tapped inside the list area counts, and the loop stops at the
            // first match.
            for (int idx = 0; idx < mScrollView.m_ScrollContents.Count; idx++)
            {
                var sc = mScrollView.m_ScrollContents[idx];
                if (sc.IsDisp)
                {
                    if (sc.m_Ae["TapArea"].Tap && mAe["ListAreaPos"].Tap)
                    {
                        Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                        // A grayed cell is locked: Update pauses while the OK dialog shows and
                        // resumes Update_Main when the dialog closes. An open cell stores its
                        // mission id and moves on to the Sortie scene.
                        if (!sc.m_Ae["Gray1"].Visible)
                        {
                            UniverseMap.ChallengeMissionID = mCellToMission[sc];
                            LoaderStop(() =>
                            {
                                ClearLoaderTask();
                                mScrollView.m_Scrollbar.gameObject.SetActive(false);
                                mQuest.GameEnd("Sortie");
                            });
                        }
                        else
                        {
                            UpdateFunc = null;
                            MessageBox.PlayDialogOK(OriginData.SysTexts["COMMON_LIST_NOTHING_MISSION"], () =>
                            {
                                UpdateFunc = Update_Main;
                            });
                        }
                        break;
                    }
                }
            }
        }
    }

    public void Show(RewardItem rewardItem)
    {
        UpdateFunc = Update_Main;
        TouchEffect.Se = "Se/sysse0012";
        Quest.sTouchEv[0].Disp = true;
        Quest.sTouchEv[0].Enable = true;
        // Ranks stay NONE for item, star and credit rewards, which hides every star below.
        RANK rankMin = RANK.NONE;
        RANK rankMax = RANK.NONE;
        string addComment = string.Empty;
        string atlasPath = rewardItem.IconPath;
        // Small items draw into "Item". Girls, robots and weapons append "Big" to use the
        // aspect-keeping ItemBig layer, and they record their atlas in mAtlasPath so it is cleared
        // on exit.
        string atlasPos = "Item";
        mAtlasPath = null;
        mMissionIconAtlasPath.Clear();
        mCellToMission.Clear();
        // Missions are looked up by reward id; star and credit rewards redo the lookup by their
        // enum name instead.
        List<string> l = UserData.DropList.GetDropMissionList(rewardItem.Reward);

        mAe.Play();
        // Both image layers are emptied so the previous reward's picture does not stay on screen
        // while the new atlas loads.
        mAe["Item"].Texture = null;
        mAe["ItemBig"].Texture = null;
        mAe["LabelFont1"].Visible = true;
        mAe["Label1_1"].Visible = true;
        mAe["Label1_2"].Visible = true;
        switch (rewardItem.Type)
        {
            case REWORD.REWARD_GIRL:
                rankMin = RANK.Rank1;
                rankMax = RANK.Rank6;
                mAe["LabelFont1"].Visible = false;
				mAe["Label1_1"].Visible = false;
                mAe["Label1_2"].Visible = false;
				mAtlasPath = atlasPath = OriginData.GirlsToTeamAtlas(rewardItem.Reward);
				atlasPos += "Big";
                break;
            case REWORD.REWARD_GGEAR:
                rankMin = (RANK)OriginData.Robots[rewardItem.Reward].RankMin;
                rankMax = (RANK)OriginData.Robots[rewardItem.Reward].RankMax;
                addComment = OriginData.Robots[rewardItem.Reward].Text;
                mAtlasPath = atlasPath = OriginData.RobotsToTeamAtlasId(rewardItem.Reward);
				atlasPos += "Big";
				break;
            case REWORD.REWARD_ITEM:
                addComment = OriginData.Items[rewardItem.Reward].Text;
                break;
            case REWORD.REWARD_MATERIAL:
                rankMin = rankMax = OriginData.Materials[rewardItem.Reward].Rank;
                addComment = OriginData.Materials[rewardItem.Reward].Explain;
                break;
            case REWORD.REWARD_FOOD:
                rankMin = rankMax = OriginData.Foods[rewardItem.Reward].Rank;
                addComment = OriginData.Foods[rewardItem.Reward].Text;
                break;
            case REWORD.REWARD_STAR:
                addComment = OriginData.Items["STARBADGE"].Text;
                l = UserData.DropList.GetDropMissionList(REWORD.REWARD_STAR.ToString());
                break;
            case REWORD.REWARD_WEAPON:
                rankMin = (RANK)OriginData.Arms[rewardItem.Reward].Rank;
                rankMax = (RANK)OriginData.Arms[rewardItem.Reward].RankMax;
                addComment = OriginData.Arms[rewardItem.Reward].Text;
                mAtlasPath = atlasPath = OriginData.ArmsToCardAtlasId(rewardItem.Reward);
                atlasPos += "Big";
				break;
            case REWORD.REWARD_CREDIT:
                addComment = OriginData.SysTexts["LOGIN_BONUS_CREDIT"];
                l = UserData.DropList.GetDropMissionList(REWORD.REWARD_CREDIT.ToString());
                break;
        }
        mAe["Name"].String = rewardItem.Name;
        mAe["DetailText"].String = addComment;
        Loader.Atlas.CreateAsync(atlasPath, atlas => { mAe[atlasPos].Texture = atlas[0]; }, true, true);
        // Eight star slots. A slot shows only when a rank range exists and i is within rankMax; it
        // uses ListRarityStar2 up to rankMin and ListRarityStar1 above it. With rankMin at 2 and
        // rankMax at 4, stars 1 and 2 use Star2, stars 3 and 4 use Star1, and stars 5 to 8 are
        // hidden.
        for (int i = 1; i <= 8; ++i)
        {
            if (rankMin == RANK.NONE || rankMax < (RANK)i)
            {
                mAe["Rank" + i].Visible = false;
            }
            else
            {
                mAe["Rank" + i].Visible = true;
                mAe["Rank" + i].Texture = i <= (int)rankMin ? mAtlas["ListRarityStar2"] : mAtlas["ListRarityStar1"];
            }
        }
        ScrollEnable = true;
        // The list is rebuilt from scratch, and the scrollbar is shown and reset to 1.
        mScrollView.DeleteAllContent();
        mScrollView.m_Scrollbar.gameObject.SetActive(true);
        mScrollView.m_Scrollbar.value = 1f;
        // -- データリスト作成 --
        if (l != null && l.Count > 0)
        {
            mAe["NoData"].String = string.Empty;
            for (int i = 0; i < l.Count; i++)
            {
                var sc = mScrollView.AddContent(124f, null);
                string areaId = Dalrenex.Utility.ToAreaID(l[i]);
                CreateCell(sc, areaId, l[i], i);
                mCellToMission.Add(sc, l[i]);
            }
        }
        else
        {
            // An empty or missing mission list shows the no-data text and leaves scrolling off.
            mAe["NoData"].String = OriginData.SysTexts["STARMAP_DROPLIST_NODATA"];
            mScrollView.m_Scrollbar.gameObject.SetActive(false);
            ScrollEnable = false;
        }
    }

    private void LoaderStop(System.Action onStop)
    {
        // Stops new loads, then replaces the update step with a poll that runs onStop once the
        // loader is idle, so cleanup waits for loads already in flight.
        BaseLoader.Enable = false;
        UpdateFunc = () =>
        {
            if (!BaseLoader.IsBusy)
            {
                UpdateFunc = null;
                // Clearing UpdateFunc first stops the panel's own input handling; onStop is nulled
                // so it runs only once.
                if (onStop != null) { onStop(); onStop = null; }
            }
        };
    }

    /// <summary>
    /// ステータスセルの作成
    /// </summary>
    /// <param name="sc">スクロールコンテンツ</param>
    /// <param name="areaId">エリアID</param>
    /// <param name="missionId">ミッションID</param>
    /// <param name="idx">ソート用キー</param>
    private void CreateCell(ScrollContent sc, string areaId, string missionId, int idx)
    {
        Garrimex.AePlayer ae = null;
        Garrimex.Atlas atlas = null;

        AREA_TYPE type = OriginData.Areas[areaId].AreaType;
        string atlasPath = "Atlas/UniverseListIcon/" + mAreaTypeDataDic[type].GetMissionIcon(missionId);
        if(!mMissionIconAtlasPath.Contains(atlasPath))
        {
            mMissionIconAtlasPath.Add(atlasPath);
        }

        // The cell layout and its icon atlas load independently. Each callback stores its result
        // in the shared local and calls SetUpCell, which returns until both are present, so the
        // cell is filled by whichever load finishes second.
        Loader.AePlayer.CreateAsync("Ae/Status/ItemStatusListCell_Mission", "Atlas/Status/ItemStatus", a =>
        {
            SetUpCell(sc, areaId, missionId, idx, ae = a, atlas);
        });
        Loader.Atlas.CreateAsync(atlasPath, a =>
        {
            SetUpCell(sc, areaId, missionId, idx, ae, atlas = a);
        }, true, true);
    }

    /// <summary>
    /// ステータスセルの情報設定
    /// </summary>
    /// <param name="sc">スクロールコンテンツ</param>
    /// <param name="areaId">エリアID</param>
    /// <param name="missionId">ミッションID</param>
    /// <param name="idx">ソート用キー</param>
    /// <param name="ae">AEプレイヤ</param>
    /// <param name="atlas">アトラス</param>
    private void SetUpCell(ScrollContent sc, string areaId, string missionId, int idx, Garrimex.AePlayer ae, Garrimex.Atlas atlas)
    {
        if (ae == null)
        {
            return;
        }
        if (atlas == null)
        {
            return;
        }
        ae.Play();
        sc.m_Ae = ae;
        // The index is appended as three digits, so idx 7 adds "007".
        sc.name += idx.ToString("000");

        var area = OriginData.Areas[areaId];
        var type = area.AreaType;
        var missionData = mAreaTypeDataDic[type].GetMissionFlag(missionId);
        int difficulty = mAreaTypeDataDic[type].GetMissionDifficulty(missionId);
        // Gray layers start hidden and are shown only for weekly or event areas missing from
        // mOpenArea; Update_Main treats a visible Gray1 as locked.
        ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = false;
        ae["ListFrameFont1"].Texture = mAtlas[mAreaTypeDataDic[type].mListFrameFont];
        // Cleared or ended missions get mark 2, and a displayed mission in the Quest's next area
        // gets mark 1. Other missions get no mark.
        if (missionData.Clear || missionData.End)
        {
            ae["ListMark"].Texture = mAtlas["UniversemapListMark2"];
        }
        else if (areaId == mQuest.mNextArea && missionData.Disp)
        {
            ae["ListMark"].Texture = mAtlas["UniversemapListMark1"];
        }
        else
        {
            ae["ListMark"].Texture = null;
        }
        ae["ListFrame1"].Texture = mAtlas[mAreaTypeDataDic[type].mListFrameTex];
        ae["ListFrame2"].Texture = mAtlas[mAreaTypeDataDic[type].mListFrameTex];
        ae["ListIconBG"].Texture = atlas[0];
        ae["EventFrameL"].Visible = ae["EventFrameC"].Visible = ae["EventFrameR"].Visible = ae["EventFont"].Visible = false;
        ae["AreaLv"].String = string.Format(OriginData.SysTexts["UNIVERSEMAP_MISSION_LEVEL"], difficulty);
        // Weekly areas take their description from system texts keyed by the area id plus "_INFO".
        // Event areas take it from mOpenArea. Either type is grayed when its area is not in
        // mOpenArea.
        if (type == AREA_TYPE.WEEKLY_AREA)
        {
            ae["ExplanationText"].String = OriginData.SysTexts[areaId + "_INFO"];
            if (!mQuest.mOpenArea.ContainsKey(areaId))
            {
                ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = true;
            }
        }
        else if (type == AREA_TYPE.EVENT_AREA)
        {
            if (mQuest.mOpenArea.ContainsKey(areaId))
            {
                ae["ExplanationText"].String = mQuest.mOpenArea[areaId];
            }
            else
            {
                ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = true;
            }
        }
        else
        {
            ae["ExplanationText"].String = string.Empty;
        }
        ae["AreaName"].String = mAreaTypeDataDic[type].GetMissionName(missionId);
    }

    private void ClearLoaderTask()
    {
        // Cancels pending AePlayer loads, then clears only the cell icon atlases that have not
        // finished loading, plus the reward's large image atlas if one was used.
        Loader.AePlayer.Clear();
        for (int i = 0; i < mMissionIconAtlasPath.Count; i++)
        {
            Loader.Atlas atlas = Loader.Atlas.FindData(mMissionIconAtlasPath[i]);
            if (atlas != null)
            {
                if(!atlas.IsLoaded)
                {
                    Loader.Atlas.Clear(mMissionIconAtlasPath[i]);
                }
            }
        }

        if (mAtlasPath != null)
        {
            Loader.Atlas.Clear(mAtlasPath);
        }
        Garrimex.Graphic.Clear();
        Garrimex.Memory.Clear();
    }

    // -- 独自レイヤ --
    // アスペクト比を維持する画像レイヤ？
    public class AeLayerAtlasKeepRatio : Garrimex.AeLayerAtlas
    {
        public AeLayerAtlasKeepRatio(Garrimex.Atlas.Texture tex = null) : base(tex) { }

        /// <summary>
        /// Draws the texture centered in the layer's quad, scaled to fit while keeping the
        /// texture's width-to-height ratio.
        /// </summary>
        public override void Disp(Garrimex.AePlayer ae, ref Garrimex.AePlayer.FrameData dat)
        {
            // pos_ is read below after this call; with no texture nothing more is drawn.
            SetPosNormal(ae, ref dat);
            if (Tex == null)
            {
                return;
            }

            float baseX = pos_.X0 + (pos_.X1 - pos_.X0) * 0.5f;
            float baseY = pos_.Y0 + (pos_.Y3 - pos_.Y0) * 0.5f;
            float w = (pos_.X1 - pos_.X0);
            float h = (pos_.Y3 - pos_.Y0);
            // A wide texture keeps the full width and shortens the height; a tall one keeps the
            // height and narrows the width. A 100 by 50 texture in a 200 by 200 quad gives aspect
            // 2, so it is drawn 200 wide and 100 high.
            float aspect = Tex.W / Tex.H;
            if (aspect < 1.0f)
            {
                w *= aspect;
            }
            else
            {
                h /= aspect;
            }

            // The layer's alpha is multiplied by the player's overall alpha.
            Garrimex.ColorEx col = new Garrimex.ColorEx(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));
            Garrimex.Sprite.Disp(Tex, baseX, baseY, w, h, col, dat.Attr);
        }
    }
}
