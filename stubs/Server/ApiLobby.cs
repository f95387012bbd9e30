// Stand-in for the game server: the star lobby's answers (lounge, girls and stamina, dismissal, cooking,
// girl power-up, rank-up and evolution). Each call changes the user's holdings as it asks: the girls it names are
// spent, raised or removed, and the cost it names (from the master records in src/Resources/Param) is taken. New ranks
// and forms come from the master records.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>The dish whose buff runs (cook/start_cook) and when it ends; null: none.</summary>
		public string CookId;
		public DateTime CookEnd;
	}

	static partial class Api
	{
		static partial void RegisterLobby()
		{
			handlers_["Connection_bind/lobby_all"] = (q, u) => Obj("timeover", u.Girls.Select(g => Obj("id", Int(g, "id"), "fatigue", Int(g, "fatigue"))).ToArray(),
				"girl_data", Pick(u.Girls, q), "get_cook", LobbyCook(u), "notice_check_apis", Notices(u));
			handlers_["cook/get_cook"] = (q, u) => LobbyCook(u);
			// A new user starts (for tests) with the foods food:ID=count of the setting GAME_SERVER_NEW_USER (beside the
			// other groups' keys).
			var create = handlers_["user/create"];
			handlers_["user/create"] = (q, u) => {
				var reply = (JsonData)create(q, u);
				var user = users_[reply["hash"].ToString()];
				foreach (var kv in (Environment.GetEnvironmentVariable("GAME_SERVER_NEW_USER") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries)) {
					var p = kv.Split('=');
					if (p[0].StartsWith("food:")) user.Foods[p[0].Substring(5)] = int.Parse(p[1]);
				}
				return reply;
			};

			// Stamina: an item (RECOVER) or its badge price (DataItem) rests the girl fully.
			handlers_["pilot/recovery"] = (q, u) => {
				var g = Girl(u, Int(q, "id"));
				g["fatigue"] = 100;
				if (Str(q, "use_item") == "1") {
					u.Items["RECOVER"] = (u.Items.TryGetValue("RECOVER", out int n) ? n : 0) - 1;
					return Obj("fatigue", 100, "item", Obj("type", "RECOVER", "quantity", u.Items["RECOVER"]));
				}
				int price = int.Parse(LobbyRow("DataItem", "RECOVER")[3]), free = Math.Min(price, u.Star);
				u.Star -= free;
				u.StarBuy -= price - free;
				return Obj("fatigue", 100, "star", Obj("distribute", u.Star, "buy", u.StarBuy));
			};

			// Dismissal: the girl leaves; the vote tickets stay as they are.
			handlers_["pilot/dismissal"] = (q, u) => {
				u.Girls.Remove(Girl(u, Int(q, "dismissal_pilot_id")));
				return Obj("point", u.VoteTicket);
			};

			// Cooking: every dish of the master is known; a dish spends its foods (DataCooking) and its buff runs
			// for its Duration (minutes). Auto cooking (rely 1) makes the first dish whose foods are held.
			handlers_["recipe/get_list"] = (q, u) => {
				var ids = Master("DataCooking").Select(r => r[0]).ToList();
				return Obj("recipe", string.Join(",", ids), "status", string.Join(",", ids.Select(i => 1)));
			};
			handlers_["cook/start_cook"] = (q, u) => {
				var row = Str(q, "rely") == "1" ? Master("DataCooking").FirstOrDefault(r => LobbyFoods(r).All(f => u.Foods.TryGetValue(f.id, out int n) && n >= f.n))
					: LobbyRow("DataCooking", Str(q, "cook_id"));
				var used = new List<JsonData>();
				foreach (var f in LobbyFoods(row)) {
					u.Foods[f.id] = Math.Max(0, (u.Foods.TryGetValue(f.id, out int n) ? n : 0) - f.n);
					used.Add(Obj("type", f.id, "quantity", u.Foods[f.id]));
				}
				u.CookId = row[0];
				u.CookEnd = DateTime.Now.AddMinutes(int.Parse(row[11]));
				var g = Girl(u, Int(q, "id"));
				return Obj("cook_id", row[0], "target_cook_id", row[0], "server_at", LobbyTime(DateTime.Now), "end_at", LobbyTime(u.CookEnd),
					"fatigue", Int(g, "fatigue"), "use_food", used.ToArray());
			};

			// Power-up: the sources leave; each adds its star class's growth (DataGirlsClass) to the target's bonus
			// stats, up to her Upper values (DataGirls).
			handlers_["pilot/strength"] = (q, u) => {
				var target = Girl(u, Int(q, "target_id"));
				var upper = LobbyRow("DataGirls", target["type"].ToString());
				foreach (int id in Ids(q, "source_ids")) {
					var src = Girl(u, id);
					if (src == null) continue;
					var cls = Master("DataGirlsClass")[int.Parse(LobbyRow("DataGirls", src["type"].ToString())[35])];
					for (int i = 0; i < 10; i++)
						target[LobbyStats[i]] = Math.Min(Int(target, LobbyStats[i]) + int.Parse(cls[3 + i]), int.Parse(upper[36 + i]));
					u.Girls.Remove(src);
				}
				var o = Obj("success", 1, "find", Int(target, "find"));
				foreach (var k in LobbyStats) o[k] = Int(target, k);
				return o;
			};

			// Rank-up: the rank's RankUpData (DataGirls: price, then three material and count pairs) is taken.
			handlers_["pilot/rankup"] = (q, u) => {
				var g = Girl(u, Int(q, "id"));
				var mats = LobbyCost(u, LobbyRow("DataGirls", g["type"].ToString()), 60 + 7 * (Int(g, "rank") - 1));
				g["rank"] = Int(g, "rank") + 1;
				return Obj("rank", g["rank"], "credit", u.Credit, "materials", mats);
			};

			// Evolution: the EvoData (DataGirls: price, three material and count pairs) is taken; the girl becomes
			// her EvolutionNext.
			handlers_["pilot/evolution"] = (q, u) => {
				var g = Girl(u, Int(q, "id"));
				var row = LobbyRow("DataGirls", g["type"].ToString());
				var mats = LobbyCost(u, row, 46);
				g["type"] = row[55];
				return Obj("evol_next", row[55], "credit", u.Credit, "materials", mats);
			};
		}

		/// <summary>The bonus stats as pilot/strength answers them, in DataGirls' order.</summary>
		static readonly string[] LobbyStats = { "physical", "energy", "gravity", "shoot", "melee", "defence", "search", "elect", "dext", "lucky" };

		/// <summary>The foods (id, count) a DataCooking record uses.</summary>
		static IEnumerable<(string id, int n)> LobbyFoods(string[] row) =>
			Enumerable.Range(0, 4).Select(i => (id: row[3 + 2 * i], n: int.Parse(row[4 + 2 * i]))).Where(f => f.id != "NONE");

		/// <summary>Takes a price and three material and count pairs from a master record at column at; the materials
		/// changed, as their records.</summary>
		static JsonData[] LobbyCost(User u, string[] row, int at)
		{
			u.Credit -= int.Parse(row[at]);
			var mats = new List<JsonData>();
			for (int i = 0; i < 3; i++) {
				string type = row[at + 1 + 2 * i];
				if (type == "NONE") continue;
				var m = u.Materials.FirstOrDefault(x => x["type"].ToString() == type);
				if (m == null) u.Materials.Add(m = Obj("id", u.NewId(), "type", type, "quantity", 0));
				m["quantity"] = Math.Max(0, (int)m["quantity"] - int.Parse(row[at + 2 + 2 * i]));
				mats.Add(m);
			}
			return mats.ToArray();
		}

		static string[] LobbyRow(string table, string id) => Master(table).FirstOrDefault(r => r[0] == id);

		/// <summary>The running dish as cook/get_cook answers it (enable 0: none, or its time is up).</summary>
		static JsonData LobbyCook(User u) => u.CookId == null || u.CookEnd <= DateTime.Now ? Obj("enable", 0)
			: Obj("enable", 1, "cook_id", u.CookId, "server_at", LobbyTime(DateTime.Now), "end_at", LobbyTime(u.CookEnd));

		static string LobbyTime(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");
	}
}
