/*
 * Places a WebViewObject on screen using coordinates in a 1920 by 1080 virtual screen that is
 * fitted into the real display with bars on two sides. SetRect converts a centre offset and a size
 * into pixel margins, and the nested AeLayer feeds it the bounds of an animation layer each time
 * it draws. LoadURL marks the view busy until the page reports its load event. Visibility is the
 * component's enabled flag, which OnEnable and OnDisable forward to the web view.
 */
using System;
using UnityEngine;



/// <summary>
/// Webviewのエクステンド
/// </summary>
[RequireComponent(typeof(WebViewObject))]
public class WebViewObjectEx : MonoBehaviour
{
    WebViewObject m_WebViewObject = null;               // Webview
    Rect m_ScreenRect;                                  // ゲーム画面


    /// <summary>
    /// URLロード中かどうか
    /// </summary>
    public bool IsBusy { get; private set; }


    /// <summary>
    /// 位置
    /// </summary>
    public Vector2 m_Position { get; private set; }


    /// <summary>
    /// サイズ
    /// </summary>
    public Vector2 m_Scale { get; private set; }


    /// <summary>
    /// AePlayというか…
    /// </summary>
    public class AeLayer : Garrimex.AeLayer
    {
        WebViewObjectEx m_WebView = null;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AeLayer(WebViewObjectEx _webview)
        {
            m_WebView = _webview;
        }
        /// <summary>
        /// 描画
        /// </summary>
        public override void Disp(Garrimex.AePlayer ae, ref Garrimex.AePlayer.FrameData dat)
        {
            SetPosNormal(ae, ref dat);
            // Width runs from X0 to X1 and height from Y0 to Y3 of the layer quad, and the quad's
            // midpoint is passed as the position.
            float width = pos_.X1 - pos_.X0;
            float height = pos_.Y3 - pos_.Y0;
            float center_x = pos_.X0 + (width / 2.0f);
            float center_y = pos_.Y0 + (height / 2.0f);
            if (m_WebView.enabled)
            {
                m_WebView.SetRect(new Vector2(center_x, center_y), new Vector2(width, height));
            }
        }
    }


    /// <summary>
    /// 起動
    /// </summary>
    void Awake()
    {
        m_WebViewObject = GetComponent<WebViewObject>();
        // The view starts hidden; SetVisibility only toggles enabled, and Unity's enable callbacks
        // do the actual showing and hiding.
        SetVisibility(false);
    }


    /// <summary>
    /// 活性化
    /// </summary>
    void OnEnable()
    {
        m_WebViewObject.SetVisibility(true);
    }


    /// <summary>
    /// 非活性化
    /// </summary>
    void OnDisable()
    {
        m_WebViewObject.SetVisibility(false);
    }


    /// <summary>
    /// 開始
    /// </summary>
    void Start()
    {

    }
    

    /// <summary>
    /// ゲーム画面の矩形を取得
    /// </summary>
    Rect GetScreenRect()
    {
        float screenRatio = 1920.0f / 1080.0f;
        float bufRatio = (float)Screen.width / Screen.height;
        float screen_x = 0;
        float screen_y = 0;
        float rect_x = 1;
        float rect_y = 1;

        // Example: a 2400 by 1080 display is wider than 16:9, so rect_x is 0.8 and screen_x is
        // 0.1, giving Rect(240, 0, 1920, 1080) with bars on the left and right.
        if (screenRatio < bufRatio)
        {
            rect_x = screenRatio / bufRatio;
            screen_x = (1.0f - rect_x) / 2.0f;
        }
        else
        {
            rect_y = bufRatio / screenRatio;
            screen_y = (1.0f - rect_y) / 2.0f;
        }
        return new Rect(Screen.width * screen_x, Screen.height * screen_y, Screen.width * rect_x, Screen.height * rect_y);
    }


    /// <summary>
    /// ロードコールバック
    /// </summary>
    void OnLoad(string msg)
    {
        if (msg == "OnLoad")
        {
            IsBusy = false;
        }
    }


    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(Action<string> cb = null, bool transparent = false)
    {
        // Combining the delegates sends every message to both OnLoad and cb; a null cb leaves only
        // OnLoad.
        m_WebViewObject.Init(new Action<string>(OnLoad) + cb, transparent);
        SetRect(Vector2.zero, Vector2.zero);
    }


    /// <summary>
    /// URLロード
    /// </summary>
    public void LoadURL(string url)
    {
        IsBusy = true;
        m_WebViewObject.LoadURL(url);
        // The injected script calls back "OnLoad" when the page fires its load event, and that
        // callback is what clears IsBusy.
        m_WebViewObject.EvaluateJS(@"window.addEventListener('load', function() {" +
                       @"if ('Unity' in this) {Unity.call(""OnLoad"");}}, false);");
    }


    /// <summary>
    /// 矩形設定
    /// </summary>
    public void SetRect(Vector2 pos, Vector2 size)
    {
        m_ScreenRect = GetScreenRect();
        m_Position = pos;
        m_Scale = size;

        // サイズを計算
        pos.x = pos.x * m_ScreenRect.width / 1920.0f;
        pos.y = pos.y * m_ScreenRect.height / 1080.0f;
        size.x = size.x * m_ScreenRect.width / 1920.0f;
        size.y = size.y * m_ScreenRect.height / 1080.0f;

        // 設定
        float left = m_ScreenRect.x + (m_ScreenRect.width - size.x) * 0.5f + pos.x;
        float right = m_ScreenRect.x + (m_ScreenRect.width - size.x) * 0.5f - pos.x;
        float top = m_ScreenRect.y + (m_ScreenRect.height - size.y) * 0.5f - pos.y;
        float bottom = m_ScreenRect.y + (m_ScreenRect.height - size.y) * 0.5f + pos.y;
        m_WebViewObject.SetMargins((int)left, (int)top, (int)right, (int)bottom);
    }


    /// <summary>
    /// スクロールバー有効化設定
    /// </summary>
    public void SetScrollBarEnabled(bool vertical, bool horizontal, bool bounce)
    {
        m_WebViewObject.SetScrollBarEnabled(vertical, horizontal, bounce);
    }


    /// <summary>
    /// 可視化
    /// </summary>
    public void SetVisibility(bool v)
    {
        enabled = v;
    }


    /// <summary>
    /// JS実行
    /// </summary>
    public void EvaluateJS(string js)
    {
        m_WebViewObject.EvaluateJS(js);
    }
}
