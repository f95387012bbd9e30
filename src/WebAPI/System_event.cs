/*
 * Builds client requests for the System_event server controller. Each static method writes the
 * controller name and its own method name into the shared static CONTROL and METHOD fields. It
 * then starts from CreateCommonData, adds its event fields and hands the URL built from those two
 * fields, with the payload and callbacks, to StartReadAsync. Because the method name becomes the
 * URL path segment, renaming a method changes the endpoint it calls.
 */
using System;
using System.Reflection;
using LitJson;
using Garrimex;

namespace WebAPI
{
    public class System_event : BaseAPI
    {
        //========================================================================================
        //コントローラ名
        private static readonly string ControllerName = "System_event";

        //========================================================================================
        /// <summary>
        /// System_event_動作_現在のイベント確認
        /// </summary>
		public static void check_now_event(Action _online_cb, Action _offline_cb = null, string _event_prefix = null)
        {
            CONTROL = ControllerName;
            // GetCurrentMethod().Name yields "check_now_event" here, so the request goes to
            // SERVER_URL + "System_event/check_now_event". CONTROL and METHOD must both be set
            // before the URL is concatenated below.
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData jsonData = CreateCommonData();

            jsonData[s_Name[DATA.EVENT_PREFIX]] = _event_prefix;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonData, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// System_event_動作_プレフィックスからのイベント確認
        /// </summary>
		public static void check_entry( string _event_prefix, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData jsonData = CreateCommonData();

            // This is the same payload as check_now_event. The two differ only in endpoint and in
            // whether the prefix argument is optional.
            jsonData[s_Name[DATA.EVENT_PREFIX]] = _event_prefix;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonData, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// System_event_動作_イベント参加
        /// </summary>
		public static void entry(string _event_prefix, string _girl_id, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData jsonData = CreateCommonData();

            jsonData[s_Name[DATA.EVENT_PREFIX]] = _event_prefix;
            // The girl id is passed through as the caller's string, with no ToString conversion.
            jsonData[s_Name[DATA.GIRL_ID]] = _girl_id;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonData, _online_cb, _offline_cb);
        }
        //========================================================================================
        /// <summary>
        /// System_event_動作_難易度変更
        /// </summary>
		public static void change_difficulty(string _event_prefix, int _difficulty, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData jsonData = CreateCommonData();

            jsonData[s_Name[DATA.EVENT_PREFIX]] = _event_prefix;
            // The difficulty is assigned as an int rather than through ToString, so LitJson stores
            // it as a JSON number instead of a string.
            jsonData[s_Name[DATA.DIFFICULTY]] = _difficulty;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonData, _online_cb, _offline_cb);
        }
    }
}
