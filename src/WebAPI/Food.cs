/*
 * Calls the "food" controller's "get_data" endpoint with only the common request data and no extra
 * fields, forwarding the online callback and the optional offline callback to StartReadAsync.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Food : BaseAPI
    {
        static readonly private string ControllerName = "food";

        public static void get_data(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
