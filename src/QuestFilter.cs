/*
 * Runs a quest filter panel with seven buttons, of which exactly one is selected. Its flags are
 * one-hot. FilterChange clears all flags, sets the chosen one and updates the button frames.
 * FilterValue and FilterQuest turn the selected flag into an index or a quest type. Start opens
 * the panel, Main handles button taps while it is open, the update button closes it, and Disp
 * draws it on the front layer.
 */
using Garrimex;
using System;

class QuestFilter
{
    /// <summary>
    /// MAX is the count of real filters, 7. It sizes both the flag set and the button loops.
    /// </summary>
    public enum FILTER
    {
        ALL = 0,
        MAIN,
        EVENT,
        DAILY,
        WEEKLY,
        MONTYLY,
        ARENA,
        MAX
    };

    /// <summary>フィルターフラグ</summary>
    private Flag mFlag;
    /// <summary>えーぺー</summary>
    private AePlayer mAe;
    /// <summary>ボタン</summary>
    private AeLayerRange[] mBtn;

    private string AeName;
    private string AtlasName;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public QuestFilter(string ae, string atlas)
    {
        // The panel starts inactive, so Main and Disp do nothing until Start is called.
        IsActive = false;
        AeName = ae;
        AtlasName = atlas;
        // mAe is set only when the load callback runs, and Init uses it right away, so the load
        // has to finish before Init.
        Loader.AePlayer.CreateAsync(AeName, AtlasName, (ap) => this.mAe = ap);
    }

    /// <summary>
    /// フィルター値
    /// </summary>
    public int FilterValue
    {
        get
        {
            // The flags are checked in enum order and the first one set is returned. Because
            // FilterChange leaves exactly one flag set, this is its enum index. For example, DAILY
            // gives 3, and no flag set falls back to 0.
            if (mFlag.GetFlag((int)FILTER.ALL)) return 0;
            if (mFlag.GetFlag((int)FILTER.MAIN)) return 1;
            if (mFlag.GetFlag((int)FILTER.EVENT)) return 2;
            if (mFlag.GetFlag((int)FILTER.DAILY)) return 3;
            if (mFlag.GetFlag((int)FILTER.WEEKLY)) return 4;
            if (mFlag.GetFlag((int)FILTER.MONTYLY)) return 5;
            if (mFlag.GetFlag((int)FILTER.ARENA)) return 6;
            return 0;
        }
    }

    /// <summary>
    /// フィルター値
    /// </summary>
    public QUEST_TYPE FilterQuest
    {
        get
        {
            // Both ALL and the fallback give QUEST_TYPE.NONE. Each other filter maps to one quest
            // type in the same order as FilterValue.
            if (mFlag.GetFlag((int)FILTER.ALL)) return QUEST_TYPE.NONE;
            if (mFlag.GetFlag((int)FILTER.MAIN)) return QUEST_TYPE.MAIN_QUEST;
            if (mFlag.GetFlag((int)FILTER.EVENT)) return QUEST_TYPE.EVENT;
            if (mFlag.GetFlag((int)FILTER.DAILY)) return QUEST_TYPE.DAYLY_QUEST;
            if (mFlag.GetFlag((int)FILTER.WEEKLY)) return QUEST_TYPE.WEEKLY_QUEST;
            if (mFlag.GetFlag((int)FILTER.MONTYLY)) return QUEST_TYPE.MONTHLY_QUEST;
            if (mFlag.GetFlag((int)FILTER.ARENA)) return QUEST_TYPE.ARENA_QUEST;
            return QUEST_TYPE.NONE;
        }
    }

    /// <summary>
    /// 見てるかどうか
    /// </summary>
    public bool IsActive { get; private set; }

    #region "モジュール関数"
    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // アトラスを取得
        Atlas atlas = Loader.Atlas.Find(AtlasName);

