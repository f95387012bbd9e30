// Stand-in for the engine's player: the short host example. It builds each scene the game loads by name (a scene
// named X holds the BaseScene class X of the Game assembly; "_Start_" holds GameStart, "MissionMap" MissionMapBase,
// "PlayLog" PlayLogInfo; each [SerializeField] component field gets that component on a child object, a room's own
// fields wired the same way, a GameObject field a child object, a curve a ramp from 0 to 1; parts_ adds the scene's
// unlinked parts), starts the
// frame loop with "_Start_" and runs frames, feeding taps, drags and typed text, and prints each scene it enters (the
// engine's Debug prints what the program logs).
// Command line:  --frames N          stop after N frames (default: run until the program quits)
//                --fast              do not wait FrameTime between frames
//                --NAME F:ARGS       run command NAME with ARGS (commas may stand for spaces) on frame F, or, when an
//                                    earlier wait holds it, as soon as that wait ends; e.g. --tap-at 10:640,360,
//                                    --tap-layer 20:Button2, --text 30:Name, --wait-scene 0:Title, --screen 40:
//                                    (--tap-at F:X,Y is the command tap X Y)
// Standard input: one command a line, in order, each on the frame after the one before it (or after its wait).
// Commands (screen pixels, origin bottom-left):
//   tap X Y               press at (X, Y) on the next frame, release on the frame after
//   tap-layer NAME        tap the middle of the shown Ae layer NAME ("Warning: no playing Ae layer NAME" if none);
//                         "Ae/X:NAME" takes the layer of the shown animation Ae/X, "Ae/X#n:NAME" of its n-th (from 0),
//                         "Ae/X{TEXT}:NAME" of the one that shows a layer with text TEXT (a list's row)
//   drag X1 Y1 X2 Y2      press at (X1, Y1), move over 8 frames while held, release at (X2, Y2)
//   drag-layer NAME DX DY drag from the middle of the shown Ae layer NAME by (DX, DY)
//   text STRING           enter STRING in the open text field
//   webview MESSAGE       hand MESSAGE to the live web view's callback, as a tap on a link of its page does
//   screen                print the running screen (see Screen) between "screen:" and "screen end"
//   wait N                hold the commands after it for N frames
//   wait-scene NAME [N]   hold them until scene NAME runs (built and its Start has run)
//   wait-layer NAME [N]   hold them until a playing Ae animation shows a layer NAME (or Ae/X:NAME, Ae/X#n:NAME, Ae/X{TEXT}:NAME)
//                         A wait gives up after N frames (default 30000): it prints "wait timeout: ..." and the
//                         player quits with exit code 3.
//   quit                  quit (exit code 0)
// At the end of standard input the frames go on (until --frames or the program quits).
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using UnityEngine;

namespace Player
{
	static class Program
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly Dictionary<string, string> special_ = new Dictionary<string, string> {
			{ "_Start_", "GameStart" }, { "MissionMap", "MissionMapBase" }, { "PlayLog", "PlayLogInfo" },
		};
		/// <summary>The parts a scene holds besides its class that nothing links (their Instance is set in Awake): each on an
		/// object of its own in the scene, its public fields wired as a room's.</summary>
		static readonly Dictionary<string, string[]> parts_ = new Dictionary<string, string[]> {
			{ "MissionMap", new[] { "BattleActionData", "ResourceManager" } },
			{ "VRBattleBase", new[] { "BattleActionData", "ResourceManager" } },
		};
		static readonly string[] commands_ = { "tap", "tap-layer", "drag", "drag-layer", "text", "webview", "screen", "wait", "wait-scene", "wait-layer", "quit" };
		const int WaitLimit = 30000;

		// the scene last built, whether its Start has run, and each scene whose Start has run, in order
		static MonoBehaviour scene_;
		static string sceneName_;
		static bool sceneRan_;
		static readonly List<string> ran_ = new List<string>();
		// the wait that holds the commands: its test, what it waits for, the frame it gives up on
		static Func<bool> wait_;
		static string waitWhat_;
		static int waitEnd_;

