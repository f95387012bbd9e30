using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using Xunit;

namespace Game.Tests
{
	// The home screen and its menus, played as a user through the Player and the server stand-in.
	public class HomeTests
	{
		/// <summary>CCC's top room is up: the secretary's message window and the news.</summary>
		static readonly string[] AtTop = { "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 60" };
		/// <summary>The daily login card: its reward window's OK, the claim, then a tap to leave.</summary>
		static readonly string[] LoginCard = {
			"wait-layer Ae/LoginBonusGetWindow:ButtonOk", "wait 10", "tap-layer Ae/LoginBonusGetWindow:ButtonOk",
			"wait 60", "tap 640 360", "wait 80", "tap 640 360",
		};

		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		static string LastScreen(string output) => Play.Screens(output).LastOrDefault() ?? "";

		// The secretary (team 0's leading girl) with her CCC_LOGIN line and the server's ticker; a tap on her plays a
		// voice line; EventButton with no event running is ignored; VR Mission opens VRMissionLobby.
		[Fact]
		public void TheHomeScreenShowsTheSecretaryAndTheTickerAndHerVoiceOnATap()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			var output = play.Run(Cmds(Play.ReturningUserToCCC, LoginCard, AtTop, new[] { "screen", "tap-layer Ae/CCC/SecretaryGirls:TouchArea", "wait 30",
				"tap-layer Ae/Menu_Right:EventButton", "wait 60", "tap-layer Ae/Menu_Right:VrMission", "wait-scene VRMissionLobby" }));
			var screen = Play.Screens(output).First();
			Assert.Contains("layer GirlsPos ae Ae/GirlsFullBL/SIRIUS_FACE01", screen);
			Assert.Contains("layer MessageText text \"CCC_LOGIN\"", screen);
			Assert.Contains("layer Ticker text \"Welcome back to the command centre.\"", screen);
			Assert.Contains("layer EventButton atlas Atlas/Menu_Right:EventFrame2", screen);
			Assert.Matches("play: CCC_SG_TOUCH[123]", output);
			Assert.DoesNotContain("Event_list/get_event_list", play.ServerLog);
			Assert.Contains("VRMissionLobby", Play.Scenes(output));
			Assert.Contains("POST /api/Connection_bind/ccc_all", play.ServerLog);
			Assert.Contains("POST /api/Connection_bind/abs_call_apis", play.ServerLog);
		}

		/// <summary>From CCC's top room: tap BUTTON (Ae/X:NAME), wait for SCENE, come back by the top bar's CccButton.</summary>
		static string[] OpenAndBack(string button, string scene) => new[] { "wait 300", "tap-layer " + button, "wait-scene " + scene,
			"wait-layer Ae/Menu_Top:CccButton", "wait 400", "tap-layer Ae/Menu_Top:CccButton", "wait-scene CCC", "wait-layer Ae/CCC/InfoBase:InfoArea" };

		/// <summary>From the fleet, CccButton keeps the sortie draft; at CCC, SortieButton asks SORTIE_READY_CONFIRM.</summary>
		static readonly string[] SortieDraft = { "tap-layer Ae/Menu_Top:CccButton", "wait-scene CCC", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 300",
			"tap-layer Ae/Menu_CCC:SortieButton", "wait-layer Ae/MessageBox_06:ButtonNo", "wait 10" };

