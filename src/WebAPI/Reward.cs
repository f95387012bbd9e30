/*
 * Fetches reward master data by posting only the common fields to reward/get_reward_master, with
 * the reply delivered through the online or offline callback.
 */
using System;
using System.Reflection;
using UnityEngine;
using LitJson;


namespace WebAPI
{
	/// <summary>
	/// 報奨API群
	/// </summary>
	public class Reward : BaseAPI
	{
		private static readonly string ControllerName = "reward";

		/// <summary>
		/// 報奨情報取得
		/// </summary>
		public static void get_reward_master(Action _online_cb, Action _offline_cb = null)
		{
			CONTROL = ControllerName;
			METHOD = MethodBase.GetCurrentMethod().Name;

			JsonData json = CreateCommonData();

			StartReadAsync(Garrimex.Define.SERVER_URL+CONTROL+"/"+METHOD, json, _online_cb, _offline_cb, false);
		}
	}
}
