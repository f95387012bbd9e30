/*
 * Calls the "mission" controller's "area" endpoint with only the common request data, passing the
 * online callback and the optional offline callback through to StartReadAsync.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Mission : BaseAPI
    {
        static readonly private string ControllerName = "mission";

        public static void area(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
