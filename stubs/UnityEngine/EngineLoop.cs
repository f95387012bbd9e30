// Stand-in for the game engine: the frame loop that the host drives (start a scene, run frames, feed taps and text).
// Deterministic and single-threaded: everything runs on the caller's thread, time moves by FrameTime per frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>Builds the named scene: creates its GameObjects and components.</summary>
		public static Action<string> SceneBuilder;
		public static float FrameTime = 1f / 30f;
		public static int FrameCount { get { return Time.frameCount; } }
		/// <summary>Name of the last loaded scene.</summary>
		public static string ActiveScene { get; private set; }
		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		internal static readonly List<GameObject> all = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
		static string sPendingScene;

		public static void Start(string firstScene) { LoadSceneNow(firstScene); }

		/// <summary>A GameObject outside the scene (for Resources.Provider): its scripts never run; Instantiate makes live copies.</summary>
		public static GameObject CreatePrefab(string name) { return GameObject.CreateAsset(name); }

		/// <summary>Press at (x, y) (screen pixels, origin bottom-left) this frame; released on the following frame.</summary>
		public static void Tap(float x, float y) { Input.sStrokes.Enqueue(new[] { new Vector2(x, y), new Vector2(x, y) }); }

		/// <summary>Press at (x1, y1), move in `steps` even steps (one a frame, held) and release at (x2, y2) on the last
		/// step's frame, so a flick's last move is seen on the release frame. Queued after earlier taps and drags.</summary>
		public static void Drag(float x1, float y1, float x2, float y2, int steps = 8)
		{
			var points = new Vector2[steps + 1];
			for (int i = 0; i <= steps; i++) points[i] = new Vector2(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Input.sStrokes.Enqueue(points);
		}

		/// <summary>Completes the open on-screen keyboard with this text.</summary>
		public static void EnterText(string text) { TouchScreenKeyboard.Complete(text); }

		public static void Frame()
		{
			WWW.Settle();
			Input.NextFrame();
			foreach (MonoBehaviour mb in behaviours.ToArray())
			{
				if (mb.mDestroyed || mb.mStarted || !mb.mAwoken || !mb.isActiveAndEnabled) continue;
				mb.mStarted = true;
				if (mb.Call("Start") is IEnumerator e && mb.gameObject.activeInHierarchy) mb.StartCoroutine(e);
			}
			Each("Update");
			Animator.Tick();
			RunCoroutines(false);
			Each("LateUpdate");
			Application.BeforeRender();
			Each("OnGUI");
			RunCoroutines(true);
			foreach (KeyValuePair<Object, float> d in sDestroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				sDestroys.Remove(d);
				if (d.Key) DestroyNow(d.Key);
			}
			coroutines.RemoveAll(c => c.mDone);
			if (sPendingScene != null) { string s = sPendingScene; sPendingScene = null; LoadSceneNow(s); }
			Time.Advance(FrameTime);
		}

		static void Each(string method)
		{
			foreach (MonoBehaviour mb in behaviours.ToArray())
				if (!mb.mDestroyed && mb.mStarted && mb.isActiveAndEnabled && mb.Has(method)) mb.Call(method);
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!co.mDone && (co.mOwner.mDestroyed || !co.mOwner.gameObject.activeInHierarchy)) co.mDone = true;
				if (co.Ready(endOfFrame)) co.Resume();
			}
		}

		/// <summary>Destroys everything and resets time, input and the keyboard (for tests).</summary>
		public static void Reset()
		{
			WWW.Settle();
			foreach (GameObject go in all.ToArray()) if (!go.mDestroyed && go.transform.mParent == null) DestroyNow(go);
			all.Clear(); behaviours.Clear(); coroutines.Clear(); sDestroys.Clear();
			sPendingScene = null; ActiveScene = null; QuitRequested = false;
			Time.ResetClock(); Input.ResetState(); TouchScreenKeyboard.Close();
		}

		internal static void RequestScene(string name) { sPendingScene = name; }

		// Clears the objects not kept by DontDestroyOnLoad and asks the host to build the named scene.
		static void LoadSceneNow(string name)
		{
			foreach (GameObject go in all.ToArray())
				if (!go.mDestroyed && go.transform.mParent == null && !go.mKeep) DestroyNow(go);
			ActiveScene = name;
			SceneBuilder?.Invoke(name);
		}

		internal static void ScheduleDestroy(Object obj, float at)
		{
			foreach (KeyValuePair<Object, float> d in sDestroys) if (ReferenceEquals(d.Key, obj)) return;
			sDestroys.Add(new KeyValuePair<Object, float>(obj, at));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) GameObject.DeactivateTree(go);
				Transform p = go.transform.mParent;
				if (p != null) { p.mChildren.Remove(go.transform); go.transform.mParent = null; }
				DestroyTree(go);
			}
			else if (obj is Transform)
				Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb) { mb.Deactivate(); if (mb.mAwoken) mb.Call("OnDestroy"); behaviours.Remove(mb); }
				c.gameObject?.mComponents.Remove(c);
				c.mDestroyed = true;
			}
			else obj.mDestroyed = true;
		}

		static void DestroyTree(GameObject go)
		{
			if (go.mDestroyed) return;
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour mb && mb.mAwoken && !mb.mDestroyed) mb.Call("OnDestroy");
			foreach (Transform t in go.transform.mChildren.ToArray()) DestroyTree(t.gameObject);
			foreach (Component c in go.mComponents)
			{
				c.mDestroyed = true;
				if (c is MonoBehaviour mb) behaviours.Remove(mb);
			}
			go.mDestroyed = true;
			all.Remove(go);
		}
	}
}
