/*
 * Sends requests to the resource controller: one fetch, one time-over notice and one resource
 * reduction carrying four costs. Each method sets CONTROL and METHOD, builds the common data and
 * posts through StartReadAsync.
 */
using System;
using System.Reflection;
using UnityEngine;
using LitJson;


namespace WebAPI
{
	/// <summary>
	/// 資源API群
	/// </summary>
    public class Resource : BaseAPI
    {
		private static readonly string ControllerName = "resource";

		/// <summary>
		/// 資源取得
		/// </summary>
		public static void get_resource(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		

		/// <summary>
		/// タイムオーバー
		/// </summary>
		public static void timeover(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			// Shares the name timeover with Pilot.timeover but posts to resource/timeover because
			// CONTROL differs.
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		/// <summary>
		/// 資源消費
		/// </summary>
		public static void reduce(int _costg, int _costp, int _costr, int _costn, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			// Costs are converted from int to string, so 50 is sent as "50"; each goes under its
			// own key, so the order of these lines does not change the body.
			json[s_Name[DATA.COST_G]] = _costg.ToString();
			json[s_Name[DATA.COST_P]] = _costp.ToString();
			json[s_Name[DATA.COST_R]] = _costr.ToString();
			json[s_Name[DATA.COST_N]] = _costn.ToString();
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
    }
}
