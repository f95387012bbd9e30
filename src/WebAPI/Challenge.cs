/*
 * Fetches the challenge list and claims one challenge's reward through the "Challenge" controller.
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class Challenge : BaseAPI
{
	/// <summary>
	/// Unlike the lower-case names in the other classes, this one starts with a capital, and it
	/// goes into the URL exactly as written.
	/// </summary>
	private static readonly string ControllerName = "Challenge";
	

	/// <summary>全達成リストを返す</summary>
	public static void check_challenge_list(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>チャレンジ受け取り</summary>
	public static void receive_reward(int _challenege_id, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// The id is sent as a decimal string, so 12 is sent as "12".
		request[s_Name[DATA.CHALLENGE_ID]] = _challenege_id.ToString();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
