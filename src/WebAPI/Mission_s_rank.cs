/*
 * Sends one request to "mission_s_rank/check_s_rank" containing only the common request data. The
 * URL's last segment is this method's own name, read by reflection at call time.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Mission_s_rank : BaseAPI
    {
        static readonly private string ControllerName = "mission_s_rank";

        public static void check_s_rank(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

    }
}
