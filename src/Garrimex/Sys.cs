using UnityEngine;

namespace Garrimex
{
	/// <summary>
	/// フレームワークの本体。最初のシーンで作られ、シーンをまたいで残る
	/// </summary>
	public class Sys : MonoBehaviour
	{
		/// <summary>
		/// CheckAe / CheckModel の別名でのみ参照され、メンバーは使われていない
		/// </summary>
		public class Scene
		{
		}

		/// <summary>コルーチンの実行役</summary>
		public static Sys Instance { get; private set; }

		/// <summary>描画オブジェクトの親</summary>
		public static GameObject Object { get; private set; }

		/// <summary>前のフレームから進んだフレーム数 (60fps換算、Time.timeScaleの影響あり)</summary>
		public static int DeltaFrame { get; private set; }

		/// <summary>前のフレームから進んだフレーム数 (60fps換算、Time.timeScaleの影響なし)</summary>
		public static int UnscaledDeltaFrame { get; private set; }

		/// <summary>フレーム数の端数</summary>
		static float delta_;
		static float unscaled_delta_;

		/// <summary>
		/// 作成する (BaseScene.Awakeから。2回目以降は何もしない)
		/// </summary>
		public static void Create()
		{
			if (Instance != null)
			{
				return;
			}
			GameObject go = new GameObject("Sys");
			DontDestroyOnLoad(go);
			Object = go;
			Instance = go.AddComponent<Sys>();

			// The framework is set up before the game, since UserEntry.Init already draws and
			// plays sounds.
			Graphic.Init();
			Fade.Init();
			Bgm.Init(go);
			Voice.Init(go);
			Se.Init(go);
			DebugEx.Init();
			SceneManager.Init();

			UserEntry.Init();
		}

		void Update()
		{
			delta_ += Time.deltaTime * 60.0f;
			unscaled_delta_ += Time.unscaledDeltaTime * 60.0f;
			DeltaFrame = (int)delta_;
			UnscaledDeltaFrame = (int)unscaled_delta_;
			delta_ -= DeltaFrame;
			unscaled_delta_ -= UnscaledDeltaFrame;

			// Input first, then the pools are rewound and the layers emptied before the tasks
			// queue this frame's drawing.
			Touch.Update();
			Graphic.Update();
			Task.Update();
			Fade.Update();
			Bgm.Update();
			Voice.Update();
			Se.Update();
			Graphic.UpdateAfter();
			DebugEx.Update();
		}

		void OnGUI()
		{
			DebugEx.OnGUI();
		}
	}
}	// namespace Garrimex
