// Stand-in for the game engine's UI module (UnityEngine.UI): canvas scaling, raycasting, scroll views and
// layout components. They hold the values the code sets; a vertical layout group stacks its rows; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public enum ScreenMatchMode { MatchWidthOrHeight, Expand, MatchHeight }

		public ScaleMode uiScaleMode;
		public Vector2 referenceResolution = new Vector2(800f, 600f);
		public ScreenMatchMode screenMatchMode;
		public float referencePixelsPerUnit = 100f;
	}

	public class GraphicRaycaster : UIBehaviour
	{
		public enum BlockingObjects { None, TwoD, ThreeD, All }

		public bool ignoreReversedGraphics = true;
		public BlockingObjects blockingObjects;
	}

	public class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public Vector2 velocity;
		public Vector2 normalizedPosition;
		public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition.y = value; } }
	}

	public class Scrollbar : UIBehaviour
	{
		public float value;
	}

	[RequireComponent(typeof(RectTransform))]
	public class LayoutElement : UIBehaviour
	{
		public float preferredHeight = -1f;
	}

	public class ContentSizeFitter : UIBehaviour { }

	/// <summary>Lays out its active children with a LayoutElement one under another, each its preferred height down
	/// from the one before (the first stays where it is).</summary>
	public class VerticalLayoutGroup : UIBehaviour
	{
		void LateUpdate()
		{
			float y = 0f;
			for (int i = 0; i < transform.childCount; i++) {
				var child = transform.GetChild(i);
				var element = child.GetComponent<LayoutElement>();
				if (element == null || !child.gameObject.activeSelf || !(child is RectTransform rect)) continue;
				rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, y);
				y -= element.preferredHeight;
			}
		}
	}
}
