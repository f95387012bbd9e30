/*
 * Wraps four endpoints of the "flag" controller. Each method writes the shared static CONTROL and
 * METHOD of BaseAPI and builds a request from CreateCommonData. It then hands StartReadAsync its
 * callbacks and the URL SERVER_URL + "flag/" + the method name.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Flag : BaseAPI
    {
        static readonly private string ControllerName = "flag";

        public static void get_list(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // MethodBase.GetCurrentMethod().Name yields "get_list" here, so the C# method name is
            // the endpoint name and must match the server's route.
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void complete_mission(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        // キャラクターイベントフラグ更新
        public static void chara_event_complete(string _flag_id, string _chara_event_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // Both ids are the caller's strings, passed with no conversion. They are stored under
            // keys taken from s_Name and added on top of the common data.
            sendData[s_Name[DATA.FLAG]] = _flag_id;
            sendData[s_Name[DATA.CHARA_EVENT_ID]] = _chara_event_id;
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void check_mission(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
