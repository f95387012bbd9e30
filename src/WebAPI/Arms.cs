/*
 * Wraps the server's "arms" endpoints as static calls that return nothing and report back only
 * through callbacks. Each method writes the controller and its own name into the CONTROL and
 * METHOD fields shared through BaseAPI. It then starts from CreateCommonData, adds its own fields
 * and hands the payload to StartReadAsync at Define.SERVER_URL + "arms/" + method name. Of the six
 * methods, build and version_up accept an offline callback but pass only the online one on.
 */
using LitJson;
using Garrimex;

namespace WebAPI
{
    public class Arms : BaseAPI
    {
        /// <summary>
        /// Used as the CONTROL path segment by every method here, so build posts to SERVER_URL +
        /// "arms/build".
        /// </summary>
        static readonly string ControllerName = "arms";

        /// <summary>
        /// 武装作成
        /// </summary>
        static public void build(string _type, System.Action _online_cb, System.Action _offline_cb = null)
        {
            // CONTROL and METHOD are shared static fields that the URL below reads, so both must
            // be set in this call before that string is built.
            CONTROL = ControllerName;
            // Reflection yields "build" here, so the method's own name becomes the last path
            // segment, and renaming the method changes the endpoint it calls.
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.TYPE]] = _type;
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb);
        }

        /// <summary>
        /// バージョン更新
        /// </summary>
        static public void version_up(string _ID, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            // Only the single ID is added to the common fields; version_up sends no type.
            data[s_Name[DATA.ID]] = _ID;
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb);
        }

        /// <summary>
        /// 強化
        /// </summary>
        static public void rankup(string _ID,string _type, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            data[s_Name[DATA.ID]] = _ID;
            data[s_Name[DATA.TYPE]] = _type;
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }

        /// <summary>
        /// 一括売却
        /// </summary>
        static public void scrap_batch(string _ids, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            // _ids goes out as one string under the IDS key, whereas get_data sends an int array
            // under the same key.
            data[s_Name[DATA.IDS]] = _ids;
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }

        /// <summary>
        /// 武器IDリストと情報を取得２
        /// </summary>
        /// <param name="_online_cb">取得完了時のコールバック</param>
        static public void get_ids(System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            // No fields beyond the common ones are sent.
            JsonData data = CreateCommonData();
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }

        /// <summary>
        /// 武器IDリストから所有武器情報
        /// </summary>
        static public void get_data(int[] _duids, System.Action _online_cb, System.Action _offline_cb = null)
        {
            CONTROL = ControllerName;
            METHOD = System.Reflection.MethodBase.GetCurrentMethod().Name;

            JsonData data = CreateCommonData();
            // The int array is converted with setIntArray before being stored under the IDS key.
            data[s_Name[DATA.IDS]] = setIntArray(_duids);
            StartReadAsync(Define.SERVER_URL + CONTROL + "/" + METHOD, data, _online_cb, _offline_cb);
        }
    }
}
