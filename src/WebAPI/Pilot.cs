/*
 * Wraps the server's pilot endpoints as static request methods that return nothing and report only
 * through the online or offline callback. Each call sets the inherited static CONTROL and METHOD
 * fields, builds a JSON body from CreateCommonData plus its own arguments, then posts it with
 * StartReadAsync to SERVER_URL + CONTROL + "/" + METHOD. METHOD comes from reflection on the
 * running method, so each C# method name is the endpoint path and renaming a method changes the
 * URL it hits. Because CONTROL and METHOD are shared static fields, every call sets both before
 * building the URL.
 */
using System;
using System.Reflection;
using UnityEngine;
using LitJson;


namespace WebAPI
{
	/// <summary>
	/// 艦娘API群
	/// </summary>
	public class Pilot : BaseAPI
	{
		/// <summary>
		/// Path segment used for every request here, except that observe and recovery switch to
		/// Tutorial.ControllerName while the tutorial is running.
		/// </summary>
		private static readonly string ControllerName = "pilot";

		/// <summary>
		/// 艦隊派遣
		/// </summary>
		public static void observe(string _holder_id, string _observe_no, string _direction, string _costg, string _costr, string _costn, string _costp, Action _online_cb, Action _offline_cb = null)
		{
			// During the tutorial the request goes to the tutorial controller under the same
			// method name, "observe".
			CONTROL = (UserData.Root.IsTutorial)? Tutorial.ControllerName : ControllerName;
			// Reflection yields "observe", so the URL ends in pilot/observe or the tutorial
			// controller's observe.
			METHOD = MethodBase.GetCurrentMethod().Name;

			// Starts from the common fields every request carries; the arguments below are added
			// as extra keys, each key name looked up through s_Name.
			JsonData json = CreateCommonData();
			json[s_Name[DATA.HOLDER_ID]] = _holder_id;
			json[s_Name[DATA.OBSERVE_NO]] = _observe_no;
			json[s_Name[DATA.DIRECTION]] = _direction;
			// The four costs are passed through as the strings the caller gave, with no parsing or
			// range check here.
			json[s_Name[DATA.COST_G]] = _costg;
			json[s_Name[DATA.COST_R]] = _costr;
			json[s_Name[DATA.COST_N]] = _costn;
			json[s_Name[DATA.COST_P]] = _costp;

			// The final false argument is passed unchanged by every method in this file.
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}



