/*
 * Wraps four endpoints of the "Gt_normal" controller. Each builds the common data, adds its own
 * fields and calls StartReadAsync with SERVER_URL + CONTROL + "/" + the method name. Only lottery
 * switches to the tutorial controller.
 */
using System.Reflection;
using UnityEngine;
using LitJson;

namespace WebAPI
{
    public class GT_Normal : BaseAPI
    {
        static readonly private string ControllerName = "Gt_normal";

        public static void lottery(string _id, int _button,System.Action _online_cb, System.Action _offline_cb = null)
        {
            // In tutorial mode the single lottery request goes to Tutorial.ControllerName +
            // "/lottery". lottery_multi always uses Gt_normal.
            CONTROL = (UserData.Root.IsTutorial == false) ? ControllerName : Tutorial.ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.TYPE]] = _id;
            // The button index is sent plus one, so _button 0 is sent as "1" and 2 as "3".
            sendData[s_Name[DATA.BUTTON_NUM]] = (_button + 1).ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void lottery_multi(string _id, bool isTicket, int times, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            sendData[s_Name[DATA.TYPE]] = _id;
            // The flag is sent as the string "1" for true and "0" for false, not as a JSON
            // boolean; times is sent as its decimal string.
            sendData[s_Name[DATA.TICKET]] = (isTicket == true)? 1.ToString() : 0.ToString();
            sendData[s_Name[DATA.TIMES]] = times.ToString();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void lottery_discount(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }

        public static void get_valid_id(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = MethodBase.GetCurrentMethod().Name;
            JsonData sendData = CreateCommonData();
            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, sendData, _online_cb, _offline_cb);
        }
    }
}
