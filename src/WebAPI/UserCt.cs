/*
 * Fetches data from the "userct" controller by posting the common request body to its get_data
 * endpoint and passing both callbacks on to StartReadAsync.
 */
using System;
using System.Reflection;
using LitJson;

using WebAPI;

namespace WebAPI {
    public class UserCt: BaseAPI {
        private static readonly string ControllerName = "userct";

        public static void get_data(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }
    }
}
