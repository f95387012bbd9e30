/*
 * Persistent MonoBehaviour that watches for the Escape key and asks whether to quit the
 * application. Create makes a single GameObject that survives scene loads. Destroy calls the empty
 * OnDestroy and clears the static reference.
 */
using UnityEngine;

public class UserUpdate : MonoBehaviour
{

	public UserUpdate()
	{
	}

	static UserUpdate instance_	 = null;

	public static void Create()
	{
		if (instance_ == null)
		{
			GameObject obj  = new GameObject( "UserUpdate" );
			DontDestroyOnLoad( obj );
			instance_  = obj.AddComponent<UserUpdate>();
		}
	}
	public static void Destroy()
	{
		if( instance_ != null ){
			instance_.OnDestroy();
			instance_  = null;
		}
	}
	void Awake()
	{
	}

	// Use this for initialization
	void Start () {
	}
	
	void OnDestroy () {
	}

	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			DialogManager.Instance.SetLabel ("キャンセル", "終了", "閉じる");
			// Application.Quit runs only when the dialog callback's result is false.
			DialogManager.Instance.ShowSelectDialog("アプリケーションを終了しますか？",
			 	                                    (bool result) =>
			 	                                    {
			 	                                    	if (!result)
			 	                                    	{
			 	                                    		Application.Quit();
			 	                                    	}
			 	                                    });
		}
	}
	
	
	void OnApplicationPause(bool pauseStatus) {
	}

	
	//--------------------
	// デバッグ
	//--------------------
	[System.Diagnostics.Conditional("SX_DEBUG")]
	public static void DebugOn()
	{
	}
}
