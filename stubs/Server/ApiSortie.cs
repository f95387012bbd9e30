// Stand-in for the game server: team, sortie and probe answers (Team, FriendReserve,
// Sortie/UniverseMap/StarMap, FleetSelect, MissionMap, probes; battle/start, battle/result and battle/time_extension are
// in ApiBattle.cs). The server keeps the teams, the
// reserve (support) unit, the running sortie, the probes, the flags and the missions cleared in memory and changes them as
// each call asks; it decides no battle: a battle's result is what the program reports (rank, robot HP, fatigue, the
// enemies it destroyed). A clear moves the flags as their master records say (DataMission, DataProveMission ControlFlag;
// DataFlag).
// What a mission point gives (EXP, credit, drop, resources) is read from the mission layout the server also serves
// (src/Resources/Param/map<mission id>.tsv).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
	/// <summary>One team as unit/update sends it: six slots of pilot, robot and two arms ids (0 = empty).</summary>
	class Team
	{
		public string Name = "";
		public int[] Pilots = new int[6], Robots = new int[6], Arms = new int[12];
	}

	/// <summary>A probe (exploration) under way for one team.</summary>
	class Probe
	{
		public string AreaId;
		public DateTime Start, End;
		public int State;
		public int[] Cost;
	}

	partial class User
	{
		/// <summary>The teams, as many as team_list_max.</summary>
		public readonly List<Team> Teams = new List<Team>();
		/// <summary>The reserve (friend support) unit Friend/set_reserve_unit set: pilot, robot, arms1, arms2 ids; -1 = none
		/// set (the starting unit stands in).</summary>
		public int[] Reserve = { -1, -1, -1, -1 };
		/// <summary>The running sortie as sortie/start2 and update_stg last sent it (map_no, team_no, point_now,
		/// point_next, passing, state, ...); null when no sortie is under way. sortie/title_sortie_check answers
		/// sortie 1 and this record while it is set.</summary>
		public JsonData Stg;
		/// <summary>The helper unit of the running sortie (user, pilot, robot, arms1, arms2), or null.</summary>
		public JsonData Planet;
		/// <summary>The drops battle/start answered for the running battle (enemy_drop), or null.</summary>
		public JsonData BattleLottery;
		/// <summary>The time extension data the last battle/time_extension sent, or null.</summary>
		public string BattleExt;
		/// <summary>Areas opened to this user (battle/battle_all release_area).</summary>
		public readonly List<string> Areas = new List<string> { "AREA_M001", "AREA_P001" };
		/// <summary>Probes by team number.</summary>
		public readonly Dictionary<int, Probe> Probes = new Dictionary<int, Probe>();

		public int TeamMax => HolderMax["team_list_max"];

		/// <summary>Team `no`; the teams are made on first use, team 0 holding the starting unit user/create gave.</summary>
		public Team TeamAt(int no)
		{
			while (Teams.Count <= no || Teams.Count < TeamMax) {
				var t = new Team();
				if (Teams.Count == 0) {
					t.Pilots[0] = StartUnit[0];
					t.Robots[0] = StartUnit[1];
					t.Arms[0] = StartUnit[2];
					t.Arms[1] = StartUnit[3];
				}
				Teams.Add(t);
			}
			return Teams[no];
		}

		public JsonData Girl(int id) => Girls.FirstOrDefault(g => (int)g["id"] == id);
		public JsonData Robot(int id) => Robots.FirstOrDefault(g => (int)g["id"] == id);
		public JsonData Arm(int id) => Arms.FirstOrDefault(g => (int)g["id"] == id);

		/// <summary>getunits as login_all, battle_all and team_all answer it: per team {team, pilot_array, robot_array,
		/// arms_array}.</summary>
		public JsonData[] GetUnits()
		{
			var list = new List<JsonData>();
			for (int i = 0; i < TeamMax; i++) list.Add(Api.TeamJson(this, i));
			return list.ToArray();
		}

		/// <summary>The reserve unit's ids: the one set, else the starting unit user/create gave.</summary>
		public int[] ReserveUnit => Girl(Reserve[0]) != null ? Reserve : StartUnit;

		/// <summary>The reserve unit as login_all and Friend/get_reserve_unit answer it.</summary>
		public JsonData ReserveJson()
		{
			var o = Api.Obj();
			var r = ReserveUnit;
			if (Girl(r[0]) != null) o["pilot"] = Girl(r[0]);
			if (Robot(r[1]) != null) o["robot"] = Robot(r[1]);
			if (Arm(r[2]) != null) o["arms1"] = Arm(r[2]);
			if (Arm(r[3]) != null) o["arms2"] = Arm(r[3]);
			return o;
		}
	}

	static partial class Api
	{
		static partial void RegisterSortie()
		{
			// Team setup
			handlers_["unit/team_all"] = TeamAll;
			handlers_["unit/update"] = (q, u) => { SetTeam(u, q); return NONE; };
			handlers_["unit/update_all"] = (q, u) => {
				foreach (string k in q["team"].Keys) SetTeam(u, q["team"][k]);
				return NONE;
			};
			handlers_["unit/getunit"] = (q, u) => TeamJson(u, Int(q, "no"));
			// Support unit
			handlers_["Friend/set_reserve_unit"] = (q, u) => {
				u.Reserve = new[] { Int(q, "pilot_id"), Int(q, "robot_id"), Int(q, "arms1_id"), Int(q, "arms2_id") };
				return NONE;
			};
			handlers_["Friend/get_reserve_unit"] = (q, u) => u.ReserveJson();
			// Universe map
			handlers_["battle/battle_all"] = BattleAll;
			handlers_["mission/area"] = (q, u) => Obj("server_at", Now(), "areas", AreaList(u));
			// Fleet select, mission start
			handlers_["Friend/get_planet"] = (q, u) => users_.Values.Where(o => o != u && o.Girl(o.ReserveUnit[0]) != null)
				.Select(o => Helper(u, o)).ToArray();
			handlers_["sortie/start2"] = Start2;
			// Strategy map
			handlers_["sortie/update_stg"] = (q, u) => { SetStg(u, q); return NONE; };
			handlers_["sortie/resource"] = SortieResource;
			handlers_["resource/reduce"] = (q, u) => { Pay(u, q); return ResourceJson(u); };
			// Whether the helper can be asked, as Friend/request answers.
			handlers_["Friend/request_check"] = (q, u) => Obj("success", Social.CanAsk(u, Social.BySearchId(u, Str(q, "friend_search_id"))));
			handlers_["sortie/result"] = (q, u) => {
				if (u.Stg != null && u.Stg.ContainsKey("clear_rank")) MissionCleared(u, Str(u.Stg, "map_no"), Int(u.Stg, "clear_rank"));
				u.Stg = null; u.Planet = null; u.BattleLottery = null; u.BattleExt = null; return NONE;
			};
			// Universe map and probes: the flags the clears changed
			handlers_["flag/get_list"] = (q, u) => FlagList(u);
			// Minimal until the home group's lands (it registers first): the main menu's notice poll, nothing to notice.
			if (!handlers_.ContainsKey("Connection_bind/notice_check_apis")) handlers_["Connection_bind/notice_check_apis"] = (q, u) => Notices();
			// A new user's girls start with the fatigue `fatigue=N` of the setting GAME_SERVER_NEW_USER gives (for tests), if any.
			var create = handlers_["user/create"];
			handlers_["user/create"] = (q, u) => {
				var reply = (JsonData)create(q, u);
				var f = (Environment.GetEnvironmentVariable("GAME_SERVER_NEW_USER") ?? "").Split(',').Select(kv => kv.Split('='))
					.FirstOrDefault(kv => kv.Length == 2 && kv[0].Trim() == "fatigue");
				if (f != null) foreach (var g in users_[reply["hash"].ToString()].Girls) g["fatigue"] = int.Parse(f[1]);
				return reply;
			};
			// Probes
			handlers_["unit/probe"] = ProbeStart;
			// A called-back probe is on its way home (state 3, RETURN as the star map numbers it), at once: CCC's probe_check tells of its return (cancel 1).
			handlers_["unit/probe_cancel"] = (q, u) => {
				if (u.Probes.TryGetValue(Int(q, "no"), out var p)) { p.State = 3; p.End = DateTime.Now; }
				return Obj("server_at", Now(), "probe_at", Now());
			};
			handlers_["unit/get_probe_state"] = (q, u) => ProbeStates(u);
			handlers_["unit/probe_check"] = (q, u) => ProbesDone(u);
			// CCC's ccc_all (the home group's) reads the probes whose time is past from its probe_check section; a
			// called-back one is told once, then the team is free.
			if (handlers_.TryGetValue("Connection_bind/ccc_all", out var ccc))
				handlers_["Connection_bind/ccc_all"] = (q, u) => {
					var reply = ccc(q, u);
					var done = ProbesDone(u);
					if (reply is JsonData o && done.Length > 0) o["probe_check"] = ToJson(done);
					foreach (var back in u.Probes.Where(p => p.Value.State == 3 && p.Value.End <= DateTime.Now).Select(p => p.Key).ToList()) u.Probes.Remove(back);
					return reply;
				};
			handlers_["unit/probe_complete"] = ProbeComplete;
		}

		/// <summary>login_all's teams and reserve unit.</summary>
		static partial void LoginAllUnits(User u, JsonData reply)
		{
			reply["getunits"] = ToJson(u.GetUnits());
			reply["reserve"] = u.ReserveJson();
		}

		// ---- helpers ----

		internal static int Int(JsonData q, string key)
		{
			if (q == null || !q.ContainsKey(key) || q[key] == null) return 0;
			var v = q[key];
			if (v.IsInt) return (int)v;
			if (v.IsLong) return (int)(long)v;
			return int.TryParse(v.ToString(), out var n) ? n : 0;
		}

		static int[] Ints(JsonData q, string key, int size)
		{
			var r = new int[size];
			var parts = Str(q, key).Split(',', StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < size && i < parts.Length; i++) int.TryParse(parts[i], out r[i]);
			return r;
		}

		static string Join(IEnumerable<int> a) => string.Join(",", a);
		static string Now() => DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		static string Time(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

		static JsonData Arr(IEnumerable<JsonData> e)
		{
			var a = new JsonData();
			a.SetJsonType(JsonType.Array);
			foreach (var x in e) a.Add(x);
			return a;
		}

		static JsonData ResourceJson(User u) => Obj("gravity", u.Resources["gravity"], "photon", u.Resources["photon"],
			"raremetal", u.Resources["raremetal"], "nanomachine", u.Resources["nanomachine"]);

		/// <summary>Takes the costs a call sends (costg, costp, costr, costn).</summary>
		static void Pay(User u, JsonData q)
		{
			u.Resources["gravity"] -= Int(q, "costg");
			u.Resources["photon"] -= Int(q, "costp");
			u.Resources["raremetal"] -= Int(q, "costr");
			u.Resources["nanomachine"] -= Int(q, "costn");
		}

		// ---- Teams ----

		internal static JsonData TeamJson(User u, int no)
		{
			var t = u.TeamAt(no);
			return Obj("team", Obj("no", no, "name", t.Name, "pilot_ids", Join(t.Pilots), "robot_ids", Join(t.Robots), "arms_ids", Join(t.Arms)),
				"pilot_array", Arr(t.Pilots.Select(u.Girl).Where(x => x != null)),
				"robot_array", Arr(t.Robots.Select(u.Robot).Where(x => x != null)),
				"arms_array", Arr(t.Arms.Select(u.Arm).Where(x => x != null)));
		}

		static void SetTeam(User u, JsonData q)
		{
			var t = u.TeamAt(Int(q, "no"));
			t.Name = Str(q, "name");
			t.Pilots = Ints(q, "pilot_ids", 6);
			t.Robots = Ints(q, "robot_ids", 6);
			t.Arms = Ints(q, "arms_ids", 12);
		}

		static JsonData Notices() => Obj("notice_observe", 0, "notice_challenge", 0, "notice_friend_request", 0, "notice_mail", 0,
			"notice_repair", 0, "notice_event", 0, "repair_complete", "");

		static object TeamAll(JsonData q, User u)
		{
			var girls = Ints(q, "ids", 0);
			return Obj("timeover", new JsonData[0],
				"girl_data", Arr(Str(q, "ids").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => u.Girl(int.Parse(s))).Where(x => x != null)),
				"robot_data", Arr(Str(q, "robot_ids").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => u.Robot(int.Parse(s))).Where(x => x != null)),
				"arms_data", Arr(Str(q, "arms_ids").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => u.Arm(int.Parse(s))).Where(x => x != null)),
				"getunits", u.GetUnits(), "notice_check_apis", Notices());
		}

		// ---- Universe map ----

		static JsonData[] AreaList(User u) => u.Areas.Concat(Modes.EventAreas()).Select(a => Obj("area", a, "end_at", "")).ToArray();

		static object BattleAll(JsonData q, User u)
		{
			return Obj("timeover", new JsonData[0], "getunits", u.GetUnits(),
				"complete_mission", FlagList(u),
				"release_area", Obj("server_at", Now(), "areas", AreaList(u)),
				"get_probe_state", ProbeStates(u), "check_s_rank", u.Cleared.Select(c => Obj("enum_id", c.Key, "rank", c.Value == 0 ? 1 : 0)).ToArray(),
				"difficulty", new JsonData[0],
				"check_now_boost", Obj("exp_boost_num", 0, "server_at", Now(), "exp_boost", new JsonData[0]));
		}

		// ---- Helpers, sortie start ----

		/// <summary>One helper candidate: the other user's reserve unit.</summary>
		static JsonData Helper(User u, User o)
		{
			var h = Obj("user", Obj("id", o.FriendId, "nickname", o.Nickname, "lv", o.Lv, "elapsed_at", "0 00:00:00", "class",
					u.Friends.Contains(o) ? "FRIEND" : o.FriendRequests.Any(r => r.from == u) ? "REQUEST" : "OTHER", "cp", 0, "friend_search_id", o.FriendId.ToString()),
				"pilot", o.Girl(o.ReserveUnit[0]));
			if (o.Robot(o.ReserveUnit[1]) != null) h["robot"] = o.Robot(o.ReserveUnit[1]);
			if (o.Arm(o.ReserveUnit[2]) != null) h["arms1"] = o.Arm(o.ReserveUnit[2]);
			if (o.Arm(o.ReserveUnit[3]) != null) h["arms2"] = o.Arm(o.ReserveUnit[3]);
			return h;
		}

		static readonly string[] StgKeys = { "map_no", "team_no", "point_now", "point_next", "passing", "state", "planet_user_id",
			"battle_team_ids", "enemy_set_no", "first_distance", "sp_gauge", "skip_mode", "area_id" };

		static void SetStg(User u, JsonData q)
		{
			if (u.Stg == null) u.Stg = Obj("withdraw", 0);
			foreach (var k in StgKeys) if (q.ContainsKey(k)) u.Stg[k] = Str(q, k);
		}

		static object Start2(JsonData q, User u)
		{
			Pay(u, q);
			u.Stg = null;
			SetStg(u, q);
			int planet = Int(q, "planet_user_id");
			var helper = users_.Values.FirstOrDefault(o => o != u && o.FriendId == planet);
			u.Planet = helper == null ? null : Helper(u, helper);
			u.BattleLottery = null;
			return Obj("girl_level", 0, "robot_level", 0);
		}

		// ---- Strategy map: the mission layout the server serves ----

		/// <summary>The layout of one mission point: (type, exp, credit, drop, resource name, params).</summary>
		static (int type, int exp, int credit, string drop, string resource, int[] param)? MapPoint(string mapNo, string point)
		{
			var file = Path.Combine(Program.SrcDir, "Resources", "Param", "map" + mapNo + ".tsv");
			if (!File.Exists(file)) return null;
			foreach (var line in File.ReadAllLines(file)) {
				if (line.Length == 0 || line[0] == '#' || line[0] == '@') continue;
				var f = line.Split('\t');
				if (f.Length < 6 || f[0] != point || !int.TryParse(f[1], out int type)) continue;
				int n(int i) => i < f.Length && int.TryParse(f[i], out int v) ? v : 0;
				if (type == 2)	// RESOURCES: name, type, x, y, z, drop_resource, param x6, secret
					return (type, 0, 0, "", f[5], Enumerable.Range(6, 6).Select(n).ToArray());
				if (type == 1 || type == 5)	// ENEMY, BOSS: name, type, x, y, z, param x4, exp, credit, drop_id, secret
					return (type, n(9), n(10), f.Length > 11 ? f[11] : "", "", Enumerable.Range(5, 4).Select(n).ToArray());
				return (type, 0, 0, "", "", new int[0]);
			}
			return null;
		}

		static readonly string[] ResourceNames = { "gravity", "photon", "raremetal", "nanomachine" };

		static object SortieResource(JsonData q, User u)
		{
			var p = MapPoint(Str(q, "map_no"), Str(q, "map_point"));
			int type = p == null ? -1 : Array.IndexOf(new[] { "GRAVITON", "PHOTON", "RAREMETAL", "NANOMACHINE" }, p.Value.resource);
			int value = type < 0 ? 0 : p.Value.param[1];
			if (type >= 0) u.Resources[ResourceNames[type]] += value;
			var r = ResourceJson(u);
			r["type"] = type;
			r["value"] = value;
			return r;
		}

		// ---- Probes ----

		static JsonData[] ProbeStates(User u) => u.Probes.Select(p => Obj("no", p.Key, "probe_area_id", p.Value.AreaId,
			"server_at", Now(), "probe_at", Time(p.Value.End), "probe_state", p.Value.State == 3 ? 3 : p.Value.End <= DateTime.Now ? 2 : 1)).ToArray();

		/// <summary>The probes whose time is past, as probe_check answers them.</summary>
		static JsonData[] ProbesDone(User u) => u.Probes.Where(p => p.Value.End <= DateTime.Now)
			.Select(p => Obj("no", p.Key, "cancel", p.Value.State == 3 ? 1 : 0)).ToArray();

		static object ProbeStart(JsonData q, User u)
		{
			Pay(u, q);
			var p = new Probe { AreaId = Str(q, "probe_area_id"), Start = DateTime.Now, State = 1 };
			p.End = p.Start.AddSeconds(ProbeSeconds);
			u.Probes[Int(q, "no")] = p;
			return Obj("probe_at", Time(p.End), "server_at", Now(), "resource", ResourceJson(u));
		}

		/// <summary>How long a probe takes (GAME_SERVER_PROBE_SECONDS, default 60).</summary>
		static int ProbeSeconds => int.TryParse(Environment.GetEnvironmentVariable("GAME_SERVER_PROBE_SECONDS"), out int s) ? s : 60;

		/// <summary>A finished probe: the user gains the probe mission's rewards as its master record (DataProveMission
		/// RewardExp, RewardG, RewardR, RewardN, RewardP, Reward) lists them.</summary>
		static object ProbeComplete(JsonData q, User u)
		{
			int no = Int(q, "no");
			if (!u.Probes.TryGetValue(no, out var p) || p.End > DateTime.Now || p.State == 3) return Obj("success", 0);
			u.Probes.Remove(no);
			var file = Path.Combine(Program.SrcDir, "Resources", "Param", "DataProveMission.tsv");
			var m = File.ReadAllLines(file).Select(l => l.Split('\t')).FirstOrDefault(f => f[0] == p.AreaId);
			if (m != null) FlagCleared(u, m[5], 4);	// its ControlFlag counts a PROBE_SUCCESS
			int n(int i) => m != null && i < m.Length && int.TryParse(m[i], out int v) ? v : 0;
			int lv = u.Lv;
			u.Exp += n(8);
			u.Lv = LevelOf("DataExpPlayer", u.Exp, u.Lv);
			var add = Obj("gravity", n(9), "raremetal", n(10), "nanomachine", n(11), "photon", n(12));
			foreach (var r in ResourceNames) u.Resources[r] += Int(add, r);
			var reply = Obj("success", 1, "probe_area_id", p.AreaId, "user_exp", Obj("lv", u.Lv, "exp", u.Exp, "friend_holder_max", u.HolderMax["friend_holder_max"]),
				"resource", ResourceJson(u), "resource_add", add, "pilot_array", new JsonData[0]);
			// The reward record (reward/get_reward_master) the mission names, as its four type, param and num slots.
			var reward = m == null || m[13] == "NONE" ? null : ((JsonData[])handlers_["reward/get_reward_master"](q, u)).FirstOrDefault(w => w["enum_id"].ToString() == m[13]);
			if (reward != null) {
				var o = Obj();
				for (int i = 1; i <= 4; i++) {
					o["type" + i] = reward.ContainsKey("type" + i) ? reward["type" + i] : new JsonData(0);
					o["param" + i] = reward.ContainsKey("reward" + i) ? reward["reward" + i] : new JsonData("NONE");
					o["num" + i] = reward.ContainsKey("num" + i) ? reward["num" + i] : new JsonData(0);
				}
				reply["reward"] = o;
			}
			return reply;
		}

		// ---- Universe map and probe progress: the flags and the missions cleared ----

		static IEnumerable<string[]> Param(string table) => File.ReadAllLines(Path.Combine(Program.SrcDir, "Resources", "Param", table + ".tsv"))
			.Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@').Select(l => l.Split('\t'));

		/// <summary>The flags the calls changed, as flag/get_list (and battle_all's complete_mission) answer them.</summary>
		static JsonData FlagList(User u) => Obj("flag", string.Join(",", u.FlagStates.Keys), "status", Join(u.FlagStates.Values),
			"count", Join(u.FlagStates.Keys.Select(k => u.FlagCounts.GetValueOrDefault(k))));

		/// <summary>A mission cleared with a rank: kept with its best rank; its ControlFlag (DataMission) counts a MISSION_CLEAR.</summary>
		static void MissionCleared(User u, string id, int rank)
		{
			u.Cleared[id] = u.Cleared.TryGetValue(id, out int best) ? Math.Min(best, rank) : rank;
			var m = Param("DataMission").FirstOrDefault(f => f[0] == id);
			if (m != null) FlagCleared(u, m[5], 2);
		}

		/// <summary>Flag `id` counts an event (COUNT_FACTOR `factor`) as its DataFlag record says: CountParam more, cleared
		/// (state 2) once the count reaches SuccessParam (CHECK_COUNT); then each flag it enables (EnableFlag), still hidden
		/// (0), shows (1).</summary>
		static void FlagCleared(User u, string id, int factor)
		{
			var flags = Param("DataFlag").ToList();
			int state(string[] f) => u.FlagStates.TryGetValue(f[0], out int s) ? s : int.Parse(f[2]);
			var flag = flags.FirstOrDefault(f => f[0] == id);
			if (flag == null || int.Parse(flag[4]) != factor) return;
			u.FlagCounts[id] = u.FlagCounts.GetValueOrDefault(id) + int.Parse(flag[5]);
			u.FlagStates[id] = flag[6] == "0" && u.FlagCounts[id] >= int.Parse(flag[7]) ? Math.Max(state(flag), 2) : state(flag);
			if (u.FlagStates[id] < 2) return;
			foreach (var next in flags.Where(f => f[3] == id && state(f) == 0)) u.FlagStates[next[0]] = 1;
		}
	}
}