		static int Main(string[] args)
		{
			int frames = int.MaxValue;
			bool fast = false;
			var script = new Queue<(int frame, string cmd)>();
			for (int i = 0; i < args.Length; i++) {
				string a = args[i];
				if (a == "--fast") { fast = true; continue; }
				if (i + 1 >= args.Length) { Console.Error.WriteLine("missing value for " + a); return 2; }
				string v = args[++i];
				if (a == "--frames") { frames = int.Parse(v); continue; }
				string name = a.StartsWith("--") ? a.Substring(2) : a;
				if (name == "tap-at") name = "tap";
				int colon = v.IndexOf(':');
				if (!commands_.Contains(name) || !int.TryParse(colon < 0 ? v : v.Substring(0, colon), out int at)) { Console.Error.WriteLine("unknown option " + a + " " + v); return 2; }
				string rest = colon < 0 ? "" : v.Substring(colon + 1);
				if (name != "text" && name != "webview") rest = rest.Replace(',', ' ');
				script.Enqueue((at, (name + " " + rest).Trim()));
			}

			var input = new ConcurrentQueue<string>();
			bool inputEnded = false;
			new Thread(() => { string line; while ((line = Console.In.ReadLine()) != null) input.Enqueue(line); inputEnded = true; }) { IsBackground = true }.Start();
			// a piped script is there at once: let its first line arrive before the first frame
			for (int i = 0; i < 40 && Console.IsInputRedirected && input.IsEmpty && !inputEnded; i++) Thread.Sleep(5);

			var game = typeof(Garrimex.BaseScene).Assembly;
			EngineLoop.SceneBuilder = name => Build(game, name);
			Resources.Provider = (path, type) => Prefab(game, path) ?? MoviePrefab(path);
			EngineLoop.Start("_Start_");
			while (EngineLoop.FrameCount < frames && !EngineLoop.QuitRequested) {
				int now = EngineLoop.FrameCount;
				if (wait_ != null && wait_()) wait_ = null;
				if (wait_ != null && now >= waitEnd_) {
					Console.WriteLine("wait timeout: " + waitWhat_ + " (frame " + now + ")");
					return 3;
				}
				while (wait_ == null) {
					string line;
					if (script.Count > 0 && script.Peek().frame <= now) line = script.Dequeue().cmd;
					else if (!input.TryDequeue(out line)) break;
					if (!Run(line.Trim())) return 0;
				}
				EngineLoop.Frame();
				Watch();
				if (!fast) Thread.Sleep(TimeSpan.FromSeconds(EngineLoop.FrameTime));
			}
			return 0;
		}

		/// <summary>Runs one command; false for quit.</summary>
		static bool Run(string line)
		{
			var words = line.Split(' ', 2);
			string arg = words.Length > 1 ? words[1] : "";
			var nums = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float F(int i) => float.Parse(nums[i], CultureInfo.InvariantCulture);
			int limit = nums.Length > 1 && int.TryParse(nums[1], out int l) ? l : WaitLimit;
			switch (words[0]) {
				case "tap": EngineLoop.Tap(F(0), F(1)); break;
				case "tap-layer":
					if (LayerMiddle(arg, out float tx, out float ty)) EngineLoop.Tap(tx, ty);
					break;
				case "drag": EngineLoop.Drag(F(0), F(1), F(2), F(3)); break;
				case "drag-layer":
					if (LayerMiddle(nums[0], out float dx, out float dy)) EngineLoop.Drag(dx, dy, dx + F(1), dy + F(2));
					break;
				case "text": EngineLoop.EnterText(arg); break;
				case "webview": WebView(arg); break;
				case "screen": Screen(); break;
				case "wait":
					int until = EngineLoop.FrameCount + int.Parse(nums[0]);
					Hold(line, () => EngineLoop.FrameCount >= until, int.MaxValue);
					break;
				case "wait-scene":
					int from = ran_.Count;
					Hold(line, () => (sceneRan_ && sceneName_ == nums[0] && scene_) || ran_.Skip(from).Contains(nums[0]), limit);
					break;
				case "wait-layer":
					// NAME may hold spaces (Ae/X{TEXT}:NAME); a number after it is the limit
					bool hasLimit = nums.Length > 1 && int.TryParse(nums[^1], out limit);
					string layerName = hasLimit ? arg.Substring(0, arg.TrimEnd().LastIndexOf(' ')).Trim() : arg.Trim();
					Hold(line, () => ShownLayer(layerName) != null, hasLimit ? limit : WaitLimit);
					break;
				case "quit": return false;
				case "": break;
				default: Debug.LogWarning("unknown command: " + line); break;
			}
			return true;
		}

