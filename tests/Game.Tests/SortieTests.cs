using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// Team setup, the support unit, the universe map, fleet select and probes (jobs J25-J28, J32), played as a user through
	// the Player and the server stand-in.
	public class SortieTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		// J27, J28: battle_all fills the areas; area 1's mission 101 has no drop log yet (STARMAP_DROPLIST_NODATA); its fleet
		// select lists the helpers (get_planet); a tired girl leads the team, so the sortie shows SORTIE_NG.
		[Fact]
		public void TheUniverseMapLeadsToAMissionWhoseTiredTeamCannotSortie()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "fatigue=0" } });
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStarMap, new[] {
				"screen", "tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapDropLogButton", "wait 100", "screen",
				"tap-layer Ae/AreaMap/AREA_M001:AreaMap", "wait 100", "tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapMiniWindow",
				"wait-layer Ae/SortieBattlePartner:PartnerFrame1", "wait 60", "tap-layer Ae/SortieBattlePartner#0:PartnerFrame1",
				"wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60", "tap-layer Ae/SortieBattleMemberBase:SortieButton",
				"wait-layer Ae/MessageBox_01:ButtonNo", "wait 10", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Contains("layer AreaName text \"Area 1\"", screens[0]);
			Assert.Contains("layer StageName text \"1-1\"", screens[0]);
			Assert.Contains("layer ItemNameEmpty text \"STARMAP_DROPLIST_NODATA\"", screens[1]);
			Assert.Contains("layer MainText text \"SORTIE_NG\"", screens[2]);
			foreach (var call in new[] { "battle/battle_all", "Friend/get_planet" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.DoesNotContain("POST /api/sortie/start2", play.ServerLog);
		}
	}
}
