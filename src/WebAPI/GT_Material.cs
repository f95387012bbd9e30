/*
 * Sends one request to "Gt_material/lottery_multi". It adds the times count, converted to a
 * string, to the common data before StartReadAsync, so 10 becomes "10".
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class GT_Material : BaseAPI
    {
        static readonly private string ControllerName = "Gt_material";

        public static void lottery_multi(int times ,System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.TIMES]] = times.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
