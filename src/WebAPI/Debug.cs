/*
 * Sends requests to the server's "debug" controller, one static method per endpoint. Each method
 * does the same four steps. It writes the controller name and its own C# method name into the
 * CONTROL and METHOD fields inherited from BaseAPI, and starts from the data returned by
 * CreateCommonData. It then adds its arguments under keys looked up through s_Name[DATA.X].
 * Finally it passes Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, with that data, to
 * StartReadAsync. Because the path comes from reflection, a method's name is also its endpoint
 * name. The methods return nothing, and both callbacks are handed to StartReadAsync unchanged.
 */
using System;
using System.Reflection;

namespace WebAPI
{
	/// <summary>
	/// Every member is static, and the class keeps no state of its own besides ControllerName. Each
	/// call overwrites the shared CONTROL and METHOD fields before using them.
	/// </summary>
	public class Debug : BaseAPI
	{
		#region API names
		/// <summary>
		/// Becomes the first path segment of every request here. For example, star_increase calls
		/// SERVER_URL + "debug/star_increase".
		/// </summary>
		private static readonly string ControllerName = "debug";
		#endregion

		/// <summary>
		/// Sends one integer under DATA.VALUE, formatted with int.ToString(), so 500 is sent as
		/// "500".
		/// </summary>
		public static void resource( int value, Action _online_cb, Action _offline_cb = null )
		{
			// CONTROL has to be set before the URL is built below, because the URL reads CONTROL
			// back rather than using ControllerName directly.
			CONTROL = ControllerName;
			// GetCurrentMethod returns this method's own reflected info, so the endpoint segment
			// is "resource". Renaming the method changes the URL it calls.
			METHOD = MethodInfo.GetCurrentMethod().Name;
			// Starts from the fields every request carries; the next lines add this call's own
			// keys to the same object.
			var _user = CreateCommonData();
			_user[s_Name[DATA.VALUE]] = value.ToString();
			// The URL reads CONTROL and METHOD at this point, so it uses the values set at the top
			// of this same method.
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends two separate counts, distribute under DATA.STAR_DISTRIBUTE and buy under
		/// DATA.STAR_BUY, each as a decimal string.
		/// </summary>
		public static void star_increase( int distribute, int buy, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.STAR_DISTRIBUTE]] = distribute.ToString();
			_user[s_Name[DATA.STAR_BUY]] = buy.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// The id goes under DATA.TYPE, the same key robot_create and arms_create use for their
		/// ids. Only the endpoint name differs between the three.
		/// </summary>
		public static void pilot_create( string _gid, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = _gid;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Passes the whole id array through setStringArray and stores the result under the single
		/// DATA.TYPE key, where pilot_create stores one id.
		/// </summary>
		public static void pilot_create_multi( string[] _ids, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			// An array of n ids still fills only one key; how the ids are combined is left to
			// setStringArray.
			_user[s_Name[DATA.TYPE]] = setStringArray( _ids );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Builds the same data as pilot_create; the request differs only in its path,
		/// "debug/robot_create".
		/// </summary>
		public static void robot_create( string _rid, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = _rid;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Same data shape as pilot_create_multi, sent to "debug/robot_create_multi" by way of its
		/// own method name.
		/// </summary>
		public static void robot_create_multi( string[] _ids, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = setStringArray( _ids );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Adds no keys of its own, so the request carries only the common data, and the endpoint
		/// name alone selects the action.
		/// </summary>
		public static void robot_all_recovery( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// The id goes under DATA.TYPE, like pilot_create and robot_create.
		/// </summary>
		public static void arms_create( string _aid, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = _aid;
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Same shape as pilot_create_multi; only the endpoint segment "arms_create_multi" differs.
		/// </summary>
		public static void arms_create_multi( string[] _ids, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = setStringArray( _ids );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless, like robot_all_recovery; only the common data is sent.
		/// </summary>
		public static void pilot_all_recovery( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; the request body is exactly what CreateCommonData returns.
		/// </summary>
		public static void reset_sortie_battle( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends type under DATA.TYPE and quantity under DATA.QUANTITY. material_increase and
		/// food_increase build identical data and differ only in the endpoint name.
		/// </summary>
		public static void item_increase( string type, int quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = type;
			_user[s_Name[DATA.QUANTITY]] = quantity.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends type and quantity as two separate array values. Nothing here checks that the
		/// arrays have the same length, so callers must keep them paired by index.
		/// </summary>
		public static void item_increase_multi( string[] type, int[] quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = setStringArray( type );
			// setIntArray turns the int array into the single value stored under DATA.QUANTITY.
			_user[s_Name[DATA.QUANTITY]] = setIntArray( quantity );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Same data as item_increase, sent to "debug/material_increase".
		/// </summary>
		public static void material_increase( string type, int quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = type;
			_user[s_Name[DATA.QUANTITY]] = quantity.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Two parallel arrays, as in item_increase_multi, sent to "debug/material_increase_multi";
		/// no length check is done here.
		/// </summary>
		public static void material_increase_multi( string[] type, int[] quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = setStringArray( type );
			_user[s_Name[DATA.QUANTITY]] = setIntArray( quantity );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Same data as item_increase, sent to "debug/food_increase".
		/// </summary>
		public static void food_increase( string type, int quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = type;
			_user[s_Name[DATA.QUANTITY]] = quantity.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Same parallel-array shape as item_increase_multi, sent to "debug/food_increase_multi".
		/// </summary>
		public static void food_increase_multi( string[] type, int[] quantity, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.TYPE]] = setStringArray( type );
			_user[s_Name[DATA.QUANTITY]] = setIntArray( quantity );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Flag names go under DATA.COLUMN and their states under DATA.FLAG_STATE. These are two
		/// parallel arrays that are not length-checked here.
		/// </summary>
		public static void flag( string[] flag, int[] state, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.COLUMN]] = setStringArray( flag );
			_user[s_Name[DATA.FLAG_STATE]] = setIntArray( state );
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends credit under DATA.CREDIT as a decimal string.
		/// </summary>
		public static void credit_increase( int credit, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.CREDIT]] = credit.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Only the level is sent, under DATA.LV, the same key the other param_set methods use for
		/// lv.
		/// </summary>
		public static void param_set_user( int lv, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.LV]] = lv.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Writes fifteen values: duid under DATA.ID and fourteen stats under their own keys. Note
		/// that the parameter defense is stored under DATA.DEFENCE, dexterity under DATA.DEXT and
		/// lucky under DATA.LUCK.
		/// </summary>
		public static void param_set_pilot( int duid, int lv, int rank, int fatigue, int find, int physical, int energy, int gravity, int shoot, int melee, int defense, int search, int elect, int dexterity, int lucky, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			// DATA.ID carries duid here, as it does in param_set_robot and param_set_arms.
			_user[s_Name[DATA.ID]] = duid.ToString();
			_user[s_Name[DATA.LV]] = lv.ToString();
			_user[s_Name[DATA.RANK]] = rank.ToString();
			_user[s_Name[DATA.FATIGUE]] = fatigue.ToString();
			_user[s_Name[DATA.FIND]] = find.ToString();
			_user[s_Name[DATA.PHYSICAL]] = physical.ToString();
			_user[s_Name[DATA.ENERGY]] = energy.ToString();
			_user[s_Name[DATA.GRAVITY]] = gravity.ToString();
			_user[s_Name[DATA.SHOOT]] = shoot.ToString();
			_user[s_Name[DATA.MELEE]] = melee.ToString();
			_user[s_Name[DATA.DEFENCE]] = defense.ToString();
			_user[s_Name[DATA.SEARCH]] = search.ToString();
			_user[s_Name[DATA.ELECT]] = elect.ToString();
			_user[s_Name[DATA.DEXT]] = dexterity.ToString();
			_user[s_Name[DATA.LUCK]] = lucky.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends duid, lv and hp under DATA.ID, DATA.LV and DATA.HP.
		/// </summary>
		public static void param_set_robot( int duid, int lv, int hp, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.ID]] = duid.ToString();
			_user[s_Name[DATA.LV]] = lv.ToString();
			_user[s_Name[DATA.HP]] = hp.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends duid under DATA.ID and arms_version under DATA.ARMS_VERSION.
		/// </summary>
		public static void param_set_arms( int duid, int arms_version, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.ID]] = duid.ToString();
			_user[s_Name[DATA.ARMS_VERSION]] = arms_version.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Like the other parameterless methods below it, this adds no keys; the endpoint name is
		/// the only thing that varies.
		/// </summary>
		public static void tgs_create( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; sends only the common data to "debug/cook_reset".
		/// </summary>
		public static void cook_reset( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; sends only the common data.
		/// </summary>
		public static void dummy_friend( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		public static void probe_rapid( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless, like open_arms_recipe below; the two differ only in endpoint name.
		/// </summary>
		public static void open_cook_recipe( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		public static void open_arms_recipe( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; sends only the common data.
		/// </summary>
		public static void login_bonus_update( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; sends only the common data.
		/// </summary>
		public static void battle_point_reduce( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends point under DATA.RP as a decimal string.
		/// </summary>
		public static void change_rp( int point, Action _online_cb, Action _offline_cb = null ) {
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.RP]] = point.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; the endpoint name alone selects the action.
		/// </summary>
		public static void get_all_challenge( Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Sends challenge_id under DATA.CHALLENGE_ID as a decimal string.
		/// </summary>
		public static void challenge_clear( int challenge_id, Action _online_cb, Action _offline_cb = null )
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user[s_Name[DATA.CHALLENGE_ID]] = challenge_id.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Both counters are sent as given. Nothing here checks how login_count relates to
		/// login_keep_count.
		/// </summary>
		public static void login_days_update(int login_count,int login_keep_count, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			_user [s_Name [DATA.LOGIN_COUNT]] = login_count.ToString();
			_user [s_Name [DATA.LOGIN_KEEP_COUNT]] = login_keep_count.ToString();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}

		/// <summary>
		/// Parameterless; the last endpoint on this controller, sent with only the common data.
		/// </summary>
		public static void holder_max(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodInfo.GetCurrentMethod().Name;
			var _user = CreateCommonData();
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _user, _online_cb, _offline_cb );
		}
	}
}
