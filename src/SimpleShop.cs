using System;
using UnityEngine;
using Garrimex;

/// <summary>
/// 一個売り: a pay window with a single star-badge pack (the first store product), opened from a
/// battle or mission screen when badges run short. Load, then Init once loading is done; Play opens
/// it and OnEnd is called when it closes, by a tap outside the window or after a purchase.
/// </summary>
public class SimpleShop
{
	enum STATE
	{
		NONE,		// 閉じている
		IDLE,		// 入力待ち
		WAIT_PAY,	// 決済中
	}

	private AePlayer	mAe		= null;		// 支払い画面
	private AePlayer	mCell	= null;		// 商品
	private STATE		mState	= STATE.NONE;
	private bool		mSet	= false;	// 商品を設定した

	public Action OnEnd { get; set; }

	public void Load()
	{
		Loader.AePlayer.CreateAsync("Ae/PayBase", "Atlas/Pay", (AePlayer ap) => { mAe = ap; });
		Loader.AePlayer.CreateAsync("Ae/PayCell", "Atlas/Pay", (AePlayer ap) => { mCell = ap; });

		// 課金設定を初期化(商品リストの取得)
		SelvaToIAP.Init();
	}

	public void Init()
	{
		mAe["ScrollArea"] = new AeLayerAe(mCell);
		mAe["ScrollBar"].Visible = false;
		mCell["RecommendTag"].Visible = false;
		mCell["RecommendText"].String = string.Empty;
		mState = STATE.NONE;
	}

	public void Delete()
	{
		if (mAe != null)
		{
			mAe.Delete();
			mAe = null;
		}
		if (mCell != null)
		{
			mCell.Delete();
			mCell = null;
		}
		mState = STATE.NONE;
	}

	public void Play()
	{
		mAe.Play();
		mCell.Play();
		mState = STATE.IDLE;
	}

	public void Main()
	{
		if (mState != STATE.IDLE)
		{
			return;
		}

		// The product list arrives from the server after Load, so the cell is filled on first use.
		if (!mSet && SelvaToIAP.Products != null && SelvaToIAP.Products.Count > 0)
		{
			mCell["ProductNumber"].String = SelvaToIAP.Products[0].Name;
			mCell["PaymentNumber"].String = SelvaToIAP.Products[0].Price;
			mSet = true;
		}

		if (mSet && mCell["PayBtn"].Tap)
		{
			TouchEffect.Se = "Se/sysse0008";
			ConnectingIcon.ForcePlay = true;
			mState = STATE.WAIT_PAY;
			SelvaToIAP.Buy(SelvaToIAP.Products[0].ProductID, OnProcessPurchase, OnPurchaseFailed);
		}
		else if (mAe["PayWebBtn1"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mState = STATE.WAIT_PAY;
			FullWebView.Open(OriginData.Url.ServerSwitch("SPECIFIED"), true, () => { mState = STATE.IDLE; }, "WebView");
		}
		else if (mAe["PayWebBtn2"].Tap)
		{
			TouchEffect.Se = "Se/sysse0002";
			mState = STATE.WAIT_PAY;
			FullWebView.Open(OriginData.Url.ServerSwitch("SETTLEMENT"), true, () => { mState = STATE.IDLE; }, "WebView");
		}
		else if (Garrimex.Touch.End() && !mAe["PayBase"].Tap)
		{
			TouchEffect.Se = "Se/sysse0003";
			Close();
		}
	}

	public void Disp()
	{
		if (mState == STATE.NONE)
		{
			return;
		}
		Graphic.SetLayer(Layer.FRONT);
		mAe.Disp();
		Graphic.SetLayer(Layer.MAIN);
	}

	private void Close()
	{
		mAe.Stop();
		mCell.Stop();
		mState = STATE.NONE;
		if (OnEnd != null)
		{
			OnEnd();
		}
	}

	private void OnProcessPurchase(string[] extra)
	{
		ConnectingIcon.ForcePlay = false;
		BaseAPI.AddQueue(() =>
		{
			WebAPI.PurchaseLog.purchase(extra[0], extra[2], extra[1], extra[3], () =>
			{
				// The store transaction is completed only after the server has taken the log.
				SelvaToIAP.CompleteTransaction();
				UserData.Root.SetServerData_StarBatch();
				SePlayer.Play("Se/sysse0029");
				Close();
			}, null);
		});
	}

	private void OnPurchaseFailed(UnityEngine.Purchasing.PurchaseFailureReason p)
	{
		ConnectingIcon.ForcePlay = false;
		if (p == UnityEngine.Purchasing.PurchaseFailureReason.UserCancelled)
		{
			mState = STATE.IDLE;
			return;
		}
		string text = (p == UnityEngine.Purchasing.PurchaseFailureReason.ProductUnavailable) ? OriginData.SysTexts["SBSHOP_DATA_ERROR"] : OriginData.SysTexts["SBSHOP_SOOMLA_ERROR_0"];
		MessageBox.PlayDialogOK(text + "\nErrorCode:" + (int)p, () => { mState = STATE.IDLE; });
	}
}
