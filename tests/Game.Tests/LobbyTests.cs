using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The star lobby, played as a user through the Player and the server stand-in: from CCC through the menu's
	// StarLobbyButton to the lounge, then each room's button.
	public class LobbyTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>From CCC to the lounge, and back to it from a room through the side menu.</summary>
		static readonly string[] ToLounge = { "tap-layer StarLobbyButton", "wait-scene StarLobby", "wait-layer Ae/StarLobbyGirls:GirlsPos", "wait 60" };
		static readonly string[] BackToLounge = { "tap-layer Ae/Menu_Side:StarLobbyButton", "wait-layer Ae/StarLobbyButton:CookingNameText", "wait 30" };
		/// <summary>A room's first list (BaseSelectBtn of its top layout) once its cells are up.</summary>
		static string[] OpenList(string room, string top) => new[] { "tap-layer Ae/StarLobbyButton:" + room, "wait-layer Ae/" + top + ":BaseSelectBtn",
			"wait 30", "tap-layer Ae/" + top + ":BaseSelectBtn", "wait-layer Ae/CommonListCell_Girls:GirlsIcon", "wait 30" };
		/// <summary>Taps through a training result back to the room.</summary>
		static readonly string[] PastResult = { "tap 640 360", "wait 30", "tap 640 360", "wait 30", "tap 640 360", "wait 60" };

		// A new user holds Sirius (team 0), Terra and Sargas. The lounge shows one of her girls, whose voice line plays
		// in her message window on a tap. Cooking: the rice ball spends its rice, and its buff runs in the menu bar. Terra's
		// rank-up takes its credit and alloy and shows the next level cap. Evolution: Sargas (level 1 of 10) shows RankUpBtnFont03
		// and her tap is ignored; Terra becomes Terra Kai. Power-up: Sirius takes Terra Kai, who is ranked up (a trained source
		// asks TRAINING_POWERUP_WARNING), and shows her new stats. Dismissal: No keeps Sargas, Yes lets her go with her farewell.
		[Fact]
		public void TheLoungesRoomsCookRankUpEvolvePowerUpAndDismissTheUsersGirls()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToLounge, new[] { "tap-layer Ae/StarLobbyGirls:TapArea", "wait 30", "screen",
				// Cooking
				"tap-layer Ae/StarLobbyButton:CookBtnTapArea", "wait-layer Ae/CookCell:CookingName", "wait 60",
				"tap-layer Ae/CookCell{Rice Ball}:CellTapArea", "wait 30", "tap-layer Ae/CookTop:CookConfirmBtn", "wait-layer Ae/MessageBox_01:ButtonYes",
				"wait 10", "tap-layer Ae/MessageBox_01:ButtonYes", "wait-layer Ae/CookComplete:CookCompleteName", "wait 30", "screen",
				"tap-layer Ae/CookComplete:CompleteOkBtn", "wait-layer Ae/StarLobbyButton:CookingNameText", "wait 30", "screen" },
				// Rank-up
				OpenList("RankUpBtnTapArea", "GirlsRankUpTopBefore"), new[] { "tap-layer Ae/CommonListCell_Girls#0:TapArea",
				"wait-layer Ae/GirlsRankUpTopAfter:SGName", "wait 30", "tap-layer Ae/GirlsRankUpTopAfter:RankUpBtn", "wait-layer Ae/GirlsRankUpBG:Name",
				"wait 30", "screen" }, PastResult, BackToLounge,
				// Evolution
				OpenList("EvoLutionUpBtnTapArea", "GirlEvolutionTopBefore"), new[] { "tap-layer Ae/CommonListCell_Girls#0:TapArea",
				"wait-layer Ae/GirlsEvolutionTopAfter:SGName", "wait 30", "tap-layer Ae/GirlsEvolutionTopAfter:EvolutionBtn", "wait 30", "screen",
				"tap-layer Ae/GirlsEvolutionTopAfter:BaseChangeBtn", "wait-layer Ae/CommonListLine_Girls:GirlsIcon", "wait 30",
				"tap-layer Ae/CommonListLine_Girls:TapArea", "wait 60", "tap-layer Ae/GirlsEvolutionTopAfter:EvolutionBtn",
				"wait-layer Ae/GirlsEvolutionBG:Name", "wait 30", "screen" }, PastResult, BackToLounge,
				// Power-up
				OpenList("PowerUpBtnTapArea", "GirlsPowerUpSelectBefore"), new[] { "tap-layer Ae/CommonListLine_Girls:TapArea",
				"wait-layer Ae/GirlsPowerUpSelectAfter:SGName", "wait 30", "tap-layer Ae/GirlsPowerUpSelectAfter:MergeSelectBtn",
				"wait-layer Ae/CommonListLine_Girls:GirlsIcon", "wait 30", "tap-layer Ae/CommonListLine_Girls:TapArea", "wait 30",
				"tap-layer Ae/CommonList:DecisionButton", "wait 60", "tap-layer Ae/GirlsPowerUpSelectAfter:StatusUPBtn",
				"wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "screen", "tap-layer Ae/MessageBox_01:ButtonYes",
				"wait-layer Ae/GirlsPowerUpStatus:Physical", "wait 30", "screen" }, PastResult, BackToLounge,
				// Dismissal
				new[] { "tap-layer Ae/StarLobbyButton:GirlsDismissTapArea", "wait-layer Ae/CommonListLine_Girls:GirlsIcon", "wait 30", "screen",
				"tap-layer Ae/CommonListLine_Girls:TapArea", "wait-layer Ae/MessageBox_01:ButtonNo", "wait 10", "screen",
				"tap-layer Ae/MessageBox_01:ButtonNo", "wait 30", "tap-layer Ae/CommonListLine_Girls:TapArea", "wait-layer Ae/MessageBox_01:ButtonYes",
				"wait 10", "tap-layer Ae/MessageBox_01:ButtonYes", "wait-layer Ae/StarLobbyDismiss:MessageText", "wait 200", "screen",
				"tap 640 360", "wait 30", "tap 640 360", "wait 120", "screen" }));
			var s = Play.Screens(output);
			Assert.Equal(12, s.Count);
			// Lounge
			Assert.Matches("layer GirlsPos ae Ae/GirlsFullBL/(SIRIUS|TERRA|SARGAS)_FACE01", s[0]);
			Assert.Matches("layer MessageText text \"CCC_SG_TOUCH[123]\"", s[0]);
			Assert.Matches("play: CCC_SG_TOUCH[123]", output);
			// Cooking
			foreach (var call in new[] { "recipe/get_list", "food/get_data", "cook/start_cook" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			Assert.Contains("layer CookCompleteName text \"Rice Ball\"", s[1]);
			Assert.Contains("layer CookIconNum text \"COOK_FOOD_NUM_RED\"", s[1]);	// 3 rice less 2: too few for another
			Assert.Matches("layer CookingEffectTime text \"0:59:\\d\\d\"", s[2]);
			Assert.Contains("layer CookingEffectText text \"Rice Ball\"", s[2]);
			Assert.Contains("layer CookingNameText text \"Rice Ball\"", s[2]);
			// Rank-up
			Assert.Contains("POST /api/pilot/rankup", play.ServerLog);
			foreach (var shown in new[] { "layer Name text \"Terra\"", "layer Lv text \"20\"", "layer LvNext text \"30\"", "layer Credits text \"9000\"" })
				Assert.Contains(shown, s[3]);
			// Evolution
			Assert.Contains("layer SGName text \"Sargas\"", s[4]);
			Assert.Contains("layer EvolutionBtnFont atlas Atlas/GirlsEvolution:RankUpBtnFont03", s[4]);
			Assert.Contains("layer Name text \"Terra Kai\"", s[5]);
			Assert.Contains("layer GirlsPos atlas Atlas/GirlsFull/TERRA_KAI:ChipAdd", s[5]);
			Assert.Single(play.ServerLog.Split('\n'), l => l.Contains("POST /api/pilot/evolution"));
			Assert.Contains("play: RBY_SG_EVOL", output);
			// Power-up
			Assert.Contains("layer MainText text \"TRAINING_POWERUP_WARNING\"", s[6]);
			Assert.Contains("layer Physical text \"305\"", s[7]);
			Assert.Contains("layer Melee text \"55\"", s[7]);
			Assert.Contains("play: RBY_SG_PILE", output);
			// Dismissal
			Assert.Contains("layer GirlsIcon atlas Atlas/GirlsHex/SARGAS:BuildSelectFont", s[8]);
			Assert.DoesNotContain("Atlas/GirlsHex/SIRIUS", s[8]);
			Assert.Contains("layer MainText text \"DISMISSAL_CONF_TEXT\"", s[9]);
			Assert.Single(play.ServerLog.Split('\n'), l => l.Contains("POST /api/pilot/dismissal"));
			Assert.Contains("layer MessageText text \"RBY_SG_RELEASE\"", s[10]);
			Assert.Contains("play: RBY_SG_RELEASE", output);
			Assert.Contains("layer Count text \"1/50\"", s[11]);
			Assert.DoesNotContain("Atlas/GirlsHex/SARGAS", s[11]);
		}

		// The girl list and Sirius's card; her stamina (the girls' fatigue 40) comes back for the recovery item, after which her stamina
		// button says DIALOG_STAMINA_MAX. With one rice, auto-cooking finds nothing to cook: COOK_CANTSTART_TEXT. Terra and
		// Sargas dismissed, and Sirius's team sent on probe P-1, no girl is left to cook: the lounge shows COOK_NO_GIRL_TEXT.
		[Fact]
		public void AGirlsStaminaComesBackForAnItemAndCookingNeedsFoodAndAGirl()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "fatigue=40,item:RECOVER=1,food:FOOD_RICE01=1,gravity=120" } });
			var dismiss = new[] { "tap-layer Ae/CommonListLine_Girls:TapArea", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer Ae/MessageBox_01:ButtonYes",
				"wait-layer Ae/StarLobbyDismiss:MessageText", "wait 200", "tap 640 360", "wait 30", "tap 640 360", "wait 120" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToLounge, new[] {
				"tap-layer Ae/StarLobbyButton:GirlsListTapArea", "wait-layer Ae/CommonListCell_Girls:GirlsIcon", "wait 30", "screen",
				"tap-layer Ae/CommonListLine_Girls:TapArea", "wait-layer Ae/Status/GirlsStatus:Name", "wait 30",
				"tap-layer StaminaBtn", "wait-layer Ae/MessageBox_03:ButtonYes", "wait 10", "screen",
				"tap-layer Ae/MessageBox_03:ButtonYes", "wait 60", "tap-layer StaminaBtn", "wait-layer Ae/MessageBox_02:ButtonOk",
				"wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30",
				"tap-layer Ae/Menu_Side:StarLobbyButton", "wait-layer Ae/StarLobbyButton:GirlsListTapArea", "wait 60",
				"tap-layer Ae/StarLobbyButton:CookBtnTapArea", "wait-layer Ae/CookCell:CookingName", "wait 60",
				"tap-layer Ae/CookListBase:CookPickBtn", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen",
				"tap-layer Ae/MessageBox_02:ButtonOk", "wait 30" }, BackToLounge, new[] { "tap-layer Ae/StarLobbyButton:GirlsDismissTapArea",
				"wait-layer Ae/CommonListLine_Girls:GirlsIcon", "wait 30" }, dismiss, dismiss, new[] { "tap-layer Ae/Menu_Side:SortieButton",
				"wait-scene Sortie", "wait 300", "tap-layer Ae/UniverseMapListButton:ProbeBtn", "wait 30", "tap-layer Ae/UniverseMapListButton:ProbeBtn",
				"wait-layer Ae/UniverseMapListCell_Area:TapArea", "wait 30", "tap-layer Ae/UniverseMapListCell_Area#0:TapArea",
				"wait-layer Ae/AreaMap/AreaMapArea_Probe:StageID", "wait 60", "tap-layer Ae/AreaMap/AreaMapArea_Probe{PROVE001}:AreaMapMiniWindow",
				"wait-layer Ae/SortieProbeMemberBase:TeamName", "wait 60", "tap-layer Ae/SortieProbeMemberBase:ProbeButtonArea",
				"wait-layer Ae/UniverseMapListButton:BattleBtn", "wait 60" }, ToLounge, new[] { "screen" }));
			var s = Play.Screens(output);
			Assert.Equal(5, s.Count);
			Assert.Contains("layer Count text \"3/50\"", s[0]);
			foreach (var girl in new[] { "SIRIUS", "TERRA", "SARGAS" }) Assert.Contains("Atlas/GirlsHex/" + girl + ":BuildSelectFont", s[0]);
			foreach (var shown in new[] { "layer GirlsName text \"Sirius\"", "layer Class text \"A ROBOT_TYPE_ATTACKER\"", "layer MainText text \"GIRLS_STATUS_FATIGUE_RECOVER\"",
				"layer ItemText1 text \"Recovery Drink×1\"", "layer ItemText2 text \"Star Badge×5\"" })
				Assert.Contains(shown, s[1]);
			Assert.Contains("POST /api/shop/get_dialog_item", play.ServerLog);
			Assert.Single(play.ServerLog.Split('\n'), l => l.Contains("POST /api/pilot/recovery"));
			Assert.Contains("layer MainText text \"DIALOG_STAMINA_MAX\"", s[2]);
			Assert.Contains("layer MainText text \"COOK_CANTSTART_TEXT\"", s[3]);
			Assert.DoesNotContain("cook/start_cook", play.ServerLog);
			Assert.Equal(2, play.ServerLog.Split("POST /api/pilot/dismissal\n").Length - 1);
			Assert.Contains("POST /api/unit/probe\n", play.ServerLog);
			Assert.Contains("layer GirlsPos ae Ae/GirlsFullBL/SUBCAPTAIN_FACE01", s[4]);
			Assert.Contains("layer NoGirlsText text \"COOK_NO_GIRL_TEXT\"", s[4]);
		}
	}
}
