/*
 * Sends requests to the server's robot endpoints, one static method per endpoint. Every method
 * follows the same order: it sets the inherited CONTROL and METHOD fields, starts a JsonData from
 * CreateCommonData, and adds its own fields under keys looked up in s_Name. It then passes
 * SERVER_URL + CONTROL + "/" + METHOD to StartReadAsync together with the online and offline
 * callbacks. The methods return nothing, so results arrive only through those callbacks. repair
 * and repair_rapid switch to the tutorial controller while the user is in the tutorial.
 */
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	/// <summary>
	/// ロボットコントローラ：
	/// </summary>
	public class Robot : BaseAPI
	{
		/// <summary>
		/// This is the path segment for every request in this class, except where repair and
		/// repair_rapid switch controllers. For example, get_repair_state posts to SERVER_URL
		/// followed by "robot/get_repair_state".
		/// </summary>
		private static readonly string	ControllerName = "robot";

		/// <summary>
		/// 修復状況の確認
		/// </summary>
		public static void	get_repair_state( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			// GetCurrentMethod returns the executing method, so its C# name becomes the last path
			// segment of the URL, and renaming the method changes the endpoint it calls.
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			// The URL is built from CONTROL and METHOD as just assigned, so in every method these
			// two assignments must come before this call.
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 修復処理
		/// </summary>
		public static void	repair( string _id, string _repair_no, int _percentage, System.Action _online_cb, System.Action _offline_cb = null, bool _force_offline = false )
		{
			// While UserData.Root.IsTutorial is true, CONTROL becomes Tutorial.ControllerName, so
			// the URL ends in that controller's name plus "/repair" instead of "robot/repair".
			CONTROL			= UserData.Root.IsTutorial ? Tutorial.ControllerName : ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ID ]]			= _id;
			_param[s_Name[ DATA.REPAIR_NO ]]	= _repair_no;
			// _percentage is stored as an int JsonData value, whereas other integer arguments in
			// this file, such as rankup's _duid, are first turned into strings with ToString.
			_param[s_Name[ DATA.PERCENTAGE ]]	= _percentage;

			// _force_offline is handed to StartReadAsync unchanged, and its effect is decided
			// there.
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb, _force_offline );
		}

		/// <summary>
		/// 即時修復確認
		/// </summary>
		public static void	repair_check( string _id, string _holder_id, string _repair_no, System.Action _online_cb, System.Action _offline_cb = null, bool _force_offline = false )
		{
			// Unlike repair and repair_rapid, this check always uses the robot controller, even
			// during the tutorial.
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ID ]]			= _id;
			_param[s_Name[ DATA.HOLDER_ID ]]	= _holder_id;
			_param[s_Name[ DATA.REPAIR_NO ]]	= _repair_no;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb, _force_offline );
		}

		/// <summary>
		/// 即時修復申請
		/// </summary>
		public static void	repair_rapid( string _id, string _holder_id, string _repair_no, bool _use_item, System.Action _online_cb, System.Action _offline_cb = null, bool _force_offline = false )
		{
			// This uses the same tutorial switch as repair, so the rapid-repair request goes to
			// the tutorial controller while IsTutorial is true.
			CONTROL			= UserData.Root.IsTutorial ? Tutorial.ControllerName : ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ID ]]			= _id;
			_param[s_Name[ DATA.HOLDER_ID ]]	= _holder_id;
			_param[s_Name[ DATA.REPAIR_NO ]]	= _repair_no;
			// The bool is sent as the string "1" for true and "0" for false, not as a JSON
			// boolean.
			_param[s_Name[ DATA.USE_ITEM ]]		= _use_item ? "1": "0";

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb, _force_offline );
		}

		/// <summary>
		/// 修復完了
		/// </summary>
		public static void	repair_complete( string _id, string _holder_id, string _repair_no, System.Action _online_cb, System.Action _offline_cb = null, bool _force_offline = false )
		{
			// Completion, and cancel below, carry the same three identifiers as repair_check and
			// also stay on the robot controller during the tutorial.
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ID ]]			= _id;
			_param[s_Name[ DATA.HOLDER_ID ]]	= _holder_id;
			_param[s_Name[ DATA.REPAIR_NO ]]	= _repair_no;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb, _force_offline );
		}

		/// <summary>
		/// 修復キャンセル
		/// </summary>
		public static void	repair_cancel( string _id, string _holder_id, string _repair_no, System.Action _online_cb, System.Action _offline_cb = null, bool _force_offline = false )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.ID ]]			= _id;
			_param[s_Name[ DATA.HOLDER_ID ]]	= _holder_id;
			_param[s_Name[ DATA.REPAIR_NO ]]	= _repair_no;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb, _force_offline );
		}

		/// <summary>
		/// スクラップリストの取得
		/// </summary>
		public static void	get_scrap_list( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// スクラップ処理
		/// </summary>
		public static void	scrap_batch( string _ids, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _ids is sent as the single string it arrives as, whereas result and get_data pass
			// int arrays through setIntArray.
			_param[s_Name[ DATA.IDS ]] = _ids;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// モジュールの修復
		/// </summary>
		public static void	result( int[] _ids, int[] _hps, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _ids and _hps are converted separately and nothing here compares their lengths, so
			// matching each id to an hp by index is up to the caller and the server.
			_param[s_Name[ DATA.IDS ]] = setIntArray( _ids );
			_param[s_Name[ DATA.HPS ]] = setIntArray( _hps );

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// データ開放用ID取得
		/// </summary>
		public static void	get_ids( System.Action _online_cb = null, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// データ開放
		/// </summary>
		public static void	get_data( int[] _duids, System.Action _online_cb = null, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// The duids go under the same IDS key that scrap_batch and result use, so only the
			// endpoint tells the server what they are.
			_param[s_Name[ DATA.IDS ]] = setIntArray( _duids );

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 合成キャラクター確認
		/// </summary>
		public static void	strength( int _target_id, int[] _source_ids, System.Action _online_cb = null, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _target_id is sent as its decimal string, so 42 becomes "42", while _source_ids goes
			// through setIntArray.
			_param[s_Name[ DATA.TARGET_ID ]] = _target_id.ToString();
			_param[s_Name[ DATA.SOURCE_IDS ]] = setIntArray( _source_ids );

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// クラスアップ
		/// </summary>
		public static void	rankup( int _duid, System.Action _online_cb = null, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// The duid is sent under the ID key as a string, so a duid of 7 is sent as "7".
			_param[s_Name[ DATA.ID ]] = _duid.ToString();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// This sends only the common data, and both callbacks are optional here, unlike
		/// get_repair_state where the online callback is required.
		/// </summary>
		public static void	repair_check_ccc( System.Action _online_cb = null, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 全てのロボットを即時修繕する
		/// </summary>
		public static void	robot_recovery( System.Action _online_cb, System.Action _offline_cb = null )
		{
			// No robot id is passed, so the request carries only the common data from
			// CreateCommonData.
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}
	}
}
