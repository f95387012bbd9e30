/*
 * Drives a quest dialog built from two animation players loaded in the background: slot 0 is used
 * when the quest has no commemorative rewards, and slot 1 when it has some. Callers construct the
 * dialog, call Init to find the atlas, then call Start with a quest id and callbacks. Start picks
 * the player and fills in the name, the four basic reward numbers, up to four reward icons with
 * their counts, and the progress gauge. Subclasses read buttons in Main, and CheckTapStatus passes
 * a tapped reward icon to the status callback. Disp draws the chosen player, and Delete releases
 * both players.
 */
using Garrimex;
using System;

/// <summary>
///  ダイアログ：クエスト確認 & 報告代理クラス
/// </summary>
class QuestDialog
{
    /// <summary> 確認時：はいを押したとき </summary>
    protected Action OnYes;
    /// <summary> 確認時：いいえを押したとき </summary>
    protected Action OnNo;
    /// <summary> ステータス押したとき </summary>
    protected Action<RewardItem> OnStatus;

    /// <summary> 0 : 記念品なし, 1 : 記念品あり </summary>
    protected AePlayer[] mAePtn = new AePlayer[2];
    /// <summary> 対象クエストデータ </summary>
    protected readonly Quest mQuest;

    /// <summary> えーぺー リソース </summary>
    public AePlayer mAe { get; private set; }
    /// <summary> アトラス リソース </summary>
    protected Atlas mAtlas { get; private set; }

    /// <summary> アトラス名 </summary>
    protected string AtlasName { get; private set; }
/// <summary> 対象クエスト </summary>
    public int QuestId { get; protected set; }

    /// <summary> 表示中のアイコンステータス </summary>
    protected RewardItem[] mRewardItems { get; private set; }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="quest"></param>
    /// <param name="aeName"></param>
    /// <param name="atlasName"></param>
    public QuestDialog(Quest quest, string aeName, string atlasName)
    {
        this.mQuest = quest;
        this.AtlasName = atlasName;

        // The name with the "2" suffix fills slot 0 and the plain name fills slot 1. Both slots
        // stay null until their load callbacks run, so Start and subclass Init rely on both loads
        // having finished.
        Loader.AePlayer.CreateAsync(aeName + "2", AtlasName, (ae) =>
        {
            this.mAePtn[0] = ae;
        });

        Loader.AePlayer.CreateAsync(aeName, AtlasName, (ae) =>
        {
            this.mAePtn[1] = ae;
        });
    }