		static void Hold(string what, Func<bool> test, int limit)
		{
			wait_ = test;
			waitWhat_ = what;
			waitEnd_ = limit == int.MaxValue ? int.MaxValue : EngineLoop.FrameCount + limit;
		}

		static readonly FieldInfo started_ = typeof(MonoBehaviour).GetField("mStarted", Any);

		/// <summary>After each frame: notes a scene whose Start has run and the assets loaded so far.</summary>
		static void Watch()
		{
			if (!sceneRan_ && scene_ && (bool)started_.GetValue(scene_)) {
				sceneRan_ = true;
				ran_.Add(sceneName_);
			}
			NoteAssets();
		}

		/// <summary>The middle of the named layer (screen pixels) of the newest playing Ae animation that shows it
		/// (else that has it); the layer's drawn corners (a text layer's anchor) are turned into screen pixels.</summary>
		static bool LayerMiddle(string name, out float x, out float y)
		{
			var layer = ShownLayer(name);
			if (layer == null && !name.Contains(':')) {
				var ae = UnityEngine.Object.FindObjectsOfType<Garrimex.AePlayer>().LastOrDefault(a => a.Active && a.Ready && a.CheckLayerName(name));
				layer = ae?[name];
			}
			x = y = 0f;
			if (layer == null) {
				Debug.LogWarning("no playing Ae layer " + name);
				return false;
			}
			var p = (Garrimex.Position4)layerPos_.GetValue(layer);
			x = (p.X0 + p.X1 + p.X2 + p.X3) / 4f;
			y = (p.Y0 + p.Y1 + p.Y2 + p.Y3) / 4f;
			if (layer is Garrimex.AeLayerText) { x = p.X0; y = p.Y0; }	// a text layer draws only its anchor corner
			Garrimex.Graphic.ChangePositionVirtualToOrginal(ref x, ref y);
			return true;
		}

		/// <summary>The shown layer NAME of the newest playing Ae animation that shows it, or null.</summary>
		static Garrimex.AeLayer ShownLayer(string name)
		{
			// "Ae/X:NAME" or "Ae/X#n:NAME": the layer of the (n-th, from 0) shown animation Ae/X only; "Ae/X{TEXT}:NAME": of
			// the one showing a layer with text TEXT
			string aeName = name.Contains(':') ? name.Substring(0, name.LastIndexOf(':')) : null;
			string text = aeName != null && aeName.EndsWith("}") && aeName.Contains('{') ? aeName.Substring(aeName.IndexOf('{') + 1).TrimEnd('}') : null;
			if (text != null) aeName = aeName.Substring(0, aeName.IndexOf('{'));
			int nth = aeName != null && aeName.Contains('#') ? int.Parse(aeName.Substring(aeName.IndexOf('#') + 1)) : -1;
			if (nth >= 0) aeName = aeName.Substring(0, aeName.IndexOf('#'));
			if (aeName != null) name = name.Substring(name.LastIndexOf(':') + 1);
			var all = Shown();
			var showing = text == null ? null : new HashSet<Garrimex.AePlayer>(all.Where(s => s.layer is Garrimex.AeLayerText && s.layer.String == text).Select(s => s.ae));
			var shown = all.Where(s => s.layer != null && s.name == name && (aeName == null || AeName(s.ae) == aeName) && (showing == null || showing.Contains(s.ae))).ToList();
			return (nth >= 0 ? shown.ElementAtOrDefault(nth) : shown.LastOrDefault()).layer;
		}

		static void WebView(string message)
		{
			var view = UnityEngine.Object.FindObjectsOfType<WebViewObject>().LastOrDefault();
			if (view == null) Debug.LogWarning("no web view");
			else view.CallFromJS(message);
		}

		// ---- the screen: what the game's own Garrimex.AePlayer, Text and Sprite objects show ----

		static readonly FieldInfo layerPos_ = typeof(Garrimex.AeLayer).GetField("pos_", Any);
		static readonly FieldInfo layers_ = typeof(Garrimex.AePlayer).GetField("layer_", Any);
		static readonly FieldInfo layerDic_ = typeof(Garrimex.AePlayer).GetField("layer_dic_", Any);
		static readonly FieldInfo layerDisp_ = typeof(Garrimex.AePlayer).GetNestedType("LayerData", Any).GetField("disp_", Any);

		static bool Shows(Garrimex.AePlayer ae) { return ae && ae.Ready && ae.Active && ae.gameObject.activeSelf; }

