/*
 * Notifies the server about action point time-outs and asks it to restore them, using the same
 * CONTROL, METHOD and StartReadAsync steps as the other classes here.
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class Battle_point : BaseAPI
{
	private static readonly string ControllerName = "battle_point";

	/// <summary>行動ポイントタイムオーバー通知</summary>
	public static void timeover(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		// Nothing beyond the common data is sent.
		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>タイムオーバー全快</summary>
	public static void recover_one(bool _use_item, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// recover_one and recover_all build identical requests, so only the method name in the URL
		// tells the server which recovery to apply.
		request[s_Name[DATA.USE_ITEM]] = boolToStr(_use_item);
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>グループタイムオーバー全快</summary>
	public static void recover_all(bool _use_item, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		request[s_Name[DATA.USE_ITEM]] = boolToStr(_use_item);
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
