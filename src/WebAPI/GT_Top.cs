/*
 * Requests the "Gt_top" controller's "get" endpoint with only the common request data, and
 * forwards the online callback and the optional offline callback unchanged to StartReadAsync.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class GT_Top : BaseAPI
    {
        static readonly private string ControllerName = "Gt_top";

        public static void get(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
