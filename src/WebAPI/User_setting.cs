/*
 * Reads and writes notification settings on the "User_setting" controller. Each call sets the
 * shared CONTROL and METHOD fields and posts the common data to SERVER_URL + controller + "/" +
 * method name. get sends nothing extra, and set adds eight notification values.
 */
using System;
using System.Reflection;
using LitJson;

using WebAPI;

namespace WebAPI {
    public class User_setting: BaseAPI {
        /// <summary>
        /// Unlike the other controllers, this name is mixed case, and it goes into the URL path
        /// exactly as written.
        /// </summary>
        private static readonly string ControllerName = "User_setting";

        public static void get(Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD  = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }

        /// <summary>
        /// Each of the eight values is passed through as the caller's string under its own
        /// notification key, so the caller chooses the on/off encoding.
        /// </summary>
        public static void set(String _announce,
            String _event_mission_announce,
            String _instant_mission_announce,
            String _gacha_event_announce,
            String _exploration_complete,
            String _ggear_repair_end,
            String _observ_end,
            String _battle_point_recover, Action _online_cb, Action _offline_cb = null) {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.NOTIFICATION_ANNOUNCE]]                = _announce;
            data[s_Name[DATA.NOTIFICATION_EVENT_MISSION_ANNOUNCE]]  = _event_mission_announce;
            data[s_Name[DATA.NOTIFICATION_INSTANT_MISSION_ANNOUNCE]]= _instant_mission_announce;
            data[s_Name[DATA.NOTIFICATION_GACHA_EVENT_ANNOUNCE]]    = _gacha_event_announce;
            data[s_Name[DATA.NOTIFICATION_EXPLORATION_COMPLETE]]    = _exploration_complete;
            data[s_Name[DATA.NOTIFICATION_GGEAR_REPAIR_END]]        = _ggear_repair_end;
            data[s_Name[DATA.NOTIFICATION_OBSERV_END]]              = _observ_end;
            data[s_Name[DATA.NOTIFICATION_BATTLE_POINT_RECOVER]]    = _battle_point_recover;

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb, false);
        }
    }
}
