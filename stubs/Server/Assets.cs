// Stand-in for the asset CDN contents: packs, at server start, every asset the installer (src/Installer.cs,
// src/AssetBundleList.cs, src/AssetManager.cs) and the loaders (src/Loader/*) read, obfuscated with the project's
// own src/SecretCode.cs and written with src/Garrimex/BinaryBuilder.cs. Nothing here is committed data:
//  - names: every "Ae/..", "Atlas/..", "Param/..", "Bgm/..", "Audio/..", "Se/..", "Voice/..", "Script/..", "Model/..",
//    "Motion/.." literal in src/, plus each master table file of src/Resources/Param/;
//  - Param/<Table>: the table file src/Resources/Param/<Table>.tsv encoded as the loader reads it (format below);
//    a table without a file is empty (no records). DataSysText also gets a row (text = ID) for each
//    SysTexts["ID"] literal in src/ that its file does not hold;
//  - Ae/<Name>: a blank layout (src/Garrimex/AePlayer.cs Load) whose layers are the constant table Ae<Name>
//    (src/Ae<Name>.cs; layer index = constant value), named as the code spells them (an ["Name"] literal, or a
//    "Name" argument right after an "Ae/.." one, in a file that names the asset, else any "Name" literal there, else
//    the constant's comment, else the constant), plus the other ["Name"]/argument literals of those files; each
//    layer is a blank rectangle of its own (100x50 on a 16-column grid). Every name is also a marker spanning the
//    whole animation;
//  - Atlas/<Name>: a 1x1 blank atlas (src/Garrimex/Atlas.cs Load) whose entries are named the same way from
//    Atlas<Name>;
//  - PkgAe/<Name>, PkgAtlas/<Name> (package resources the app reads through Resources.Load): made as Ae/Atlas
//    above, kept in Package for Program to write into the resources folder;
//  - models, motions and sound: an asset bundle in the engine stand-in's container (stubs/UnityEngine/Resources.cs,
//    AssetBundle) holding one empty asset of the type the loader asks for (Se/sysse, the sound-effect bundle SePlayer
//    reads: one clip per "Se/.." name); scripts: a blank script that ends at once.
// Table file format (.tsv): '#' lines are comments; a line "@ t t .." gives the column types in the order the
// loader reads them (s = GetString, a = GetStringAscii, i = GetInt, h = GetShort, b = GetByte, l = GetLong,
// f = GetFloat; "*t" repeats type t for the rest of the line); every other line is one record, fields separated
// by tabs ("\n" and "\t" in a field stand for a newline and a tab).
// List layout (list.unity3d, after SecretCode): int group count, int size per group; int item count, per item
// {ascii name, short grp, int no, int pos, int size, long hash}; int stream count (0). hash.unity3d holds the
// list's SecretCode hash as a long. ASCII strings end with a zero byte; GetString strings are UTF-16LE ending
// with a zero char (BinaryBuilder.Add(string)).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garrimex;

namespace GameServer
{
	static class Assets
	{
		// Asset groups as UserEntry.Init, BgmPlayer, SePlayer and VoicePlayer number them.
		static readonly Dictionary<string, int> groups_ = new Dictionary<string, int> {
			{ "Model", 0 }, { "Atlas", 1 }, { "Motion", 2 }, { "Bgm", 3 }, { "Se", 4 }, { "Audio", 5 }, { "Voice", 6 },
			{ "Ae", 7 }, { "Param", 8 }, { "Script", 9 },
		};
		const int GROUPS = 10;
		const int LAST_FRAME = 30;

		static readonly Dictionary<string, byte[]> files_ = new Dictionary<string, byte[]>();
		public static int Count { get; private set; }
		public static int ListSize { get; private set; }
		/// <summary>Package resources by name ("PkgAe/..", "PkgAtlas/..").</summary>
		public static readonly Dictionary<string, byte[]> Package = new Dictionary<string, byte[]>();

