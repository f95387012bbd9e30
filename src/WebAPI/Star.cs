/*
 * Sends one request, get_data, to the star controller with only the common data, posting to
 * SERVER_URL followed by "star/get_data".
 */
using System;
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	/// <summary>
	/// スターコントローラ：
	/// </summary>
	public class Star : BaseAPI
	{
		private static readonly string	ControllerName = "star";

		/// <summary>
		/// 星の賢者のサンクチュアリ
		/// </summary>
		public static void	get_data( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();

			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}
	}
}