		// The top bar shows the user's state from the server (the day's login bonus, 100 credits, taken), and the
		// welcome mail waiting (notice_check_apis) lights MenuMessage. With a sortie draft kept (the fleet left by the top
		// bar), SortieButton asks SORTIE_READY_CONFIRM: YES opens Sortie at that fleet, NO drops the draft. Then each top-bar
		// and side-bar button opens its scene (SortieButton without the question), and CccButton comes back (the other
		// screens' notice check is Connection_bind/notice_check_apis).
		// MenuButton opens SubMenu, and each of its links opens its scene.
		[Fact]
		public void TheMenuBarAndTheSubMenuOpenTheirScenes()
		{
			using var play = new Play();
			var buttons = new[] { ("Ae/Menu_Top:MenuMessage", "Mail"), ("Ae/Menu_Top:ResourceButton", "Shop"),
				("Ae/Menu_Top:StarBadgeButton", "StarBadgeShop"), ("Ae/Menu_CCC:ShopButton", "Shop"), ("Ae/Menu_CCC:SortieButton", "Sortie"),
				("Ae/Menu_CCC:TeamButton", "Team"), ("Ae/Menu_CCC:FactoryButton", "Factory"), ("Ae/Menu_CCC:StarLobbyButton", "StarLobby"),
				("Ae/Menu_CCC:GachaButton", "Gacha"), ("Ae/Menu_CCC:QuestButton", "Quest") };
			var links = new[] { ("ItemShopBtn", "Shop"), ("StarBadgeShopBtn", "StarBadgeShop"), ("DictionaryBtn", "Dictionary"),
				("OptionBtn", "Option"), ("FriendBtn", "Friend"), ("OtherBtn", "Other"), ("PlayLogBtn", "PlayLog"), ("DateBackUpBtn", "Backup") };
			play.Run(Play.NewUserToCCC);
			// To the fleet of mission 101 (Play.CCCToStrategyMap without its sortie), then back by the top bar.
			var cmds = new List<string>(Cmds(Play.ReturningUserToCCC, LoginCard, AtTop, new[] { "screen", "wait-layer Ae/Menu_Top:MenuMessage_Push 100",
				"wait 300" }, Play.CCCToStrategyMap.SkipLast(4), SortieDraft, new[] { "screen", "tap-layer Ae/MessageBox_06:ButtonYes",
				"wait-scene Sortie", "wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60" }, SortieDraft,
				new[] { "tap-layer Ae/MessageBox_06:ButtonNo", "wait 30" }));
			foreach (var (button, scene) in buttons) cmds.AddRange(OpenAndBack(button, scene));
			var output = play.Run(cmds.ToArray());
			Assert.True(play.ExitCode == 0, string.Join("\n", output.Split('\n').Where(l => l.StartsWith("scene:") || l.StartsWith("wait timeout"))));
			var screen = Play.Screens(output).First();
			foreach (var shown in new[] { "layer Name text \"Alice\"", "layer LV text \"1\"", "layer StarBatch text \"50\"",
				"layer Credits text \"10100\"", "layer Graviton text \"3000\"", "layer SG text \"3/50\"", "layer GG text \"3/50\"" })
				Assert.Contains(shown, screen);
			Assert.Contains("layer MainText text \"SORTIE_READY_CONFIRM\"", Play.Screens(output)[1]);
			Assert.Equal(new[] { "Sortie", "CCC", "Sortie", "CCC" }.Concat(buttons.SelectMany(b => new[] { b.Item2, "CCC" })),
				Play.Scenes(output).SkipWhile(s => s != "CCC").Skip(1));

			cmds = new List<string>(Cmds(Play.ReturningUserToCCC, AtTop));
			foreach (var (button, scene) in links)
				cmds.AddRange(new[] { "wait-layer Ae/Menu_Top:MenuButton", "wait 100", "tap-layer Ae/Menu_Top:MenuButton", "wait-scene SubMenu",
					"wait-layer Ae/SubMenu/SubMenuTop:" + button, "wait 60", "tap-layer Ae/SubMenu/SubMenuTop:" + button, "wait-scene " + scene });
			output = play.Run(cmds.ToArray());
			Assert.DoesNotContain("wait timeout", output);
			Assert.Equal(links.SelectMany(l => new[] { "SubMenu", l.Item2 }), Play.Scenes(output).SkipWhile(s => s != "CCC").Skip(1));
			Assert.Contains("POST /api/Connection_bind/notice_check_apis", play.ServerLog);
		}

		// With an event the server runs, the next day's first CCC shows the event card (its first day's 500 credits
		// taken), then the login card (day 1: 100 credits); a second CCC the same day shows neither. The lit EventButton
		// lists the event's banner (Event_list/get_event_list).
		[Fact]
		public void TheFirstVisitOfADayStampsTheLoginCardsAndASecondShowsNone()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_EVENT", "1" } });
			play.Run(Play.NewUserToCCC);
			var output = play.Run(Cmds(Play.ReturningUserToCCC, new[] {
				"wait-layer Ae/EventLoginBonusGetWindow:ButtonOk", "wait 10", "screen", "tap-layer Ae/EventLoginBonusGetWindow:ButtonOk",
				"wait 60", "tap 640 360", "wait 60", "tap 640 360", "wait 30", "tap 640 360" }, LoginCard, AtTop,
				new[] { "screen", "tap-layer Ae/Menu_Right:EventButton", "wait-layer Ae/EventListCell:EventBanner", "wait 30", "screen" }));
			var card = Play.Screens(output)[0];
			Assert.Contains("layer Title text \"Star Festival\"", card);
			Assert.Contains("layer RewardItemNum text \"×500\"", card);
			var top = Play.Screens(output)[1];
			Assert.Contains("layer Credits text \"10600\"", top);
			Assert.Contains("layer EventButton atlas Atlas/Menu_Right:EventFrame1", top);
			Assert.Contains("play: LOGIN_BONUS", output);
			Assert.Contains("POST /api/board/check", play.ServerLog);
			Assert.Contains("POST /api/Event_list/get_event_list", play.ServerLog);
			Assert.Contains("ae Ae/EventListCell", LastScreen(output));

