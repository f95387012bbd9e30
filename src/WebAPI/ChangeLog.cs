/*
 * Handles account handover codes and passwords on the server: creating and reissuing codes,
 * updating a code with device details, checking a code and password pair, and registering or
 * checking a password. Each method sets CONTROL and METHOD, adds its string fields to
 * CreateCommonData, and posts to SERVER_URL + CONTROL + "/" + METHOD.
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class ChangeLog : BaseAPI
{
	/// <summary>
	/// Lower-case path segment used by every call in this class.
	/// </summary>
	private static readonly string ControllerName = "changelog";

	/// <summary>auth_codeテーブルの生成</summary>
	public static void create(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>引継ぎコードの更新</summary>
	public static void update(string _hash, string _code, string _terminal_id, string _model, string _pass, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// Code, terminal id, model and password are copied into the request as given, with no
		// conversion or checks here.
		request[s_Name[DATA.CODE]] = _code;
		request[s_Name[DATA.TERMINAL_ID]] = _terminal_id;
		request[s_Name[DATA.MODEL]] = _model;
		request[s_Name[DATA.PASS]] = _pass;
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>引継ぎコード、パスワードの照合</summary>
	public static void check(string _code, string _pass, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		request[s_Name[DATA.CODE]] = _code;
		request[s_Name[DATA.PASS]] = _pass;
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>パスワードの設定状況を返す</summary>
	public static void pass_exist_check(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		// pass_exist_check, create and code_reissue send only the common data and differ solely by
		// the method name in the URL.
		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>再設定用パスワードの登録</summary>
	public static void pass_regist(string _pass, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// The password is sent as given under the PASS key.
		request[s_Name[DATA.PASS]] = _pass;
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>引継ぎコードの再発行</summary>
	public static void code_reissue(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

}

}
