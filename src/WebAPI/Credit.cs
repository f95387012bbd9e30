/*
 * Fetches the latest credit information from the credit controller, sending only the common
 * request data to SERVER_URL + "credit/get_credit".
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class Credit : BaseAPI
{
	private static readonly string ControllerName = "credit";

	/// <summary>クレジット最新情報の取得</summary>
	public static void get_credit(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
