/*
 * Requests the "Exp_boost/check_now_boost" endpoint with only the common request data. The URL's
 * last segment comes from the calling method's own name through reflection, so renaming
 * check_now_boost changes the endpoint.
 */
using System.Reflection;
using LitJson;
using Garrimex;

namespace WebAPI
{
    /// <summary>
    /// exp_boost（経験値ブーストイベント）のAPIです
    /// </summary>
    public class Exp_boost : BaseAPI
    {
        static readonly private string ControllerName = "Exp_boost";

        public static void check_now_boost(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
