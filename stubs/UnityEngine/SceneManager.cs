// Stand-in for the game engine: SceneManager. Loading a scene (at the end of the current frame) destroys the objects
// not kept by DontDestroyOnLoad and asks the host (EngineLoop.SceneBuilder) to build the named scene.
namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) { EngineLoop.RequestScene(sceneName); }
		public static Scene GetActiveScene() { return new Scene { name = EngineLoop.ActiveScene }; }
	}
}
