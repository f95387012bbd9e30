/*
 * Loads the background and pay-window animations and both side menus, and waits for the loaders
 * and the store's product list before building one pay cell per product. UpdateMain runs a step
 * machine, LOAD, INIT, FIN, GAME to show the shop and END, FOUT, QUIT to leave, and draws both
 * animations every frame once mDraw is set. In GAME, a menu tap chooses the next scene, the two
 * web buttons open a web view, and a cell's PayBtn starts a purchase. The purchase callbacks turn
 * scrolling back on and return to GAME; a completed purchase is first logged to the server.
 */
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

/// <summary>
/// Star badge shop: lists the store's badge packs (SelvaToIAP.Products) in pay cells and buys the
/// tapped one. Return goes back to sBeforeScene, the scene the shop was opened from.
/// </summary>
public class StarBadgeShop : BaseScene
{
	// シーンステップ
	private enum STEP
	{
		/// <summary>
		/// NONE and WAIT_PAY have no case in UpdateMain, so in these steps the scene only draws
		/// until a callback sets the step back to GAME.
		/// </summary>
		NONE = 0,

		LOAD,
		INIT,
		FIN,
		GAME,
		WAIT_PAY,
		END,
		FOUT,
		QUIT,
	}

	// アニメの種類
	enum AEDATA
	{
		BG = 0,
		BASE,
		MAX,
	}

	/// <summary>
	/// Parameter is STEP.END for every button that leaves; ReturnButton has no scene and goes to
	/// sBeforeScene.
	/// </summary>
	private static MainMenu.TEv[]	sTouchEv = 
	{
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ReturnButton"       , null            , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "CccButton"          , "CCC"           , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuButton"         , "SubMenu"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "MenuMessage"        , "Mail"          , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "ResourceButton"     , "Shop"          , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP , "StarBadgeButton"    , null            , 0                  , true  , false, true ),

