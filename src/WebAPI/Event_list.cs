/*
 * Sends the single get_event_list request to the "Event_list" controller. It carries only the data
 * from CreateCommonData and hands both callbacks to StartReadAsync.
 */
using LitJson;
using System;
using System.Reflection;

namespace WebAPI
{
	public class Event_list : BaseAPI
	{
		#region API names
		private static readonly string ControllerName = "Event_list";
		#endregion

		public static void get_event_list( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}
	}
}
