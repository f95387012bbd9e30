/*
 * Shows a popup listing the rewards attached to a held mail and closes it on an OK tap. The
 * constructor counts the named reward items, starts loading their icon atlases and the popup
 * animation, and registers an update task and a draw task. Update waits in SET until no loader is
 * busy, then fills the icon slots and texts, starts playback and moves to MAIN. In MAIN an OK tap
 * runs TapAction, tears everything down through Delete and plays a sound. Disp draws the animation
 * on the front layer.
 */
using Garrimex;
using System;
using UnityEngine;

public class MailItemBox {
    private enum STATE {
        NONE,
        SET,
        MAIN
    }
    private enum ITEMS {
        NONE,
        ITEM1,
        ITEM2,
        ITEM3
    }

    private enum POS {
        LEFT,
        CENTER,
        RIGHT,
        MAX
    }

    HoldMail mMail;
    int mReward;
    Garrimex.AePlayer mAe;
    Atlas[] mIconAtlas;
    Garrimex.Task task1_;
    Garrimex.Task task2_;
    public Action TapAction { get; set; }

    STATE mState;
    public MailItemBox(HoldMail mailData,Action onOk) {
        mMail = mailData;
        mIconAtlas = new Atlas[4];

        mReward = 0;
        // Counts reward entries whose Name isn't empty; the loop below then loads icons for that
        // many entries, starting from the first.
        DataReward reward = OriginData.Rewards[mMail.RewardID];
        foreach (var val in reward.RewardItems) {
            if (val.Name != string.Empty) {
                mReward++;
            }
        }
        for (int i = 0; i < mReward; i++) {
            // Copies the loop index so each callback stores its atlas in its own slot rather than
            // under the final value of i.
            int l = i;
            RewardItem item = OriginData.Rewards[mMail.RewardID].RewardItems[l];
            Loader.Atlas.CreateAsync(item.IconPath, (Atlas atlas) => {
                mIconAtlas[l] = atlas;
            }, true, true);
        }

        //スプライトシートの初期アニメーション
        Loader.AePlayer.CreateAsync(
            "Ae/ItemBox",
            "Atlas/Mail",
            (Garrimex.AePlayer ae) => {
                mAe = ae;
            }
        );

        if(task1_==null) { task1_ = new Garrimex.Task(Update,Garrimex.Priority.USER_POPUP_MAIN); }
        if(task2_==null) { task2_ = new Garrimex.Task(Disp, Garrimex.Priority.USER_TUTORIAL_GUIDE); }
        mState = STATE.SET;
        TapAction = onOk;
    }

    /// <summary>
    /// 更新
    /// </summary>
    private void Update() {
        //タッチオン
        Garrimex.Touch.Enable = true;
        // Touch is switched on at the start of this update and off at its end. The tap branch is
        // the exception: it returns after Delete has switched touch back on.
        switch (mState) {
        case STATE.SET:
            //何かロードしているか
            if (BaseLoader.IsBusy == false) {
                //読み込んで表示する文字指定
                switch (mReward) {
                // One item goes to the centre slot (pos 1, shown as IconArea2). Two items go to
                // the left and right slots, and three fill all slots. Any other count sets no
                // icons.
                case 1:
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[0], 1, 0);
                    break;

                case 2:
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[0], 0, 0);
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[1], 2, 1);
                    break;

                case 3:
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[0], 0, 0);
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[1], 1, 1);
                    SetItemIcon(OriginData.Rewards[mMail.RewardID].RewardItems[2], 2, 2);
                    break;
                }

                //表示する文字列
                mAe["MainText"].String = OriginData.SysTexts["MAIL_DIALOG_TEXT_GET_MES"];
                mAe["TextOk"].String = OriginData.SysTexts["MAIL_DIALOG_TEXT_CLOSE"];

                mAe.Play();

                // Moving to MAIN here means the icons and texts are filled only once.
                mState = STATE.MAIN;
            }
            break;
        case STATE.MAIN:
            //ボタンタップ
            if (mAe["ButtonOk"].Tap)
            {
                // TapAction runs before Delete, which clears it.
                if (TapAction != null) { TapAction(); }
                Delete();
                mState = STATE.NONE;
                SePlayer.Play("Se/sysse0002", 128, 1f, false);
                return;
            }
            break;
        }
        //タッチオフ
        Garrimex.Touch.Enable = false;
    }

    /// <summary>
    /// pos picks the display slot and index picks the loaded atlas. Part names use pos plus one, so
    /// pos 0 writes IconArea1, ItemText1 and CountText1. Nothing is written while the item's atlas
    /// hasn't arrived.
    /// </summary>
    public void SetItemIcon(RewardItem item, int pos , int index)
    {
        if (item.Name != null && mIconAtlas[index] != null)
        {
            mAe["IconArea" + (1 + pos)].Texture = mIconAtlas[index][0];
            mAe["ItemText" + (1 + pos)].String = item.Name;
            mAe["CountText" + (1 + pos)].String = "×" + item.Num.ToString();
        }
    }
    /// <summary>
    /// 描画
    /// </summary>
    public void Disp() {
        // Switches to the front layer for this draw, then back to the main layer.
        if (mAe != null) {
            Garrimex.Graphic.SetLayer(Layer.FRONT);
            mAe.Disp();
            Garrimex.Graphic.SetLayer(Layer.MAIN);
        }
    }

    /// <summary>
    /// Clearing both tasks stops Update and Disp from being called; the animation player is deleted
    /// and touch is turned back on.
    /// </summary>
    public void Delete() {
        Garrimex.Touch.Enable = true;
        TapAction = null;
        if (task1_ != null) {
            task1_.Clear();
            task1_ = null;
        }
        if (task2_ != null) {
            task2_.Clear();
            task2_ = null;
        }
        if (mAe != null) {
            mAe.Delete();
            mAe = null;
        }
    }

}
