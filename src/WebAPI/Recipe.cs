/*
 * Exposes two recipe-controller requests that each send only the common data, with the endpoint
 * path taken from the method name through reflection and the reply delivered through the
 * callbacks.
 */
using System;
using System.Reflection;
using UnityEngine;
using LitJson;


namespace WebAPI
{
	/// <summary>
	/// レシピAPI群
	/// </summary>
    public class Recipe : BaseAPI
    {
		private static readonly string ControllerName = "recipe";

		/// <summary>
		/// レシピ一覧取得
		/// </summary>
		public static void get_list(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}

		/// <summary>
		/// イベントレシピ一覧
		/// </summary>
        public static void check_event_cook_recipe(Action _online_cb, Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            // Reflection yields the endpoint recipe/check_event_cook_recipe.
            METHOD = MethodBase.GetCurrentMethod().Name;

            JsonData json = CreateCommonData();

            StartReadAsync(Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, json, _online_cb, _offline_cb, false);
        }
		
    }
}
