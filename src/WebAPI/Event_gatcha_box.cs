/*
 * Sends requests to the "Event_gatcha_box" controller. Its name keeps capitals, and the URL uses
 * it exactly as written, for example SERVER_URL + "Event_gatcha_box/play". play, get_prize_list
 * and reset each send the caller's event_prefix under DATA.EVENT_PREFIX, and play also sends
 * times. get_valid_id sends only the common data.
 */
using System;
using System.Reflection;

namespace WebAPI
{
	public class Event_gatcha_box : BaseAPI
	{
		#region API names
		private static readonly string ControllerName = "Event_gatcha_box";
		#endregion

		/// <summary>
		/// times is sent as a decimal string, so 10 becomes "10". No range check is done here, so
		/// zero or negative values are passed on unchanged.
		/// </summary>
		public static void play(string event_prefix, int times,Action _online_cb, Action _offline_cb = null) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user [s_Name [DATA.EVENT_PREFIX]] = event_prefix;
			_user [s_Name [DATA.TIMES]] = times.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		public static void get_prize_list(string event_prefix, Action _online_cb, Action _offline_cb = null) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user [s_Name [DATA.EVENT_PREFIX]] = event_prefix;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		public static void reset(string event_prefix, Action _online_cb, Action _offline_cb = null) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user [s_Name [DATA.EVENT_PREFIX]] = event_prefix;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		public static void get_valid_id(Action _online_cb, Action _offline_cb = null) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}
	}
}
