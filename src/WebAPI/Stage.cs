/*
 * Calls the server's "Stage" endpoint through get, sending only the common data. The controller
 * name keeps its capital S, so the path is SERVER_URL followed by "Stage/get".
 */
using System.Reflection;
using LitJson;

namespace WebAPI
{
	//---------------------------------------------
	public class Stage : BaseAPI
	{
		private static readonly string	ControllerName = "Stage";

		/// <summary>
		/// 既に遊んだステージを返す
		/// </summary>
		public static void	get( System.Action _online_cb, System.Action _offline_cb = null )
		{
			CONTROL			= ControllerName;
			METHOD			= MethodBase.GetCurrentMethod().Name;
			JsonData _param = CreateCommonData();
			
			StartReadAsync( Garrimex.Define.SERVER_URL + CONTROL + "/" + METHOD, _param, _online_cb, _offline_cb );
		}
	}
}
