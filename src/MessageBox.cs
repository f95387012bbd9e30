/*
 * Drives one shared modal dialog built from per-style animation players. Init starts a coroutine
 * that loads one atlas and seven players keyed by STYLE, then sets IsActive and Ready once the
 * loader is idle. A caller picks a style with Create, fills text, labels and icons through the
 * write-only properties (each writes into the current player mAe), calls Disp(true) and then
 * assigns TapAction. Disp starts two tasks: UpdateMain polls the buttons the style allows and
 * hands the first tap to TapAction, while UpdateDisp draws the player on the front layer. Closing
 * swaps the poll task for UpdateEnd, which waits one extra run before stopping both tasks and
 * restoring input.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;

/// <summary>
/// All state is static, so only one dialog exists at a time, and each Create overwrites the player
/// and flags used by the previous one.
/// </summary>
public class MessageBox
{
    //========================================================================
    // 宣言
    //========================================================================
    public enum STYLE { NONE = -1, TEXT_YESNO = 0, TEXT_OK, ICON_YESNOOK, ICON_OK, ICON_YESNO, TEXT_YESNOOK, SCROLL_OK, MAX };
    /// <summary>
    /// Set only by Create. UpdateMain reads it to choose which buttons to poll, and Disp reads it
    /// to keep the EventSystem running for SCROLL_OK.
    /// </summary>
    public static STYLE Style { get; private set; }
    /// <summary>
    /// Gate for UpdateDisp: the player is drawn only while this is true. Disp(true) sets it when it
    /// starts a draw task, and teardown clears it.
    /// </summary>
    public static bool DispOn { get; private set; }

    /// <summary>
    /// NONE means no button has been taken yet. UpdateMain stops polling buttons once Tap holds any
    /// other value.
    /// </summary>
    public enum TAP { NONE = -1, OK = 0, YES, NO, MAX }
    /// <summary>
    /// Reset to NONE by Create and whenever Disp(true) creates a new poll task. Otherwise
    /// UpdateMain sets it to the first enabled button that reports a tap.
    /// </summary>
    public static TAP Tap { get; private set; }
    /// <summary>
    /// When true, UpdateMain calls Disp(false) right after TapAction, so the dialog starts closing
    /// even if the callback does not close it. Create overwrites this with its auto_off argument.
    /// </summary>
    public static bool AutoOff { get; set; }
    /// <summary>
    /// Create clears this, so it has to be assigned after Create. The Play helpers assign it right
    /// after Disp(true).
    /// </summary>
    public static Action<TAP> TapAction { get; set; }

    /// <summary>
    /// False until LoadData finishes and false again after Clear. While it is false, Create does
    /// nothing and mAe keeps whatever player it held before.
    /// </summary>
    public static bool IsActive { get; private set; }
    /// <summary>
    /// Set together with IsActive at the end of LoadData. Init clears it, but Clear does not.
    /// </summary>
    public  static bool Ready { get; private set; }

    //-- 効果音 --
    private const string    SE_OPEN     = "Se/sysse0015";
    /// <summary>
    /// Resource paths handed to SePlayer.Play. Disp plays SE_OPEN only when it starts a new draw
    /// task, and the Play helpers play SE_OK or SE_NO before closing.
    /// </summary>
    private const string    SE_OK       = "Se/sysse0002";
    private const string    SE_YES      = "Se/sysse0002";
    private const string    SE_NO       = "Se/sysse0003";

    //========================================================================
    // メンバ
    //========================================================================
    // 表示更新処理用
    static Garrimex.Task  mTaskUpdate     = null;
    /// <summary>
    /// mTaskUpdate runs UpdateMain while the dialog is open and UpdateEnd while it closes.
    /// mTaskDisp runs UpdateDisp from Disp(true) until teardown. Disp(true) checks both for null,
    /// so a second call on an open dialog does not add tasks.
    /// </summary>
    static Garrimex.Task  mTaskDisp       = null;
    /// <summary>
    /// Player of the current style, chosen from ae_ by Create. Every property setter writes into it
    /// and does nothing while it is still null.
    /// </summary>
    static Garrimex.AePlayer mAe          = null;
    /// <summary>
    /// One name serves two purposes: LoadData uses it to load the atlas and to build every player
    /// against it, and Clear uses it to release the atlas from the loader.
    /// </summary>
    static string   atlas_name;
    /// <summary>
    /// Source of icon textures. Its MB_StarBadge entry is the fallback whenever an icon name or
    /// texture is empty.
    /// </summary>
    static Garrimex.Atlas atlas_;
    /// <summary>
    /// One player per STYLE, filled by the loader callbacks in LoadData. Create indexes it
    /// directly, so a style with no loaded player (including NONE and MAX) makes the Dictionary
    /// indexer throw KeyNotFoundException.
    /// </summary>
    static Dictionary<STYLE, Garrimex.AePlayer>   ae_;
    /// <summary>
    /// Number of UpdateEnd runs to skip before teardown. Disp(false) sets it to 1: the first
    /// UpdateEnd run sees 1 and decrements it to 0, and the second run sees 0 and tears down.
    /// </summary>
    static int wait_frm_    = 0;
    /// <summary>
    /// True from Disp(false) until teardown. Disp(true) checks it so that a new dialog opened
    /// during the close delay first tears the old one down at once.
    /// </summary>
    static bool closing_    = false;

    //========================================================================
    // プロパティ
    //========================================================================
    public static string Text
    {
        set
        {
            // Null and empty input both clear the main text.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["MainText"].String  = string.Empty;
                }
                else
                {
                    mAe["MainText"].String = value;
                }
            }
        }
    }

    /// <summary>
    /// UpdateMain checks this before it reads the OK button, so false makes OK untappable. Create
    /// resets all three enable flags to true.
    /// </summary>
    public static bool TapOkEnable { get; set; }
    public static string LabelOk
    {
        set
        {
            // Null or empty input restores the caption stored under the OK key in
            // OriginData.SysTexts. Create relies on this by passing null.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["TextOk"].String    = OriginData.SysTexts["OK"];
                }
                else
                {
                    mAe["TextOk"].String    = value;
                }
            }
        }
    }

    /// <summary>
    /// Checked by UpdateMain before it reads the Yes button.
    /// </summary>
    public static bool TapYesEnable { get; set; }
    public static string LabelYes
    {
        set
        {
            // Null or empty input restores the caption stored under the YES key.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["TextYes"].String    = OriginData.SysTexts["YES"];
                }
                else
                {
                    mAe["TextYes"].String    = value;
                }
            }
        }
    }

    /// <summary>
    /// Checked by UpdateMain before it reads the No button.
    /// </summary>
    public static bool TapNoEnable { get; set; }
    public static string LabelNo
    {
        set
        {
            // Null or empty input restores the caption stored under the NO key.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["TextNo"].String    = OriginData.SysTexts["NO"];
                }
                else
                {
                    mAe["TextNo"].String    = value;
                }
            }
        }
    }

    public static string Item
    {
        set
        {
            // Looks the id up in OriginData.Items and forwards its icon, name and count text to
            // the unnumbered slot setters. Null or empty input passes null to each of them, which
            // makes each show its own default.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    Icon        = null;
                    ItemText    = null;
                    CountText   = null;
                }
                else {
                    Icon        = OriginData.Items[value].Icon;
                    ItemText    = OriginData.Items[value].Name;
                    CountText   = OriginData.Items[value].CountText;
                }
            }
        }
    }
    public static string Item1
    {
        set
        {
            // Same lookup as Item, but it fills slot 1. ICON_YESNOOK dialogs use the numbered
            // slots.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    Icon1       = null;
                    ItemText1   = null;
                    CountText1  = null;
                }
                else
                {
                    Icon1       = OriginData.Items[value].Icon;
                    ItemText1   = OriginData.Items[value].Name;
                    CountText1  = OriginData.Items[value].CountText;
                }
            }
        }
    }
    public static string Item2
    {
        set
        {
            // Same lookup as Item, but it fills slot 2.
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    Icon2       = null;
                    ItemText2   = null;
                    CountText2  = null;
                }
                else
                {
                    Icon2       = OriginData.Items[value].Icon;
                    ItemText2   = OriginData.Items[value].Name;
                    CountText2  = OriginData.Items[value].CountText;
                }
            }
        }
    }

    public static string Icon
    {
        set
        {
            if (null != mAe)
            {
                // An empty name shows MB_StarBadge. Any other name is looked up in this dialog's
                // own atlas, so an item's icon name has to exist there.
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["IconArea"].Texture  = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea"].Texture  = atlas_[value];
                }
            }
        }
    }
    public static string Icon1
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["IconArea1"].Texture = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea1"].Texture = atlas_[value];
                }
            }
        }
    }
    public static string Icon2
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["IconArea2"].Texture = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea2"].Texture = atlas_[value];
                }
            }
        }
    }
    public static Garrimex.Atlas.Texture IconTexture
    {
        set
        {
            if (null != mAe)
            {
                // Takes a texture that is already resolved, so icons from other atlases can be
                // shown. Null falls back to MB_StarBadge.
                if (null == value)
                {
                    mAe["IconArea"].Texture = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea"].Texture = value;
                }
            }
        }
    }
    public static Garrimex.Atlas.Texture IconTexture1
    {
        set
        {
            if (null != mAe)
            {
                if (null == value)
                {
                    mAe["IconArea1"].Texture = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea1"].Texture = value;
                }
            }
        }
    }
    public static Garrimex.Atlas.Texture IconTexture2
    {
        set
        {
            if (null != mAe)
            {
                if (null == value)
                {
                    mAe["IconArea2"].Texture = atlas_["MB_StarBadge"];
                }
                else
                {
                    mAe["IconArea2"].Texture = value;
                }
            }
        }
    }

    public static string ItemText
    {
        set
        {
            if (null != mAe)
            {
                // Empty input shows a fixed placeholder label instead of blank text. The numbered
                // variants below follow the same rule for their slots.
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["ItemText"].String    = "アイテム名";
                }
                else
                {
                    mAe["ItemText"].String    = value;
                }
            }
        }
    }
    public static string ItemText1
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["ItemText1"].String = "アイテム名";
                }
                else
                {
                    mAe["ItemText1"].String = value;
                }
            }
        }
    }
    public static string ItemText2
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["ItemText2"].String = "アイテム名";
                }
                else
                {
                    mAe["ItemText2"].String = value;
                }
            }
        }
    }

    public static string CountText
    {
        set
        {
            if (null != mAe)
            {
                // Empty input shows a fixed placeholder label. The Play helpers instead pass
                // formatted possession text.
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["CountText"].String = "個数";
                }
                else
                {
                    mAe["CountText"].String = value;
                }
            }
        }
    }
    public static string CountText1
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["CountText1"].String = "個数";
                }
                else
                {
                    mAe["CountText1"].String = value;
                }
            }
        }
    }
    public static string CountText2
    {
        set
        {
            if (null != mAe)
            {
                if (null == value ||
                    0 >= value.Length)
                {
                    mAe["CountText2"].String = "個数";
                }
                else
                {
                    mAe["CountText2"].String = value;
                }
            }
        }
    }

    public static ScrollView.AeLayer ScrollArea
    {
        set
        {
            // A null value installs a new empty AeLayer in the ScrollArea slot, so the player no
            // longer holds the caller's layer. Create for SCROLL_OK does this, and the scroll
            // dialog's OK handler does it again before closing.
            if (mAe)
            {
                if (value == null)
                    mAe ["ScrollArea"] = new Garrimex.AeLayer ();
                else
                    mAe ["ScrollArea"] = value;
            }
        }
    }

    public static ScrollView.AeLayer ScrollBar
    {
        set
        {
            // Same null rule, but for the ScrollBar slot. Create does not reset this slot, so a
            // bar set by an earlier scroll dialog stays until PlayDialogScrollOk sets a new one.
            if (mAe)
            {
                if (value == null)
                    mAe ["ScrollBar"] = new Garrimex.AeLayer ();
                else
                    mAe ["ScrollBar"] = value;
            }
        }
    }

    //========================================================================
    // メソッド
    //========================================================================
    public static void Create(STYLE style, bool auto_off = false)
    {
        // Calls made before LoadData finishes are ignored entirely, so the later property writes
        // go to whatever mAe held before, or do nothing if it is null.
        if (IsActive)
        {
            // Switching mAe does not stop a dialog that is already shown. Its tasks read mAe on
            // every run, so from here on they poll and draw the newly chosen player.
            mAe         = ae_[style];
            Style       = style;
            Tap         = TAP.NONE;

            AutoOff     = auto_off;
            DispOn      = false;
            TapOkEnable = true;
            TapYesEnable = true;
            TapNoEnable = true;
            // Dropping the previous callback keeps it from firing for taps on this dialog.
            TapAction   = null;
            
            mAe["MainText"].String  = string.Empty;
            // Each case resets only the labels and slots that style uses. Passing null makes every
            // setter fall back to its default caption, icon or placeholder.
            switch (style)
            {
                case STYLE.TEXT_OK:
                    {
                        LabelOk = null;
                        break;
                    }
                case STYLE.TEXT_YESNO:
                    {
                        LabelYes = null;
                        LabelNo = null;
                        break;
                    }
                case STYLE.ICON_YESNOOK:
                    {
                        LabelYes = null;
                        LabelNo = null;
                        LabelOk = null;

                        // ICON_YESNOOK resets the two numbered item slots, not the unnumbered one
                        // that ICON_OK and ICON_YESNO use.
                        Item1 = null;
                        Item2 = null;

                        break;
                    }
                case STYLE.ICON_OK:
                    {
                        LabelOk = null;
                        Item = null;
                        break;
                    }
                case STYLE.ICON_YESNO:
                    {
                        LabelYes = null;
                        LabelNo = null;
                        Item = null;
                        break;
                    }
                case STYLE.TEXT_YESNOOK:
                    {
                        LabelYes = null;
                        LabelNo = null;
                        LabelOk = null;
                        break;
                    }
                case STYLE.SCROLL_OK:
                    {
                        LabelOk = null;

                        // Detaches any caller layer left from an earlier scroll dialog. The bar
                        // slot is not reset here.
                        ScrollArea = null;

                        break;
                    }
            }
        }
    }

    /// <summary>
    /// 削除処理
    /// </summary>
    /// <param name="instant">即時削除</param>
    public static void Delete(bool instant = false)
    {
        // With instant set, everything is torn down in this call. Otherwise Disp(false) starts the
        // delayed close that UpdateEnd finishes.
        if (instant)
        {
            // The same teardown as UpdateEnd, minus the wait. Clearing closing_ stops a later
            // Disp(true) from tearing down again.
            closing_ = false;
            if (mTaskDisp != null)
            {
                DispOn = false;
                mAe.Stop();
                mTaskDisp.Clear();
                mTaskDisp = null;
            }

            if (mTaskUpdate != null)
            {
                mTaskUpdate.Clear();
                mTaskUpdate = null;
            }

            // Returns input blocked by Disp(true): framework touch is switched on and the first
            // EventSystem Unity finds, if any, is re-enabled.
            Garrimex.Touch.Enable = true;
            var evs = UnityEngine.Object.FindObjectOfType<EventSystem>();
            if(evs != null)
                evs.enabled = true;
        }
        else
        {
            Disp(false);
        }
    }

    public static void Disp(bool on)
    {
        // Does nothing until Create has picked a player.
        if (mAe == null) return;

        if (on)
        {
            // A dialog that is still closing is torn down at once so the new one gets fresh tasks.
            if (closing_)
            {
                Delete(true);
            }
            // The poll task is created only when none exists, and Tap is reset only then. A second
            // Disp(true) on an open dialog therefore keeps both the current task and any tap it
            // already holds.
            if (mTaskUpdate == null)
            {
                Tap = TAP.NONE;
                mTaskUpdate = new Garrimex.Task(UpdateMain, Garrimex.Priority.USER_POPUP_MAIN);
            }

            // The animation starts and the open sound plays only when a new draw task starts, so
            // repeated Disp(true) calls do not replay them.
            if (mTaskDisp == null)
            {
                DispOn = true;
                mTaskDisp = new Garrimex.Task(UpdateDisp, Garrimex.Priority.USER_POPUP_DISP);
                mAe.Play();

                if (!string.IsNullOrEmpty(SE_OPEN))
                {
                    SePlayer.Play(SE_OPEN, 128);
                }
            }
            // Touch stays disabled outside UpdateMain, which turns it on only while it reads the
            // buttons. The EventSystem is switched off for every style except SCROLL_OK.
            Garrimex.Touch.Enable = false;
            var evs = UnityEngine.Object.FindObjectOfType<EventSystem>();
            if(evs != null)
            {
                if(Style != STYLE.SCROLL_OK)
                    evs.enabled = false;
            }
        }
        else
        {
            // Closing acts only when a poll task exists. The poll task is swapped for UpdateEnd,
            // while the draw task keeps drawing until UpdateEnd finishes the teardown.
            if (mTaskUpdate != null)
            {
                mTaskUpdate.Clear();
                mTaskUpdate = null;
				// Makes UpdateEnd skip one run before teardown.
				wait_frm_ = 1;
                closing_ = true;
                mTaskUpdate = new Garrimex.Task(UpdateEnd, Garrimex.Priority.USER_POPUP_MAIN);
            }
        }
    }

    public static void PlayDialogOK(string _text, Action onEnd)
    {
        Create(STYLE.TEXT_OK);
        Text    = _text;
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == TAP.OK)
            {
                SePlayer.Play(SE_OK, 128);
                // onEnd runs after the close has started, so it may open another dialog. That
                // dialog's Disp(true) tears this closing one down at once.
                Delete();

                if (null != onEnd)
                {
                    onEnd();
                }
            }
        };
    }

    public static void PlayYesNo(string _text, Action onYes, Action onNo)
    {
        Create (STYLE.TEXT_YESNO);
        Text = _text;
        Disp (true);

        // YES plays SE_OK and NO plays SE_NO. Each starts the close before calling its callback.
        TapAction = (TAP tap) =>
        {
            if (tap == TAP.YES) {
                SePlayer.Play(SE_OK, 128);
                Delete ();

                if (null != onYes) {
                    onYes ();
                }
            } else if (tap == TAP.NO) {
                SePlayer.Play(SE_NO, 128);
                Delete ();

                if (null != onNo) {
                    onNo ();
                }
            }
        };
    }

    public static void PlayYesNoOk(string _text, Action onYes, Action onNo, Action onOk)
    {
        Create(STYLE.TEXT_YESNOOK);
        Text    = _text;
        Disp(true);

        // YES maps to onYes, NO to onNo, and the third button (TAP.OK) to onOk.
        TapAction = (TAP tap) =>
        {
            if (tap == TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onYes)
                {
                    onYes();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onNo)
                {
                    onNo();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onOk)
                {
                    onOk();
                }
            }
        };
    }

    public static void PlayBadgeDialog(string _text, string _itemId, Action<Shop.Product> onBadge, Action onBuy, Action onBack)
    {
        // The dialog is built only inside the success callback, from the product parsed out of
        // BaseAPI's ITEM data. The wrapper passes that product to onBadge and calls onBadge
        // without a null check.
        WebAPI.Shop.get_dialog_item(_itemId,
            ()=>
            {
                var json = BaseAPI.getData(BaseAPI.DATA.ITEM);
                var product = Shop.SetServerData_Product(json);
                
                PlayBadgeDialog(_text, product, ()=>
                {
                    onBadge(product);
                }, onBuy, onBack);
            }, null);
        
    }

    public static void PlayBadgeDialog(string _text, Shop.Product _product, Action onBadge, Action onBuy, Action onBack)
    {
        // The Yes button spends badges when StarBatchSum is at least PayPrice and leads to buying
        // them otherwise. For example, with a PayPrice of 5 and a balance of 3, the dialog shows
        // the buy label and the RED count, and YES runs onBuy.
        Create(STYLE.ICON_YESNO);
        Text            = _text;
        Item            = "STARBADGE";
        // Shows the badge name followed by × and the price, for example name×5.
        ItemText        = OriginData.Items["STARBADGE"].Name + "×" + _product.PayPrice;

        if (UserData.Root.StarBatchSum >= _product.PayPrice)
        {
            LabelYes        = _product.PayPrice + OriginData.SysTexts["DIALOG_LABEL_USE_BADGE"];
        }
        else
        {
            LabelYes        = OriginData.SysTexts["DIALOG_LABEL_BUY_BADGE"];
        }
        
        LabelNo         = OriginData.SysTexts["DIALOG_LABEL_NO"];

        if (UserData.Root.StarBatchSum >= _product.PayPrice)
        {
            // The WHITE and RED keys are format strings that take the balance. The comparison is
            // the same one used for the Yes label.
            CountText   = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], UserData.Root.StarBatchSum);
        }
        else
        {
            CountText   = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], UserData.Root.StarBatchSum);
        }

        TapYesEnable    = true;
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                // The balance is checked again at tap time, so the branch follows the balance when
                // the button is pressed, not when the dialog was built.
                if (UserData.Root.StarBatchSum >= _product.PayPrice)
                {
                    if (null != onBadge)
                    {
                        onBadge();
                    }
                }
                else
                {
                    if (null != onBuy)
                    {
                        onBuy();
                    }
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onBack)
                {
                    onBack();
                }
            }
        };
    }

    public static void PlayItemDialog(string _text, string _itemId, Action onItem, Action onBuy, Action onBack)
    {
        // holder comes from the user's inventory. Its Count decides both the Yes label and the
        // callback, and its DispCount is the number shown.
        var item = OriginData.Items[_itemId];
        var holder = UserData.Items[_itemId];

        Create(STYLE.ICON_YESNO);
        Text            = _text;
        Item            = _itemId;
        ItemText        = OriginData.Items[_itemId].Name + "×" + 1;
        if (holder != null && holder.Count > 0)
        {
            // item.CountText is used as a format string with 1 to build the prefix for one use in
            // the label.
            LabelYes        = string.Format(item.CountText, 1) + OriginData.SysTexts["DIALOG_LABEL_USE_ITEM"];
        }
        else
        {
            LabelYes        = OriginData.SysTexts["DIALOG_ITEM_SHOP"];
        }
        LabelNo         = OriginData.SysTexts["DIALOG_LABEL_NO"];
        if (holder.Count > 0)
        {
            CountText       = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], holder.DispCount);
        }
        else
        {
            CountText       = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], holder.DispCount);
        }

        TapYesEnable    = true;
        TapNoEnable     = true;
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                // The same held-count test as the label, so YES uses the item when one is held and
                // otherwise runs onBuy toward the shop.
                if (null != holder && holder.Count > 0)
                {
                    if (null != onItem)
                    {
                        onItem();
                    }
                }
                else
                {
                    if (null != onBuy)
                    {
                        onBuy();
                    }
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onBack)
                {
                    onBack();
                }
            }
        };
    }

    public static void PlayItemBadgeDialog(string _text, string _itemId, Action onItem, Action onBadge, Action onBuy, Action onBack)
    {
        // This is the three-way choice, built only after the server reply: YES uses the item, NO
        // spends or buys badges depending on the balance, and OK (captioned with DIALOG_LABEL_NO)
        // backs out.
        WebAPI.Shop.get_dialog_item(_itemId, ()=>
        {
            var json = BaseAPI.getData(BaseAPI.DATA.ITEM);
            var product = Shop.SetServerData_Product(json);
            var item    = OriginData.Items[_itemId];
            var holder  = UserData.Items[_itemId];

            Create(STYLE.ICON_YESNOOK);
            Text            = _text;
            Item1           = _itemId;
            ItemText1       = OriginData.Items[_itemId].Name + "×" + 1;
            Item2           = "STARBADGE";
            // The second slot always shows the star badge together with the product's price.
            ItemText2       = OriginData.Items["STARBADGE"].Name + "×" + product.PayPrice;
            LabelYes        = string.Format(item.CountText, 1) + OriginData.SysTexts["DIALOG_LABEL_USE_ITEM"];
            if (UserData.Root.StarBatchSum >= product.PayPrice)
            {
                LabelNo = product.PayPrice + OriginData.SysTexts["DIALOG_LABEL_USE_BADGE"];
            }
            else
            {
                LabelNo = OriginData.SysTexts["DIALOG_LABEL_BUY_BADGE"];
            }
            LabelOk         = OriginData.SysTexts["DIALOG_LABEL_NO"];
            if (holder.Count > 0)
            {
                CountText1  = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], holder.DispCount);
            }
            else
            {
                CountText1  = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], holder.DispCount);
            }
            if (UserData.Root.StarBatchSum >= product.PayPrice)
            {
                CountText2  = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], UserData.Root.StarBatchSum);
            }
            else
            {
                CountText2  = string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], UserData.Root.StarBatchSum);
            }

            // YES can be tapped only while the item is held. NO is always tappable, and OK keeps
            // the true that Create set.
            TapYesEnable    = holder != null && holder.Count > 0;
            TapNoEnable     = true;
            Disp(true);

            TapAction = (TAP tap) =>
            {
                if (tap == MessageBox.TAP.YES)
                {
                    SePlayer.Play(SE_OK, 128);
                    Delete();

                    if (null != onItem)
                    {
                        onItem();
                    }
                }
                else if (tap == TAP.NO)
                {
                    SePlayer.Play(SE_OK, 128);
                    Delete();

                    // The balance is compared with the price again at tap time to choose between
                    // onBadge and onBuy.
                    if (UserData.Root.StarBatchSum >= product.PayPrice)
                    {
                        if (null != onBadge)
                        {
                            onBadge();
                        }
                    }
                    else
                    {
                        if (null != onBuy)
                        {
                            onBuy();
                        }
                    }
                }
                else if (tap == TAP.OK)
                {
                    SePlayer.Play(SE_NO, 128);
                    Delete();

                    if (null != onBack)
                    {
                        onBack();
                    }
                }
            };
        }, null);
    }

    public static void PlayItemItemDialog(string _text, string _itemId1, string _itemId2, Action onItem1, Action onItem2, Action onBack)
    {
        // Both items are looked up up front because their names, CountText formats and holders
        // feed the two slots and both labels.
        var item1 = OriginData.Items[_itemId1];
        var item2 = OriginData.Items[_itemId2];
        var holder1 = UserData.Items[_itemId1];
        var holder2 = UserData.Items[_itemId2];

        Create(STYLE.ICON_YESNOOK);
        Text            = _text;
        Item1           = _itemId1;
        ItemText1       = item1.Name + "×" + 1;
        Item2           = _itemId2;
        ItemText2       = item2.Name + "×" + 1;
        LabelYes        = string.Format(item1.CountText, 1) + OriginData.SysTexts["DIALOG_LABEL_USE_ITEM"];
        LabelNo         = string.Format(item2.CountText, 1) + OriginData.SysTexts["DIALOG_LABEL_USE_ITEM"];
        LabelOk         = OriginData.SysTexts["DIALOG_LABEL_NO"];
        // Each count line uses WHITE when that item is held and RED otherwise, always showing
        // DispCount.
        CountText1      = holder1.Count > 0 ? string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], holder1.DispCount) : string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], holder1.DispCount);
        CountText2      = holder2.Count > 0 ? string.Format(OriginData.SysTexts["DIALOG_POSSESSION_WHITE"], holder2.DispCount) : string.Format(OriginData.SysTexts["DIALOG_POSSESSION_RED"], holder2.DispCount);

        // Each of YES and NO can be tapped only while its own item is held, while OK stays
        // tappable so the dialog can always be dismissed.
        TapYesEnable    = holder1 != null && holder1.Count > 0;
        TapNoEnable     = holder2 != null && holder2.Count > 0;
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onItem1)
                {
                    onItem1();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onItem2)
                {
                    onItem2();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onBack)
                {
                    onBack();
                }
            }
        };
    }

    public static void PlayGirlHolderMax(Action onYes, Action onNo, Action onOk)
    {
        // This uses the same three-callback layout as PlayYesNoOk, with the captions taken from
        // fixed SysTexts keys.
        Create(STYLE.TEXT_YESNOOK);
        Text        = OriginData.SysTexts["DIALOG_GIRL_HOLDER_MAX"];
        LabelYes    = OriginData.SysTexts["DIALOG_HOLDER_YES"];
        LabelNo     = OriginData.SysTexts["DIALOG_GIRL_HOLDER_NO"];
        LabelOk     = OriginData.SysTexts["DIALOG_HOLDER_MAX_OK"];
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onYes)
                {
                    onYes();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onNo)
                {
                    onNo();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onOk)
                {
                    onOk();
                }
            }
        };
    }

    public static void PlayGGHolderMax(Action onYes, Action onNo, Action onOk)
    {
        // Same layout as PlayGirlHolderMax. Only the text and No caption keys differ.
        Create(STYLE.TEXT_YESNOOK);
        Text        = OriginData.SysTexts["DIALOG_GG_HOLDER_MAX"];
        LabelYes    = OriginData.SysTexts["DIALOG_HOLDER_YES"];
        LabelNo     = OriginData.SysTexts["DIALOG_HOLDER_MAX_TO_FACTORY"];
        LabelOk     = OriginData.SysTexts["DIALOG_HOLDER_MAX_OK"];
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onYes)
                {
                    onYes();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onNo)
                {
                    onNo();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onOk)
                {
                    onOk();
                }
            }
        };
    }

    public static void PlayArmsHolderMax(Action onYes, Action onNo, Action onOk)
    {
        // Same layout. It shares the No caption key with PlayGGHolderMax.
        Create(STYLE.TEXT_YESNOOK);
        Text        = OriginData.SysTexts["DIALOG_ARMS_HOLDER_MAX"];
        LabelYes    = OriginData.SysTexts["DIALOG_HOLDER_YES"];
        LabelNo     = OriginData.SysTexts["DIALOG_HOLDER_MAX_TO_FACTORY"];
        LabelOk     = OriginData.SysTexts["DIALOG_HOLDER_MAX_OK"];
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onYes)
                {
                    onYes();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onNo)
                {
                    onNo();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onOk)
                {
                    onOk();
                }
            }
        };
    }

    public static void PlayMaterialHolderMax(Action onYes, Action onNo, Action onOk)
    {
        // Same layout, with its own main text key.
        Create(STYLE.TEXT_YESNOOK);
        Text        = OriginData.SysTexts["DIALOG_MATERIAL_HOLDER_MAX"];
        LabelYes    = OriginData.SysTexts["DIALOG_HOLDER_YES"];
        LabelNo     = OriginData.SysTexts["DIALOG_HOLDER_MAX_TO_FACTORY"];
        LabelOk     = OriginData.SysTexts["DIALOG_HOLDER_MAX_OK"];
        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onYes)
                {
                    onYes();
                }
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                if (null != onNo)
                {
                    onNo();
                }
            }
            else if (tap == TAP.OK)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();

                if (null != onOk)
                {
                    onOk();
                }
            }
        };
    }

    public static void PlayInitialDownloadDialog( Action cb = null )
    {
        // AutoOff is on, so after the callback UpdateMain also calls Disp(false). Delete has
        // already swapped the poll task for UpdateEnd, so that second call only replaces the
        // UpdateEnd task and sets wait_frm_ back to 1.
        Create (STYLE.TEXT_YESNO, true);
        LabelYes = OriginData.SysTexts ["RESTART_YES"];
        LabelNo  = OriginData.SysTexts [ "RESTART_NO" ];
        Text = OriginData.SysTexts ["RESTART_TEXT_INITIAL"];
        Disp (true);

        TapAction = (TAP tap) =>
        {
            if(tap == TAP.YES)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                // フル同梱シーンへ
                Garrimex.SceneManager.LoadScene("FullInstall");

                // Music is stopped only after the scene load has been requested.
                BgmPlayer.Stop (0.5f);

                // MainMenu events and both menu types are cleared before cb runs.
                MainMenu.TEvClear ();
                MainMenu.Clear (MainMenu.TYPE.MAIN);
                MainMenu.Clear (MainMenu.TYPE.TOP);

                if (cb != null)
                    cb ();
            }
            else if (tap == TAP.NO)
            {
                SePlayer.Play(SE_NO, 128);
                Delete();
                if (cb != null)
                    cb ();
            }
        };


    }
    public static void PlayRestartDialog( Action cb = null )
    {
        // Only an OK button exists, and nothing else closes this dialog. OK requests the Restart
        // scene, then records BaseAPI.ResVersion through UserData.VersionResUpdate, then runs cb.
        Create (STYLE.TEXT_OK);
        LabelOk = OriginData.SysTexts [ "RESTART_YES" ];
        Text = OriginData.SysTexts [ "RESTART_TEXT" ];
        Disp (true);

        TapAction = (TAP tap) =>
        {
            if (tap == TAP.OK)
            {
                SePlayer.Play(SE_OK, 128);
                Delete();

                Garrimex.SceneManager.LoadScene("Restart");
                UserData.VersionResUpdate(BaseAPI.ResVersion);
                BgmPlayer.Stop (0.5f);

                if (cb != null )
                    cb ();
            }
        };
    }
    
    //====================
    // スクロール
    //====================
    public static void PlayDialogScrollOk(string _text, ScrollView.AeLayer _layer, ScrollView.AeLayer _bar, Action onEnd, string label_ok=null)
    {
        // The caller's layer and bar are installed into the SCROLL_OK player. An empty label_ok
        // falls back to the DIALOG_SCROLL_OK caption.
        Create(STYLE.SCROLL_OK);

        Text    = _text;
        if (!string.IsNullOrEmpty(label_ok))
        {
            LabelOk = label_ok;
        }
        else
        {
            LabelOk = OriginData.SysTexts["DIALOG_SCROLL_OK"];
        }

        ScrollArea = _layer;
        ScrollBar = _bar;

        Disp(true);

        TapAction = (TAP tap) =>
        {
            if (tap == TAP.OK)
            {
                SePlayer.Play(SE_OK, 128);
                // The area slot is swapped back to an empty layer before the close, so the player
                // stops holding the caller's layer. The bar slot keeps the caller's bar.
                ScrollArea = null;
                
                Delete();

                if (null != onEnd)
                {
                    onEnd();
                }
            }
        };
    }

    // 初期化
    public static void Init()
    {
        // IsActive drops first, so Create is ignored while reloading. Clear frees any earlier
        // atlas and players before LoadData loads them again.
        IsActive    = false;

        Clear();

        Ready       = false;

        // 初期化
        Garrimex.Sys.Instance.StartCoroutine(LoadData());
    }

    // 破棄
    public static void OnDestroy()
    {
        // Frees resources without starting a reload. IsActive stays false, and so Create stays
        // inert, until Init runs again.
        Clear();
    }

    /// <summary>
    /// Each resource is freed only if it is present, so calling Clear twice, or before any load,
    /// does nothing extra.
    /// </summary>
    private static void Clear()
    {
        IsActive    = false;
        
        if (null != atlas_)
        {
            atlas_.Delete();
            atlas_  = null;
        }

        if (null != ae_)
        {
            // Every player is deleted before the dictionary is dropped. mAe still refers to
            // whichever one it last held.
            foreach (var ae in ae_.Values)
            {
                ae.Delete();
            }
            ae_.Clear();
            ae_ = null;
        }

        if (null != atlas_name)
        {
            // The atlas is released from the loader's cache by name, after the players built
            // against it are deleted.
            Loader.Atlas.Clear(atlas_name);
            atlas_name  = null;
        }
    }
    
    /// <summary>
    /// Starts one atlas load and seven player loads without waiting between them, then yields once
    /// per frame until BaseLoader.IsBusy turns false. Each callback writes its own key, so the
    /// order in which they complete does not matter.
    /// </summary>
    private static System.Collections.IEnumerator LoadData()
    {
        // Turns the loader gauge off for these loads. Nothing here turns it back on.
        BaseLoader.EnableGauge  = false;

        atlas_name      = "Atlas/MessageBox";
        Loader.Atlas.CreateAsync(
            atlas_name,
            (Garrimex.Atlas atlas) =>
            {
                atlas_      = atlas;
            }, false, true);

        // The dictionary exists before any player load is requested, so the callbacks have
        // somewhere to add. Add throws if the same style arrives twice.
        ae_ = new Dictionary<STYLE, Garrimex.AePlayer>();
        Loader.AePlayer.CreateAsync("Ae/MessageBox_01", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.TEXT_YESNO, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_02", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.TEXT_OK, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_03", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.ICON_YESNOOK, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_04", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.ICON_OK, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_05", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.ICON_YESNO, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_06", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.TEXT_YESNOOK, ae);
            });
        Loader.AePlayer.CreateAsync("Ae/MessageBox_07", atlas_name,
            (Garrimex.AePlayer ae) =>
            {
                ae_.Add(STYLE.SCROLL_OK, ae);
            });

        while (BaseLoader.IsBusy)
        {
            yield return null;
        }

        // Both flags rise only after the loader reports idle. The code treats that moment as the
        // point where all eight loads have finished.
        IsActive    = true;
        Ready       = true;
    }

    // 処理
    static void UpdateMain()
    {
        // Touch is on only for the span of this method and is switched off at its end. Framework
        // touch can be read here while it stays blocked elsewhere as long as the dialog is open.
        Garrimex.Touch.Enable = true;
        // Polling stops once a button is taken. If neither TapAction nor AutoOff closes the
        // dialog, every later run calls TapAction again with the same Tap.
        if (Tap == TAP.NONE)
        {
            switch (Style)
            {
                case STYLE.TEXT_OK:
                case STYLE.ICON_OK:
                case STYLE.SCROLL_OK:
                    // Single-button styles read only the OK button.
                    if (TapOkEnable && mAe["ButtonOk"].Tap)
                    {
                        Tap = TAP.OK;
                    }
                    break;
                case STYLE.TEXT_YESNO:
                case STYLE.ICON_YESNO:
                    // In two-button styles No is checked before Yes, so if both report a tap in
                    // the same run, NO wins.
                    if (TapNoEnable && mAe["ButtonNo"].Tap)
                    {
                        Tap = TAP.NO;
                    }
                    else if (TapYesEnable && mAe["ButtonYes"].Tap)
                    {
                        Tap = TAP.YES;
                    }
                    break;
                case STYLE.ICON_YESNOOK:
                case STYLE.TEXT_YESNOOK:
                    // Three-button styles check OK, then No, then Yes, and the first enabled
                    // button that reports a tap is taken.
                    if (TapOkEnable && mAe["ButtonOk"].Tap)
                    {
                        Tap = TAP.OK;
                    }
                    else if (TapNoEnable && mAe["ButtonNo"].Tap)
                    {
                        Tap = TAP.NO;
                    }
                    else if (TapYesEnable && mAe["ButtonYes"].Tap)
                    {
                        Tap = TAP.YES;
                    }
                    break;
            }
        }

        if (Tap != TAP.NONE)
        {
            if (null != TapAction)
            {
                TapAction(Tap);
            }

            // With AutoOff, this call follows TapAction, so any close the callback already started
            // gets its countdown reset to one run.
            if (AutoOff)
            {
                Disp(false);
            }
        }

        Garrimex.Touch.Enable = false;
    }

    /// <summary>
    /// Runs in place of UpdateMain while the dialog is closing. While wait_frm_ is above zero, it
    /// keeps touch off and counts down by one per run, then performs the same teardown as
    /// Delete(true).
    /// </summary>
    static void UpdateEnd()
    {
		if (wait_frm_ <= 0) {
			// Clearing closing_ here means a later Disp(true) builds fresh tasks without forcing a
			// teardown.
			closing_ = false;
			if (mTaskDisp != null) {
				DispOn = false;
				mAe.Stop ();
				mTaskDisp.Clear ();
				mTaskDisp = null;
			}

			if (mTaskUpdate != null) {
				mTaskUpdate.Clear ();
				mTaskUpdate = null;
			}

			// Gives input back only after both tasks are gone, in the same order Delete(true)
			// uses.
			Garrimex.Touch.Enable = true;
			var evs = UnityEngine.Object.FindObjectOfType<EventSystem> ();
			if(evs != null)
                evs.enabled = true;
		}else {
			// Touch is kept off during the wait because UpdateMain, which used to switch it back
			// off, no longer runs.
			Garrimex.Touch.Enable = false;
			wait_frm_--;
		}
    }

    // 表示
    static void UpdateDisp()
    {
        // Draws on the front layer, then sets the layer to MAIN, so whatever is drawn next in the
        // frame lands on MAIN whatever layer was set before.
        if(DispOn)
        {
            Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
            mAe.Disp();
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
        }
    }

    // デバッグ出力開始
    [System.Diagnostics.Conditional("MSGBOX_DEBUG")]
    public static void DebugOn()
    {
    }
}
