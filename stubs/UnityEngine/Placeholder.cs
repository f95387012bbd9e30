// Stand-in for the game engine (UnityEngine): not the real engine. Placeholder until the engine types land.
namespace UnityEngine
{
	internal static class EnginePlaceholder { }
}
namespace UnityEngine.UI
{
	internal static class EnginePlaceholder { }
}
