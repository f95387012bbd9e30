/*
 * Sends stage-progress requests to the server's sortie endpoints. start, start2 and update_stg
 * each copy a long list of stage values into the common JsonData, turning single integers into
 * strings with ToString and integer arrays into values through setIntArray. The other methods send
 * one or two strings or nothing beyond the common data. As in the other controllers, CONTROL and
 * METHOD are set first and joined with SERVER_URL to form the URL passed to StartReadAsync, and
 * results come back only through the callbacks.
 */
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	/// <summary>
	/// ステージ開始：
	/// </summary>
	public class Sortie : BaseAPI
	{
		/// <summary>
		/// This is the lowercase path segment for every request here, so get_stg posts to
		/// SERVER_URL followed by "sortie/get_stg".
		/// </summary>
		private static readonly string	ControllerName = "sortie";

		/// <summary>
		/// ステージ開始
		/// </summary>
		public static void	start( string _map_no, int _team_no, int _point_now, int _point_next, int[] _passing, int _state, int _planet_user_id, int[] _battle_team_ids, int _enemy_set_no, int _first_distance, int _costg, int _costp, int _costr, int _costn, string _area_id, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _map_no and _area_id are already strings and are stored as given, while every int
			// below is converted with ToString, so a _team_no of 3 is sent as "3".
			_param[s_Name[ DATA.MAP_NO ]]			= _map_no;
			_param[s_Name[ DATA.TEAM_NO ]]			= _team_no.ToString ();
			_param[s_Name[ DATA.POINT_NOW ]]		= _point_now.ToString ();
			_param[s_Name[ DATA.POINT_NEXT ]]		= _point_next.ToString ();
			// The passed points here and the battle team ids below are int arrays handed to
			// setIntArray rather than converted with ToString.
			_param[s_Name[ DATA.PASSING ]]			= setIntArray( _passing );
			// The _state argument is stored under the STG_STATE key, not a key named after the
			// parameter.
			_param[s_Name[ DATA.STG_STATE ]]		= _state.ToString ();
			_param[s_Name[ DATA.PLANET_USER_ID ]]	= _planet_user_id.ToString ();
			_param[s_Name[ DATA.BATTLE_TEAM_IDS ]]	= setIntArray( _battle_team_ids );
			_param[s_Name[ DATA.ENEMY_SET_NO ]]		= _enemy_set_no.ToString ();
			_param[s_Name[ DATA.FIRST_DISTANCE ]]	= _first_distance.ToString ();
			// The four cost arguments go under separate keys, COST_G, COST_P, COST_R and COST_N,
			// matching _costg, _costp, _costr and _costn in turn.
			_param[s_Name[ DATA.COST_G ]]			= _costg.ToString ();
			_param[s_Name[ DATA.COST_P ]]			= _costp.ToString ();
			_param[s_Name[ DATA.COST_R ]]			= _costr.ToString ();
			_param[s_Name[ DATA.COST_N ]]			= _costn.ToString ();
			_param[s_Name[ DATA.AREA_ID ]]			= _area_id;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// This builds exactly the same fields as start, and only METHOD differs, so the request
		/// goes to "sortie/start2" instead of "sortie/start".
		/// </summary>
		public static void	start2( string _map_no, int _team_no, int _point_now, int _point_next, int[] _passing, int _state, int _planet_user_id, int[] _battle_team_ids, int _enemy_set_no, int _first_distance, int _costg, int _costp, int _costr, int _costn, string _area_id, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			_param[s_Name[ DATA.MAP_NO ]]			= _map_no;
			_param[s_Name[ DATA.TEAM_NO ]]			= _team_no.ToString ();
			_param[s_Name[ DATA.POINT_NOW ]]		= _point_now.ToString ();
			_param[s_Name[ DATA.POINT_NEXT ]]		= _point_next.ToString ();
			_param[s_Name[ DATA.PASSING ]]			= setIntArray( _passing );
			_param[s_Name[ DATA.STG_STATE ]]		= _state.ToString ();
			_param[s_Name[ DATA.PLANET_USER_ID ]]	= _planet_user_id.ToString ();
			_param[s_Name[ DATA.BATTLE_TEAM_IDS ]]	= setIntArray( _battle_team_ids );
			_param[s_Name[ DATA.ENEMY_SET_NO ]]		= _enemy_set_no.ToString ();
			_param[s_Name[ DATA.FIRST_DISTANCE ]]	= _first_distance.ToString ();
			_param[s_Name[ DATA.COST_G ]]			= _costg.ToString ();
			_param[s_Name[ DATA.COST_P ]]			= _costp.ToString ();
			_param[s_Name[ DATA.COST_R ]]			= _costr.ToString ();
			_param[s_Name[ DATA.COST_N ]]			= _costn.ToString ();
			_param[s_Name[ DATA.AREA_ID ]]			= _area_id;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// ステージ結果報告
		/// </summary>
		public static void	result( int[] _girl_duids, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// _girl_duids is stored under the generic IDS key, the same key other controllers use
			// for their id arrays.
			_param[s_Name[ DATA.IDS ]] = setIntArray( _girl_duids );

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// 出撃チェック
		/// </summary>
		public static void	title_sortie_check( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// ステージ状態更新
		/// </summary>
		public static void	update_stg( string _map_no, int _team_no, int _point_now, int _point_next, int[] _passing, int _state, int _planet_user_id, int[] _battle_team_ids, int _enemy_set_no, int _first_distance, float _sp_gauge, int _skip_mode, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			// update_stg repeats the first ten fields of start in the same order, then drops the
			// costs and area id and adds the SP gauge and skip mode.
			_param[s_Name[ DATA.MAP_NO ]]			= _map_no;
			_param[s_Name[ DATA.TEAM_NO ]]			= _team_no.ToString ();
			_param[s_Name[ DATA.POINT_NOW ]]		= _point_now.ToString ();
			_param[s_Name[ DATA.POINT_NEXT ]]		= _point_next.ToString ();
			_param[s_Name[ DATA.PASSING ]]			= setIntArray( _passing );
			_param[s_Name[ DATA.STG_STATE ]]		= _state.ToString ();
			_param[s_Name[ DATA.PLANET_USER_ID ]]	= _planet_user_id.ToString ();
			_param[s_Name[ DATA.BATTLE_TEAM_IDS ]]	= setIntArray( _battle_team_ids );
			_param[s_Name[ DATA.ENEMY_SET_NO ]]		= _enemy_set_no.ToString ();
			_param[s_Name[ DATA.FIRST_DISTANCE ]]	= _first_distance.ToString ();
			// The float goes through float.ToString with the invariant culture, so 1.5 is always
			// sent as "1.5".
			_param[s_Name[ DATA.SP_GAUGE ]]			= _sp_gauge.ToString ( System.Globalization.CultureInfo.InvariantCulture );
			// _skip_mode is sent as its ToString text.
			_param[s_Name[ DATA.SKIP_MODE ]]		= _skip_mode.ToString();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		/// <summary>
		/// ステージ状態取得
		/// </summary>
		public static void	get_stg( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			// This sends only the common data, while update_stg sends the full stage state.
			JsonData _param	= CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}

		//--------------------------------------------
		// 採掘停止処理
		//--------------------------------------------
		public static void	resource( string _map_no, string _map_point, System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param	= CreateCommonData();
			// The map number and map point are both strings and are sent unchanged.
			_param[s_Name[ DATA.MAP_NO ]]		= _map_no;
			_param[s_Name[ DATA.MAP_POINT ]]	= _map_point;

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}
	}
}
