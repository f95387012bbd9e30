/*
 * Wraps two endpoints of the "mail" controller. check sends only the common data, while read adds
 * two ids before calling StartReadAsync with the same URL pattern.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Mail : BaseAPI
    {
        static readonly private string ControllerName = "mail";


        public static void check(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void read(int _mail_duid, int _mail_id,System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // The two ids go under different keys: _mail_duid under ID and _mail_id under MAIL_ID,
            // both as decimal strings. The order of the arguments therefore decides which key each
            // value lands in.
            sendData[s_Name[DATA.ID]] = _mail_duid.ToString();
            sendData[s_Name[DATA.MAIL_ID]] = _mail_id.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

    }
}