    #region "モジュール関数"
    /// <summary>
    /// 破棄
    /// </summary>
    virtual public void Delete()
    {
        if (this.mAePtn != null)
        {
            for (int i = 0; i < mAePtn.Length; ++i)
            {
                if (mAePtn[i] != null)
                {
                    this.mAePtn[i].Delete();
                    this.mAePtn[i] = null;
                }
            }
            // Nulling the array after the loop makes a second Delete call do nothing.
            this.mAePtn = null;
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    virtual public void Init()
    {
        // Start passes mAtlas to the number sprites, so Init has to run before Start.
        this.mAtlas = Loader.Atlas.Find(AtlasName);
    }

    /// <summary>
    /// 開始
    /// </summary>
    virtual public void Start(int id, Action onYes, Action onNo, Action<RewardItem> onStatus)
    {
        this.OnYes = onYes;
        this.OnNo = onNo;
        this.OnStatus = onStatus;

        this.QuestId = id;
        QuestData quest = UserData.Quest[id];

        // A quest with Reward.Length 0 uses slot 0. One or more rewards use slot 1, which has the
        // item icon layers.
        mAe = quest.Reward.Length == 0 ? mAePtn[0] : mAePtn[1];
        mAe.Play();

        // 基本情報設定
        // 名称
        mAe["QuestsName"].String = quest.Name;
        // クリアで得られるカスタムポイント
        mAe["BasicRewardNum3"].String = quest.RewardR.ToString();
        // コイン
        mAe["BasicRewardNum2"].String = quest.RewardP.ToString();
        // ジェム
        mAe["BasicRewardNum1"].String = quest.RewardG.ToString();
        // お金
        mAe["BasicRewardNum4"].String = quest.RewardN.ToString();

        // 記念品アイコンとテキスト
        mRewardItems = null;
        // mRewardItems was cleared just above, so for a quest without rewards CheckTapStatus sees
        // null and ignores icon taps.
        if (quest.Reward.Length > 0)
        {
            mRewardItems = quest.Reward;

            mAe["SpecialReward"].String = string.Empty;
            // All four slots are cleared first. A slot past the end of Reward, or one whose item
            // has no icon path, stays blank. For example, with two rewards, slots 3 and 4 are
            // cleared and skipped.
            for (int i = 0; i < 4; ++i)
            {
                mAe["ItemIcon" + (i + 1)].Texture = null;
                mAe["RewardCount" + (i + 1)].String = string.Empty;

                if (i >= mRewardItems.Length || mRewardItems[i].IconPath == null)
                {
                    continue;
                }

                // The lambda captures this per-iteration copy. Capturing the shared loop variable
                // i would give 4 by the time the callback runs.
                int index = i;
                // The icon loads in the background. Comparing the captured id with QuestId drops
                // an icon that arrives after Start has been called again for another quest.
                Loader.Atlas.CreateAsync(mRewardItems[i].IconPath, (icon_atlas) =>
                {
                    // 上をタブしたときにアイコンが切り替わってしまう場合があるダミーロジック
                    if (id == this.QuestId)
                    {
                        mAe["ItemIcon" + (index + 1)].Texture = icon_atlas[0];
                    }
                }, true, true);

                // The count text is set right away, before the icon texture arrives.
                mAe["RewardCount" + (i + 1)].String
                    = string.Format(OriginData.SysTexts["QUEST_ITEM_NUM"], mRewardItems[i].Num);
            }
        }

        // ゲージ設定
        int status = quest.NowCount > quest.MaxCount ? quest.MaxCount : quest.NowCount;
        // status is NowCount capped at MaxCount. For example, NowCount 7 and MaxCount 5 both show
        // as 5, and the gauge is full.
        AeNumberUtils.SetAeNumber(mAe, "QuestsNowNum", mAtlas, "QuestsNum", 5, status, true, false, false);
        AeNumberUtils.SetAeNumber(mAe, "QuestsMaxNum", mAtlas, "QuestsNum", 5, quest.MaxCount, true, false, false);
        // The layer is wrapped in a gauge object on every Start, then its rate is set to status
        // over MaxCount. For example, 3 of 10 gives 0.3.
        mAe["ProgressBar"] = new AeLayerGauge(mAe["ProgressBar"]);
        (mAe["ProgressBar"] as AeLayerGauge).Rate = (float)status / (float)quest.MaxCount;
    }

    /// <summary>
    /// ステータス押したときにRewardItemをOnStatusへ渡す
    /// </summary>
    /// <returns></returns>
    protected bool CheckTapStatus()
    {
        if (mRewardItems != null)
        {
            for (int i = 0; i < mRewardItems.Length; ++i)
            {
                // Only slots whose icon texture has loaded respond, so blank slots and icons still
                // loading ignore taps.
                if (mAe[mItemIconStr[i]].Texture == null)
                {
                    continue;
                }

                // A tap or long tap on the frame layer counts. The first matching slot wins, and
                // the method returns true even if no status callback is set.
                if (mAe[mItemIconFrameStr[i]].Tap || mAe[mItemIconFrameStr[i]].LongTap)
                {
                    if (OnStatus != null)
                    {
                        OnStatus(mRewardItems[i]);
                    }
                    return true;
                }
            }
        }

        // Returning false lets a subclass's Main treat the frame as having no icon tap.
        return false;
    }

    /// <summary>
    /// 主処理
    /// </summary>
    virtual public void Main()
    {
    }

    /// <summary>
    /// 描画
    /// </summary>
    public void Disp()
    {
        // mAe stays null until Start picks a player, so Disp draws nothing before then.
        if (mAe != null)
        {
            mAe.Disp();
        }
    }
    #endregion

    /// <summary>
    /// Index i holds the name for slot i + 1, the same layer names Start builds as "ItemIcon" + (i
    /// + 1).
    /// </summary>
    private string[] mItemIconStr
        = new string[] { "ItemIcon1", "ItemIcon2", "ItemIcon3", "ItemIcon4" };
    private string[] mItemIconFrameStr
        = new string[] { "ItemIconFrame1", "ItemIconFrame2", "ItemIconFrame3", "ItemIconFrame4" };
};
