/*
 * Sends battle requests to the server: starting a sortie, reporting its result, the cost check, a
 * time extension and a fetch for all teams. Each method first stores the controller name in
 * CONTROL and its own method name, read by reflection, in METHOD. It then fills a request from
 * CreateCommonData with values keyed through s_Name and hands it to StartReadAsync at SERVER_URL +
 * CONTROL + "/" + METHOD. Every call writes CONTROL and METHOD and reads them right after, so
 * renaming a method changes the endpoint it reaches.
 */
using LitJson;
using System.Reflection;
using Garrimex;
using System.Text;
using System.Globalization;

namespace WebAPI
{

public class Battle : BaseAPI
{
	/// <summary>
	/// Path segment placed after SERVER_URL by every method here except start during the tutorial.
	/// </summary>
	private static readonly string ControllerName = "battle";

	/// <summary>出撃</summary>
	/// <param name = "_team_no" > チーム番号(START:0, FIRST:1, SECOND:2...) </param>
	/// <param name = "_stg_state">出撃確認ポップアップ表示フラグ</param>
	/// <param name = "_lottery_ids">抽選報酬配布配列</param>
	public static void start(string _map_no, string _map_point, int _team_no, int _stg_state, string[] _lottery_ids, System.Action _online_cb, System.Action _offline_cb = null)
	{
		// During the tutorial the same method name is posted under the tutorial controller
		// instead, so a tutorial sortie reaches a different URL with the same request body.
		CONTROL = (false == UserData.Root.IsTutorial) ? ControllerName : Tutorial.ControllerName;
		// The method's own name, "start", becomes the last path segment of the URL.
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		request[s_Name[DATA.MAP_NO]] = _map_no;
		request[s_Name[DATA.MAP_POINT]] = _map_point;
		request[s_Name[DATA.TEAM_NO]] = _team_no.ToString();
		request[s_Name[DATA.STG_STATE]] = _stg_state.ToString();

		// The lottery ids go in as one array value built by setStringArray rather than as a single
		// string.
		request[s_Name[DATA.LOTTERY_IDS]] = setStringArray(_lottery_ids);
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>戦果取得</summary>
	/// <param name = "_team_no" > チーム番号(START:0, FIRST:1, SECOND:2...) </param>
	/// <param name = "_score" > ゲームで取得した戦果スコア </param>
	public static void result(string _map_no, string _map_point, int _team_no, int _score, string[] _enemy, int[] _robot_ids, int[] _robot_hps,
		int[] _duids, int _mvp_id, int[] _dead_ids, int _stg_state, int[] _battle_team_ids,
		int _planet_pilot_fatigue, int _planet_robot_hp, string _lottery_pilot_id, float _sp_gauge,
		string _destoy_boss_parts, string _chara_event_flag_id, int _drop_bonus, string _area_id, int[] _fatigues_duids, int[] _fatigues, bool _withdraw, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		request[s_Name[DATA.MAP_NO]] = _map_no;
		request[s_Name[DATA.MAP_POINT]] = _map_point;
		request[s_Name[DATA.TEAM_NO]] = _team_no.ToString();
		request[s_Name[DATA.SCORE]] = _score.ToString();
		request[s_Name[DATA.ENEMY]] = setStringArray(_enemy);
		request[s_Name[DATA.ROBOT_IDS]] = setIntArray(_robot_ids);
		request[s_Name[DATA.ROBOT_HPS]] = setIntArray(_robot_hps);
		// The _duids array is sent under the PILOT_IDS key, and further down _chara_event_flag_id
		// goes under FLAG, so request keys do not always match parameter names.
		request[s_Name[DATA.PILOT_IDS]] = setIntArray(_duids);
		request[s_Name[DATA.MVP_ID]] = _mvp_id.ToString();
		request[s_Name[DATA.DEAD_IDS]] = setIntArray(_dead_ids);
		request[s_Name[DATA.STG_STATE]] = _stg_state.ToString();
		request[s_Name[DATA.BATTLE_TEAM_IDS]] = setIntArray(_battle_team_ids);

		request[s_Name[DATA.PLANET_PILOT_FATIGUE]] = _planet_pilot_fatigue.ToString();
		request[s_Name[DATA.PLANET_ROBOT_HP]] = _planet_robot_hp.ToString();
		request[s_Name[DATA.LOTTERY_PILOT_ID]] = _lottery_pilot_id;

		// Formatted with the invariant culture, so the decimal separator is the same on every
		// device.
		request[s_Name[DATA.SP_GAUGE]] = _sp_gauge.ToString(CultureInfo.InvariantCulture);
		request[s_Name[DATA.DESTORY_BOSS_PARTS]] = _destoy_boss_parts;
		request[s_Name[DATA.FLAG]] = _chara_event_flag_id;
		request[s_Name[DATA.DROP_BONUS]] = _drop_bonus.ToString();
		request[s_Name[DATA.AREA_ID]] = _area_id;
		request[s_Name[DATA.FATIGUE_PILOT_IDS]] = setIntArray(_fatigues_duids);
		request[s_Name[DATA.FATIGUES]] = setIntArray(_fatigues);
		request[s_Name[DATA.WITHDRAW]] = boolToStr(_withdraw);
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	/// <summary>リセット確認</summary>
	public static void cost(int _gravity, int _raremetal, int _nanomachine, int _photon, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// The four resource amounts are sent as decimal strings, one key each.
		request[s_Name[DATA.RESOURCE_GRAVITY]] = _gravity.ToString();
		request[s_Name[DATA.RESOURCE_RAREMETAL]] = _raremetal.ToString();
		request[s_Name[DATA.RESOURCE_NANOMACHINE]] = _nanomachine.ToString();
		request[s_Name[DATA.RESOURCE_PHOTON]] = _photon.ToString();
		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	public static void time_extension(bool _use_item, byte[] _battle_ext_data, System.Action _online_cb, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// Each two bytes are read as one little-endian UTF-16 code unit, so a 6-byte array becomes
		// a 3-character string.
		request[s_Name[DATA.BATTLE_EXT_DATA]] = Encoding.Unicode.GetString(_battle_ext_data);
		// Sent as the literal "1" or "0".
		request[s_Name[DATA.USE_ITEM]] = _use_item ? "1" : "0";

		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}

	public static void battle_all(System.Action _online_cb = null, System.Action _offline_cb = null)
	{
		CONTROL = ControllerName;
		METHOD = MethodBase.GetCurrentMethod().Name;

		JsonData request = CreateCommonData();
		// Sends the user's TeamListMax as the NO field, so 4 is sent as "4"; both callbacks may be
		// left null here.
		request[s_Name[BaseAPI.DATA.NO]] = UserData.Root.TeamListMax.ToString();

		StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, request, _online_cb, _offline_cb);
	}
}

}
