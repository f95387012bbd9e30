/*
 * Sends the ticker controller's get_ticker request, carrying only the common data from
 * CreateCommonData, and forwards the online and offline callbacks to StartReadAsync.
 */
using System;
using System.Reflection;
using Garrimex;

namespace WebAPI
{
    public class Ticker : BaseAPI
    {
        //========================================================================================
        //コントローラ名
        private static readonly string ControllerName = "ticker";

        //========================================================================================
        /// <summary>
        /// Ticker_動作_ティッカー取得
        /// </summary>
        public static void get_ticker(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // The endpoint comes from this method's name, giving SERVER_URL + "ticker/get_ticker".
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }
    }
}
