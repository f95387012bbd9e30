/*
 * Polls every frame through a task registered at system-loader priority. When a server error is
 * active and no system window is showing, it opens an OK-style window with a retry message. A
 * short tag, chosen from the start of the error code, is appended to that message. Pressing OK
 * calls ServerError.Retry. Init must run before any polling happens, and OnDestroy clears the
 * task.
 */
using UnityEngine;

/// <summary>
/// 通信用エラーメッセージ
/// </summary>
public class ErrorMessage
{

    /// <summary>
    /// タスク
    /// </summary>
    private static Garrimex.Task task_ = null;

    /// <summary>
    /// 初期化
    /// </summary>
    public static void Init()
    {
        // Update runs only while this task exists.
        task_ = new Garrimex.Task(Update, Garrimex.Priority.SYSTEM_LOADER);
    }

    /// <summary>
    /// タスク破棄
    /// </summary>
    public static void OnDestroy()
    {
        if (task_ != null)
        {
            task_.Clear();
            task_ = null;
        }
    }

    static void Update()
    {
        // The DispOn check stops a new window from being built every frame while one is already
        // open.
        if (ServerError.Active && SysWindow.DispOn == false)
        {
            SysWindow.Create(SysWindow.STYLE.OK, true);
            string message = "通信エラーが発生しました。\n";
            message += "電波状況の良い所でプレイしてください。\n";
            message += "ボタンを押すと再通信します。";

            // The code is matched by prefix, so any code beginning with either phrase gets that
            // tag, and every other code gets the generic one.
            if (ServerError.Code.StartsWith("Could not resolve host"))
            {
                message += "\n server error.";
            }
            else if (ServerError.Code.StartsWith("The network connection was lost"))
            {
                message += "\n time out.";
            }
            else
            {
                message += "\n E99-00-00";
            }


            SysWindow.Text = message;
            SysWindow.LabelOk = "リトライ";
            // Only the OK tap retries, and other tap values fall through the switch.
            SysWindow.TapAction = (SysWindow.TAP tap) =>
            {
                switch (tap)
                {
                    case SysWindow.TAP.OK:
                        ServerError.Retry();
                        break;
                }
            };
            SysWindow.Disp(true);
        }
    }
}
