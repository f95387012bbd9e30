/*
 * Sends two parameterless requests, check and get, to the Treasure_box controller, and both carry
 * only the common data. Each method sets the shared CONTROL and METHOD fields first, because the
 * URL passed to StartReadAsync is built from them.
 */
using System;
using System.Reflection;
using Garrimex;

namespace WebAPI
{
    public class Treasure_box : BaseAPI
    {
        //========================================================================================
        //コントローラ名
        private static readonly string ControllerName = "Treasure_box";

        //========================================================================================
        /// <summary>
        /// Treasure_box_動作_ボックス確認
        /// </summary>
        public static void check(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // This resolves to "check", so the URL is SERVER_URL + "Treasure_box/check".
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Treasure_box_動作_獲得した報酬取得
        /// </summary>
        public static void get(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // This matches check except for the method name, which alone selects the endpoint
            // "Treasure_box/get".
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }
    }
}
