/*
 * Sends system checks to the server's sys endpoints: two version checks, a maintenance check and a
 * map-skip check. None of them adds parameters beyond CreateCommonData, so the requests differ
 * only in their URL's final segment, which comes from the method name.
 */
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	/// <summary>
	/// SYSコントローラ：
	/// </summary>
	public class Sys : BaseAPI
	{
		private static readonly string	ControllerName = "sys";
		/// <summary>
		/// 1回目のバージョンチェック機能
		/// バージョン情報を更新する必要がある場合、メンテナンス画面を表示する
		/// </summary>
		public static void	check_version_first( System.Action _online_cb, System.Action _offline_cb = null )
		{
			// check_version_first and check_version send identical payloads, so only the path,
			// "sys/check_version_first" versus "sys/check_version", tells the server which check
			// is meant.
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 2回目のバージョンチェック機能
		/// アセットバンドル情報を更新する必要がある可能性がある場合はここでアセットの更新を行う
		/// </summary>
		public static void	check_version( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// ログイン直前のメンテナンス状態チェック
		/// </summary>
		public static void	check_maintenance( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// マップスキップ条件確認
		/// </summary>
		public static void	check_map_direction_skip( System.Action _online_cb, System.Action _offline_cb = null )
		{
			// This posts to "sys/check_map_direction_skip" with no map number, so only the common
			// data identifies the request.
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}
	}
}
