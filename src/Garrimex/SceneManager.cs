namespace Garrimex
{
	/// <summary>
	/// シーンの切り替えと、メインシーンの毎フレーム更新
	/// </summary>
	public static class SceneManager
	{
		/// <summary>更新が有効か (起動処理中は StartUp が止める)</summary>
		static bool active_ = true;

		/// <summary>最後に読み込みを要求したシーン名</summary>
		public static string SceneName { get; private set; }

		/// <summary>その前のシーン名 (最初のシーンでは null)</summary>
		public static string OldSceneName { get; private set; }

		/// <summary>エンジン上で今有効なシーン名 (読み込みが終わってから変わる)</summary>
		public static string ActiveSceneName
		{
			get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
		}

		/// <summary>
		/// シーンを読み込む
		/// </summary>
		public static void LoadScene(string name)
		{
			OldSceneName = SceneName;
			SceneName = name;
			UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		}

		/// <summary>
		/// メインシーンの更新を有効/無効にする
		/// </summary>
		public static void SetActive(bool flag)
		{
			active_ = flag;
		}

		/// <summary>
		/// 初期化 (Sysの作成時に1回)
		/// </summary>
		public static void Init()
		{
			SceneName = ActiveSceneName;
			new Task(Update, Priority.SYSTEM_SCENE_MAIN);
		}

		static void Update()
		{
			if (active_ && BaseScene.MainScene != null)
			{
				BaseScene.MainScene.UpdateMain();
			}
		}
	}
}	// namespace Garrimex
