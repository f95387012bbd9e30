/*
 * Checks the storage limits and, when one is exceeded, runs a dialog sequence for expanding it.
 * Check tests robots, girls, materials and arms in that order, each only when its flag is set, and
 * returns an instance set up for the first one over its maximum, or null. OpenMsgBox requests the
 * dialog item from the shop API and then shows that category's message box. The message box's
 * first callback parses the item and queues a follow-up dialog in GameFunc. The caller must keep
 * calling the returned Update delegate so the queued dialog opens once no message box is showing.
 */
using System;
using UnityEngine;
using LitJson;

/////////////////////////////////////////////////////////////////
//　格納庫があふれていたらダイアログを表示する
//    1.機体が満員　2.少女が満員　3.素材が満員　4.武装が満員
public class UIHolderCheck
{
    public string mNextScene
    {
        get;
        private set;
    }

    private string mText;
    private string mItem;
    private System.Action<Shop.Product, System.Action> ExpandCB; //拡張
    private System.Action BuyBadgeCB;      //購買
    private System.Action<System.Action, System.Action, System.Action> MsgBox; //ダイアログ
    private System.Action GameFunc;

    //	格納庫オーバーしているとき
    static public UIHolderCheck Check( bool chk_gg, bool chk_girl, bool chk_mat, bool chk_arms, System.Action onBuyBadge)
	{
		if( chk_gg == true && UserData.Robots.IsMaxOver)
		{
			return new UIHolderCheck( "DIALOG_HANGAR_EXPAND", "DOPEN_HANGAR", "Factory", UserData.Root.HangerExpand, onBuyBadge, MessageBox.PlayGGHolderMax );
		}
		else if( chk_girl == true && UserData.Girls.IsMaxOver)
        {
            return new UIHolderCheck( "DIALOG_LOBBY_EXPAND", "DOPEN_ROBBY", "StarLobby", UserData.Root.StarRobbyExpand, onBuyBadge, MessageBox.PlayGirlHolderMax );
		}
		else if (chk_mat == true && UserData.Materials.IsMaxOver)
		{
			return new UIHolderCheck( "DIALOG_MATERIAL_EXPAND", "DOPEN_MATERIAL", "Factory", UserData.Root.MaterialExpand, onBuyBadge, MessageBox.PlayMaterialHolderMax );
		}
		else if (chk_arms == true && UserData.Arms.IsMaxOver )
		{
			return new UIHolderCheck( "DIALOG_ARMS_EXPAND", "DOPEN_ARMS", "Factory", UserData.Root.ArmsExpand, onBuyBadge, MessageBox.PlayArmsHolderMax );
		}

        return null;
    }

    /// <summary>
    /// _text is a SysTexts key for the badge dialog, _item is the dialog item requested from the
    /// shop, and _next is the scene name.
    /// </summary>
    private UIHolderCheck(string _text, string _item, string _next, System.Action<Shop.Product, System.Action> _expand, System.Action _buy, System.Action<System.Action, System.Action, System.Action> _msgbox)
    {
        this.mText = _text;
        this.mItem = _item;
        this.mNextScene = _next;
        this.ExpandCB = _expand;
        this.BuyBadgeCB = _buy;
        this.MsgBox = _msgbox;
    }

    //ダイアログマネージャへのリクエスト
    public System.Action OpenMsgBox( System.Action onYes, System.Action onNo, System.Action onOk )
	{
		WebAPI.Shop.get_dialog_item( mItem, () =>
        {
            // The lambda is passed as MsgBox's first callback; onNo and onOk are passed on as the
            // other two.
            this.MsgBox( () =>
            {
                JsonData json = BaseAPI.getData( BaseAPI.DATA.ITEM );

                Shop.Product wk = Shop.SetServerData_Product( json );

                //オーバーマックスしてないか
                if (Shop.CheckProductIsOverMax(wk) == 0)
                {
                    GameFunc = () =>
                    {
                        // Waits until no message box is shown. GameFunc clears itself before
                        // opening, so the dialog opens once.
                        if (!MessageBox.DispOn)
                        {
                            GameFunc = null;

                            MessageBox.PlayBadgeDialog(OriginData.SysTexts[mText],
                                    wk,
                                    () =>
                                    {
                                        // Expanding passes the product and onYes to ExpandCB;
                                        // onYes is also given as the dialog's last callback.
                                        ExpandCB(wk, onYes);
                                    },
                                    BuyBadgeCB,
                                    onYes);
                        }
                    };
                }
                else
                {
                    GameFunc = () =>
                    {
                        if (!MessageBox.DispOn)
                        {
                            GameFunc = null;

                            MessageBox.PlayDialogOK(OriginData.SysTexts["DIALOG_EXPAND_ERROR"], onOk);
                        }
                    };
                }
            }, onNo, onOk);
        });

        // The returned delegate does nothing until the shop request and the first message box have
        // run.
        return Update;
    }

    public void Update()
    {
        if (GameFunc != null)
        {
            GameFunc();
        }
    }
}
