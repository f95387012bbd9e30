// Stand-in for the game API server: answers the endpoints the start path calls, in the framing src/BaseAPI.cs
// parses: [{"result":"<code>","error":".."},{"body":"<json text>"}]. The request is {"body":"<json text>"} holding
// the common keys (hash, res_version, pkg_version, os, retry_num) and the method's own keys. It computes none of
// the game's rules; it keeps each user's state in memory (User.cs), keyed by hash, and changes it as each call asks.
// This file holds the start-up answers and the framing; each job group's handlers are in Api<Group>.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	static partial class Api
	{
		// Each job group registers its handlers in a file of its own (Api<Group>.cs).
		static partial void RegisterTitle();
		static partial void RegisterHome();
		static partial void RegisterGacha();
		static partial void RegisterSortie();
		static partial void RegisterBattle();
		static partial void RegisterFactory();
		static partial void RegisterLobby();
		static partial void RegisterSocial();
		static partial void RegisterModes();

		internal static readonly Dictionary<string, User> users_ = new Dictionary<string, User>();
		internal static readonly Dictionary<string, Func<JsonData, User, object>> handlers_ =
			new Dictionary<string, Func<JsonData, User, object>>(StringComparer.OrdinalIgnoreCase);

		// Result codes read by BaseAPI.waitResponse.
		internal const string NORMAL = "1", ERROR_API = "-1", MAINTENANCE = "2", USER_AUTH_ERROR = "400";

		/// <summary>No payload: BaseAPI reads the body "true" as none.</summary>
		internal static readonly object NONE = new object();

		static Api()
		{
			handlers_["sys/check_maintenance"] = (q, u) => Obj("is_maintenance", Program.Maintenance ? 1 : 0);
			handlers_["sys/check_version_first"] = (q, u) => Obj("pkg_version", Program.PkgVersion, "res_version", Program.ResVersion);
			handlers_["sys/check_version"] = (q, u) => NONE;
			handlers_["sys/check_map_direction_skip"] = (q, u) => Obj("skip", 0);
			handlers_["maintenance/get_maintenance_message"] = (q, u) => Obj("maintenance_message", "maintenance");
			handlers_["shop/get_pay_list"] = (q, u) => new JsonData[0];
			// Reward master (DataRewards): enum_id, name, type1..4 (REWORD), reward1..4, num1..4; unused slots left out.
			handlers_["reward/get_reward_master"] = (q, u) => new[] {
				Obj("enum_id", "RW_CREDIT01", "name", "Credit", "type1", 7, "reward1", "NONE", "num1", 100),
				Obj("enum_id", "RW_STARBADGE01", "name", "Star Badge", "type1", 5, "reward1", "STARBADGE", "num1", 5),
				Obj("enum_id", "RW_ITEM01", "name", "Gacha Ticket", "type1", 2, "reward1", "GACHA_TICKET01", "num1", 1),
				Obj("enum_id", "RW_MAT01", "name", "Alloy", "type1", 3, "reward1", "MAT_ALLOY01", "num1", 3),
			};
			// Login bonus card (DataLoginBonuses): the 25 days LoginBonus draws; every fifth day is the point reward.
			handlers_["board/get_login_bonus_master"] = (q, u) => Enumerable.Range(1, 25).Select(i => i % 5 == 0
				? Obj("stampnum", i, "reward", "RW_STARBADGE01", "credit", 0, "ticket", 0)
				: Obj("stampnum", i, "reward", "NONE", "credit", 100, "ticket", 0)).ToArray();
			RegisterTitle();
			RegisterHome();
			RegisterGacha();
			RegisterSortie();
			RegisterBattle();
			RegisterFactory();
			RegisterLobby();
			RegisterSocial();
			RegisterModes();
		}

		/// <summary>Answers one API call; path is "controller/method", post the raw request body.</summary>
		public static string Handle(string path, string post)
		{
			JsonData q = null;
			try {
				q = JsonMapper.ToObject((string)JsonMapper.ToObject(post)["body"]);
			} catch (Exception) {
				return Reply(ERROR_API, "bad request", NONE);
			}
			string hash = q.ContainsKey("hash") && q["hash"] != null ? q["hash"].ToString() : "";
			users_.TryGetValue(hash, out var user);

			if (Program.Maintenance && !path.Equals("sys/check_maintenance", StringComparison.OrdinalIgnoreCase)
			&& !path.Equals("maintenance/get_maintenance_message", StringComparison.OrdinalIgnoreCase))
				return Reply(MAINTENANCE, "", NONE);
			if (!handlers_.TryGetValue(path, out var handler)) {
				Console.WriteLine("  no handler for " + path);
				return Reply(ERROR_API, "unknown api " + path, NONE);
			}
			// Calls made for a user need a known hash; user/create and the start-up checks do not.
			bool needUser = path.StartsWith("user/", StringComparison.OrdinalIgnoreCase)
				&& !path.Equals("user/create", StringComparison.OrdinalIgnoreCase)
				&& !path.Equals("user/ngword", StringComparison.OrdinalIgnoreCase);
			if (needUser && user == null)
				return Reply(USER_AUTH_ERROR, "unknown user", NONE);
			return Reply(NORMAL, "", handler(q, user));
		}

		/// <summary>A JSON object from name, value pairs.</summary>
		internal static JsonData Obj(params object[] kv)
		{
			var o = new JsonData();
			o.SetJsonType(JsonType.Object);
			for (int i = 0; i < kv.Length; i += 2) o[(string)kv[i]] = ToJson(kv[i + 1]);
			return o;
		}

		internal static JsonData ToJson(object v)
		{
			if (v == null) return null;
			if (v is JsonData j) {
				if (j.GetJsonType() == JsonType.None) j.SetJsonType(JsonType.Object);
				return j;
			}
			if (v is JsonData[] a) {
				var arr = new JsonData();
				arr.SetJsonType(JsonType.Array);
				foreach (var e in a) arr.Add(e);
				return arr;
			}
			if (v is int n) return new JsonData(n);
			return new JsonData(v.ToString());
		}

		internal static string Reply(string result, string error, object body)
		{
			var head = Obj("result", result, "error", error);
			string text = body == NONE ? "true" : ToJson(body).ToJson();
			return "[" + head.ToJson() + "," + Obj("body", text).ToJson() + "]";
		}
	}
}