		/// <summary>The shown Ae animations (layer null) each followed by its shown layers (name, layer), a child
		/// animation's layers (AeLayerAe) after its layer one level deeper.</summary>
		static List<(int depth, Garrimex.AePlayer ae, string name, Garrimex.AeLayer layer)> Shown()
		{
			var list = new List<(int, Garrimex.AePlayer, string, Garrimex.AeLayer)>();
			var all = UnityEngine.Object.FindObjectsOfType<Garrimex.AePlayer>().Where(Shows).ToList();
			var children = new HashSet<Garrimex.AePlayer>();
			foreach (var ae in all)
				for (int i = 0; i < ae.Length; i++) if (ae[i] is Garrimex.AeLayerAe c && c.Ae) children.Add(c.Ae);
			foreach (var ae in all.Where(a => !children.Contains(a))) {
				list.Add((0, ae, null, null));
				AddLayers(list, ae, 1);
			}
			return list;
		}

		static void AddLayers(List<(int, Garrimex.AePlayer, string, Garrimex.AeLayer)> list, Garrimex.AePlayer ae, int depth)
		{
			var data = (Array)layers_.GetValue(ae);
			var names = ((Dictionary<string, int>)layerDic_.GetValue(ae)).ToDictionary(kv => kv.Value, kv => kv.Key);
			for (int i = 0; i < data.Length; i++) {
				var layer = ae[i];
				if (!(bool)layerDisp_.GetValue(data.GetValue(i)) || !layer.Visible) continue;
				list.Add((depth, ae, names.TryGetValue(i, out var n) ? n : "#" + i, layer));
				if (layer is Garrimex.AeLayerAe c && depth < 8 && Shows(c.Ae)) AddLayers(list, c.Ae, depth + 1);
			}
		}

		/// <summary>Prints the shown Ae animations by asset name ("ae Ae/Title"), under each (indented two spaces a level)
		/// its shown layers that draw something: "layer NAME text \"...\"", "layer NAME atlas Atlas/X:entry", "layer NAME
		/// texture T", "layer NAME ae Ae/Child" (the child's layers one level deeper), a layer class of the game's own
		/// after it; then what the game drew last frame outside them: "text \"...\"" (Garrimex.Text) and "sprite
		/// Atlas/X:entry" (Garrimex.Sprite; "Atlas/X:?" where blank entries look alike; "sprite texture T" for a named
		/// texture of no atlas; unnamed ones, such as the fade, are left out).</summary>
		static void Screen()
		{
			Console.WriteLine("screen: " + sceneName_ + " (frame " + EngineLoop.FrameCount + ")");
			var texts = new List<string>();
			var sprites = new List<(Texture, Garrimex.Position4)>();
			foreach (var (depth, ae, name, layer) in Shown()) {
				string pad = new string(' ', depth * 2);
				if (layer == null) { Console.WriteLine(pad + "ae " + AeName(ae)); continue; }
				string what = "";
				if (layer is Garrimex.AeLayerText t) {
					if (!string.IsNullOrEmpty(t.Str)) { what = " text " + Quote(t.Str); texts.Add(t.Str); }
				} else if (layer is Garrimex.AeLayerAtlas a) {
					if (a.Tex != null) { what = " atlas " + EntryName(a.Tex); sprites.Add((a.Tex.Tex, a.Tex.Uv)); }
				} else if (layer is Garrimex.AeLayerTexture x) {
					if (x.Tex) what = " texture " + x.Tex.name;
				} else if (layer is Garrimex.AeLayerAe c) {
					if (c.Ae) what = " ae " + AeName(c.Ae);
				}
				if (layer.GetType().Namespace != "Garrimex") what += " " + layer.GetType().FullName.Replace('+', '.');
				if (what != "") Console.WriteLine(pad + "layer " + name + what);
			}
			foreach (string s in Drawn(typeof(Garrimex.Text), "str_")) {
				if (!texts.Remove(s)) Console.WriteLine("text " + Quote(s));
			}
			var uv = typeof(Garrimex.Sprite).GetNestedType("DrawSprite", Any).GetField("uv_", Any);
			foreach (object d in Drawn(typeof(Garrimex.Sprite), null)) {
				var key = (((Garrimex.DrawObject)d).Tex, (Garrimex.Position4)uv.GetValue(d));
				if (sprites.Remove(key)) continue;
				if (spriteNames_.TryGetValue(key, out var e)) Console.WriteLine("sprite " + e);
				else if (key.Item1 && !string.IsNullOrEmpty(key.Item1.name)) Console.WriteLine("sprite texture " + key.Item1.name);
			}
			Console.WriteLine("screen end");
		}