		/// <summary>A served file by path below the assets URL, or null.</summary>
		public static byte[] Get(string path)
		{
			return files_.TryGetValue(path, out var b) ? b : null;
		}

		// Source scan results.
		static Dictionary<string, List<string>> filesOf_;		// asset literal -> source files naming it
		static Dictionary<string, List<string>> indexers_;		// source file -> its ["Name"] literals
		static Dictionary<string, List<string>> words_;			// source file -> all its "Name" literals
		static Dictionary<string, List<(string name, int no, string comment)>> tables_;
		static readonly Dictionary<string, List<(Regex name, byte type)>> kinds_ = new Dictionary<string, List<(Regex, byte)>>();	// source file -> layer kinds
		static readonly Dictionary<string, byte> kindOf_ = new Dictionary<string, byte>();	// ["Name"] literal -> its kind in any file

		public static void Build(string src)
		{
			var assetRe = new Regex("\"((?:PkgAe|PkgAtlas|Ae|Atlas|Param|Bgm|Audio|Se|Voice|Script|Model|Motion)/[A-Za-z0-9_/]*[A-Za-z0-9_])\"");
			var indexRe = new Regex("\\[\\s*\"([A-Za-z_][A-Za-z0-9_]*)\"\\s*\\]");
			var pairRe = new Regex("\"(?:Ae|Atlas)/[A-Za-z0-9_/]+\"\\s*,\\s*\"([A-Za-z_][A-Za-z0-9_]*)\"");	// ("Ae/X", "Layer", ..)
			var wordRe = new Regex("\"([A-Za-z_][A-Za-z0-9_]*)\"");
			var constRe = new Regex("public\\s+const\\s+int\\s+(\\w+)\\s*=\\s*(\\d+)\\s*;[ \\t]*(?://[ \\t]*([A-Za-z_][A-Za-z0-9_]*)[ \\t]*$)?", RegexOptions.Multiline);
			var textRe = new Regex("SysTexts\\s*\\[\\s*\"([^\"]+)\"\\s*\\]");
			var classRe = new Regex("class\\s+(\\w+)");

			filesOf_ = new Dictionary<string, List<string>>();
			indexers_ = new Dictionary<string, List<string>>();
			words_ = new Dictionary<string, List<string>>();
			tables_ = new Dictionary<string, List<(string, int, string)>>();
			var names = new SortedSet<string>(StringComparer.Ordinal);
			var textIds = new List<string>();
			foreach (var file in Directory.EnumerateFiles(src, "*.cs", SearchOption.AllDirectories)) {
				var code = File.ReadAllText(file);
				foreach (Match m in assetRe.Matches(code)) {
					var n = m.Groups[1].Value;
					names.Add(n);
					if (!filesOf_.TryGetValue(n, out var l)) filesOf_[n] = l = new List<string>();
					if (!l.Contains(file)) l.Add(file);
				}
				indexers_[file] = indexRe.Matches(code).Concat(pairRe.Matches(code)).Select(m => m.Groups[1].Value).Distinct().ToList();
				words_[file] = wordRe.Matches(code).Select(m => m.Groups[1].Value).Distinct().ToList();
				foreach (Match m in textRe.Matches(code)) textIds.Add(m.Groups[1].Value);
				ScanKinds(file, code);
				var fn = Path.GetFileNameWithoutExtension(file);
				if (fn.StartsWith("Ae") || fn.StartsWith("Atlas")) {
					var cm = classRe.Match(code);
					var consts = constRe.Matches(code).Select(m => (m.Groups[1].Value, int.Parse(m.Groups[2].Value), m.Groups[3].Value)).ToList();
					if (cm.Success && consts.Count > 0) tables_[cm.Groups[1].Value] = consts;
				}
			}
			ScanHelperKinds();
			var paramDir = Path.Combine(src, "Resources", "Param");
			var tables = new Dictionary<string, string>();
			if (Directory.Exists(paramDir)) {
				foreach (var f in Directory.GetFiles(paramDir, "*.tsv")) {
					tables["Param/" + Path.GetFileNameWithoutExtension(f)] = f;
					names.Add("Param/" + Path.GetFileNameWithoutExtension(f));
				}
			}

			foreach (var n in names)
				if (n.StartsWith("Pkg")) Package[n] = n.StartsWith("PkgAe/") ? Ae(n) : AtlasFile(n);

			// Items in group order, numbered within each group.
			var items = names.Where(n => groups_.ContainsKey(n.Substring(0, n.IndexOf('/'))))
				.OrderBy(n => groups_[n.Substring(0, n.IndexOf('/'))]).ThenBy(n => n, StringComparer.Ordinal).ToList();
			var grpSize = new int[GROUPS];
			var list = new BinaryBuilder();
			var body = new List<(string, short, int, int, int, long)>();
			int pos = 0;
			foreach (var n in items) {
				int grp = groups_[n.Substring(0, n.IndexOf('/'))];
				byte[] data;
				if (grp == 7) data = Ae(n);
				else if (grp == 1) data = AtlasFile(n);
				else if (grp == 8) data = Table(n, tables.TryGetValue(n, out var f) ? f : null, n == "Param/DataSysText" ? textIds : null);
				else if (grp == 9) data = Script(n, src);
				else if (n == "Se/sysse") data = Bundle(items.Where(x => x.StartsWith("Se/") && x != n), "AudioClip");
				else data = Bundle(new[] { n }, grp == 0 ? "GameObject" : grp == 2 ? "RuntimeAnimatorController" : "AudioClip");
				long hash = SecretCode.Convert(data);
				files_[n + ".unity3d"] = data;
				body.Add((n + ".unity3d", (short)grp, grpSize[grp]++, pos, data.Length, hash));
				pos += data.Length;
			}
			list.Add(GROUPS);
			foreach (var s in grpSize) list.Add(s);
			list.Add(body.Count);
			foreach (var (name, grp, no, p, size, hash) in body) {
				Ascii(list, name);
				list.Add(grp);
				list.Add(no);
				list.Add(p);
				list.Add(size);
				list.Add(hash);
			}
			list.Add(0);	// no stream files
			var listBytes = list.GetArray();
			long listHash = SecretCode.Convert(listBytes);
			var hb = new BinaryBuilder();
			hb.Add(listHash);
			files_["list.unity3d"] = listBytes;
			files_["hash.unity3d"] = hb.GetArray();
			Count = body.Count;
			ListSize = listBytes.Length;
		}

