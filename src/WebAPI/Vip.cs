/*
 * Requests VIP information by posting the common request data to the "vip" controller's
 * get_vip_data endpoint with the given callbacks.
 */
using System;
using System.Reflection;
using LitJson;

using WebAPI;

namespace WebAPI {
	public class Vip: BaseAPI {
        private static readonly string ControllerName = "vip";

		//VIP情報
		public static void get_vip_data(Action _online_cb, Action _offline_cb = null) {
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData data = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
		}
	}
}
