/*
 * Starts cooking and fetches canteen information through the cook controller, each call posting
 * CreateCommonData plus its own fields to SERVER_URL + CONTROL + "/" + METHOD.
 */
using LitJson;
using System.Reflection;
using Garrimex;

namespace WebAPI
{

public class Cook : BaseAPI
{
	private static readonly string ControllerName = "cook";

	/// <summary>料理開始</summary>
	/// <param name = "_cook_id" > 料理のTYPE名 </param>
	/// <param name = "_duid" > 料理を作るパイロットのDUID </param>
	/// <param name = "_is_rely" > 判定でRELYを採用するかどうか </param>
	public static void start_cook(string _cook_id, int _duid, bool _is_rely, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		request[s_Name[DATA.COOK_ID]] = _cook_id;
		// The pilot's DUID goes under the generic ID key as a decimal string.
		request[s_Name[DATA.ID]] = _duid.ToString();
		// The flag is turned into 1 or 0 and then into the string "1" or "0".
		request[s_Name[DATA.RELY]] = (_is_rely ? 1 : 0).ToString();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>食堂情報を取得</summary>
	public static void get_cook(System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();

		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
