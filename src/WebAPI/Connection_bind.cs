/*
 * Sends combined requests to the Connection_bind controller. abs_call_apis and ccc_all wrap a
 * caller-supplied array of JsonData with arrayToData under API_DATA, and ccc_all also adds the
 * total play time. lobby_all and factory_all send id arrays, while notice_check_apis sends only
 * the common data. Every method sets CONTROL and METHOD before StartReadAsync builds the URL from
 * them.
 */
using LitJson;
using System.Reflection;
using Garrimex;
using UnityEngine;

namespace WebAPI
{
	/// <summary>
	/// 通信時にいろいろまとめて実行するAPIクラス
	/// </summary>
	public class Connection_bind : BaseAPI
	{
		private static readonly string ControllerName = "Connection_bind";

		/// <summary>
		/// 別のAPIを複数呼ぶ
		/// </summary>
		public static void abs_call_apis(JsonData[] api_data, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData request = CreateCommonData();
			// The whole array becomes one value under API_DATA; its entries are passed on as the
			// caller built them.
			request[s_Name[DATA.API_DATA]] = arrayToData(api_data);
			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
		}
		/// <summary>
		/// アプリを開いたタイミングで、すぐ通信して確認すべきAPI
		/// </summary>
		public static void notice_check_apis(System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData request = CreateCommonData();
			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
		}
		/// <summary>
		/// 通信が必要になるタイミングでまとめて通信する
		/// </summary>
		public static void ccc_all(JsonData[] api_data, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData request = CreateCommonData();
			request[s_Name[DATA.API_DATA]] = arrayToData(api_data);
			// Reads PlayTime from UserData.ULog.Play at call time and sends its string form, so
			// the value is current as of this request.
			request[s_Name[DATA.TOTAL_PLAY_TIME]] = UserData.ULog.Play["PlayTime"].ToString();
			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
		}
		/// <summary>
		/// コンストラクタ切り替え時にいろいろまとめて実行するAPI
		/// </summary>
		public static void lobby_all(int[] girl_ids, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData request = CreateCommonData();
			// The girl ids travel under the generic IDS key.
			request[s_Name[DATA.IDS]] = setIntArray(girl_ids);
			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
		}
		/// <summary>
		/// 製造画面呼び出し時にいろいろ実行するAPI
		/// </summary>
		public static void factory_all(int[] robot_ids, int[] arms_ids, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData request = CreateCommonData();
			request[s_Name[DATA.ROBOT_IDS]] = setIntArray(robot_ids);
			// Robot and arms ids go as two separate arrays.
			request[s_Name[DATA.ARMS_IDS]] = setIntArray(arms_ids);
			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
		}
	}
}