		// The banner CDNs (src/BannerTextureManager.cs): an empty list (a banner not in it is shown as sent) and each
		// banner image a blank atlas.
		static readonly Dictionary<string, byte[]> banner_ = new Dictionary<string, byte[]>();
		public static byte[] Banner(string file)
		{
			if (banner_.Count == 0) {
				var list = new BinaryBuilder();
				list.Add(0);	// no groups
				list.Add(0);	// no items
				list.Add(0);	// no streams
				var bytes = list.GetArray();
				var hb = new BinaryBuilder();
				hb.Add(SecretCode.Convert(bytes));
				banner_["list.unity3d"] = bytes;
				banner_["hash.unity3d"] = hb.GetArray();
			}
			if (banner_.TryGetValue(file, out var b)) return b;
			var atlas = AtlasFile("Atlas/Banner");
			SecretCode.Convert(atlas);
			return atlas;
		}

		static void Ascii(BinaryBuilder b, string s)
		{
			foreach (var c in s) b.Add((byte)c);
			b.Add((byte)0);
		}

		/// <summary>The names for an Ae or Atlas asset: its constant table by index, then the other literals.</summary>
		static List<string> Names(string asset, string prefix)
		{
			var rest = asset.Substring(asset.IndexOf('/') + 1);
			var literals = new List<string>();
			var words = new List<string>();
			if (filesOf_.TryGetValue(asset, out var files))
				foreach (var f in files) { literals.AddRange(indexers_[f]); words.AddRange(words_[f]); }
			literals = literals.Distinct().ToList();

			List<(string name, int no, string comment)> consts = null;
			foreach (var cls in new[] { prefix + rest.Replace("/", ""), prefix + rest.Replace("/", "_"), prefix + rest.Substring(rest.LastIndexOf('/') + 1) })
				if (tables_.TryGetValue(cls, out consts)) break;
			var result = new List<string>();
			if (consts != null) {
				var slots = new string[consts.Max(c => c.no) + 1];
				foreach (var (name, no, comment) in consts) {
					string Key(string s) => s.Replace("_", "").ToUpperInvariant();
					var spelled = literals.FirstOrDefault(l => Key(l) == Key(name)) ?? words.FirstOrDefault(l => Key(l) == Key(name));
					slots[no] ??= spelled ?? (comment.Length > 0 ? comment : name);
				}
				result.AddRange(slots.Select(s => s ?? ""));
			}
			foreach (var l in literals)
				if (!result.Contains(l)) result.Add(l);
			return result;
		}

