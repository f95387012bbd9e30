// Stand-in for the game server: the home screen's answers (CCC and its batch calls, the menu bar's
// notices, the login and event login boards, the ticker, the event list, and the revival of girls lost in battle).
// Server settings (environment): GAME_SERVER_TICKER (the ticker message the server broadcasts; "-" for none),
// GAME_SERVER_EVENT=1 (the server runs an event: its banner in the event list and its seven-day login board).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>The login board: stamps so far (1..25, then round again) and the day of the last stamp.</summary>
		public int LoginCount, EventLoginCount;
		public DateTime LastStamp = DateTime.MinValue, LastEventStamp = DateTime.MinValue;
		/// <summary>Vote tickets (the boards' "point").</summary>
		public int VoteTicket;
		/// <summary>Girls lost in battle (dead 1) that a ccc_all has listed for revival; at the next ccc_all they are
		/// gone to Earth, and Pilot/dead_check hands them over (their ids in ReturnedIds) and drops them.</summary>
		public readonly HashSet<int> DeadListed = new HashSet<int>(), ReturnedIds = new HashSet<int>();
	}

	static partial class Api
	{
		/// <summary>What the server broadcasts: the ticker message, and whether it runs an event.</summary>
		internal static readonly string Ticker = Environment.GetEnvironmentVariable("GAME_SERVER_TICKER") is string t && t.Length > 0
			? (t == "-" ? "" : t) : "Welcome back to the command centre.";
		internal static readonly bool EventOn = Environment.GetEnvironmentVariable("GAME_SERVER_EVENT") == "1";
		// The event the server runs: its banner (Event_list, type 2 = a web page) and its seven-day login board
		// (type, id, num and icon of each day's reward, as RewardItem takes them).
		static readonly JsonData[] events_ = {
			Obj("type", 2, "id", "EV001", "banner", "event_ev001.png", "time", 4320, "url", "event/ev001"),
		};
		const string EVENT_TITLE = "Star Festival";
		static readonly (int type, string id, int num, string icon)[] eventBoard_ = {
			(7, "NONE", 500, "Atlas/ItemIcon/Credits"), (5, "STARBADGE", 1, "Atlas/ItemIcon/STARBADGE"), (7, "NONE", 500, "Atlas/ItemIcon/Credits"),
			(5, "STARBADGE", 1, "Atlas/ItemIcon/STARBADGE"), (7, "NONE", 1000, "Atlas/ItemIcon/Credits"), (5, "STARBADGE", 2, "Atlas/ItemIcon/STARBADGE"),
			(5, "STARBADGE", 3, "Atlas/ItemIcon/STARBADGE"),
		};
		/// <summary>The notice flags other groups' state lights: each adds its keys (notice_mail, notice_repair, ...).</summary>
		internal static readonly List<Action<JsonData, User>> noticeChecks_ = new List<Action<JsonData, User>>();

		static partial void RegisterHome()
		{
			handlers_["Connection_bind/ccc_all"] = CccAll;
			handlers_["Connection_bind/abs_call_apis"] = (q, u) => Batch(q, u);
			handlers_["Connection_bind/notice_check_apis"] = (q, u) => Notices(u);
			handlers_["board/check"] = (q, u) => Stamp(u, false);
			handlers_["Event_login_board/check"] = (q, u) => Stamp(u, true);
			handlers_["ticker/get_ticker"] = (q, u) => Obj("ticker_message", Ticker);
			handlers_["Event_list/get_event_list"] = (q, u) => Obj("event_num", EventOn ? events_.Length : 0,
				"events", EventOn ? events_ : new JsonData[0]);
			handlers_["pilot/dead_check_title_to_ccc"] = (q, u) => DeadForRevival(u);
			handlers_["pilot/dead_check"] = (q, u) => DeadCheck(u);
			handlers_["pilot/revival"] = Revival;
			handlers_["pilot/observe_check_ccc"] = (q, u) => Obj("ids", "");
			handlers_["armsrecipe/check_flag"] = (q, u) => Obj("recipe", "");
			handlers_["arena/check_total_rp_reward"] = (q, u) => new JsonData(false);

			// Minimal answers for the parts of ccc_all that other groups keep (resources, cooking, flags, recipes,
			// quests), until theirs land: each group that registers its own replaces these.
			Fallback("resource/timeover", (q, u) => Obj("gravity", u.Resources["gravity"], "photon", u.Resources["photon"],
				"raremetal", u.Resources["raremetal"], "nanomachine", u.Resources["nanomachine"]));
			Fallback("cook/get_cook", (q, u) => Obj("enable", 0));
			Fallback("flag/get_list", (q, u) => Obj("flag", "", "status", "", "count", ""));
			Fallback("recipe/check_event_cook_recipe", (q, u) => new JsonData(false));
			Fallback("challenge/check_challenge_list", (q, u) => Obj("server_at", Now(), "challenges", new JsonData(false)));
		}

		/// <summary>Registers h for path unless a handler is there already.</summary>
		static void Fallback(string path, Func<JsonData, User, object> h)
		{
			if (!handlers_.ContainsKey(path)) handlers_[path] = h;
		}

		static IEnumerable<int> Ids(JsonData q, string key)
		{
			if (!q.ContainsKey(key) || q[key] == null) yield break;
			foreach (var s in q[key].ToString().Split(',', StringSplitOptions.RemoveEmptyEntries))
				if (int.TryParse(s, out int n)) yield return n;
		}

		static JsonData Girl(User u, int id) => u.Girls.FirstOrDefault(g => Int(g, "id") == id);

		/// <summary>Runs each {model, method} of api_data through its handler; the answers by "Model_method", in
		/// order (CCC reads them by name, CCCTop by position).</summary>
		static JsonData Batch(JsonData q, User u)
		{
			var o = new JsonData();
			o.SetJsonType(JsonType.Object);
			JsonData list = q.ContainsKey("api_data") ? q["api_data"] : null;
			if (list != null && list.IsString) list = JsonMapper.ToObject(list.ToString());
			if (list == null || !list.IsArray) return o;
			foreach (JsonData call in list) {
				string model = call["model"].ToString(), method = call["method"].ToString();
				object a = handlers_.TryGetValue(model + "/" + method, out var h) ? h(q, u) : NONE;
				o[model + "_" + method] = a == NONE ? new JsonData(true) : ToJson(a);
			}
			return o;
		}

		// The battle group's battle/result takes the girls its DEAD_IDS names as lost in battle (dead 1); until theirs keeps
		// that itself, it is put in front of their answer, once every group has registered (at the first ccc_all, which
		// comes before any battle).
		static bool deadIds_;
		static void KeepDeadIds()
		{
			if (deadIds_ || !handlers_.TryGetValue("battle/result", out var result)) return;
			deadIds_ = true;
			handlers_["battle/result"] = (q, u) => {
				foreach (int id in Ids(q, "dead_ids")) {
					var g = Girl(u, id);
					if (g != null) g["dead"] = 1;
				}
				return result(q, u);
			};
		}

		static object CccAll(JsonData q, User u)
		{
			KeepDeadIds();
			var o = Batch(q, u);
			o["timeover"] = ToJson(u.Girls.Select(g => Obj("id", Int(g, "id"), "fatigue", Int(g, "fatigue"))).ToArray());
			o["check_now_boost"] = Obj("exp_boost_num", 0, "server_at", Now(), "exp_boost", new JsonData[0]);
			o["dead_check_title_to_ccc"] = ToJson(DeadForRevival(u));
			o["get_ticker"] = Obj("ticker_message", Ticker);
			o["event_login_board_check"] = EventOn ? ToJson(Stamp(u, true)) : new JsonData(false);
			o["login_board_check"] = ToJson(Stamp(u, false));
			o["probe_check"] = new JsonData(false);
			o["robot_repair"] = ToJson(new JsonData[0]);
			o["notice_check_apis"] = Notices(u);
			return o;
		}

		/// <summary>The girls lost in battle, listed once for revival; those listed by an earlier call are gone to
		/// Earth now.</summary>
		static object DeadForRevival(User u)
		{
			var list = new List<JsonData>();
			foreach (var g in u.Girls.Where(g => Int(g, "dead") == 1).ToList()) {
				int id = Int(g, "id");
				if (u.DeadListed.Remove(id)) {
					u.ReturnedIds.Add(id);
				} else {
					u.DeadListed.Add(id);
					list.Add(g);
				}
			}
			return list.Count > 0 ? list.ToArray() : (object)new JsonData(false);
		}

		/// <summary>The girls gone to Earth: their ids and types for the CCC log; they leave the holdings.</summary>
		static object DeadCheck(User u)
		{
			var gone = u.Girls.Where(g => u.ReturnedIds.Contains(Int(g, "id"))).ToList();
			u.ReturnedIds.Clear();
			foreach (var g in gone) u.Girls.Remove(g);
			return Obj("dead_ids", string.Join(",", gone.Select(g => Int(g, "id"))),
				"dead_types", string.Join(",", gone.Select(g => g["type"].ToString())));
		}

		/// <summary>pilot/revival: one star badge per girl named (the free ones first), and she is back.</summary>
		static object Revival(JsonData q, User u)
		{
			var ids = Ids(q, "ids").ToList();
			var pilots = new List<JsonData>();
			bool paid = u.Star + u.StarBuy >= ids.Count;
			foreach (int id in ids) {
				var g = Girl(u, id);
				if (g == null) continue;
				if (paid && Int(g, "dead") == 1) {
					g["dead"] = 0;
					u.DeadListed.Remove(id);
					int free = Math.Min(1, u.Star);
					u.Star -= free;
					u.StarBuy -= 1 - free;
				}
				pilots.Add(Obj("id", id, "dead", Int(g, "dead")));
			}
			return Obj("pilot", pilots.ToArray(), "star", Obj("distribute", u.Star, "buy", u.StarBuy));
		}

		static JsonData Notices(User u)
		{
			var n = Obj("notice_friend_request", 0, "notice_mail", 0, "notice_repair", 0, "notice_observe", 0,
				"notice_challenge", 0, "notice_event", EventOn ? 1 : 0, "repair_complete", "");
			foreach (var c in noticeChecks_) c(n, u);
			return n;
		}

		/// <summary>board/check and Event_login_board/check: the first call of a day (after the tutorial) stamps the
		/// next day of the card and hands out its reward; later calls that day answer success 0.</summary>
		static object Stamp(User u, bool ev)
		{
			var today = DateTime.Now.Date;
			bool success = u.Tutorial != 1 && (ev ? u.LastEventStamp : u.LastStamp) != today;
			if (!ev) {
				if (success) {
					u.LastStamp = today;
					u.LoginCount = u.LoginCount % 25 + 1;
				}
				JsonData reward = success ? LoginReward(u, u.LoginCount) : null;
				return Obj("success", success ? 1 : 0, "login_count", u.LoginCount, "credit", u.Credit, "point", u.VoteTicket,
					"reward", reward);
			}
			if (!EventOn) return Obj("success", 0);
			var receive = new List<JsonData>();
			if (success && u.EventLoginCount < eventBoard_.Length) {
				u.LastEventStamp = today;
				var day = eventBoard_[u.EventLoginCount++];
				receive.Add(Obj("type", day.type, "get", Give(u, day.type, day.id, day.num)));
			} else {
				success = false;
			}
			return Obj("success", success ? 1 : 0, "event_title", EVENT_TITLE, "login_count", u.EventLoginCount,
				"credit", u.Credit, "point", u.VoteTicket,
				"reward", Obj("receive", receive.ToArray(), "receive_num", receive.Count),
				"event_login_bonus", eventBoard_.Select(d => Obj("type", d.type, "id", d.id, "num", d.num, "icon", d.icon)).ToArray());
		}

		/// <summary>The day's reward of the login card (board/get_login_bonus_master): its credit, or its reward
		/// record (reward/get_reward_master) handed out slot by slot, as {typeN, paramN}.</summary>
		static JsonData LoginReward(User u, int day)
		{
			var bonus = ((JsonData[])handlers_["board/get_login_bonus_master"](null, u)).FirstOrDefault(b => Int(b, "stampnum") == day);
			if (bonus == null) return null;
			u.Credit += Int(bonus, "credit");
			u.VoteTicket += Int(bonus, "ticket");
			string id = bonus["reward"].ToString();
			var rec = ((JsonData[])handlers_["reward/get_reward_master"](null, u)).FirstOrDefault(r => r["enum_id"].ToString() == id);
			if (rec == null) return null;
			var reward = new JsonData();
			reward.SetJsonType(JsonType.Object);
			for (int i = 1; i <= 4; i++) {
				if (!rec.ContainsKey("type" + i)) continue;
				int type = Int(rec, "type" + i);
				reward["type" + i] = type;
				reward["param" + i] = Give(u, type, rec["reward" + i].ToString(), Int(rec, "num" + i));
			}
			return reward;
		}

		/// <summary>Adds a reward to the holdings; the answer is the new holding as the client reads it.</summary>
		static JsonData Give(User u, int type, string id, int num)
		{
			switch (type) {
			case 5:		// star badges
				u.Star += num;
				return Obj("distribute", u.Star, "buy", u.StarBuy);
			case 7:		// credit
				u.Credit += num;
				return Obj("amount", u.Credit);
			case 2:		// item
				u.Items[id] = (u.Items.TryGetValue(id, out int c) ? c : 0) + num;
				return Obj("type", id, "quantity", u.Items[id]);
			}
			return null;
		}
	}
}
