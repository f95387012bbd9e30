// Stand-in for the engine's player: the short host example. It builds each scene the game loads by name (a scene
// named X holds the BaseScene class X of the Game assembly; "_Start_" holds GameStart, "MissionMap" MissionMapBase,
// "PlayLog" PlayLogInfo; each [SerializeField] component field gets that component on a child object), starts the
// frame loop with "_Start_" and runs frames, feeding taps and typed text, and prints each scene it enters (the
// engine's Debug prints what the program logs).
// Command line:  --frames N          stop after N frames (default: run until the program quits)
//                --fast              do not wait FrameTime between frames
//                --tap-at F:X,Y      tap at screen point (X, Y) on frame F
//                --tap-layer F:NAME  tap the middle of the Ae layer NAME of the running screen on frame F
//                --text F:STRING     enter STRING in the open text field on frame F
// Standard input, one command a line, run on the next frame:  tap X Y  |  tap-layer NAME  |  text STRING  |  quit
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine;

namespace Player
{
	static class Program
	{
		static readonly Dictionary<string, string> special_ = new Dictionary<string, string> {
			{ "_Start_", "GameStart" }, { "MissionMap", "MissionMapBase" }, { "PlayLog", "PlayLogInfo" },
		};

		static int Main(string[] args)
		{
			int frames = int.MaxValue;
			bool fast = false;
			var script = new List<(int frame, Action act)>();
			for (int i = 0; i < args.Length; i++) {
				string a = args[i];
				if (a == "--fast") { fast = true; continue; }
				if (i + 1 >= args.Length) { Console.Error.WriteLine("missing value for " + a); return 2; }
				string v = args[++i];
				if (a == "--frames") { frames = int.Parse(v); continue; }
				int colon = v.IndexOf(':');
				int at = int.Parse(v.Substring(0, colon));
				string rest = v.Substring(colon + 1);
				if (a == "--tap-at") {
					var xy = rest.Split(',');
					float x = float.Parse(xy[0], CultureInfo.InvariantCulture), y = float.Parse(xy[1], CultureInfo.InvariantCulture);
					script.Add((at, () => EngineLoop.Tap(x, y)));
				} else if (a == "--tap-layer") {
					script.Add((at, () => TapLayer(rest)));
				} else if (a == "--text") {
					script.Add((at, () => EngineLoop.EnterText(rest)));
				} else { Console.Error.WriteLine("unknown option " + a); return 2; }
			}

			var input = new ConcurrentQueue<string>();
			new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) input.Enqueue(line); }) { IsBackground = true }.Start();

			var game = typeof(Garrimex.BaseScene).Assembly;
			EngineLoop.SceneBuilder = name => Build(game, name);
			EngineLoop.Start("_Start_");
			while (EngineLoop.FrameCount < frames && !EngineLoop.QuitRequested) {
				int now = EngineLoop.FrameCount;
				foreach (var s in script.Where(s => s.frame == now)) s.act();
				while (input.TryDequeue(out var line)) {
					var words = line.Trim().Split(' ', 2);
					if (words[0] == "tap" && words.Length > 1) {
						var xy = words[1].Split(' ');
						EngineLoop.Tap(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
					} else if (words[0] == "tap-layer" && words.Length > 1) {
						TapLayer(words[1]);
					} else if (words[0] == "text") {
						EngineLoop.EnterText(words.Length > 1 ? words[1] : "");
					} else if (words[0] == "quit") {
						return 0;
					}
				}
				EngineLoop.Frame();
				if (!fast) Thread.Sleep(TimeSpan.FromSeconds(EngineLoop.FrameTime));
			}
			return 0;
		}

		/// <summary>Taps the middle of the named layer of the newest playing Ae animation that has it (the game's own
		/// Garrimex.AePlayer and AeLayer objects; the layer's drawn corners are turned into screen pixels).</summary>
		static void TapLayer(string name)
		{
			var corners = typeof(Garrimex.AeLayer).GetField("pos_", BindingFlags.Instance | BindingFlags.NonPublic);
			foreach (var ae in UnityEngine.Object.FindObjectsOfType<Garrimex.AePlayer>().Reverse()) {
				if (!ae.Active || !ae.CheckLayerName(name) || ae[name] == null) continue;
				var p = (Garrimex.Position4)corners.GetValue(ae[name]);
				float x = (p.X0 + p.X1 + p.X2 + p.X3) / 4f, y = (p.Y0 + p.Y1 + p.Y2 + p.Y3) / 4f;
				Garrimex.Graphic.ChangePositionVirtualToOrginal(ref x, ref y);
				EngineLoop.Tap(x, y);
				return;
			}
			Debug.LogWarning("no playing Ae layer " + name);
		}

		/// <summary>Builds the named scene: one object holding the scene class, its room fields wired up.</summary>
		static void Build(Assembly game, string name)
		{
			Console.WriteLine("scene: " + name + " (frame " + EngineLoop.FrameCount + ")");
			string cls = special_.TryGetValue(name, out var c) ? c : name;
			var type = game.GetTypes().FirstOrDefault(t => t.Name == cls && typeof(Garrimex.BaseScene).IsAssignableFrom(t));
			if (type == null) {
				Debug.LogError("no scene class for " + name);
				return;
			}
			var root = new GameObject(name);
			root.SetActive(false);
			var scene = root.AddComponent(type);
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetCustomAttribute<SerializeField>() == null || !typeof(Component).IsAssignableFrom(f.FieldType) || f.FieldType.IsAbstract) continue;
					var child = new GameObject(f.Name);
					child.transform.SetParent(root.transform, false);
					f.SetValue(scene, f.FieldType == typeof(Transform) ? child.transform : child.AddComponent(f.FieldType));
				}
			}
			root.SetActive(true);
		}
	}
}
