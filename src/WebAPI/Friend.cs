/*
 * Wraps thirteen endpoints of the "Friend" controller. They differ only in the endpoint name and
 * in the fields added to the common data: a search id string, one id, an id array, or four unit
 * ids. Every method follows the same order: set the shared static CONTROL, set METHOD from its own
 * name by reflection, build the common data, add its fields, then call StartReadAsync with
 * SERVER_URL + CONTROL + "/" + METHOD. Because CONTROL and METHOD are static members of BaseAPI,
 * each call overwrites the previous values before its URL is built. Only get_planet switches
 * controller, and it does so while a tutorial is running.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
	#region IN

	// friend id

	public class Friend : BaseAPI
    {
        /// <summary>
        /// The name string is used verbatim as the URL's controller segment, so its capitalisation
        /// reaches the server exactly as written.
        /// </summary>
        static readonly private string ControllerName = "Friend";

        public static void request(string friend_search_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // The search id string is sent unchanged under the FRIEND_SEARCH_ID key; search and
            // request_check send it the same way.
            sendData[s_Name[DATA.FRIEND_SEARCH_ID]] = friend_search_id;
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void agree(int friend_apply_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // The int id is converted with ToString, so 42 is sent as the string "42". cancel and
            // reject send their id under the same ID key.
            sendData[s_Name[DATA.ID]] = friend_apply_id.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void agree_all(int[] friend_request_ids, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // The whole id array goes through setIntArray and is stored under the IDS key in a
            // single request rather than one request per id; cancel_all does the same.
            sendData[s_Name[DATA.IDS]] = setIntArray(friend_request_ids);
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void cancel(int friend_request_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.ID]] = friend_request_id.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void cancel_all(int[] friend_request_ids, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.IDS]] = setIntArray(friend_request_ids);
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void reject(int friend_request_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.ID]] = friend_request_id.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void get_request_list(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            // No fields beyond the common data are added. get_list and get_reserve_unit differ
            // from this method only in the endpoint name taken from METHOD.
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void get_list(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void get_planet(System.Action _online_cb, System.Action _offline_cb = null)
        {
            // While UserData.Root.IsTutorial is true, CONTROL becomes Tutorial.ControllerName, so
            // the request goes to that controller's get_planet endpoint instead of
            // Friend/get_planet; METHOD is unchanged.
            CONTROL = (UserData.Root.IsTutorial == false) ? ControllerName : Tutorial.ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void search(string friend_search_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.FRIEND_SEARCH_ID]] = friend_search_id;
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void request_check(string friend_search_id, int friend_duid, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.FRIEND_SEARCH_ID]] = friend_search_id;
            // friend_duid is sent as a string under the PLANET_USER_ID key next to the search id,
            // so 1001 becomes "1001".
            sendData[s_Name[DATA.PLANET_USER_ID]] = friend_duid.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void get_reserve_unit(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void set_reserve_unit(int pilot_id,int robot_id,int arms1_id,int arms2_id, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            // All four ids are converted to strings and sent together in one request, each under
            // its own key. Their values are not checked, so zero or negative ids are passed
            // through as they are.
            sendData[s_Name[DATA.PILOT_ID]] = pilot_id.ToString();
            sendData[s_Name[DATA.ROBOT_ID]] = robot_id.ToString();
            sendData[s_Name[DATA.ARMS1_ID]] = arms1_id.ToString();
            sendData[s_Name[DATA.ARMS2_ID]] = arms2_id.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }

	#endregion IN
}
