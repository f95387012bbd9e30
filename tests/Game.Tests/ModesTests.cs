using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The modes (VR arena lobby, arena battle, events, Cosmic Draft), played as a user through the Player and
	// the server stand-in.
	public class ModesTests
	{
		/// <summary>A new user named `name` to CCC (Play.NewUserToCCC; the girl's card is tapped again should the first tap
		/// come before StartGirls takes taps).</summary>
		static string[] NewUser(string name) => Play.NewUserToCCC.SelectMany(c => c == "text Alice" ? new[] { "text " + name }
			: c == "tap-layer Ae/GirlsSelectCheck:ButtonLeftPos" ? new[] { "wait 30", "tap-layer Ae/GirlsSelectTop:ButtonPos",
				"wait-layer Ae/GirlsSelectCheck:Comment", "wait 10", c } : new[] { c }).ToArray();

		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>The day's login cards at a later visit of CCC, tapped through until its news shows.</summary>
		static readonly string[] PastLoginCards = { "wait-layer Ae/LoginBonusGetWindow:ButtonOk", "wait 10", "tap-layer Ae/LoginBonusGetWindow:ButtonOk",
			"wait 60", "tap 640 360", "wait 80", "tap 640 360", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 60" };

		static readonly string[] ToLobby = {
			"tap-layer Ae/Menu_Right:VrMission", "wait-scene VRMissionLobby", "wait-layer Ae/Arena/ArenaTop:OpponentButton", "wait 60",
		};

		// The lobby shows the user's rank, RP and battle points from the server (battle_point/timeover); with none the
		// opponents show VRMISSION_BP_ERROR; a BP_RECOVER brings one back (recover_one), a BP_RECOVER_FULL the rest
		// (recover_all); at full points the recovery shows VRMISSION_BPREPAIR_NG; the total-RP reward list's reward is claimed
		// (complete_total_rp_reward) and shown. The opponents list the second user (made first); choosing yourself shows
		// VRMISSION_ERROR_MYSELF; the second user's VRMISSION_BATTLE_CONFIRM leads through arena/battle_start to the battle, which
		// runs to its end; arena/battle_end's RP change shows against the opponent's name, then unit/getunit and CCC. Back in
		// the lobby (4 points), the exchange opens the Shop on its "演習" tab: a BP_RECOVER bought for 3 of the 5 VR badges
		// the reward gave, a 10-badge item shows SHOP_ATTENTION; the lobby's recovery then spends the bought item.
		[Fact]
		public void TheArenaLobbyRecoversBattlePointsClaimsARewardAndBattlesTheSecondUser()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_ARENA_BP", "0" },
				{ "GAME_SERVER_NEW_USER", "item:BP_RECOVER=1,item:BP_RECOVER_FULL=1" } });
			play.Run(NewUser("Bob"));
			Directory.Delete(play.DataDir, true);
			var output = play.Run(Cmds(NewUser("Alice"), ToLobby, new[] { "screen",
				"tap-layer Ae/Arena/ArenaTop:OpponentButton", "wait 30", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30",
				"tap-layer Ae/Arena/ArenaTop:BpRepairButton", "wait 30", "tap-layer Ae/MessageBox_05:ButtonYes", "wait 60",
				"tap-layer Ae/Arena/ArenaTop:BpRepairAllButton", "wait 30", "tap-layer Ae/MessageBox_05:ButtonYes", "wait 60",
				"tap-layer Ae/Arena/ArenaTop:BpRepairButton", "wait 30", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30",
				"tap-layer Ae/Arena/ArenaTop:RewardListButton", "wait-layer Ae/Arena/ArenaRewardCell:GetBtn", "wait 60",
				"tap-layer Ae/Arena/ArenaRewardCell#0:GetBtn", "wait 60", "screen", "tap-layer Ae/Arena/ArenaRewardDialog:OkBtn", "wait 30",
				"tap-layer Ae/Menu_Top:ReturnButton", "wait-layer Ae/Arena/ArenaTop:OpponentButton", "wait 60",
				"tap-layer Ae/Arena/ArenaTop:OpponentButton", "wait-layer Ae/Arena/OpponentCell{Bob}:ListCell1", "wait 60",
				"tap-layer Ae/Arena/OpponentCell{Alice}:ListCell1", "wait 30", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30",
				"tap-layer Ae/Arena/OpponentCell{Bob}:ListCell1", "wait 30", "screen", "tap-layer Ae/MessageBox_01:ButtonYes",
				"wait-scene VRBattleBase", "wait-layer Ae/Arena/ArenaResultStatusFlow:EnemyName 9000", "wait 300", "screen",
				"tap 640 360", "wait 150", "tap 640 360", "wait 150", "tap 640 360", "wait 150", "tap 640 360", "wait 150", "tap 640 360",
				"wait-scene CCC" }, PastLoginCards, ToLobby, new[] { "tap-layer Ae/Arena/ArenaTop:TradeShopButton", "wait-scene Shop",
				"wait-layer Ae/ShopIcon:IconBase", "wait 60", "tap-layer Ae/ShopIconLine:IconBase", "wait 30", "tap-layer Ae/ShopPopupWin01:BuyBtn",
				"wait 60", "screen", "tap-layer Ae/ShopPopupWin03:OkBtn", "wait 30", "tap-layer Ae/ShopIcon:IconBase", "wait 30", "screen",
				"tap-layer Ae/ShopPopupWin02:ReturnBtn", "wait 30", "tap-layer Ae/ShopTop:ArenaButton", "wait-scene VRMissionLobby",
				"wait-layer Ae/Arena/ArenaTop:BpRepairButton", "wait 60", "tap-layer Ae/Arena/ArenaTop:BpRepairButton", "wait 30",
				"tap-layer Ae/MessageBox_05:ButtonYes", "wait 60", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(10, screens.Count);
			Assert.Contains("layer RankText text \"2\"", screens[0]);
			Assert.Contains("layer RatingPointText text \"10.00\"", screens[0]);
			Assert.Contains("layer BpNumberR text \"0\"", screens[0]);
			Assert.Contains("layer MainText text \"VRMISSION_BP_ERROR\"", screens[1]);
			Assert.Contains("layer MainText text \"VRMISSION_BPREPAIR_NG\"", screens[2]);
			Assert.Contains("layer BpNumberW text \"5\"", screens[2]);
			Assert.Contains("ae Ae/Arena/ArenaRewardDialog", screens[3]);
			Assert.Contains("layer ItemIcon1 atlas Atlas/ItemIcon/VRBADGE", screens[3]);
			Assert.Contains("layer MainText text \"VRMISSION_ERROR_MYSELF\"", screens[4]);
			Assert.Contains("layer MainText text \"Battle Bob?\"", screens[5]);
			Assert.Contains("layer EnemyName text \"Bob\"", screens[6]);
			Assert.Matches("layer UserRatingPoint(Up|Down) text \"[+-]0\\.\\d\\d\"", screens[6]);
			Assert.Contains("layer TabFontOn text \"演習\"", screens[7]);
			Assert.Contains("layer ArenaNum text \"2\"", screens[7]);
			Assert.Contains("layer StarRresult text \"2\"", screens[7]);
			Assert.Contains("layer Attention text \"SHOP_ATTENTION\"", screens[8]);
			Assert.Contains("layer BpNumberW text \"5\"", screens[9]);
			Assert.Equal(new[] { "VRBattleBase", "CCC" }, Play.Scenes(output).SkipWhile(c => c != "VRBattleBase").Take(2));
			foreach (var call in new[] { "battle_point/timeover", "arena/get_arena_common_data", "battle_point/recover_one",
				"battle_point/recover_all", "arena/complete_total_rp_reward", "arena/battle_start", "arena/battle_end", "shop/buy" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.Contains("POST /api/unit/getunit", play.ServerLog.Substring(play.ServerLog.IndexOf("arena/battle_end")));
		}

		// With an event the server runs, CCC's event list leads to the event page (check_now_event, check_entry); its
		// start plays the event script and opens SelectGirls, where cancel returns to the choice; the chosen girl enters
		// (entry), and a changed difficulty goes to the server (change_difficulty) on the way to Sortie, which lands on that
		// difficulty's event area (AREA_E101_L2, opened by the server while the event runs); its mission 502 is fought as
		// mission 101 is (the first battle won, a withdrawal at the boss) and ends at CCC (sortie/result, Script/MissionEnd).
		// There (the day's login cards), the event page's box button opens the event's box gacha (get_valid_id).
		[Fact]
		public void AnEventIsEnteredWithAChosenGirlItsDifficultyChangedOnTheWayToSortieAndItsBoxOpens()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_EVENT", "1" } });
			var output = play.Run(Cmds(NewUser("Alice"), new[] {
				"tap-layer Ae/Menu_Right:EventButton", "wait-layer Ae/EventListCell:EventBanner", "wait 300", "tap-layer Ae/EventListCell#0:EventBanner",
				"wait-scene SystemEvent", "wait-layer Ae/StargazerTop:Event", "wait 60", "screen", "tap-layer Ae/StargazerTop:EventStartBtn",
				"wait-scene SelectGirls", "wait-layer GirlsName", "wait 60", "tap-layer Ae/GirlsSelectTop:ButtonPos", "wait 60",
				"tap-layer Ae/GirlsSelectCheck:ButtonRightPos", "wait 60", "screen", "tap-layer Ae/GirlsSelectTop:ButtonPos", "wait 60",
				"tap-layer Ae/GirlsSelectCheck:ButtonLeftPos", "wait-scene SystemEvent", "wait-layer Ae/StargazerTop:Event", "wait 60", "screen",
				"tap-layer Ae/StargazerTop:ChangeBtn", "wait 10", "tap-layer Ae/StargazerTop:EventSortieBtn", "wait-scene Sortie",
				"wait-layer Ae/AreaMap/AreaMapArea:StageID", "wait 100", "screen" },
				Play.CCCToStrategyMap.Skip(Play.CCCToStarMap.Length).Select(c => c.Replace("{101}", "{502}")), new[] {
				"wait-layer Ae/GoOrBack:BattleButton", "wait 30", "tap-layer Ae/GoOrBack:BattleButton", "wait-layer Ae/Battle/ResultNextBtn:NextBtn 15000",
				"wait 30", "screen" }, Enumerable.Repeat(new[] { "tap 640 360", "wait 60" }, 10).SelectMany(c => c), new[] {
				"wait-layer ButtonOk 3000", "wait 10", "tap-layer ButtonOk", "wait-layer Ae/GoOrBack:BattleButton", "wait 30",
				"tap-layer Ae/GoOrBack:ButtonL", "wait-scene CCC 6000", "wait-layer Ae/EventLoginBonusGetWindow:ButtonOk", "wait 10",
				"tap-layer Ae/EventLoginBonusGetWindow:ButtonOk", "wait 60", "tap 640 360", "wait 60", "tap 640 360", "wait 30", "tap 640 360" },
				PastLoginCards, new[] { "tap-layer Ae/Menu_Right:EventButton",
				"wait-layer Ae/EventListCell:EventBanner", "wait 300", "tap-layer Ae/EventListCell#0:EventBanner", "wait-scene SystemEvent",
				"wait-layer Ae/StargazerTop:Event", "wait 60", "tap-layer Ae/StargazerTop:EventGachaBtn", "wait-scene Gacha",
				"wait-layer Ae/GachaMain_Event:GachaName1", "wait 30", "screen" }));
			var screens = Play.Screens(output);
			Assert.Contains("layer Event text \"Defeat the event boss to earn tickets.\"", screens[0]);
			Assert.Contains("layer ChangeBtnFont atlas Atlas/StargazerTop:ChangeBtn1", screens[0]);
			Assert.Contains("ae Ae/GirlsSelectTop", screens[1]);
			Assert.DoesNotContain("ae Ae/GirlsSelectCheck", screens[1]);
			Assert.Contains("layer ChangeBtnFont atlas Atlas/StargazerTop:ChangeBtn2", screens[2]);
			Assert.Contains("Script/SystemEventStart", output);
			Assert.Contains("Sortie", Play.Scenes(output));
			Assert.Contains("ae Ae/AreaMap/AREA_E101_L2", screens[3]);
			Assert.Contains("layer StageID text \"502\"", screens[3]);
			Assert.Contains("layer QuestTitle text \"Event Mission (Hard)\"", screens[4]);
			Assert.Contains("Script/MissionEnd", output);
			Assert.Contains("layer GachaName1 text \"Event Box\"", screens[5]);
			foreach (var call in new[] { "System_event/check_now_event", "System_event/check_entry", "System_event/entry",
				"System_event/change_difficulty", "battle/result", "sortie/result" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.Contains("POST /api/Event_gatcha_box/get_valid_id", play.ServerLog);
		}

		// The quest list's Cosmic Draft quest (not cleared) asks to jump; Yes opens the entrance (its top with the held
		// CP inside, over its background), and the menu bar's CCC button leads out.
		[Fact]
		public void AQuestJumpOpensTheCosmicDraftEntranceAndTheMenuLeadsOut()
		{
			using var play = new Play();
			var output = play.Run(Cmds(NewUser("Alice"), new[] {
				"tap-layer QuestButton", "wait-scene Quest", "wait-layer Ae/QuestsCell:InfoBtn", "wait 60",
				"tap-layer Ae/QuestsCell{Enter Cosmic Draft}:InfoBtn", "wait 30", "tap-layer Ae/QuestsConfirm2:YesBtn",
				"wait-scene CosmicDraft", "wait-layer Ae/CosmicDraftTop:HoldCp", "wait 30", "screen", "tap-layer Ae/Menu_Top:CccButton", "wait-scene CCC" }));
			var screen = Play.Screens(output).Single();
			Assert.Contains("ae Ae/CosmicDraftBg", screen);
			Assert.Contains("layer HoldCp ae Ae/CosmicDraftHoldCp", screen);
			Assert.Equal(new[] { "Quest", "CosmicDraft", "CCC" }, Play.Scenes(output).TakeLast(3));
		}
	}
}
