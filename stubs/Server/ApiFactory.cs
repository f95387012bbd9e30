// Stand-in for the game server: the factory answers (repair dock, GG merge, GG rank-up, scrap, hangar,
// arms build, arms rank-up and version-up, armory, warehouse). Each call changes the user's holdings as it asks: the
// units it names are spent, raised or removed, and the cost it names (from the master records in
// src/Resources/Param) is taken. New levels, ranks and gains come from the master records.
// Server setting (environment): GAME_SERVER_REPAIR_SECONDS (how long a repair dock works on a GG, default 600).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>Repair docks in use, by dock number: the GG's id and when its repair ends.</summary>
		public readonly Dictionary<int, (int robot, DateTime end)> Docks = new Dictionary<int, (int, DateTime)>();
		/// <summary>The arms recipes unlocked (DataArms ids): armsrecipe/check_flag and user/login_all's arms_data.</summary>
		public readonly List<string> ArmsRecipes = new List<string> { "HGb_01", "MSMq_01", "PDa_01", "HGb_02" };
	}

	static partial class Api
	{
		/// <summary>How long a repair dock works on a GG (the stand-in's choice, GAME_SERVER_REPAIR_SECONDS; robot/repair_rapid
		/// ends it at once).</summary>
		static readonly TimeSpan FactoryRepairTime = TimeSpan.FromSeconds(
			int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_REPAIR_SECONDS"), out int s) ? s : 600);

		static partial void RegisterFactory()
		{
			handlers_["Connection_bind/factory_all"] = (q, u) => Obj("robot_data", FactoryPick(u.Robots, q, "robot_ids"),
				"arms_data", FactoryPick(u.Arms, q, "arms_ids"),
				"check_now_boost", Obj("exp_boost_num", 0, "server_at", FactoryNow(), "exp_boost", new JsonData[0]),
				"get_repair_state", FactoryRepairState(u),
				"notice_check_apis", Obj("notice_challenge", 0, "notice_event", 0, "notice_friend_request", 0, "notice_mail", 0,
					"notice_observe", 0, "notice_repair", u.Docks.Values.Any(d => d.end <= DateTime.Now) ? 1 : 0, "repair_complete", ""));
			// The unlocked recipes ride on user/login_all's arms_data (the title group's answer).
			if (handlers_.TryGetValue("user/login_all", out var loginAll))
				handlers_["user/login_all"] = (q, u) => {
					var reply = loginAll(q, u);
					if (reply is JsonData r && r.ContainsKey("arms_data")) r["arms_data"] = FactoryRecipes(u);
					return reply;
				};

			// Repair dock.
			handlers_["robot/get_repair_state"] = (q, u) => FactoryRepairState(u);
			handlers_["robot/repair"] = (q, u) => {
				var robot = FactoryUnit(u.Robots, FactoryInt(q, "id"));
				robot["repair_state"] = 1;
				var end = DateTime.Now + FactoryRepairTime;
				u.Docks[FactoryInt(q, "repair_no")] = ((int)robot["id"], end);
				return Obj("repair_at", FactoryTime(end), "server_at", FactoryNow());
			};
			handlers_["robot/repair_check"] = (q, u) =>
				Obj("repair_state", u.Docks.TryGetValue(FactoryInt(q, "repair_no"), out var d) && d.end <= DateTime.Now ? 2 : 1);
			handlers_["robot/repair_rapid"] = (q, u) => {
				int no = FactoryInt(q, "repair_no");
				if (u.Docks.TryGetValue(no, out var d)) u.Docks[no] = (d.robot, DateTime.Now);
				if (Str(q, "use_item") == "1") {
					u.Items["REPAIR"] = (u.Items.TryGetValue("REPAIR", out var n) ? n : 0) - 1;
					return Obj("item", Obj("type", "REPAIR", "quantity", u.Items["REPAIR"]));
				}
				// The badge price of the rapid repair is the one its dialog offered (DataItem REPAIR).
				int price = int.Parse(FactoryRow("DataItem", "REPAIR")[3]);
				int fromStar = Math.Min(price, u.Star);
				u.Star -= fromStar;
				u.StarBuy -= price - fromStar;
				return Obj("star", Obj("distribute", u.Star, "buy", u.StarBuy));
			};
			handlers_["robot/repair_complete"] = (q, u) => {
				int no = FactoryInt(q, "repair_no");
				if (u.Docks.TryGetValue(no, out var d)) {
					// Full HP: the master's top HP (the client holds a GG's HP at its level's maximum).
					var robot = FactoryUnit(u.Robots, d.robot);
					robot["hp"] = int.Parse(FactoryRow("DataRobots", robot["type"].ToString())[17]);
					robot["repair_state"] = 0;
					u.Docks.Remove(no);
				}
				return NONE;
			};

			// GG merge: the sources are removed; the target gains each source's merge EXP (DataRobots MergeExp times
			// its level, as the client's GameCalc.RobotMergeExp shows it) and takes the level DataExpRobo gives, up to
			// its rank's cap (DataRobotsLevelCap).
			handlers_["robot/strength"] = (q, u) => {
				var target = FactoryUnit(u.Robots, FactoryInt(q, "target_id"));
				foreach (int id in FactoryIds(q, "source_ids")) {
					var src = FactoryUnit(u.Robots, id);
					if (src == null) continue;
					target["exp"] = (int)target["exp"] + int.Parse(FactoryRow("DataRobots", src["type"].ToString())[13]) * (int)src["lv"];
					u.Robots.Remove(src);
				}
				var caps = Master("DataRobotsLevelCap");
				var cap = caps.FirstOrDefault(r => int.Parse(r[0]) == (int)target["rank"]) ?? caps.Last();
				int lv = Master("DataExpRobo").Count(r => int.Parse(r[0]) <= (int)target["exp"]);
				target["lv"] = Math.Max(1, Math.Min(lv, int.Parse(cap[1])));
				return Obj("exp", target["exp"], "lv", target["lv"], "success", 0, "hp", target["hp"],
					"skill_lv1", target["skill_lv1"], "skill_lv2", target["skill_lv2"], "skill_lv3", target["skill_lv3"]);
			};

			// GG rank-up: the rank's RankUpData (DataRobots: price, then three material and count pairs) is taken.
			handlers_["robot/rankup"] = (q, u) => {
				var robot = FactoryUnit(u.Robots, FactoryInt(q, "id"));
				var row = FactoryRow("DataRobots", robot["type"].ToString());
				int at = 33 + 7 * ((int)robot["rank"] - 1);
				u.Credit -= int.Parse(row[at]);
				var mats = new List<JsonData>();
				for (int i = 0; i < 3; i++)
					if (row[at + 1 + 2 * i] != "NONE") mats.Add(FactoryAddMaterial(u, row[at + 1 + 2 * i], -int.Parse(row[at + 2 + 2 * i])));
				robot["rank"] = (int)robot["rank"] + 1;
				return Obj("rank", robot["rank"], "credit", u.Credit, "materials", mats.ToArray());
			};

			// Scrap: the units are removed; the user gains the master's scrap resources (ReCost G R N P, a fifth of
			// each as the client's GameCalc shows them) and its ReMaterial.
			handlers_["robot/scrap_batch"] = (q, u) => FactoryScrap(u, FactoryIds(q, "ids").Select(id => FactoryUnit(u.Robots, id)).Where(x => x != null)
				.Select(x => { u.Robots.Remove(x); var r = FactoryRow("DataRobots", x["type"].ToString()); return (r, 7, 11, 1); }));
			handlers_["arms/scrap_batch"] = (q, u) => FactoryScrap(u, FactoryIds(q, "ids").Select(id => FactoryUnit(u.Arms, id)).Where(x => x != null)
				.Select(x => { u.Arms.Remove(x); var r = FactoryRow("DataArms", x["type"].ToString()); return (r, 42, 59, 1); }));
			handlers_["material/scrap_batch"] = (q, u) => {
				var types = Str(q, "types").Split(',');
				var counts = FactoryIds(q, "quantitys");
				var spent = new List<JsonData>();
				var parts = new List<(string[], int, int, int)>();
				for (int i = 0; i < types.Length && i < counts.Length; i++) {
					spent.Add(FactoryAddMaterial(u, types[i], -counts[i]));
					parts.Add((FactoryRow("DataArmsMaterial", types[i]), 3, -1, counts[i]));
				}
				return FactoryScrap(u, parts, spent);
			};

			// Arms: build from a recipe, rank up to the target recipe, version up; the recipe's credit and
			// materials (DataArmsRecipe) are taken.
			handlers_["armsrecipe/get_list"] = (q, u) => FactoryRecipes(u);
			handlers_["armsrecipe/check_flag"] = (q, u) => Obj("recipe", string.Join(",", u.ArmsRecipes));
			handlers_["arms/build"] = (q, u) => {
				string type = Str(q, "type");
				var arms = Obj("id", u.NewId(), "type", type, "arms_version", 1);
				u.Arms.Add(arms);
				return FactoryArmsCost(u, arms, FactoryRow("DataArms", type)[30]);
			};
			handlers_["arms/rankup"] = (q, u) => {
				var arms = FactoryUnit(u.Arms, FactoryInt(q, "id"));
				string recipe = FactoryRow("DataArms", arms["type"].ToString())[31];
				arms["type"] = Str(q, "type");
				arms["arms_version"] = 1;
				return FactoryArmsCost(u, arms, recipe);
			};
			handlers_["arms/version_up"] = (q, u) => {
				var arms = FactoryUnit(u.Arms, FactoryInt(q, "id"));
				string recipe = FactoryRow("DataArms", arms["type"].ToString())[33 + (int)arms["arms_version"] - 1];
				arms["arms_version"] = (int)arms["arms_version"] + 1;
				return FactoryArmsCost(u, arms, recipe);
			};
		}

		static JsonData FactoryRecipes(User u) => Obj("recipe", string.Join(",", u.ArmsRecipes), "status", string.Join(",", u.ArmsRecipes.Select(r => 1)));

		/// <summary>The occupied docks as robot/get_repair_state answers them: state 1 while repairing, 2 once done.</summary>
		static JsonData[] FactoryRepairState(User u) => u.Docks.Select(d => {
			var robot = FactoryUnit(u.Robots, d.Value.robot);
			return Obj("repair_no", d.Key, "repair_state", d.Value.end <= DateTime.Now ? 2 : 1, "id", d.Value.robot,
				"type", robot == null ? "" : robot["type"].ToString(), "server_at", FactoryNow(), "repair_at", FactoryTime(d.Value.end));
		}).ToArray();

		/// <summary>Takes a recipe's credit and materials; the reply arms/build, rankup and version_up give.</summary>
		static JsonData FactoryArmsCost(User u, JsonData arms, string recipe)
		{
			var row = FactoryRow("DataArmsRecipe", recipe);
			var mats = new List<JsonData>();
			if (row != null) {
				u.Credit -= int.Parse(row[1]);
				for (int i = 2; i + 1 < row.Length; i += 2)
					if (row[i] != "NONE" && row[i].Length > 0) mats.Add(FactoryAddMaterial(u, row[i], -int.Parse(row[i + 1])));
			}
			return Obj("arms", arms, "credit", u.Credit, "materials", mats.ToArray());
		}

		/// <summary>Adds what scrapping gives: for each (master row, column of its ReCost G R N P, column of its
		/// ReMaterial and count or -1, count) a fifth of the costs times the count, and the material. The reply holds the
		/// new resource totals, the amounts added and the materials changed (with those spent).</summary>
		static JsonData FactoryScrap(User u, IEnumerable<(string[] row, int cost, int mat, int count)> parts, List<JsonData> spent = null)
		{
			string[] names = { "gravity", "raremetal", "nanomachine", "photon" };	// the file order of ReCost
			var add = names.ToDictionary(n => n, n => 0);
			var mats = (spent ?? new List<JsonData>()).ToDictionary(m => m["type"].ToString());
			foreach (var p in parts.ToList()) {
				if (p.row == null) continue;
				for (int i = 0; i < 4; i++) add[names[i]] += int.Parse(p.row[p.cost + i]) * p.count / 5;
				if (p.mat >= 0 && p.row[p.mat] != "NONE") mats[p.row[p.mat]] = FactoryAddMaterial(u, p.row[p.mat], int.Parse(p.row[p.mat + 1]));
			}
			var reply = Obj("materials", mats.Values.ToArray());
			foreach (var n in names) {
				u.Resources[n] += add[n];
				reply[n] = u.Resources[n];
				reply["add_" + n] = add[n];
			}
			return reply;
		}

		/// <summary>Changes the user's count of a material by n (a new record for one not held); returns its record.</summary>
		static JsonData FactoryAddMaterial(User u, string type, int n)
		{
			var m = u.Materials.FirstOrDefault(x => x["type"].ToString() == type);
			if (m == null) {
				m = Obj("id", u.NewId(), "type", type, "quantity", 0);
				u.Materials.Add(m);
			}
			m["quantity"] = Math.Max(0, (int)m["quantity"] + n);
			return m;
		}

		static JsonData FactoryUnit(List<JsonData> list, int id) => list.FirstOrDefault(x => (int)x["id"] == id);

		static JsonData[] FactoryPick(List<JsonData> list, JsonData q, string key)
		{
			var ids = FactoryIds(q, key);
			return list.Where(x => ids.Contains((int)x["id"])).ToArray();
		}

		static int FactoryInt(JsonData q, string key) => int.TryParse(Str(q, key), out int n) ? n : -1;

		/// <summary>A comma-separated id list ("12,7,-1"); negative ids are left out.</summary>
		static int[] FactoryIds(JsonData q, string key) =>
			Str(q, key).Split(',').Select(s => int.TryParse(s, out int n) ? n : -1).Where(n => n >= 0).ToArray();

		static string FactoryTime(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

		static string FactoryNow() => FactoryTime(DateTime.Now);

		static string[] FactoryRow(string table, string id) => Master(table).FirstOrDefault(r => r[0] == id);
	}
}