		/// <summary>
		/// 観測即時完了
		/// </summary>
		public static void observe_rapid(string _id, string _holder_id, string _observe_no, bool _use_item, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			json[s_Name[DATA.ID]] = _id;
			json[s_Name[DATA.HOLDER_ID]] = _holder_id;
			json[s_Name[DATA.OBSERVE_NO]] = _observe_no;
			// The flag is sent as the string "1" or "0", not as a JSON boolean.
			json[s_Name[DATA.USE_ITEM]] = _use_item?"1":"0";

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		
		/// <summary>
		/// 観測チェック
		/// </summary>
		public static void observe_check(string _id, string _holder_id, string _observe_no, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			json[s_Name[DATA.ID]] = _id;
			json[s_Name[DATA.HOLDER_ID]] = _holder_id;
			json[s_Name[DATA.OBSERVE_NO]] = _observe_no;

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		
		/// <summary>
		/// 遠征プレイヤー状態取得
		/// </summary>
		public static void get_observe_state(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}



		/// <summary>
		/// 遠征報酬受取処理
		/// </summary>
		public static void observe_complete(string _id, string _holder_id, string _observe_no, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			json[s_Name[DATA.ID]] = _id;
			json[s_Name[DATA.HOLDER_ID]] = _holder_id;
			json[s_Name[DATA.OBSERVE_NO]] = _observe_no;
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		/// <summary>
		/// 海戦リザルト
		/// </summary>
		public static void result(int[] _duids, int _mvp, int[] _dead_ids, string _exp_id, string _rank, Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			// Both id arrays go through setIntArray before being stored under their keys.
			json[s_Name[DATA.IDS]] = setIntArray(_duids);
			// The MVP id is sent as a string, so 12 becomes "12".
			json[s_Name[DATA.MVP_ID]] = _mvp.ToString();
			json[s_Name[DATA.DEAD_IDS]] = setIntArray(_dead_ids);
			json[s_Name[DATA.EXP_ID]] = _exp_id;//IDを投げる
			json[s_Name[DATA.RANK]] = _rank;
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		/// <summary>
		/// 海戦タイムオーバー
		/// </summary>
		public static void timeover(Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		/// <summary>
		/// 艦娘ID一覧取得
		/// </summary>
		public static void get_ids(Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}


		/// <summary>
		/// 艦娘情報取得
		/// </summary>
		public static void get_data(int[] _duids, Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			json[s_Name[DATA.IDS]] = setIntArray(_duids);
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}


		/// <summary>
		/// 艦娘補強
		/// </summary>
		public static void strength(int _duid1, int[] _duids, Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			// The target goes as one string id and the consumed pilots as an array under a
			// separate key.
			json[s_Name[DATA.TARGET_ID]] = _duid1.ToString();
			json[s_Name[DATA.SOURCE_IDS]] = setIntArray(_duids);
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		
		
		/// <summary>
		/// ランクアップ
		/// </summary>
		public static void rankup(int _duid1, int[] _duids, Action _online_cb = null, Action _offline_cb = null)
		{
			// Reflection returns only the name, so this overload and the single-id rankup below
			// both post to pilot/rankup.
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData json = CreateCommonData();
            json[s_Name[DATA.TARGET_ID]] = _duid1.ToString();

            StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}


		/// <summary>
		/// 拠点休息
		/// </summary>
		public static void recovery(int _duid, bool _use_item, Action _online_cb = null, Action _offline_cb = null)
		{
			// Like observe, this switches to the tutorial controller while the tutorial is
			// running.
			CONTROL = (UserData.Root.IsTutorial)? Tutorial.ControllerName : ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();
			// Assigned as an int, so LitJson stores a JSON number here rather than the string ids
			// the other methods send.
			json[s_Name[DATA.ID]] = _duid;
			json[s_Name[DATA.USE_ITEM]] = _use_item?"1":"0";

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}



		/// <summary>
		/// 観測チェックcccから
		/// </summary>
		public static void observe_check_ccc(Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			// Yields "observe_check_ccc"; nothing beyond the common data is sent.
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
		

		/// <summary>
		/// 艦娘ランクアップnew
		/// </summary>
		public static void rankup(int _duid, Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData json = CreateCommonData();
			// This overload sends the id under the ID key, while the other rankup uses TARGET_ID,
			// though both reach the same endpoint.
			json[s_Name[DATA.ID]] = _duid.ToString();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}

        /// <summary>
        /// 艦娘エボリューション
        /// </summary>
        public static void evolution(int _duid, Action _online_cb = null, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData json = CreateCommonData();
            json[s_Name[DATA.ID]] = _duid.ToString();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, json, _online_cb, _offline_cb, false);
        }

		/// <summary>
		/// 艦娘除籍
		/// </summary>
		public static void dismissal(int _dismissal_girl_id, Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData json = CreateCommonData();
			// The pilot id goes under its own DISMISSAL_PILOT_ID key rather than ID.
			json[s_Name[DATA.DISMISSAL_PILOT_ID]] = _dismissal_girl_id.ToString();
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}

		/// <summary>
		/// 艦娘復活
		/// </summary>
		public static void revival(int[] _duids, Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData json = CreateCommonData();
            json[s_Name[DATA.IDS]] = setIntArray(_duids);
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}

		/// <summary>
		/// 艦娘撃沈確認
		/// </summary>
		public static void dead_check(Action _online_cb = null, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;
			
			JsonData json = CreateCommonData();
			
			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}


        /// <summary>
        /// 艦娘撃沈確認　DEAD殉職
        /// </summary>
        public static void dead_check_title_to_ccc(Action _online_cb = null, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // Yields "dead_check_title_to_ccc", a separate endpoint from dead_check even though
            // the body is the same.
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData json = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, json, _online_cb, _offline_cb, false);
        }

    }
}
