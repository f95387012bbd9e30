/*
 * Sends one request to the "Event_login_board" controller's "check" endpoint with only the common
 * request data, passing the online callback and the optional offline callback through to
 * StartReadAsync.
 */
using System.Reflection;
using LitJson;
using Garrimex;

namespace WebAPI
{
    public class Event_login_board : BaseAPI
    {
        static readonly private string ControllerName = "Event_login_board";

        public static void check(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
