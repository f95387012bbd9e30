/*
 * Sends three requests to the "drop_list" controller, using the same pattern as the other BaseAPI
 * subclasses. Each call sets the shared CONTROL and METHOD fields, builds the common data, adds
 * any arguments, and calls StartReadAsync with SERVER_URL + CONTROL + "/" + METHOD.
 * check_data_exist and get_drop_list send only the common data.
 */
using System;
using System.Reflection;

namespace WebAPI
{
	public class Drop_list : BaseAPI
	{
		#region API names
		private static readonly string ControllerName = "drop_list";
		#endregion

		
		public static void check_data_exist( Action _online_cb, Action _offline_cb = null ) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}


		/// <summary>
		/// Stores the JSON text unchanged under DATA.DROP_LIST. Nothing here parses or validates
		/// it, so malformed text is sent as it is.
		/// </summary>
		public static void send_drop_list_first( string _drop_list_json, Action _online_cb, Action _offline_cb = null ) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user [s_Name [DATA.DROP_LIST]] = _drop_list_json;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}


		public static void get_drop_list( Action _online_cb, Action _offline_cb = null ) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}
	}
}
