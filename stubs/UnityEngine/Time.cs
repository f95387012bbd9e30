// Stand-in for the game engine: Time. The clock moves by a fixed step per frame (EngineLoop.FrameTime), so runs repeat.
namespace UnityEngine
{
	public static class Time
	{
		static float sTimeScale = 1f;

		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float deltaTime { get { return EngineLoop.FrameTime * sTimeScale; } }
		public static float unscaledDeltaTime { get { return EngineLoop.FrameTime; } }
		public static float timeScale { get { return sTimeScale; } set { sTimeScale = value; } }
		public static int frameCount { get; private set; }

		internal static void Advance(float step)
		{
			time += step * sTimeScale;
			realtimeSinceStartup += step;
			frameCount++;
		}

		internal static void ResetClock() { time = 0f; realtimeSinceStartup = 0f; frameCount = 0; sTimeScale = 1f; }
	}
}