		// Layer kinds (src/Garrimex/AePlayer.cs LayerData.Init): a layer the code reads for .String or .Environment, or casts
		// to AeLayerText, is a text layer (type 5); one it reads for .AePlayer, or casts to AeLayerAe, holds a child
		// animation (type 7); any other is a picture (type 0). The layer is an indexer ["Name"] ("Name" + .. for a name built
		// at run time), a variable set from one, or a string argument of a method whose parameter is so used
		// (CreateUser.Dialog.SetText).
		const byte PICTURE = 0, TEXT = 5, CHILD = 7;
		static readonly Regex useRe_ = new Regex("\\[\\s*([^\\[\\]]+?)\\s*\\]\\s*(?:\\.\\s*(String|Environment|AePlayer)\\b|as\\s+(?:Garrimex\\.)?(AeLayerText|AeLayerAe)\\b)");
		static readonly Regex varUseRe_ = new Regex("\\b(\\w+)\\s*\\.\\s*(String|Environment|AePlayer)\\b");
		static readonly Regex setRe_ = new Regex("\\b(\\w+)\\s*=\\s*[\\w.()\\[\\]\\s]*?\\[\\s*(\"\\w+\")\\s*\\]\\s*;");
		static readonly Regex sigRe_ = new Regex("\\b(\\w+)\\s*\\(([^()]*)\\)\\s*\\{");
		static readonly Dictionary<string, string> code_ = new Dictionary<string, string>();
		static readonly List<(string method, int arg, int args, byte type)> helpers_ = new List<(string, int, int, byte)>();

		static void ScanKinds(string file, string code)
		{
			code_[file] = code;
			kinds_[file] = new List<(Regex, byte)>();
			var vars = new Dictionary<string, string>();
			foreach (Match m in setRe_.Matches(code)) vars[m.Groups[1].Value] = m.Groups[2].Value;
			foreach (Match m in varUseRe_.Matches(code))
				if (vars.TryGetValue(m.Groups[1].Value, out var v)) AddKind(file, v, m.Groups[2].Value == "AePlayer" ? CHILD : TEXT);
			foreach (Match m in useRe_.Matches(code)) {
				byte type = m.Groups[2].Value == "AePlayer" || m.Groups[3].Value == "AeLayerAe" ? CHILD : TEXT;
				var expr = m.Groups[1].Value;
				if (!Regex.IsMatch(expr, "^\\w+$")) { AddKind(file, expr, type); continue; }
				// a string parameter of the enclosing method: its callers name the layer
				var sig = sigRe_.Matches(code.Substring(0, m.Index)).LastOrDefault(s => !Regex.IsMatch(s.Groups[1].Value, "^(if|for|foreach|while|switch|catch|using|lock)$"));
				if (sig == null) continue;
				var pars = sig.Groups[2].Value.Split(',').Select(x => x.Split('=')[0].Trim()).ToList();
				int i = pars.FindIndex(x => Regex.IsMatch(x, "^string\\s+" + expr + "$"));
				if (i >= 0) helpers_.Add((sig.Groups[1].Value, i, pars.Count, type));
			}
		}

