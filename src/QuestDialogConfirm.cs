/*
 * Turns the base dialog into a confirmation prompt. After the base Start fills in the quest, it
 * picks the confirm and caution texts from the quest's clear, end and jump state. It shows Yes/No
 * buttons only when the quest can jump and is still open, and a Close button otherwise. Main turns
 * one button tap per frame into the yes or no callback.
 */
using Garrimex;
using System;

class QuestDialogConfirm : QuestDialog
{
    /// <summary>
    /// コンストラクタ
    /// </summary>
    /// <param name="quest"></param>
    /// <param name="ae"></param>
    /// <param name="atlas"></param>
    public QuestDialogConfirm(Quest quest, string ae, string atlas)
        : base(quest, ae, atlas)
    {
    }

    /// <summary>
    /// 開始
    /// </summary>
    override public void Start(int id, Action onYes, Action onNo, Action<RewardItem> onStatus)
    {
        // The base Start has to run first because it chooses mAe, which every line below writes
        // to.
        base.Start(id, onYes, onNo, onStatus);

        QuestData _quest = UserData.Quest[id];
        bool is_clear_end = (_quest.Clear || _quest.End);
        // A jump applies only when the quest is neither cleared nor ended and has a jump target
        // other than NONE.
        bool is_jump = (!is_clear_end && _quest.JumpContents != QUEST_JUMP.NONE);

        if (!is_clear_end)
        {
            if (is_jump)
            {
                mAe["Confirm"].String = OriginData.SysTexts["QUEST_CONFIRM"];
                mAe["Caution"].String = OriginData.SysTexts["QUEST_CONFIRM_CAUTION"];
            }
            else
            {
                mAe["Confirm"].String = OriginData.SysTexts["QUEST_CONFIRM_NO_JUMP"];
                mAe["Caution"].String = OriginData.SysTexts["QUEST_CONFIRM_NO_JUMP_CAUTION"];
            }
        }
        else
        {
            mAe["Confirm"].String = OriginData.SysTexts["QUEST_CONFIRM_IS_CLEAR"];
            mAe["Caution"].String = string.Empty;
        }

        // This chained assignment sets all ten Yes and No layers to is_jump.
        mAe["YesBtn"].Visible = mAe["YesBtnFont"].Visible = mAe["YesBtnL"].Visible = mAe["YesBtnC"].Visible = mAe["YesBtnR"].Visible =
        mAe["NoBtn"].Visible = mAe["NoBtnFont"].Visible = mAe["NoBtnL"].Visible = mAe["NoBtnC"].Visible = mAe["NoBtnR"].Visible = is_jump;

        // Close is shown exactly when Yes and No are hidden, so one set of buttons is always
        // visible.
        mAe["CloseBtn"].Visible = mAe["CloseBtnFont"].Visible = mAe["CloseBtnL"].Visible = mAe["CloseBtnC"].Visible = mAe["CloseBtnR"].Visible = !is_jump;
    }

    /// <summary>
    /// 主処理
    /// </summary>
    override public void Main()
    {
        // Checking Visible first means taps on hidden buttons are ignored. At most one branch runs
        // per frame, and Close calls OnNo, the same callback as No.
        if (mAe["YesBtn"].Visible && mAe["YesBtn"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0002");
            // 演出をstop
            mAe.Stop();
            // 実行関数
            if (OnYes != null)
            {
                OnYes();
            }
        }
        else if (mAe["NoBtn"].Visible && mAe["NoBtn"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0003");
            // 演出をstop
            mAe.Stop();
            // 実行関数
            if (OnNo != null)
            {
                OnNo();
            }
        }
        else if (mAe["CloseBtn"].Visible && mAe["CloseBtn"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0003");
            // 演出をstop
            mAe.Stop();
            // 実行関数
            if (OnNo != null)
            {
                OnNo();
            }
        }
        else if (CheckTapStatus())
        {
        }
    }
};
