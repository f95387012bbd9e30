/*
 * Shows, for one selected reward, its name, description, rank stars and icon, and lists the
 * missions that drop it as scroll cells; tapping a cell for an open mission jumps to that mission.
 * Start loads the screen's atlas and animation player asynchronously and queues a server request
 * that fills mOpenArea and mNextArea, which later decide whether a cell is greyed out or marked.
 * Init must run after mAe has loaded and before Show. Show fills the header and builds the cells.
 * UpdateFunc is a swappable per-frame step: Show installs a one-frame setup step, that step hands
 * over to Update_Main, and every exit goes through LoaderStop. LoaderStop waits for the loader to
 * go idle, releases the atlases collected in mTmpAtlasPath and fires exactly one of the stored
 * callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using Dalrenex;
using LitJson;

/// <summary>
/// アイテム欄でアイテムを選択した時に、どこでドロップするか表示するためのもの
/// </summary>
public class UIDropStatus : ScrollViewCanvasSet
{
#region STATUSの全班共有(汎用)

    // メインメニューのタップ処理用
    private Action UpdateFunc = null;
    /// <summary>
    /// Called once and then cleared, when the screen closes through the return button or through
    /// Stop.
    /// </summary>
    private Action OnEnd = null;
    /// <summary>
    /// Receives the tap event of any button other than the return button, after the screen has
    /// closed.
    /// </summary>
    private Action<MainMenu.TEv> OnTEv = null;
    /// <summary>
    /// Called after UniverseMap.ChallengeMissionID has been set to the tapped mission.
    /// </summary>
    private Action OnJumpToMission = null;

    // StatusTextの見た目
    private Atlas mAtlas = null;
    /// <summary>
    /// Stays null until the asynchronous load in Start finishes, which is why Disp checks it.
    /// </summary>
    private AePlayer mAe = null;

    // 次に開けるステージの情報
    private string mNextArea = null;

    // タップ情報
    private MainMenu.TEv mtev = null;

    /// <summary>
    /// Draws its texture centred in the layer's rectangle and shrinks one side by the texture's
    /// width/height ratio, so a non-square icon is not stretched to the rectangle's shape.
    /// </summary>
    public class AeLayerAtlasKeepRatio : AeLayerAtlas
    {
        public AeLayerAtlasKeepRatio(Atlas.Texture tex = null) : base(tex) { }

        public override void Disp(AePlayer ae, ref AePlayer.FrameData dat)
        {
            SetPosNormal(ae, ref dat);

            if (Tex == null)
            {
                return;
            }

            // For example, X0=0, X1=200, Y0=0, Y3=100 gives centre (100,50), width 200 and height
            // 100.
            float pos_x = pos_.X0 + (pos_.X1 - pos_.X0) * 0.5f;
            float pos_y = pos_.Y0 + (pos_.Y3 - pos_.Y0) * 0.5f;
            float pos_w = pos_.X1 - pos_.X0;
            float pos_h = pos_.Y3 - pos_.Y0;
            // Continuing the example, a 50x100 texture gives ratio 0.5, so the width becomes 100
            // and the height stays 100. A 200x100 texture gives ratio 2, so the height becomes 50.
            float ratio = Tex.W / Tex.H;

            if (ratio < 1.0f)
            {
                pos_w *= ratio;
            }
            else
            {
                pos_h /= ratio;
            }

            // The frame alpha is multiplied by the player's overall Alpha, so fading the whole
            // player also fades this layer.
            var color = new ColorEx(dat.Color.r, dat.Color.g, dat.Color.b, (byte)(dat.Color.a * ae.Alpha));
            Garrimex.Sprite.Disp(Tex, pos_x, pos_y, pos_w, pos_h, color, dat.Attr);
        }
    }

    // ドロップ元説明用のキー関数をもつクラス
    public class RewardTypeData
    {
        /// <summary>
        /// Each lookup takes the reward id and returns data for one reward type.
        /// </summary>
        public readonly Func<string, RANK> GetRank;
        public readonly Func<string, RANK> GetRankMax;
        public readonly Func<string, string> GetDetailText;
        public readonly string mAtlasPos;
        public readonly Func<string, List<string>> GetDropMissionList;

        public RewardTypeData(Func<string, RANK> getRank, Func<string, RANK> getRankMax, Func<string, string> getDetailText, string atlasPos, Func<string, List<string>> getDropMissionList)
        {
            GetRank = getRank;
            GetRankMax = getRankMax;
            GetDetailText = getDetailText;
            mAtlasPos = atlasPos;
            GetDropMissionList = getDropMissionList;
        }
    }

    /// <summary>
    /// Registers one entry per reward type. GIRL uses the fixed ranks Rank1..Rank6 and an empty
    /// description. STAR and CREDIT ignore the id and look up their drop list by the enum name.
    /// mAtlasPos names the layer that receives the icon: "ItemBig" uses the keep-ratio layer
    /// installed in Init.
    /// </summary>
    public class RewardTypeDataDic : Dictionary<REWORD, RewardTypeData>
    {
        public RewardTypeDataDic() : base()
        {
            Add(REWORD.REWARD_GIRL, new RewardTypeData(reward_id => RANK.Rank1, reward_id => RANK.Rank6, reward_id => string.Empty, "ItemBig", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_GGEAR, new RewardTypeData(reward_id => (RANK)OriginData.Robots[reward_id].RankMin, reward_id => (RANK)OriginData.Robots[reward_id].RankMax, reward_id => OriginData.Robots[reward_id].Text, "ItemBig", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_ITEM, new RewardTypeData(reward_id => RANK.NONE, reward_id => RANK.NONE, reward_id => OriginData.Items[reward_id].Text, "Item", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_MATERIAL, new RewardTypeData(reward_id => OriginData.Materials[reward_id].Rank, reward_id => OriginData.Materials[reward_id].Rank, reward_id => OriginData.Materials[reward_id].Explain, "Item", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_FOOD, new RewardTypeData(reward_id => OriginData.Foods[reward_id].Rank, reward_id => OriginData.Foods[reward_id].Rank, reward_id => OriginData.Foods[reward_id].Text, "Item", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            // REWORD.REWARD_STAR.ToString() yields the enum member name "REWARD_STAR", so every
            // star reward shares one drop list.
            Add(REWORD.REWARD_STAR, new RewardTypeData(reward_id => RANK.NONE, reward_id => RANK.NONE, reward_id => OriginData.Items["STARBADGE"].Text, "Item", reward_id => UserData.DropList.GetDropMissionList(REWORD.REWARD_STAR.ToString())));
            Add(REWORD.REWARD_WEAPON, new RewardTypeData(reward_id => (RANK)OriginData.Arms[reward_id].Rank, reward_id => (RANK)OriginData.Arms[reward_id].RankMax, reward_id => OriginData.Arms[reward_id].Text, "ItemBig", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_CREDIT, new RewardTypeData(reward_id => RANK.NONE, reward_id => RANK.NONE, reward_id => OriginData.SysTexts["LOGIN_BONUS_CREDIT"], "Item", reward_id => UserData.DropList.GetDropMissionList(REWORD.REWARD_CREDIT.ToString())));
            Add(REWORD.REWARD_SPECIAL, new RewardTypeData(reward_id => RANK.NONE, reward_id => RANK.NONE, reward_id => string.Empty, "Item", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
            Add(REWORD.REWARD_RESOURCE, new RewardTypeData(reward_id => RANK.NONE, reward_id => RANK.NONE, reward_id => OriginData.Items[reward_id].Text, "Item", reward_id => UserData.DropList.GetDropMissionList(reward_id)));
        }
    };

    // 複数回開く時は毎回Newする仕様に変更
    private RewardTypeDataDic mRewardTypeDataDic = new RewardTypeDataDic();

#endregion STATUSの全班共有(汎用)

    /// <summary>
    /// Supplies, per area type, the mission icon, flag, difficulty, name and the frame textures
    /// used by the cells.
    /// </summary>
    private UniverseMap.AreaTypeDataDic mAreaTypeDataDic = new UniverseMap.AreaTypeDataDic();

    // 現在ダウンロードしているAtlasのリスト(セルで使用するアイコン用)
    private List<string> mTmpAtlasPath = new List<string>();

    // 開放されているエリア一覧
    private Dictionary<string, string> mOpenArea = new Dictionary<string, string>();

    // セル一覧
    private Dictionary<ScrollContent, string> mCellToMission = new Dictionary<ScrollContent, string>();

    /// <summary>
    /// Besides starting the loads, queues GetOpenArea through BaseAPI so the open-area data arrives
    /// later than Start.
    /// </summary>
    private void Start()
    {
        // 見た目
        Loader.Atlas.CreateAsync("Atlas/Status/ItemStatus", atlas => mAtlas = atlas, true, true);
        // The cell players in CreateCell use this same atlas path.
        Loader.AePlayer.CreateAsync("Ae/Status/ItemStatus", "Atlas/Status/ItemStatus", ae => mAe = ae);

        // 開かれているエリアを取得する
        BaseAPI.AddQueue(GetOpenArea);
    }

    /// <summary>
    /// Deletes the player and empties and nulls every collection, so no method that uses them may
    /// run after destruction.
    /// </summary>
    private void OnDestroy()
    {
        mAtlas = null;

        if (mAe != null)
        {
            mAe.Delete();
            mAe = null;
        }

        if (mRewardTypeDataDic != null)
        {
            mRewardTypeDataDic.Clear();
            mRewardTypeDataDic = null;
        }

        if (mAreaTypeDataDic != null)
        {
            mAreaTypeDataDic.Clear();
            mAreaTypeDataDic = null;
        }

        if (mTmpAtlasPath != null)
        {
            mTmpAtlasPath.Clear();
            mTmpAtlasPath = null;
        }

        if (mOpenArea != null)
        {
            mOpenArea.Clear();
            mOpenArea = null;
        }

        if (mCellToMission != null)
        {
            mCellToMission.Clear();
            mCellToMission = null;
        }
    }

    /// <summary>
    /// Replaces named layers of the loaded player, so mAe must already be non-null here. Leaving
    /// the object inactive keeps Update from running until Show activates it.
    /// </summary>
    public void Init()
    {
        // 背景画像の特別対応
        mAe["ItemBig"] = new AeLayerAtlasKeepRatio();

        // ScrollbarとScroll位置にデータをセットする
        mAe["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
        // The "ListAreaPos" layer's Tap flag is what Update_Main checks before scanning the cells.
        mAe["ListAreaPos"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);

        gameObject.SetActive(false);
    }

    /// <summary>
    /// Draws nothing until the player has loaded.
    /// </summary>
    public void Disp()
    {
        if (mAe != null)
        {
            mAe.Disp();
        }
    }

    // 情報画面から戻る際のタップ処理用
    public void Update()
    {
        // 画面特有の処理があれば、アタッチしている側で登記させること
        if (UpdateFunc != null) { UpdateFunc(); }
    }

    // プロック上の初期処理が終わったので通常時のアップデートに戻る
    private void Update_Main()
    {
        // 戻るボタン
        mtev = MainMenu.Tap(true);

        // mtev is kept in a field because the closures below read it only after the loader goes
        // idle. LoaderStop replaces Update_Main, so no new tap can overwrite it in between.
        if (mtev != null)
        {
            // ダイアログの「戻る」ボタンの場合はシーン遷移無し
            if (mtev.TouchLayer == "ReturnButton")
            {
                // Closing through the return button reports to OnEnd instead of OnTEv.
                LoaderStop(() =>
                {
                    ClearLoaderTask();
                    mAe.Stop();
                    gameObject.SetActive(false);

                    if (OnEnd != null)
                    {
                        OnEnd();
                        OnEnd = null;
                    }
                    return;
                });
            }
            // 他の場合は、ボタン押下時の挙動を指定する
            else
            {
                // Any other tapped layer is forwarded as a whole event to OnTEv once the screen
                // has shut down.
                LoaderStop(() =>
                {
                    ClearLoaderTask();
                    mAe.Stop();
                    gameObject.SetActive(false);

                    if (OnTEv != null)
                    {
                        OnTEv(mtev);
                        OnTEv = null;
                    }
                    return;
                });
            }
        }
        // ミッション一覧の書き換えが必要な場合
        else if (mAe["ListAreaPos"].Tap)
        {
            // Only the first visible cell whose TapArea was tapped is handled, because of the
            // break below.
            for (int i = 0; i < mScrollView.m_ScrollContents.Count; ++i)
            {
                var sc = mScrollView.m_ScrollContents[i];

                // IsDisp skips cells scrolled out of view, so their stale tap flags are ignored.
                if (sc.IsDisp && sc.m_Ae["TapArea"].Tap)
                {
                    Utility.PlayTapSe("Se/sysse0007");

                    // 開いているミッション
                    if (sc.m_Ae["Gray1"].Visible == false)
                    {
                        // 球団MAPを開いて、その場所に遷移する
                        UniverseMap.ChallengeMissionID = mCellToMission[sc];

                        // The cell is not greyed, so the mission is treated as open. The map
                        // target is set first, then the screen closes and OnJumpToMission runs.
                        LoaderStop(() =>
                        {
                            ClearLoaderTask();
                            mAe.Stop();
                            gameObject.SetActive(false);

                            if (OnJumpToMission != null)
                            {
                                OnJumpToMission();
                                OnJumpToMission = null;
                            }
                            return;
                        });
                    }
                    else
                    {
                        // Clearing UpdateFunc blocks all input while the dialog is open. The
                        // dialog's OK callback restores Update_Main.
                        UpdateFunc = null;
                        MessageBox.PlayDialogOK(OriginData.SysTexts["COMMON_LIST_NOTHING_MISSION"], () => UpdateFunc = Update_Main);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Turns the loader off and replaces the current per-frame step with a poll. On the first frame
    /// BaseLoader.IsBusy is false, it clears UpdateFunc and runs onStop once. Whatever step was
    /// running before, such as Update_Main, stops.
    /// </summary>
    private void LoaderStop(Action onStop)
    {
        BaseLoader.Enable = false;

        UpdateFunc = () =>
        {
            if (BaseLoader.IsBusy == false)
            {
                UpdateFunc = null;
                if (onStop != null)
                {
                    onStop();
                    onStop = null;
                }
            }
        };
    }

    /// <summary>
    /// Releases all loaded players, then each atlas registered in mTmpAtlasPath: the item icon only
    /// for GIRL, GGEAR and WEAPON, plus every mission icon. The list is then emptied so a later
    /// Show starts from nothing.
    /// </summary>
    private void ClearLoaderTask()
    {
        Loader.AePlayer.Clear();

        for (int i = 0; i < mTmpAtlasPath.Count; i++)
        {
            Loader.Atlas.Clear(mTmpAtlasPath[i]);
        }
        mTmpAtlasPath.Clear();

        Graphic.Clear();
        Memory.Clear();
    }

    // 完全終了したい時
    public void Stop()
    {
        // Same shutdown path as the return button, but it can be called from outside.
        LoaderStop(() =>
        {
            ClearLoaderTask();
            mAe.Stop();
            gameObject.SetActive(false);

            if (OnEnd != null)
            {
                // 画面OFF時に呼ばれる
                OnEnd();
                OnEnd = null;
            }
            return;
        });
    }

    // アイテム詳細画面で呼ばれる
    public void Show(REWORD reward_type, string reward_id, Action onEnd, Action<MainMenu.TEv> onTEv, Action onJumpToMission)
    {
        // Each call overwrites the callbacks left by any previous Show.
        OnEnd = onEnd;
        OnTEv = onTEv;
        OnJumpToMission = onJumpToMission;

        // 実行に必要なデータ関連
        RANK rank = mRewardTypeDataDic[reward_type].GetRank(reward_id);
        // The dictionary indexer throws KeyNotFoundException for a reward type that was never
        // registered in RewardTypeDataDic.
        RANK rank_max = mRewardTypeDataDic[reward_type].GetRankMax(reward_id);
        string parts_icon_path = RewardItem.GetIconPath_DropStatus(reward_type, reward_id);
        string atlas_pos = mRewardTypeDataDic[reward_type].mAtlasPos;
        var drop_mission_list = mRewardTypeDataDic[reward_type].GetDropMissionList(reward_id);
        // Resets the state of the previous Show before new atlases and cells are registered.
        mTmpAtlasPath.Clear();
        mCellToMission.Clear();

        // Atlasの読み込み待ち情報を登記
        switch (reward_type)
        {
            // Only these types register the item icon for release in ClearLoaderTask. Other types'
            // icons are not released there.
            case REWORD.REWARD_GIRL:
            case REWORD.REWARD_GGEAR:
            case REWORD.REWARD_WEAPON:
                mTmpAtlasPath.Add(parts_icon_path);
                break;
        }

        // The player must be playing before its layers are written below.
        mAe.Play();

        // 効果音
        SePlayer.Play("Se/sysse0012", 128, 1f, false);

        // 名前と説明文
        mAe["Name"].String = RewardItem.GetName(reward_type, reward_id);
        // The description comes from the per-type lookup and is empty for GIRL and SPECIAL.
        mAe["DetailText"].String = mRewardTypeDataDic[reward_type].GetDetailText(reward_id);

        // アイコン画像
        mAe["Item"].Texture = null;
        mAe["ItemBig"].Texture = null;
        // Both icon layers are cleared first so an icon from a previous Show does not linger in
        // the layer this type does not use.
        Loader.Atlas.CreateAsync(parts_icon_path, atlas => mAe[atlas_pos].Texture = atlas[0], true, true);

        // ドロップ説明用のフォントの整形
        mAe["LabelFont1"].Visible = mAe["Label1_1"].Visible = mAe["Label1_2"].Visible = reward_type != REWORD.REWARD_GIRL;

        // アイテム表示(ミッションカードと同じ方法)
        for (int i = 1; i <= 8; ++i)
        {
            // Example: if (int)rank is 3 and (int)rank_max is 6, stars 1–3 are filled
            // (ListRarityStar2), stars 4–6 are empty (ListRarityStar1) and stars 7–8 are hidden.
            // RANK.NONE hides all eight.
            if (rank == RANK.NONE || rank_max < (RANK)i)
            {
                mAe["Rank" + i].Visible = false;
            }
            else
            {
                mAe["Rank" + i].Visible = true;
                mAe["Rank" + i].Texture = i <= (int)rank ? mAtlas["ListRarityStar2"] : mAtlas["ListRarityStar1"];
            }
        }

        // ScrollViewを動作させる
        gameObject.SetActive(true);

        // ---ここからScrollView対応

        // いったん削除
        mScrollView.DeleteAllContent();

        // With no drop missions, the scrollbar is hidden and the no-data text is shown instead of
        // cells.
        if (drop_mission_list != null && drop_mission_list.Count > 0)
        {
            mScrollView.m_Scrollbar.gameObject.SetActive(true);

            mAe["NoData"].String = string.Empty;

            for (int i = 0; i < drop_mission_list.Count; ++i)
            {
                // Each cell is 124 units tall. Its animation player is attached later, in
                // SetUpCell.
                var sc = mScrollView.AddContent(124f, null);

                // --- 各エリアの画像のパスとフォルダ名の特別な関係から・・・
                string area_id = Utility.ToAreaID(drop_mission_list[i]);

                // The mapping below is added at once, even though the cell's content finishes
                // loading asynchronously.
                CreateCell(sc, area_id, drop_mission_list[i]);

                mCellToMission.Add(sc, drop_mission_list[i]);
            }
        }
        else
        {
            mScrollView.m_Scrollbar.gameObject.SetActive(false);

            // ドロップ場所なし
            mAe["NoData"].String = OriginData.SysTexts["STARMAP_DROPLIST_NODATA"];
        }

        // Runs for a single frame: resets the scrollbar, then hands over to Update_Main. Tap
        // handling therefore starts one frame after Show.
        UpdateFunc = () => 
        {
            // ドロップ欄を無視したListViewの位置調整
            mScrollView.m_Scrollbar.value = 1f;

            UpdateFunc = Update_Main;
        };
    }

    private void CreateCell(ScrollContent sc, string area_id, string mission_id)
    {
        // The area type selects which AreaTypeData provides the icon and, in SetUpCell, the flags
        // and textures.
        AREA_TYPE area_type = OriginData.Areas[area_id].AreaType;
        string icon_path = "Atlas/UniverseListIcon/" + mAreaTypeDataDic[area_type].GetMissionIcon(mission_id);

        // Cells that share an icon register its path only once, so ClearLoaderTask releases it
        // once.
        if (!mTmpAtlasPath.Contains(icon_path))
        {
            mTmpAtlasPath.Add(icon_path);
        }

        AePlayer ae = null;
        Atlas atlas = null;

        // Each callback stores its result in the captured local variable and passes along whatever
        // the other load has delivered so far. SetUpCell returns early until both are non-null, so
        // the cell is set up by whichever load completes second.
        Loader.AePlayer.CreateAsync("Ae/Status/ItemStatusListCell_Mission", "Atlas/Status/ItemStatus", _ae => SetUpCell(sc, area_id, mission_id, ae = _ae, atlas));
        Loader.Atlas.CreateAsync(icon_path, _atlas => SetUpCell(sc, area_id, mission_id, ae, atlas = _atlas), true, true);
    }

    private void SetUpCell(ScrollContent sc, string area_id, string mission_id, AePlayer ae, Atlas atlas)
    {
        // Guards the first of the two async callbacks, when the other load has not finished.
        if (ae == null) { return; }
        if (atlas == null) { return; }

        // Update_Main reads sc.m_Ae for taps, and a cell without a player is skipped here until
        // its setup runs.
        sc.m_Ae = ae;

        AREA_TYPE area_type = OriginData.Areas[area_id].AreaType;
        UserFlagData mission_flag = mAreaTypeDataDic[area_type].GetMissionFlag(mission_id);
        int difficulty = mAreaTypeDataDic[area_type].GetMissionDifficulty(mission_id);

        // The player is started before its layers are written.
        ae.Play();

        // 状態による表示の違い
        ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = false;

        // 背景情報　難易度
        ae["ListFrameFont1"].Texture = mAtlas[mAreaTypeDataDic[area_type].mListFrameFont];

        // 通常の球団MAPの場合の解説
        if (mission_flag.Clear || mission_flag.End)
        {
            // クリア
            ae["ListMark"].Texture = mAtlas["UniversemapListMark2"];
        }
        else if (area_id == mNextArea && mission_flag.Disp)
        {
            // 新規開放
            ae["ListMark"].Texture = mAtlas["UniversemapListMark1"];
        }
        else
        {
            // A mission that is neither cleared nor the newly opened area shows no mark.
            ae["ListMark"].Texture = null;
        }

        // 背景情報　枠
        ae["ListFrame1"].Texture = mAtlas[mAreaTypeDataDic[area_type].mListFrameTex];
        ae["ListFrame2"].Texture = mAtlas[mAreaTypeDataDic[area_type].mListFrameTex];

        // 背景情報　アイコン枠
        ae["ListIconBG"].Texture = atlas[0];

        // 背景情報　ミッション時間の初期化
        ae["EventFrameL"].Visible = ae["EventFrameC"].Visible = ae["EventFrameR"].Visible = ae["EventFont"].Visible = false;

        // その他情報
        ae["AreaLv"].String = string.Format(OriginData.SysTexts["UNIVERSEMAP_MISSION_LEVEL"], difficulty);

        // 開放済みのイベントか
        if (area_type == AREA_TYPE.WEEKLY_AREA)
        {
            // 連続討滅戦の補足を1行で表示する工夫
            ae["ExplanationText"].String = OriginData.SysTexts[area_id + "_INFO"];

            // 連続討滅戦の場合は、期間Openの時のみ
            if (!mOpenArea.ContainsKey(area_id))
            {
                // A weekly area absent from mOpenArea is greyed out. Update_Main treats a grey
                // cell as closed and shows the no-mission dialog instead of jumping. If
                // GetOpenArea has not finished yet, this also applies.
                ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = true;
            }
        }
        else if (area_type == AREA_TYPE.EVENT_AREA)
        {
            // For event areas, the text is the formatted end time from GetOpenArea, which is empty
            // when the server sent none.
            if (mOpenArea.ContainsKey(area_id))
            {
                // サーバによる、期限付きミッションである場合はここ側で対応
                ae["ExplanationText"].String = mOpenArea[area_id];
            }
            else
            {
                // 開いていないため、灰色表示
                ae["Gray1"].Visible = ae["Gray2"].Visible = ae["Gray3"].Visible = true;
            }
        }
        else
        {
            // Any other area type shows no extra explanation and is never greyed out.
            ae["ExplanationText"].String = string.Empty;
        }

        ae["AreaName"].String = mAreaTypeDataDic[area_type].GetMissionName(mission_id);
    }

    private void GetOpenArea()
    {
        // The first callback handles a successful response and the second a failed one. Both write
        // into mOpenArea.
        WebAPI.Mission.area(() =>
        {
            JsonData areas = BaseAPI.getData(BaseAPI.DATA.AREAS);

            for (int i = 0; i < areas.Count; i++)
            {
                string area_id = BaseAPI.getString(areas, i, BaseAPI.DATA.AREA);
                string end_at = BaseAPI.getString(areas, i, BaseAPI.DATA.END_AT);

                // An empty end time is kept as is. Otherwise it becomes month, day and HH:mm,
                // wrapped in the colour format text.
                if (!string.IsNullOrEmpty(end_at))
                {
                    DateTime d = Utility.ToDateTime(end_at);
                    end_at = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_LIST"], d.Month, d.Day, d.ToString("HH:mm"));
                    end_at = string.Format(OriginData.SysTexts["UNIVERSEMAP_EVENTTIME_COLOR"], end_at);
                }

                // Dictionary.Add throws if the server lists the same area twice.
                mOpenArea.Add(area_id, end_at);
            }

            // 次に開けるべきミッション取得
            foreach (var key in mOpenArea.Keys)
            {
                // 通常の球団マップのミッション以外は無視する
                if (OriginData.Areas[key].AreaType != AREA_TYPE.MAIN_AREA) { continue; }

                // 初回は空文字になっている
                if (!string.IsNullOrEmpty(mNextArea))
                {
                    // Keeps the MAIN_AREA with the largest MapID, and a tie keeps the earlier one.
                    // Example: A(3), B(5), C(4) gives A, then B, and C is skipped because 5 >= 4.
                    if (OriginData.Areas[mNextArea].MapID >= OriginData.Areas[key].MapID)
                    {
                        continue;
                    }
                }

                mNextArea = key;
            }
        }, () =>
        {
            // サーバから取得できない時はクライエントのOriginDataでフローを続行させる
            foreach (string area_id in OriginData.Areas.List.Keys)
            {
                // On failure, every area in OriginData counts as open with no end-time text, so no
                // weekly or event cell is greyed out. mNextArea stays null.
                mOpenArea.Add(area_id, string.Empty);
            }
        });
    }
}
