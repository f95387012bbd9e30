/*
 * Creates a WebView child under this object at start, logs its callback messages, and shows the
 * configured page with zero margins.
 */
using UnityEngine;
using UnityEngine.UI;

public class WebView_Test: MonoBehaviour {
	private WebViewObject mWvo;
	[SerializeField] string URL = "http://dev.example/movie/loading.php";
	void Start() {
		var game = new GameObject( "WebView" );
		this.mWvo = game.AddComponent<WebViewObject>();
		this.mWvo.gameObject.transform.SetParent(this.gameObject.transform, false);
		this.mWvo.Init (msg => {
			Debug.Log (msg);
		}
			,false
		);
		this.mWvo.LoadURL(URL);
		this.mWvo.SetMargins (0,0,0,0);
		this.mWvo.SetVisibility(true);
	}
	void Update() {
	}
}
