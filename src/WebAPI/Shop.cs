/*
 * Sends requests to the server's shop endpoints. Each method sets CONTROL to "shop" and METHOD to
 * its own name, builds the common JsonData, and adds at most one string field. It then hands
 * SERVER_URL + "shop/" + the method name to StartReadAsync with the online and offline callbacks.
 */
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	/// <summary>
	/// ショップリスト：
	/// </summary>
	public class Shop : BaseAPI
	{
		private static readonly string	ControllerName = "shop";

		/// <summary>
		/// ショップリスト取得
		/// </summary>
		public static void	get_shop_list( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// ガチャ購入
		/// </summary>
		public static void	buy( string _type, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _type goes under the TYPE key, while get_dialog_item stores its own _type under ITEM
			// instead.
			_param[s_Name[ DATA.TYPE ]] = _type;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// This takes no extra parameters, so the posted path ends in "shop/get_pay_list" and the
		/// payload is just the common data.
		/// </summary>
		public static void	get_pay_list( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 課金購入用のアイテム別情報
		/// </summary>
		public static void	get_dialog_item( string _type, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ITEM ]] = _type;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Like get_shop_list it sends only the common data, and the two requests differ only in
		/// their final path segment.
		/// </summary>
		public static void	get_battle_shop_list( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

	}
}
