// Stand-in for the game engine: Object, the base of every engine object (name, destroy, clone, find,
// and the "destroyed object compares equal to null" rule).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool mDestroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Dead(Object o) { return (object)o == null || o.mDestroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool da = Dead(a), db = Dead(b);
			if (da || db) return da && db;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && Dead(this)); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return (mDestroyed ? "null" : name) + " (" + GetType().FullName + ")"; }

		/// <summary>Takes effect at the end of the current frame (after LateUpdate).</summary>
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (Dead(obj)) return;
			EngineLoop.ScheduleDestroy(obj, Time.time + t);
		}
		public static void DestroyImmediate(Object obj) { if (!Dead(obj)) EngineLoop.DestroyNow(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			// A child object marks its whole tree's root to be kept here, while Unity accepts only
			// root objects (or their components) and for a child only logs a warning and keeps
			// nothing.
			if (go != null) go.transform.root.gameObject.mKeep = true;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type) { Object[] a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		/// <summary>Live objects on active GameObjects, in creation order.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			var list = new List<Object>();
			foreach (GameObject go in EngineLoop.all.ToArray())
			{
				if (go.mDestroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) list.Add(go);
				foreach (Component c in go.mComponents)
					if (type.IsInstanceOfType(c)) list.Add(c);
			}
			return list.ToArray();
		}

		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent, false); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }
		public static Object Instantiate(Object original) { return Clone(original, null, false, null, default); }
		public static Object Instantiate(Object original, Transform parent) { return Clone(original, parent, false, null, default); }
		public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) { return Clone(original, parent, worldPositionStays, null, default); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Clone(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Clone(original, parent, true, position, rotation); }

		// Clones a GameObject (or the GameObject of a Component) with its children and components. Script fields the
		// engine would keep (public or [SerializeField], not [NonSerialized]) and all fields of engine parts are copied;
		// references into the cloned tree are pointed at the clones; arrays and lists are copied. Other objects
		// (materials, textures...) are cloned member by member.
		static Object Clone(Object original, Transform parent, bool worldPositionStays, Vector3? position, Quaternion rotation)
		{
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			if (src == null)
			{
				// Objects outside a scene tree, such as materials, are copied shallowly here, so
				// array and other reference fields stay shared with the original, while Unity
				// gives the copy its own serialized data.
				Object copy = (Object)original.MemberwiseClone();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			GameObject root = CloneTree(src, map);
			root.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component) CopyFields(kv.Key, kv.Value, map);
			if (parent != null) root.transform.SetParent(parent, worldPositionStays);
			if (position.HasValue) { root.transform.position = position.Value; root.transform.rotation = rotation; }
			if (root.activeInHierarchy) GameObject.ActivateTree(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { layer = src.layer, tag = src.tag, isStatic = src.isStatic };
			go.mActive = false;	// lifecycle runs once the whole tree is built
			map[src] = go;
			Transform st = src.transform, t = go.transform;
			if (st.GetType() != typeof(Transform)) t = (Transform)go.AttachNew(st.GetType());
			t.mLocalPosition = st.mLocalPosition; t.mLocalRotation = st.mLocalRotation; t.mLocalScale = st.mLocalScale;
			map[st] = t;
			foreach (Component c in src.mComponents)
				if (!(c is Transform)) map[c] = go.AttachNew(c.GetType());
			foreach (Transform child in st.mChildren)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				cc.transform.mParent = t;
				t.mChildren.Add(cc.transform);
			}
			go.mActive = src.mActive;
			return go;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			for (Type type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component) && type != typeof(Transform); type = type.BaseType)
			{
				bool engine = type.Assembly == typeof(Object).Assembly;	// engine parts: every field holds a setting
				foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!engine && (f.IsDefined(typeof(NonSerializedAttribute)) || f.IsInitOnly)) continue;
					if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
			if (v is Array a)
			{
				Array c = (Array)a.Clone();
				for (int i = 0; i < c.Length; i++) if (c.GetValue(i) is Object e && map.TryGetValue(e, out Object m)) c.SetValue(m, i);
				return c;
			}
			if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var c = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) c.Add(e is Object eo && map.TryGetValue(eo, out Object m) ? m : e);
				return c;
			}
			// Any other reference here, such as an instance of a serializable class or a
			// dictionary, is shared between original and clone, while Unity gives the clone its
			// own copy of serializable data and leaves a field it cannot serialize at its initial
			// value.
			return v;
		}
	}
}
