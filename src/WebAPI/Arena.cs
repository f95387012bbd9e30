/*
 * Wraps the arena endpoints of the game server as static calls. Each method writes the shared
 * CONTROL and METHOD fields, builds the request body from CreateCommonData plus its own
 * parameters, and passes the address and callbacks to StartReadAsync. METHOD comes from reflection
 * on the running method, so the method name is the last path segment: battle_end requests
 * Define.SERVER_URL followed by arena/battle_end.
 */
using System;
using LitJson;
using Garrimex;

namespace WebAPI
{
	public class Arena : BaseAPI
	{
		/// <summary>
		/// Controller segment placed before each method name in the request address.
		/// </summary>
		private static readonly string ControllerName = "arena";

		// アリーナ共通データ取得
		public static void get_arena_common_data( Action _online_cb , Action _offline_cb = null )
		{
			// CONTROL and METHOD are shared static fields, so each call sets both just before
			// building its own request.
			CONTROL = ControllerName;
			// Renaming this method changes the address it requests.
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;
			
			JsonData _data = CreateCommonData();
			
			StartReadAsync( Define.SERVER_URL + CONTROL + "/" + METHOD, _data , _online_cb , _offline_cb );
		}

		// アリーナ対戦開始
		public static void battle_start(int _arena_id, int _enemy_user_id, int[] _pilot_duids, int[] _robot_duids, int[][] _arms_duids, int combat_power, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			JsonData _data = CreateCommonData();
			// Numbers are sent as strings; the id arrays go through setIntArray, and the nested
			// arms ids through setIntArray2.
			_data[s_Name[DATA.ARENA_ID]] = _arena_id.ToString();
			_data[s_Name[DATA.ENEMY_USER_ID]] = _enemy_user_id.ToString();
			_data[s_Name[DATA.PILOT_IDS]] = setIntArray(_pilot_duids);
			_data[s_Name[DATA.ROBOT_IDS]] = setIntArray(_robot_duids);
			_data[s_Name[DATA.ARMS_IDS]] = setIntArray2(_arms_duids);
			_data[s_Name[DATA.COMBAT_POWER]] = combat_power.ToString();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

		// アリーナ対戦終了
		public static void battle_end(int _score, int _mvp_id, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			JsonData _data = CreateCommonData();
			_data[s_Name[DATA.SCORE]] = _score.ToString();
			_data[s_Name[DATA.MVP_ID]] = _mvp_id.ToString();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

		// アリーナ対戦中断
		public static void battle_interrupt(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			// Sends only the common data; no extra parameters are added.
			JsonData _data = CreateCommonData();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

		// 総合報酬リスト取得
		public static void get_total_rp_reward_list(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			JsonData _data = CreateCommonData();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

		// ランキング報酬リスト取得
		public static void get_ranking_reward_list(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			JsonData _data = CreateCommonData();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

		// 報酬受取
		public static void complete_total_rp_reward(int _arena_id, int _reward_id, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = System.Reflection.MethodInfo.GetCurrentMethod().Name;

			JsonData _data = CreateCommonData();
			// The reward is identified by both the arena id and the reward id.
			_data[s_Name[DATA.ARENA_ID]] = _arena_id.ToString();
			_data[s_Name[DATA.ARENA_REWARD_ID]] = _reward_id.ToString();

			StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, _data, _online_cb, _offline_cb);
		}

	}
}
