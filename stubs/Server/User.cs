// Stand-in for the game server's user records: the state the server stand-in keeps for one user, in memory, keyed by
// the hash user/create hands out. Each call changes it as it asks; the server computes no other rule of the game.
// Each job group keeps what else it needs in a partial part of its own, next to its handlers (Api<Group>.cs).
using System.Collections.Generic;
using LitJson;

namespace GameServer
{
	partial class User
	{
		public string Hash, Nickname = "", PilotType = "";
		public int FriendId;
		public int Lv = 1, Exp, Tutorial = 1;
		public int Credit, Star, StarBuy;
		/// <summary>Resources by their JSON names: gravity, photon, raremetal, nanomachine.</summary>
		public readonly Dictionary<string, int> Resources = new Dictionary<string, int> {
			{ "gravity", 0 }, { "photon", 0 }, { "raremetal", 0 }, { "nanomachine", 0 },
		};
		/// <summary>Holder limits by their user/login names (robot_holder_max, pilot_holder_max, ...).</summary>
		public readonly Dictionary<string, int> HolderMax = new Dictionary<string, int> {
			{ "robot_holder_max", 50 }, { "pilot_holder_max", 50 }, { "arms_holder_max", 50 }, { "friend_holder_max", 10 },
			{ "material_holder_max", 100 }, { "team_list_max", 1 }, { "observe_holder_max", 1 }, { "repair_holder_max", 1 },
		};
		/// <summary>Units as pilot|robot|arms/get_data answer them, each with its "id" and "type".</summary>
		public readonly List<JsonData> Girls = new List<JsonData>(), Robots = new List<JsonData>(), Arms = new List<JsonData>();
		/// <summary>Materials as get_material answers them, each with its "id" and "type".</summary>
		public readonly List<JsonData> Materials = new List<JsonData>();
		/// <summary>Item and food counts by type.</summary>
		public readonly Dictionary<string, int> Items = new Dictionary<string, int>(), Foods = new Dictionary<string, int>();
		/// <summary>The flags (DataFlag IDs) the calls changed: their state (UserFlagData.STATE) and count; the missions
		/// cleared, by ID, with their best rank (RESULT: S = 0).</summary>
		public readonly Dictionary<string, int> FlagStates = new Dictionary<string, int>(), FlagCounts = new Dictionary<string, int>(),
			Cleared = new Dictionary<string, int>();

		/// <summary>The starting unit user/create gives: girl, robot, arms1, arms2 ids (team 0 until the teams are set).</summary>
		public int[] StartUnit = { 0, 0, 0, 0 };
		/// <summary>The takeover code and password changelog/pass_regist issues; changelog/check and update read them.</summary>
		public string TakeoverCode = "", TakeoverPass = "";

		int nextId_ = 1;
		/// <summary>A new unit id, unique for this user.</summary>
		public int NewId() => nextId_++;
	}
}
