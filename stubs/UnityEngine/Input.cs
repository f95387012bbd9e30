// Stand-in for the game engine: Input. Touches and mouse presses come from the host (EngineLoop.Tap, EngineLoop.Drag)
// as strokes of touch 0 / mouse button 0: pressed at the first point, moved one point a frame while held, released
// at the last point (a tap is pressed on one frame and released on the next at the same point).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static readonly Queue<Vector2[]> sStrokes = new Queue<Vector2[]>();
		static Touch[] sTouches = new Touch[0];
		static Vector3 sMouse;
		static Vector2[] sStroke;
		static int sStep;

		public static Touch[] touches { get { return (Touch[])sTouches.Clone(); } }
		public static Vector3 mousePosition { get { return sMouse; } }
		/// <summary>No keys on the device stand-in.</summary>
		public static bool GetKeyDown(KeyCode key) { return false; }

		// Called at the start of each frame: moves or releases the held stroke, else presses the next queued one.
		internal static void NextFrame()
		{
			if (sStroke == null && sStrokes.Count > 0) { sStroke = sStrokes.Dequeue(); sStep = -1; }
			if (sStroke == null) { sTouches = new Touch[0]; return; }
			sStep++;
			Vector2 p = sStroke[sStep], last = sStep == 0 ? p : new Vector2(sMouse.x, sMouse.y);
			TouchPhase phase = sStep == 0 ? TouchPhase.Began : sStep == sStroke.Length - 1 ? TouchPhase.Ended : p == last ? TouchPhase.Stationary : TouchPhase.Moved;
			sMouse = new Vector3(p.x, p.y, 0f);
			sTouches = new[] { new Touch { fingerId = 0, position = p, phase = phase } };
			if (phase == TouchPhase.Ended) sStroke = null;
		}

		internal static void ResetState() { sStrokes.Clear(); sStroke = null; sTouches = new Touch[0]; sMouse = Vector3.zero; }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	/// <summary>On-screen keyboard; the host completes the open one with EngineLoop.EnterText.</summary>
	public class TouchScreenKeyboard
	{
		static TouchScreenKeyboard sOpen;

		public string text { get; set; }
		public bool active { get; set; }
		public bool done { get; private set; }
		public bool wasCanceled { get; private set; }

		public static TouchScreenKeyboard Open(string text) { return Open(text, TouchScreenKeyboardType.Default); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection = true, bool multiline = false, bool secure = false, bool alert = false, string textPlaceholder = "")
		{
			if (sOpen != null) sOpen.active = false;
			sOpen = new TouchScreenKeyboard { text = text ?? string.Empty, active = true };
			return sOpen;
		}

		internal static void Complete(string text)
		{
			if (sOpen == null) { Debug.LogWarning("EnterText: no keyboard is open"); return; }
			sOpen.text = text; sOpen.done = true; sOpen.active = false;
			sOpen = null;
		}

		internal static void Close() { sOpen = null; }
	}
}
