// Stand-in for the web-view plug-in: there is no browser here, so pages are neither shown nor run. The host hands
// the page's messages (a tap on a link that calls back into the app) to CallFromJS, as the plug-in does.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	Action<string> callback_;

	public void Init(Action<string> cb = null, bool transparent = false) { callback_ = cb; }

	/// <summary>A message from the page: goes to the callback given to Init.</summary>
	public void CallFromJS(string message) { callback_?.Invoke(message); }

	public void LoadURL(string url)
	{
		Debug.Log("WebViewObject: LoadURL " + url);
	}

	public void EvaluateJS(string js) { }
	public void SetMargins(int left, int top, int right, int bottom) { }
	public void SetVisibility(bool v) { }
	public void SetScrollBarEnabled(bool vertical, bool horizontal, bool bounce) { }
}
