/*
 * Wraps Unity IAP for consumable purchases on Google Play in one persistent component. Init queues
 * a server request for the pay list, keeps entries whose Icon is STARBADGE_PAY, and registers
 * their store IDs with Unity Purchasing; OnInitialized then drops those the store can't sell and
 * runs the init callback. Buy stores the caller's callbacks, and ProcessPurchase records order,
 * product, receipt token and item ID while leaving the purchase Pending, so CompleteTransaction
 * must be called later to confirm it and clear the record. GUIPurchaseWindow is a separate
 * immediate-mode dialog with buy and cancel buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using LitJson;
using Garrimex;
using Rect = UnityEngine.Rect;

public class SelvaToIAP : MonoBehaviour, IStoreListener
{
  private const string GOOGLE_PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

  /// <summary>
  /// These values index the transaction string array, and Length (4) sizes it.
  /// </summary>
  public enum TRANSACTION_KEY
  {
    ORDERID,
    PRODUCTID,
    RECEIPT,
    ITEMID,
    //
    Length,
  }

  //---------------------------------------------------------------
  public class ProductData
  {
    public string ID;
    public int    SortID;
    public string Icon;
    public int    Tag;
    public string Name;
    public string Price;

    public string ProductID;
    public string Description;
    public float  Time;
    public int    Amount;

    public bool Disp   = false;
  }

  //---------------------------------------------------------------
  static SelvaToIAP Instance;

  /// <summary>
  /// Holds the purchase that is waiting for confirmation: ProcessPurchase fills it and
  /// CompleteTransaction nulls it.
  /// </summary>
  string[] mIncompleteTransaction = new string[( int ) TRANSACTION_KEY.Length];

  List<ProductData> mProductList = new List<ProductData>();
  /// <summary>
  /// Counts failures since the last Buy, which allows a single retry on a duplicate transaction.
  /// </summary>
  int mFailedCount;
  Action mOnInit;
  Action<string[]> mOnProcessPurchase;
  Action<PurchaseFailureReason> mOnPurchaseFailed;
  IStoreController mStoreController;

  void OnDestroy()
  {
    mIncompleteTransaction = null;

    mOnInit = null;
    mOnProcessPurchase = null;
    mOnPurchaseFailed = null;

    mStoreController = null;

    if( mProductList != null )
    {
      mProductList.Clear();
      mProductList = null;
    }
  }

  public static void Init( Action onInit = null, bool limit_disp = false )
  {
    // Calling Init again destroys the old component and builds a new one, so its product list and
    // any unconfirmed transaction record are lost.
    if( Instance != null )
    {
      GameObject.Destroy( Instance.gameObject );
      Instance = null;
    }

    GameObject IAP_ = new GameObject( "SelvaToIAP" );
    // Kept across scene loads so store callbacks still find the component.
    GameObject.DontDestroyOnLoad( IAP_ );
    Instance = IAP_.AddComponent<SelvaToIAP>();

    Instance.mOnInit = onInit;

    BaseAPI.AddQueue( () =>
    {
      WebAPI.Shop.get_pay_list( () =>
      {
        // Walks every row of the pay list through BaseAPI's shared accessors; a row whose Icon
        // isn't STARBADGE_PAY is read but not kept.
        for( int i = 0; i < ( int )BaseAPI.Length ; ++i )
        {
          bool is_list = true;

          ProductData Data = new ProductData();
          {
            Data.ID        = BaseAPI.getString( i, BaseAPI.DATA.ENUM_ID );
            Data.Name      = BaseAPI.getString( i, BaseAPI.DATA.NAME     );
            Data.Icon      = BaseAPI.getString( i, BaseAPI.DATA.ICON );
            Data.Tag       = BaseAPI.getInt(    i, BaseAPI.DATA.TAG );
            Data.Price     = BaseAPI.getString( i, BaseAPI.DATA.GOOGLE_MNY );
            Data.ProductID = BaseAPI.getString( i, BaseAPI.DATA.GOOGLE_ID );

            Data.Description   = BaseAPI.getString( i, BaseAPI.DATA.TEXT );
            Data.Amount        = BaseAPI.getInt(    i, BaseAPI.DATA.COUNT );
            // Invariant culture makes a TIME such as "1.5" parse the same on devices that use a
            // comma decimal separator; a malformed value throws here.
            Data.Time          = float.Parse( BaseAPI.getString( i, BaseAPI.DATA.TIME ), System.Globalization.CultureInfo.InvariantCulture );
          }
          if( Data.Icon != "STARBADGE_PAY" ) is_list = false;

          //---
          if( is_list )
          {
            Instance.mProductList.Add( Data );
          }
        }


        // Each kept product is registered as Consumable under its Google ID, and the result comes
        // back through OnInitialized or OnInitializeFailed on this component.
        ConfigurationBuilder builder = ConfigurationBuilder.Instance( StandardPurchasingModule.Instance() );
        builder.Configure<IGooglePlayConfiguration>().SetPublicKey( GOOGLE_PUBLIC_KEY );
        for( int i = 0; i < Instance.mProductList.Count; i++ )
        {
          builder.AddProduct( Instance.mProductList[i].ProductID, ProductType.Consumable );
        }

        UnityPurchasing.Initialize( Instance, builder );
      }, null );
    });
  }

  public void OnInitialized( IStoreController controller, IExtensionProvider extensions )
  {
    mStoreController = controller;

    // クライアント側で購入可能な商品のみを抽出.
    for( var i = 0; i < mProductList.Count; i++ )
    {
      // Products the store doesn't know or won't sell are nulled in place and removed after the
      // loop, so indices don't shift during it.
      Product product = mStoreController.products.WithID( mProductList[i].ProductID );
      if( product != null && product.availableToPurchase ) continue;
      mProductList[i] = null;
    }
    mProductList.RemoveAll( a => a == null);

    // The callback runs once and is then cleared.
    if( mOnInit != null )
    {
      mOnInit();
      mOnInit = null;
    }
  }

  public void OnInitializeFailed( InitializationFailureReason error )
  {
    // The init callback runs on failure too, and Products then still holds the unfiltered server
    // list.
    if( mOnInit != null )
    {
      mOnInit();
      mOnInit = null;
    }
  }

  public PurchaseProcessingResult ProcessPurchase( PurchaseEventArgs e )
  {
    mIncompleteTransaction[( int )TRANSACTION_KEY.ORDERID] = e.purchasedProduct.transactionID;
    mIncompleteTransaction[( int )TRANSACTION_KEY.PRODUCTID] = e.purchasedProduct.definition.id;
    // RECEIPT starts as the transaction ID and is replaced by the purchase token when the receipt
    // parses.
    mIncompleteTransaction[( int )TRANSACTION_KEY.RECEIPT] = e.purchasedProduct.transactionID;

    mIncompleteTransaction[( int )TRANSACTION_KEY.ITEMID] = mProductList.Find( a => a.ProductID == e.purchasedProduct.definition.id ).ID;

    try
    {
      // The receipt JSON has a Payload string that is itself JSON, whose json field is a further
      // JSON string holding purchaseToken, so each level is parsed separately.
      JsonData receipt = LitJson.JsonMapper.ToObject( e.purchasedProduct.receipt );
      JsonData payload = LitJson.JsonMapper.ToObject( ( string )receipt["Payload"] );
      JsonData json = LitJson.JsonMapper.ToObject( ( string )payload["json"] );
      mIncompleteTransaction[( int )TRANSACTION_KEY.RECEIPT] = ( string )json["purchaseToken"];
    }
    catch
    {
      // A parse error leaves RECEIPT empty, and CheckIncompleteTransaction then returns false for
      // this purchase.
      mIncompleteTransaction[( int )TRANSACTION_KEY.RECEIPT] = string.Empty;
    }

    if( mOnProcessPurchase != null )
    {
      // The caller receives the array itself, so nulling done later by CompleteTransaction shows
      // through it.
      mOnProcessPurchase( mIncompleteTransaction );
    }

    // Both callbacks are dropped after one purchase, so a ProcessPurchase that arrives without a
    // new Buy only records the transaction.
    mOnProcessPurchase = null;
    mOnPurchaseFailed = null;

    // Pending leaves the purchase unconsumed in the store until CompleteTransaction calls
    // ConfirmPendingPurchase.
    return PurchaseProcessingResult.Pending;
  }

  public void OnPurchaseFailed( Product i, PurchaseFailureReason p )
  {
    // On the first failure after Buy, with reason DuplicateTransaction and a purchase callback
    // still waiting, the same product is bought again instead of reporting; a second failure has
    // count 2 and reaches the callback.
    mFailedCount++;

    // 重複取引の場合は一度だけ再購入を試みる
    if( mFailedCount == 1 && p == PurchaseFailureReason.DuplicateTransaction && mOnProcessPurchase != null && mStoreController != null )
    {
      mStoreController.InitiatePurchase( i );
      return;
    }

    if( mOnPurchaseFailed != null )
    {
      mOnPurchaseFailed( p );
      mOnPurchaseFailed = null;
    }
  }


  public static void Buy( string productId, Action<string[]> onProcessPurchase, Action<PurchaseFailureReason> onPurchaseFailed )
  {
    // Without an initialized store the failure callback runs at once and no purchase starts.
    if( Instance == null || Instance.mStoreController == null )
    {
      if( onPurchaseFailed != null ) onPurchaseFailed( PurchaseFailureReason.DuplicateTransaction );
      return;
    }

    Instance.mOnProcessPurchase = onProcessPurchase;
    Instance.mOnPurchaseFailed = onPurchaseFailed;
    // The counter is reset so each Buy gets its own single duplicate retry.
    Instance.mFailedCount = 0;


    Product product = Instance.mStoreController.products.WithID( productId );
    if( product != null && product.availableToPurchase )
    {
      Instance.mStoreController.InitiatePurchase( product );
    }
    else
    {
      // An unknown or unsellable product goes through OnPurchaseFailed with ProductUnavailable; as
      // that reason isn't DuplicateTransaction, it goes straight to the callback.
      Instance.OnPurchaseFailed( product, PurchaseFailureReason.ProductUnavailable );
    }
  }

  public static bool CheckIncompleteTransaction()
  {
    // True only when all four fields are non-empty, that is, a purchase was processed with a
    // parsed token and not yet completed; false if Init never ran.
    return ( Instance != null
        && !string.IsNullOrEmpty( Instance.mIncompleteTransaction[( int ) SelvaToIAP.TRANSACTION_KEY.ORDERID] )
        && !string.IsNullOrEmpty( Instance.mIncompleteTransaction[( int ) SelvaToIAP.TRANSACTION_KEY.PRODUCTID] )
        && !string.IsNullOrEmpty( Instance.mIncompleteTransaction[( int ) SelvaToIAP.TRANSACTION_KEY.RECEIPT] )
        && !string.IsNullOrEmpty( Instance.mIncompleteTransaction[( int ) SelvaToIAP.TRANSACTION_KEY.ITEMID] ) );
  }

  public static void CompleteTransaction()
  {
    if( Instance == null )
    {
      return;
    }

    // The store is asked to confirm only when a product ID is recorded and the store is ready, but
    // the record is cleared whenever Instance exists.
    if( !string.IsNullOrEmpty( Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.PRODUCTID] )&& Instance.mStoreController != null )
    {
      string id = Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.PRODUCTID];
      Product product = Instance.mStoreController.products.WithID( id );
      Instance.mStoreController.ConfirmPendingPurchase( product );
    }

    Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.ORDERID] = null;
    Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.PRODUCTID] = null;
    Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.RECEIPT] = null;
    Instance.mIncompleteTransaction[( int )TRANSACTION_KEY.ITEMID] = null;
  }

  public static string[] IncompleteTransaction
  {
    get
    {
      // Throws if Init has not created the component; the same holds for Products.
      return Instance.mIncompleteTransaction;
    }
  }

  public static List<ProductData> Products
  {
    get
    {
      return Instance.mProductList;
    }
  }

  /// <summary>
  /// Calls to Log are left out of builds unless the SG_IAP_LOG symbol is defined.
  /// </summary>
  [System.Diagnostics.Conditional("SG_IAP_LOG")]
  static void Log( string msg )
  {
  }
}
/// <summary>
/// The owner drives this dialog by calling OnGUI from its own OnGUI and setting m_bVisible, m_Price
/// and the callbacks; pressing a button doesn't hide it.
/// </summary>
public class GUIPurchaseWindow : IDisposable
{
  public bool m_bVisible;
  public string m_ItemName = "スターバッジ１個";
  public string m_Description = "これはテスト用の注文です。課金は発生しません。";
  public string m_Price;

  public Action onYes;
  public Action onNo;

  private Rect m_RectArea;
  private Rect m_RectLogo;
  private Rect m_RectButtonYes;
  private Rect m_RectButtonNo;
  private GUIStyle m_StyleArea;
  private GUIStyle m_StyleItemName;
  private GUIStyle m_StylePrice;
  private GUIStyle m_StyleDescription;
  private GUIStyle m_StyleLogo;
  private GUIStyle m_StyleButton;

  public GUIPurchaseWindow()
  {
    // エリアの矩形.
    m_RectArea.x = 326.4f;
    // Centred on a 1920x1080 layout: x 326.4 = (1920 - 1267.2) / 2 and y 270 = (1080 - 540) / 2;
    // OnGUI sets no scaling matrix, so these are whatever units GUI.matrix gives.
    m_RectArea.y = 270;
    m_RectArea.width = 1920 * 0.66f;
    m_RectArea.height = 540;

    // 余白.
    int margin = 32;

    // フォントサイズ
    int fontLogo = ( int )( m_RectArea.height / 8 );
    // With height 540 the font sizes come out as 67 (67.5 truncated), 54 and 36.
    int fontItemName = ( int )( m_RectArea.height / 10 );
    int fontText = ( int )( m_RectArea.height / 15 );

    // Googleストアのロゴの矩形.
    m_RectLogo.width = m_RectArea.width * 0.5f;
    m_RectLogo.height = 150;
    m_RectLogo.x = margin;
    // The logo sits at the bottom left, relative to the area: y = 540 - 150 = 390.
    m_RectLogo.y = m_RectArea.height - m_RectLogo.height;

    // キャンセルボタンの矩形.
    m_RectButtonNo.width = 240;
    m_RectButtonNo.height = 80;
    // Cancel sits at the bottom right, x = 1267.2 - 32 - 240 = 995.2 and y = 540 - 32 - 80 = 428;
    // the buy button sits 16 to its left at x = 739.2.
    m_RectButtonNo.x = m_RectArea.width - margin - m_RectButtonNo.width;
    m_RectButtonNo.y = m_RectArea.height - margin - m_RectButtonNo.height;

    // 購入ボタンの矩形.
    m_RectButtonYes.width = m_RectButtonNo.width;
    m_RectButtonYes.height = m_RectButtonNo.height;
    m_RectButtonYes.x = m_RectButtonNo.x - 16 - m_RectButtonYes.width;
    m_RectButtonYes.y = m_RectButtonNo.y;

    // エリアスタイル.
    m_StyleArea = new GUIStyle( "box" );
    m_StyleArea.border = new RectOffset( 6, 6, 6, 4 );
    m_StyleArea.padding = new RectOffset( margin, margin, margin, margin );

    // アイテム名スタイル.
    m_StyleItemName = new GUIStyle( "label" );
    m_StyleItemName.fontSize = fontItemName;

    // 価格スタイル.
    m_StylePrice = new GUIStyle( "label" );
    m_StylePrice.normal.textColor = new Color( 0x70 / 255.0f, 0xB4 / 255.0f, 0x70 / 255.0f );
    m_StylePrice.margin = new RectOffset( 4, 68, 4, 4 );
    m_StylePrice.fontSize = fontItemName;
    m_StylePrice.alignment = TextAnchor.UpperRight;

    // 説明文スタイル.
    m_StyleDescription = new GUIStyle( "label" );
    m_StyleDescription.margin = new RectOffset( 4, 4, 16, 16 );
    m_StyleDescription.fontSize = fontText;

    // ストアロゴスタイル.
    m_StyleLogo = new GUIStyle( "label" );
    m_StyleLogo.normal.textColor = Color.gray;
    m_StyleLogo.fontSize = fontLogo;
    m_StyleLogo.fontStyle = FontStyle.Bold;

    // ボタンスタイル.
    m_StyleButton = new GUIStyle( "button" );
    m_StyleButton.fontSize = fontText;
  }

  /// <summary>
  /// Only the style references are released; the rects, texts and callbacks stay.
  /// </summary>
  public void Dispose()
  {
    m_StyleArea = null;
    m_StyleItemName = null;
    m_StylePrice = null;
    m_StyleDescription = null;
    m_StyleLogo = null;
    m_StyleButton = null;
  }

  public void OnGUI()
  {
    // 表示してなければ何もしない.
    if( !m_bVisible )
    {
      return;
    }

    // 購入ウィンドウのエリア.
    GUILayout.BeginArea( m_RectArea, m_StyleArea );

    // 注文
    GUILayout.BeginHorizontal();
    {
      // アイテム名
      GUILayout.Label( m_ItemName, m_StyleItemName );

      // 価格.
      GUILayout.Label( "￥" + m_Price, m_StylePrice );
    }
    GUILayout.EndHorizontal();

    // 注文説明
    GUILayout.Label( m_Description, m_StyleDescription );

    // ストアロゴ
    GUILayout.BeginArea( m_RectLogo );
    {
      GUILayout.Label( "Google Play", m_StyleLogo );
    }
    GUILayout.EndArea();

    // 購入するボタン
    if( GUI.Button( m_RectButtonYes, "購入", m_StyleButton ) )
    {
      // The window stays visible after the callback, so onYes or onNo must clear m_bVisible to
      // close it.
      if( onYes != null )
      {
        onYes();
      }
    }

    // キャンセルボタン
    if( GUI.Button( m_RectButtonNo, "キャンセル", m_StyleButton ) )
    {
      if( onNo != null )
      {
        onNo();
      }
    }

    GUILayout.EndArea();
  }
}