			output = play.Run(Cmds(Play.ReturningUserToCCC, AtTop, new[] { "screen" }));
			Assert.DoesNotContain("LoginBonus", LastScreen(output));
			Assert.Contains("layer Credits text \"10600\"", LastScreen(output));
		}

		// The news web view's link ("OpenURL") opens CCCInfo, which opens INFO_TOP in the browser, and CCC comes back. The link
		// is taken only once the top runs again after the login card (its UpdateStart clears a scene asked for before), which
		// can take some frames after the top shows under load.
		[Fact]
		public void TheNewsLinkOpensTheInfoPageInTheBrowserAndCCCComesBack()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			var output = play.Run(Cmds(Play.ReturningUserToCCC, LoginCard, AtTop, new[] { "wait 300", "webview OpenURL", "wait 10", "wait-scene CCC" }));
			var after = output.Substring(output.IndexOf("scene: CCCInfo", StringComparison.Ordinal));
			Assert.Contains("Application.OpenURL: https://www.game-site.example/web/info_top", after);
			Assert.Contains("scene: CCC ", after);
		}

		// Revival set-up through the server's own API that the program calls: the girls the battle reports lost (battle/result
		// DEAD_IDS), and, for the mistake, the badges a star-badge gacha draw takes (Gt_normal/lottery, 50 badges).
		/// <summary>The user the Player signed in as; the ids of two of her girls not leading team 0, now lost.</summary>
		static (string hash, int[] lost) LoseTwoGirls(Play play)
		{
			string hash = play.UserHash;
			var girls = JsonMapper.ToObject(play.Api("pilot/get_ids", new JsonData { ["hash"] = hash }.ToJson()));
			var lost = new[] { (int)girls[1]["id"], (int)girls[2]["id"] };
			play.Api("battle/result", new JsonData { ["hash"] = hash, ["dead_ids"] = string.Join(",", lost) }.ToJson());
			return (hash, lost);
		}

		static readonly string[] RevivalWindow = { "wait-layer Ae/ReturnEarthWin:Hex1_Girls", "wait 60" };

		// Girls lost in battle are listed for revival when CCC opens from Title; OK with nobody checked asks
		// RETURN_EARTH_REVIVAL_CHECK_TEXT1; the first checked costs one star badge (pilot/revival) and is back; the other
		// plays the return to Earth with her name and RETURN_EARTH_TEXT, and at the next CCC (flag/get_list in ccc_all) she
		// has left (the CCC log names her).
		[Fact]
		public void LostGirlsAreRevivedForABadgeOrReturnToEarth()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			LoseTwoGirls(play);
			var output = play.Run(Cmds(Play.ReturningUserToCCC, RevivalWindow, new[] { "screen",
				"tap-layer Ae/ReturnEarthWin:ButtonYes", "wait-layer Ae/MessageBox_01:ButtonNo", "wait 10", "screen",
				"tap-layer Ae/MessageBox_01:ButtonNo", "wait 30", "tap-layer Ae/ReturnEarthWin:Hex1_Girls", "wait 20",
				"tap-layer Ae/ReturnEarthWin:ButtonYes", "wait-layer Ae/MessageBox_05:ButtonYes", "wait 10", "tap-layer Ae/MessageBox_05:ButtonYes",
				"wait-layer Ae/ReturnEarthText:Font", "wait 60", "screen", "wait-scene CCC", "wait-layer Ae/CCC/CccLogCell{>Sargas}:CccLogText", "screen" }));
			var screens = Play.Screens(output);
			Assert.Contains("layer Hex1_LV text \"LV1\"", screens[0]);
			Assert.Contains("layer Hex2_LV text \"LV1\"", screens[0]);
			Assert.Contains("layer MainText text \"RETURN_EARTH_REVIVAL_CHECK_TEXT1\"", screens[1]);
			Assert.Contains("POST /api/pilot/revival", play.ServerLog);
			Assert.Contains("layer Font text \"Sargas[SARGAS]\\nRETURN_EARTH_TE", screens[2]);
			Assert.Contains("play: BTL_SPACEBURIAL", output);
			Assert.Contains("layer CccLogText text \">Sargas\"", screens[3]);
			Assert.Contains("layer StarBatch text \"49\"", screens[3]);
			Assert.Contains("layer SG text \"2/50\"", screens[3]);
		}

		// Revival mistake: with too few badges the confirmation counts them red (DIALOG_POSSESSION_RED) and YES opens SimpleShop's
		// star-badge pack, whose purchase the billing stand-in answers unpaid (SBSHOP_SOOMLA_ERROR_0).
		[Fact]
		public void WithTooFewBadgesTheRevivalOffersThePackWhichStaysUnpaid()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			var (hash, _) = LoseTwoGirls(play);
			play.Api("Gt_normal/lottery", new JsonData { ["hash"] = hash, ["button_num"] = "2" }.ToJson());
			var output = play.Run(Cmds(Play.ReturningUserToCCC, RevivalWindow, new[] {
				"tap-layer Ae/ReturnEarthWin:Hex1_Girls", "wait 20", "tap-layer Ae/ReturnEarthWin:ButtonYes",
				"wait-layer Ae/MessageBox_05:ButtonYes", "wait 10", "screen", "tap-layer Ae/MessageBox_05:ButtonYes",
				"wait-layer Ae/PayCell:PayBtn", "wait 30", "tap-layer Ae/PayCell:PayBtn", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen" }));
			Assert.Contains("layer CountText text \"DIALOG_POSSESSION_RED\"", Play.Screens(output)[0]);
			Assert.Contains("layer MainText text \"SBSHOP_SOOMLA_ERROR_0", LastScreen(output));
			Assert.DoesNotContain("POST /api/pilot/revival", play.ServerLog);
		}
	}
}
