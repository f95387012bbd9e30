// Stand-in for the asset CDN contents: packs, at server start, every asset the installer (src/Installer.cs,
// src/AssetBundleList.cs, src/AssetManager.cs) and the loaders (src/Loader/*) read, obfuscated with the project's
// own src/SecretCode.cs and written with src/Garrimex/BinaryBuilder.cs. Nothing here is committed data:
//  - names: every "Ae/..", "Atlas/..", "Param/..", "Bgm/..", "Audio/..", "Se/..", "Voice/..", "Script/..", "Model/..",
//    "Motion/.." literal in src/, plus each master table file of src/Resources/Param/, plus every name the code builds at
//    run time ("Model/SelectGirls/" + girl, OriginData.GirlsToFullAtlasId(gid), string.Format("Ae/GirlsCutInBL/{0}_{1}",
//    ..)) with each value its terms can take from the code and the master tables (class Built below; a built Param name
//    only when its table file exists). GAME_SERVER_NAMES_LOG=1 prints each builder with its values ("?": none found);
//  - Param/<Table>: the table file src/Resources/Param/<Table>.tsv encoded as the loader reads it (format below);
//    a table without a file is empty (no records). DataSysText also gets a row (text = ID) for each
//    SysTexts["ID"] literal in src/ that its file does not hold;
//  - Ae/<Name>: a blank layout (src/Garrimex/AePlayer.cs Load) whose layers are the constant table Ae<Name>
//    (src/Ae<Name>.cs; layer index = constant value), named as the code spells them (an ["Name"] literal, or a
//    "Name" argument right after an "Ae/.." one, in a file that names the asset, else any "Name" literal there, else
//    the constant's comment, else the constant), plus the other ["Name"]/argument literals of those files and the names
//    they build (["Type" + n], [name + "GrowBar"], ae[name]; a method handed an AePlayer or Atlas lends its names to the
//    files that call it); each
//    layer is a blank rectangle of its own (cells of 120x60 on a 16-column grid; in each cell every layout has a 5x2.5
//    place of its own, so that layers of layouts shown together do not overlap; a layer the code draws a scroll view
//    or slide page in covers the screen and around it). Every name is also a marker spanning the
//    whole animation;
//  - Atlas/<Name>: a 1x1 blank atlas (src/Garrimex/Atlas.cs Load) whose entries are named the same way from
//    Atlas<Name>;
//  - PkgAe/<Name>, PkgAtlas/<Name> (package resources the app reads through Resources.Load): made as Ae/Atlas
//    above, kept in Package for Program to write into the resources folder;
//  - models, motions and sound: an asset bundle in the engine stand-in's container (stubs/UnityEngine/Resources.cs,
//    AssetBundle) holding one empty asset of the type the loader asks for (Se/sysse, the sound-effect bundle SePlayer
//    reads: one clip per "Se/.." name; a model holds an Animator, the universe map's area set an object per area, see
//    Content); scripts: a blank script that ends at once.
// Table file format (.tsv): '#' lines are comments; a line "@ t t .." gives the column types in the order the
// loader reads them (s = GetString, a = GetStringAscii, i = GetInt, h = GetShort, b = GetByte, l = GetLong,
// f = GetFloat; "*t" repeats type t for the rest of the line); every other line is one record, fields separated
// by tabs ("\n" and "\t" in a field stand for a newline and a tab).
// List layout (list.unity3d, after SecretCode): int group count, int size per group; int item count, per item
// {ascii name, short grp, int no, int pos, int size, long hash}; int stream count, per stream {ascii name, int size} hash.unity3d holds the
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
	static partial class Assets
	{
		// Asset groups as UserEntry.Init, BgmPlayer, SePlayer and VoicePlayer number them.
		static readonly Dictionary<string, int> groups_ = new Dictionary<string, int> {
			{ "Model", 0 }, { "Atlas", 1 }, { "Motion", 2 }, { "Bgm", 3 }, { "Se", 4 }, { "Audio", 5 }, { "Voice", 6 },
			{ "Ae", 7 }, { "Param", 8 }, { "Script", 9 },
		};
		const int GROUPS = 10;
		const int LAST_FRAME = 30;
		const int SLOTS = 24;	// a grid cell (120x60) holds SLOTS x SLOTS layer rectangles, one for each layout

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
		static Dictionary<string, List<string>> assetsOf_;		// source file -> the assets it names
		static Dictionary<string, List<string>> indexers_;		// source file -> its ["Name"] literals
		static Dictionary<string, List<string>> words_;			// source file -> all its "Name" literals
		static Dictionary<string, List<(string name, int no, string comment)>> tables_;
		static readonly Dictionary<string, List<(Regex name, byte type)>> kinds_ = new Dictionary<string, List<(Regex, byte)>>();	// source file -> layer kinds
		static readonly Dictionary<string, byte> kindOf_ = new Dictionary<string, byte>();	// ["Name"] literal -> its kind in any file
		static readonly HashSet<string> scrollAreas_ = new HashSet<string>();	// layers the code draws a scroll view or slide page in
		static readonly Dictionary<string, int> slots_ = new Dictionary<string, int>();	// Ae asset -> its sub-slot in each grid cell
		static readonly Dictionary<string, int> lastFrames_ = new Dictionary<string, int>();	// Ae asset -> its last frame where the code seeks past LAST_FRAME
		static readonly Dictionary<(string, string), int> copies_ = new Dictionary<(string, string), int>();	// (Ae asset, layer) -> the grids it lies off

		public static void Build(string src)
		{
			var assetRe = new Regex("\"((?:PkgAe|PkgAtlas|Ae|Atlas|Param|Bgm|Audio|Se|Voice|Script|Model|Motion)/[A-Za-z0-9_/]*[A-Za-z0-9_])\"");
			var indexRe = new Regex("\\[\\s*\"([A-Za-z_][A-Za-z0-9_]*)\"\\s*\\]");
			var pairRe = new Regex("\"(?:Ae|Atlas)/[A-Za-z0-9_/]+\"\\s*,\\s*\"([A-Za-z_][A-Za-z0-9_]*)\"");	// ("Ae/X", "Layer", ..)
			var wordRe = new Regex("\"([A-Za-z_][A-Za-z0-9_]*)(?:\\{0\\})?\"");	// a format's "DR_number{0}": DR_number
			var constRe = new Regex("public\\s+const\\s+(?:int|Int32)\\s+(\\w+)\\s*=\\s*\\(?(\\d+)\\)?\\s*;[ \\t]*(?://[ \\t]*([A-Za-z_][A-Za-z0-9_]*)[ \\t]*$)?", RegexOptions.Multiline);
			var textRe = new Regex("SysTexts\\s*\\[\\s*\"([^\"]+)\"\\s*\\]");
			var classRe = new Regex("^[ \\t]*(?:public\\s+)?(?:static\\s+)?class\\s+(\\w+)", RegexOptions.Multiline);	// the declaration, not "class" in a comment

			filesOf_ = new Dictionary<string, List<string>>();
			indexers_ = new Dictionary<string, List<string>>();
			words_ = new Dictionary<string, List<string>>();
			tables_ = new Dictionary<string, List<(string, int, string)>>();
			var names = new SortedSet<string>(StringComparer.Ordinal);
			var classFiles = new Dictionary<string, List<string>>();	// class -> the files declaring it
			var textIds = new List<string>();
			var streams = new SortedSet<string>(StringComparer.Ordinal);	// stream files (movies): ".mp4" literals, <girl>.mp4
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
				foreach (Match m in Regex.Matches(code, "MoviePlayer\\.Create\\([^;]*\"(\\w+\\.mp4)\"")) streams.Add(m.Groups[1].Value);
				ScanKinds(file, code);
				foreach (Match m in classRe.Matches(code)) { if (!classFiles.TryGetValue(m.Groups[1].Value, out var cf)) classFiles[m.Groups[1].Value] = cf = new List<string>(); cf.Add(file); }
				foreach (Match m in Regex.Matches(code, "\\[\\s*\"(\\w+)\"\\s*\\]\\s*=\\s*new\\s+ScrollView\\.AeLayer\\b")) scrollAreas_.Add(m.Groups[1].Value);
				// and the area a slide page starts in (its .Edge before the SlidePage's Start), where the pages are shown
				foreach (Match m in Regex.Matches(code, "\\[\\s*\"(\\w+)\"\\s*\\]\\s*\\.\\s*Edge\\s*\\)\\s*\\{[^{}]*?\\bm?SlidePage\\.Start\\s*\\(")) scrollAreas_.Add(m.Groups[1].Value);
				// Option's sliders: a layout whose frame the code sets (mAe[..].Frame = volume) lasts the file's MAX_ANIM_FRAME, and
				// the layers one layout is shown in (mAe[..]["BGM"] = new AeLayerAe(mAe[..]), by the slots the loads fill) lie a
				// whole grid apart, so that the copies' layers do not overlap
				var loads = Regex.Matches(code, "CreateAsync\\(\\s*\"(Ae/[\\w/]+)\"[^{;]*\\{\\s*([^=;{}]+?)\\s*=\\s*\\w+\\s*;")
					.GroupBy(m => m.Groups[2].Value).ToDictionary(g => g.Key, g => g.First().Groups[1].Value);
				var maxFrame = Regex.Match(code, "const\\s+int\\s+MAX_ANIM_FRAME\\s*=\\s*(\\d+)\\s*;");
				foreach (var (slot, ae) in loads) if (maxFrame.Success && code.Contains(slot + ".Frame =")) lastFrames_[ae] = int.Parse(maxFrame.Groups[1].Value);
				foreach (var g in Regex.Matches(code, "([^\\s=;{}]+)\\s*\\[\\s*\"(\\w+)\"\\s*\\]\\s*=\\s*new\\s+(?:Garrimex\\.)?AeLayerAe\\(\\s*([^;]+?)\\s*\\)\\s*;")
					.Where(m => loads.ContainsKey(m.Groups[1].Value) && loads.ContainsKey(m.Groups[3].Value))
					.GroupBy(m => (loads[m.Groups[1].Value], loads[m.Groups[3].Value]), m => m.Groups[2].Value))
					foreach (var (layer, k) in g.Distinct().Select((l, k) => (l, k))) if (k > 0) copies_[(g.Key.Item1, layer)] = k;
				var fn = Path.GetFileNameWithoutExtension(file);
				bool own = fn.StartsWith("Ae", StringComparison.OrdinalIgnoreCase) || fn.StartsWith("Atlas");
				if (own || fn == "mCommon") {
					// each class of the file (src/ae.cs holds several) with the constants up to the next one; src/mCommon/mCommon.cs
					// holds the girl evolution layouts' tables (its faces are copies of the Ae<Name> files' own)
					var cms = classRe.Matches(code);
					for (int c = 0; c < cms.Count; c++) {
						int end = c + 1 < cms.Count ? cms[c + 1].Index : code.Length;
						var consts = constRe.Matches(code.Substring(cms[c].Index, end - cms[c].Index))
							.Select(m => (m.Groups[1].Value, int.Parse(m.Groups[2].Value), m.Groups[3].Value)).ToList();
						if (consts.Count > 0 && own) tables_[cms[c].Groups[1].Value] = consts;
						else if (consts.Count > 0) tables_.TryAdd(cms[c].Groups[1].Value, consts);
					}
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

			Built.Scan(src, tables);
			foreach (var (n, file) in Built.Assets) {
				if (n.StartsWith("Param/") && !tables.ContainsKey(n)) continue;	// a built table name has records only in its own file
				names.Add(n);
				if (!filesOf_.TryGetValue(n, out var l)) filesOf_[n] = l = new List<string>();
				if (!l.Contains(file)) l.Add(file);
			}
			BattleNames(names, paramDir);
			ModesNames(names, paramDir);	// the arena battle's (ApiModes.cs)
			foreach (var (file, layer, _) in Built.Layers)
				if (indexers_.TryGetValue(file, out var l) && !l.Contains(layer)) l.Add(layer);
			textIds.AddRange(Built.TextIds);
			// A method handed an Ae or atlas (GirlsStatus.StatusInit(ae, ..)) names layers of the ones its callers load.
			foreach (var (file, layer) in Built.Lent())
				if (indexers_.TryGetValue(file, out var l) && !l.Contains(layer)) l.Add(layer);

			// An Ae name handed to a method of another class (mUIFleetSelect.Load("Ae/..", ..), MainMenu.Load(type, "Ae/..", ..)):
			// the file of that class (its one declaration, outside the framework) names layers of it too.
			foreach (var (file, code) in filesOf_.SelectMany(x => x.Value).Distinct().Select(f => (f, File.ReadAllText(f))).ToList())
				foreach (Match m in Regex.Matches(code, "\\b(\\w+)\\s*\\.\\s*\\w+\\s*\\(([^;]*?)\\)\\s*;")) {
					var t = Regex.Match(code, "\\b([A-Z]\\w*)\\s+" + m.Groups[1].Value + "\\s*[=;]");
					if (!classFiles.TryGetValue(t.Success ? t.Groups[1].Value : m.Groups[1].Value, out var cf) || cf.Count != 1 || cf[0] == file
					|| cf[0].Contains(Path.DirectorySeparatorChar + "Garrimex" + Path.DirectorySeparatorChar)
					|| cf[0].Contains(Path.DirectorySeparatorChar + "Loader" + Path.DirectorySeparatorChar)) continue;
					foreach (Match a in Regex.Matches(m.Groups[2].Value, "\"((?:Pkg)?(?:Ae|Atlas)/[^\"]+)\""))
						if (filesOf_.TryGetValue(a.Groups[1].Value, out var l) && !l.Contains(cf[0])) l.Add(cf[0]);
				}
			// Handed to a constructor (new QuestFilter("Ae/QuestsSortFilter", ..), new QuestDialogConfirm(this, "Ae/QuestsConfirm", ..)):
			// the files of that class and of the class it derives from.
			foreach (var (file, code) in filesOf_.SelectMany(x => x.Value).Distinct().Select(f => (f, File.ReadAllText(f))).ToList())
				foreach (Match m in Regex.Matches(code, "\\bnew\\s+(\\w+)\\s*\\(([^;]*?)\\)\\s*;")) {
					if (!classFiles.TryGetValue(m.Groups[1].Value, out var cf) || cf.Count != 1 || cf[0] == file) continue;
					var own = new List<string> { cf[0] };
					var b = Regex.Match(File.ReadAllText(cf[0]), "class\\s+" + m.Groups[1].Value + "\\s*:\\s*(\\w+)");
					if (b.Success && classFiles.TryGetValue(b.Groups[1].Value, out var bf) && bf.Count == 1) own.Add(bf[0]);
					foreach (Match a in Regex.Matches(m.Groups[2].Value, "\"(Ae/[^\"]+)\""))
						if (filesOf_.TryGetValue(a.Groups[1].Value, out var l))
							foreach (var f in own) if (!l.Contains(f)) l.Add(f);
				}
			// A loader handed a parameter plus a suffix (QuestDialog: aeName + "2", its subclasses' callers handing
			// "Ae/QuestsConfirm"): each Ae name with that suffix whose constant table exists (AeQuestsConfirm2).
			foreach (var file in words_.Keys)
				foreach (Match m in Regex.Matches(File.ReadAllText(file), "CreateAsync\\s*\\(\\s*[a-z_]\\w*\\s*\\+\\s*\"(\\w+)\""))
					foreach (var n in names.Where(n => n.StartsWith("Ae/") && tables_.ContainsKey("Ae" + n.Substring(3).Replace("/", "") + m.Groups[1].Value)).ToList()) {
						names.Add(n + m.Groups[1].Value);
						filesOf_[n + m.Groups[1].Value] = filesOf_[n].Append(file).Distinct().ToList();
					}

			// An Ae or atlas handed by name to a class's Load (MainMenu.Load(TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top")) has the
			// layers and entries that class's file names.
			var byName = words_.Keys.GroupBy(Path.GetFileNameWithoutExtension).ToDictionary(g => g.Key, g => g.First());
			foreach (var code in words_.Keys.Select(File.ReadAllText))
				foreach (Match m in Regex.Matches(code, "\\b(\\w+)\\.Load\\s*\\(([^;]*)"))
					foreach (Match a in Regex.Matches(m.Groups[2].Value, "\"((?:Ae|Atlas)/[A-Za-z0-9_/]+)\""))
						if (byName.TryGetValue(m.Groups[1].Value, out var cls) && filesOf_.TryGetValue(a.Groups[1].Value, out var l) && !l.Contains(cls)) l.Add(cls);
			// An Ae or atlas handed by name to a class's constructor (new DamageAeList("Ae/Battle/Damage1", "Atlas/BattleMain"))
			// has the layers and entries that class's file names, spelled as that file spells them (it comes first).
			foreach (var code in words_.Keys.Select(File.ReadAllText))
				foreach (Match m in Regex.Matches(code, "\\bnew\\s+(?:\\w+\\.)*(\\w+)\\s*\\(([^;]*)"))
					foreach (Match a in Regex.Matches(m.Groups[2].Value, "\"((?:Ae|Atlas)/[A-Za-z0-9_/]+)\""))
						if (classFiles.TryGetValue(m.Groups[1].Value, out var cf) && cf.Count == 1 && filesOf_.TryGetValue(a.Groups[1].Value, out var l) && !l.Contains(cf[0])) l.Insert(0, cf[0]);
			assetsOf_ = filesOf_.SelectMany(x => x.Value.Select(f => (f, x.Key))).GroupBy(x => x.f).ToDictionary(g => g.Key, g => g.Select(x => x.Key).ToList());
			// Each layout's layers sit at a sub-slot of their grid cells of its own (the menus and package layouts first),
			// so that a tap on the layer of one layout hits no layer of another shown with it.
			foreach (var n in names.Where(n => n.StartsWith("PkgAe/") || n.StartsWith("Ae/")).OrderBy(n => n.StartsWith("Pkg") || n.StartsWith("Ae/Menu") ? 0 : 1).ThenBy(n => n, StringComparer.Ordinal))
				slots_[n] = slots_.Count % (SLOTS * SLOTS);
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
				// each 4 KiB apart in the installed data file, as real assets (larger than a file buffer) are: a reader's buffer
				// then never holds a neighbour's bytes from before that one was installed (src/AssetManager.cs Reader)
				pos += (data.Length + 4095) / 4096 * 4096;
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
			// Stream files (OriginData.GirlsToSpMoviePath: <girl ID>.mp4), each a blank file served under Stream/.
			var girls = Path.Combine(src, "Resources", "Param", "DataGirls.tsv");
			if (File.Exists(girls))
				foreach (var l in File.ReadAllLines(girls).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@')) streams.Add(l.Split('\t')[0] + ".mp4");
			list.Add(streams.Count);
			foreach (var st in streams) {
				files_["Stream/" + st] = new byte[16];
				Ascii(list, st);
				list.Add(16);
			}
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
			if (banner_.TryGetValue(file.Substring(file.LastIndexOf('/') + 1), out var b)) return b;	// <platform>/hash.unity3d
			var atlas = AtlasFile("Atlas/Banner");
			SecretCode.Convert(atlas);
			return atlas;
		}

		static void Ascii(BinaryBuilder b, string s)
		{
			foreach (var c in s) b.Add((byte)c);
			b.Add((byte)0);
		}

		/// <summary>The constant table of an Ae or Atlas asset (Ae<Name>), or null.</summary>
		static List<(string name, int no, string comment)> Consts(string asset, string prefix)
		{
			var rest = asset.Substring(asset.IndexOf('/') + 1);
			foreach (var cls in new[] { prefix + rest.Replace("/", ""), prefix + rest.Replace("/", "_"), prefix + rest.Substring(rest.LastIndexOf('/') + 1) })
				if (tables_.TryGetValue(cls, out var consts)) return consts;
			return null;
		}

		/// <summary>A constant-table name two of the files' words make when joined (TouchLayer + "Effect": ShopButtonEffect; "Lv" + "Balloon"),
		/// the constant's underscore kept where they meet (POWER_RANK: "Power" + "_" + "Rank").</summary>
		static string Joined(List<string> words, string name, Func<string, string> Key)
		{
			string key = Key(name);
			foreach (var a in words.Where(w => w.Length > 1 && key.StartsWith(Key(w)) && key.Length > Key(w).Length)) {
				var b = words.FirstOrDefault(w => Key(w) == key.Substring(Key(a).Length));
				if (b == null) continue;
				int at = 0;
				for (int n = 0; n < Key(a).Length; at++) if (name[at] != '_') n++;
				return a + (name[at] == '_' && !a.EndsWith("_") && !b.StartsWith("_") ? "_" : "") + b;
			}
			return null;
		}

		/// <summary>The names for an Ae or Atlas asset: its constant table by index, then the other literals.</summary>
		static List<string> Names(string asset, string prefix)
		{
			var literals = new List<string>();
			var words = new List<string>();
			if (filesOf_.TryGetValue(asset, out var files))
				foreach (var f in files) { literals.AddRange(indexers_[f]); words.AddRange(words_[f]); }
			literals = literals.Distinct().ToList();

			string Key(string s) => s.Replace("_", "").ToUpperInvariant();
			var consts = Consts(asset, prefix);
			// a literal that another asset of these files has in its constant table is that one's layer (a layout without a
			// table of its own keeps them all: the code spells its layers only through these files, as TeamFrame's FindMark)
			var own = new HashSet<string>((consts ?? new List<(string, int, string)>()).Select(c => Key(c.name)));
			var claimed = new HashSet<string>((files ?? new List<string>()).SelectMany(f => assetsOf_.TryGetValue(f, out var a) ? a : new List<string>())
				.Where(a => a != asset && a.StartsWith(prefix + "/")).SelectMany(a => Consts(a, prefix) ?? new List<(string, int, string)>()).Select(c => Key(c.name)));
			if (consts != null) literals = literals.Where(l => own.Contains(Key(l)) || !claimed.Contains(Key(l))).ToList();
			var result = new List<string>();
			if (consts != null) {
				var slots = new string[consts.Max(c => c.no) + 1];
				var clips = new List<string>();
				foreach (var (name, no, comment) in consts) {
					// a constant without underscores that only an atlas entry's underscored name spells (mAtlas["RangeIcon_" + n]) takes
					// the numbered name of the same head without one (the layer "RangeIcon" + (i + 1): RangeIcon1, so RangeIcon2);
					// two words joined come before a builder's pattern, which spells the part it matches in capitals (RaremetalBtn)
					var keyed = literals.Where(l => Key(l) == Key(name)).ToList();
					var spelled = (!name.Contains('_') && keyed.Count > 0 && keyed.All(l => AtlasOnly(l, files)) ? Like(literals.Where(l => !l.Contains('_')), name) : null)
						?? keyed.FirstOrDefault() ?? words.FirstOrDefault(l => Key(l) == Key(name))
						?? Numbered(name, true) ?? Like(literals.Concat(words), name) ?? Joined(words, name, Key) ?? (files == null ? null : Built.Spell(files, name)) ?? Numbered(name, false);
					// A table whose clip indexes come first and whose layer indexes restart at 0 (AeObservationDock, AeBuff,
					// ..): the later constant names the layer, the earlier stays a name (marker) of its own.
					// A clip is named by each spelling its files use ("in" and Play("In")).
					if (slots[no] != null) clips.AddRange(words.Where(l => Key(l) == Key(slots[no])).Prepend(slots[no]).Distinct());
					slots[no] = spelled ?? (comment.Length > 0 ? comment : name);
				}
				result.AddRange(slots.Select(s => s ?? ""));
				result.AddRange(clips.Where(c => !result.Contains(c)));
			}
			foreach (var l in literals)
				if (!result.Contains(l)) result.Add(l);
			return result;
		}

		/// <summary>An underscored numbered name ("RangeIcon_2") that the files build only as an atlas entry (mAtlas["RangeIcon_" + ..])
		/// while they build a layer of the same head without the underscore (ae["RangeIcon" + (i + 1)]).</summary>
		static bool AtlasOnly(string literal, List<string> files)
		{
			var m = Regex.Match(literal, "^([A-Za-z]\\w*_)\\d+$");
			if (!m.Success || files == null) return false;
			var uses = files.SelectMany(f => Regex.Matches(File.ReadAllText(f), "(\\w*)\\s*\\[\\s*\"" + m.Groups[1].Value + "\"").Select(u => u.Groups[1].Value)).ToList();
			string head = m.Groups[1].Value.TrimEnd('_');
			return uses.Count > 0 && uses.All(u => u.EndsWith("tlas"))
				&& files.Any(f => Regex.IsMatch(File.ReadAllText(f), "\\[\\s*\"" + head + "\"\\s*\\+"));	// and as a layer, without it
		}

		/// <summary>A constant spelled like a literal of its files but for the digits it ends in (MEMBERHPBN1_1 and
		/// "MemberHpBn1_0", or a name builder's "ClassIcon" for CLASSICON1): the literal's letters and the constant's digits
		/// (MemberHpBn1_1), else null.</summary>
		static string Like(IEnumerable<string> literals, string name)
		{
			var c = Regex.Match(name, "^([A-Za-z_]*[A-Za-z])(_?\\d[\\d_]*)$");
			if (!c.Success) return null;
			var head = c.Groups[1].Value.Replace("_", "").ToUpperInvariant();
			return literals.Select(l => Regex.Match(l, "^([A-Za-z_]*[A-Za-z])(_?\\d|$)")).Where(m => m.Success && m.Groups[1].Value.Replace("_", "").ToUpperInvariant() == head)
				.Select(m => m.Groups[1].Value + c.Groups[2].Value).FirstOrDefault();
		}

		static Dictionary<string, List<string>> prefixes_;
		/// <summary>A constant-table name the files of its asset do not spell, spelled by a mixed-case literal anywhere in the
		/// code: the same name handed on through data ("RobotType_Tank" in OriginData's records), or the prefix a helper
		/// numbers (AeNumberUtils: "Hour_" + "10", "TimeNum0" + digit; the same underscore before the digits); a capitalised spelling
		/// first, as layers are named ("Photon" in UserData, not the JSON key "photon").</summary>
		static string Numbered(string name, bool same)
		{
			prefixes_ ??= words_.Values.SelectMany(w => w).Distinct().Where(w => w.Any(char.IsLower))
				.GroupBy(w => w.Replace("_", "").ToUpperInvariant()).ToDictionary(g => g.Key, g => g.ToList());
			string key = name.Replace("_", "").ToUpperInvariant();
			if (same) return prefixes_.TryGetValue(key, out var ws0) ? ws0.FirstOrDefault(w => char.IsUpper(w[0])) ?? ws0[0] : null;
			for (int k = key.Length - 1; k > 0 && char.IsDigit(key[k]); k--)
				if (prefixes_.TryGetValue(key.Substring(0, k), out var ws)) {
					string digits = key.Substring(k);
					var w = ws.FirstOrDefault(x => x.EndsWith("_") == name.EndsWith("_" + digits));
					if (w != null) return w + digits;
				}
			return null;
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
			// an element of a string array the file spells (ae[mParamName[i]].String, mParamName = { "Physical", .. }): each name
			foreach (Match m in Regex.Matches(code, "\\[\\s*(\\w+)\\s*\\[[^\\[\\]]*\\]\\s*\\]\\s*\\.\\s*(String|Environment)\\b")) {
				var arr = Regex.Match(code, "\\b" + m.Groups[1].Value + "\\s*=\\s*(?:new\\s+string\\s*\\[\\s*\\]\\s*)?\\{((?:\\s*\"\\w+\"\\s*,?)+)\\s*\\}");
				foreach (Match e in Regex.Matches(arr.Groups[1].Value, "\"\\w+\"")) AddKind(file, e.Value, TEXT);
			}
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
						var args = Parts(code, m.Index + m.Length, ',');
						if (args.Count == count) AddKind(file, args[arg], type);
					}
			code_.Clear();
		}

		/// <summary>The parts separated by `sep` (outside brackets and strings) of `code` from `at` to its end or to a closing
		/// bracket that closes none opened after `at`: the arguments of a call whose "(" ends just before `at`.</summary>
		static List<string> Parts(string code, int at, char sep)
		{
			var parts = new List<string>();
			int depth = 0, start = at, i = at;
			for (; i < code.Length; i++) {
				char c = code[i];
				if (c == '"') { while (++i < code.Length && code[i] != '"') if (code[i] == '\\') i++; }
				else if (c == '(' || c == '[' || c == '{') depth++;
				else if ((c == ')' || c == ']' || c == '}') && depth-- == 0) break;
				else if (c == sep && depth == 0) { parts.Add(code.Substring(start, i - start).Trim()); start = i + 1; }
			}
			parts.Add(code.Substring(start, Math.Min(i, code.Length) - start).Trim());
			return parts;
		}

		/// <summary>Notes layer expression `expr` ("Name", "Name" + (i + 1), key + "Max"..) of a file as of kind `type`; a term
		/// that computes a number matches digits, another term any name part.</summary>
		static void AddKind(string file, string expr, byte type)
		{
			var terms = Parts(expr, 0, '+');
			bool Literal(string t) => Regex.IsMatch(t, "^\"\\w*\"$");
			if (!terms.Any(Literal)) return;
			var re = string.Concat(terms.Select(t => Literal(t) ? t.Trim('"') : Regex.IsMatch(t, "^\\(.*[-+*].*\\)(\\.ToString\\(\\))?$") ? "\\d+" : "\\w+"));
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
			layers.AddRange(Built.Entries.Where(e => e.atlas == asset && !layers.Contains(e.name)).Select(e => e.name).Distinct());
			var files = filesOf_.TryGetValue(asset, out var fl) ? fl : new List<string>();
			var b = new BinaryBuilder();
			Ascii(b, "AE");
			int last = lastFrames_.TryGetValue(asset, out int lf) ? lf : LAST_FRAME;
			b.Add(last);
			var markers = layers.Where(l => l.Length > 0).Distinct().ToList();
			b.Add(markers.Count);
			foreach (var m in markers) {
				Ascii(b, m);
				b.Add(0);
				b.Add(last);
			}
			b.Add(layers.Count);
			// a layout with a constant table holds a child animation only in a layer of its table (another literal of its files is
			// a layer of another layout: ScrollContent.DeleteAe walks a list cell's children, so a blank child there breaks it)
			var table = Consts(asset, "Ae")?.Select(c => c.name.Replace("_", "").ToUpperInvariant()).ToHashSet();
			for (int i = 0; i < layers.Count; i++) {
				byte type = Kind(layers[i], files);
				if (type == CHILD && table != null && !table.Contains(layers[i].Replace("_", "").ToUpperInvariant())) type = PICTURE;
				int slot = slots_.TryGetValue(asset, out int sl) ? sl : 0;
				float w = 120f / SLOTS, h = 60f / SLOTS;
				float x = -960f + 120f * (i % 16) + w * (slot % SLOTS), y = -540f + 60f * (i / 16 % 18) + h * (slot / SLOTS);
				if (copies_.TryGetValue((asset, layers[i]), out int k)) x += 1920f * k;	// a further copy of a layout shown in several layers
				if (scrollAreas_.Contains(layers[i])) { x = -10000f; y = -10000f; w = 20000f; h = 20000f; }	// a scroll view's or slide page's area: the screen and around it (nested layouts draw off it)
				Ascii(b, layers[i]);
				b.Add(0);				// in frame
				b.Add(last);			// out frame
				Ascii(b, "");			// no atlas texture
				b.Add(w);				// W
				b.Add(type == TEXT ? 32f : h);	// H (a text layer's font size)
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
					b.Add(x + w / 2); b.Add(y + h / 2);	// position
					b.Add(0f); b.Add(0f);	// letter and line spacing
					b.Add(0f); b.Add(0f);	// pivot
					b.Add((short)0);
					continue;
				}
				b.Add((short)0);		// frame
				b.Add(-1);				// colour 0xFFFFFFFF
				b.Add(w); b.Add(0f);	// X axis
				b.Add(0f); b.Add(h);	// Y axis
				b.Add(x);
				b.Add(y);
			}
			return b.GetArray();
		}

		/// <summary>A 1x1 blank atlas with the named entries.</summary>
		static byte[] AtlasFile(string asset)
		{
			var entries = Names(asset, "Atlas").Concat(Built.Entries.Where(e => e.atlas == asset).Select(e => e.name)).Distinct().ToList();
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
		/// sub-captain talks, a choice takes its branch, TutorialEnd (user/exit_tutorial) and MainMenuEnable 1; and
		/// BattleEventEnd's, which prints its name and ends the battle (BattleEnd).</summary>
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
			// Per label its commands, each its id and its arguments (int, float or string).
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
			// The universe map's event check: no area event, so StarMapScriptEvent opens the star map while the script runs.
			if (name == "UniverseEvent") body[0] = new[] { C("UniverseMapEventCheck", 1), C("Wait", 0.5f), C("End") };
			// The battle's end after a cleared map: the battle goes on to its end (its result room).
			if (name == "BattleEventEnd") body[0] = new[] { body[0][0], C("BattleEnd"), C("End") };
			var code = new BinaryBuilder();
			var at = new List<int>();
			int head = name.Length + 1 + 4 + 4 * labels.Count;
			foreach (var list in body) {
				at.Add(head + code.GetArray().Length);
				foreach (var x in list.SelectMany(c => c)) {
					if (x is int i) code.Add(i);
					else if (x is float f) code.Add(f);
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
				foreach (var part in new[] { asset.Substring(asset.LastIndexOf('/') + 1), type, Content(asset) }) {
					var bytes = System.Text.Encoding.UTF8.GetBytes(part);
					b.Add(bytes.Length);
					foreach (var x in bytes) b.Add(x);
				}
			}
			return b.GetArray();
		}

		static partial void BattleContent(string asset, ref string content);
		static partial void BattleNames(ISet<string> names, string paramDir);
		static partial void ModesNames(ISet<string> names, string paramDir);

		/// <summary>What a model holds (GameObject.CreateAsset of the engine stand-in): the universe map's area set, an
		/// object per area (src/StarMapObj.cs takes its area from the object's name, UniverseMap its stars from them) with
		/// the area marker and a collider; the gacha cuts (src/GachaCinemaRoom.cs) are cutscenes in the light of their
		/// model environment, the arms openings setting the arms (the arms turns also their trail); the return-to-Earth cuts last 3 seconds each; a robot model has
		/// its animator (and the body, icon, shield and hit points src/SpaceMap_UnitNormal.cs reads); the star lobby's environment
		/// its light; other models hold nothing.</summary>
		static string Content(string asset)
		{
			if (asset.StartsWith("Model/Camera/Gacha"))
				return ". CinemaDirector.Cutscene ModelEnvironment" + (asset.StartsWith("Model/Camera/GachaOpenArms") ? " CinemaDirector.SetArms"
					: asset.StartsWith("Model/Camera/GachaTurnArms") ? " CinemaDirector.XTrailOff CinemaDirector.SetArms" : "");
			if (asset.StartsWith("Model/Robot/")) return ". Animator\nBody SkinnedMeshRenderer\nIcon\nLeftShield\nHit00";	// + a battle unit's points
			if (asset.StartsWith("Model/Env/StarLobby")) return "Light Light";	// src/StarLobby.cs lights its layer with it
			if (asset.StartsWith("Model/Camera/ReturnEarth_")) return ". CinemaDirector.Cutscene Duration=3";	// src/ReturnEarth.cs
			string battle = null;
			BattleContent(asset, ref battle);	// the mission map's and the battle's models and motions (ApiBattle.cs)
			if (battle != null) return battle;
			if (asset != "Model/UniverseMap/UniversMapAreaSet") return "";
			var f = Path.Combine(Program.SrcDir, "Resources", "Param", "DataMissionArea.tsv");
			return !File.Exists(f) ? "" : string.Concat(File.ReadAllLines(f).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@')
				.Select(l => l.Split('\t')[0] + " StarMapObj Collider\n"));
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

	/// <summary>
	/// The names the code builds at run time. A builder is an asset literal followed by "+" terms ("Model/SelectGirls/" +
	/// girl), a const holding one (PATH_EFFECT + name), a string.Format with an asset literal format, a call of a static
	/// string method that returns such a builder of its parameters (OriginData.GirlsToFullAtlasId(id)), and, for layer and
	/// atlas entry names, a ["Name" + ..] indexer. Each term takes the values the code can give it: a literal, a const, the
	/// elements of a literal array or dictionary it indexes, a master column (the member M of OriginData.T[..].M or of a record
	/// variable: the values of the table file's column that the loader reads into M, by the loader's read order), the IDs of
	/// the tables that the identifier indexes elsewhere (OriginData.Girls[x.GID]: GID takes the DataGirls IDs), a value
	/// assigned to it in the same file, a for loop's range, a called method's returned values; an enum column gives the
	/// enum's names unless cast to int. A layer builder whose terms stay unknown spells the constant-table layers it matches.
	/// </summary>
	static class Built
	{
		public static readonly List<(string name, string file)> Assets = new List<(string, string)>();
		public static readonly List<(string file, string name, int at)> Layers = new List<(string, string, int)>();
		public static readonly List<(string atlas, string name)> Entries = new List<(string, string)>();	// of one atlas (or Ae) only
		static readonly List<(string file, string method, int from, int to)> handed_ = new List<(string, string, int, int)>();
		public static readonly List<string> TextIds = new List<string>();
		static readonly Dictionary<string, List<(Regex re, string[] parts)>> patterns_ = new Dictionary<string, List<(Regex, string[])>>();

		const string PREFIX = "(?:PkgAe|PkgAtlas|Ae|Atlas|Param|Bgm|Audio|Se|Voice|Script|Model|Motion)/";
		const int MAX = 400;	// values per builder
		static readonly Regex prefixRe_ = new Regex("^" + PREFIX);
		static readonly Regex startRe_ = new Regex("(\"" + PREFIX + "[^\"]*\"|\\b[A-Z_][A-Z0-9_]*\\b)\\s*\\+(?!\\+)", RegexOptions.Compiled);
		static readonly Regex formatRe_ = new Regex("\\bstring\\s*\\.\\s*Format\\s*\\(\\s*\"(" + PREFIX + "[^\"]*)\"", RegexOptions.Compiled);
		static readonly Regex layerRe_ = new Regex("\\[(?=[^\\];\\n]*\"[^\\];\\n]*\\+|[^\\];\\n]*\\+\\s*\")", RegexOptions.Compiled);
		static readonly List<(string file, int from, int to)> helperBodies_ = new List<(string, int, int)>();
		static HashSet<string> aeArrays_;	// AePlayer array fields (BaseRoom's mAe)

		class Table
		{
			public readonly List<string> Ids = new List<string>();
			public readonly Dictionary<string, List<string>> Cols = new Dictionary<string, List<string>>();
			public readonly Dictionary<string, string> Enums = new Dictionary<string, string>();	// column -> enum type
			public Table Family;	// a table kept in one file per key ("Param/DataV_" + girl): its keys as a table
		}

		static Dictionary<string, string> code_;									// file -> code without comments
		static readonly Dictionary<string, Table> tableOf_ = new Dictionary<string, Table>();	// loader class, property or record type
		static readonly HashSet<string> records_ = new HashSet<string>();
		static readonly Dictionary<string, List<Table>> keyOf_ = new Dictionary<string, List<Table>>();
		static readonly Dictionary<string, List<Table>> keyIn_ = new Dictionary<string, List<Table>>();	// file + identifier -> tables
		static readonly Dictionary<string, Dictionary<int, string>> enums_ = new Dictionary<string, Dictionary<int, string>>();
		static readonly Dictionary<string, List<string>> consts_ = new Dictionary<string, List<string>>();
		static readonly Dictionary<string, List<(string file, string expr)>> arrays_ = new Dictionary<string, List<(string, string)>>();
		static readonly Dictionary<string, List<(string file, string expr)>> dictKeys_ = new Dictionary<string, List<(string, string)>>();
		static readonly Dictionary<string, List<(string file, string method, int pos)>> params_ = new Dictionary<string, List<(string, string, int)>>();
		static readonly Dictionary<string, List<(string file, int at)>> calls_ = new Dictionary<string, List<(string, int)>>();	// name( positions
		static readonly Dictionary<string, List<(string file, int from, int to)>> bodies_ = new Dictionary<string, List<(string, int, int)>>();	// method -> bodies
		static readonly Dictionary<string, List<(string file, string expr)>> intConsts_ = new Dictionary<string, List<(string, string)>>();
		[ThreadStatic] static Dictionary<string, List<string>> memo_;		// per run of files
		static readonly Dictionary<string, List<(string file, int at)>> assigns_ = new Dictionary<string, List<(string, int)>>();	// name = .. (right side positions)
		static readonly Regex callRe_ = new Regex("\\b(\\w+)\\s*\\(", RegexOptions.Compiled);
		static readonly Regex assignRe_ = new Regex("(?<![\\w.])([A-Za-z_]\\w*)\\s*=(?![=>])", RegexOptions.Compiled);

		static IEnumerable<int> Assigned(string k, string file)
		{
			return assigns_.TryGetValue(k, out var l) ? l.Where(x => x.file == file).Select(x => x.at) : Enumerable.Empty<int>();
		}
		[ThreadStatic] static Dictionary<string, List<string>> typeOf_;		// file + variable -> record types
		static readonly Dictionary<string, List<string>> declaredIn_ = new Dictionary<string, List<string>>();	// method name -> files
		static readonly Dictionary<string, List<string>> classesOf_ = new Dictionary<string, List<string>>();	// file -> its classes
		static readonly Dictionary<string, List<(string file, string[] pars, string[] defs, List<string> returns)>> helpers_ =
			new Dictionary<string, List<(string, string[], string[], List<string>)>>();

		public static void Scan(string src, Dictionary<string, string> tables)
		{
			Regex.CacheSize = 256;
			code_ = new Dictionary<string, string>();
			foreach (var file in Directory.EnumerateFiles(src, "*.cs", SearchOption.AllDirectories))
				code_[file] = StripComments(File.ReadAllText(file));
			aeArrays_ = code_.Values.SelectMany(c => Regex.Matches(c, "\\bAePlayer\\s*\\[\\s*\\]\\s+(\\w+)\\s*[;=]").Select(m => m.Groups[1].Value)).ToHashSet();
			ScanDeclarations();
			ScanTables(tables);
			// The files in 8 fixed runs side by side, each run with its own memory of values found, so that the outcome
			// does not hang on timing; the findings are taken in file order.
			var files = code_.Keys.OrderBy(f => f, StringComparer.Ordinal).ToList();
			var calls = new Dictionary<string, List<(string name, int at)>>();
			foreach (var name in helpers_.Keys)
				if (calls_.TryGetValue(name, out var sites))
					foreach (var (file, at) in sites) Add(calls, file, (name, at));
			var found = new Found[files.Count];
			const int RUNS = 8;
			System.Threading.Tasks.Parallel.For(0, RUNS, run => {
				memo_ = new Dictionary<string, List<string>>();
				typeOf_ = new Dictionary<string, List<string>>();
				for (int i = run * files.Count / RUNS; i < (run + 1) * files.Count / RUNS; i++) {
					found_ = found[i] = new Found();
					ScanBuilders(files[i], code_[files[i]]);
					ScanHelperCalls(files[i], calls.TryGetValue(files[i], out var c) ? c : new List<(string, int)>());
					ScanLayers(files[i], code_[files[i]]);
				}
			});
			for (int i = 0; i < files.Count; i++) {
				Assets.AddRange(found[i].Assets);
				Layers.AddRange(found[i].Layers);
				Entries.AddRange(found[i].Entries);
				TextIds.AddRange(found[i].TextIds);
				if (found[i].Patterns.Count > 0) patterns_[files[i]] = found[i].Patterns;
				foreach (var l in found[i].Log) Console.WriteLine(l);
			}
		}

		/// <summary>The layer, marker and entry names that methods with an AePlayer or Atlas parameter use, for the files calling
		/// them (all of the method's file where it keeps the Ae in a field).</summary>
		public static List<(string file, string name)> Lent()
		{
			var result = new List<(string, string)>();
			var literal = new Regex("(?:\\[|\\bPlay\\s*\\()\\s*\"([A-Za-z_]\\w*)\"\\s*[\\])]");
			foreach (var (file, method, from, to) in handed_) {
				if (file.Contains(Path.DirectorySeparatorChar + "Garrimex" + Path.DirectorySeparatorChar)) continue;
				var names = literal.Matches(code_[file].Substring(from, to - from)).Select(m => m.Groups[1].Value)
					.Concat(Layers.Where(x => x.file == file && x.at > from && x.at < to).Select(x => x.name)).Distinct().ToList();
				if (names.Count == 0 || !calls_.TryGetValue(method, out var sites)) continue;
				bool unique = declaredIn_[method].Count == 1;
				foreach (var (cf, at) in sites) {
					var before = code_[cf].Substring(Math.Max(0, at - 60), Math.Min(60, at));
					if (cf == file || !(unique || classesOf_[file].Any(c => Regex.IsMatch(before, c + "\\w*(?:\\[[^\\]]*\\])?\\s*\\.\\s*$")))) continue;
					result.AddRange(names.Select(n => (cf, n)));
				}
			}
			return result;
		}

		/// <summary>The spelling of constant-table layer `name` by a layer builder of these files whose terms stayed unknown.</summary>
		public static string Spell(List<string> files, string name)
		{
			var key = name.Replace("_", "").ToUpperInvariant();
			foreach (var f in files) {
				if (!patterns_.TryGetValue(f, out var list)) continue;
				foreach (var (re, parts) in list) {
					var m = re.Match(key);
					if (!m.Success) continue;
					int g = 1;
					return string.Concat(parts.Select(p => p ?? m.Groups[g++].Value));
				}
			}
			return null;
		}

		// ---- declarations: enums, consts, literal arrays, helper methods ----

		static void ScanDeclarations()
		{
			var intConstRe = new Regex("\\bconst\\s+(?:int|short|byte|long|Int32)\\s+(\\w+)\\s*=\\s*([^;]+);", RegexOptions.Compiled);
			var enumRe = new Regex("\\benum\\s+(\\w+)[^{;]*\\{([^}]*)\\}", RegexOptions.Compiled);
			var constRe = new Regex("\\b(?:const|static\\s+readonly)\\s+string\\s+(\\w+)\\s*=\\s*\"([^\"\\\\]*)\"\\s*;", RegexOptions.Compiled);
			var arrayRe = new Regex("\\b(\\w+)\\s*=\\s*(?:new\\s+[\\w.<>, ]+(?:\\[\\s*\\d*\\s*\\])?\\s*(?:\\(\\s*\\))?\\s*)?\\{", RegexOptions.Compiled);
			var methodRe = new Regex("\\b(\\w+)\\s*\\(([^()]*)\\)\\s*(?::\\s*(?:base|this)\\s*\\([^()]*\\)\\s*)?\\{", RegexOptions.Compiled);
			var helperRe = new Regex("\\bstatic\\s+string\\s+(\\w+)\\s*\\(([^)]*)\\)\\s*\\{", RegexOptions.Compiled);
			foreach (var (file, code) in code_) {
				foreach (Match m in constRe.Matches(code)) Add(consts_, m.Groups[1].Value, m.Groups[2].Value);
				foreach (Match m in intConstRe.Matches(code)) Add(intConsts_, m.Groups[1].Value, (file, m.Groups[2].Value));
			}
			// each file read on its own (in parallel), its findings noted in file order
			var files = code_.Keys.ToList();
			var found = new List<Action>[files.Count];
			System.Threading.Tasks.Parallel.For(0, files.Count, fi => {
				var file = files[fi];
				var code = code_[file];
				var todo = found[fi] = new List<Action>();
				void do_(Action a) => todo.Add(a);
				var classes = Regex.Matches(code, "\\b(?:class|struct)\\s+(\\w+)").Select(m => m.Groups[1].Value).ToList();
				do_(() => classesOf_[file] = classes);
				foreach (Match m in enumRe.Matches(code)) do_(() => {
					if (!enums_.TryGetValue(m.Groups[1].Value, out var d)) enums_[m.Groups[1].Value] = d = new Dictionary<int, string>();	// same-named enums merge
					int v = -1;
					foreach (var raw in m.Groups[2].Value.Split(',')) {
						var parts = raw.Split('=');
						var n = parts[0].Trim();
						if (n.Length == 0) continue;
						if (parts.Length > 1 && int.TryParse(parts[1].Trim(), out var x)) v = x; else v++;
						if (!d.ContainsKey(v) && !d.ContainsValue(n)) d[v] = n;
					}
				});
				foreach (Match m in arrayRe.Matches(code)) {
					int open = m.Index + m.Length - 1;
					int close = Close(code, open);
					if (close < 0) continue;
					foreach (var e in Split(code.Substring(open + 1, close - open - 1), ',')) {
						var el = e.Trim();
						if (el.StartsWith("{") && el.EndsWith("}")) {	// dictionary entry { key, value }
							var kv = Split(el.Substring(1, el.Length - 2), ',').Select(x => x.Trim()).Where(x => x.Length > 0).ToList();
							if (kv.Count < 2) continue;
							var key = kv[0];
							do_(() => Add(dictKeys_, m.Groups[1].Value, (file, key)));
							el = kv[kv.Count - 1];
						}
						if (el.Length == 0 || el.Contains("=>") || el.Contains(";")) continue;
						var item = el;
						do_(() => Add(arrays_, m.Groups[1].Value, (file, item)));
					}
				}
				var calls = callRe_.Matches(code).Select(m => (m.Groups[1].Value, m.Index)).ToList();
				var assigns = assignRe_.Matches(code).Select(m => (m.Groups[1].Value, m.Index + m.Length)).ToList();
				do_(() => {
					foreach (var (n, at) in calls) Add(calls_, n, (file, at));
					foreach (var (n, at) in assigns) Add(assigns_, n, (file, at));
				});
				// method parameters, to take their values from the calls
				foreach (Match m in methodRe.Matches(code)) {
					if (Regex.IsMatch(m.Groups[1].Value, "^(if|for|foreach|while|switch|catch|using|lock|return|new)$")) continue;
					var pars = Split(m.Groups[2].Value, ',');
					for (int i = 0; i < pars.Count; i++) {
						var w = Regex.Match(pars[i].Split('=')[0].Trim(), "(\\w+)$");
						int pos = i;
						if (w.Success) do_(() => Add(params_, w.Groups[1].Value, (file, m.Groups[1].Value, pos)));
					}
					int end = Close(code, m.Index + m.Length - 1);
					bool handed = Regex.IsMatch(m.Groups[2].Value, "\\b(AePlayer|Atlas)\\s+\\w+");
					// an Ae the method keeps in a field is used by the other methods of its file too
					var ae = Regex.Match(m.Groups[2].Value, "\\bAePlayer\\s+(\\w+)");
					bool kept = end > 0 && ae.Success && Regex.IsMatch(code.Substring(m.Index, end - m.Index), "\\b\\w+\\s*=\\s*" + ae.Groups[1].Value + "\\s*;");
					do_(() => {
						if (!(declaredIn_.TryGetValue(m.Groups[1].Value, out var dl) && dl.Contains(file))) Add(declaredIn_, m.Groups[1].Value, file);
						if (end < 0) return;
						Add(bodies_, m.Groups[1].Value, (file, m.Index + m.Length, end));
						if (handed) handed_.Add((file, m.Groups[1].Value, kept ? 0 : m.Index + m.Length, kept ? code.Length : end));
					});
				}
				foreach (Match m in helperRe.Matches(code)) {
					int open = m.Index + m.Length - 1;
					int close = Close(code, open);
					if (close < 0) continue;
					var body = code.Substring(open + 1, close - open - 1);
					var pars = new List<string>();
					var defs = new List<string>();
					foreach (var p in Split(m.Groups[2].Value, ',')) {
						var eq = p.Split('=');
						var words = eq[0].Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
						if (words.Length == 0) continue;
						pars.Add(words[words.Length - 1]);
						defs.Add(eq.Length > 1 ? eq[1].Trim() : null);
					}
					var returns = new Regex("\\breturn\\b").Matches(body).Select(r => Extract(body, r.Index + r.Length)).ToList();
					if (!returns.Any(e => pars.Any(p => Regex.IsMatch(e, "\\b" + p + "\\b")))) continue;
					// an asset path helper: an asset literal or a const holding one in its returns or parameter defaults
					var text = m.Value + string.Join(" ", returns);
					if (!Regex.IsMatch(text, "\"" + PREFIX) && !Regex.Matches(text, "\\b[A-Z_][A-Z0-9_]*\\b").Any(c => consts_.TryGetValue(c.Value, out var cv) && cv.Any(v => prefixRe_.IsMatch(v))))
						continue;
					do_(() => {
						helperBodies_.Add((file, open, close));
						Add(helpers_, m.Groups[1].Value, (file, pars.ToArray(), defs.ToArray(), returns));
					});
				}
			});
			foreach (var todo in found)
				foreach (var a in todo) a();
		}

		// ---- master tables: the loaders' read order against the table files ----

		static void ScanTables(Dictionary<string, string> tables)
		{
			var readerRe = new Regex("\\b([\\w.]+)\\s+(\\w+)\\s*\\(\\s*(?:Garrimex\\.)?BinaryReader\\s+(\\w+)\\s*\\)\\s*\\{", RegexOptions.Compiled);
			var readers = new Dictionary<string, (string body, string rd)>();		// record type -> reader method
			var perFile = new Dictionary<string, List<string>>();
			foreach (var (file, code) in code_) {
				if (!code.Contains("BinaryReader")) continue;
				foreach (Match m in readerRe.Matches(code)) {
					int open = m.Index + m.Length - 1, close = Close(code, open);
					if (close < 0) continue;
					var type = m.Groups[1].Value;
					readers[type] = (code.Substring(open + 1, close - open - 1), m.Groups[3].Value);
					if (!perFile.TryGetValue(file, out var l)) perFile[file] = l = new List<string>();
					l.Add(type);
				}
			}
			var classRe = new Regex("\\bclass\\s+(\\w+)", RegexOptions.Compiled);
			foreach (var (file, types) in perFile) {
				var code = code_[file];
				var files = new List<string>();
				Table family = null;
				foreach (Match m in new Regex("\"Param/(\\w+)\"(\\s*\\+)?").Matches(code)) {
					var prefix = "Param/" + m.Groups[1].Value;
					foreach (var t in tables.Where(t => m.Groups[2].Success ? t.Key.StartsWith(prefix) : t.Key == prefix)) {
						files.Add(t.Value);
						if (m.Groups[2].Success) (family ??= new Table()).Ids.Add(t.Key.Substring(prefix.Length));
					}
				}
				if (files.Count == 0) continue;
				// The record reader: the one that no other reader of the file calls, with the most reads.
				var main = types.Where(t => !types.Any(o => o != t && Regex.IsMatch(readers[o].body, "\\b" + Regex.Escape(t) + "\\.\\w+\\s*\\(")))
					.Select(t => (t, seq: Reads(readers[t].body, readers[t].rd, readers, 0))).OrderByDescending(x => x.seq.Count).FirstOrDefault();
				if (main.seq == null) continue;
				var table = new Table { Family = family };
				foreach (var f in files.Distinct()) {
					foreach (var raw in File.ReadAllLines(f)) {
						if (raw.Length == 0 || raw[0] == '#' || raw[0] == '@') continue;
						var fields = raw.Split('\t');
						table.Ids.Add(fields[0]);
						for (int i = 0; i < fields.Length && i < main.seq.Count; i++) {
							var (member, en) = main.seq[i];
							Add(table.Cols, member, fields[i]);
							if (en != null) table.Enums[member] = en;
						}
					}
				}
				records_.Add(main.t);
				tableOf_[main.t] = table;
				foreach (Match m in classRe.Matches(code)) tableOf_[m.Groups[1].Value] = table;
			}
			var propRe = new Regex("\\bstatic\\s+(?:readonly\\s+)?(\\w+)\\s+(\\w+)\\s*(?:\\{|=|;)", RegexOptions.Compiled);
			foreach (var code in code_.Values)
				foreach (Match m in propRe.Matches(code))
					if (tableOf_.TryGetValue(m.Groups[1].Value, out var t) && !records_.Contains(m.Groups[1].Value)) tableOf_.TryAdd(m.Groups[2].Value, t);
			// Identifiers used as keys of a table: Girls[x.GID], OriginData.Girls[gid], DataVoices.List[gid].
			var indexRe = new Regex("\\b(\\w+)(?:\\s*\\.\\s*List)?\\s*\\[", RegexOptions.Compiled);
			foreach (var (file, code) in code_) {
				foreach (Match m in indexRe.Matches(code)) {
					if (records_.Contains(m.Groups[1].Value) || !tableOf_.TryGetValue(m.Groups[1].Value, out var t)) continue;
					int open = m.Index + m.Length - 1, close = Close(code, open);
					if (close < 0) continue;
					var k = KeyName(code.Substring(open + 1, close - open - 1));
					if (t.Family != null) {
						// DataVoices.List[girl][trigger]: the first key picks the file, the second the record
						if (k != null && !(keyOf_.TryGetValue(k, out var fl) && fl.Contains(t.Family))) Add(keyOf_, k, t.Family);
						if (k != null && !(keyIn_.TryGetValue(file + "\0" + k, out var fli) && fli.Contains(t.Family))) Add(keyIn_, file + "\0" + k, t.Family);
						if (close + 1 >= code.Length || code[close + 1] != '[') continue;
						open = close + 1;
						close = Close(code, open);
						if (close < 0) continue;
						k = KeyName(code.Substring(open + 1, close - open - 1));
					}
					if (k == null) continue;
					if (!(keyOf_.TryGetValue(k, out var l) && l.Contains(t))) Add(keyOf_, k, t);
					if (!(keyIn_.TryGetValue(file + "\0" + k, out var li) && li.Contains(t))) Add(keyIn_, file + "\0" + k, t);
				}
			}
		}

		/// <summary>The members a reader method reads, in order (loops unrolled, nested record readers inlined).</summary>
		static List<(string member, string en)> Reads(string body, string rd, Dictionary<string, (string body, string rd)> readers, int depth)
		{
			var seq = new List<(string, string)>();
			if (depth > 4) return seq;
			var re = new Regex("\\bfor\\s*\\(|([\\w.\\[\\] ]+?)\\s*=\\s*(?:\\((\\w+)\\)\\s*)?" + rd + "\\s*\\.\\s*Get(?:String|StringAscii|Int|Short|Byte|Long|Float)\\s*\\(|\\b(\\w+)\\s*\\.\\s*\\w+\\s*\\(\\s*" + rd + "\\s*\\)");
			int pos = 0;
			while (true) {
				var m = re.Match(body, pos);
				if (!m.Success) break;
				if (m.Value.StartsWith("for")) {
					int open = m.Index + m.Length - 1, close = Close(body, open);
					if (close < 0) break;
					var head = body.Substring(open + 1, close - open - 1);
					int start = close + 1;
					while (start < body.Length && char.IsWhiteSpace(body[start])) start++;
					int end = start < body.Length && body[start] == '{' ? Close(body, start) : body.IndexOf(';', start);
					if (end < 0) break;
					var inner = Reads(body.Substring(start, end - start + 1), rd, readers, depth);
					int n = LoopCount(head, body);
					for (int i = 0; i < n; i++) seq.AddRange(inner);
					pos = end + 1;
					continue;
				}
				if (m.Groups[3].Success) {
					if (readers.TryGetValue(m.Groups[3].Value, out var r)) seq.AddRange(Reads(r.body, r.rd, readers, depth + 1));
				} else {
					var lhs = Regex.Replace(m.Groups[1].Value, "\\[[^\\]]*\\]", "").Trim();
					var member = lhs.Substring(lhs.LastIndexOf('.') + 1).Trim();
					var en = m.Groups[2].Success && enums_.ContainsKey(m.Groups[2].Value) ? m.Groups[2].Value : null;
					seq.Add((member, en));
				}
				pos = m.Index + m.Length;
			}
			return seq;
		}

		static int LoopCount(string head, string body)
		{
			var m = Regex.Match(head, "=\\s*(\\d+)\\s*;[^;<]*(<=?)\\s*([^;]+);");
			if (!m.Success) return 1;
			int from = int.Parse(m.Groups[1].Value);
			var bound = m.Groups[3].Value.Trim();
			int to;
			if (!int.TryParse(bound, out to)) {
				var arr = Regex.Match(bound, "(\\w+)\\s*\\.\\s*Length$");
				var made = arr.Success ? Regex.Match(body, "\\b" + arr.Groups[1].Value + "\\s*=\\s*new\\s+[\\w.]+\\s*\\[\\s*(\\d+)\\s*\\]") : Match.Empty;
				if (!made.Success) return 1;
				to = int.Parse(made.Groups[1].Value);
			}
			return Math.Max(0, to - from + (m.Groups[2].Value == "<=" ? 1 : 0));
		}

		// ---- builders ----

		static void ScanBuilders(string file, string code)
		{
			foreach (Match m in startRe_.Matches(code)) {
				if (helperBodies_.Any(b => b.file == file && m.Index > b.from && m.Index < b.to)) continue;	// evaluated at its calls
				var head = m.Groups[1].Value;
				if (head[0] != '"' && !(consts_.TryGetValue(head, out var cv) && cv.Any(v => prefixRe_.IsMatch(v)))) continue;
				// the whole concatenation: back over nothing (the builder starts here), on to its end
				var expr = Extract(code, m.Index);
				AddAssets(file, Safe(() => Concat(expr, new Ctx(file))), expr);
			}
			foreach (Match m in formatRe_.Matches(code)) {
				if (helperBodies_.Any(b => b.file == file && m.Index > b.from && m.Index < b.to)) continue;
				int open = code.IndexOf('(', m.Index), close = Close(code, open);
				if (close < 0) continue;
				var expr = code.Substring(m.Index, close - m.Index + 1);
				AddAssets(file, Safe(() => Term(expr, new Ctx(file), false)), expr);
			}
		}

		/// <summary>What the scan of one file finds.</summary>
		class Found
		{
			public readonly List<(string name, string file)> Assets = new List<(string, string)>();
			public readonly List<(string file, string name, int at)> Layers = new List<(string, string, int)>();
			public readonly List<(string atlas, string name)> Entries = new List<(string, string)>();
			public readonly List<string> TextIds = new List<string>();
			public readonly List<(Regex re, string[] parts)> Patterns = new List<(Regex, string[])>();
			public readonly List<string> Log = new List<string>();
		}
		[ThreadStatic] static Found found_;
		[ThreadStatic] static bool own_;	// a member of this file's own classes counts too (ScanLayers' kept atlas)

		static void ScanHelperCalls(string file, List<(string name, int at)> sites)
		{
			var code = code_[file];
			foreach (var (name, at) in sites) {
				if (Regex.IsMatch(code.Substring(Math.Max(0, at - 8), Math.Min(8, at)), "string\\s+$")) continue;	// the declaration
				int open = code.IndexOf('(', at), close = Close(code, open);
				if (close < 0) continue;
				var call = code.Substring(at, close - at + 1);
				AddAssets(file, Safe(() => Call(name, Split(code.Substring(open + 1, close - open - 1), ','), new Ctx(file))), call);
			}
		}

		static void ScanLayers(string file, string code)
		{
			// ae[name], atlas[icon], ae[names[0] + i]: an AePlayer or Atlas variable indexed by a name the code computes
			var aes = Regex.Matches(code, "\\b(?:Garrimex\\.)?(?:AePlayer|Atlas)(?:\\s*\\[\\s*\\])?\\s+(\\w+)").Select(m => m.Groups[1].Value).Distinct().ToList();
			if (aes.Count > 0 && !file.Contains(Path.DirectorySeparatorChar + "Garrimex" + Path.DirectorySeparatorChar)) {	// not the player's own internals
				var re = new Regex("\\b(?:" + string.Join("|", aes) + ")(?:\\s*\\[[^\\[\\]]*\\])?\\s*\\[\\s*(?!\\d)([A-Za-z_][\\w.]*(?:\\[[^\\[\\]]*\\])?(?:\\.\\w+)*(?:\\s*\\+\\s*(?:[A-Za-z_][\\w.]*|\\([^()]*\\)))?)\\s*\\]");
				foreach (Match m in re.Matches(code)) {
					var vals = Safe(() => Concat(m.Groups[1].Value, new Ctx(file)));
					// an atlas the file keeps from its loader (CreateAsync("Atlas/UniverseMap", (Atlas atlas) => { mAtlas = atlas; }))
					// indexed by a member of a record of a class of this file (mAtlas[mAreaTypeData[..].mListFrameFont]): the
					// values its constructor is handed, entries of that atlas only
					var kept = Regex.Match(code, "\"(Atlas/[\\w/]+)\"\\s*,\\s*\\(\\s*(?:Atlas\\s+)?(\\w+)\\s*\\)\\s*=>\\s*\\{?\\s*" + Regex.Escape(m.Value.Substring(0, m.Value.IndexOf('[')).Trim()) + "\\s*=\\s*\\2\\b");
					if (vals == null && kept.Success) {
						own_ = true;
						try { vals = Safe(() => Concat(m.Groups[1].Value, new Ctx(file))); } finally { own_ = false; }
						Log("entry " + kept.Groups[1].Value, file, m.Value, vals);
						if (vals != null) found_.Entries.AddRange(vals.Where(v => Regex.IsMatch(v, "^[A-Za-z_]\\w*$")).Select(v => (kept.Groups[1].Value, v)));
						continue;
					}
					Log("index", file, m.Value, vals);
					if (vals != null)
						foreach (var v in vals)
							if (Regex.IsMatch(v, "^[A-Za-z_]\\w*$")) found_.Layers.Add((file, v, m.Index));
				}
			}
			// An Ae of the AePlayer array a base class declares (BaseRoom's mAe) indexed by an element of a string array this file
			// fills with literals (mAe[(int)AEDATA.ARROW][mArrowLStr[i]]): that array's names, layers of the one Ae the file loads
			// into that element (CreateAsync("Ae/TeamPageArrow", .., ap => { mAe[(int)AEDATA.ARROW] = ap; }))
			foreach (Match m in Regex.Matches(code, "\\b(\\w+)\\s*\\[([^\\[\\]]*)\\]\\s*\\[\\s*(\\w+)\\s*\\[[^\\[\\]]*\\]\\s*\\]")) {
				if (aes.Contains(m.Groups[1].Value) || !aeArrays_.Contains(m.Groups[1].Value)) continue;
				var init = Regex.Match(code, "\\bstring\\s*\\[\\s*\\]\\s+" + m.Groups[3].Value + "\\s*=\\s*(?:new\\s+string\\s*\\[\\s*\\]\\s*)?\\{((?:\\s*\"\\w+\"\\s*,?)*)\\s*\\}");
				var ae = Regex.Matches(code, "\"(Ae/[\\w/]+)\"[^;]*?=>\\s*\\{?\\s*(\\w+)\\s*\\[([^\\[\\]]*)\\]\\s*=")
					.FirstOrDefault(a => a.Groups[2].Value == m.Groups[1].Value && Regex.Replace(a.Groups[3].Value, "\\s", "") == Regex.Replace(m.Groups[2].Value, "\\s", ""));
				if (!init.Success || ae == null) continue;
				var vals = Regex.Matches(init.Groups[1].Value, "\"(\\w+)\"").Select(v => v.Groups[1].Value).ToList();
				Log("layer " + ae.Groups[1].Value, file, m.Value, vals);
				found_.Entries.AddRange(vals.Select(v => (ae.Groups[1].Value, v)));
			}
			// Layer and atlas entry names: ["Name" + ..], [name + "Bar"]; text IDs: SysTexts["ID" + ..].
			foreach (Match m in layerRe_.Matches(code)) {
				int open = m.Index + m.Length - 1, close = Close(code, open);
				if (close < 0) continue;
				var expr = code.Substring(open + 1, close - open - 1);
				var lits = Split(expr, '+').Select(p => p.Trim()).Where(p => p.StartsWith("\""));
				if (!lits.Any() || !lits.All(p => Regex.IsMatch(p, "^\"\\w*\"$")) || Split(expr, '+').Count < 2) continue;
				var vals = Safe(() => Concat(expr, new Ctx(file)));
				Log("layer", file, expr, vals);
				// its shape spells the constant-table layers it fits (the values found may not be all it can take)
				var parts = Split(expr, '+').Select(p => p.Trim()).Select(p => p.StartsWith("\"") && p.EndsWith("\"") ? p.Trim('"') : null).ToArray();
				var re = new Regex("^" + string.Concat(parts.Select(p => p == null ? "(.+?)" : Regex.Escape(p.Replace("_", "").ToUpperInvariant()))) + "$");
				found_.Patterns.Add((re, parts));
				if (vals == null) continue;
				foreach (var v in vals) {
					if (Regex.IsMatch(code.Substring(Math.Max(0, open - 12), Math.Min(12, open)), "SysTexts\\s*$")) found_.TextIds.Add(v);
					else found_.Layers.Add((file, v, open));
				}
			}
		}

		static readonly bool log_ = Environment.GetEnvironmentVariable("GAME_SERVER_NAMES_LOG") == "1";

		static void Log(string what, string file, string expr, List<string> vals)
		{
			if (log_) found_.Log.Add(what + " " + Path.GetFileName(file) + ": " + expr.Trim() + " -> " + (vals == null ? "?" : string.Join(" ", vals.Take(12)) + (vals.Count > 12 ? " .." + vals.Count : "")));
		}

		static void AddAssets(string file, List<string> vals, string expr)
		{
			Log("asset", file, expr, vals);
			if (vals == null) return;
			foreach (var v in vals)
				if (prefixRe_.IsMatch(v) && Regex.IsMatch(v, "^[A-Za-z0-9_/.\\-]+$")) found_.Assets.Add((v, file));
		}

		/// <summary>The scope a term is evaluated in: its file, the helper parameters bound, the identifiers being resolved.</summary>
		class Ctx
		{
			public readonly string File;
			public readonly Dictionary<string, List<string>> Env;
			public readonly HashSet<string> Busy;
			public readonly int Depth;
			public Ctx(string file, Dictionary<string, List<string>> env = null, HashSet<string> busy = null, int depth = 0)
			{
				File = file;
				Env = env ?? new Dictionary<string, List<string>>();
				Busy = busy ?? new HashSet<string>();
				Depth = depth;
			}
			public Ctx In(string file, Dictionary<string, List<string>> env = null) => new Ctx(file, env, Busy, Depth + 1);
		}

		/// <summary>The values of a static string helper called with these argument expressions.</summary>
		static List<string> Call(string name, List<string> args, Ctx ctx)
		{
			if (ctx.Depth > 6) return null;
			List<string> result = null;
			foreach (var (file, pars, defs, returns) in helpers_[name]) {
				if (args.Count > pars.Length) continue;
				var env = new Dictionary<string, List<string>>();
				for (int i = 0; i < pars.Length; i++)
					env[pars[i]] = i < args.Count ? Concat(args[i], ctx) : defs[i] == null ? null : Concat(defs[i], ctx.In(file));
				foreach (var r in returns) {
					// a parameter whose argument gives no values stays unknown itself, but its members (core.Mesh) take theirs
					var v = Concat(r, ctx.In(file, env));
					if (v != null) (result ??= new List<string>()).AddRange(v);
				}
			}
			return result?.Distinct().ToList();
		}

		/// <summary>Concat that takes an expression it cannot read as one with no known values.</summary>
		static List<string> Safe(Func<List<string>> eval)
		{
			try { return eval(); } catch (ArgumentException) { return null; } catch (IndexOutOfRangeException) { return null; } catch (FormatException) { return null; }
		}

		/// <summary>A "+" expression: a concatenation when one of its terms is a string, else a sum.</summary>
		static List<string> Concat(string expr, Ctx ctx)
		{
			// c ? a : b, a ?? b: either side
			int q = Top(expr, '?');
			if (q > 0) {
				if (q + 1 < expr.Length && expr[q + 1] == '?') return Union(new[] { Concat(expr.Substring(0, q), ctx), Concat(expr.Substring(q + 2), ctx) });
				int c = Top(expr.Substring(q + 1), ':');
				if (c < 0) return null;
				var a = Concat(expr.Substring(q + 1, c), ctx);
				var b = Concat(expr.Substring(q + 2 + c), ctx);
				return a == null || b == null ? null : Union(new[] { a, b });
			}
			var parts = Split(expr, '+').Select(p => p.Trim()).ToList();
			if (parts.Count == 0 || parts.Any(p => p.Length == 0)) return null;
			if (parts.Count == 1) return Minus(parts[0], ctx);
			var terms = new List<List<string>>();
			foreach (var p in parts) {
				var v = Minus(p, ctx);
				if (v == null) return null;
				terms.Add(v);
			}
			bool text = parts.Any(p => p.StartsWith("\"") || p.StartsWith("@\"")) || terms.Any(v => v.Any(x => !long.TryParse(x, out _)));
			List<string> acc = new List<string> { text ? "" : "0" };
			foreach (var v in terms) {
				var next = new List<string>();
				foreach (var a in acc)
					foreach (var b in v) {
						if (text) next.Add(a + b);
						else if (long.TryParse(a, out var x) && long.TryParse(b, out var y)) next.Add((x + y).ToString());
						else return null;
						if (next.Count > MAX) return null;
					}
				acc = next.Distinct().ToList();
			}
			return acc;
		}

		/// <summary>A term, or a difference of numeric terms (a - b); x % n is 0 .. n - 1.</summary>
		static List<string> Minus(string t, Ctx ctx)
		{
			int mod = Top(t, '%');
			if (mod > 0) {
				var n = Concat(t.Substring(mod + 1), ctx);
				return n?.Count == 1 && int.TryParse(n[0], out var k) && k > 0 && k <= 100 ? Enumerable.Range(0, k).Select(x => x.ToString()).ToList() : null;
			}
			var cut = new List<int>();
			int depth = 0;
			for (int i = 0; i < t.Length; i++) {
				char c = t[i];
				if (c == '"' || c == '\'') { i = SkipString(t, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') depth--;
				else if (c == '-' && i > 0 && depth == 0 && Regex.IsMatch(t.Substring(0, i), "[\\w)\\]]\\s*$")) cut.Add(i);
			}
			if (cut.Count == 0) return Term(t, ctx, false);
			List<string> acc = null;
			int from = 0;
			foreach (var at in cut.Append(t.Length)) {
				var v = Term(t.Substring(from, at - from), ctx, false);
				if (v == null || v.Any(x => !long.TryParse(x, out _))) return null;
				acc = acc == null ? v : acc.SelectMany(a => v.Select(b => (long.Parse(a) - long.Parse(b)).ToString())).Distinct().ToList();
				from = at + 1;
			}
			return acc;
		}

		static List<string> Term(string t, Ctx ctx, bool intCast)
		{
			t = t.Trim();
			if (ctx.Depth > 6 || t.Length == 0) return null;
			var ts = Regex.Match(t, "^(.*?)\\s*\\.\\s*ToString\\s*\\(\\s*(?:\"(0+|D\\d)\")?\\s*\\)$");
			if (ts.Success && ts.Groups[1].Length > 0) {
				// n.ToString("00"): zero-padded
				var width = !ts.Groups[2].Success ? 0 : ts.Groups[2].Value[0] == 'D' ? ts.Groups[2].Value[1] - '0' : ts.Groups[2].Length;
				var v = Term(ts.Groups[1].Value, ctx, intCast);
				return v?.Select(x => width > 0 && long.TryParse(x, out var n) ? n.ToString(new string('0', width)) : x).ToList();
			}
			if (t[0] == '(') {
				int close = Close(t, 0);
				if (close < 0) return null;
				if (close == t.Length - 1) return Concat(t.Substring(1, close - 1), ctx);
				var cast = t.Substring(1, close - 1).Trim();
				if (close > 0 && Regex.IsMatch(cast, "^[\\w.]+$")) {
					bool toInt = Regex.IsMatch(cast, "^(int|long|short|byte|uint)$");
					var v = Term(t.Substring(close + 1), ctx, intCast || toInt);
					if (!toInt || v == null) return v;
					// an enum value met as its name (through a local) is its number here
					return v.Select(x => long.TryParse(x, out _) ? x : enums_.Values.Select(e => e.FirstOrDefault(p => p.Value == x)).FirstOrDefault(p => p.Value != null).Value == null ? x
						: enums_.Values.Select(e => e.FirstOrDefault(p => p.Value == x)).First(p => p.Value != null).Key.ToString()).Distinct().ToList();
				}
				return null;
			}
			if (t[0] == '"') {
				if (t.Length < 2 || t[t.Length - 1] != '"' || SkipString(t, 0) != t.Length - 1) return null;
				try { return new List<string> { Regex.Unescape(t.Substring(1, t.Length - 2)) }; } catch (ArgumentException) { return null; }
			}
			if (Regex.IsMatch(t, "^-?\\d+$")) return new List<string> { t };
			var fm = Regex.Match(t, "^string\\s*\\.\\s*Format\\s*\\(");
			if (fm.Success) {
				int open = fm.Length - 1, close = Close(t, open);
				var args = Split(t.Substring(open + 1, close - open - 1), ',');
				var fmt = Term(args[0], ctx, false);
				if (fmt == null) return null;
				var vals = new List<List<string>>();
				for (int i = 1; i < args.Count; i++) {
					var v = Term(args[i], ctx, false);
					if (v == null) return null;
					vals.Add(v);
				}
				var acc = fmt;
				for (int i = 0; i < vals.Count; i++) {
					acc = acc.SelectMany(a => vals[i].Select(b => a.Replace("{" + i + "}", b))).Distinct().ToList();
					if (acc.Count > MAX) return null;
				}
				return acc;
			}
			if (!Regex.IsMatch(t, "^[A-Za-z_][\\w.\\s]*(\\[|\\(|$)")) return null;
			return Chain(t, ctx, intCast);
		}

		/// <summary>An access chain a.b[..].c(..): its values by the last member.</summary>
		static List<string> Chain(string t, Ctx ctx, bool intCast)
		{
			if (ctx.Env.Count > 0) return ChainOf(t, ctx, intCast);
			var key = ctx.File + "\0" + t + "\0" + intCast + own_;
			if (memo_.TryGetValue(key, out var r)) return r;
			r = ChainOf(t, ctx, intCast);
			if (r != null || ctx.Depth == 0 && ctx.Busy.Count == 0) memo_[key] = r;	// an unknown met deeper may be the depth's
			return r;
		}

		static List<string> ChainOf(string t, Ctx ctx, bool intCast)
		{
			var segs = new List<(string id, bool call, List<string> args, int idx)>();
			int i = 0;
			while (i < t.Length) {
				var m = Regex.Match(t.Substring(i), "^\\s*\\.?\\s*([A-Za-z_]\\w*)\\s*");
				if (!m.Success) return null;
				i += m.Length;
				bool call = false;
				List<string> args = null;
				int idx = 0;
				while (i < t.Length && (t[i] == '(' || t[i] == '[')) {
					int close = Close(t, i);
					if (close < 0) return null;
					if (t[i] == '(') { call = true; args = Split(t.Substring(i + 1, close - i - 1), ','); } else idx++;
					i = close + 1;
					while (i < t.Length && char.IsWhiteSpace(t[i])) i++;
				}
				segs.Add((m.Groups[1].Value, call, args, idx));
				if (i < t.Length && t[i] != '.') return null;
			}
			if (segs.Count == 0) return null;
			var last = segs[segs.Count - 1];
			var k = last.id;
			if ((k == "Count" || k == "Length") && segs.Count >= 2 && !last.call && last.idx == 0) {
				// a collection's size: up to the number of values its elements can take
				var of = Chain(t.Substring(0, t.LastIndexOf('.')) + "[0]", ctx, intCast);
				return of == null ? null : Enumerable.Range(0, of.Count + 1).Select(x => x.ToString()).ToList();
			}
			if ((k == "Clamp") && last.call && last.args.Count == 3) {	// Mathf.Clamp(v, lo, hi): lo..hi
				var lo = Concat(last.args[1], ctx);
				var hi = Concat(last.args[2], ctx);
				if (lo?.Count == 1 && hi?.Count == 1 && int.TryParse(lo[0], out var a) && int.TryParse(hi[0], out var b) && b >= a && b - a < 100)
					return Enumerable.Range(a, b - a + 1).Select(x => x.ToString()).ToList();
				return null;
			}
			if (last.call) {
				if (helpers_.ContainsKey(k)) return Call(k, last.args, ctx);
				return Returns(k, segs.Count >= 2 ? segs[segs.Count - 2].id : null, ctx);
			}
			// OriginData.T[..].M, DataVoices.List[..][..].M: the column M of that table.
			for (int s = segs.Count - 2; s >= 0; s--) {
				if (segs[s].idx > 0 || (s + 1 < segs.Count - 1 && segs[s + 1].id == "List" && segs[s + 1].idx > 0)) {
					if (!records_.Contains(segs[s].id) && tableOf_.TryGetValue(segs[s].id, out var tb) && Column(tb, k, intCast) is List<string> col) return col;
				}
			}
			if (segs.Count == 1 && last.idx == 0 && ctx.Env.TryGetValue(k, out var bound)) return bound;
			if (last.idx > 0 && arrays_.TryGetValue(k, out var arr)) return Union(arr.Select(a => Concat(a.expr, ctx.In(a.file))));
			if (consts_.TryGetValue(k, out var cv) && last.idx == 0) return cv;
			if (intConsts_.TryGetValue(k, out var ic) && last.idx == 0 && !last.call) {
				var own = ic.Where(c => segs.Count == 1 ? c.file == ctx.File : classesOf_[c.file].Contains(segs[segs.Count - 2].id)).ToList();
				return Union((own.Count > 0 ? own : ic).Select(c => Concat(c.expr, ctx.In(c.file))));
			}
			if (segs.Count == 2 && enums_.TryGetValue(segs[0].id, out var en) && en.ContainsValue(k))	// COMMU_FACE.FACE01
				return new List<string> { intCast ? en.First(x => x.Value == k).Key.ToString() : k };
			// a record variable: the column k of its table
			if (segs.Count >= 2 && last.idx == 0) {
				var root = segs[0].id == "this" && segs.Count > 2 ? segs[1].id : segs[0].id;
				var code = code_[ctx.File];
				var typeKey = ctx.File + "\0" + root;
				if (!typeOf_.TryGetValue(typeKey, out var types))
					typeOf_[typeKey] = types = Regex.Matches(code, "\\b([\\w.]+)(?:\\[\\])?\\s+" + root + "\\s*[=;,)]").Select(d => d.Groups[1].Value).Where(records_.Contains).Distinct().ToList();
				foreach (var type in types)
					if (Column(tableOf_[type], k, intCast) is List<string> col) return col;
			}
			bool local = segs.Count == 1 || segs[0].id == "this" && segs.Count == 2;
			if (!local && keyOf_.TryGetValue(k, out var tabs)) return tabs.SelectMany(x => x.Ids).Distinct().ToList();
			if (last.idx > 0 && !local) return null;
			var key = "\u0001" + ctx.File + ":" + k;
			if (ctx.Busy.Contains(key)) return null;
			ctx.Busy.Add(key);
			try {
				var found = new List<List<string>>();
				if (local) {
					// a local, field or parameter of this file, else the tables it indexes here
					if (last.idx == 0) found.AddRange(Locals(k, ctx, intCast));
					if (found.Count == 0 && keyIn_.TryGetValue(ctx.File + "\0" + k, out var here)) found.Add(here.SelectMany(x => x.Ids).Distinct().ToList());
					if (last.idx > 0) return Union(found);
				}
				if (found.Count == 0) {
					var cols = tableOf_.Values.Distinct().Where(x => x.Cols.ContainsKey(k)).Select(x => Column(x, k, intCast)).ToList();
					found.AddRange(cols);
				}
				// a member of another object: the values its own class assigns to it
				if (found.All(f => f == null) && segs.Count > 1 && assigns_.TryGetValue(k, out var sites) && sites.Count <= 20)
					foreach (var (file, at) in sites)
						if (classesOf_[file].Count > 0 && (file != ctx.File || own_)) found.Add(Concat(Rhs(code_[file], at), ctx.In(file)));
				return Union(found);
			} finally {
				ctx.Busy.Remove(key);
			}
		}

		static List<string> Column(Table t, string member, bool intCast)
		{
			if (!t.Cols.TryGetValue(member, out var vals)) return null;
			if (!intCast && t.Enums.TryGetValue(member, out var en))
				return vals.Select(v => int.TryParse(v, out var x) && enums_[en].TryGetValue(x, out var n) ? n : v).Distinct().ToList();
			return vals.Distinct().ToList();
		}

		/// <summary>A local or field of the file: the values assigned to it, its foreach collection, its for loop range.</summary>
		static IEnumerable<List<string>> Locals(string k, Ctx ctx, bool intCast)
		{
			var code = code_[ctx.File];
			foreach (var at in Assigned(k, ctx.File)) {
				var e = Rhs(code, at);
				if (e.TrimStart().StartsWith("new ") || e.TrimStart().StartsWith("{")) continue;
				var v = Concat(e, ctx.In(ctx.File, ctx.Env));
				if (v != null) yield return v;
			}
			foreach (Match m in Regex.Matches(code, "foreach\\s*\\(\\s*[\\w.<>,\\[\\] ]+\\s+" + k + "\\s+in\\s+")) {
				var e = Extract(code, m.Index + m.Length).Trim();
				var km = Regex.Match(e, "^(?:OriginData\\.)?(\\w+)(?:\\.List)?\\.(?:Keys|GetKeys\\(\\))$");
				if (km.Success && tableOf_.TryGetValue(km.Groups[1].Value, out var tb)) { yield return tb.Ids.Distinct().ToList(); continue; }
				bool keys = Regex.IsMatch(e, "\\.\\s*Keys$");
				var name = KeyName(Regex.Replace(e, "\\.\\s*(Keys|Values)$", ""));
				if (name != null && (keys ? dictKeys_ : arrays_).TryGetValue(name, out var arr)) {
					var v = Union(arr.Select(a => Concat(a.expr, ctx.In(a.file))));
					if (v != null) yield return v;
				}
			}
			// a parameter: the arguments of the calls of its method
			if (params_.TryGetValue(k, out var ps)) {
				foreach (var (file, method, pos) in ps.Where(p => p.file == ctx.File)) {
					if (!calls_.TryGetValue(method, out var sites)) continue;
					bool unique = declaredIn_[method].Count == 1;
					foreach (var (cf, at) in sites) {
						var cc = code_[cf];
						// a call of this method: in its file, of a name no other file declares, or through its class or a
						// variable the calling file declares of its class (GirlsLipSync mLip; .. mLip.Load(mGirls))
						var before = cc.Substring(Math.Max(0, at - 60), Math.Min(60, at));
						var through = Regex.Match(before, "\\b(\\w+)\\s*\\.\\s*$").Groups[1].Value;
						if (cf == file || unique || classesOf_[file].Any(c => Regex.IsMatch(before, "\\b(new\\s+" + c + "|" + c + "\\s*\\.)\\s*$")
							|| through.Length > 0 && Regex.IsMatch(cc, "\\b" + c + "\\s+" + through + "\\b"))) {
							int open = cc.IndexOf('(', at), close = Close(cc, open);
							if (close < 0 || close + 1 < cc.Length && Regex.IsMatch(cc.Substring(close + 1, Math.Min(40, cc.Length - close - 1)), "^\\s*(\\{|:\\s*(base|this)\\b|where\\b)")) continue;	// the declaration
							var args = Split(cc.Substring(open + 1, close - open - 1), ',');
							// a named argument (listFrameFont: "..") by its name, wherever it stands
							var named = args.FirstOrDefault(x => Regex.IsMatch(x.Trim(), "^" + k + "\\s*:(?!:)"));
							if (named == null && (pos >= args.Count || Regex.IsMatch(args[pos].Trim(), "^\\w+\\s*:(?!:)"))) continue;
							var a = named != null ? named.Substring(named.IndexOf(':') + 1).Trim() : Regex.Replace(args[pos].Trim(), "^(ref|out)\\s+", "");
							var v = Concat(a, ctx.In(cf));
							if (v != null) yield return v;
						}
					}
				}
			}
			foreach (Match m in Regex.Matches(code, "for\\s*\\(\\s*(?:int|var)\\s+" + k + "\\s*=\\s*(\\d+)\\s*;\\s*" + k + "\\s*(<=?)\\s*([^;]+);")) {
				int from = int.Parse(m.Groups[1].Value);
				int to = Bound(m.Groups[3].Value.Trim(), ctx);
				if (to < 0) continue;
				if (m.Groups[2].Value == "<=") to++;
				yield return Enumerable.Range(from, Math.Max(0, Math.Min(to - from, 100))).Select(x => x.ToString()).ToList();
			}
		}

		/// <summary>A loop bound: a number, a const int, the length of a literal array, an enum's LENGTH/MAX.</summary>
		static readonly Dictionary<string, int> made_ = new Dictionary<string, int>();
		/// <summary>The largest size an array of this name is made with anywhere (name = new T[N]), or -1.</summary>
		static int Made(string name)
		{
			lock (made_) {
				if (made_.TryGetValue(name, out int n)) return n;
				var re = new Regex("\\b" + Regex.Escape(name) + "\\s*=\\s*new\\s+[\\w.<>]+\\s*\\[\\s*(\\d+)\\s*\\]");
				return made_[name] = code_.Values.SelectMany(c => re.Matches(c)).Select(x => int.Parse(x.Groups[1].Value)).DefaultIfEmpty(-1).Max();
			}
		}

		static int Bound(string b, Ctx ctx)
		{
			if (int.TryParse(b, out var n)) return n;
			var m = Regex.Match(b, "^(?:\\(int\\)\\s*)?([\\w.]+?)\\s*\\.\\s*(Length|Count)$");
			if (m.Success) {
				var name = m.Groups[1].Value.Substring(m.Groups[1].Value.LastIndexOf('.') + 1);
				// the elements of its literal array, or the size it is made with (Arms = new HoldArms[2]), the larger
				int made = Made(name);
				if (arrays_.TryGetValue(name, out var arr)) return Math.Max(made, arr.Count(a => a.file == ctx.File) is int c && c > 0 ? c : arr.Count);
				return made;
			}
			m = Regex.Match(b, "^\\(int\\)\\s*(\\w+)\\.(\\w+)$");
			if (m.Success && enums_.TryGetValue(m.Groups[1].Value, out var en)) {
				var e = en.FirstOrDefault(x => x.Value == m.Groups[2].Value);
				return e.Value != null ? e.Key : -1;
			}
			m = Regex.Match(code_[ctx.File], "\\bconst\\s+int\\s+" + Regex.Escape(b) + "\\s*=\\s*(\\d+)");
			return m.Success ? int.Parse(m.Groups[1].Value) : -1;
		}

		/// <summary>The values a string method of this name returns.</summary>
		static List<string> Returns(string name, string owner, Ctx ctx)
		{
			var found = new List<List<string>>();
			if (!bodies_.TryGetValue(name, out var bodies)) return null;
			// the method of the class named before it, else of this file, else the only one of that name
			var of = owner != null ? bodies.Where(b => classesOf_[b.file].Contains(owner)).ToList() : new List<(string file, int from, int to)>();
			if (of.Count == 0) of = bodies.Where(b => b.file == ctx.File).ToList();
			if (of.Count == 0 && bodies.Select(b => b.file).Distinct().Count() == 1) of = bodies;
			foreach (var (file, from, to) in of) {
				var body = code_[file].Substring(from, to - from);
				foreach (Match r in Regex.Matches(body, "\\breturn\\b"))
					found.Add(Concat(Rhs(body, r.Index + r.Length), ctx.In(file)));
			}
			return Union(found);
		}

		static List<string> Union(IEnumerable<List<string>> lists)
		{
			List<string> r = null;
			foreach (var l in lists) if (l != null) (r ??= new List<string>()).AddRange(l);
			return r?.Distinct().Take(MAX).ToList();
		}

		// ---- text helpers ----

		/// <summary>The last member name of an access chain (indexers and a final ToString() dropped), or null.</summary>
		static string KeyName(string e)
		{
			e = Regex.Replace(e.Trim(), "\\.\\s*ToString\\s*\\(\\s*\\)$", "");
			while (e.EndsWith("]")) {
				int depth = 0, i = e.Length - 1;
				for (; i >= 0; i--) { if (e[i] == ']') depth++; else if (e[i] == '[' && --depth == 0) break; }
				if (i < 0) return null;
				e = e.Substring(0, i).TrimEnd();
			}
			var m = Regex.Match(e, "([A-Za-z_]\\w*)$");
			return m.Success && Regex.IsMatch(e, "^[\\w.\\s\\[\\]()]*$") ? m.Groups[1].Value : null;
		}

		static void Add<T>(Dictionary<string, List<T>> d, string k, T v)
		{
			if (!d.TryGetValue(k, out var l)) d[k] = l = new List<T>();
			l.Add(v);
		}

		/// <summary>The index of the bracket closing the one at `open`, skipping strings, or -1.</summary>
		static int Close(string s, int open)
		{
			int depth = 0;
			for (int i = open; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { i = SkipString(s, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') { if (--depth == 0) return i; }
			}
			return -1;
		}

		static int SkipString(string s, int i)
		{
			char q = s[i];
			bool verbatim = i > 0 && s[i - 1] == '@';
			for (i++; i < s.Length; i++) {
				if (s[i] == '\\' && !verbatim) { i++; continue; }
				if (s[i] == q) { if (verbatim && i + 1 < s.Length && s[i + 1] == q) { i++; continue; } return i; }
			}
			return s.Length;
		}

		/// <summary>The index of `ch` outside brackets and strings (not of "?." or "?["), or -1.</summary>
		static int Top(string s, char ch)
		{
			int depth = 0;
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { i = SkipString(s, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') depth--;
				else if (c == ch && depth == 0 && !(ch == '?' && i + 1 < s.Length && (s[i + 1] == '.' || s[i + 1] == '['))) return i;
			}
			return -1;
		}

		/// <summary>The right side of an assignment at `from`: up to its ';' or the end of its bracket.</summary>
		static string Rhs(string s, int from)
		{
			int depth = 0;
			for (int i = from; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { i = SkipString(s, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') { if (depth-- == 0) return s.Substring(from, i - from); }
				else if (depth == 0 && (c == ';' || c == ',')) return s.Substring(from, i - from);
			}
			return s.Substring(from);
		}

		/// <summary>Splits at `sep` outside brackets and strings.</summary>
		static List<string> Split(string s, char sep)
		{
			var parts = new List<string>();
			int depth = 0, from = 0;
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { i = SkipString(s, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') depth--;
				else if (c == sep && depth == 0) {
					if (sep == '+' && (i + 1 < s.Length && s[i + 1] == '+' || i > 0 && s[i - 1] == '+')) continue;
					parts.Add(s.Substring(from, i - from));
					from = i + 1;
				}
			}
			parts.Add(s.Substring(from));
			if (parts.Count == 1 && parts[0].Trim().Length == 0) parts.Clear();
			return parts;
		}

		/// <summary>The expression starting at `from`: up to a ',', ';', '?', ':' or closing bracket at its own level.</summary>
		static string Extract(string s, int from)
		{
			int depth = 0;
			for (int i = from; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { i = SkipString(s, i); continue; }
				if (c == '(' || c == '[' || c == '{') depth++;
				else if (c == ')' || c == ']' || c == '}') { if (depth-- == 0) return s.Substring(from, i - from); }
				else if (depth == 0 && (c == ',' || c == ';' || c == '?' || c == ':' || c == '=' && i + 1 < s.Length && s[i + 1] == '=' || c == '!' && i + 1 < s.Length && s[i + 1] == '='
					|| c == '&' || c == '|' || c == '=' && i + 1 < s.Length && s[i + 1] == '>')) return s.Substring(from, i - from);
			}
			return s.Substring(from);
		}

		/// <summary>The code with its comments blanked (strings kept).</summary>
		static string StripComments(string s)
		{
			var b = new System.Text.StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '"' || c == '\'') { int e = SkipString(s, i); b.Append(s, i, Math.Min(e, s.Length - 1) - i + 1); i = e; continue; }
				if (c == '/' && i + 1 < s.Length && s[i + 1] == '/') { while (i < s.Length && s[i] != '\n') i++; b.Append('\n'); continue; }
				if (c == '/' && i + 1 < s.Length && s[i + 1] == '*') { int e = s.IndexOf("*/", i + 2); i = e < 0 ? s.Length : e + 1; b.Append(' '); continue; }
				b.Append(c);
			}
			return b.ToString();
		}
	}
}