		/// <summary>What the Text or Sprite class drew last frame: its list from top_ up to use_ (field `field` of each).</summary>
		static IEnumerable<object> Drawn(Type cls, string field)
		{
			object top = cls.GetField("top_", Any).GetValue(null), use = cls.GetField("use_", Any).GetValue(null);
			for (object d = top; d != null && d != use; d = d.GetType().GetField("Link", Any).GetValue(d))
				yield return field == null ? d : d.GetType().GetField(field, Any).GetValue(d);
		}

		static string Quote(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n") + "\""; }

		// atlas entries by the asset the game's loaders (Loader.Atlas) loaded them from: "Atlas/X:entry"
		static readonly ConditionalWeakTable<Garrimex.Atlas.Texture, string> entryNames_ = new ConditionalWeakTable<Garrimex.Atlas.Texture, string>();
		static readonly ConditionalWeakTable<Garrimex.Atlas, string> atlases_ = new ConditionalWeakTable<Garrimex.Atlas, string>();
		static readonly Dictionary<(Texture, Garrimex.Position4), string> spriteNames_ = new Dictionary<(Texture, Garrimex.Position4), string>();
		static readonly FieldInfo loaders_ = typeof(BaseLoader).GetField("list_", Any);
		static readonly FieldInfo loaderName_ = typeof(Loader.Atlas).GetField("name_", Any), loaderAtlas_ = typeof(Loader.Atlas).GetField("atlas_", Any);
		static readonly FieldInfo atlasDic_ = typeof(Garrimex.Atlas).GetField("list_dic_", Any);

		static string EntryName(Garrimex.Atlas.Texture tex) { return entryNames_.TryGetValue(tex, out var s) ? s : "?"; }

		// Ae animations the game made from bytes keep the object name "AePlayer": such an animation is named by the Ae
		// asset (Loader.AeBinary) whose bytes hold the same last frame and markers, when only one does
		static readonly ConditionalWeakTable<byte[], string> aeBytes_ = new ConditionalWeakTable<byte[], string>();
		static readonly Dictionary<string, HashSet<string>> aeNames_ = new Dictionary<string, HashSet<string>>();
		static readonly FieldInfo binName_ = typeof(Loader.AeBinary).GetField("name_", Any), binData_ = typeof(Loader.AeBinary).GetField("data_", Any);
		static readonly FieldInfo lastFrame_ = typeof(Garrimex.AePlayer).GetField("last_frame_", Any), markers_ = typeof(Garrimex.AePlayer).GetField("marker_dic_", Any);

		static string AeName(Garrimex.AePlayer ae)
		{
			if (ae.name != "AePlayer") return ae.name;
			var markers = ((Dictionary<string, int>)markers_.GetValue(ae)).OrderBy(kv => kv.Value).Select(kv => kv.Key);
			return aeNames_.TryGetValue(lastFrame_.GetValue(ae) + ":" + string.Join(",", markers), out var names) && names.Count == 1 ? names.First() : ae.name;
		}

		static void NoteAeBytes(string name, byte[] data)
		{
			if (aeBytes_.TryGetValue(data, out _)) return;
			aeBytes_.Add(data, name);
			try {
				var r = new Garrimex.BinaryReader(data);
				r.GetStringAscii();
				string key = r.GetInt() + ":";
				var markers = new string[r.GetInt()];
				for (int i = 0; i < markers.Length; i++) { markers[i] = r.GetStringAscii(); r.GetInt(); r.GetInt(); }
				key += string.Join(",", markers);
				if (!aeNames_.TryGetValue(key, out var names)) aeNames_[key] = names = new HashSet<string>();
				names.Add(name);
			} catch (Exception) { }
		}

