// Stand-in for the game server: the strategy map's, the battle's and the results' answers (MissionMap,
// BattleRoom/NormalBattle, BattleResult), and what the CDN stand-in packs for the models they load. The server decides
// no battle: a battle's result is what the program reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
	static partial class Assets
	{
		/// <summary>The battle's field models that the mission layouts name (src/DataBattleMap.cs Field: gimmick, background,
		/// battle object; src/NormalSpaceMap.cs Load): Model/BObject/, Model/BaseBattle/, Model/BAObject/ and the name.
		/// The voice lines of the girls' voice tables (the run-time builder stops at 400 values).
		/// A girl's voice id (GirlItem.VGID: her own id or her evolution base's) names her cut-in atlases (src/EventCutin.cs,
		/// src/CinemaCutin.cs).</summary>
		static partial void BattleNames(ISet<string> names, string paramDir)
		{
			if (!Directory.Exists(paramDir)) return;
			foreach (var line in File.ReadAllLines(Path.Combine(paramDir, "DataGirls.tsv")).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@')) {
				names.Add("Atlas/GirlsComBL/" + line.Split('\t')[0]);
				names.Add("Atlas/GirlsCutInLink/" + line.Split('\t')[0]);
			}
			// Each girl's voice lines (OriginData.GetVoicePath(v.Voice, gid), src/SoundUtil.cs): her voice table's Voice column.
			foreach (var file in Directory.GetFiles(paramDir, "DataV_*.tsv"))
				foreach (var line in File.ReadAllLines(file).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@'))
					names.Add("Voice/" + Path.GetFileNameWithoutExtension(file).Substring(6) + "/" + line.Split('\t')[2]);
			// The battle cuts of the arms src/BattleCinema.cs falls back to when an arms has none of its own (Get*Cut).
			foreach (var cut in new[] { "HGb_01_Atk", "HGb_01_AtkS", "HGb_01_Hit", "HGb_01_Avoid", "HGb_01_HitS", "SH_001_Set", "PDa_01_Set", "MSMq_01_Swerve" })
				names.Add("Model/Camera/" + cut);
			foreach (var file in Directory.GetFiles(paramDir, "map*.tsv")) {
				var lines = File.ReadAllLines(file);
				int at = Array.FindIndex(lines, l => l.StartsWith("@ s s s s"));
				for (int i = at + 1; at >= 0 && i < lines.Length && lines[i].Length > 0 && lines[i][0] != '#' && lines[i][0] != '@'; i++) {
					var f = lines[i].Split('\t');
					names.Add("Model/BObject/" + f[0]);
					names.Add("Model/BaseBattle/" + f[1]);
					names.Add("Model/BAObject/" + f[2]);
				}
			}
		}

		/// <summary>The models of the mission map and the battle: the camera cuts (src/CinemaPlayer.cs) are cutscenes; the
		/// map's route lines (src/MissionMap.cs CreateLine) are line renderers;
		/// the common environment lights the models (ModelEnvironment); an attack motion fires its shot; the missile head has its smoke.
		/// Asked after Assets.Content's own cases.</summary>
		static partial void BattleContent(string asset, ref string content)
		{
			if (asset.StartsWith("Model/Camera/")) content = ". CinemaDirector.Cutscene";
			else if (asset == "Model/FieldObject/MissionMapLine") content = ". LineRenderer";
			else if (asset == "Model/Env/CommonEnv") content = ". ModelEnvironment";
			else if (asset == "Model/Effect/MissileHead01") content = "smoke01 ParticleSystem";	// src/Bullet_Missile.cs: its smoke trail
			else if (asset.StartsWith("Model/Effect/ItemBox")) content = ". Animator";	// src/ItemBox.cs: a drop's box plays out
			else if (asset.StartsWith("Motion/Robot/")) content = "ATTACK_* Shoot@0.3";	// an attack motion fires its shot (ModelController.Shoot)
		}
	}

	static partial class Api
	{
		static partial void RegisterBattle()
		{
			// Battle, results
			handlers_["battle/start"] = BattleStart;
			handlers_["battle/result"] = BattleResult;
			handlers_["battle/time_extension"] = TimeExtension;
			// The battle shop
			handlers_["shop/get_battle_shop_list"] = (q, u) => new[] { ResourcePack() };
			var buy = handlers_.TryGetValue("shop/buy", out var b) ? b : null;	// the shop's (ApiGacha.cs registers before)
			handlers_["shop/buy"] = (q, u) => Str(q, "type") == RESOURCE_PACK ? BuyResourcePack(q, u) : buy(q, u);
		}

		// ---- Battle, results ----

		static object BattleStart(JsonData q, User u)
		{
			if (u.Stg != null) u.Stg["state"] = Str(q, "state");
			// The point's drop (layout drop_id "<reward type>:<id>") falls to the first enemy; the others drop nothing.
			var p = MapPoint(Str(q, "map_no"), Str(q, "map_point"));
			var drops = new List<JsonData>();
			for (int i = 0; i < 12; i++) drops.Add(Obj("type", "NONE", "reward", "NONE", "rare", 0));
			if (p != null && p.Value.drop.Contains(':')) {
				var d = p.Value.drop.Split(':');
				drops[0] = Obj("type", d[0], "reward", d[1], "rare", 1);
			}
			u.BattleLottery = Arr(drops);
			return Obj("enemy_drop", u.BattleLottery, "server_at", Now());
		}

		/// <summary>The level an experience total reaches in a table of per-level thresholds (Param/DataExp*.tsv).</summary>
		static int LevelOf(string table, int exp, int lv)
		{
			var file = Path.Combine(Program.SrcDir, "Resources", "Param", table + ".tsv");
			if (!File.Exists(file)) return lv;
			var steps = File.ReadAllLines(file).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@').Select(int.Parse).ToList();
			int reached = steps.Count(s => exp >= s);
			return Math.Max(lv, reached);
		}

		static object BattleResult(JsonData q, User u)
		{
			if (u.Stg != null) {
				u.Stg["state"] = Str(q, "state");
				u.Stg["sp_gauge"] = Str(q, "sp_gauge");
				u.Stg["withdraw"] = Str(q, "withdraw") == "1" || Str(q, "withdraw") == "true" ? 1 : 0;
			}
			var p = MapPoint(Str(q, "map_no"), Str(q, "map_point"));
			int rank = Int(q, "score");
			// A battle the program reports as won (rank S..C) earns the point's EXP and credit.
			bool won = rank >= 0 && rank <= 3 && p != null;	// RESULT: S = 0 .. C = 3
			// A boss point (BOSS, BIGBOSS) won with rank A or better is the map's clear as the client counts it (NormalBattle),
			// kept in the running sortie for sortie/result.
			if (u.Stg != null && won && (p.Value.type == 5 || p.Value.type == 6) && rank <= 1) u.Stg["clear_rank"] = rank;
			int exp = won ? p.Value.exp : 0, credit = won ? p.Value.credit : 0;
			int lv = u.Lv;
			u.Exp += exp;
			u.Lv = LevelOf("DataExpPlayer", u.Exp, u.Lv);
			u.Credit += credit;

			// The robots' HP and the girls' fatigue as the program reports them.
			var robotIds = Ints(q, "robot_ids", 6);
			var hps = Ints(q, "robot_hps", 6);
			for (int i = 0; i < 6; i++) if (u.Robot(robotIds[i]) is JsonData r) r["hp"] = hps[i];
			var fatigueIds = Str(q, "fatigue_pilot_ids").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
			var fatigues = Ints(q, "fatigues", fatigueIds.Length);
			var fatigueOut = new List<JsonData>();
			for (int i = 0; i < fatigueIds.Length; i++) {
				if (!(u.Girl(fatigueIds[i]) is JsonData g)) continue;
				g["fatigue"] = Math.Max(0, Int(g, "fatigue") - fatigues[i]);
				fatigueOut.Add(Obj("id", fatigueIds[i], "fatigue", Int(g, "fatigue")));
			}
			var pilots = new List<JsonData>();
			foreach (var s in Str(q, "pilot_ids").Split(',', StringSplitOptions.RemoveEmptyEntries)) {
				if (!(u.Girl(int.Parse(s)) is JsonData g)) continue;
				g["exp"] = Int(g, "exp") + exp;
				g["lv"] = LevelOf("DataExpStar", Int(g, "exp"), Math.Max(1, Int(g, "lv")));
				pilots.Add(Obj("id", Int(g, "id"), "lv", Int(g, "lv"), "exp", Int(g, "exp")));
			}

			// Drops of the enemies the program reports destroyed.
			var robotNew = new List<JsonData>();
			var otherNew = new List<JsonData>();
			var girlNew = new List<JsonData>();
			var enemy = Str(q, "enemy").Split(',');
			if (won && u.BattleLottery != null) {
				for (int i = 0; i < u.BattleLottery.Count && i / 2 < enemy.Length; i++) {
					var d = u.BattleLottery[i];
					if (enemy[i / 2] == "NONE" || enemy[i / 2] == "") continue;
					string type = d["type"].ToString(), id = d["reward"].ToString();
					if (type == "REWARD_GGEAR") {
						var r = Obj("id", u.NewId(), "type", id, "lv", 1, "exp", 0, "rank", 1, "hp", 1000, "repair_state", 0, "rare", 1, "drop_bonus", 0);
						u.Robots.Add(r);
						robotNew.Add(r);
					} else if (type == "REWARD_GIRL") {
						var g = Obj("id", u.NewId(), "type", id, "lv", 1, "exp", 0, "fatigue", 100, "dead", 0, "rank", 1, "find", 0);
						u.Girls.Add(g);
						girlNew.Add(g);
					} else if (type == "REWARD_MATERIAL") {
						var m = Obj("id", u.NewId(), "type", id);
						u.Materials.Add(m);
						otherNew.Add(Obj("reward_type", type, "reward", m));
					}
				}
			}
			u.BattleLottery = null;

			JsonData planet = null;
			if (u.Planet != null) planet = Obj("fatigue", Int(u.Planet["pilot"], "fatigue"), "hp", Int(q, "planet_robot_hp"));
			return Obj("lv", u.Lv, "exp", u.Exp, "credit", u.Credit, "friend_holder_max", u.HolderMax["friend_holder_max"],
				"pilot", pilots.ToArray(), "robot_new", robotNew.ToArray(), "other_new", otherNew.ToArray(),
				"fatigues", fatigueOut.ToArray(), "planet", planet, "user_rankup", u.Lv > lv ? 1 : 0,
				"pilot_new", girlNew.Count > 0 ? ToJson(girlNew.ToArray()) : null);
		}

		/// <summary>What a time extension costs in star badges: the price of the product shop/get_dialog_item offers for the
		/// EXTENSION item (ApiGacha.cs SP_EXTENSION).</summary>
		const int EXTENSION_PRICE = 5;

		static object TimeExtension(JsonData q, User u)
		{
			u.BattleExt = Str(q, "battle_ext_data");
			if (Str(q, "use_item") == "1") {
				u.Items.TryGetValue("EXTENSION", out int n);
				u.Items["EXTENSION"] = Math.Max(0, n - 1);
			} else {
				int free = Math.Min(u.Star, EXTENSION_PRICE);
				u.Star -= free;
				u.StarBuy -= EXTENSION_PRICE - free;
			}
			return Obj("item", Obj("type", "EXTENSION", "quantity", u.Items.TryGetValue("EXTENSION", out int c) ? c : 0),
				"star", Obj("distribute", u.Star, "buy", u.StarBuy));
		}

		// ---- The battle shop a short march cost offers (MissionMap State_CostNg) ----

		/// <summary>The resource pack: star badges for resources of each kind.</summary>
		const string RESOURCE_PACK = "SP_RESOURCE_PACK";
		const int RESOURCE_PACK_PRICE = 10, RESOURCE_PACK_AMOUNT = 1000;

		static JsonData ResourcePack() => Obj("id", RESOURCE_PACK, "name", "Resource Pack", "pay_type", 0, "pay_id", "",
			"pay_price", RESOURCE_PACK_PRICE, "count_limit", 0, "count_rem", 0, "time_limit", "", "text", "Resource Pack",
			"icon", "Atlas/ItemIcon/GRAVITON", "disp_count", RESOURCE_PACK_AMOUNT, "receive_num", 4,	// the four resources' item records (Param/DataItem)
			"receive", new[] { "GRAVITON", "PHOTON", "RAREMETAL", "NANOMACHINE" }.Select(id => Obj("type", 7, "id", id, "num", RESOURCE_PACK_AMOUNT)).ToArray());

		/// <summary>shop/buy of the resource pack (other products go to the shop's own handler).</summary>
		static object BuyResourcePack(JsonData q, User u)
		{
			int free = Math.Min(u.Star, RESOURCE_PACK_PRICE);
			u.Star -= free;
			u.StarBuy -= RESOURCE_PACK_PRICE - free;
			foreach (var k in ResourceNames) u.Resources[k] += RESOURCE_PACK_AMOUNT;
			return Obj("pay_type", 0, "use", Obj("distribute", u.Star, "buy", u.StarBuy), "receive_num", 1,
				"receive", new[] { Obj("type", 7, "id", "RESOURCE", "get", ResourceJson(u), "add_amount", RESOURCE_PACK_AMOUNT) }, "count_rem", 0);
		}
	}
}
