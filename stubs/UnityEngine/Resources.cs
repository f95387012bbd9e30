// Stand-in for the game engine: Resources (assets read from the folder $GAME_RESOURCES_DIR, default ./resources),
// TextAsset, ScriptableObject, AsyncOperation/ResourceRequest, and AssetBundle with a plain container format.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal byte[] mBytes = new byte[0];
		public byte[] bytes { get { return mBytes; } }
		public string text { get { return Encoding.UTF8.GetString(mBytes); } }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
		public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
	}

	/// <summary>Loads finish at once; a coroutine that yields one still resumes on the next frame.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
		public float progress { get { return 1f; } }
		public int priority { get; set; }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal Object mAsset;
		public Object asset { get { return mAsset; } }
	}

	/// <summary>
	/// Resources.Load(path) looks first at Provider (a hook the host or a test may set), then for a file
	/// "$GAME_RESOURCES_DIR/path.ext" (any extension; "path" itself also counts). What a file becomes:
	/// a GameObject asked for, or ".prefab", gives an empty prefab of that name; a ScriptableObject type
	/// is filled from the file's JSON (public fields); other engine types (Texture, Shader, AudioClip...)
	/// become a blank object of that type; anything else is a TextAsset of the file's bytes.
	/// With no file, a rendering/audio type (not GameObject, TextAsset, ScriptableObject) still gets a
	/// blank object, since such assets only feed drawing and sound, which the stand-in does not do.
	/// </summary>
	public static class Resources
	{
		public static Func<string, Type, Object> Provider;

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			Object o = Provider?.Invoke(path, systemTypeInstance);
			if (o != null) return o;
			string file = FindFile(path);
			string name = Path.GetFileName(path);
			if (file == null)
				return IsBlankType(systemTypeInstance) ? Blank(systemTypeInstance, name) : null;
			return MakeAsset(name, Path.GetExtension(file) == ".prefab" ? typeof(GameObject) : systemTypeInstance, File.ReadAllBytes(file));
		}

		public static ResourceRequest LoadAsync(string path) { return new ResourceRequest { mAsset = Load(path) }; }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest { mAsset = Load<T>(path) }; }

		public static void UnloadAsset(Object assetToUnload) { }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }

		static string FindFile(string path)
		{
			string full = Path.Combine(Application.ResourcesDir, path);
			string dir = Path.GetDirectoryName(full);
			if (File.Exists(full)) return full;
			if (!Directory.Exists(dir)) return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(full) + ".*");
			Array.Sort(files, StringComparer.Ordinal);
			return files.Length > 0 ? files[0] : null;
		}

		static bool IsBlankType(Type t)
		{
			return t != typeof(Object) && t != typeof(GameObject) && t != typeof(TextAsset)
				&& !typeof(ScriptableObject).IsAssignableFrom(t) && !typeof(Component).IsAssignableFrom(t);
		}

		static Object Blank(Type t, string name)
		{
			var o = (Object)RuntimeHelpers.GetUninitializedObject(t);
			try { o = (Object)Activator.CreateInstance(t, true); } catch (MissingMethodException) { }
			o.name = name;
			return o;
		}

		// Turns stored bytes into an asset of the asked type (see the class summary); shared with AssetBundle.
		internal static Object MakeAsset(string name, Type type, byte[] data)
		{
			if (type == typeof(GameObject)) return GameObject.CreateAsset(name, Encoding.UTF8.GetString(data));
			if (typeof(ScriptableObject).IsAssignableFrom(type))
			{
				var so = (ScriptableObject)JsonSerializer.Deserialize(data, type, new JsonSerializerOptions { IncludeFields = true });
				so.name = name;
				return so;
			}
			if (type == typeof(RuntimeAnimatorController)) return RuntimeAnimatorController.Make(name, Encoding.UTF8.GetString(data));
			if (type != typeof(Object) && type != typeof(TextAsset) && IsBlankType(type)) return Blank(type, name);
			return new TextAsset { name = name, mBytes = data };
		}
	}

	/// <summary>
	/// An asset bundle in the stand-in's own container format (all integers little-endian int32):
	///   "UABX", entry count, then per entry: name length, name (UTF-8), type length, type name (UTF-8;
	///   an engine type such as "TextAsset", "GameObject", "AudioClip", "RuntimeAnimatorController"),
	///   data length, data bytes.
	/// Each entry is turned into an asset as Resources does (a TextAsset keeps the data bytes; a GameObject's data, UTF-8
	/// text, lists its child objects: GameObject.CreateAsset).
	/// </summary>
	public class AssetBundle : Object
	{
		readonly List<KeyValuePair<string, Object>> mAssets = new List<KeyValuePair<string, Object>>();

		public static AssetBundle LoadFromMemory(byte[] binary)
		{
			try
			{
				using (var r = new BinaryReader(new MemoryStream(binary)))
				{
					if (Encoding.ASCII.GetString(r.ReadBytes(4)) != "UABX") throw new InvalidDataException("not a UABX container");
					var b = new AssetBundle();
					for (int n = r.ReadInt32(); n > 0; n--)
					{
						string name = Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32()));
						string type = Encoding.UTF8.GetString(r.ReadBytes(r.ReadInt32()));
						byte[] data = r.ReadBytes(r.ReadInt32());
						Type t = typeof(Object).Assembly.GetType("UnityEngine." + type) ?? typeof(TextAsset);
						b.mAssets.Add(new KeyValuePair<string, Object>(name, Resources.MakeAsset(Path.GetFileNameWithoutExtension(name), t, data)));
					}
					return b;
				}
			}
			catch (Exception e) when (e is IOException || e is ArgumentException || e is InvalidDataException)
			{
				Debug.LogError("AssetBundle.LoadFromMemory: " + e.Message);
				return null;
			}
		}
		public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) { return new AssetBundleCreateRequest { mBundle = LoadFromMemory(binary) }; }

		public string[] GetAllAssetNames() { return mAssets.ConvertAll(a => a.Key).ToArray(); }
		public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }
		public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
		public Object LoadAsset(string name, Type type)
		{
			foreach (KeyValuePair<string, Object> a in mAssets)
				if (string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase) && type.IsInstanceOfType(a.Value)) return a.Value;
			return null;
		}
		public Object[] LoadAllAssets() { return mAssets.ConvertAll(a => a.Value).ToArray(); }
		public AssetBundleRequest LoadAllAssetsAsync() { return new AssetBundleRequest { mAll = LoadAllAssets() }; }
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects) foreach (KeyValuePair<string, Object> a in mAssets) a.Value.mDestroyed = true;
			mAssets.Clear();
			mDestroyed = true;
		}
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundle mBundle;
		public AssetBundle assetBundle { get { return mBundle; } }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object[] mAll = new Object[0];
		public Object asset { get { return mAll.Length > 0 ? mAll[0] : null; } }
		public Object[] allAssets { get { return mAll; } }
	}
}
