/*
 * Client calls for the "user" server controller. Each method sets the shared CONTROL and METHOD
 * fields, builds a JSON body from the common data plus its own keys, and posts it to SERVER_URL +
 * controller + "/" + method through StartReadAsync with the caller's callbacks. METHOD comes from
 * reflection, so the endpoint is the C# method's own name, and renaming a method changes the URL
 * it calls. CONTROL is inherited static state that the other API classes also write. It is set at
 * the top of each call, right before the URL is built from it.
 */
using System;
using System.Reflection;
using LitJson;

using WebAPI;

namespace WebAPI {
    public class User: BaseAPI {
        private static readonly string ControllerName = "user";

        /// <summary>
        /// Registers the device and nickname; note that _gid is stored under the PILOT_TYPE key,
        /// not a key of its own.
        /// </summary>
        public static void create(string _terminal_id, string _nickname, string _model, string _os, string _device_token, string _gid, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.TERMINAL_ID]]     = _terminal_id;
            data[s_Name[DATA.NICKNAME]]        = _nickname;
            data[s_Name[DATA.MODEL]]           = _model;
            data[s_Name[DATA.OS]]              = _os;
            data[s_Name[DATA.DEVICE_TOKEN]]    = _device_token;
            data[s_Name[DATA.PILOT_TYPE]]      = _gid;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Sends only the common data.
        /// </summary>
        public static void login(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Adds the current TeamListMax, as a string, under the NO key.
        /// </summary>
        public static void login_all(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.NO]] = UserData.Root.TeamListMax.ToString();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        public static void login_check(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Unlike the other calls, passes null instead of a common data body.
        /// </summary>
        public static void logout(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, null, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// This and the following open and tutorial calls send the same common body and differ only
        /// in the endpoint name taken from the method.
        /// </summary>
        public static void repair_open(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        public static void build_open(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        public static void observe_open(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        public static void team_open(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }
        public static void exit_tutorial(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// The word to check goes under the WORD key.
        /// </summary>
        public static void ngword(String _word, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.WORD]] = _word;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Reuses the WORD key for the new name, so the server reads the name from the same field
        /// as ngword.
        /// </summary>
        public static void change_name(String _name, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.WORD]] = _name;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        public static void check_user_exist(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// The play time is sent as the caller's string without conversion.
        /// </summary>
        public static void set_total_play_time(String _total_play_time, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.TOTAL_PLAY_TIME]] = _total_play_time;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Sends just the token, separate from the one passed at create.
        /// </summary>
        public static void device_token(String _device_token, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.DEVICE_TOKEN]] = _device_token;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }
    }
}
