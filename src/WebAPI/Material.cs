/*
 * Wraps three endpoints of the "material" controller. Each sets the shared CONTROL and METHOD,
 * adds its own fields to the common data and calls StartReadAsync.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class Material : BaseAPI
    {
        static readonly private string ControllerName = "material";

		public static void get_material(System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData sendData = CreateCommonData();
			StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
		}

		public static void reduce(int _duid, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData sendData = CreateCommonData();
			// The single id is sent as a decimal string under the ID key, so _duid 7 becomes "7".
			sendData[s_Name[DATA.ID]] = _duid.ToString();
			StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
		}

		public static void scrap_batch(string [] _types, int [] _quantitys, System.Action _online_cb, System.Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			JsonData sendData = CreateCommonData();
			// The types and the quantities are sent as two separate fields in a single request,
			// converted by setStringArray and setIntArray respectively.
			sendData[s_Name[DATA.TYPES]] = setStringArray(_types);
			sendData[s_Name[DATA.QUANTITYS]] = setIntArray(_quantitys);
			StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
		}
	}
}
