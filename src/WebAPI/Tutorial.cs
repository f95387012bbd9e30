/*
 * Builds requests for the tutorial controller, one static method per server action. Each method
 * writes ControllerName and its own name into the shared CONTROL and METHOD fields. It fills the
 * object from CreateCommonData with its arguments keyed through s_Name, then hands SERVER_URL +
 * CONTROL + "/" + METHOD to StartReadAsync with the callbacks. Most integers are sent as strings
 * through ToString, booleans as "1" or "0", and arrays through setIntArray or setStringArray;
 * repair's percentage is the one int sent as a number.
 */
using System;
using System.Reflection;
using LitJson;
using Garrimex;

namespace WebAPI
{
    public class Tutorial : BaseAPI
    {
        //========================================================================================
        //コントローラ名
        public static readonly string ControllerName = "tutorial";

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_探査開始
        /// </summary>
        public static void start(string _map_no, string _map_point, int _team_no, int _stg_state, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // This yields "start", so the request goes to SERVER_URL + "tutorial/start". Renaming
            // the method would change the endpoint.
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.MAP_NO]] = _map_no;
            jsonDat[s_Name[DATA.MAP_POINT]] = _map_point;
            // Team number and stage state are turned into strings, so a team number of 3 is
            // carried in the JSON as "3" rather than 3.
            jsonDat[s_Name[DATA.TEAM_NO]] = _team_no.ToString();
            jsonDat[s_Name[DATA.STG_STATE]] = _stg_state.ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_探査結果
        /// </summary>
        public static void result(string _map_no, string _map_point, int _team_no, int _score, string[] _enemy, int[] _robot_ids, int[] _robot_hps, int[] _duids, int _mvp_id, int[] _dead_ids, int _stg_state, int[] _battle_team_ids, int planet_pilot_fatigue, int planet_robot_hp, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.MAP_NO]] = _map_no;
            jsonDat[s_Name[DATA.MAP_POINT]] = _map_point;
            jsonDat[s_Name[DATA.TEAM_NO]] = _team_no.ToString();
            jsonDat[s_Name[DATA.SCORE]] = _score.ToString();
            // The enemies are strings and go through setStringArray. Every other array in this
            // method is an int array and goes through setIntArray.
            jsonDat[s_Name[DATA.ENEMY]] = setStringArray(_enemy);
            jsonDat[s_Name[DATA.ROBOT_IDS]] = setIntArray(_robot_ids);
            jsonDat[s_Name[DATA.ROBOT_HPS]] = setIntArray(_robot_hps);
            // The _duids argument is stored under the PILOT_IDS key.
            jsonDat[s_Name[DATA.PILOT_IDS]] = setIntArray(_duids);
            jsonDat[s_Name[DATA.MVP_ID]] = _mvp_id.ToString();
            jsonDat[s_Name[DATA.DEAD_IDS]] = setIntArray(_dead_ids);
            jsonDat[s_Name[DATA.STG_STATE]] = _stg_state.ToString();
            jsonDat[s_Name[DATA.BATTLE_TEAM_IDS]] = setIntArray(_battle_team_ids);
            // The two planet values are sent as strings like the other scalars, so a fatigue of 25
            // becomes "25".
            jsonDat[s_Name[DATA.PLANET_PILOT_FATIGUE]] = planet_pilot_fatigue.ToString();
            jsonDat[s_Name[DATA.PLANET_ROBOT_HP]] = planet_robot_hp.ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_観測站
        /// </summary>
        public static void observe(string _holder_id, string _observe_no, string _direction, string _costg, string _costr, string _costn, string _costp, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // Every observe argument, including the four costs, arrives as a string and is stored
            // unchanged, with no conversion.
            jsonDat[s_Name[DATA.HOLDER_ID]] = _holder_id;
            jsonDat[s_Name[DATA.OBSERVE_NO]] = _observe_no;
            jsonDat[s_Name[DATA.DIRECTION]] = _direction;
            // Unit.probe writes these same four cost keys but reads the values from an int array
            // indexed by resource.
            jsonDat[s_Name[DATA.COST_G]] = _costg;
            jsonDat[s_Name[DATA.COST_R]] = _costr;
            jsonDat[s_Name[DATA.COST_N]] = _costn;
            jsonDat[s_Name[DATA.COST_P]] = _costp;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_観測所急速
        /// </summary>
        public static void observe_rapid(string _id, string _holder_id, string _observe_no, bool _use_item, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.ID]] = _id;
            jsonDat[s_Name[DATA.HOLDER_ID]] = _holder_id;
            jsonDat[s_Name[DATA.OBSERVE_NO]] = _observe_no;
            // The flag is encoded as "1" for true and "0" for false rather than as a JSON boolean.
            jsonDat[s_Name[DATA.USE_ITEM]] = _use_item ? "1" : "0";

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_ロボット耐久度リセット
        /// </summary>
        public static void robot_hp_reduce(string _id, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // pilot_fatigue_reduce and recovery build this same ID-only payload, so the three
            // requests differ only in the URL path.
            jsonDat[s_Name[DATA.ID]] = _id;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_修理
        /// </summary>
        public static void repair(string _id, string _repair_no, int _percentage, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.ID]] = _id;
            jsonDat[s_Name[DATA.REPAIR_NO]] = _repair_no;
            // _percentage is assigned as an int, so LitJson writes it as a JSON number (e.g. 50),
            // while REPAIR_NO stays a string.
            jsonDat[s_Name[DATA.PERCENTAGE]] = _percentage;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_修理急速
        /// </summary>
        public static void repair_rapid(string _id, string _holder_id, string _repair_no, bool _use_item, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.ID]] = _id;
            jsonDat[s_Name[DATA.HOLDER_ID]] = _holder_id;
            jsonDat[s_Name[DATA.REPAIR_NO]] = _repair_no;
            // The item flag uses the same "1"/"0" encoding as in observe_rapid.
            jsonDat[s_Name[DATA.USE_ITEM]] = _use_item ? "1" : "0";

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_抽選
        /// </summary>
        public static void lottery(bool isTicket, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // (isTicket ? 1 : 0).ToString() produces "1" or "0", the same strings the rapid
            // methods write with a conditional.
            jsonDat[s_Name[DATA.TICKET]] = (isTicket ? 1 : 0).ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_サブアーム生産取得
        /// </summary>
        public static void create_subarms(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            // create_subarms, get_planet and check_res_version send only the common data. The
            // method name alone picks the endpoint, e.g. "tutorial/get_planet".
            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_惑星リスト取得
        /// </summary>
        public static void get_planet(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_リソースバージョン確認
        /// </summary>
        public static void check_res_version(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_疲労度リセット
        /// </summary>
        public static void pilot_fatigue_reduce(string _id, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.ID]] = _id;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Tutorial_動作_疲労度・耐久度リセット
        /// </summary>
        public static void recovery(string _id, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // The only field sent is the ID, the same payload as pilot_fatigue_reduce; the
            // endpoint "tutorial/recovery" is what distinguishes it.
            jsonDat[s_Name[DATA.ID]] = _id;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }
    }
}
