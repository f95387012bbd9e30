/*
 * Opens a full-screen web view of the server's INFO_TOP page. Closing it shows a tip and loads the
 * CCC scene, and a page load hides the busy loading screen or fades in.
 */
using UnityEngine;
using Garrimex;
using LitJson;

public class CCCInfo : BaseScene
{
	private FullWebView m_FullWebView;

	private void Start()
	{
		string url = OriginData.Url.ServerSwitch("INFO_TOP");
		m_FullWebView = FullWebView.Open(url, false, () => { Loader.Screen.OnTips(OriginData.GetTips()); Garrimex.SceneManager.LoadScene("CCC"); }, "WebView");
		m_FullWebView.OnLoad = () =>
		{
			if (Loader.Screen.IsBusy) Loader.Screen.Off(); else Fade.In(0.5f);
		};
	}

	public override void OnDestroy()
	{
		BaseLoader.ClearAll(true);
		base.OnDestroy();
	}
}
