/*
 * Sends one request to "maintenance/get_maintenance_message" with only the common request data,
 * forwarding the online callback and the optional offline callback to StartReadAsync. The endpoint
 * name is read from the method name by reflection.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
	#region IN

	// maintenance

	public class Maintenance : BaseAPI
	{
		static readonly private string ControllerName = "maintenance";

		public static void get_maintenance_message(System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData sendData = CreateCommonData();
			StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
		}
	}

	#endregion IN
}