		/// <summary>Notes the atlases and Ae data the game's loaders hold, by asset name.</summary>
		static void NoteAssets()
		{
			if (!(loaders_.GetValue(null) is IList loaders)) return;
			foreach (object l in loaders) {
				if (l is Loader.AeBinary && binData_.GetValue(l) is byte[] data) NoteAeBytes((string)binName_.GetValue(l), data);
				if (!(l is Loader.Atlas) || !(loaderAtlas_.GetValue(l) is Garrimex.Atlas atlas) || !atlas.Ready || atlases_.TryGetValue(atlas, out _)) continue;
				string name = (string)loaderName_.GetValue(l);
				atlases_.Add(atlas, name);
				foreach (var kv in (Dictionary<string, int>)atlasDic_.GetValue(atlas)) {
					var t = atlas[kv.Value];
					entryNames_.AddOrUpdate(t, name + ":" + kv.Key);
					// blank atlases draw many entries alike: then only the atlas is known
					spriteNames_[(t.Tex, t.Uv)] = spriteNames_.TryGetValue((t.Tex, t.Uv), out var had) && had != name + ":" + kv.Key ? name + ":?" : name + ":" + kv.Key;
				}
			}
		}

		/// <summary>The package prefab of a movie player (MoviePlayer.Create's "Movie/.."): it holds the movie player component.</summary>
		static UnityEngine.Object MoviePrefab(string path)
		{
			if (!path.StartsWith("Movie/")) return null;
			var prefab = EngineLoop.CreatePrefab(path.Substring(6));
			prefab.AddComponent<MediaPlayerCtrl>();
			return prefab;
		}