        // Seven slots, one per FILTER value below MAX, indexed by the enum.
        this.mBtn = new AeLayerRange[7];

        // 再生開始
        this.mAe.Play();

        // Each Init makes a new flag set, so any earlier selection is lost before ALL is chosen
        // below.
        this.mFlag = new Flag((int)FILTER.MAX);

        // ボタン
        mAe["AllBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        // Each button layer is replaced with a range layer. FilterChange later switches its Range
        // between 0 and 1 to mark the selected button.
        mAe["MainBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        mAe["EventBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        mAe["DailyBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        mAe["WeeklyBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        mAe["MonthlyBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);
        mAe["ArenaBtn"] = new AeLayerRange(atlas, "FilterBtnBase", 2);

        // Storing the buttons by enum index lets the loops in FilterChange and Main match button i
        // to flag i.
        mBtn[(int)FILTER.ALL] = mAe["AllBtn"] as AeLayerRange;
        mBtn[(int)FILTER.MAIN] = mAe["MainBtn"] as AeLayerRange;
        mBtn[(int)FILTER.EVENT] = mAe["EventBtn"] as AeLayerRange;
        mBtn[(int)FILTER.DAILY] = mAe["DailyBtn"] as AeLayerRange;
        mBtn[(int)FILTER.WEEKLY] = mAe["WeeklyBtn"] as AeLayerRange;
        mBtn[(int)FILTER.MONTYLY] = mAe["MonthlyBtn"] as AeLayerRange;
        mBtn[(int)FILTER.ARENA] = mAe["ArenaBtn"] as AeLayerRange;

        // This runs after mBtn is filled because FilterChange sets every button's Range.
        this.FilterChange(FILTER.ALL);

        mAe["Text"].String = OriginData.SysTexts["QUEST_SORT_FILTER_INFO"];
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Delete()
    {
        if (this.mAe != null)
        {
            this.mAe.Delete();
            this.mAe = null;
        }
    }

    /// <summary>
    /// スタート
    /// </summary>
    public void Start()
    {
        this.IsActive = true;
    }

    /// <summary>
    /// フィルターを変更
    /// </summary>
    /// <param name="target"></param>
    void FilterChange(FILTER target)
    {
        // フラグをすべてOFF
        this.mFlag.SetFlagAll(false);
        // 指定したフラグをON
        this.mFlag.SetFlag((int)target, true);

        // The selected button gets range 0 and every other button gets 1.
        for (int i = 0; i < (int)FILTER.MAX; ++i)
        {
            // 指定したフラグのみレンジ切り替え
            mBtn[i].Range = mFlag.GetFlag(i) ? 0 : 1;
        }
    }

    /// <summary>
    /// 主処理
    /// </summary>
    public void Main()
    {
        if (!this.IsActive)
        {
            return;
        }

        // Buttons are checked in enum order, and the first one tapped is applied. Only one filter
        // change happens per frame.
        for (int i = 0; i < (int)FILTER.MAX; ++i)
        {
            if (mBtn[i].Tap)
            {
                Dalrenex.Utility.PlayTapSe("Se/sysse0007");
                // フラグを変更
                this.FilterChange((FILTER)i);
                // 終了
                break;
            }
        }

        // 更新するボタン
        if (mAe["UpdateBtn"].Tap)
        {
            // Update only closes the panel. The selection stays in mFlag for callers to read
            // through FilterValue or FilterQuest.
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            this.IsActive = false;
        }
    }

    /// <summary>
    /// 描画
    /// </summary>
    public void Disp()
    {
        if (!this.IsActive)
        {
            return;
        }

        // フロントレイヤー上に描画
        if (mAe != null)
        {
            // Drawing switches to the front layer and then back to MAIN, so later draws are not
            // moved to the front.
            Graphic.SetLayer(Layer.FRONT);
            this.mAe.Disp();
            Graphic.SetLayer(Layer.MAIN);
        }
    }
    #endregion
};
