/*
 * Open passes the URL to Application.OpenURL to open it outside the app, creates a GameObject
 * carrying FullWebView, calls onClose immediately, and returns the component. Init runs a separate
 * in-page flow. It loads the animation, starts the web view, and registers Update_WaitLoad as a
 * task. Once the loader and web view are idle, that task shows the page, switches itself to
 * Update_Main and adds a Disp task. The close button then destroys the object, and OnDestroy frees
 * the animation and tasks and calls OnClose.
 */
using System;
using UnityEngine;

/// <summary>
/// AddComponent&lt;FullWebView&gt; therefore also adds a WebViewObjectEx to the same object.
/// </summary>
[RequireComponent(typeof(WebViewObjectEx))]
public class FullWebView : MonoBehaviour
{
    private WebViewObjectEx mWebView;
    private Garrimex.AePlayer     mAe;
    private Garrimex.Task         mTask;
    private Garrimex.Task         mTaskDisp;
    public  Action          OnLoad;

    private Action          OnClose;

    public static FullWebView Open(string _url, bool _transparent, Action onClose = null, string _name = "WebView")
    {
        Application.OpenURL(_url);

            var go = new GameObject(_name);
            var webview = go.AddComponent<FullWebView>();
            if (onClose != null) {
                onClose();
            }
            return webview;
    }
    private void Init(string _url, bool _transparent, Action onClose)
    {
        Loader.AePlayer.CreateAsync(
            "Ae/WebView",
            "Atlas/WebView",
            (ae) => {
                    mAe = ae;
                }
        );

        mWebView = GetComponent<WebViewObjectEx>();
        mWebView.Init(CallBack, _transparent);
        mWebView.LoadURL(_url);
        mWebView.SetScrollBarEnabled(false, false, false);

        OnClose = onClose;
        ConnectingIcon.ForcePlay = true;
        // Menu taps are blocked from here until the close button restores them.
        MainMenu.EnableTap       = false;

        mTask = new Garrimex.Task(Update_WaitLoad, Garrimex.Priority.USER_SCENE_MAIN);
    }

    private void Update_WaitLoad()
    {
        if (BaseLoader.IsBusy == true)  return;
        if (mWebView.IsBusy == true)    return;

        Loader.AeBinary.Clear(true);
        Loader.AePlayer.Clear();

        ConnectingIcon.ForcePlay = false;
        MainMenu.Enable = false;

        mAe.Play();

        mAe["WebView"] = new WebViewObjectEx.AeLayer(mWebView);

        mWebView.SetVisibility(true);

        // The same task switches from waiting to handling input, and drawing starts only now.
        mTask.Set(Update_Main);
        mTaskDisp = new Garrimex.Task( Disp, Garrimex.Priority.SYSTEM_AE_DISP );

        // OnLoad fires once per load and is then cleared.
        if (OnLoad != null) {
            OnLoad();
            OnLoad = null;
        }
    }
    private void Update_Main()
    {
        if (mAe["CloseBtn"].Tap == true) {
            TouchEffect.Se = "Se/sysse0003";
            mAe.Stop();
            mWebView.SetVisibility(false);
            MainMenu.Enable    = true;
            MainMenu.EnableTap = true;
            Destroy(gameObject);
        }
    }
    private void Disp()
    {
        // Draws on the FRONT layer, then restores MAIN so later drawing is unaffected.
        Garrimex.Graphic.SetLayer( Garrimex.Layer.FRONT );

        mAe.Disp();

        Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
    }

    private void OnDestroy()
    {
        if (mAe != null) {
            mAe.Delete();
            mAe = null;
        }
        if (mTask != null) {
            mTask.Clear();
            mTask = null;
        }
        if (mTaskDisp != null) {
            mTaskDisp.Clear();
            mTaskDisp = null;
        }

        if (OnClose != null) {
            OnClose();
            OnClose = null;
        }
    }

    /// <summary>
    /// A message containing "OpenURL" has its "OpenURL " prefix removed, and the rest is opened
    /// outside the app.
    /// </summary>
    private void CallBack(string msg) {
        if (msg.Contains("OpenURL")) {
            string url = msg.Replace("OpenURL ", string.Empty);
            Application.OpenURL(url);
        }
    }
}
