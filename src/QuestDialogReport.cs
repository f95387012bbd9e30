/*
 * Turns the base dialog into a report dialog with a single OK button. Init writes the report text
 * into both players and starts them before Start picks one. Main runs the yes callback on OK, and
 * otherwise passes reward icon taps on to the status handling.
 */
using Garrimex;
using System;

class QuestDialogReport : QuestDialog
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="quest"></param>
    /// <param name="ae"></param>
    /// <param name="atlas"></param>
    public QuestDialogReport(Quest quest, string ae, string atlas)
        : base(quest, ae, atlas)
    {
    }

    /// <summary>
    /// 初期化
    /// </summary>
    override public void Init()
    {
        base.Init();

        // Both players get the text because Start later picks one of them by reward count. This
        // also requires both loads from the base constructor to have finished.
        mAePtn[0]["Confirm"].String = OriginData.SysTexts["QUEST_REPORT_CONFIRM"];
        mAePtn[1]["Confirm"].String = OriginData.SysTexts["QUEST_REPORT_CONFIRM"];
        mAePtn[0].Play();
        mAePtn[1].Play();
    }

    /// <summary>
    /// 主処理
    /// </summary>
    override public void Main()
    {
        // OK stops the animation and then runs OnYes. If OK was not tapped, CheckTapStatus handles
        // reward icon taps.
        if (mAe["OkBtn"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // 演出をstop
            mAe.Stop();
            // 実行関数
            if (OnYes != null)
            {
                OnYes();
            }
        }
        else if (CheckTapStatus())
        {
        }
    }
};
