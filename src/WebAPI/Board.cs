/*
 * Calls two board endpoints, an update check and the login bonus list fetch; both send only
 * CreateCommonData, so the server tells them apart solely by the method name that reflection puts
 * in the URL.
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class Board : BaseAPI
{
	private static readonly string ControllerName = "board";

	/// <summary>掲示板データ更新チェック</summary>
	public static void check(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
	/// <summary>ログインボーナス一覧取得</summary>
	public static void get_login_bonus_master(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