		/// <summary>Builds the named scene: one object holding the scene class, its room fields wired up.</summary>
		static void Build(Assembly game, string name)
		{
			Console.WriteLine("scene: " + name + " (frame " + EngineLoop.FrameCount + ")");
			sceneName_ = name;
			scene_ = null;
			sceneRan_ = false;
			string cls = special_.TryGetValue(name, out var c) ? c : name;
			var type = game.GetTypes().FirstOrDefault(t => t.Name == cls && typeof(Garrimex.BaseScene).IsAssignableFrom(t));
			if (type == null) {
				Debug.LogError("no scene class for " + name);
				return;
			}
			var root = new GameObject(name);
			root.SetActive(false);
			var scene = Wire(root, type);
			foreach (var part in parts_.TryGetValue(name, out var ps) ? ps : new string[0]) {
				var obj = new GameObject(part);
				obj.transform.SetParent(root.transform, false);
				var comp = obj.AddComponent(game.GetType(part));
				Fields(comp, obj.transform, new List<Component> { comp }, new List<Component> { comp }, 1, false);
				if (comp is BattleActionData data) {	// the battle unit's prefab: the object with its foot point
					data.m_SpaceMap_Unit = EngineLoop.CreatePrefab("SpaceMap_Unit");
					new GameObject("Foot").transform.SetParent(data.m_SpaceMap_Unit.transform, false);
				}
			}
			// The mission map's battle camera object sits in the battle room, where Battle finds its BattleCamera.
			if (scene is MissionMapBase) {
				var camera = (GameObject)type.GetField("mBattleCamera", Any).GetValue(scene);
				camera.transform.SetParent(((Component)type.GetField("mBattle", Any).GetValue(scene)).transform, false);
				var battleCamera = camera.AddComponent<BattleCamera>();
				Fields(battleCamera, camera.transform, new List<Component> { battleCamera }, new List<Component> { battleCamera }, 1, false);
			}
			// The rooms' [SerializeField] links to the scene and to each other (GachaTop.mGacha, GachaTopGG.mGachaCinema) are
			// the scene's own objects, as the scene file links them.
			var rooms = new List<Component> { scene };
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.GetCustomAttribute<SerializeField>() != null && f.GetValue(scene) is Component r && !(r is Transform)) rooms.Add(r);
			foreach (var room in rooms.Skip(1))
				for (var t = room.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetCustomAttribute<SerializeField>() != null && rooms.FirstOrDefault(r => r != room && f.FieldType.IsInstanceOfType(r)) is Component link)
							f.SetValue(room, link);
			root.SetActive(true);
			scene_ = (MonoBehaviour)scene;
		}

		/// <summary>Adds component `type` to `root` and wires it (Fields).</summary>
		static Component Wire(GameObject root, Type type, bool ui = false)
		{
			var comp = root.AddComponent(type);
			var made = new List<Component> { comp };
			Fields(comp, root.transform, made, new List<Component> { comp }, 0, ui);
			// a scroll rect's content is the object that lays out its rows
			var rows = made.FirstOrDefault(m => m.GetComponent<UnityEngine.UI.VerticalLayoutGroup>() != null);
			foreach (var m in made)
				if (m is UnityEngine.UI.ScrollRect sr && sr.content == null && rows != null) sr.content = rows.transform as RectTransform ?? rows.gameObject.AddComponent<RectTransform>();
			return comp;
		}

		/// <summary>Wires the fields the engine would fill from the scene or prefab: each [SerializeField] component field
		/// (below the top, each public one too) gets that component on a child object of its own (a UI object's child: a
		/// RectTransform), or, below the top, the component it belongs to when it names that one's type (a back
		/// reference); a GameObject field a child object (one named ..Camera holding a camera); a [Serializable] class field
		/// gets an object of its own, wired the same way. Three levels deep.</summary>
		static void Fields(object obj, Transform parent, List<Component> made, List<Component> owners, int depth, bool ui)
		{
			var game = typeof(Garrimex.BaseScene).Assembly;
			for (var t = obj.GetType(); t != null && t.Assembly == game; t = t.BaseType) {
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.GetCustomAttribute<SerializeField>() == null && !(f.IsPublic && (depth > 0 || Leaf(f.FieldType))) || f.IsInitOnly) continue;
					var ft = f.FieldType;
					if (ft == typeof(GameObject)) {
						var child = new GameObject(f.Name);
						child.transform.SetParent(parent, false);
						if (f.Name.EndsWith("Camera")) {	// the scene's camera objects, with the image effect the code switches
							child.AddComponent<Camera>();
							child.AddComponent<UnityStandardAssets.ImageEffects.BloomAndFlares>();
						}
						f.SetValue(obj, child);
					} else if (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract) {
						var have = depth > 0 ? owners.FirstOrDefault(o => ft.IsInstanceOfType(o)) : null;
						if (have == null) {
							var child = new GameObject(f.Name);
							child.transform.SetParent(parent, false);
							var rect = ui ? child.AddComponent<RectTransform>() : null;
							have = ft.IsAssignableFrom(typeof(Transform)) && !ui ? child.transform : rect != null && ft.IsAssignableFrom(typeof(RectTransform)) ? rect : child.AddComponent(ft);
							made.Add(have);
							if (ft.Assembly == game && depth < 3) Fields(have, have.transform, made, owners.Append(have).ToList(), depth + 1, ui);
						}
						f.SetValue(obj, have);
					} else if (ft == typeof(AnimationCurve)) {
						if (f.GetValue(obj) == null) f.SetValue(obj, AnimationCurve.Linear(0f, 0f, 1f, 1f));	// a serialized curve: a ramp from 0 to 1
					} else if (ft.IsClass && ft.Assembly == game && ft.IsDefined(typeof(SerializableAttribute)) && depth < 3 && ft.GetConstructor(Type.EmptyTypes) != null) {
						var inst = f.GetValue(obj) ?? Activator.CreateInstance(ft);
						f.SetValue(obj, inst);
						Fields(inst, parent, made, owners, depth + 1, ui);
					}
				}
			}
		}

		/// <summary>A game component whose own serialized fields hold no object (VRBattleBase.mBattleCamera): a public field of
		/// that type at the top is a scene object too.</summary>
		static bool Leaf(Type t) => typeof(Component).IsAssignableFrom(t) && t.Assembly == typeof(Garrimex.BaseScene).Assembly && !t.IsAbstract
			&& !t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(x => x.DeclaringType.Assembly == t.Assembly)
				.Any(x => (x.IsPublic || x.GetCustomAttribute<SerializeField>() != null) && (typeof(UnityEngine.Object).IsAssignableFrom(x.FieldType) || x.FieldType.IsArray));

		/// <summary>A package prefab "PkgPrefab/../NAME" whose NAME is a component class of the game or the engine
		/// (Resources.Provider): an object outside the scene holding that component, wired as a scene is (UI objects);
		/// Instantiate makes live copies.</summary>
		static UnityEngine.Object Prefab(Assembly game, string path)
		{
			if (!path.StartsWith("PkgPrefab/")) return null;
			string name = path.Substring(path.LastIndexOf('/') + 1);
			var type = game.GetTypes().FirstOrDefault(t => t.Name == name && typeof(MonoBehaviour).IsAssignableFrom(t) && !t.IsAbstract)
				?? typeof(Component).Assembly.GetType("UnityEngine." + name);
			if (type == null || !typeof(Component).IsAssignableFrom(type)) return null;
			var root = EngineLoop.CreatePrefab(name);
			Wire(root, type, true);
			return root;
		}
	}
}
