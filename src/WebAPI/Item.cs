/*
 * Calls "item/get_data" with only the common request data. The endpoint segment comes from the
 * method's own name through reflection, and both callbacks pass straight to StartReadAsync.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Item : BaseAPI
    {
        static readonly private string ControllerName = "item";


        public static void get_data(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
