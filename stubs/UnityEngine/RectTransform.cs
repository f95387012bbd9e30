// Stand-in for the game engine: RectTransform, the Transform of a UI element (anchored position and size).
namespace UnityEngine
{
	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}
}
