// Stand-in for the game server: the modes' answers (the VR arena lobby, its battles, the events and their
// girl selection; Cosmic Draft calls none). The server keeps each user's arena standing (RP, total RP, battle log, the
// total-RP rewards taken), battle points and event entry in memory and changes them as each call asks. It decides no
// battle: arena/battle_end moves RP by the grade the program reports, by the table below. Every user is in the arena;
// the opponents are the other users (a second user made through user/create). It also names the arena battle's models for
// the CDN stand-in (Assets.ModesNames).
// Server settings (environment): GAME_SERVER_ARENA_BP (a new user's battle points, default 5, the full count).
// The event the server runs is the DataEVList record EV101 (the event of the gacha group's box) while its Enable is 1;
// the home group's event list (Event_list/get_event_list) lists its banner while that list is not empty, and the sortie
// group's open areas (release_area, mission/area) hold its areas (EventAreas).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>Arena standing: rating points and the total of those won.</summary>
		public int Rp = 1000, TotalRp;
		/// <summary>The arena battle log, newest first: when, the other user's name, pattern (0/1 win attacking/defending,
		/// 2/3 lose attacking/defending), RP change.</summary>
		public readonly List<(DateTime at, string name, int ptn, int rp)> ArenaLog = new List<(DateTime, string, int, int)>();
		/// <summary>Total-RP reward ids taken; users this user has beaten.</summary>
		public readonly HashSet<int> ArenaRewardsTaken = new HashSet<int>();
		public readonly HashSet<string> ArenaBeaten = new HashSet<string>();
		/// <summary>The opponent of the arena battle under way (arena/battle_start), or null.</summary>
		public User ArenaEnemy;
		/// <summary>Battle points, and when the next one comes while under the full count.</summary>
		public int BattlePoint = int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_ARENA_BP"), out var bp) ? bp : 5;
		public DateTime BattlePointAt = DateTime.Now.AddMinutes(60);
		/// <summary>The event entry: joined, the girl chosen, the difficulty (1-based).</summary>
		public bool EventJoin;
		public string EventGirl = "NONE";
		public int EventDifficulty = 1;
	}

	static partial class Assets
	{
		/// <summary>The arena battle's models: the battle object src/VRBattleMain.cs names ("NORMAL"), and the star weapons'
		/// cuts (src/BattleCinema.cs: OriginData.SpArmsCinemaToPath of a girl's SpArmsCinema, DataArmsStarWeapon).</summary>
		static partial void ModesNames(ISet<string> names, string paramDir)
		{
			names.Add("Model/BObject/NORMAL");
			var f = System.IO.Path.Combine(paramDir, "DataArmsStarWeapon.tsv");
			if (System.IO.File.Exists(f))
				foreach (var l in System.IO.File.ReadAllLines(f).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@'))
					names.Add("Model/Camera/" + l.Split('\t')[8]);
		}
	}

	static partial class Api
	{
		static partial void RegisterModes() => Modes.Register();

		/// <summary>The modes' answers, kept apart from the other groups' helpers.</summary>
		static class Modes
		{
			const int ARENA_ID = 1, BP_MAX = 5, BP_MINUTES = 60, EVENT_MINUTES = 4320;
			// RP a grade moves (S, A, B, C, D, E: Battle.ResultEval); the opponent moves the other way. S and A win.
			static readonly int[] rpByGrade_ = { 30, 20, -10, -15, -20, -30 };
			// Total-RP rewards: id, total RP needed, reward (REWORD type, id, count); ranking rewards: id, top rank, reward.
			static readonly (int id, int point, int type, string item, int num)[] totalRewards_ = {
				(1, 0, 2, "VRBADGE", 5), (2, 50, 5, "STARBADGE", 5), (3, 200, 7, "NONE", 1000),
			};
			static readonly (int id, int top, int type, string item, int num)[] rankRewards_ = {
				(1, 1, 5, "STARBADGE", 50), (2, 10, 5, "STARBADGE", 20), (3, 100, 2, "VRBADGE", 10),
			};
			// The event: its DataEVList record, the girls it offers in SelectGirls and its difficulties.
			const string EVENT = "EV101", EVENT_GIRLS = "SIRIUS,VEGA,TERRA";
			const int EVENT_DIFFICULTIES = 2;

			internal static void Register()
			{
				handlers_["arena/get_arena_common_data"] = (q, u) => CommonData(u);
				handlers_["arena/battle_start"] = BattleStart;
				handlers_["arena/battle_end"] = BattleEnd;
				handlers_["arena/battle_interrupt"] = (q, u) => { u.ArenaEnemy = null; return NONE; };
				handlers_["arena/complete_total_rp_reward"] = Claim;
				handlers_["arena/check_total_rp_reward"] = (q, u) => new JsonData(totalRewards_.Any(r => Flag(u, r.id, r.point) == 1));
				handlers_["battle_point/timeover"] = (q, u) => BpJson(u);
				handlers_["battle_point/recover_one"] = (q, u) => Recover(u, q, "BP_RECOVER", () => u.BattlePoint++);
				handlers_["battle_point/recover_all"] = (q, u) => Recover(u, q, "BP_RECOVER_FULL", () => u.BattlePoint = Math.Max(u.BattlePoint, BP_MAX));

				handlers_["System_event/check_now_event"] = (q, u) => {
					var ev = Event();
					return ev == null ? Obj("success", 0) : Obj("success", 1, "event_prefix", ev[0], "girls", EVENT_GIRLS, "item_id", ev[15],
						"big_banner", ev[5], "mini_banner", ev[4], "text", ev[16], "difficulty_max", EVENT_DIFFICULTIES);
				};
				handlers_["System_event/check_entry"] = (q, u) => Event() == null || Str(q, "event_prefix") != EVENT ? Obj("success", 0)
					: Obj("success", u.EventJoin ? 1 : 0, "time", EVENT_MINUTES.ToString(), "event_prefix", EVENT, "difficulty", u.EventDifficulty);
				handlers_["System_event/entry"] = (q, u) => {
					u.EventJoin = true;
					u.EventGirl = Str(q, "girl_id");
					return Obj("success", 1);
				};
				handlers_["System_event/change_difficulty"] = (q, u) => {
					u.EventDifficulty = Math.Clamp(Int(q, "difficulty"), 1, EVENT_DIFFICULTIES);
					return NONE;
				};
				// The home group's event list: this event's banner (type 0, SYSTEM) first, then its events, while it lists any.
				if (handlers_.TryGetValue("Event_list/get_event_list", out var list))
					handlers_["Event_list/get_event_list"] = (q, u) => {
						var reply = (JsonData)list(q, u);
						var ev = Event();
						if (ev != null && (int)reply["event_num"] > 0) {
							var events = new List<JsonData> { Obj("type", 0, "id", ev[0], "banner", ev[4], "time", EVENT_MINUTES) };
							for (int i = 0; i < reply["events"].Count; i++) events.Add(reply["events"][i]);
							reply["events"] = ToJson(events.ToArray());
							reply["event_num"] = events.Count;
						}
						return reply;
					};
			}

			/// <summary>The event's DataEVList record while it is enabled, else null.</summary>
			static string[] Event() => Master("DataEVList").FirstOrDefault(r => r[0] == EVENT && r[6] == "1");

			/// <summary>The areas the running event opens (the sortie group's release_area and mission/area list them too): the
			/// DataMissionArea records of its AreaTag, one a level ("_L1", "_L2", ...); none without the event.</summary>
			internal static IEnumerable<string> EventAreas()
			{
				var ev = Event();
				return ev == null ? new string[0] : Master("DataMissionArea").Where(r => r[0].StartsWith(ev[2] + "_L")).Select(r => r[0]);
			}

			static int Item(User u, string id) => u.Items.TryGetValue(id, out var n) ? n : 0;

			/// <summary>Users by RP, highest first; a user's rank is its place there.</summary>
			static List<User> Standing() => users_.Values.OrderByDescending(x => x.Rp).ThenBy(x => x.FriendId).ToList();
			static int Rank(User u) => Standing().IndexOf(u) + 1;

			static JsonData Opponent(User me, User o) => Obj("user_id", o.FriendId, "hash", o.Hash, "nickname", o.Nickname, "lv", o.Lv,
				"rank", Rank(o), "rp", o.Rp, "combat_power", 0, "win", me.ArenaBeaten.Contains(o.Hash) ? "1" : "0",
				"girl", o.Girls.Count > 0 ? o.Girls[0]["type"].ToString() : "NONE", "girl_lv", o.Girls.Count > 0 ? (int)o.Girls[0]["lv"] : 1);

			static int Flag(User u, int id, int point) => u.ArenaRewardsTaken.Contains(id) ? 2 : u.TotalRp >= point ? 1 : 0;

			static JsonData Reward(int type, string item, int num) => Obj("type", type, "num", num, "item", item,
				"icon", type == 7 ? "Atlas/ItemIcon/Credits" : "Atlas/ItemIcon/" + item);

			static object CommonData(User u)
			{
				var o = Obj("user_opponent", Obj("rank", Rank(u), "rp", u.Rp, "total_rp", u.TotalRp),
					"last_ranking", Obj("result_disp", "0"),
					"period", Obj("arena_id", ARENA_ID, "open", "1", "aggregate", "0", "server_at", Now(),
						"end_at", Time(DateTime.Now.AddDays(7))),
					"top_ranker_list", Standing().Take(10).Select(x => Opponent(u, x)).ToArray(),
					"opponent_list", Standing().Select(x => Opponent(u, x)).ToArray(),
					"total_rp_reward_list", totalRewards_.Select(r => Obj("id", r.id, "point", r.point, "text", "Total RP " + r.point,
						"reward", new[] { Reward(r.type, r.item, r.num) }, "flag", Flag(u, r.id, r.point))).ToArray(),
					"ranking_reward_list", rankRewards_.Select(r => Obj("id", r.id, "rank_top", r.top, "text", "Top " + r.top,
						"reward", new[] { Reward(r.type, r.item, r.num) })).ToArray());
				if (u.ArenaLog.Count > 0)
					o["battle_log"] = ToJson(u.ArenaLog.Select(l => Obj("created_at", Time(l.at), "nickname", l.name,
						"log_ptn", l.ptn, "rp", l.rp)).ToArray());
				return o;
			}

			/// <summary>Battle points after the time passed: one more each BP_MINUTES while under the full count.</summary>
			static JsonData BpJson(User u)
			{
				while (u.BattlePoint < BP_MAX && DateTime.Now >= u.BattlePointAt) {
					u.BattlePoint++;
					u.BattlePointAt = u.BattlePointAt.AddMinutes(BP_MINUTES);
				}
				if (u.BattlePoint >= BP_MAX) u.BattlePointAt = DateTime.Now.AddMinutes(BP_MINUTES);
				return Obj("battle_point", u.BattlePoint, "server_at", Now(), "recover_at", Time(u.BattlePointAt),
					"recover_minute", BP_MINUTES);
			}

			/// <summary>recover_one / recover_all: spends one of the item (use_item 1) and recovers; success 0 without one.</summary>
			static object Recover(User u, JsonData q, string item, Action recover)
			{
				bool ok = Str(q, "use_item") == "1" && Item(u, item) > 0;
				if (ok) {
					u.Items[item]--;
					recover();
				}
				return Obj("success", ok ? "1" : "0", "item", Obj("type", item, "quantity", Item(u, item)), "bp_array", BpJson(u));
			}

			static object BattleStart(JsonData q, User u)
			{
				var enemy = users_.Values.FirstOrDefault(x => x.FriendId.ToString() == Str(q, "enemy_user_id"));
				if (enemy == null || enemy == u || u.BattlePoint <= 0) return Obj("team", new JsonData[0]);
				if (u.BattlePoint-- >= BP_MAX) u.BattlePointAt = DateTime.Now.AddMinutes(BP_MINUTES);
				u.ArenaEnemy = enemy;
				// The opponent's first team, slot by slot (a slot with no girl is left out).
				var t = enemy.TeamAt(0);
				var team = new List<JsonData>();
				for (int i = 0; i < t.Pilots.Length; i++) {
					if (enemy.Girl(t.Pilots[i]) == null) continue;
					var slot = Obj("pilot", enemy.Girl(t.Pilots[i]));
					if (enemy.Robot(t.Robots[i]) != null) slot["robot"] = enemy.Robot(t.Robots[i]);
					if (enemy.Arm(t.Arms[2 * i]) != null) slot["arms1"] = enemy.Arm(t.Arms[2 * i]);
					if (enemy.Arm(t.Arms[2 * i + 1]) != null) slot["arms2"] = enemy.Arm(t.Arms[2 * i + 1]);
					team.Add(slot);
				}
				return Obj("team", team.ToArray());
			}

			static object BattleEnd(JsonData q, User u)
			{
				var enemy = u.ArenaEnemy;
				u.ArenaEnemy = null;
				int grade = Math.Clamp(Int(q, "score"), 0, rpByGrade_.Length - 1), change = rpByGrade_[grade];
				bool win = change > 0;
				int mine = Math.Max(u.Rp + change, 0) - u.Rp, theirs = 0;
				u.Rp += mine;
				if (mine > 0) u.TotalRp += mine;
				if (enemy != null) {
					theirs = Math.Max(enemy.Rp - change, 0) - enemy.Rp;
					enemy.Rp += theirs;
					if (theirs > 0) enemy.TotalRp += theirs;
					u.ArenaLog.Insert(0, (DateTime.Now, enemy.Nickname, win ? 0 : 2, mine));
					enemy.ArenaLog.Insert(0, (DateTime.Now, u.Nickname, win ? 3 : 1, theirs));
					if (win) u.ArenaBeaten.Add(enemy.Hash);
				}
				// The team's girls as they are (the server gives no EXP here).
				var t = u.TeamAt(0);
				return Obj("rp", u.Rp, "rp_change", mine, "enemy_rp", enemy?.Rp ?? 0, "enemy_rp_change", theirs, "rank", Rank(u),
					"lv", u.Lv, "exp", u.Exp, "credit", u.Credit, "holder_max_friend", u.HolderMax["friend_holder_max"],
					"pilot", t.Pilots.Select(u.Girl).Where(g => g != null).ToArray());
			}

			static object Claim(JsonData q, User u)
			{
				var r = totalRewards_.FirstOrDefault(x => x.id.ToString() == Str(q, "arena_reward_id"));
				if (r.id == 0 || Flag(u, r.id, r.point) != 1) return Obj("reward", new JsonData(false));
				u.ArenaRewardsTaken.Add(r.id);
				JsonData get;
				if (r.type == 2) {
					u.Items[r.item] = Item(u, r.item) + r.num;
					get = Obj("type", r.item, "quantity", u.Items[r.item]);
				} else if (r.type == 5) {
					u.Star += r.num;
					get = Obj("distribute", u.Star, "buy", u.StarBuy);
				} else {
					u.Credit += r.num;
					get = Obj("amount", u.Credit);
				}
				var reward = Reward(r.type, r.item, r.num);
				reward["get"] = get;
				return Obj("reward", new[] { reward });
			}
		}
	}
}
