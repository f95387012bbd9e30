/*
 * Runs the shop scene: it loads the tabs and products from the server, shows them in a scrolling
 * grid of five cells per row, and leads the player through confirm, can't-afford, limit and result
 * popups. UpdateMain dispatches on mStep. LOAD waits for the async loads and the shop list
 * response. Init then builds the screen, and later steps poll taps each frame. In-game purchases
 * go through Buy and SetServerData_Buy into UserData, while badge top-ups go through the pay
 * screen and SelvaToIAP callbacks. Static fields carry the return scene, last tab and menu-hide
 * flag across visits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;



//「ショップ」シーン
public class Shop : Garrimex.BaseScene
{
    //タブ
    const int TAB_NUM = 5;

    /// <summary>
    /// Scroll view for the product grid. Init binds its scroll rect and scrollbar into the LIST
    /// player's layers. StartMakeSCShop refills it with one content row for every five products.
    /// </summary>
    [SerializeField]
    public ScrollView mSCShop = null;
    /// <summary>
    /// Scroll view for the real-money pay screen. Init binds it into the PAY player, and
    /// StartMakeSCPay fills it with one content per SelvaToIAP product.
    /// </summary>
    [SerializeField]
    public ScrollView mSCPay = null;

    //メインメニュー非表示フラグ
    public static bool sMainMenuHide;

    //------------------------------------------------
    //遷移元シーン
    public static string sBeforeScene
    {
        // Set in Start from the scene that opened the shop, and used as mNextScene when the main
        // menu's ReturnButton is tapped. Being static, it keeps its value across visits, and Start
        // relies on that when coming back from StarBadgeShop or GetStarGirl.
        get; private set;
    }

    //Aeパス構造体
    struct PathTable
    {
        /// <summary>
        /// Binary and atlas paths passed together to Loader.AePlayer.CreateAsync. Entries of
        /// m_AePathTbl are read by position, not by name.
        /// </summary>
        public string binaryPath;
        public string atlasPath;
        public PathTable(string _binary = "", string _atlas = "")
        {
            binaryPath = _binary;
            atlasPath = _atlas;
        }
    }

    //Aeパステーブル
    readonly PathTable[] m_AePathTbl = new PathTable[]
    {
        new PathTable( "Ae/Menu_Bg",        "Atlas/Menu_Bg" ),
        new PathTable( "Ae/ShopTop",        "Atlas/Shop" ),
        new PathTable( "Ae/ShopList",       "Atlas/Shop" ),
        new PathTable( "Ae/ShopTab01",      "Atlas/Shop" ),
        new PathTable( "Ae/ShopTab02",      "Atlas/Shop" ),
        new PathTable( "Ae/ShopTab03",      "Atlas/Shop" ),
        new PathTable( "Ae/ShopTab04",      "Atlas/Shop" ),
        new PathTable( "Ae/ShopTab05",      "Atlas/Shop" ),
        new PathTable( "Ae/ShopPopupWin01", "Atlas/Shop" ),
        new PathTable( "Ae/ShopPopupWin02", "Atlas/Shop" ),
        new PathTable( "Ae/ShopPopupWin03", "Atlas/Shop" ),
        new PathTable( "Ae/ShopPopupWin04", "Atlas/Shop" ),
        new PathTable( "Ae/PayBase",        "Atlas/Pay" ),
    };
    
    //所持上限監視理由別メッセージ
    string[] mHolderMaxMsg = new string[]
    {
        string.Empty,
        "SHOP_ANNOUNCE",
        "DIALOG_GIRL_HOLDER_MAX",
        "DIALOG_GG_HOLDER_MAX",
        "DIALOG_MATERIAL_HOLDER_MAX",
        "DIALOG_ARMS_HOLDER_MAX",
    };

    //Aeプレイヤー
    enum AE
    {
        /// <summary>
        /// Indexes mAe and must keep the same order as m_AePathTbl, because Start loads table entry
        /// i into mAe[i]. TAB01 to TAB05 are also reached as TAB01 plus a tab index, so they must
        /// stay consecutive. Length sizes mAe and bounds the load and play loops.
        /// </summary>
        BG,
        TOP,
        LIST,
        TAB01,
        TAB02,
        TAB03,
        TAB04,
        TAB05,
        WINDOW1,
        WINDOW2,
        WINDOW3,
        WINDOW4,
        PAY,

        Length,
    }

    /// <summary>
    /// Filled asynchronously from Start. UpdateMain calls Init only after BaseLoader reports idle,
    /// which is what lets Init and the update methods index every slot without null checks.
    /// OnDestroy deletes each player and nulls the array.
    /// </summary>
    Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[(int)AE.Length];
    
    //状態●メインメニュータッチイベント
    static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
    {
        new MainMenu.TEv(MainMenu.TYPE.TOP , "ReturnButton"    , null , 0  , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.TOP , "CccButton"       , "CCC", 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.TOP , "MenuButton"      , "SubMenu" , 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.TOP , "MenuMessage"     , "Mail"          , 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.TOP , "ResourceButton"  , "Shop"     , 14 , false , false , true ),
        new MainMenu.TEv(MainMenu.TYPE.TOP , "StarBadgeButton" , "StarBadgeShop", 14 , true , true , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton"      , null , 0  , true  , false , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton"    , "Sortie"    , 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton"      , "Team", 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton"   , "Factory", 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton" , "StarLobby", 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton"     , "Gacha"    , 14 , true  , true  , true ),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton"     , "Quest", 14 , true  , true  , true ),
    };



    //--------------------------------------------------

    //支払うアイテム
    public enum PAY_TYPE
    {
        /// <summary>
        /// Cast directly from the server's integer pay type, so the order must match the server's
        /// numbering, starting with STAR at 0. GetPayIconPath, GetPayItemHaveNum, GetPayItemName,
        /// CheckPayID and CheckProductCanPayPrice each branch on these same seven values.
        /// </summary>
        STAR=0,     // スターバッジ（消費タイプ）
        STAR_BUY,   //　スターバッジ（購入タイプ）
        ITEM,       //　アイテム（特殊アイテム）
        MATERIAL,   //　素材
        CREDIT,     // 通貨
        RESOURCE,   //　リソース
        FOOD,       //　食材

        Length
    }

    //受け取るアイテム
    public enum RECEIVE_TYPE
    {
        /// <summary>
        /// Also cast from server integers, so the order matters. INSTANT entries carry an ID such
        /// as DOPEN_REPAIR that names what is opened, and ToRewardType shows them as item rewards.
        /// </summary>
        GIRL = 0,       //　メイド変動
        GGEAR,      //　GGEAR
        ITEM,       //　アイテム
        MATERIAL,   //　素材
        FOOD,       //　食材
        WEAPON,     //　武器
        CREDIT,     // 通貨
        RESOURCE,   //　リソース
        INSTANT,    //　即時開放
        Length
    }

    //タブデータ
    public class Tab
    {
        /// <summary>
        /// One shop tab built by GetShopData. Enable is false when the server sent no data for the
        /// tab or ProductNum is zero, and then Product stays null. Only enabled tabs may therefore
        /// be handed to CreateList through SetTab.
        /// </summary>
        public bool Enable;
        public string Name;
        public int ProductNum;
        public Product[] Product;
    }

    //商品データ
    public class Product
    {
        /// <summary>
        /// One product as parsed by SetServerData_Product. Enable is cleared when a receive ID, the
        /// pay ID or the icon asset fails its check, and CreateList drops disabled products. A
        /// CountLimit above zero turns on the remaining-count text and the sold-out check.
        /// CountRemaining is overwritten from each buy response. ReceiveNum is the length of
        /// Receive, or zero with Receive null.
        /// </summary>
        public bool Enable;
        public string ID;
        public string Name;
        public Shop.PAY_TYPE PayType;
        public string PayID;
        public int PayPrice;
        public int CountLimit;
        public int CountRemaining;
        public bool TimeLimitDisp;
        public System.DateTime TimeLimit;
        public string Text;
        public string IconPath;
        public int DispCount;
        public int ReceiveNum;
        public Recieve[] Receive;
    }

    //受け取り商品
    public class Recieve
    {
        /// <summary>
        /// One thing the product grants. Num is read from the NUM field, whereas the reveal list
        /// built after a purchase uses the server's ADD_AMOUNT instead.
        /// </summary>
        public Shop.RECEIVE_TYPE Type;
        public string ID;
        public int Num;
    }

    //--------------------------------------------------
    //状態
    enum STEP
    {
        /// <summary>
        /// Main state for UpdateMain. The integer values matter too: main menu tap rows store a
        /// STEP number as Parameter, and UpdateShop and UpdatePay cast it straight to STEP.
        /// Counting from NONE at 0, the value 14 used by the rows is END, so inserting a member
        /// before END changes where those taps lead.
        /// </summary>
        NONE,
        LOAD,       //ロード中

        SHOP,       //ショップ

        WINDOW1,    //　ウィンドウ１

        WINDOW2,    //　ウィンドウ２

        WINDOW3,    //　ウィンドウ３

        WINDOW4,    //　ウィンドウ４

        CONTENTS_DISP, //　ガチャ抽選演出中(中身表示演出）

        BUY,        //　課金アイテム購入待ち

        PAY,        //　支払い待ち

        WAIT_PAY,   //  決済データ購入待ち       

        CANCEL,     //　キャンセル処理

        ERROR_DIALOG, 


        WEBVIEW,

        END,      //終了待ち
    }


    /// <summary>
    /// Current state. NONE is a holding step while a Garrimex.Task or a dialog callback decides the
    /// next step, so no tap is read during fades or dialogs.
    /// </summary>
    Shop.STEP mStep;
    
    /// <summary>
    /// Chooses how the scene is left. When true, END skips the fade-out and the END task shows a
    /// tip on Loader.Screen before loading mNextScene.
    /// </summary>
    bool mUseLoader;

    /// <summary>
    /// Index into mTabs of the tab on screen. It defaults to 0, so Init sets it to -1 before its
    /// first SetTab; otherwise SetTab(0) would see no change and skip the build. OnDestroy saves
    /// this tab's name for the next visit.
    /// </summary>
    int mNowTab;                    //　現在表示中のタブ
    /// <summary>
    /// Index into mShopProductList, the filtered list and not Tab.Product, of the tapped product.
    /// Every popup and Buy read the product through it, and StartMakeSCShop resets it to 0.
    /// </summary>
    int mSelectKey;                 //　選択中の選択中にした時のこのツツメに所属しているインデックス

    /// <summary>
    /// Enabled products of the current tab in display order. Product i sits in grid row i / 5 at
    /// cell layer ShopIcon(i % 5 + 1); for example product 7 is row 1, ShopIcon3.
    /// </summary>
    List<Product> mShopProductList = new List<Product>();   //　商品

    /// <summary>
    /// Cell players keyed by product index and filled as each async load finishes, so a key can be
    /// missing while loading. The first product of each row is keyed to the row player itself.
    /// </summary>
    Dictionary<int, Garrimex.AePlayer> mShopIconAeList = new Dictionary<int, Garrimex.AePlayer>();//アイコンAe管理

    /// <summary>
    /// Generation of the grid build. StartMakeSCShop increments it, and each load callback compares
    /// it with the value captured when its load started, deleting players that belong to an older
    /// build.
    /// </summary>
    int mShopListGen;               //　リスト作成世代

    /// <summary>
    /// Cell player of the selected product. The popups copy its ItemIcon or GirlsHex layer so they
    /// show the same picture as the cell.
    /// </summary>
    Garrimex.AePlayer mPopupIcon;                                 //　アイコンAe

    /// <summary>
    /// Result of CheckProductIsOverMax for the selected product. SetPopUpWin4 uses it as the index
    /// into mHolderMaxMsg, where 1 to 5 pick a message key and 0 means no limit was hit.
    /// </summary>
    int mHolderMaxReason;           //　所持上限監視理由

    /// <summary>
    /// Scene loaded by the END task. An empty value makes that task log a warning instead of
    /// loading.
    /// </summary>
    string mNextScene;              //　次に進むシーン

    /// <summary>
    /// Pay cell players in the order their loads finished. UpdatePay indexes it in step with the
    /// mSCPay contents and SelvaToIAP.Products.
    /// </summary>
    List<Garrimex.AePlayer> mPayIconAeList = new List<Garrimex.AePlayer>();

    /// <summary>
    /// Contents reveal played in CONTENTS_DISP when a product grants more than one entry. Start
    /// loads it under this transform, and OnDestroy deletes it.
    /// </summary>
    UILuckyBag mUILuckyBag = new UILuckyBag();

    /// <summary>
    /// Shop atlas, loaded asynchronously in Start. It supplies the digit sprites in cells and
    /// popups and the Buy button sprites in window 2.
    /// </summary>
    Garrimex.Atlas mAtlasShop;

    /// <summary>
    /// Girls granted by the last purchase, one per GID. When non-empty, they are handed to
    /// GetStarGirl together with mGirlsNew.
    /// </summary>
    HoldGirl[] mGetGirls;

    /// <summary>
    /// Parallel to mGetGirls. An entry is true when that girl's book flag ANDed with 2 was zero at
    /// purchase time.
    /// </summary>
    bool[] mGirlsNew;
    
    /// <summary>
    /// Every receive entry of the last buy response as a RewardItem. GetReceiveList rebuilds it,
    /// and UpdateWindow3 passes it to mUILuckyBag.Open.
    /// </summary>
    List<RewardItem> mReceiveList = new List<RewardItem>();

    /// <summary>
    /// Null until GetShopData's response arrives, then TAB_NUM entries. It is cleared again in
    /// OnDestroy.
    /// </summary>
    Tab[] mTabs;
    /// <summary>
    /// Server time from the shop list response, or local time when the response has none.
    /// SetUpShopCell measures each TimeLimit against this fixed value whenever a cell is built.
    /// </summary>
    DateTime mServerTime;   //

    
    //------------------------------------------

    // タブを表示する
    public static string sDefaultTabName { get; set; }

    //--------------------------------------------
    //unity：开始（初始化加载）
    void Start()
    {
        // Start only issues requests: the menus, the shop atlas, every AE player and the shop list
        // all load asynchronously. Setting mStep to LOAD makes UpdateMain wait for BaseLoader and
        // BaseAPI to go idle before Init touches any of them. mUseLoader stays false until a later
        // tap, so finishing LOAD always fades in.
        mUseLoader = false;

        //（トップメニュー）
        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        //（サイドメニュー）
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");

        // Registers the main menu tap table. Each row names a layer, a target scene and a
        // Parameter that the update methods cast to STEP. Parameter 14 is END, so tapping
        // SortieButton, for instance, sets mNextScene to Sortie and starts the exit. ReturnButton
        // is matched by name instead and uses sBeforeScene.
        MainMenu.TEvSet(sTouchEv);

        Loader.Atlas.CreateAsync("Atlas/Shop", (atlas) =>
        {
            mAtlasShop = atlas;
        });

        //トップ画面用Ae
        //必要なAeプレイヤーは支払い画面含め13個
        for (int i = 0; i < (int)AE.Length; i++)
        {
            //配列が画面のインデックスになっている
            int _index = i;
            //ループの中で関数使用するため変数にったん保存する
            Loader.AePlayer.CreateAsync(m_AePathTbl[_index].binaryPath, m_AePathTbl[_index].atlasPath, (ap) =>
            {
                // Each callback fills the slot it was started for. _index is copied per iteration
                // because a for-loop variable is one variable shared by all closures; capturing i
                // directly would give every callback the final value.
                mAe[_index] = ap;
            });
        }

        // Decides where ReturnButton leads. With no previous scene the target is SubMenu. Coming
        // back from StarBadgeShop, the stored value is kept when StarBadgeShop was itself opened
        // from Shop, so shop to badge shop and back still returns to the original caller;
        // otherwise the badge shop becomes the target. Coming back from GetStarGirl keeps the
        // stored value, and any other scene becomes the target.
        if (string.IsNullOrEmpty(Garrimex.SceneManager.OldSceneName))
        {
            sBeforeScene = "SubMenu";
        }
        else if (Garrimex.SceneManager.OldSceneName == "StarBadgeShop")
        {
            //ショップから戻ってきた
            if (StarBadgeShop.sBeforeScene != "Shop")
            {
                sBeforeScene = "StarBadgeShop";
            }
        }
        else if (Garrimex.SceneManager.OldSceneName == "GetStarGirl")
        {
            //何もしない
        }
        else
        {
            sBeforeScene = Garrimex.SceneManager.OldSceneName;
        }

        // The reveal UI is loaded under this scene's transform before the first update can open
        // it.
        mUILuckyBag.Load(this.transform);

        //ここから処理開始
        mStep = STEP.LOAD;


        //ショップのデータをWebAPIから取得する。
        GetShopData();

        //課金設定を初期化
        SelvaToIAP.Init();
    }

    //--------------------------------------------
    //shop：破棄
    public override void OnDestroy()
    {
        // Saves the current tab's name so the next Init can reopen it. The range check also covers
        // mNowTab being -1 and mTabs never having arrived.
        if (mTabs != null && mNowTab >= 0 && mNowTab < mTabs.Length)
        {
            sDefaultTabName = mTabs[mNowTab].Name;
        }
        else
        {
            sDefaultTabName = string.Empty;
        }

        //Ae管理のNULLクリア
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

        //ツツメ管理の各Ae
        if (mSCShop != null)
        {
            //ツツメ管理のAe消えるとき。
            mSCShop.DeleteAllContent();

            //右端の位置に変更する
            mSCShop.m_Scrollbar.value = 1.0f;

            //ゲームオブジェクトの状態を戻す
            mSCShop.gameObject.SetActive(false);
            mSCShop = null;
        }

        //  商品情報   
        if (mShopProductList != null)
        {
            mShopProductList.Clear();
            mShopProductList = null;
        }

        //アイコンAe管理
        if (mShopIconAeList != null)
        {
            mShopIconAeList.Clear();
            mShopIconAeList = null;
        }

        //支払い用アイコン管理
        if (mPayIconAeList != null)
        {
            mPayIconAeList.Clear();
            mPayIconAeList = null;
        }

        //ガチャ
        if (mUILuckyBag != null)
        {
            mUILuckyBag.Delete();
            mUILuckyBag = null;
        }

        //すべて受けアイテムリスト
        if (mReceiveList != null)
        {
            mReceiveList.Clear();
            mReceiveList = null;
        }

        if (mTabs != null)
        {
            for (int i = 0; i < mTabs.Length; ++i)
            {
                mTabs[i] = null;
            }
            mTabs = null;
        }

        //--------------

        //Atlasの開放処理
        Loader.Atlas.Clear("Atlas/Menu_Bg");
        Loader.Atlas.Clear("Atlas/Shop");
        Loader.Atlas.Clear("Atlas/Pay");
        Loader.Atlas.Clear(true);

        //
        mGetGirls = null;

        mGirlsNew = null;

        //メモリを開放する。
        base.OnDestroy();
    }

    //--------------------------------------------
    //shop：UIを表示する
    void Init()
    {
        //前後のシーンで踏み倒しが発生する可能性があるため、シーン移動時にいったん解放する

        //使用したAePlayerを不必要になったタイミングで解放
        Loader.AePlayer.Clear();
        //使用したBinaryを不必要になったタイミングで解放
        Loader.AeBinary.Clear(true);
        //使用したParamを不必要になったタイミングで解放
        Loader.Param.Clear(true);

        //リストの表示領域に指定
        mAe[(int)AE.LIST]["IconList"] = new ScrollView.AeLayer(mSCShop.DispScrollRect);
        //リストのスクロールバーの表示領域に指定
        mAe[(int)AE.LIST]["ScrollBar"] = new ScrollView.AeLayer(mSCShop.DispScrollbar);

        // Nests the players. TOP draws LIST inside its List layer, and LIST draws a tab strip
        // player inside its Tab layer, which SetTab later swaps. Popups enter TOP through its
        // PopupWin layer, which is why Disp only needs to draw BG, TOP and PAY.
        mAe[(int)AE.TOP]["List"] = new Garrimex.AeLayerAe(mAe[(int)AE.LIST]);
        mAe[(int)AE.LIST]["Tab"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB01]);

        // The pay screen's scroll area and scrollbar are bound the same way, to mSCPay.
        mAe[(int)AE.PAY]["ScrollArea"] = new ScrollView.AeLayer(mSCPay.DispScrollRect);

        //リストのスクロールバーの表示領域に指定
        mAe[(int)AE.PAY]["ScrollBar"] = new ScrollView.AeLayer(mSCPay.DispScrollbar);

        // Header counts: ArenaNum comes from the VRBADGE item, and StarNum and StarPayNum from the
        // two badge totals. SetPopUpWin3 and OnProcessPurchase rewrite the same layers after a
        // purchase.
        mAe[(int)AE.TOP]["ArenaNum"].String = UserData.Items["VRBADGE"].DispCount.ToString();
        mAe[(int)AE.TOP]["StarNum"].String = UserData.Root.StarBatch.ToString();
        mAe[(int)AE.TOP]["StarPayNum"].String = UserData.Root.StarBatchBuy.ToString();

        // Every tab strip player carries all five buttons, so each tab's label and button
        // visibility is written to all five players. Tab i uses layer suffix i + 1, so tab 0 is
        // TabButton1. A disabled tab gets an empty label and a hidden button. TabFontOn lives only
        // in that tab's own player and takes the name when the tab is enabled.
        for (int i = 0; i < mTabs.Length; i++)
        {
            if (mTabs[i].Enable)
            {
                mAe[(int)AE.TAB01]["TabFont" + (1 + i)].String = mTabs[i].Name;
                mAe[(int)AE.TAB02]["TabFont" + (1 + i)].String = mTabs[i].Name;
                mAe[(int)AE.TAB03]["TabFont" + (1 + i)].String = mTabs[i].Name;
                mAe[(int)AE.TAB04]["TabFont" + (1 + i)].String = mTabs[i].Name;
                mAe[(int)AE.TAB05]["TabFont" + (1 + i)].String = mTabs[i].Name;
                mAe[(int)AE.TAB01]["TabButton" + (1 + i)].Visible = true;
                mAe[(int)AE.TAB02]["TabButton" + (1 + i)].Visible = true;
                mAe[(int)AE.TAB03]["TabButton" + (1 + i)].Visible = true;
                mAe[(int)AE.TAB04]["TabButton" + (1 + i)].Visible = true;
                mAe[(int)AE.TAB05]["TabButton" + (1 + i)].Visible = true;
            }
            else
            {
                mAe[(int)AE.TAB01]["TabFont" + (1 + i)].String = string.Empty;
                mAe[(int)AE.TAB02]["TabFont" + (1 + i)].String = string.Empty;
                mAe[(int)AE.TAB03]["TabFont" + (1 + i)].String = string.Empty;
                mAe[(int)AE.TAB04]["TabFont" + (1 + i)].String = string.Empty;
                mAe[(int)AE.TAB05]["TabFont" + (1 + i)].String = string.Empty;
                mAe[(int)AE.TAB01]["TabButton" + (1 + i)].Visible = false;
                mAe[(int)AE.TAB02]["TabButton" + (1 + i)].Visible = false;
                mAe[(int)AE.TAB03]["TabButton" + (1 + i)].Visible = false;
                mAe[(int)AE.TAB04]["TabButton" + (1 + i)].Visible = false;
                mAe[(int)AE.TAB05]["TabButton" + (1 + i)].Visible = false;
            }
            mAe[(int)AE.TAB01 + i]["TabFontOn"].String = mTabs[i].Enable ? mTabs[i].Name : string.Empty;
            mAe[(int)AE.TAB01 + i]["TabFontOn"].Environment.EdgeTable = null;
        }

        //画面表示
        for (int i = 0; i < (int)AE.Length; i++)
        {
            // Every player is started, including the five strips and four popups. PAY is then
            // stopped again so the pay screen stays hidden until UpdateWindow2 plays it.
            mAe[i].Play();
        }

        //支払い画面は非表示から
        mAe[(int)AE.PAY].Stop();

        //メインメニュー表示
        if (sMainMenuHide == false)
        {
            // The menus are shown unless sMainMenuHide is set. The END task resets that flag to
            // false.
            MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);
            MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);
        }

        //前回表示していたタブを復元
        bool success = false;
        // Restores the tab saved by OnDestroy if an enabled tab of that name exists. The loop does
        // not stop at a match, so with two enabled tabs of one name the later one wins, and
        // mNowTab = -1 makes SetTab rebuild on each match. The saved name is then cleared so it is
        // used only once.
        if (string.IsNullOrEmpty(sDefaultTabName) == false)
        {
            for (int i = 0; i < mTabs.Length; i++)
            {
                if (mTabs[i].Name == sDefaultTabName && mTabs[i].Enable)
                {
                    mNowTab = -1;
                    SetTab(i);
                    success = true;
                }
            }
        }
        sDefaultTabName = string.Empty;

        if (success == false)
        {
            // タブ切り替え
            bool isFind = false;
            // Fallback: the first enabled tab in order. Index 0 is only a placeholder while isFind
            // stays false.
            int firstTabIndex = 0;
            for (int i = 0; i < mTabs.Length; ++i)
            {
                if (mTabs[i].Enable)
                {
                    isFind = true;
                    firstTabIndex = i;
                    break;
                }
            }

            if (isFind)
            {
                mNowTab = -1;
                SetTab(firstTabIndex);
            }
            else
            {
                // With no enabled tab the grid stays empty. The step is held at NONE until the
                // dialog is dismissed, and then SHOP lets the menu and header buttons work.
                mStep = STEP.NONE;
                MessageBox.PlayDialogOK(OriginData.SysTexts["SHOP_PRODUCT_NOTHING"],
                    () =>
                    {
                        mStep = STEP.SHOP;
                    }
                );
            }
        }
    }

    /// <summary>
    /// OnPurchaseFailedDelegate
    /// </summary>
    /// <param name="p">PurchasingUnavailable 購入機能が利用できない。
    /// ExistingPurchasePending 購入が既に保留中
    /// ProductUnavailable 商品が購入不可
    /// SignatureInvalid 署名される情報が無効
    /// UserCancelled ユーザーが購入をキャンセルした。
    /// PaymentDeclined 支払いが拒否された。
    /// DuplicateTransaction  商品が重複
    /// Unknown 不明なエラー</param>
    void OnPurchaseFailed(UnityEngine.Purchasing.PurchaseFailureReason p)
    {
        // Called by SelvaToIAP when a store purchase fails. The connecting icon forced on in
        // UpdatePay is released first. The step starts as ERROR_DIALOG, so a reason with no case,
        // such as Unknown, still shows the dialog, with only the code text because strError stays
        // empty. UserCancelled goes to CANCEL instead, which UpdateMain turns back into PAY with
        // scrolling enabled on the next frame.
        ConnectingIcon.ForcePlay = false;

        mStep = STEP.ERROR_DIALOG;
        string strError = string.Empty;
        switch (p)
        {
            case UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable:
                //商品が購入不可

                strError = OriginData.SysTexts["SBSHOP_DATA_ERROR"];
                mStep = STEP.ERROR_DIALOG;
                break;

            case UnityEngine.Purchasing.PurchaseFailureReason.PurchasingUnavailable:
            case UnityEngine.Purchasing.PurchaseFailureReason.ExistingPurchasePending:
            case UnityEngine.Purchasing.PurchaseFailureReason.SignatureInvalid:
            case UnityEngine.Purchasing.PurchaseFailureReason.PaymentDeclined:
            case UnityEngine.Purchasing.PurchaseFailureReason.DuplicateTransaction:
                //　エラー
                strError = OriginData.SysTexts["SBSHOP_SOOMLA_ERROR_0"];
                mStep = STEP.ERROR_DIALOG;
                break;

            case UnityEngine.Purchasing.PurchaseFailureReason.UserCancelled:
                //　ユーザーキャンセルエラー
                mStep = STEP.CANCEL;
                break;
        }

        // The dialog holds the step at ERROR_DIALOG. Its OK callback re-enables pay scrolling,
        // which the pay tap had locked, and returns to PAY. For example, PaymentDeclined shows the
        // SOOMLA error text, a new line, then ErrorCode: followed by the enum's integer value.
        if (mStep == STEP.ERROR_DIALOG)
        {
            //メッセージボックス表示
            MessageBox.PlayDialogOK(strError + "\nErrorCode:" + (int)p, () =>
            {
                mSCPay.m_ScrollRect.enabled = true;
                mStep = STEP.PAY;
            });
        }
    }

    /// <summary>
    /// 課金完了時の処理
    /// 
    /// 決済情報などをWebAPIへ送信＋支払い実施
    /// </summary>
    /// <param name="extra">[0]商品指定ID [1]受信データ [2]署名データ [3]UDID</param>
    void OnProcessPurchase(string[] extra)
    {
        // Called by SelvaToIAP after a successful store purchase; the log call receives the extra
        // elements in the order 0, 2, 1, 3. Only once the server accepts the log is the store
        // transaction completed and the badge totals reloaded. Pay scrolling and the PAY step then
        // return, and the header and popup badge counts are rewritten so going back to window 1 or
        // 2 shows the new total.
        ConnectingIcon.ForcePlay = false;
        BaseAPI.AddQueue(() =>
        {
            WebAPI.PurchaseLog.purchase(extra[0], extra[2], extra[1], extra[3],
                () =>
                {
                    SelvaToIAP.CompleteTransaction();
                    UserData.Root.SetServerData_StarBatch();


                    mSCPay.m_ScrollRect.enabled = true;
                    mStep = STEP.PAY;

                    //ポップアップ文のＡｅを変更する
                    mAe[(int)AE.TOP]["StarNum"].String = UserData.Root.StarBatch.ToString();
                    mAe[(int)AE.TOP]["StarPayNum"].String = UserData.Root.StarBatchBuy.ToString();
                    mAe[(int)AE.WINDOW1]["StarNow"].String = UserData.Root.StarBatchSum.ToString();
                    mAe[(int)AE.WINDOW2]["StarNowNum"].String = UserData.Root.StarBatchSum.ToString();

                    // SE
                    SePlayer.Play("Se/sysse0029");
                },
                null
            );

        });
    }

    //--------------------------------------------
    //shop：更新処理
    public override void UpdateMain()
    {
        //ステップにより動作を変える
        switch (mStep)
        {
            //ロード待ち
            case STEP.LOAD:
                {
                    //ローダーが仕事をしていないことを待つ
                    if (BaseLoader.IsBusy == false && BaseAPI.IsBusy == false)
                    {
                        // Reached once every load started in Start and the shop list request are
                        // done, so Init can use mAe and mTabs. The step is then parked at NONE,
                        // and a task whose body is checked repeatedly waits for the fade and the
                        // screen loader before entering SHOP and removing itself. Taps are
                        // therefore not read during the fade-in.
                        BaseLoader.Complete();
                        Init();

                        //トップメニューのフェード＆初期化の場合
                        if (mUseLoader == false)
                        {
                            //フェードインリクエスト
                            Garrimex.Fade.In(0.5f);
                        }
                        //　通常へ移動
                        mStep = STEP.NONE;

                        //遅延処理
                        new Garrimex.Task(() =>
                        {
                            //フェードが動作しておらず、ローダーが待機中でない場合
                            if (Garrimex.Fade.Check() == false && Loader.Screen.IsWait == false)
                            {
                                //ローダー無効
                                Loader.Screen.Off();

                                mStep = STEP.SHOP;

                                //自分を終了
                                Garrimex.Task.ClearSelf();
                            }
                        }, Garrimex.Priority.USER_SCENE_MAIN);
                    }
                }
                break;

            case STEP.SHOP:
                UpdateShop();
                break;

            case STEP.WINDOW1:
                UpdateWindow1();
                break;

            case STEP.WINDOW2:
                UpdateWindow2();
                break;

            case STEP.WINDOW3:
                UpdateWindow3();
                break;

            case STEP.WINDOW4:
                UpdateWindow4();
                break;

            case STEP.CONTENTS_DISP:
                // The reveal runs its own update; the Open callback given in UpdateWindow3 moves
                // the step on when it closes.
                mUILuckyBag.Update();
                break;

            case STEP.BUY:
                //WebAPIのキューが解消されるのを待つ＝Updateが抜ければ完了
                UpdateBuy();
                break;
            case STEP.PAY:
                UpdatePay();
                break;
            // Nothing is done while the store works; OnProcessPurchase or OnPurchaseFailed changes
            // the step.
            case STEP.WAIT_PAY:
                break;

            case STEP.CANCEL:
                // Reached from OnPurchaseFailed after a user cancel. It turns pay scrolling back
                // on and returns to PAY.
                mSCPay.m_ScrollRect.enabled = true;
                mStep = STEP.PAY;
                break;

            case STEP.ERROR_DIALOG:
                //ダイアログのUpdateで更新されるのでここなにもしない
                break;

            // Held while the full-screen web page is open; the close callback set in UpdatePay
            // returns to PAY.
            case STEP.WEBVIEW:
                break;

            //終了処理（フェードアウト）
            case STEP.END:
                //トップメニューのフェード＆初期化の必要なしの場合
                //ローダーが動作していなければ
                if (mUseLoader == false)
                {
                    //フェードアウトリクエスト
                    Garrimex.Fade.Out(0.5f);
                }

                //トップメニューのフェード・初期化ありの場合
                //シーンをまたぐタップのフラグを無効にする
                if (BaseLoader.IsBusy == true)
                {
                    // END runs once: a fade-out is requested only when the loading screen is not
                    // used, and BaseLoader.Enable is turned off if the loader is still busy. The
                    // step is parked at NONE, and the task below waits for both the fade and the
                    // loader before it clears menu taps, stops the menus, resets the menu-hide
                    // flag and starts the scene change.
                    BaseLoader.Enable = false;
                }

                //　通常へ移動
                mStep = STEP.NONE;


                //遅延処理
                new Garrimex.Task(() =>
                {
                    //フェードが動作しておらず、ローダーが動作していない場合
                    if (Garrimex.Fade.Check() == false && BaseLoader.IsBusy == false)
                    {
                        //MainMenuタップイベントをクリアーする
                        MainMenu.TEvClear();

                        //メインメニュー解放
                        MainMenu.Stop(MainMenu.TYPE.TOP);
                        MainMenu.Stop(MainMenu.TYPE.MAIN);

                        //トップメニュー遷移もしくは一覧終了
                        //画面タップガード有効
                        if (mUseLoader)
                        {
                            // With the loading screen in use, a tip is shown on it during the
                            // change.
                            Loader.Screen.OnTips(OriginData.GetTips());
                        }

                        //メインメニュー表示ON
                        sMainMenuHide = false;


                        // When mNextScene is empty only a warning is logged; otherwise the scene
                        // change starts here.
                        if (string.IsNullOrEmpty(mNextScene))
                        {
                            Debug.LogWarning("復帰するシーンが指定されていません");
                            //復帰がないのは基本的に設定ミス
                        }
                        else
                        {
                            //シーンを移動する
                            Garrimex.SceneManager.LoadScene(mNextScene);
                        }


                        //自分を終了
                        Garrimex.Task.ClearSelf();
                    }
                }, Garrimex.Priority.USER_SCENE_MAIN);
                break;
        }

        // Disp runs after every step, including LOAD while players are still arriving, so each
        // player is null-checked. The nested LIST, tab and popup players are drawn through BG, TOP
        // and PAY.
        Disp();
    }

    //--------------------------------------------
    //shop：DispOff
    void DispOff()
    {
        //ツツメ管理Aeの停止
        for (int i = 0; i < mAe.Length; i++)
        {
            mAe[i].Stop();
        }


        mSCShop.Stop();
    }

    //--------------------------------------------
    //shop：TAE再生
    void Disp()
    {
        //Aeのオブジェクトがある場合
        if (mAe[(int)AE.BG] != null) mAe[(int)AE.BG].Disp();

        if (mAe[(int)AE.TOP] != null) mAe[(int)AE.TOP].Disp();

        if (mAe[(int)AE.PAY] != null) mAe[(int)AE.PAY].Disp();
    }

    //--------------------------------------------
    //状態●

    //ショップリスト操作
    //shop：タップイベント　
    void UpdateShop()
    {
        // Main menu taps are ignored while sMainMenuHide is set. ReturnButton goes back to
        // sBeforeScene through END. Any other row supplies its scene and its Parameter as the next
        // step; a GachaButton tap, for example, gives mNextScene Gacha and step 14, END.
        // CCC.NextRoom is reset for every target except StarBadgeShop.
        MainMenu.TEv tev = MainMenu.Tap(true);
        if (tev != null && sMainMenuHide == false)
        {
            if (tev.TouchLayer == "ReturnButton")
            {
                mStep = STEP.END; mUseLoader = tev.UseLoader;
                mNextScene = sBeforeScene;
            }
            //シーン移動
            else
            {
                mNextScene = tev.SceneNext;
                mStep = (STEP)tev.Parameter;
                mUseLoader = tev.UseLoader;
                mSCShop.gameObject.SetActive(false);

                if (mNextScene != "StarBadgeShop")
                {
                    CCC.NextRoom = CCC.ROOM.NONE;
                }
            }
        }
        else if (mAe[(int)AE.TAB02]["TabButton1"].Tap == true
            || mAe[(int)AE.TAB03]["TabButton1"].Tap == true
            || mAe[(int)AE.TAB04]["TabButton1"].Tap == true
            || mAe[(int)AE.TAB05]["TabButton1"].Tap == true)
        {
            // Each tab button is polled on the four strips other than its own. The TAB01 strip is
            // the one drawn while tab 0 is selected, so its TabButton1 is not checked. SetTab
            // ignores a tap on the tab already shown.
            SetTab(0);
            TouchEffect.Se = "Se/sysse0002";
        }
        else if (mAe[(int)AE.TAB01]["TabButton2"].Tap == true
            || mAe[(int)AE.TAB03]["TabButton2"].Tap == true
            || mAe[(int)AE.TAB04]["TabButton2"].Tap == true
            || mAe[(int)AE.TAB05]["TabButton2"].Tap == true)
        {
            SetTab(1);
            TouchEffect.Se = "Se/sysse0002";
        }
        else if (mAe[(int)AE.TAB01]["TabButton3"].Tap == true
            || mAe[(int)AE.TAB02]["TabButton3"].Tap == true
            || mAe[(int)AE.TAB04]["TabButton3"].Tap == true
            || mAe[(int)AE.TAB05]["TabButton3"].Tap == true)
        {
            SetTab(2);
            TouchEffect.Se = "Se/sysse0002";
        }
        else if (mAe[(int)AE.TAB01]["TabButton4"].Tap == true
            || mAe[(int)AE.TAB02]["TabButton4"].Tap == true
            || mAe[(int)AE.TAB03]["TabButton4"].Tap == true
            || mAe[(int)AE.TAB05]["TabButton4"].Tap == true)
        {
            SetTab(3);
            TouchEffect.Se = "Se/sysse0002";
        }
        else if (mAe[(int)AE.TAB01]["TabButton5"].Tap == true
            || mAe[(int)AE.TAB02]["TabButton5"].Tap == true
            || mAe[(int)AE.TAB03]["TabButton5"].Tap == true
            || mAe[(int)AE.TAB04]["TabButton5"].Tap == true)
        {
            SetTab(4);
            TouchEffect.Se = "Se/sysse0002";
        }
        else if (mAe[(int)AE.TOP]["BuyButton"].Tap == true)
        {
            // BuyButton and ArenaButton leave for StarBadgeShop and VRMissionLobby using the
            // loading screen.
            TouchEffect.Se = "Se/sysse0002";
            mNextScene = "StarBadgeShop";
            mStep = STEP.END; mUseLoader = true;
            mSCShop.gameObject.SetActive(false);
        }
        else if (mAe[(int)AE.TOP]["ArenaButton"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";
            mNextScene = "VRMissionLobby";
            mStep = STEP.END; mUseLoader = true;
            mSCShop.gameObject.SetActive(false);
        }
        else if (mAe[(int)AE.LIST]["IconList"].Tap == true)
        {
            // Only products whose cell has loaded and whose row is on screen are tested; product
            // 12 sits in row 12 / 5 = 2 and is checked only when content 2 is displayed. A hit
            // locks grid scrolling while a popup is open, and ClosePOPUP unlocks it.
            for (int i = 0; i < mShopProductList.Count; i++)
            {
                if (mShopIconAeList.ContainsKey(i) == false)
                {
                    continue;
                }
                if (mSCShop.m_ScrollContents[i / 5].IsDisp == true)
                {
                    if (mShopIconAeList[i]["IconBase"].Tap == true)
                    {
                        TouchEffect.Se = "Se/sysse0008";

                        //ツツメ機能を無効にする
                        mSCShop.m_ScrollRect.enabled = false;

                        mSCShop.m_Scrollbar.gameObject.SetActive(false);

                        //選択中にした時のこのツツメに所属しているインデックスを代入
                        mSelectKey = i;

                        //アイコン情報を格納
                        mPopupIcon = mShopIconAeList[mSelectKey];


                        Product _data = mShopProductList[mSelectKey];

                        //アイテムを受け取る際の所持上限監視
                        mHolderMaxReason = CheckProductIsOverMax(_data);

                        //エラーでないのかどうか
                        if (mHolderMaxReason > 0)
                        {
                            SetPopUpWin4();//「売り切れ画面」
                        }
                        else if (CheckProductCanPayPrice(_data) == true)
                        {
                            //支払えるなら
                            //購入画面へ
                            //ウィンドウ１へ行く
                            SetWindow1();//「購入確認画面」
                        }
                        else
                        {
                            //支払えないなら説明だけ出す
                            SetPopUpWin2();//「知らせ画面」
                        }
                    }
                }
            }
        }
    }

    //ウィンドウ１表示中（購入確認）
    //shop：タップイベント　
    void UpdateWindow1()
    {
        if (mAe[(int)AE.WINDOW1]["ReturnBtn"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0003";

            ClosePOPUP();
        }
        else if (mAe[(int)AE.WINDOW1]["BuyBtn"].Tap == true)
        {
            // Buy switches to BUY at once, so this window stops reading taps while the request is
            // queued. When the server confirms, the callback shows the result window.
            Buy(mShopProductList[mSelectKey], () =>
            {
                SetPopUpWin3();
            }
            );
        }
    }

    //ウィンドウ２表示中（購入できない）
    //shop：タップイベント　
    void UpdateWindow2()
    {
        if (mAe[(int)AE.WINDOW2]["ReturnBtn"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0003";

            ClosePOPUP();
        }
        else if (mAe[(int)AE.WINDOW2]["BuyBtn"].Tap == true)
        {
            //購入ボタンが有効な場合
            if (mAe[(int)AE.WINDOW2]["BuyBtn"].Visible == true)
            {
                // Visible on the Buy button, set by SetPopUpWin2 only for badge prices, decides
                // the tap's outcome. For badge prices the pay screen is played and filled and
                // becomes the step, with the product grid's scroll locked. Otherwise only a
                // refusal sound plays.
                TouchEffect.Se = "Se/sysse0002";
                mStep = STEP.PAY;
                mAe[(int)AE.PAY].Play();

                //支払い画面の表示
                StartMakeSCPay();

                //ショップリストのスクロールを無効化
                mSCShop.m_ScrollRect.enabled = false;
                mSCShop.m_Scrollbar.gameObject.SetActive(false);
            }
            else
            {
                TouchEffect.Se = "Se/sysse0004";
            }
        }
    }

    //ウィンドウ３表示中（ガチャ結果表示）
    //shop：タップイベント　
    void UpdateWindow3()
    {
        if (mAe[(int)AE.WINDOW3]["OkBtn"].Tap == true)
        {
            // Products granting more than one entry first play the reveal with mReceiveList, and
            // the popup is hidden meanwhile; single-entry products skip the reveal. Both paths end
            // the same way. If new girls came with the purchase, the scene goes to GetStarGirl,
            // which is told to return to Shop. Otherwise the popup closes and the grid is rebuilt,
            // so counts and remaining limits show the new state.
            if (mShopProductList[mSelectKey].ReceiveNum > 1)
            {
                mStep = STEP.CONTENTS_DISP;

                mAe[(int)AE.TOP]["PopupWin"].Visible = false;
                mUILuckyBag.Open(mReceiveList.ToArray(), () =>
                {
                    if (mGetGirls != null
                        && mGetGirls.Length > 0
                        && mGirlsNew != null
                        && mGirlsNew.Length > 0)
                    {
                        //新メイド発見
                        GetStarGirl.GetGirl = mGetGirls;
                        GetStarGirl.IsNew = mGirlsNew;

                        GetStarGirl.NextScene = "Shop";

                        mStep = STEP.END; mUseLoader = false;
                        mNextScene = "GetStarGirl";
                    }
                    else
                    {
                        //前に戻るボタンの場合

                        ClosePOPUP();

                        BaseLoader.EnableGauge = false;

                        StartMakeSCShop();
                    }
                }
                    );
            }
            else
            {
                TouchEffect.Se = "Se/sysse0002";
                if (mGetGirls != null
                    && mGetGirls.Length > 0
                    && mGirlsNew != null
                    && mGirlsNew.Length > 0)
                {
                    //新メイド発見
                    GetStarGirl.GetGirl = mGetGirls;
                    GetStarGirl.IsNew = mGirlsNew;

                    GetStarGirl.NextScene = "Shop";

                    mStep = STEP.END; mUseLoader = false;
                    mNextScene = "GetStarGirl";
                }
                else
                {
                    //前に戻るボタンの場合

                    ClosePOPUP();

                    BaseLoader.EnableGauge = false;

                    StartMakeSCShop();
                }
            }
        }
    }

    //ウィンドウ４表示中（アイテム所持限界）
    //shop：タップイベント　
    void UpdateWindow4()
    {
        if (mAe[(int)AE.WINDOW4]["OkBtn"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";

            ClosePOPUP();
        }
    }

    //表示中
    //shop：課金アイテム購入待ち
    void UpdateBuy()
    {
        //WebAPIのキューが解消されるのを待つ＝Updateが抜ければ完了
    }

    //支払い画面
    //shop：タップイベント　
    void UpdatePay()
    {
        //メインメニュータッチイベント
        MainMenu.TEv tev = MainMenu.Tap(true);
        // On the pay screen the menu's ReturnButton closes the pay screen instead of leaving the
        // scene. The popup is chosen again by affordability, so after buying enough badges it
        // becomes the confirm window, and the pay scroll view is stopped and hidden. Other menu
        // rows leave the scene as in UpdateShop.
        if (tev != null && sMainMenuHide == false)
        {
            if (tev.TouchLayer == "ReturnButton")
            {
                //支払い画面を停止
                mAe[(int)AE.PAY].Stop();

                Product _data = mShopProductList[mSelectKey];

                //  商品を買えるかどうか
                if (CheckProductCanPayPrice(_data) == true)
                {
                    //支払えるなら購入画面へ    ウィンドウ１へ行く
                    SetWindow1();
                }

                else
                {
                    //支払えないなら説明だけ出す
                    SetPopUpWin2();
                }

                mSCPay.Stop();
                mSCPay.gameObject.SetActive(false);
            }
            //シーン移動
            else
            {
                mNextScene = tev.SceneNext;
                mStep = (STEP)tev.Parameter;
                mUseLoader = tev.UseLoader;

                mSCShop.gameObject.SetActive(false);
            }
        }
        //webで開くボタン
        else if (mAe[(int)AE.PAY]["PayWebBtn1"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";
            Debug.Log("特定商取引法に基づく表示");

            // Both legal-notice buttons park the step at WEBVIEW while the full-screen page is
            // open, and the close callback returns to PAY. Each address comes from OriginData by
            // key.
            mStep = STEP.WEBVIEW;
            string address = OriginData.Url.ServerSwitch("SPECIFIED");
            FullWebView.Open(address, true, () =>
            {
                mStep = STEP.PAY;
            }, "WebView"
            );
        }
        //webで開くボタン
        else if (mAe[(int)AE.PAY]["PayWebBtn2"].Tap == true)
        {
            TouchEffect.Se = "Se/sysse0002";
            Debug.Log("資金決済法に基づく表記");

            mStep = STEP.WEBVIEW;
            string address = OriginData.Url.ServerSwitch("SETTLEMENT");
            FullWebView.Open(address, true, () =>
            {
                mStep = STEP.PAY;
            }, "WebView"//ブラウザの種類
            );
        }
        //決済データ購入
        else if (mSCPay.IsScrolling == false && mAe[(int)AE.PAY]["ScrollArea"].Tap == true)
        {
            // Store purchase: cell i is tested only when scroll content i is displayed, and a tap
            // buys SelvaToIAP.Products[i]. Scrolling is locked, the connecting icon forced on, and
            // the step is set to WAIT_PAY until SelvaToIAP calls OnProcessPurchase or
            // OnPurchaseFailed; each of those releases the icon. The check is skipped while the
            // list scrolls, so a drag does not buy.
            for (int i = 0; i < mPayIconAeList.Count; i++)
            {
                if (mSCPay.m_ScrollContents[i].IsDisp == true)
                {
                    if (mPayIconAeList[i]["PayBtn"].Tap == true)
                    {
                        //コネクティングアイコンを強制表示させる
                        ConnectingIcon.ForcePlay = true;

                        //入力受付の拒否
                        mSCPay.m_ScrollRect.enabled = false;

                        TouchEffect.Se = "Se/sysse0008";
                        Debug.Log("pay");
                        mStep = STEP.WAIT_PAY;
                        SelvaToIAP.Buy(SelvaToIAP.Products[i].ProductID, OnProcessPurchase, OnPurchaseFailed);
                    }
                }
            }
        }
    }

    void SetTab(int _tab)
    {
        // Rebuilds only when the tab changes. It swaps the strip drawn in LIST's Tab layer for the
        // chosen tab's player, TAB01 plus the index, and rebuilds the grid from that tab. Callers
        // that must rebuild the same index set mNowTab to -1 first.
        if (mNowTab != _tab)
        {
            mNowTab = _tab;

            mAe[(int)AE.LIST]["Tab"] = new Garrimex.AeLayerAe(mAe[(int)AE.TAB01 + mNowTab]);

            //ローディングゲージを表示しない
            BaseLoader.EnableGauge = false;

            StartMakeSCShop();
        }
    }

    //ウィンドウ１状態
    void SetWindow1()
    {
        Product _data = mShopProductList[mSelectKey];

        Garrimex.AePlayer _ae = mAe[(int)AE.WINDOW1];

        int nowStarNum = GetPayItemHaveNum(_data.PayType, _data.PayID);
        // Shows the balance before and after paying: holding 120 of the pay item against a price
        // of 50 shows 120 and 70. The held amount comes from GetPayItemHaveNum, which for STAR is
        // the combined badge total.
        int resultStarNum = nowStarNum - _data.PayPrice;

        mAe[(int)AE.TOP]["PopupWin"].Visible = true;
        mAe[(int)AE.TOP]["PopupWin"] = new Garrimex.AeLayerAe(_ae);

        // The popup reuses the selected cell's icon layer: ItemIcon for ordinary icons, or
        // GirlsHex when SetUpShopCell set up a hex icon. PopupWin is made visible and pointed at
        // this window's player so that TOP draws it.
        if (mPopupIcon["ItemIcon"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["ItemIcon"];
        }
        else if (mPopupIcon["GirlsHex"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["GirlsHex"];
        }

        _ae["PopupTitle"].String = OriginData.SysTexts["SHOP_POPUP_NAME_A"];
        _ae["ItemName"].String = _data.Name;
        _ae["ItemInfo"].String = _data.Text;

        //Atlas.CreateAsyncなのでhttpレスポンス完了直後のコンテンツにはTAEが記載されているが
        //画像アトラスがなく画像がすこしずれる
        _ae["StarIcon"].Visible = false;

        // The pay icon stays hidden until its atlas loads; then the layer is replaced by the
        // atlas's first sprite.
        Loader.Atlas.CreateAsync(this.GetPayIconPath(_data.PayType, _data.PayID), (atlas) =>
        {
            _ae["StarIcon"] = atlas[0];
        });

        _ae["Starbadge"].String = GetPayItemName(_data.PayType, _data.PayID);
        _ae["StarNumber"].String = "×" + _data.PayPrice;
        _ae["Possession"].String = OriginData.SysTexts["SHOP_POSSESSION_TEXT"];
        _ae["StarNow"].String = nowStarNum.ToString();
        _ae["StarRresult"].String = resultStarNum.ToString();

        // With a display count, the digits are drawn from the shop atlas over the same 4 number
        // layers that SetItemNumMark scans; otherwise those layers are switched off.
        // SetItemNumMark then shows the mark beside the highest visible digit.
        if (_data.DispCount > 0)
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", mAtlasShop, "ShopNumS", 4, _data.DispCount);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }
        else
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", 4, false);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }

        mStep = STEP.WINDOW1;
    }

    //ウィンドウ２状態
    void SetPopUpWin2()
    {
        Product _data = mShopProductList[mSelectKey];

        Garrimex.AePlayer _ae = mAe[(int)AE.WINDOW2];


        mAe[(int)AE.TOP]["PopupWin"].Visible = true;
        mAe[(int)AE.TOP]["PopupWin"] = new Garrimex.AeLayerAe(_ae);
        if (mPopupIcon["ItemIcon"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["ItemIcon"];
        }
        else if (mPopupIcon["GirlsHex"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["GirlsHex"];
        }

        _ae["PopupTitle"].String = OriginData.SysTexts["SHOP_POPUP_NAME_A"];

        _ae["ItemName"].String = _data.Name;
        _ae["ItemInfo"].String = _data.Text;

        //Atlas.CreateAsyncなのでhttpレスポンス完了直後のコンテンツにはTAEが記載されているが
        //画像アトラスがなく画像がすこしずれる
        _ae["StarIcon"].Visible = false;

        Loader.Atlas.CreateAsync(this.GetPayIconPath(_data.PayType, _data.PayID), (atlas) =>
        {
            _ae["StarIcon"] = atlas[0];
        });

        _ae["Starbadge"].String = GetPayItemName(_data.PayType, _data.PayID);
        _ae["StarNumber"].String = "×" + _data.PayPrice;
        _ae["Possession"].String = OriginData.SysTexts["SHOP_POSSESSION_TEXT"];
        _ae["StarNowNum"].String = GetPayItemHaveNum(_data.PayType, _data.PayID).ToString();
        // The attention line puts the pay item's name into the SHOP_ATTENTION text.
        _ae["Attention"].String = string.Format(OriginData.SysTexts["SHOP_ATTENTION"],
            GetPayItemName(_data.PayType, _data.PayID)
        );

        if (_data.DispCount > 0)
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", mAtlasShop, "ShopNumS", 4, _data.DispCount);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }
        else
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", 4, false);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }

        // スターバッジ払いの商品だったら、購入ボタンの有効化
        if (mShopProductList[mSelectKey].PayType == PAY_TYPE.STAR
            || mShopProductList[mSelectKey].PayType == PAY_TYPE.STAR_BUY)
        {
            _ae["BuyBtn"].Visible = true;
            _ae["BuyBtnFont"] = mAtlasShop["ShopBtnFont1_1"];
            _ae["BuyBtn1L"] = mAtlasShop["ShopBtn1_1"];
            _ae["BuyBtn1R"] = mAtlasShop["ShopBtn1_1"];
            _ae["BuyBtn1C"] = mAtlasShop["ShopBtn1_2"];
        }
        else
        {
            _ae["BuyBtn"].Visible = false;
            _ae["BuyBtnFont"] = new AeLayerMono(mAtlasShop["ShopBtnFont1_1"]);
            _ae["BuyBtn1L"] = new AeLayerMono(mAtlasShop["ShopBtn1_1"]);
            _ae["BuyBtn1R"] = new AeLayerMono(mAtlasShop["ShopBtn1_1"]);
            _ae["BuyBtn1C"] = new AeLayerMono(mAtlasShop["ShopBtn1_2"]);
        }

        mStep = STEP.WINDOW2;
    }

    //ウィンドウ３状態
    void SetPopUpWin3()
    {
        // Result window shown after Buy succeeds. The header counts are refreshed from UserData,
        // which SetServerData_Buy has already updated.
        TouchEffect.Se = "Se/sysse0029";

        Product _data = mShopProductList[mSelectKey];

        Garrimex.AePlayer _ae = mAe[(int)AE.WINDOW3];

        mAe[(int)AE.TOP]["StarNum"].String = UserData.Root.StarBatch.ToString();

        mAe[(int)AE.TOP]["StarPayNum"].String = UserData.Root.StarBatchBuy.ToString();
        mAe[(int)AE.TOP]["ArenaNum"].String = UserData.Items["VRBADGE"].DispCount.ToString();
        mAe[(int)AE.TOP]["PopupWin"].Visible = true;
        mAe[(int)AE.TOP]["PopupWin"] = new Garrimex.AeLayerAe(_ae);

        if (mPopupIcon["ItemIcon"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["ItemIcon"];
        }
        else if (mPopupIcon["GirlsHex"].Visible == true)
        {
            _ae["ItemIcon"] = mPopupIcon["GirlsHex"];
        }

        _ae["PopupTitle"].String = OriginData.SysTexts["SHOP_POPUP_NAME_B"];

        _ae["ItemName"].String = _data.Name;

        //Atlas.CreateAsyncなのでhttpレスポンス完了直後のコンテンツにはTAEが記載されているが
        //画像アトラスがなく画像がすこしずれる
        _ae["StarIcon"].Visible = false;

        Loader.Atlas.CreateAsync(this.GetPayIconPath(_data.PayType, _data.PayID), (atlas) =>
        {
            _ae["StarIcon"] = atlas[0];
        });

        _ae["Starbadge"].String = GetPayItemName(_data.PayType, _data.PayID);

        _ae["StarNumber"].String = "×" + _data.PayPrice;

        _ae["Possession"].String = OriginData.SysTexts["SHOP_POSSESSION_TEXT"];
        // The price has already been taken by now, so the before value is rebuilt as held amount
        // plus price. With 70 left after paying 50, it shows 120 and 70, the same figures window 1
        // showed.
        _ae["StarNow"].String = (GetPayItemHaveNum(_data.PayType, _data.PayID) + _data.PayPrice).ToString();
        _ae["StarRresult"].String = GetPayItemHaveNum(_data.PayType, _data.PayID).ToString();

        if (_data.DispCount > 0)
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", mAtlasShop, "ShopNumS", 4, _data.DispCount);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }
        else
        {
            AeNumberUtils.SetAeNumber(_ae, "ItemNumS", 4, false);
            SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
        }

        mStep = STEP.WINDOW3;
    }

    //ウィンドウ４状態
    void SetPopUpWin4()
    {
        mAe[(int)AE.TOP]["PopupWin"].Visible = true;
        mAe[(int)AE.TOP]["PopupWin"] = new Garrimex.AeLayerAe(mAe[(int)AE.WINDOW4]);

        mAe[(int)AE.WINDOW4]["PopupTitle"].String = OriginData.SysTexts["SHOP_POPUP_NAME_C"];
        // mHolderMaxReason is at least 1 here, so the key comes from positions 1 to 5 of
        // mHolderMaxMsg: the general announce text, then girls, GGEAR, materials and arms.
        mAe[(int)AE.WINDOW4]["Announce"].String = OriginData.SysTexts[mHolderMaxMsg[mHolderMaxReason]];

        mStep = STEP.WINDOW4;
    }

    //枚数マーク表示
    void SetItemNumMark(Garrimex.AePlayer _ae, string _layerMarkName, string _layerNumName, int _dig)
    {
        // For _dig 4 the suffixes are 1, 10, 100 and 1000. Every mark layer is hidden first, and
        // cache holds the number and mark names in pairs, so pair j sits at positions 2j and 2j+1.
        // Walking down from the largest place, the first visible number layer gets its mark: with
        // ItemNumS1000 and ItemNumS100 hidden and ItemNumS10 visible, only ItemNumSMark10 is
        // shown. With no visible number layer, all marks stay hidden.
        List<string> cache = new List<string>();

        for (int i = 0; i < _dig; i++)
        {
            string suf = "1";
            for (int j = 0; j < i; j++)
            {
                suf += "0";
            }
            _ae[_layerMarkName + suf].Visible = false;

            cache.Add(_layerNumName + suf);
            cache.Add(_layerMarkName + suf);
        }

        for (int j = (_dig - 1); j >= 0; j--)
        {
            if (_ae[cache[j * 2]].Visible == true)
            {
                _ae[cache[j * 2 + 1]].Visible = true;
                break;
            };
        }
    }


    //ウィンドウを閉じたとき
    void ClosePOPUP()
    {
        //ツツメ機能を有効にする
        mSCShop.m_ScrollRect.enabled = true;

        // Undoes what a cell tap did: grid scrolling and the scrollbar come back, the popup is
        // hidden, and the step returns to SHOP.
        mSCShop.m_Scrollbar.gameObject.SetActive(true);

        mAe[(int)AE.TOP]["PopupWin"].Visible = false;

        mStep = STEP.SHOP;
    }

    void StartMakeSCShop()
    {
        //ツツメ管理オブジェクトは再表示
        mSCShop.gameObject.SetActive(true);

        //一度描画を停止（サルベージ）
        mSCShop.Stop();

        //配置されているオブジェクトを削除する
        mSCShop.DeleteAllContent();

        //右端の位置に変更する
        mSCShop.m_Scrollbar.value = 1.0f;

        //ツツメ描画
        CreateList(mNowTab);

        //ウィンドウ表示するまで表示アイコンのツツメのインデックスを0にリセット
        mSelectKey = 0;

        //ツツメのページの登録数(ツツメに表示する画像の数)
        mShopIconAeList.Clear();
        // Incrementing here, before MakeSCShop captures the value, lets callbacks from the
        // previous build see they are stale and delete their players instead of adding them to the
        // cleared map. An empty tab leaves the grid empty.
        mShopListGen++;

        //商品リストに登録されている数が0以上だったら
        if (mShopProductList.Count > 0)
        {
            //《ツツメのページを作る》
            MakeSCShop(0, mShopProductList.Count);
        }
    }

    void StartMakeSCPay()
    {
        //ツツメ管理オブジェクトは再表示
        mSCPay.gameObject.SetActive(true);

        //一度描画を停止（サルベージ）
        mSCPay.Stop();

        //配置されているオブジェクトを削除する
        mSCPay.DeleteAllContent();

        //右端の位置に変更する
        mSCPay.m_Scrollbar.value = 1.0f;

        //ウィンドウ表示するまで表示アイコンのツツメのインデックスを0にリセット
        mPayIconAeList.Clear();

        // Same reset for the pay list, then one cell per store product; with no products the list
        // stays empty.
        if (SelvaToIAP.Products.Count > 0)
        {
            MakeSCPay(0, SelvaToIAP.Products.Count);
        }
    }

    //ツツメ増やす(ページ増やす？)
    // 1ページにショップの商品をの数　１行\セル数に5
    void MakeSCShop(int _index, int _max)
    {
        //内容変更
        Product _data = mShopProductList[_index];
        // Creates the cell for product _index and recurses up to _max, so every load starts within
        // one call. The generation is captured now so each callback can tell whether the grid was
        // rebuilt since. The locals ae, iconItem and iconPay are shared by this call's three
        // callbacks, which may finish in any order.
        int _gen = mShopListGen;

        Garrimex.AePlayer ae = null;
        Garrimex.Atlas iconItem = null;
        Garrimex.Atlas iconPay = null;

        //ライン
        if (_index % 5 == 0)
            //このツツメの内容が５番目のセルだったら
            //新しいスクロールコンテンツに５つセルを追加し、
            //スクロールコンテンツをScrollViewのツツメに加える
        {
            // Every fifth product (0, 5, 10 and so on) starts a row. Its scroll content is added
            // at once, which keeps row k at content k. The ShopIconLine player of the row also
            // serves as the cell of its first product.
            ScrollContent sc = mSCShop.AddContent(304, null);

            Loader.AePlayer.CreateAsync("Ae/ShopIconLine", "Atlas/Shop", (ae_line) =>
            {
                if (_gen != mShopListGen)
                {
                    ae_line.Delete();
                    return;
                }
                ae = ae_line;
                sc.m_Ae = ae;

                //アイコン配列に新しいツツメページに追加したアイコンを登録
                mShopIconAeList.Add(_index, ae);

                SetUpShopCell(ae, iconItem, iconPay, _data);

                //ツツメの１ページを表示した時、aeの５つのセルに
                //mShopIconAeList配置しているAeを表示させるための処理
                for (int i = _index + 1; i < _index + 5; i++)
                {
                    // Cells of this row that loaded before the row are attached here; cells that
                    // load later attach themselves. For the row at index 5, products 6 to 9 go to
                    // ShopIcon2 to ShopIcon5.
                    if (mShopIconAeList.ContainsKey(i) == true)
                    {
                        sc.m_Ae["ShopIcon" + (i % 5 + 1)] = new Garrimex.AeLayerAe(mShopIconAeList[i]);
                    }
                }
            });

            Loader.Atlas.CreateAsync(_data.IconPath, (iconItem_) =>
            {
                iconItem = iconItem_;

                // All three callbacks call SetUpShopCell, which does nothing until the player and
                // both atlases are present, so the load that finishes last fills the cell. A stale
                // row never assigns ae, so its icon callbacks do nothing.
                SetUpShopCell(ae, iconItem, iconPay, _data);
            },
            true);

            Loader.Atlas.CreateAsync(GetPayIconPath(_data.PayType, _data.PayID), (iconPay_) =>
            {
                iconPay = iconPay_;

                SetUpShopCell(ae, iconItem, iconPay, _data);
            },
            true);

        }


        //セル
        else
        {
            Loader.AePlayer.CreateAsync("Ae/ShopIcon", "Atlas/Shop", (_ae) =>
            {
                if (_gen != mShopListGen)
                {
                    _ae.Delete();
                    return;
                }
                ae = _ae;
                // A cell attaches to its row content only if the row player already exists;
                // otherwise the row callback attaches it later. Product 7 goes to content 1, layer
                // ShopIcon3.
                if (_index / 5 < mSCShop.m_ScrollContents.Count && mSCShop.m_ScrollContents[_index / 5].m_Ae != null)
                {
                    mSCShop.m_ScrollContents[_index / 5].m_Ae["ShopIcon" + (_index % 5 + 1)] = new Garrimex.AeLayerAe(ae);
                }

                //アイコン配列に新しいツツメページに追加したアイコンを登録
                mShopIconAeList.Add(_index, ae);

                SetUpShopCell(ae, iconItem, iconPay, _data);
            });

            Loader.Atlas.CreateAsync(_data.IconPath, (iconItem_) =>
            {
                iconItem = iconItem_;

                SetUpShopCell(ae, iconItem, iconPay, _data);
            },
            true);

            Loader.Atlas.CreateAsync(GetPayIconPath(_data.PayType, _data.PayID), (iconPay_) =>
            {
                iconPay = iconPay_;

                SetUpShopCell(ae, iconItem, iconPay, _data);
            },
            true);
        }

        //ツツメ１ページの作る数未満だったら

        if (_index + 1 < _max)
        {
            //再起的に一つページを追加（ツツメ１ページ増やしてセル自体のアイコンを増やす）
            MakeSCShop(_index + 1, _max);
        }
    }

    void SetUpShopCell(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, Garrimex.Atlas _payIcon, Product _product)
    {
        // Runs only once the player, the product icon atlas and the pay icon atlas are all loaded;
        // earlier calls fall through.
        if (_ae != null && _atlas != null && _payIcon != null)
        {
            // Limited products show remaining and limit through SHOP_REMAININGTIME_COUNT, for
            // example 2 of 5. CountLimit 0 shows nothing.
            if (_product.CountLimit > 0)
            {
                _ae["QuantityLimit"].String = string.Format(OriginData.SysTexts["SHOP_REMAININGTIME_COUNT"], _product.CountRemaining, _product.CountLimit);
            }
            else
            {
                _ae["QuantityLimit"].String = string.Empty;
            }

            if (_product.TimeLimitDisp == true)
            {
                // The time left is shown in its largest unit. 1 day 3 hours shows 1 day, 5 hours
                // 20 minutes shows 5 hours, and 40 minutes shows 40 minutes. Days, Hours and
                // Minutes are TimeSpan components, not totals.
                TimeSpan span = _product.TimeLimit - mServerTime;
                if (span.Days > 0)
                {
                    _ae["TimeLimit"].String = string.Format(OriginData.SysTexts["SHOP_REMAININGTIME_DAY"], span.Days);
                }
                else if (span.Hours > 0)
                {
                    _ae["TimeLimit"].String = string.Format(OriginData.SysTexts["SHOP_REMAININGTIME_HOUR"], span.Hours);
                }
                else
                {
                    _ae["TimeLimit"].String = string.Format(OriginData.SysTexts["SHOP_REMAININGTIME_MINUTE"], span.Minutes);
                }
            }
            else
            {
                _ae["TimeLimit"].String = string.Empty;
            }

            _ae["StarIcon"] = _payIcon[0];

            //商品データが格納されているリストの消費タイプのインデックス
            int nowPayItemNum = GetPayItemHaveNum(_product.PayType, _product.PayID);

            _ae["StarNum"].String = _product.PayPrice.ToString();//必要アイテム数(ショップ)
            _ae["PossessionNumOK"].String = nowPayItemNum.ToString();//プレイヤーが消費アイテムを所持している数(ショップ)
            // The held amount is white when it covers the price and red when it falls short;
            // holding 30 against a price of 50 is red.
            _ae["PossessionNumOK"].Color = nowPayItemNum >= _product.PayPrice ? Color.white : Color.red; // 赤点灯

            // PayMark appears only on prices paid in purchased badges.
            _ae["PayMark"].Visible = (_product.PayType == PAY_TYPE.STAR_BUY);

            if (_product.DispCount > 0)
            {
                AeNumberUtils.SetAeNumber(_ae, "ItemNumS", mAtlasShop, "ShopNumS", 4, _product.DispCount);
                SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
            }
            else
            {
                AeNumberUtils.SetAeNumber(_ae, "ItemNumS", 4, false);
                SetItemNumMark(_ae, "ItemNumSMark", "ItemNumS", 4);
            }

            //アイコン画像がHEXならtrue
            if (_product.IconPath.IndexOf("/GirlsHex/") >= 0)
            {
                _ae["ItemIcon"] = new Garrimex.AeLayer();
                _ae["ItemIcon"].Visible = false;
                _ae["GirlsHex"] = _atlas[0];
                _ae["GirlsHex"].Visible = true;
            }
            //↑以外ならfalse
            else
            {
                _ae["ItemIcon"] = _atlas[0];
                _ae["ItemIcon"].Visible = true;
                _ae["GirlsHex"] = new Garrimex.AeLayer();
                _ae["GirlsHex"].Visible = false;
            }

            _ae.Play();
        }
    }

    void MakeSCPay(int _index, int _max)
    {
        // Adds one scroll content per product synchronously, so content i belongs to product i.
        // When the cell player loads, it gets the name and price strings from the store data and
        // the recommend tag is cleared. An item icon is loaded only when its atlas asset exists.
        ScrollContent sc = mSCPay.AddContent(176, null);

        Loader.AePlayer.CreateAsync("Ae/PayCell", "Atlas/Pay", (_ae) =>
        {
            sc.m_Ae = _ae;

            mPayIconAeList.Add(_ae);

            SelvaToIAP.ProductData product = SelvaToIAP.Products[_index];

            _ae["ProductNumber"].String = product.Name;
            _ae["PaymentNumber"].String = product.Price;
            _ae.Play();

            _ae["RecommendTag"].Visible = false;
            _ae["RecommendText"].String = string.Empty;

            //アイコンが存在すれば表示
            if (PathUtils.CheckExistAsset(Loader.Atlas.DATA_ASSET, "Atlas/ItemIcon/" + product.Icon))
            {
                Loader.Atlas.CreateAsync("Atlas/ItemIcon/" + product.Icon, (atlas) =>
                {
                    _ae["ItemIcon"] = atlas[0];
                });
            }
        });

        if (_index + 1 < _max)
        {
            MakeSCPay(_index + 1, _max);
        }
    }

    //リストの項目を作る
    void CreateList(int _tab)
    {
        // Keeps only enabled products, so list indices differ from Tab.Product indices when some
        // are disabled. With products 0 and 2 enabled, product 2 becomes index 1.
        mShopProductList.Clear();
        for (int i = 0; i < mTabs[_tab].Product.Length; i++)
        {
            if (mTabs[_tab].Product[i].Enable)
            {
                mShopProductList.Add(mTabs[_tab].Product[i]);
            }
        }
    }

    //アイテムを買う
    void Buy(Product _product, System.Action _cb = null)
    {
        // Switching to BUY first takes the popup out of WINDOW1, so its button is not read again
        // while the request is queued.
        mStep = STEP.BUY;

        // スターバッジでの購入
        if (_product.PayType == PAY_TYPE.STAR || _product.PayType == PAY_TYPE.STAR_BUY)
        {
            // Badge purchases push the spend event twice, once tagged Shop and once ItemShop.
            // Other pay types push only the ItemShop event.
            TrackEvent.Open("af_spent_credits");
            TrackEvent.Add("af_content_id", "Shop");
            TrackEvent.Add("af_content_type", _product.ID);
            TrackEvent.Add("af_price", _product.PayPrice.ToString());
            TrackEvent.Push();
        }

        // どんなときも
        TrackEvent.Open("af_spent_credits");
        TrackEvent.Add("af_content_id", "ItemShop");
        TrackEvent.Add("af_content_type", _product.ID);
        TrackEvent.Add("af_price", _product.PayPrice.ToString());
        TrackEvent.Push();


        BaseAPI.AddQueue(() =>
        {
            WebAPI.Shop.buy(_product.ID,
                () =>
                {
                    //景品リスト取得
                    GetReceiveList();

                    // 成功
                    List<HoldGirl> newGirlList = SetServerData_Buy();
                    _product.CountRemaining = BaseAPI.getInt(BaseAPI.DATA.COUNT_REM);

                    //ガチャキャラクター演出用
                    mGetGirls = newGirlList.ToArray();

                    mGirlsNew = new bool[newGirlList.Count];
                    for (int i = 0; i < mGirlsNew.Length; ++i)
                    {
                        // A granted girl counts as new when her book flag ANDed with 2 is zero.
                        mGirlsNew[i] = ((UserData.ULog.GirlsBook[newGirlList[i].GID].Flag & 2) == 0);
                    }

                    if (_cb != null)
                    {
                        _cb();
                    }
                },
                null
            );

        });

        //購入イベント経験値獲得
        UserData.Root.ExpUp.ServerRead();

    }

    //「タブ」「商品項目」データ更新
    void GetShopData()
    {
        // Queues the list request. The callback builds mTabs with TAB_NUM entries from the TAB1 to
        // TAB5 data. A tab is enabled only when its data exists, ENABLE is 1 and it has at least
        // one product, and its products are parsed by position. LOAD waits for BaseAPI to go idle,
        // so Init sees the finished mTabs.
        BaseAPI.AddQueue(() =>
        {
            WebAPI.Shop.get_shop_list(() =>
            {
                mTabs = new Tab[TAB_NUM];
                LitJson.JsonData[] serverTab = new LitJson.JsonData[TAB_NUM];
                serverTab[0] = BaseAPI.getData(BaseAPI.DATA.TAB1);
                serverTab[1] = BaseAPI.getData(BaseAPI.DATA.TAB2);
                serverTab[2] = BaseAPI.getData(BaseAPI.DATA.TAB3);
                serverTab[3] = BaseAPI.getData(BaseAPI.DATA.TAB4);
                serverTab[4] = BaseAPI.getData(BaseAPI.DATA.TAB5);

                for (int i = 0; i < TAB_NUM; ++i)
                {
                    mTabs[i] = new Tab();

                    if (serverTab[i] != null)
                    {
                        mTabs[i].Enable = BaseAPI.getInt(serverTab[i], BaseAPI.DATA.ENABLE) == 1;
                        mTabs[i].Name = BaseAPI.getString(serverTab[i], BaseAPI.DATA.NAME);
                        mTabs[i].ProductNum = BaseAPI.getInt(serverTab[i], BaseAPI.DATA.ITEM_NUM);

                        if (mTabs[i].ProductNum > 0)
                        {
                            mTabs[i].Product = new Product[mTabs[i].ProductNum];
                            LitJson.JsonData product = BaseAPI.getData(serverTab[i], BaseAPI.DATA.ITEM);
                            for (int j = 0; j < mTabs[i].ProductNum; ++j)
                            {
                                mTabs[i].Product[j] = SetServerData_Product(product, j);
                            }
                        }
                        else
                        {
                            mTabs[i].Product = null;

                            mTabs[i].Enable = false;
                        }
                    }
                    else
                    {
                        mTabs[i].Enable = false;
                    }
                }

                // The server time anchors the countdowns; without it, local time is used.
                string strServerTime = BaseAPI.getString(BaseAPI.DATA.SERVER_AT);
                if (string.IsNullOrEmpty(strServerTime) == false)
                {
                    mServerTime = Dalrenex.Utility.ToDateTime(strServerTime);
                }
                else
                {
                    mServerTime = System.DateTime.Now;
                }
            }, null);
        });
    }

    //支払いアイテムのIDからアイコンのパスを作る
    string GetPayIconPath(PAY_TYPE _type, string _id)
    {
        // Maps a pay type to its icon atlas path. The badge and credit types ignore _id, and an
        // unlisted value returns null.
        if (_type == PAY_TYPE.STAR)
        {
            return OriginData.StarBadgeItemIconPath();
        }
        else if (_type == PAY_TYPE.STAR_BUY)
        {
            return OriginData.StarBadgeBuyItemIconPath();
        }
        else if (_type == PAY_TYPE.ITEM)
        {
            return OriginData.ItemToIconPath(_id);
        }
        else if (_type == PAY_TYPE.MATERIAL)
        {
            return OriginData.MaterialToIconPath(_id);
        }
        else if (_type == PAY_TYPE.CREDIT)
        {
            return OriginData.CreditIconPath();
        }
        else if (_type == PAY_TYPE.RESOURCE)
        {
            return OriginData.ResourceIconPath(_id);
        }
        else if (_type == PAY_TYPE.FOOD)
        {
            return OriginData.FoodsToPath(_id);
        }

        return null;
    }


    //支払いアイテムの所持数
    int GetPayItemHaveNum(PAY_TYPE _type, string _id)
    {
        // Held amount of the pay item, read from UserData. STAR uses the combined badge total and
        // STAR_BUY only the purchased badges. Items and foods use DispCount. A material not held
        // counts as 0, and an unlisted type gives 0.
        if (_type == PAY_TYPE.STAR)
        {
            //スターバッジの所持数を返す
            return UserData.Root.StarBatchSum;
        }
        else if (_type == PAY_TYPE.STAR_BUY)
        {
            //購入で買ったスターバッジの所持数を返す
            return UserData.Root.StarBatchBuy;
        }
        else if (_type == PAY_TYPE.ITEM)
        {
            return UserData.Items[_id].DispCount;
        }
        else if (_type == PAY_TYPE.MATERIAL)
        {
            HoldMaterial _material = UserData.Materials.FindSameMaterial(_id);
            if (_material != null)
            {
                return _material.Count;
            }
            return 0;
        }
        else if (_type == PAY_TYPE.CREDIT)
        {
            return UserData.Root.Credit;
        }
        else if (_type == PAY_TYPE.RESOURCE)
        {
            return UserData.Resource[_id].Now;
        }
        else if (_type == PAY_TYPE.FOOD)
        {
            return UserData.Foods[_id].DispCount;
        }

        return 0;
    }

    //支払をアイテムの名称
    string GetPayItemName(PAY_TYPE _type, string _id)
    {
        // Both badge types and items take the name from the item master by _id. Credit and
        // resources use system texts, resources through a label lookup.
        if (_type == PAY_TYPE.STAR)
        {
            return OriginData.Items[_id].Name;
        }
        else if (_type == PAY_TYPE.STAR_BUY)
        {
            return OriginData.Items[_id].Name;
        }
        else if (_type == PAY_TYPE.ITEM)
        {
            return OriginData.Items[_id].Name;
        }
        else if (_type == PAY_TYPE.MATERIAL)
        {
            return OriginData.Materials[_id].Name;
        }
        else if (_type == PAY_TYPE.CREDIT)
        {
            return OriginData.SysTexts["CREDIT"];
        }
        else if (_type == PAY_TYPE.RESOURCE)
        {
            return OriginData.SysTexts[OriginData.ResourceIDToLabel[_id]];
        }
        else if (_type == PAY_TYPE.FOOD)
        {
            return OriginData.Foods[_id].Name;
        }

        return null;
    }

    //支払いアイテムのIDが存在するかどうかのチェック処理
    static bool CheckPayID(PAY_TYPE _type, string _id)
    {
        // Used while parsing to disable products whose pay ID is unknown. STAR, STAR_BUY and
        // CREDIT need no ID. Resources are checked against the player's resource table and the
        // rest against master lists. Unlisted types return false.
        if (_type == PAY_TYPE.STAR)
        {
            //スターバッジに関してはIDが不要のため常にtrue。
            return true;
        }
        else if (_type == PAY_TYPE.STAR_BUY)
        {
            return true;
        }
        else if (_type == PAY_TYPE.ITEM)
        {
            return OriginData.Items.List.ContainsKey(_id);
        }
        else if (_type == PAY_TYPE.MATERIAL)
        {
            return OriginData.Materials.List.ContainsKey(_id);
        }
        else if (_type == PAY_TYPE.CREDIT)
        {
            return true;
        }
        else if (_type == PAY_TYPE.RESOURCE)
        {
            return UserData.Resource.ContainsKey(_id);
        }
        else if (_type == PAY_TYPE.FOOD)
        {
            return OriginData.Foods.List.ContainsKey(_id);
        }

        return false;
    }

    //受け取りアイテムのIDが存在するかどうかのチェック処理
    static bool CheckReceiveID(RECEIVE_TYPE _type, string _id)
    {
        // The same check for granted entries. RESOURCE and INSTANT IDs are looked up in the item
        // master list, and CREDIT needs none.
        if (_type == RECEIVE_TYPE.GIRL)
        {
            return OriginData.Girls.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.GGEAR)
        {
            return OriginData.Robots.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.ITEM)
        {
            return OriginData.Items.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.MATERIAL)
        {
            return OriginData.Materials.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.FOOD)
        {
            return OriginData.Foods.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.WEAPON)
        {
            return OriginData.Arms.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.CREDIT)
        {
            return true;
        }
        else if (_type == RECEIVE_TYPE.RESOURCE)
        {
            return OriginData.Items.List.ContainsKey(_id);
        }
        else if (_type == RECEIVE_TYPE.INSTANT)
        {
            return OriginData.Items.List.ContainsKey(_id);
        }
        return false;
    }

    //受け取るアイテムの所持上限監視
    public static int CheckProductIsOverMax(Product _product)
    {
        //受け取り内容が無い場合
        if (_product.Receive == null)
        {
            //受け取るアイテムが存在しないエラー
            return 1;
        }

        //商品の購入回数を数えているのかどうか
        if (_product.CountLimit > 0)
        {
            //限界購入回数判定
            if (_product.CountRemaining <= 0)
            {
                // Only limited products are checked here: CountLimit 5 with CountRemaining 0
                // returns 1.
                return 1;
            }
        }



        // Returns 0 when the product can be received; otherwise it returns the reason code
        // SetPopUpWin4 shows. 1 means nothing to receive, the count is used up, or an opened
        // facility is at its ceiling. 2, 3, 4 and 5 mean girls, GGEAR, materials or arms report
        // IsMaxOver. The first failing entry decides the code. Items, foods and credit never
        // block, and resource entries are not checked.
        for (int i = 0; i < _product.ReceiveNum; i++)
        {
            //領域のタイプが即時開放だったら
            if (_product.Receive[i].Type == RECEIVE_TYPE.INSTANT)
            {
                //領域の上限判定

                //領域コードが修理ドック
                if (_product.Receive[i].ID == "DOPEN_REPAIR")
                {
                    //修理ドック上限数チェック
                    if (UserData.Root.RepairDockMax >= 4)
                    {
                        // Facility openings are refused at their ceilings: repair docks and
                        // observatories at 4 or more, and hangar, armory, lobby and warehouse
                        // capacity at 500 or more.
                        return 1;
                    }
                }

                //領域コードが天文台
                else if (_product.Receive[i].ID == "DOPEN_OBSERVE")
                {
                    //天文台上限数チェック
                    if (UserData.Root.ObservatoryMax >= 4)
                    {
                        return 1;
                    }
                }

                //GGEARの上限
                else if (_product.Receive[i].ID == "DOPEN_HANGAR")
                {
                    if (UserData.Root.RobotHolderMax >= 500)
                    {
                        return 1;
                    }
                }

                //武器の上限数
                else if (_product.Receive[i].ID == "DOPEN_ARMS")
                {
                    if (UserData.Root.ArmsHolderMax >= 500)
                    {
                        return 1;
                    }
                }

                //スターロビー上限数
                else if (_product.Receive[i].ID == "DOPEN_ROBBY")
                {
                    if (UserData.Root.PilotHolderMax >= 500)
                    {
                        return 1;
                    }
                }

                //倉庫上限数
                else if (_product.Receive[i].ID == "DOPEN_MATERIAL")
                {
                    if (UserData.Root.MaterialHolderMax >= 500)
                    {
                        return 1;
                    }
                }
            }

            //領域のタイプが即時開放以外だったら
            else
            {
                //メイド上限数
                if (_product.Receive[i].Type == RECEIVE_TYPE.GIRL)
                {
                    if (UserData.Girls.IsMaxOver == true)
                    {
                        //メイドの持ち数が一定以上になっていたら
                        return 2;
                    }
                }

                //GGEAR上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.GGEAR)
                {
                    if (UserData.Robots.IsMaxOver == true)
                    {
                        return 3;
                    }
                }

                //アイテム上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.ITEM)
                {
                    continue;
                }

                //素材上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.MATERIAL)
                {
                    if (UserData.Materials.IsMaxOver == true)
                    {
                        return 4;
                    }
                }

                //食材上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.FOOD)
                {
                    continue;
                }

                //武器上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.WEAPON)
                {
                    if (UserData.Arms.IsMaxOver == true)
                    {
                        return 5;
                    }
                }

                //通貨上限数
                else if (_product.Receive[i].Type == RECEIVE_TYPE.CREDIT)
                {
                    continue;
                }
            }
        }



        //上の上限に引っかからなかった場合
        return 0;
    }

    /// <summary>
    /// Affordability by pay type; items and foods compare Count here. Example: a combined badge
    /// total of 50 against a price of 50 can pay, and 49 cannot. A material not held, or an
    /// unlisted type, cannot pay.
    /// </summary>
    bool CheckProductCanPayPrice(Product _data)
    {
        if (_data.PayType == PAY_TYPE.STAR)
        {
            return (UserData.Root.StarBatchSum >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.STAR_BUY)
        {
            return (UserData.Root.StarBatchBuy >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.ITEM)
        {
            return (UserData.Items[_data.PayID].Count >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.MATERIAL)
        {
            HoldMaterial _material = UserData.Materials.FindSameMaterial(_data.PayID);
            return (_material != null && _material.Count >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.CREDIT)
        {
            return (UserData.Root.Credit >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.RESOURCE)
        {
            return (UserData.Resource[_data.PayID].Now >= _data.PayPrice);
        }
        else if (_data.PayType == PAY_TYPE.FOOD)
        {
            return (UserData.Foods[_data.PayID].Count >= _data.PayPrice);
        }

        return false;
    }

    //商品Idを受け取ったサーバーの結果から、中身を取り出す
    public static List<HoldGirl> SetServerData_Buy()
    {
        // Applies the last buy response to UserData and returns the girls it granted. The pay type
        // is read from the response, not from the product, and the matching UserData setter takes
        // the USE data; a material payment reads only the first element. Each receive entry is
        // then applied by its type, and INSTANT entries update the facility named by their ID.
        List<HoldGirl> _newGirlList = new List<HoldGirl>();
        LitJson.JsonData _pay = BaseAPI.getData(BaseAPI.DATA.USE);

        // 支払処理
        PAY_TYPE _type = (PAY_TYPE)BaseAPI.getInt(BaseAPI.DATA.PAY_TYPE);
        if (_type == PAY_TYPE.STAR || _type == PAY_TYPE.STAR_BUY)
        {
            UserData.Root.SetServerData_StarBatch(_pay);
        }
        else if (_type == PAY_TYPE.ITEM)
        {
            UserData.Items.SetServerData(_pay);
        }
        else if (_type == PAY_TYPE.MATERIAL)
        {
            //中要素リストから必要な素材一つを取り出し
            HoldMaterial _material = new HoldMaterial();
            _material.SetServerData(_pay[0]);
            UserData.Materials.Set(_material);
        }
        else if (_type == PAY_TYPE.CREDIT)
        {
            UserData.Root.SetServerData_Credit(_pay);
        }
        else if (_type == PAY_TYPE.RESOURCE)
        {
            UserData.Resource.SetServerData(_pay);
        }
        else if (_type == PAY_TYPE.FOOD)
        {
            UserData.Foods.SetServerData(_pay);
        }



        // 受け取り処理
        int _receiveNum = BaseAPI.getInt(BaseAPI.DATA.RECEIVE_NUM);
        LitJson.JsonData _receive = BaseAPI.getData(BaseAPI.DATA.RECEIVE);
        for (int i = 0; i < _receiveNum; i++)
        {
            LitJson.JsonData _get = BaseAPI.getData(_receive, i, BaseAPI.DATA.GET);
            RECEIVE_TYPE _type2 = (RECEIVE_TYPE)BaseAPI.getInt(_receive, i, BaseAPI.DATA.TYPE);
            string _id = BaseAPI.getString(_receive, i, BaseAPI.DATA.ID);

            if (_type2 == RECEIVE_TYPE.INSTANT)
            {
                //開放タイプ即時開放なら

                //修理ドック数
                if (_id == "DOPEN_REPAIR")
                {
                    UserData.Root.SetServerData_RepairDock(_get);
                }
                //天文台数
                else if (_id == "DOPEN_OBSERVE")
                {
                    UserData.Root.SetServerData_Observatory(_get);
                }
                //格納庫数
                else if (_id == "DOPEN_HANGAR")
                {
                    UserData.Root.SetServerData_hangar(_get);
                }
                //武器庫数
                else if (_id == "DOPEN_ARMS")
                {
                    UserData.Root.SetServerData_Armory(_get);
                }
                //スターロビー数
                else if (_id == "DOPEN_ROBBY")
                {
                    UserData.Root.SetServerData_StarLobby(_get);
                }
                //倉庫数
                else if (_id == "DOPEN_MATERIAL")
                {
                    UserData.Root.SetServerData_Warehouse(_get);
                }
            }
            else if (_type2 == RECEIVE_TYPE.GIRL)
            {
                for (int j = 0; j < _get.Count; j++)
                {
                    HoldGirl _girl = new HoldGirl();
                    _girl.SetServerData(_get[j]);
                    UserData.Girls.Set(_girl);

                    // サーバーから同じ値が上がってくることがあるので、一応値の比較はしといて方がいい
                    bool isSame = false;
                    // Every girl is stored, but the returned list keeps one per GID. Two copies of
                    // one girl in a response therefore appear only once in mGetGirls.
                    foreach (HoldGirl _newGirl in _newGirlList)
                    {
                        if (_girl.GID == _newGirl.GID)
                        {
                            isSame = true;
                            break;
                        }
                    }

                    if (isSame == false)
                    {
                        _newGirlList.Add(_girl);
                    }
                }
            }
            else if (_type2 == RECEIVE_TYPE.GGEAR)
            {
                for (int j = 0; j < _get.Count; j++)
                {
                    HoldRobot _gg = new HoldRobot();
                    _gg.SetServerData(_get[j]);
                    UserData.Robots.Set(_gg);
                }
            }
            else if (_type2 == RECEIVE_TYPE.ITEM)
            {
                UserData.Items.SetServerData(_get);
            }
            else if (_type2 == RECEIVE_TYPE.MATERIAL)
            {
                HoldMaterial _material = new HoldMaterial();
                _material.SetServerData(_get);
                UserData.Materials.Set(_material);
            }
            else if (_type2 == RECEIVE_TYPE.FOOD)
            {
                UserData.Foods.SetServerData(_get);
            }
            else if (_type2 == RECEIVE_TYPE.WEAPON)
            {
                for (int j = 0; j < _get.Count; j++)
                {
                    HoldArms _arms = new HoldArms();
                    _arms.SetServerData(_get[j]);
                    UserData.Arms.Set(_arms);
                }
            }
            else if (_type2 == RECEIVE_TYPE.CREDIT)
            {
                UserData.Root.SetServerData_Credit(_get);
            }
            else if (_type2 == RECEIVE_TYPE.RESOURCE)
            {
                UserData.Resource.SetServerData(_get);
            }
        }

        return _newGirlList;
    }

    //　タブID、通信結果が入ることで、商品情報を確認出来るようにする
    //　商品データの追加
    public static Product SetServerData_Product(LitJson.JsonData _data)
    {
        // Parses a product object read directly by key. Enable starts true for non-null data and
        // is cleared by any failed check: no receive entries, an unknown receive ID, an unknown
        // pay ID or a missing icon asset. Every check still runs, so the fields stay filled even
        // for a disabled product.
        Product _product = new Product();

        if (_data != null)
        {
            _product.Enable = true;

            _product.ID = BaseAPI.getString(_data, BaseAPI.DATA.ID);

            _product.Name = BaseAPI.getString(_data, BaseAPI.DATA.NAME);

            _product.PayType = (PAY_TYPE)BaseAPI.getInt(_data, BaseAPI.DATA.PAY_TYPE);

            _product.PayID = BaseAPI.getString(_data, BaseAPI.DATA.PAY_ID);

            _product.PayPrice = BaseAPI.getInt(_data, BaseAPI.DATA.PAY_PRICE);

            _product.CountLimit = BaseAPI.getInt(_data, BaseAPI.DATA.COUNT_LIMIT);

            _product.CountRemaining = BaseAPI.getInt(_data, BaseAPI.DATA.COUNT_REM);

            {
                // An empty TIME_LIMIT turns the countdown off; otherwise the value is parsed and
                // shown by SetUpShopCell.
                string endTime = BaseAPI.getString(_data, BaseAPI.DATA.TIME_LIMIT);
                if (string.IsNullOrEmpty(endTime) == false)
                {
                    _product.TimeLimitDisp = true;
                    _product.TimeLimit = Dalrenex.Utility.ToDateTime(endTime);
                }
                else
                {
                    _product.TimeLimitDisp = false;
                    _product.TimeLimit = default(System.DateTime);
                }
            }

            _product.Text = BaseAPI.getString(_data, BaseAPI.DATA.TEXT);

            _product.IconPath = BaseAPI.getString(_data, BaseAPI.DATA.ICON);

            _product.DispCount = BaseAPI.getInt(_data, BaseAPI.DATA.DISP_COUNT);

            _product.ReceiveNum = BaseAPI.getInt(_data, BaseAPI.DATA.RECEIVE_NUM);
            if (_product.ReceiveNum > 0)
            {
                _product.Receive = new Recieve[_product.ReceiveNum];

                LitJson.JsonData receive = BaseAPI.getData(_data, BaseAPI.DATA.RECEIVE);

                for (int i = 0; i < _product.ReceiveNum; i++)
                {
                    _product.Receive[i] = new Recieve();

                    Recieve r = _product.Receive[i];
                    r.Type = (RECEIVE_TYPE)BaseAPI.getInt(receive, i, BaseAPI.DATA.TYPE);
                    r.ID = BaseAPI.getString(receive, i, BaseAPI.DATA.ID);
                    r.Num = BaseAPI.getInt(receive, i, BaseAPI.DATA.NUM);

                    //受け取りアイテムのIDが存在するかどうかの確認
                    if (CheckReceiveID(r.Type, r.ID) == false)
                    {
                        _product.Enable = false;
                    }
                }
            }
            else
            {
                _product.Receive = null;

                _product.Enable = false;
            }

            if (CheckPayID(_product.PayType, _product.PayID) == false)
            {
                _product.Enable = false;
            }

            if (PathUtils.CheckExistAsset(Loader.Atlas.DATA_ASSET, _product.IconPath) == false)
            {
                _product.Enable = false;
            }
        }
        else
        {
            _product.Enable = false;
        }
        return _product;
    }

    /// <summary>
    /// Same parsing as the static overload, but it reads element _index of a product array.
    /// GetShopData uses this one.
    /// </summary>
    public Product SetServerData_Product(LitJson.JsonData _data, int _index)
    {
        Product _product = new Product();

        if (_data != null)
        {
            _product.Enable = true;

            //アイテムデータID
            _product.ID = BaseAPI.getString(_data, _index, BaseAPI.DATA.ID);


            _product.Name = BaseAPI.getString(_data, _index, BaseAPI.DATA.NAME);
            _product.PayType = (PAY_TYPE)BaseAPI.getInt(_data, _index, BaseAPI.DATA.PAY_TYPE);
            _product.PayID = BaseAPI.getString(_data, _index, BaseAPI.DATA.PAY_ID);
            _product.PayPrice = BaseAPI.getInt(_data, _index, BaseAPI.DATA.PAY_PRICE);
            _product.CountLimit = BaseAPI.getInt(_data, _index, BaseAPI.DATA.COUNT_LIMIT);
            _product.CountRemaining = BaseAPI.getInt(_data, _index, BaseAPI.DATA.COUNT_REM);
            {
                string endTime = BaseAPI.getString(_data, _index, BaseAPI.DATA.TIME_LIMIT);
                if (string.IsNullOrEmpty(endTime) == false)
                {
                    _product.TimeLimitDisp = true;
                    _product.TimeLimit = Dalrenex.Utility.ToDateTime(endTime);
                }
                else
                {
                    _product.TimeLimitDisp = false;
                    _product.TimeLimit = default(System.DateTime);
                }
            }
            _product.Text = BaseAPI.getString(_data, _index, BaseAPI.DATA.TEXT);
            _product.IconPath = BaseAPI.getString(_data, _index, BaseAPI.DATA.ICON);
            _product.DispCount = BaseAPI.getInt(_data, _index, BaseAPI.DATA.DISP_COUNT);
            _product.ReceiveNum = BaseAPI.getInt(_data, _index, BaseAPI.DATA.RECEIVE_NUM);



            if (_product.ReceiveNum > 0)
            {
                _product.Receive = new Recieve[_product.ReceiveNum];
                LitJson.JsonData receive = BaseAPI.getData(_data, _index, BaseAPI.DATA.RECEIVE);

                for (int i = 0; i < _product.ReceiveNum; i++)
                {
                    _product.Receive[i] = new Recieve();
                    Recieve r = _product.Receive[i];
                    r.Type = (RECEIVE_TYPE)BaseAPI.getInt(receive, i, BaseAPI.DATA.TYPE);
                    r.ID = BaseAPI.getString(receive, i, BaseAPI.DATA.ID);
                    r.Num = BaseAPI.getInt(receive, i, BaseAPI.DATA.NUM);

                    if (CheckReceiveID(r.Type, r.ID) == false)
                    {
                        _product.Enable = false;
                    }
                }
            }
            else
            {
                _product.Receive = null;

                _product.Enable = false;
            }

            if (CheckPayID(_product.PayType, _product.PayID) == false)
            {
                _product.Enable = false;
            }

            if (PathUtils.CheckExistAsset(Loader.Atlas.DATA_ASSET, _product.IconPath) == false)
            {
                _product.Enable = false;
            }
        }
        else
        {
            _product.Enable = false;
        }
        return _product;
    }

    //すべての景品のリストを作る
    void GetReceiveList()
    {
        // Rebuilt from the current response before SetServerData_Buy runs. It uses ADD_AMOUNT, the
        // amount gained, and converts each type with ToRewardType.
        mReceiveList.Clear();
        int _receiveNum = BaseAPI.getInt(BaseAPI.DATA.RECEIVE_NUM);
        LitJson.JsonData _receive = BaseAPI.getData(BaseAPI.DATA.RECEIVE);
        for (int i = 0; i < _receiveNum; i++)
        {
            RECEIVE_TYPE _type2 = (RECEIVE_TYPE)BaseAPI.getInt(_receive, i, BaseAPI.DATA.TYPE);
            string _id = BaseAPI.getString(_receive, i, BaseAPI.DATA.ID);
            int num = BaseAPI.getInt(_receive, i, BaseAPI.DATA.ADD_AMOUNT);

            mReceiveList.Add(new RewardItem(ToRewardType(_type2), _id, num));
        }
    }

    //受け取りタイプを報酬タイプに変換する
    REWORD ToRewardType(RECEIVE_TYPE type)
    {
        // INSTANT is shown as an item reward. A type outside the switch, such as Length, gives
        // NONE.
        switch (type)
        {
            case RECEIVE_TYPE.GIRL:
                return REWORD.REWARD_GIRL;
            case RECEIVE_TYPE.GGEAR:
                return REWORD.REWARD_GGEAR;
            case RECEIVE_TYPE.ITEM:
                return REWORD.REWARD_ITEM;
            case RECEIVE_TYPE.MATERIAL:
                return REWORD.REWARD_MATERIAL;
            case RECEIVE_TYPE.FOOD:
                return REWORD.REWARD_FOOD;
            case RECEIVE_TYPE.WEAPON:
                return REWORD.REWARD_WEAPON;
            case RECEIVE_TYPE.CREDIT:
                return REWORD.REWARD_CREDIT;
            case RECEIVE_TYPE.RESOURCE:
                return REWORD.REWARD_RESOURCE;
            case RECEIVE_TYPE.INSTANT:
                return REWORD.REWARD_ITEM;
        }
        return REWORD.NONE;
    }
}