		static void ScanHelperKinds()
		{
			foreach (var (method, arg, count, type) in helpers_.Distinct())
				foreach (var (file, code) in code_)
					foreach (Match m in Regex.Matches(code, "\\b" + method + "\\s*\\(")) {
						var args = Args(code, m.Index + m.Length);
						if (args.Count == count) AddKind(file, args[arg], type);
					}
			code_.Clear();
		}

		/// <summary>The arguments of a call whose "(" ends just before `at`.</summary>
		static List<string> Args(string code, int at)
		{
			var args = new List<string>();
			int depth = 0, start = at;
			for (int i = at; i < code.Length; i++) {
				char c = code[i];
				if (c == '"') { while (++i < code.Length && code[i] != '"') if (code[i] == '\\') i++; }
				else if (c == '(' || c == '[' || c == '{') depth++;
				else if ((c == ')' || c == ']' || c == '}') && depth-- == 0) { args.Add(code.Substring(start, i - start).Trim()); break; }
				else if (c == ',' && depth == 0) { args.Add(code.Substring(start, i - start).Trim()); start = i + 1; }
			}
			return args;
		}

		/// <summary>Notes layer expression `expr` ("Name", "Name" + i, ..) of a file as of kind `type`; terms other than
		/// literals match any name part.</summary>
		static void AddKind(string file, string expr, byte type)
		{
			var terms = expr.Split('+').Select(t => t.Trim()).ToList();
			bool Literal(string t) => Regex.IsMatch(t, "^\"\\w*\"$");
			if (!terms.Any(Literal)) return;
			var re = string.Concat(terms.Select(t => Literal(t) ? t.Trim('"') : "\\w*"));
			kinds_[file].Add((new Regex("^" + re + "$"), type));
			if (terms.All(Literal)) kindOf_.TryAdd(re, type);
		}

		/// <summary>The kind of layer `layer` of an Ae asset named in `files`: by how those files use it, else a picture if
		/// they name it, else by how any file uses that ["Name"].</summary>
		static byte Kind(string layer, List<string> files)
		{
			if (layer.Length == 0) return PICTURE;
			foreach (var f in files)
				if (kinds_.TryGetValue(f, out var l))
					foreach (var (re, type) in l)
						if (re.IsMatch(layer)) return type;
			if (files.Any(f => words_.TryGetValue(f, out var w) && w.Contains(layer))) return PICTURE;
			return kindOf_.TryGetValue(layer, out var t) ? t : PICTURE;
		}

		/// <summary>A blank Ae layout: every layer a blank rectangle of its own (a text layer: its anchor in the middle of
		/// it, centred white text 32 pixels high).</summary>
		static byte[] Ae(string asset)
		{
			var layers = Names(asset, "Ae");
			var files = filesOf_.TryGetValue(asset, out var fl) ? fl : new List<string>();
			var b = new BinaryBuilder();
			Ascii(b, "AE");
			b.Add(LAST_FRAME);
			var markers = layers.Where(l => l.Length > 0).Distinct().ToList();
			b.Add(markers.Count);
			foreach (var m in markers) {
				Ascii(b, m);
				b.Add(0);
				b.Add(LAST_FRAME);
			}
			b.Add(layers.Count);
			for (int i = 0; i < layers.Count; i++) {
				byte type = Kind(layers[i], files);
				float x = -960f + 120f * (i % 16), y = -540f + 60f * (i / 16 % 18);
				Ascii(b, layers[i]);
				b.Add(0);				// in frame
				b.Add(LAST_FRAME);		// out frame
				Ascii(b, "");			// no atlas texture
				b.Add(100f);			// W
				b.Add(type == TEXT ? 32f : 50f);	// H (a text layer's font size)
				b.Add((byte)0);			// attribute
				b.Add((short)0);		// w
				b.Add((short)0);		// h
				b.Add(1);				// one keyframe
				b.Add(type);
				if (type == TEXT) {
					b.Add((byte)0);			// centred
					b.Add(-1);				// white
					b.Add((short)0);		// frame
					b.Add(-1);				// colour 0xFFFFFFFF
					b.Add(x + 50f); b.Add(y + 25f);	// position
					b.Add(0f); b.Add(0f);	// letter and line spacing
					b.Add(0f); b.Add(0f);	// pivot
					b.Add((short)0);
					continue;
				}
				b.Add((short)0);		// frame
				b.Add(-1);				// colour 0xFFFFFFFF
				b.Add(100f); b.Add(0f);	// X axis
				b.Add(0f); b.Add(50f);	// Y axis
				b.Add(x);
				b.Add(y);
			}
			return b.GetArray();
		}

