// Stand-in for the game engine: GameObject, a node of the scene hierarchy holding components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Keeps each object's components in a list whose first entry is its Transform and adds every
	/// object it constructs to EngineLoop.all. Awake and OnEnable, or OnDisable, are run through
	/// ActivateTree and DeactivateTree whenever activeInHierarchy changes. The root object made by
	/// CreateAsset is taken back out of that list, and neither it nor its children count as active
	/// in the hierarchy while it has no parent.
	/// </summary>
	public sealed class GameObject : Object
	{
		internal readonly List<Component> mComponents = new List<Component>();
		internal Transform mTransform;
		internal bool mActive = true;
		internal bool mKeep;	// DontDestroyOnLoad
		internal bool mAsset;	// a prefab: outside the scene, its scripts never run

		/// <summary>
		/// Any int is accepted here; Unity logs an error for a layer outside 0 to 31.
		/// </summary>
		public int layer { get; set; }
		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in its tag list.
		/// </summary>
		public string tag { get; set; } = "Untagged";
		public bool isStatic { get; set; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			mTransform = (Transform)AttachNew(typeof(Transform));
			EngineLoop.all.Add(this);
		}
		public GameObject(string name, params Type[] components) : this(name)
		{
			foreach (Type t in components) AddComponent(t);
		}

		public Transform transform { get { return mTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return mActive; } }
		public bool activeInHierarchy { get { return mActive && !mDestroyed && (mTransform.mParent == null ? !mAsset : mTransform.mParent.gameObject.activeInHierarchy); } }

		/// <summary>An asset object (a prefab or model); `content`, when given, lists its child objects one a line: the
		/// child's name (".": the object itself), then the classes of the components it holds (engine or game classes, by name),
		/// a "Field=value" after one setting that number field of it.</summary>
		internal static GameObject CreateAsset(string name, string content = null)
		{
			var go = new GameObject(name) { mAsset = true };
			EngineLoop.all.Remove(go);
			foreach (string line in (content ?? "").Split('\n', StringSplitOptions.RemoveEmptyEntries))
			{
				string[] w = line.Trim().Split(' ');
				var child = w[0] == "." ? go : new GameObject(w[0]);	// ".": the object itself
				if (child != go) child.transform.SetParent(go.transform, false);
				Component last = null;
				for (int i = 1; i < w.Length; i++)
				{
					int eq = w[i].IndexOf('=');
					if (eq > 0 && last != null)
					{
						// "Field=value": a number field of the component before it (a cut's Duration=3)
						var f = last.GetType().GetField(w[i].Substring(0, eq));
						if (f != null) f.SetValue(last, Convert.ChangeType(w[i].Substring(eq + 1), f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
						continue;
					}
					foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type t = a.GetType(w[i]) ?? a.GetType("UnityEngine." + w[i]);
						if (t == null || !typeof(Component).IsAssignableFrom(t)) continue;
						last = child.AddComponent(t);
						break;
					}
				}
			}
			return go;
		}

		public void SetActive(bool value)
		{
			if (mActive == value) return;
			bool was = activeInHierarchy;
			mActive = value;
			ActiveChanged(was);
		}

		internal void ActiveChanged(bool was)
		{
			bool now = activeInHierarchy;
			if (was == now) return;
			if (now) ActivateTree(this); else DeactivateTree(this);
		}

		// Awake (once) then OnEnable for each behaviour, then the active children.
		internal static void ActivateTree(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
			{
				if (!go.activeInHierarchy) return;
				if (c is MonoBehaviour mb && !mb.mDestroyed) mb.Activate();
			}
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				if (t.gameObject.mActive) ActivateTree(t.gameObject);
		}

		internal static void DeactivateTree(GameObject go)
		{
			foreach (Component c in go.mComponents.ToArray())
				if (c is MonoBehaviour mb) mb.Deactivate();
			foreach (Transform t in go.mTransform.mChildren.ToArray())
				if (t.gameObject.mActive) DeactivateTree(t.gameObject);
		}

		// Creates and attaches a component without running its life-cycle.
		internal Component AttachNew(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.mGameObject = this;
			if (c is Transform nt && mTransform != null)
			{
				Transform old = mTransform;	// a RectTransform replaces the plain Transform
				nt.mLocalPosition = old.mLocalPosition; nt.mLocalRotation = old.mLocalRotation; nt.mLocalScale = old.mLocalScale;
				nt.mParent = old.mParent; nt.mChildren.AddRange(old.mChildren);
				foreach (Transform ch in nt.mChildren) ch.mParent = nt;
				if (old.mParent != null) old.mParent.mChildren[old.mParent.mChildren.IndexOf(old)] = nt;
				mComponents[mComponents.IndexOf(old)] = nt;
				mTransform = nt;
				old.mDestroyed = true;
				return nt;
			}
			mComponents.Add(c);
			if (c is MonoBehaviour mb) EngineLoop.behaviours.Add(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
			Component c = AttachNew(componentType);
			if (c is MonoBehaviour mb && activeInHierarchy) mb.Activate();
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in mComponents) if (c is T t) return t;
			return default(T);
		}
		public Component GetComponent(Type type)
		{
			foreach (Component c in mComponents) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in mComponents) if (c.GetType().Name == type) return c;
			return null;
		}
		public T[] GetComponents<T>()
		{
			var list = new List<T>();
			foreach (Component c in mComponents) if (c is T t) list.Add(t);
			return list.ToArray();
		}
		public Component[] GetComponents(Type type) { return GetComponentsInChildren(type, true, false); }

		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive)
		{
			T[] a = GetComponentsInChildren<T>(includeInactive);
			return a.Length > 0 ? a[0] : default(T);
		}
		public Component GetComponentInChildren(Type type) { Component[] a = GetComponentsInChildren(type, false); return a.Length > 0 ? a[0] : null; }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return Array.ConvertAll(GetComponentsInChildren(typeof(T), includeInactive), c => (T)(object)c);
		}
		public Component[] GetComponentsInChildren(Type type) { return GetComponentsInChildren(type, false); }
		public Component[] GetComponentsInChildren(Type type, bool includeInactive) { return GetComponentsInChildren(type, includeInactive, true); }
		Component[] GetComponentsInChildren(Type type, bool includeInactive, bool deep)
		{
			var list = new List<Component>();
			Collect(this, type, includeInactive, deep, list, true);
			return list.ToArray();
		}
		// includeInactive decides which children are searched; the object called on is always searched, as the engine does.
		static void Collect(GameObject go, Type type, bool includeInactive, bool deep, List<Component> list, bool root = false)
		{
			if (!includeInactive && !root && !go.activeInHierarchy) return;
			foreach (Component c in go.mComponents) if (type.IsInstanceOfType(c)) list.Add(c);
			if (deep) foreach (Transform t in go.mTransform.mChildren) Collect(t.gameObject, type, includeInactive, true, list);
		}


		/// <summary>Finds a live active object by name, or by path "a/b" from a root.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in EngineLoop.all)
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				if (name.Contains('/'))
				{
					if (go.mTransform.mParent != null) continue;
					string[] p = name.TrimStart('/').Split(new[] { '/' }, 2);
					if (go.name != p[0]) continue;
					Transform t = p.Length > 1 ? go.mTransform.Find(p[1]) : go.mTransform;
					if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				else if (go.name == name) return go;
			}
			return null;
		}
	}
}
