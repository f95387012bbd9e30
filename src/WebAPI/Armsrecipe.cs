/*
 * Wraps the "armsrecipe" endpoints in the same pattern as the other BaseAPI controllers. Each
 * method sets the shared CONTROL and METHOD fields, sends only the CreateCommonData payload, and
 * passes both callbacks to StartReadAsync.
 */
using LitJson;
using Garrimex;
using UnityEngine;

namespace WebAPI
{
    public class Armsrecipe : BaseAPI
    {
        static readonly string ControllerName = "armsrecipe";
        /// <summary>
        /// レシピにあるすべての武器を取得
        /// </summary>

        static public void get_list(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // METHOD is a literal here rather than taken by reflection, so the request goes to
            // "armsrecipe/get_list" even if the method is renamed.
            METHOD = "get_list";

            JsonData data = CreateCommonData();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }

        //----------------------------------------------------------
        // [ArmsRecipe] 図鑑未取得武器チェックと一括開放
        //----------------------------------------------------------
        static public void check_flag(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = "check_flag";

            // The request body holds only the common fields.
            JsonData data = CreateCommonData();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }
    }
}
