using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Game.Tests
{
	// Team setup, the support unit, the universe map, fleet select and probes, played as a user through
	// the Player and the server stand-in.
	public class SortieTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		// Strategy map: Alice (2 rare metal, 20 free star badges) sorties on mission 101 with Bob, a new user who is not her friend, as
		// her helper. The first battle's cost (resource/reduce) leaves her no rare metal, so at the boss the march cost is
		// short: the battle shop's resource pack (get_battle_shop_list) is offered by MISSION_COST_NG_DIALOG for 10 badges,
		// bought (shop/buy) and the march goes on. She withdraws; the route's end offers Bob a friend request (request_check),
		// sent (Friend/request: Bob's request list holds Alice), then the mission ends at CCC.
		[Fact]
		public void AShortMarchCostIsBoughtAndANonFriendHelperIsAskedToBeAFriend()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "raremetal=2,star=20" } });
			string bob = (string)LitJson.JsonMapper.ToObject(play.Api("user/create", "{\"hash\":\"\",\"nickname\":\"Bob\",\"set_type\":\"TERRA\"}"))["hash"];
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStarMap, new[] {
				"tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapMiniWindow", "wait-layer Ae/SortieBattlePartner{Bob}:PartnerFrame1", "wait 60",
				"tap-layer Ae/SortieBattlePartner#0{Bob}:PartnerFrame1", "wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60",
				"tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait 300", "tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait-layer Ae/GoOrBack:BattleButton", "wait 30",
				"tap-layer Ae/GoOrBack:BattleButton", "wait-layer Ae/Battle/ResultNextBtn:NextBtn 15000", "wait 30" },
				Enumerable.Repeat(new[] { "tap 640 360", "wait 60" }, 10).SelectMany(c => c), new[] {
				"wait-layer ButtonOk 3000", "wait 10", "tap-layer ButtonOk", "wait-layer Ae/MessageBox_05:ButtonYes 3000", "wait 10", "screen",
				"tap-layer Ae/MessageBox_05:ButtonYes", "wait-layer Ae/GoOrBack:BattleButton", "wait 30", "screen",
				"tap-layer Ae/GoOrBack:ButtonL", "wait-layer Ae/FriendApplication:ButtonL 3000", "wait 30", "screen",
				"tap-layer Ae/FriendApplication:ButtonL", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk",
				"wait-scene CCC 6000", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 30", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			Assert.Contains("layer MainText text \"MISSION_COST_NG_DIALOG\"", screens[0]);
			Assert.Contains("layer ItemText text \"Star Badge×10\"", screens[0]);
			Assert.Contains("layer Resource3 text \"01000\"", screens[1]);
			Assert.Contains("layer PartnerName1 text \"Bob\"", screens[2]);
			Assert.Contains("layer MainText text \"MISSION_MAP_FRIEND_REQUEST\"", screens[3]);
			Assert.Contains("screen: CCC", screens[4]);
			Assert.Contains("layer StarBatch text \"10\"", screens[4]);
			foreach (var call in new[] { "shop/get_battle_shop_list", "shop/buy", "Friend/request_check", "Friend/request", "sortie/result" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			var requests = LitJson.JsonMapper.ToObject(play.Api("Friend/get_request_list", "{\"hash\":\"" + bob + "\"}"));
			Assert.Equal("Alice", (string)requests[0]["user"]["nickname"]);
		}

		/// <summary>A returning user's CCC: the day's login card taken, CCC's top room up.</summary>
		static readonly string[] BackAtCCC = Play.ReturningUserToCCC.Concat(new[] {
			"wait-layer Ae/LoginBonusGetWindow:ButtonOk", "wait 10", "tap-layer Ae/LoginBonusGetWindow:ButtonOk",
			"wait 60", "tap 640 360", "wait 80", "tap 640 360", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 60" }).ToArray();

		static readonly string[] ToTeam = { "tap-layer Ae/Menu_CCC:TeamButton", "wait-scene Team", "wait-layer Ae/TeamFrame:UnitNo", "wait 60" };

		/// <summary>Unit `no`'s set-up from the team list, its girl the list's first free one, filled by its auto button, then Decide.</summary>
		static string[] AutoFillUnit(int no) => new[] {
			"tap-layer Ae/TeamFrame{Unit" + no + "}:TapArea2", "wait-layer Ae/TeamUnit{Unit" + no + "}:UnitNo", "wait 60",
			"tap-layer Ae/TeamUnitGirls:TapAreaGirls", "wait-layer Ae/CommonListCell_Girls:TapArea", "wait 60", "tap-layer Ae/CommonListCell_Girls#0:TapArea", "wait 100",
			"tap-layer Ae/TeamUnit:UnitAutoButton", "wait 60", "tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/TeamFrame{Unit1}:GirlsTeam", "wait 60",
		};

		// The lead unit broken up (girl kept, GG and arms off) cannot be decided (TEAM_ERROR_TEXT); its girl changed to
		// Sargas and back (the flagship's line ORG_FLAG), filled again by its auto button it is decided (update_all) and the
		// team, that full lead unit alone, is saved as preset 1 (on the device); unit 2 is decided with another girl (her line
		// ORG_SET). On the next visit (team_all) unit 2 is still hers; a drag moves her to unit 3
		// (update; the drag's page arrows are in Ae/TeamPageArrow); loading preset 1 leaves the lead unit alone (update_all),
		// and the team's auto-form (its filter confirmed) sends update. (A preset unit short of a GG or an arm, as unit 2 with
		// its one arm here, loads with TEAM_LOAD_ERROR: the code's own rule, LoadEquip's flag 4.)
		[Fact]
		public void ATeamIsSetUpAndKeptAndAnIncompleteLeadIsRefused()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToTeam, new[] {
				"tap-layer Ae/TeamFrame{Unit1}:TapArea2", "wait-layer Ae/TeamUnit:UnitNo", "wait 60", "tap-layer Ae/TeamUnit:BreakUpButton", "wait 60",
				"tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 60",
				"tap-layer Ae/TeamUnitGirls:ChangeBtn", "wait-layer Ae/CommonListCell_Girls:TapArea", "wait 60", "tap-layer Ae/CommonListCell_Girls#0:TapArea", "wait 100",
				"tap-layer Ae/TeamUnitGirls:ChangeBtn", "wait-layer Ae/CommonListLine_Girls:TapArea", "wait 60", "tap-layer Ae/CommonListLine_Girls:TapArea", "wait 100",
				"tap-layer Ae/TeamUnit:UnitAutoButton", "wait 60", "tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/TeamFrame{Unit1}:GirlsTeam", "wait 60",
				"tap-layer Ae/TeamTop:TeamSaveButton", "wait 60", "tap-layer Ae/TeamSetSelect:ApplicationBtn", "wait 60" },
				AutoFillUnit(2)));
			Assert.Contains("layer MainText text \"TEAM_ERROR_TEXT\"", Play.Screens(output)[0]);
			Assert.Equal(2, output.Split("play: ORG_FLAG").Length - 1);
			Assert.Contains("play: ORG_SET", output);
			Assert.DoesNotContain("KeyNotFoundException", output);
			Assert.Equal(2, play.ServerLog.Split("POST /api/unit/update_all").Length - 1);
			output = play.Run(Cmds(BackAtCCC, ToTeam, new[] { "screen", "drag-layer Ae/TeamFrame{Unit2}:TapArea2 -80 0", "wait 100", "screen",
				"tap-layer Ae/TeamTop:TeamLoadButton", "wait 60", "tap-layer Ae/TeamSetSelect:ApplicationBtn", "wait 60", "screen",
				"tap-layer Ae/TeamTop:TeamAutoTapArea", "wait 60", "tap-layer Ae/TeamAutoFilterAE_TEAMAUTOFILTER:TapArea", "wait 120" }));
			var unit2 = Play.Screens(output)[0].Split("layer TeamFrame2 ae Ae/TeamFrame")[1].Split("layer TeamFrame1")[0];
			Assert.Contains("layer GirlsTeam atlas Atlas/GirlsTeam/TERRA:GirlsTeam", unit2);
			// the drag from unit 2 onto unit 3 (80 px to its left) moves her there
			Assert.Contains("layer GirlsTeam atlas Atlas/GirlsTeam/TERRA:GirlsTeam", Play.Screens(output)[1].Split("layer TeamFrame3 ae Ae/TeamFrame")[1].Split("layer TeamFrame2")[0]);
			Assert.DoesNotContain("KeyNotFoundException", output);
			// preset 1 loaded (update_all): the lead unit with its GG, no one else
			var loaded = Play.Screens(output)[2];
			Assert.DoesNotContain("TEAM_LOAD_ERROR", loaded);
			Assert.Contains("layer GGTeam atlas Atlas/GGTeam/RB_SIRIUS", loaded.Split("layer TeamFrame1 ae Ae/TeamFrame")[1]);
			Assert.Single(loaded.Split("layer GirlsTeam atlas").Skip(1));
			Assert.Equal(3, play.ServerLog.Split("POST /api/unit/update_all").Length - 1);
			Assert.Equal(2, play.ServerLog.Replace("\r", "").Split("POST /api/unit/update\n").Length - 1);
		}

		// Universe map, fleet select: battle_all fills the areas; the all-missions list shows every open mission, probe P-1 too; area 1's mission 101
		// has no drop log yet (STARMAP_DROPLIST_NODATA); its fleet select lists the helpers (get_planet); a tired girl leads
		// the team, so the sortie shows SORTIE_NG. A rested user (another server) clears 1-1 (its boss won with rank S, as in
		// BattleTests): the server keeps it (sortie/result), and at her next login 1-2 (FLAG_M102, shown once FLAG_M101 is
		// cleared) is entered (SORTIE_HP_WARNING answered Yes if her GG is hurt) and its first battle begins.
		[Fact]
		public void TheUniverseMapLeadsToAMissionWhoseTiredTeamCannotSortie()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "fatigue=0" } });
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStarMap.Take(3), new[] { "tap-layer Ae/UniverseMapListButton:AllMissionBtn", "wait 30",
				"tap-layer Ae/UniverseMapListButton:AllMissionBtn", "wait-layer Ae/UniverseMapListCell_Mission{P-1}:AreaName", "wait 100", "screen" },
				Play.CCCToStarMap.Skip(3).Take(5), new[] { "screen" }, Play.CCCToStarMap.Skip(8), new[] {
				"screen", "tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapDropLogButton", "wait 100", "screen",
				"tap-layer Ae/AreaMap/AREA_M001:AreaMap", "wait 100", "tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapMiniWindow",
				"wait-layer Ae/SortieBattlePartner:PartnerFrame1", "wait 60", "tap-layer Ae/SortieBattlePartner#0:PartnerFrame1",
				"wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60", "tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait 300", "tap-layer Ae/SortieBattleMemberBase:SortieButton",
				"wait-layer Ae/MessageBox_01:ButtonNo", "wait 10", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			foreach (var row in new[] { "1-1", "P-1" }) Assert.Contains("layer AreaName text \"" + row + "\"", screens[0]);
			Assert.DoesNotContain("KeyNotFoundException", output);
			Assert.Contains("layer ListFrameFont1 atlas Atlas/UniverseMap:UniversemapListFrameFont1", screens[1]);
			Assert.Contains("layer AreaName text \"Area 1\"", screens[2]);
			Assert.Contains("layer StageName text \"1-1\"", screens[2]);
			Assert.Contains("layer ItemNameEmpty text \"STARMAP_DROPLIST_NODATA\"", screens[3]);
			Assert.Contains("layer MainText text \"SORTIE_NG\"", screens[4]);
			foreach (var call in new[] { "battle/battle_all", "Friend/get_planet" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.DoesNotContain("POST /api/sortie/start2", play.ServerLog);

			using var rested = new Play();
			var battle = new[] { "wait-layer Ae/GoOrBack:BattleButton", "wait 30", "tap-layer Ae/GoOrBack:BattleButton", "wait-layer Ae/Battle/StrategyTitle:QuestTitle 15000", "wait 300" };
			var result = Enumerable.Repeat(new[] { "tap 640 360", "wait 60" }, 5).SelectMany(c => c);
			rested.Run(Cmds(Play.NewUserToCCC, Play.CCCToStrategyMap, battle, result, new[] { "wait-layer ButtonOk 3000", "wait 10", "tap-layer ButtonOk" }, battle, result,
				new[] { "wait-layer Ae/GetStarGirls{I am Vega. Glad to join your fleet!}:AdvPos 3000", "wait 10", "tap 640 360", "wait-scene CCC 6000" }));
			output = rested.Run(Cmds(Play.ReturningUserToCCC, Play.CCCToStrategyMap.SkipLast(1).Select(c => c.Replace("{101}", "{102}")), new[] {
				"wait 60", "tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene MissionMap" }, battle.Take(3), new[] { "wait-layer Ae/Battle/Main:Time", "screen" }));
			Assert.Contains("ae Ae/Battle/Main", Play.Screens(output)[0]);
			Assert.Contains("\"map_no\":\"102\"", rested.Api("sortie/title_sortie_check", "{\"hash\":\"" + rested.UserHash + "\"}"));
			Assert.Equal(3, rested.ServerLog.Split("POST /api/battle/start").Length - 1);
			Assert.Contains("\"flag\":\"FLAG_M101,FLAG_M102\",\"status\":\"2,1\"", rested.Api("flag/get_list", "{\"hash\":\"" + rested.UserHash + "\"}"));
		}

		static readonly string[] ToReserve = {
			"tap-layer Ae/Menu_Top:MenuButton", "wait-scene SubMenu", "wait-layer Ae/SubMenu/SubMenuTop:FriendBtn", "wait 60",
			"tap-layer Ae/SubMenu/SubMenuTop:FriendBtn", "wait-scene Friend", "wait 200", "tap-layer Ae/SubMenu/FriendTop:ReserveBtn",
			"wait-layer Ae/SubMenu/FriendDetail:GirlsLv", "wait 60",
		};

		// Alice's support unit (her starting unit until she sets one) broken up cannot be decided
		// (FRIEND_RESERVE_ERR); Terra, her GG and two arms picked from the lists are (Friend/set_reserve_unit), and at her
		// next login (login_all reserve) the unit is Terra's. Bob, a new user on the same server, finds Alice's unit among
		// the helpers (Friend/get_planet), picks it and sorties (sortie/start2): MissionMap loads mission 101's layout.
		[Fact]
		public void ASupportUnitIsSetAndHelpsAnotherUsersSortie()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToReserve, new[] {
				"tap-layer Ae/SubMenu/FriendDetail:PartnerFrame1", "wait-layer Ae/TeamUnit:UnitNo", "wait 60", "tap-layer Ae/TeamUnit:BreakUpButton", "wait 60",
				"tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 60",
				"tap-layer Ae/TeamUnitGirls:TapAreaGirls", "wait-layer Ae/CommonListCell_Girls:LvText", "wait 60", "tap-layer Ae/CommonListCell_Girls#0:TapArea", "wait 100",
				"tap-layer Ae/TeamUnitGG:TapAreaGG", "wait-layer Ae/CommonListLine_GGHP:Lv", "wait 60", "tap-layer Ae/CommonListLine_GGHP:TapArea", "wait 100",
				"tap-layer Ae/TeamUnitArms#0:TapAreaArms", "wait-layer Ae/CommonListLine_Arms:Name", "wait 60", "tap-layer Ae/CommonListLine_Arms:TapArea", "wait 100",
				"tap-layer Ae/TeamUnitArms#1:TapAreaArms", "wait-layer Ae/CommonListCell_Arms:Name", "wait 60", "tap-layer Ae/CommonListCell_Arms#1:TapArea", "wait 100",
				"tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/SubMenu/FriendDetail:GirlsLv", "wait 60" }));
			Assert.Contains("layer MainText text \"FRIEND_RESERVE_ERR\"", Play.Screens(output)[0]);
			Assert.Contains("POST /api/Friend/set_reserve_unit", play.ServerLog);
			output = play.Run(Cmds(BackAtCCC, ToReserve, new[] { "wait-layer Ae/SubMenu/FriendDetail:GirlsTeam", "wait 10", "screen" }));
			Assert.Contains("layer GirlsTeam atlas Atlas/GirlsTeam/TERRA:GirlsTeam", Play.Screens(output)[0]);
			Assert.Contains("layer ArmsName2 text \"Chaff Pod", Play.Screens(output)[0]);

			Directory.Delete(play.DataDir, true);	// another device: Bob
			output = play.Run(Cmds(Play.NewUserToCCC.Select(c => c == "text Alice" ? "text Bob" : c), Play.CCCToStarMap, new[] {
				"tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapMiniWindow", "wait-layer Ae/SortieBattlePartner{Alice}:PartnerFrame1", "wait 60", "screen",
				"tap-layer Ae/SortieBattlePartner#0{Alice}:PartnerFrame1", "wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60",
				"tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait 300", "tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait-scene MissionMap" }));
			Assert.Contains("layer PartnerName1 text \"Alice\"", Play.Screens(output)[0]);
			Assert.Equal("MissionMap", Play.Scenes(output).Last());
			foreach (var call in new[] { "Friend/get_planet", "sortie/start2" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
		}

		/// <summary>From CCC to the star map of the probe area (AREA_P001) through the universe map's probe-area list.</summary>
		/// <summary>The Sortie button is tapped again a little later, as a user does when the first tap came before CCC's top
		/// took taps (after a login card, its start clears a scene asked for before it).</summary>
		static readonly string[] ToProbeArea = { "tap-layer Ae/Menu_CCC:SortieButton", "wait 300", "tap-layer Ae/Menu_CCC:SortieButton",
			"wait-scene Sortie", "wait 300" };
		static readonly string[] ProbeList = {
			"tap-layer Ae/UniverseMapListButton:ProbeBtn", "wait 30", "tap-layer Ae/UniverseMapListButton:ProbeBtn",
			"wait-layer Ae/UniverseMapListCell_Area:TapArea", "wait 30", "tap-layer Ae/UniverseMapListCell_Area#0:TapArea",
			"wait-layer Ae/AreaMap/AreaMapArea_Probe:StageID", "wait 60",
		};
		/// <summary>Probe P-1's fleet select, then its probe button once its loads are done (it takes no tap while the loader is busy).</summary>
		static readonly string[] ProbeP1 = {
			"tap-layer Ae/AreaMap/AreaMapArea_Probe{PROVE001}:AreaMapMiniWindow", "wait-layer Ae/SortieProbeMemberBase:TeamName", "wait 300",
			"tap-layer Ae/SortieProbeMemberBase:ProbeButtonArea",
		};

		// Team 1 sent on probe P-1 (unit/probe takes its 120 graviton) is called back (PROBE_CANCEL, probe_cancel);
		// sent again, once the server's probe time is past CCC's probe_check opens the report (probe_complete) with
		// P-1's EXP and resources; P-1 done opens P-2 (FLAG_PROVE002, shown once FLAG_PROVE001 is cleared), but the 110
		// graviton left are too few for it (SORTIE_COST_NG).
		[Fact]
		public void AProbeIsCalledBackThenReportsAndTooFewResourcesRefuseTheNext()
		{
			const int seconds = 20;
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_PROBE_SECONDS", seconds.ToString() }, { "GAME_SERVER_NEW_USER", "gravity=250" } });
			var output = play.Run(Cmds(Play.NewUserToCCC, ToProbeArea, ProbeList, ProbeP1, new[] { "wait-layer Ae/UniverseMapListButton:BattleBtn", "wait 60" },
				ProbeList, new[] { "tap-layer Ae/AreaMap/AreaMapArea_Probe{PROVE001}:ProbeReturnButton", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10",
				"screen", "tap-layer Ae/MessageBox_01:ButtonYes", "wait 100" }));
			Assert.Contains("layer MainText text \"PROBE_CANCEL\"", Play.Screens(output)[0]);
			play.Run(Cmds(BackAtCCC, ToProbeArea, ProbeList, ProbeP1, new[] { "wait-layer Ae/UniverseMapListButton:BattleBtn", "wait 60" }));
			var sent = Stopwatch.StartNew();
			Thread.Sleep(TimeSpan.FromSeconds(seconds + 1) - sent.Elapsed);
			output = play.Run(Cmds(new[] { "wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360", "wait-scene CCC", "wait-layer Ae/CCC/ProbeResultDetail:Result",
				"wait 60", "screen", "tap 640 360", "wait 60", "tap 640 360", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 60" }, ToProbeArea, ProbeList,
				ProbeP1.Select(c => c.Replace("PROVE001", "PROVE002")),
				new[] { "wait-layer Ae/MessageBox_01:ButtonNo", "wait 10", "screen" }));
			var screens = Play.Screens(output);
			foreach (var shown in new[] { "layer Result text \"PROBE_REPORT_SUCCESS\"", "layer QuestTitle text \"Survey\"", "layer GetEXp text \"+50\"",
				"layer Resource1 text \"+100\"", "layer Resource2 text \"+50\"" })
				Assert.Contains(shown, screens[0]);
			Assert.Contains("layer MainText text \"SORTIE_COST_NG\"", screens[1]);
			Assert.Contains("layer Graviton text \"110\"", screens[1]);
			foreach (var call in new[] { "unit/probe_cancel", "unit/probe_complete" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.Equal(2, play.ServerLog.Split("POST /api/unit/probe\n").Length - 1);
		}
	}
}