		new MainMenu.TEv( MainMenu.TYPE.MAIN , "ShopButton"        , "Shop"          , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "SortieButton"      , "Sortie"        , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "TeamButton"        , "Team"          , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "FactoryButton"     , "Factory"       , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "StarLobbyButton"   , "StarLobby"     , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "GachaButton"       , "Gacha"         , (int)STEP.END      , true  , true , true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN , "QuestButton"       , "Quest"         , (int)STEP.END      , true  , true , true ),
	};

	/// <summary>
	/// Static, so it survives the scenes opened from here (GetStarGirl and the like); Shop reads it
	/// to tell whether the badge shop was opened from the Shop.
	/// </summary>
	public static string			sBeforeScene = "SubMenu";

	private STEP					mStep;
	private AePlayer[]				mAe			= new AePlayer[(int)AEDATA.MAX];
	private List<AePlayer>			mCellList	= new List<AePlayer>();
	private ScrollViewCanvasSet		mSCPay		= null;
	private bool					mListReady	= false;
	private string					mNextScene;
	private bool					mUseLoader;
	private bool					mDraw;

	void Start()
	{
		mStep		= STEP.LOAD;
		mNextScene	= null;
		mUseLoader	= false;
		mDraw		= false;

		// Returning from a scene opened here keeps the scene to go back to.
		string old = SceneManager.OldSceneName;
		// Example: opened from "Shop", sBeforeScene becomes "Shop"; after a trip to GetStarGirl
		// and back it stays "Shop", so Return still leads there.
		if (string.IsNullOrEmpty(old))
		{
			sBeforeScene = "SubMenu";
		}
		else if (old != "GetStarGirl")
		{
			sBeforeScene = old;
		}

		// 背景
		Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (AePlayer ap) => { mAe[(int)AEDATA.BG] = ap; });
		// 支払い画面
		Loader.AePlayer.CreateAsync("Ae/PayBase", "Atlas/Pay", (AePlayer ap) => { mAe[(int)AEDATA.BASE] = ap; });

		// 上サイドメニュー
		MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
		// 横サイドメニュー
		MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
		// Registers the table so that MainMenu.Tap in StepGame can hand back the entry that was
		// tapped.
		MainMenu.TEvSet(sTouchEv);

		// 支払いリスト
		GameObject obj = new GameObject("PayList");
		// Parenting the list object to the scene's object ties it to that object's lifetime.
		obj.transform.SetParent(transform);
		mSCPay = obj.AddComponent<ScrollViewCanvasSet>();

		//課金設定を初期化
		SelvaToIAP.Init(() => { mListReady = true; });
	}

	public override void OnDestroy()
	{
		// Frees the animations made in Start, then each cell made by MakeCell, then whatever the
		// loaders still hold.
		for (int i = 0; i < mAe.Length; i++)
		{
			if (mAe[i] != null)
			{
				mAe[i].Delete();
				mAe[i] = null;
			}
		}
		foreach (AePlayer ae in mCellList)
		{
			ae.Delete();
		}
		mCellList.Clear();
		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	// メイン
	public override void UpdateMain()
	{
		switch (mStep)
		{
			case STEP.LOAD:		StepLoad();		break;
			case STEP.INIT:		StepInit();		break;
			case STEP.FIN:		StepFin();		break;
			case STEP.GAME:		StepGame();		break;
			case STEP.END:		StepEnd();		break;
			case STEP.FOUT:		StepFOut();		break;
			case STEP.QUIT:		StepQuit();		break;
		}

		// 描画
		if (mDraw)
		{
			Graphic.SetLayer(Layer.BACK);
			mAe[(int)AEDATA.BG].Disp();
			Graphic.SetLayer(Layer.MAIN);
			mAe[(int)AEDATA.BASE].Disp();
		}
	}

	// ロード中 (商品リストの取得も待つ)
	private void StepLoad()
	{
		// mListReady is set by the SelvaToIAP.Init callback, so the cells are built only once the
		// product list is known.
		if (BaseLoader.IsBusy == false && mListReady)
		{
			BaseLoader.Complete();
			for (int i = 0; i < SelvaToIAP.Products.Count; i++)
			{
				MakeCell(i);
			}
			mStep = STEP.INIT;
		}
	}

	private void StepInit()
	{
		// MakeCell started more async loads, so this waits for the loaders again before wiring the
		// window.
		if (BaseLoader.IsBusy)
		{
			return;
		}
		MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
		MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);

		// The window's ScrollArea and ScrollBar layers are replaced by layers that draw the scroll
		// view, so the list shows inside the pay window.
		mAe[(int)AEDATA.BASE]["ScrollArea"] = new ScrollView.AeLayer(mSCPay.mScrollView.DispScrollRect);
		mAe[(int)AEDATA.BASE]["ScrollBar"] = new ScrollView.AeLayer(mSCPay.mScrollView.DispScrollbar);

		mAe[(int)AEDATA.BG].Play();
		mAe[(int)AEDATA.BASE].Play();
		mDraw = true;

		BgmPlayer.Play("Bgm/bgm001", 0.5f, true);
		// The fade-in is skipped while the loading screen is busy; StepFin waits for both the fade
		// and the loading screen before turning it off.
		if (!Loader.Screen.IsBusy)
		{
			Fade.In(0.5f);
		}
		mStep = STEP.FIN;
	}

	private void StepFin()
	{
		if (!Fade.Check() && !Loader.Screen.IsWait)
		{
			Loader.Screen.Off();
			mStep = STEP.GAME;
		}
	}

	private void StepGame()
	{
		MainMenu.TEv tev = MainMenu.Tap(true);
		if (tev != null)
		{
			// ReturnButton's table entry has no scene, so sBeforeScene is used; every other
			// leaving entry names its scene and has Parameter END.
			mNextScene = (tev.TouchLayer == "ReturnButton") ? sBeforeScene : tev.SceneNext;
			mStep = (STEP)tev.Parameter;
			mUseLoader = tev.UseLoader;
		}
		else if (mAe[(int)AEDATA.BASE]["PayWebBtn1"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			// Setting NONE stops StepGame from reading taps while the web view is open; its close
			// callback sets GAME again.
			mStep = STEP.NONE;
			FullWebView.Open(OriginData.Url.ServerSwitch("SPECIFIED"), true, () => { mStep = STEP.GAME; }, "WebView");
		}
		else if (mAe[(int)AEDATA.BASE]["PayWebBtn2"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mStep = STEP.NONE;
			FullWebView.Open(OriginData.Url.ServerSwitch("SETTLEMENT"), true, () => { mStep = STEP.GAME; }, "WebView");
		}
		else if (mSCPay.mScrollView.IsScrolling == false && mAe[(int)AEDATA.BASE]["ScrollArea"].Tap)
		{
			for (int i = 0; i < mCellList.Count; i++)
			{
				if (mCellList[i]["PayBtn"].Tap)
				{
					ConnectingIcon.ForcePlay = true;
					// Scrolling stays off while paying; every callback path below turns it back
					// on.
					mSCPay.mScrollView.m_ScrollRect.enabled = false;
					TouchEffect.Se = "Se/sysse0008";
					mStep = STEP.WAIT_PAY;
					// Cell i stands for product i, so the loop index picks the product.
					SelvaToIAP.Buy(SelvaToIAP.Products[i].ProductID, OnProcessPurchase, OnPurchaseFailed);
					break;
				}
			}
		}
	}

	private void StepEnd()
	{
		// With a loader there is no fade-out; StepFOut shows the loading screen's tips instead.
		if (!mUseLoader)
		{
			Fade.Out(0.5f);
		}
		mStep = STEP.FOUT;
	}

	private void StepFOut()
	{
		if (!Fade.Check())
		{
			if (mUseLoader)
			{
				Loader.Screen.OnTips(OriginData.GetTips());
			}
			MainMenu.TEvClear();
			MainMenu.Stop(MainMenu.TYPE.TOP);
			MainMenu.Stop(MainMenu.TYPE.MAIN);
			mSCPay.gameObject.SetActive(false);
			mStep = STEP.QUIT;
		}
	}

	private void StepQuit()
	{
		SceneManager.LoadScene(mNextScene);
		// Setting NONE makes LoadScene run only once.
		mStep = STEP.NONE;
	}

	// 商品セル: same cell as the Shop's pay list
	private void MakeCell(int index)
	{
		ScrollContent sc = mSCPay.mScrollView.AddContent(176, null);
		SelvaToIAP.ProductData product = SelvaToIAP.Products[index];
		// Cells load asynchronously and may arrive out of order. Example: if product 2's cell
		// arrives first, the list becomes [null, null, cell2], and the other slots are filled as
		// their cells arrive.
		Loader.AePlayer.CreateAsync("Ae/PayCell", "Atlas/Pay", (AePlayer ae) =>
		{
			sc.m_Ae = ae;
			// Cells are kept in product order, so cell i buys product i.
			while (mCellList.Count <= index) mCellList.Add(null);
			mCellList[index] = ae;
			ae["ProductNumber"].String = product.Name;
			ae["PaymentNumber"].String = product.Price;
			ae["RecommendTag"].Visible = false;
			ae["RecommendText"].String = string.Empty;
			ae.Play();
		});
	}

	private void OnProcessPurchase(string[] extra)
	{
		ConnectingIcon.ForcePlay = false;
		// The step stays WAIT_PAY until the server accepts the purchase log.
		BaseAPI.AddQueue(() =>
		{
			WebAPI.PurchaseLog.purchase(extra[0], extra[2], extra[1], extra[3], () =>
			{
				// The store transaction is completed only after the server has taken the log.
				SelvaToIAP.CompleteTransaction();
				UserData.Root.SetServerData_StarBatch();
				SePlayer.Play("Se/sysse0029");
				mSCPay.mScrollView.m_ScrollRect.enabled = true;
				mStep = STEP.GAME;
			}, null);
		});
	}

	private void OnPurchaseFailed(UnityEngine.Purchasing.PurchaseFailureReason p)
	{
		ConnectingIcon.ForcePlay = false;
		// A cancel goes straight back to GAME without a dialog.
		if (p == UnityEngine.Purchasing.PurchaseFailureReason.UserCancelled)
		{
			mSCPay.mScrollView.m_ScrollRect.enabled = true;
			mStep = STEP.GAME;
			return;
		}
		// ProductUnavailable gets the data-error text and any other reason gets the general text;
		// the reason's number is added after "ErrorCode:", and the shop returns to GAME only after
		// OK.
		string text = (p == UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable) ? OriginData.SysTexts["SBSHOP_DATA_ERROR"] : OriginData.SysTexts["SBSHOP_SOOMLA_ERROR_0"];
		MessageBox.PlayDialogOK(text + "\nErrorCode:" + (int)p, () =>
		{
			mSCPay.mScrollView.m_ScrollRect.enabled = true;
			mStep = STEP.GAME;
		});
	}
}
