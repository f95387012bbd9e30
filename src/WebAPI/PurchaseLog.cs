/*
 * Reports a completed store purchase to the purchaselog controller and, after the server replies
 * online, sends a purchase event with revenue to AppsFlyer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;


namespace WebAPI
{
	/// <summary>
	/// 購入ログAPI群
	/// </summary>
	public class PurchaseLog : BaseAPI
	{
		private static readonly string ControllerName = "purchaselog";

		public static void purchase(string _order_id, string _purchase_token, string _product_id,string _billing_id, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			// Fixed rather than reflected, so the endpoint stays purchase_google whatever this
			// method is called.
			METHOD = "purchase_google";

			JsonData json = CreateCommonData();
			json[s_Name[DATA.ORDER_ID]] = _order_id;
			// The billing id is sent under the ITEM_TYPE key and is also what the callback matches
			// products against.
			json[s_Name[DATA.ITEM_TYPE]] = _billing_id;
			json[s_Name[DATA.PRODUCT_ID]] = _product_id;
			json[s_Name[DATA.PURCHASE_TOKEN]] = _purchase_token;

			// The += appends after any callback the caller passed, so the caller's handler runs
			// first; with none passed, this becomes the only online callback.
			_online_cb += () => {


				var product = SelvaToIAP.Products.Find((SelvaToIAP.ProductData a) => {
					return a.ID == _billing_id;

				});
				Dictionary<string, string> eventValues = new Dictionary<string, string>();
				eventValues.Add("af_currency","JPY");
				// Revenue is the price string of the first product whose ID equals the billing id,
				// reported in JPY with a quantity of one.
				eventValues.Add("af_revenue",product.Price);
				eventValues.Add("af_quantity", "1");
				AppsFlyer.trackRichEvent("af_purchase", eventValues);
			};
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}


   
    }
}
