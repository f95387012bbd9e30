// Stand-in for the web-view plug-in: there is no browser here, so pages are neither shown nor run.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
	public void Init(Action<string> cb = null, bool transparent = false) { }

	public void LoadURL(string url)
	{
		Debug.Log("WebViewObject: LoadURL " + url);
	}

	public void EvaluateJS(string js) { }
	public void SetMargins(int left, int top, int right, int bottom) { }
	public void SetVisibility(bool v) { }
	public void SetScrollBarEnabled(bool vertical, bool horizontal, bool bounce) { }
}
