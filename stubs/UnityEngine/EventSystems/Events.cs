// Stand-in for the game engine's UnityEngine.Events namespace: the code only imports it and uses none of its
// types, so it holds just a marker that makes the namespace exist.
namespace UnityEngine.Events
{
	internal static class NamespaceMarker { }
}