		/// <summary>A 1x1 blank atlas with the named entries.</summary>
		static byte[] AtlasFile(string asset)
		{
			var entries = Names(asset, "Atlas").Distinct().ToList();
			if (entries.Count == 0) entries.Add("");	// the loaders read entry 0 of every atlas
			var b = new BinaryBuilder();
			Ascii(b, "ATLAS");
			b.Add((byte)4);				// one 8-bit plane
			for (int i = 0; i < 8; i++) b.Add((byte)0);
			b.Add((short)1);
			b.Add((short)1);
			b.Add(1);					// unpacked size
			b.Add((short)1);			// one literal byte
			b.Add((byte)0);
			b.Add(entries.Count);
			foreach (var e in entries) {
				Ascii(b, e.Length > 0 ? e : "_" + b.GetArray().Length);
				b.Add(1f); b.Add(1f);	// W, H
				b.Add(0f); b.Add(0f); b.Add(1f); b.Add(1f);	// X0, Y0, X1, Y1
				b.Add(0f); b.Add(0f); b.Add(1f); b.Add(1f);	// UV
			}
			return b.GetArray();
		}

		/// <summary>A script (src/ScriptPlayer.cs Play: ascii name, int label count, int offsets, then commands, each an
		/// int id into src/CommandTable.cs and its arguments; strings UTF-16LE, label arguments label indices). Its labels
		/// are the enum SCRIPT_LABEL of the namespace named as the script (src/MissionEnd/Prologue.cs ...), up to MAX_LABEL,
		/// or one label. Each label prints its name and ends, but the Prologue's: at label 0 it waits for CCC, then the
		/// sub-captain talks, a choice takes its branch, TutorialEnd (user/exit_tutorial) and MainMenuEnable 1.</summary>
		static byte[] Script(string asset, string src)
		{
			string name = asset.Substring(asset.IndexOf('/') + 1);
			var cmd = new List<string>();	// CommandTable order
			foreach (Match m in Regex.Matches(File.ReadAllText(Path.Combine(src, "CommandTable.cs")), "new\\s+(\\w+)\\s*\\(")) cmd.Add(m.Groups[1].Value);
			var labels = new List<string>();
			foreach (var f in Directory.EnumerateFiles(src, "*.cs", SearchOption.AllDirectories)) {
				var m = Regex.Match(File.ReadAllText(f), "namespace\\s+" + name + "\\s*\\{[^{]*enum\\s+SCRIPT_LABEL\\s*\\{([^}]*)\\}");
				if (!m.Success) continue;
				foreach (var item in Regex.Replace(m.Groups[1].Value, "//[^\\n]*", "").Split(',')) {
					var label = item.Split('=')[0].Trim();
					if (label == "MAX_LABEL") break;
					if (label.Length > 0) labels.Add(label);
				}
			}
			if (labels.Count == 0) labels.Add("actManager" + name);
			int L(string label) => labels.IndexOf(label);
			object[] C(string command, params object[] args) => args.Prepend(cmd.IndexOf(command)).ToArray();
			// Per label its commands, each its id and its arguments (int, or string).
			var body = labels.Select(l => new[] { C("Print", asset + " " + l), C("End") }).ToList();
			if (name == "Prologue") {
				const string SC = "SUBCAPTAIN";
				body[0] = new[] { C("TouchOn"), C("WaitScene", "CCC"), C("Jump", L("PROLOGUE")) };
				body[L("PROLOGUE")] = new[] { C("MainMenuEnable", 0), C("EventSkip", L("PROLOGUE_FINISH")),
					C("TalkSet", SC, "Welcome aboard, Captain. Shall I give you the report?", ""), C("ChoicesInit", 2),
					C("ChoicesSet", "Report now", L("APPOINTED_REPORT")), C("ChoicesSet", "Later", L("APPOINTED_REPORT2")), C("ChoicesWait") };
				body[L("APPOINTED_REPORT")] = new[] { C("TalkSet", SC, "The fleet stands ready under your command.", ""), C("Jump", L("PROLOGUE_FINISH")) };
				body[L("APPOINTED_REPORT2")] = new[] { C("TalkSet", SC, "Very well. The report can wait.", ""), C("Jump", L("PROLOGUE_FINISH")) };
				body[L("PROLOGUE_FINISH")] = new[] { C("TutorialEnd"), C("MainMenuEnable", 1), C("End") };
			}
			var code = new BinaryBuilder();
			var at = new List<int>();
			int head = name.Length + 1 + 4 + 4 * labels.Count;
			foreach (var list in body) {
				at.Add(head + code.GetArray().Length);
				foreach (var x in list.SelectMany(c => c)) {
					if (x is int i) code.Add(i);
					else code.Add((string)x);
				}
			}
			var b = new BinaryBuilder();
			Ascii(b, name);
			b.Add(labels.Count);
			foreach (var a in at) b.Add(a);
			foreach (var x in code.GetArray()) b.Add(x);
			return b.GetArray();
		}

