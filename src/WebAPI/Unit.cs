/*
 * Builds requests for the unit controller, covering team slots, team updates and probe runs. Each
 * method sets the shared static CONTROL and METHOD fields, fills the object from CreateCommonData,
 * and sends it to SERVER_URL + CONTROL + "/" + METHOD through StartReadAsync with the callbacks.
 * Some values come from game state rather than from arguments. update_all computes each combat
 * power with GameCalc.GetCombatPower, probe maps costs through UserData.Resource, and team_all
 * reads UserData.Root.TeamListMax.
 */
using System;
using System.Reflection;
using LitJson;
using Garrimex;

namespace WebAPI
{
    public class Unit : BaseAPI
    {
        //========================================================================================
        //コントローラ名
        private static readonly string ControllerName = "unit";

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム上限枠確認
        /// </summary>
        public static void count(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム番号でのデータ取得
        /// </summary>
        public static void getunit(int _no, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // The team number is sent as a string, so team 2 goes out as "2".
            jsonDat[s_Name[DATA.NO]] = _no.ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム更新
        /// </summary>
        public static void update(int _no, string _team_name, int[] _pilot_duids, int[] _robot_duids, int[][] _arms_duids, int combat_power, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.NO]] = _no.ToString();
            jsonDat[s_Name[DATA.NAME]] = _team_name;
            jsonDat[s_Name[DATA.PILOT_IDS]] = setIntArray(_pilot_duids);
            jsonDat[s_Name[DATA.ROBOT_IDS]] = setIntArray(_robot_duids);
            // _arms_duids is jagged (int[][]), so it goes through setIntArray2 rather than
            // setIntArray.
            jsonDat[s_Name[DATA.ARMS_IDS]] = setIntArray2(_arms_duids);
            // Here the combat power comes from the caller, whereas update_all computes it per
            // team.
            jsonDat[s_Name[DATA.COMBAT_POWER]] = combat_power.ToString();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム一括更新
        /// </summary>
        public static void update_all(TeamData[] teams, int team_max, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // The teams are gathered into one JsonData keyed by the index strings "0", "1" and so
            // on. The server therefore receives an object keyed by position, not a JSON array.
            var teamData = new JsonData();

            // teams must hold at least team_max entries, or the loop throws
            // IndexOutOfRangeException when i reaches the array's length. For team_max = 2 the
            // result is {"0":{...},"1":{...}}.
            for (var i = 0; i < team_max; i++)
            {
                teamData[i.ToString()] = new JsonData();
                teamData[i.ToString()][s_Name[DATA.NO]] = teams[i].TNO.ToString();
                teamData[i.ToString()][s_Name[DATA.NAME]] = teams[i].TNAME;
                teamData[i.ToString()][s_Name[DATA.PILOT_IDS]] = setIntArray(teams[i].GirlsDUID);
                teamData[i.ToString()][s_Name[DATA.ROBOT_IDS]] = setIntArray(teams[i].RobotsDUID);
                teamData[i.ToString()][s_Name[DATA.ARMS_IDS]] = setIntArray2(teams[i].ArmsDUID);
                // GetCombatPower runs once per team at send time, so the value reflects each
                // team's data as it stands when update_all is called.
                teamData[i.ToString()][s_Name[DATA.COMBAT_POWER]] = GameCalc.GetCombatPower(teams[i]).ToString();
            }

            jsonDat[s_Name[DATA.TEAM]] = teamData;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム探査開始
        /// </summary>
        public static void probe(int _no, string _probe_area_id, int _score, int[] _cost, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            jsonDat[s_Name[DATA.NO]] = _no.ToString();
            jsonDat[s_Name[DATA.PROBE_AREA_ID]] = _probe_area_id;
            jsonDat[s_Name[DATA.SCORE]] = _score.ToString();
            // _cost is indexed by each resource's TNo from UserData.Resource, so it must be long
            // enough to cover all four TNo values. For example, if Graviton has TNo 0, the G cost
            // is _cost[0].
            jsonDat[s_Name[DATA.COST_G]] = _cost[UserData.Resource["Graviton"].TNo].ToString();
            jsonDat[s_Name[DATA.COST_P]] = _cost[UserData.Resource["Photon"].TNo].ToString();
            jsonDat[s_Name[DATA.COST_N]] = _cost[UserData.Resource["Nanomachine"].TNo].ToString();
            jsonDat[s_Name[DATA.COST_R]] = _cost[UserData.Resource["Raremetal"].TNo].ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_探査確認
        /// </summary>
        public static void probe_check(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // probe_check and get_probe_state both send only the common data and differ only in
            // the endpoint name.
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_探査完了
        /// </summary>
        public static void probe_complete(int _no, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            var jsonDat = CreateCommonData();

            // The team number is sent as a string here.
            jsonDat[s_Name[DATA.NO]] = _no.ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_探査キャンセル
        /// </summary>
        public static void probe_cancel(int _no, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData jsonDat = CreateCommonData();

            // _no is assigned as an int, so it is sent as a JSON number, unlike probe_complete,
            // which sends the same key as a string.
            jsonDat[s_Name[DATA.NO]] = _no;

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_探査状態確認
        /// </summary>
		public static void get_probe_state(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

			var jsonDat = CreateCommonData();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }

        //========================================================================================
        /// <summary>
        /// Unit_動作_チーム全員作成
        /// </summary>
        public static void team_all( int[] girl_ids, int[] robot_ids, int[] arms_ids, Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

			var jsonDat = CreateCommonData();

			// The girl ids go under the IDS key, not under PILOT_IDS as in update.
			jsonDat[s_Name[DATA.IDS]] = setIntArray( girl_ids );
			jsonDat[s_Name[DATA.ROBOT_IDS]] = setIntArray( robot_ids );
			jsonDat[s_Name[DATA.ARMS_IDS]] = setIntArray( arms_ids );
			// The team number is not a parameter. It is read from UserData.Root.TeamListMax at
			// call time and sent as a string.
			jsonDat[s_Name[DATA.NO]] = UserData.Root.TeamListMax.ToString();

            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, jsonDat, _online_cb, _offline_cb);
        }
    }
}
