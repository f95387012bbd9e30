// Stand-in for the game engine: Application, Screen, SystemInfo and PlayerPrefs of a device that is this machine.
// Folders come from the settings GAME_DATA_DIR (default ./gamedata) and GAME_RESOURCES_DIR (default ./resources).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

	public static class Application
	{
		internal static string DataDir { get { return Dir("GAME_DATA_DIR", "gamedata"); } }
		internal static string ResourcesDir { get { return Path.GetFullPath(Environment.GetEnvironmentVariable("GAME_RESOURCES_DIR") is string s && s.Length > 0 ? s : "resources"); } }

		static string Dir(string variable, string fallback)
		{
			string s = Environment.GetEnvironmentVariable(variable);
			string d = Path.GetFullPath(string.IsNullOrEmpty(s) ? fallback : s);
			Directory.CreateDirectory(d);
			return d;
		}

		public static bool isPlaying { get { return true; } }
		public static string version { get { return "1.0.0"; } }
		public static string persistentDataPath { get { return DataDir; } }
		public static string temporaryCachePath { get { return Dir2(Path.Combine(DataDir, "cache")); } }
		/// <summary>$GAME_RESOURCES_DIR/StreamingAssets.</summary>
		public static string streamingAssetsPath { get { return Path.Combine(ResourcesDir, "StreamingAssets"); } }
		public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.BelowNormal;

		static string Dir2(string d) { Directory.CreateDirectory(d); return d; }

		/// <summary>Only logged: this machine opens no browser.</summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }
		/// <summary>Logged and flagged for the host (EngineLoop.QuitRequested).</summary>
		public static void Quit() { Debug.Log("Application.Quit"); EngineLoop.QuitRequested = true; }
		public static void CaptureScreenshot(string filename) { }
		/// <summary>Raised by EngineLoop.Frame after LateUpdate, where a device renders.</summary>
		public static event Action onBeforeRender;
		internal static void BeforeRender() { onBeforeRender?.Invoke(); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "StandIn Device"; } }
		public static string operatingSystem { get { return "StandIn OS 1.0"; } }
		/// <summary>Fixed per data folder (made from its full path), so runs repeat and two folders are two devices.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				byte[] h = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(Application.DataDir));
				return Convert.ToHexString(h, 0, 16).ToLowerInvariant();
			}
		}
	}

	/// <summary>Kept in $GAME_DATA_DIR/playerprefs.txt, one line per key: "i" or "s", key, value (tab-separated, key and text escaped); written on every change.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> sValues;
		static string sPath;

		static string FilePath { get { return Path.Combine(Application.DataDir, "playerprefs.txt"); } }

		static Dictionary<string, object> Values
		{
			get
			{
				if (sValues != null && sPath == FilePath) return sValues;
				sValues = new Dictionary<string, object>();
				sPath = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length != 3) continue;
						string key = Uri.UnescapeDataString(p[1]);
						if (p[0] == "i") sValues[key] = int.Parse(p[2]);
						else sValues[key] = Uri.UnescapeDataString(p[2]);
					}
				return sValues;
			}
		}

		static void Set(string key, object value)
		{
			Values[key] = value;
			var lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in sValues)
				lines.Add((kv.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + (kv.Value is int i ? i.ToString() : Uri.EscapeDataString((string)kv.Value)));
			File.WriteAllLines(FilePath, lines);
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void Save() { }
	}
}