		/// <summary>A bundle of empty assets: "UABX", count, then per asset name, type and data, each int32-length-prefixed.</summary>
		static byte[] Bundle(IEnumerable<string> assets, string type)
		{
			var b = new BinaryBuilder();
			foreach (var c in "UABX") b.Add((byte)c);
			b.Add(assets.Count());
			foreach (var asset in assets) {
				foreach (var part in new[] { asset.Substring(asset.LastIndexOf('/') + 1), type, "" }) {
					var bytes = System.Text.Encoding.UTF8.GetBytes(part);
					b.Add(bytes.Length);
					foreach (var x in bytes) b.Add(x);
				}
			}
			return b.GetArray();
		}

		/// <summary>A master table from its .tsv file (see the format above).</summary>
		static byte[] Table(string asset, string file, List<string> autoIds)
		{
			var b = new BinaryBuilder();
			var types = new string[0];
			var firstColumn = new HashSet<string>();
			foreach (var raw in file == null ? new string[0] : File.ReadAllLines(file)) {
				if (raw.Length == 0 || raw[0] == '#') continue;
				if (raw[0] == '@') {
					types = raw.Substring(1).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
					continue;
				}
				var fields = raw.Split('\t');
				firstColumn.Add(fields[0]);
				for (int i = 0; i < fields.Length; i++) {
					var t = i < types.Length ? types[i] : types[types.Length - 1];
					Field(b, t.TrimStart('*'), fields[i].Replace("\\n", "\n").Replace("\\t", "\t"));
				}
			}
			if (autoIds != null) {
				foreach (var id in autoIds.Distinct()) {
					if (firstColumn.Contains(id)) continue;
					b.Add(id);
					b.Add(id);
				}
			}
			return b.GetArray();
		}

		static void Field(BinaryBuilder b, string type, string v)
		{
			switch (type) {
			case "s": b.Add(v); break;
			case "a": Ascii(b, v); break;
			case "i": b.Add(int.Parse(v)); break;
			case "h": b.Add(short.Parse(v)); break;
			case "b": b.Add(byte.Parse(v)); break;
			case "l": b.Add(long.Parse(v)); break;
			case "f": b.Add(float.Parse(v, System.Globalization.CultureInfo.InvariantCulture)); break;
			default: throw new FormatException("column type " + type);
			}
		}
	}
}
