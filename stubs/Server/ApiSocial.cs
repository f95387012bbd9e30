// Stand-in for the game server: social and settings answers (friends, mail, quests, options' push
// settings, backup (the takeover code and password the account takeover reads), the play log's counters and the name change). The
// server keeps each user's friends and requests, mail, quest standing, settings and counters in memory and changes
// them as each call asks; it decides no rule of the game.
// The server's own data: the mail a new user finds (welcome mail, below) and the quests it runs (the master records
// src/Resources/Param/DataQuests.tsv). Server settings (environment): GAME_SERVER_QUEST_CLEAR (the quest IDs a new
// user has cleared, comma separated; default none), GAME_SERVER_MAIL=0 (a new user finds no mail).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	partial class User
	{
		/// <summary>Friends, and the requests other users sent this one (request id, sender).</summary>
		public readonly List<User> Friends = new List<User>();
		public readonly List<(int id, User from)> FriendRequests = new List<(int, User)>();
		/// <summary>Mail held for the user.</summary>
		public readonly List<Mail> Mails = new List<Mail>();
		/// <summary>Quests cleared, and those whose reward was taken, by quest ID.</summary>
		public readonly HashSet<int> QuestsCleared = new HashSet<int>(), QuestsReceived = new HashSet<int>();
		/// <summary>The push settings User_setting/set sent (notification_* keys, "1" on, "0" off).</summary>
		public readonly Dictionary<string, string> Settings = new Dictionary<string, string>();
		/// <summary>Play counters as userct/get_data names them, and the play time user/set_total_play_time sent.</summary>
		public readonly Dictionary<string, int> Counters = new Dictionary<string, int>();
		public string TotalPlayTime = "0";

		public class Mail
		{
			public int Id, MailId;
			public string Title, Heading, Text;
			public DateTime At;
			public bool Read;
			public (int type, string id, int num, string icon)[] Rewards;
		}
	}

	static partial class Api
	{
		static partial void RegisterSocial() => Social.Register();

		/// <summary>The social and settings answers, kept apart from the other groups' helpers.</summary>
		static class Social
		{
			static int nextId_ = 1;
			static readonly string[] counters_ = { "battle_times", "mission_start", "battle_win_times", "probe_win_times",
				"login_count", "login_keep_count", "vote_get_times", "vote_use_times" };
			static readonly string[] settings_ = { "notification_announce", "notification_event_mission_announce",
				"notification_instant_mission_announce", "notification_gacha_ivent_announce", "notification_exploration_complete",
				"notification_ggear_repair_end", "notification_observ_end", "notification_battle_point_recover" };
			// The welcome mail a new user finds: mail id, title, heading, text, rewards (REWORD type, id, count, icon).
			static readonly (int id, string title, string heading, string text, (int, string, int, string)[] rewards)[] welcome_ = {
				(1, "Welcome", "Welcome, Commander", "Credits to start with.", new[] { (7, "NONE", 1000, "Atlas/ItemIcon/Credits") }),
				(2, "Star Badges", "A gift", "Star badges for the journey.", new[] { (5, "STARBADGE", 5, "Atlas/ItemIcon/STARBADGE") }),
			};

			internal static void Register()
			{
				var create = handlers_["user/create"];
				handlers_["user/create"] = (q, u) => {
					var reply = (JsonData)create(q, u);
					NewUser(users_[reply["hash"].ToString()]);
					return reply;
				};
				var login = handlers_["user/login"];
				handlers_["user/login"] = (q, u) => {
					Count(u, "login_count");
					Count(u, "login_keep_count");
					return login(q, u);
				};
				Counted("sortie/start2", "mission_start");
				Counted("battle/result", "battle_times");
				noticeChecks_.Add((n, u) => {
					n["notice_mail"] = u.Mails.Any(m => !m.Read) ? 1 : 0;
					n["notice_friend_request"] = u.FriendRequests.Count > 0 ? 1 : 0;
					n["notice_challenge"] = u.QuestsCleared.Any(id => !u.QuestsReceived.Contains(id)) ? 1 : 0;
				});

				// Friends
				handlers_["Friend/get_list"] = (q, u) => u.Friends.Select(o => Entry(o, "FRIEND", "friend_id", o.FriendId)).ToArray();
				handlers_["Friend/get_request_list"] = (q, u) => u.FriendRequests.Select(r => Entry(r.from, "REQUEST", "request_id", r.id)).ToArray();
				handlers_["Friend/search"] = (q, u) => {
					var o = BySearchId(u, Str(q, "friend_search_id"));
					if (o == null) return Obj("success", -1);
					if (o.FriendRequests.Any(r => r.from == u)) return Obj("success", -2);
					return Obj("success", 1, "friend", new[] { Entry(o, u.Friends.Contains(o) ? "FRIEND" : "OTHER", "friend_id", -1) });
				};
				handlers_["Friend/request"] = (q, u) => {
					var o = BySearchId(u, Str(q, "friend_search_id"));
					int success = CanAsk(u, o);
					if (success == 1 && u.Friends.Count >= u.HolderMax["friend_holder_max"]) success = -4;
					if (success == 1) o.FriendRequests.Add((nextId_++, u));
					return Obj("success", success);
				};
				handlers_["Friend/agree"] = (q, u) => Obj("success", Agree(u, Int(q, "id")));
				handlers_["Friend/agree_all"] = (q, u) => {
					int success = 1;
					foreach (int id in Ids(q, "ids")) success = Math.Min(success, Agree(u, id));
					return Obj("success", success);
				};
				handlers_["Friend/cancel"] = (q, u) => Obj("success", u.FriendRequests.RemoveAll(r => r.id == Int(q, "id")) > 0 ? 1 : -3);
				handlers_["Friend/cancel_all"] = (q, u) => {
					var ids = Ids(q, "ids").ToList();
					u.FriendRequests.RemoveAll(r => ids.Contains(r.id));
					return Obj("success", 1);
				};
				handlers_["Friend/reject"] = (q, u) => {
					var o = u.Friends.FirstOrDefault(f => f.FriendId == Int(q, "id"));
					if (o == null) return Obj("success", -6);
					u.Friends.Remove(o);
					o.Friends.Remove(u);
					return Obj("success", 1);
				};

				// Mail
				handlers_["mail/check"] = (q, u) => u.Mails.Count == 0 ? new JsonData(false) : ToJson(u.Mails.Select(m => Obj(
					"id", m.Id, "mail_id", m.MailId, "read", m.Read ? 1 : 0, "title", m.Title, "heading", m.Heading, "text", m.Text,
					"delivery_at", m.At.ToString("yyyy-MM-dd HH:mm:ss"), "delete_at", "30 00:00:00", "reward_num", m.Rewards.Length,
					"reward", m.Rewards.Select(r => Obj("type", r.type, "id", r.id, "num", r.num)).ToArray())).ToArray());
				handlers_["mail/read"] = (q, u) => {
					var m = u.Mails.FirstOrDefault(x => x.Id == Int(q, "id"));
					var receive = new List<JsonData>();
					if (m != null && !m.Read) {
						m.Read = true;
						foreach (var r in m.Rewards) receive.Add(Obj("type", r.type, "get", Give(u, r.type, r.id, r.num), "icon", r.icon));
					}
					return Obj("receive_num", receive.Count, "receive", receive.ToArray());
				};

				// Quests
				handlers_["Challenge/check_challenge_list"] = (q, u) => Obj("server_at", Now(), "challenges", Quests(u));
				handlers_["Challenge/receive_reward"] = Receive;

				// Push settings
				handlers_["User_setting/get"] = (q, u) => {
					var o = Obj();
					foreach (var k in settings_) o[k] = u.Settings.TryGetValue(k, out var v) ? v : "1";
					return o;
				};
				handlers_["User_setting/set"] = (q, u) => {
					foreach (var k in settings_) if (q.ContainsKey(k)) u.Settings[k] = Str(q, k);
					return NONE;
				};

				// Backup: the takeover code (8 letters and digits, as the takeover's entry takes) and its password.
				handlers_["changelog/pass_exist_check"] = (q, u) => u.TakeoverPass.Length > 0 ? Obj("success", 1, "code", u.TakeoverCode)
					: Obj("success", -2);
				handlers_["changelog/pass_regist"] = (q, u) => {
					string pass = Str(q, "pass");
					if (pass.Length < 4 || pass.Length > 12) return Obj("success", -4);
					if (!pass.All(char.IsAsciiLetterOrDigit)) return Obj("success", -3);
					u.TakeoverPass = pass;
					if (u.TakeoverCode.Length == 0) u.TakeoverCode = NewCode();
					return Obj("success", 1, "code", u.TakeoverCode);
				};
				handlers_["changelog/code_reissue"] = (q, u) => {
					if (u.TakeoverPass.Length == 0) return Obj("success", -2);
					u.TakeoverCode = NewCode();
					return Obj("success", 1, "code", u.TakeoverCode);
				};
				handlers_["changelog/create"] = (q, u) => {
					if (u.TakeoverCode.Length == 0) u.TakeoverCode = NewCode();
					return Obj("code", u.TakeoverCode);
				};

				// Play log
				handlers_["userct/get_data"] = (q, u) => {
					var o = Obj();
					foreach (var k in counters_) o[k] = u.Counters.TryGetValue(k, out int n) ? n : 0;
					return o;
				};
				handlers_["user/set_total_play_time"] = (q, u) => { u.TotalPlayTime = Str(q, "total_play_time"); return NONE; };
				handlers_["user/change_name"] = (q, u) => {
					string word = Str(q, "word");
					if (word.Length == 0 || ((JsonData)handlers_["user/ngword"](Obj("word", word), u))["check"].ToString() != "1")
						return Obj("check", 0, "info", "");
					u.Nickname = word;
					return Obj("check", 1, "info", word);
				};
			}

			static void Count(User u, string key) => u.Counters[key] = (u.Counters.TryGetValue(key, out int n) ? n : 0) + 1;

			/// <summary>Counts a call of another group's handler (when it is there) under a counter of userct/get_data.</summary>
			static void Counted(string path, string key)
			{
				if (!handlers_.TryGetValue(path, out var h)) return;
				handlers_[path] = (q, u) => {
					Count(u, key);
					return h(q, u);
				};
			}

			static void NewUser(User u)
			{
				if (Environment.GetEnvironmentVariable("GAME_SERVER_MAIL") != "0")
					foreach (var w in welcome_)
						u.Mails.Add(new User.Mail { Id = nextId_++, MailId = w.id, Title = w.title, Heading = w.heading, Text = w.text,
							At = DateTime.Now, Rewards = w.rewards });
				foreach (var s in (Environment.GetEnvironmentVariable("GAME_SERVER_QUEST_CLEAR") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
					if (int.TryParse(s, out int id)) u.QuestsCleared.Add(id);
			}

			static string NewCode()
			{
				const string chars = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
				var random = new Random();
				string code;
				do code = new string(Enumerable.Range(0, 8).Select(_ => chars[random.Next(chars.Length)]).ToArray());
				while (users_.Values.Any(x => x.TakeoverCode == code));
				return code;
			}

			public static User BySearchId(User u, string id) => users_.Values.FirstOrDefault(o => o != u && o.FriendId.ToString() == id);

			/// <summary>Whether u may ask o to be a friend: 1, or -1 no such user, -7 a friend already, -2 asked already.</summary>
			public static int CanAsk(User u, User o) => o == null ? -1 : u.Friends.Contains(o) ? -7 : o.FriendRequests.Any(r => r.from == u) ? -2 : 1;

			/// <summary>One user as the friend lists show them: the user, their support unit (the starting unit until one
			/// is set), and the relation's id under `key`.</summary>
			static JsonData Entry(User o, string cls, string key, int id)
			{
				int[] unit = o.Girl(o.Reserve[0]) != null ? o.Reserve : o.StartUnit;
				var e = Obj("user", Obj("id", o.FriendId, "nickname", o.Nickname, "lv", o.Lv, "elapsed_at", "0 00:00:00", "class", cls,
					"cp", 0, "friend_search_id", o.FriendId.ToString()), "pilot", o.Girl(unit[0]), key, id);
				if (o.Robot(unit[1]) != null) e["robot"] = o.Robot(unit[1]);
				if (o.Arm(unit[2]) != null) e["arms1"] = o.Arm(unit[2]);
				if (o.Arm(unit[3]) != null) e["arms2"] = o.Arm(unit[3]);
				return e;
			}

			/// <summary>Friend/agree: the request becomes a friendship of both users.</summary>
			static int Agree(User u, int id)
			{
				var r = u.FriendRequests.FirstOrDefault(x => x.id == id);
				if (r.from == null) return -3;
				if (u.Friends.Count >= u.HolderMax["friend_holder_max"]) return -4;
				if (r.from.Friends.Count >= r.from.HolderMax["friend_holder_max"]) return -5;
				u.FriendRequests.Remove(r);
				r.from.FriendRequests.RemoveAll(x => x.from == u);
				if (!u.Friends.Contains(r.from)) u.Friends.Add(r.from);
				if (!r.from.Friends.Contains(u)) r.from.Friends.Add(u);
				return 1;
			}

			/// <summary>The quests the server runs (DataQuests) with the user's standing in each, and the reward record
			/// (reward/get_reward_master) of each, slot by slot.</summary>
			static JsonData[] Quests(User u) => Master("DataQuests").Select(r => {
				int id = int.Parse(r[0]);
				var rewards = Rewards(u, r[11]);
				bool clear = u.QuestsCleared.Contains(id);
				return Obj("id", id, "sort_id", int.Parse(r[1]), "name", r[2], "type", int.Parse(r[3]), "jump", int.Parse(r[4]),
					"jump_param", r[5], "gravity", int.Parse(r[7]), "raremetal", int.Parse(r[8]), "nanomachine", int.Parse(r[9]),
					"photon", int.Parse(r[10]), "reward_num", rewards.Count, "reward_name", r[11],
					"reward", rewards.Select(x => Obj("type", x.type, "id", x.id, "num", x.num,
						"icon", "Atlas/ItemIcon/" + (x.type == 7 ? "Credits" : x.id))).ToArray(),
					"received", u.QuestsReceived.Contains(id) ? 1 : 0, "clear", clear ? 1 : 0, "num", clear ? 1 : 0, "max", 1);
			}).ToArray();

			static List<(int type, string id, int num)> Rewards(User u, string rewardId)
			{
				var list = new List<(int, string, int)>();
				var rec = ((JsonData[])handlers_["reward/get_reward_master"](null, u)).FirstOrDefault(x => x["enum_id"].ToString() == rewardId);
				if (rec != null)
					for (int i = 1; i <= 4; i++)
						if (rec.ContainsKey("type" + i)) list.Add((Int(rec, "type" + i), rec["reward" + i].ToString(), Int(rec, "num" + i)));
				return list;
			}

			/// <summary>Challenge/receive_reward: a cleared quest's resources and reward reach the holdings, once.</summary>
			static object Receive(JsonData q, User u)
			{
				int id = Int(q, "challenge_id");
				var r = Master("DataQuests").FirstOrDefault(x => x[0] == id.ToString());
				var got = new List<JsonData>();
				if (r != null && u.QuestsCleared.Contains(id) && u.QuestsReceived.Add(id)) {
					string[] kinds = { "gravity", "raremetal", "nanomachine", "photon" };
					for (int k = 0; k < 4; k++) u.Resources[kinds[k]] += int.Parse(r[7 + k]);
					foreach (var x in Rewards(u, r[11])) got.Add(Obj("type", x.type, "get", Give(u, x.type, x.id, x.num)));
				}
				var res = Obj();
				foreach (var kv in u.Resources) res[kv.Key] = kv.Value;
				return Obj("reward_num", got.Count, "reward", got.ToArray(), "resource", res);
			}
		}
	}
}
