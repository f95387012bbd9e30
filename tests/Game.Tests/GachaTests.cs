using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garrimex;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
	// Gacha and shop, played as a user through the Player and the server stand-in.
	public class GachaTests
	{
		/// <summary>A new user (with these start holdings, GAME_SERVER_NEW_USER) from the start to CCC, then the menu's
		/// Gacha button and these commands (after its banners load: the top takes no tap before); returns the Player output.</summary>
		static string Gacha(Play play, params string[] commands) => play.Run(Play.NewUserToCCC
			.Concat(new[] { "tap-layer Ae/Menu_CCC:GachaButton", "wait-scene Gacha", "wait-layer Ae/GachaTop:Observation", "wait 300" })
			.Concat(commands).ToArray());

		static Play NewPlay(string start = null) => new Play(start == null ? null : new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", start } });

		static void Called(Play play, params string[] calls)
		{
			foreach (var call in calls) Assert.Contains("POST /api/" + call + "\n", play.ServerLog.Replace("\r", ""));
		}

		// The gacha top, the event box gacha and the new girl presentation in the gacha scene: the gacha top shows the server's four banners (the event one while the server
		// runs the event box); the event box drawn empty with 14 tickets reveals its girl, shows its gear prize (a tap on its
		// status), lists the other prizes, and is reset after GACHA_BOX_RESET.
		[Fact]
		public void GachaTopOpensTheEventBoxWhichIsDrawnEmptyRevealsItsGirlAndIsReset()
		{
			using var play = NewPlay("item:GACHA_TICKET01=14");
			string output = Gacha(play, "screen", "tap-layer Ae/GachaTop:Event", "wait-layer Ae/GachaMain_Event:ReminderText", "wait-layer Ae/GachaMain_Event:MainProduct", "wait 60",
				"tap-layer Ae/GachaMain_Event:GachaBtn3", "wait-layer Ae/GetStarGirls:AdvPos", "wait 200", "screen",
				"tap 640 360", "wait 30", "tap 640 360", "wait 30", "tap 640 360", "wait-layer Rank1", "wait 20", "tap-layer Rank1", "wait-layer Rank1",
				"wait 20", "tap-layer Rank1", "wait-layer Ae/CommonListCell_EventGirls:GirlsIcon", "wait 60", "screen", "tap-layer Ae/GachaResult_Event:OkBtn",
				"wait-layer Ae/GachaMain_Event:ResetBtn", "wait 60", "screen", "tap-layer Ae/GachaMain_Event:ResetBtn", "wait-layer Ae/MessageBox_01:MainText",
				"wait 10", "screen", "tap-layer Ae/MessageBox_01:ButtonYes", "wait 120", "screen",
				"tap-layer Ae/GachaMain_Event:BoxInfoBtn", "wait-layer Ae/StargazerListCell:Remainder", "wait 60", "screen");
			var screens = Play.Screens(output);
			Assert.Equal(7, screens.Count);
			foreach (var banner in new[] { "Observation", "Event", "StarBadge", "Material" })
				Assert.Contains("layer " + banner + " atlas", screens[0]);
			Assert.Contains("GET /production/banner/Android/event_mini.unity3d", play.ServerLog);
			Assert.Contains("layer NamePos text \"Terra\"", screens[1]);
			Assert.Contains("layer GirlsIcon atlas Atlas/GirlsHex/TERRA", screens[2]);
			Assert.Contains("layer GGPos atlas Atlas/GGList/RB_VEGA", screens[2]);
			Assert.Contains("layer ReminderText text \"0/14\"", screens[3]);
			Assert.Contains("layer MainText text \"GACHA_BOX_RESET\"", screens[4]);
			Assert.Contains("layer ReminderText text \"14/14\"", screens[5]);
			Assert.Contains("layer Remainder text \"6\"", screens[6]);
			Called(play, "Gt_top/get", "pilot/get_observe_state", "System_event/check_now_event", "Event_gatcha_box/get_valid_id",
				"Event_gatcha_box/get_prize_list", "Event_gatcha_box/play", "Event_gatcha_box/reset");
		}

		// The observation draw with the reveal room: costs above the held resources are refused; then a free dock, the
		// costs, OBSERVATION_CONFIRM, the rapid finish with star badges, the check on the finished dock and the new girl.
		[Fact]
		public void AnObservationTakesItsCostsFinishesRapidlyAndRevealsTheGirl()
		{
			using var play = NewPlay("gravity=500");
			string output = Gacha(play, "tap-layer Ae/GachaTop:Observation", "wait-layer Ae/ObservationDockBase:DockMain_Dock1", "wait 60",
				"tap-layer TapArea", "wait-layer ObservationMainButton", "wait 30",
				"tap-layer GravitonBtn", "wait-layer DR_button1", "wait 10", "tap-layer DR_button1", "wait 10", "tap-layer DR_button3", "wait 10",
				"tap-layer ObservationMainButton", "wait-layer Ae/MessageBox_01:MainText", "wait 10", "screen", "tap-layer Ae/MessageBox_01:ButtonNo", "wait 30",
				"tap-layer GravitonBtn", "wait-layer DR_button2", "wait 10", "tap-layer DR_button2", "wait 10", "tap-layer DR_button3", "wait 10",
				"tap-layer ObservationMainButton", "wait-layer Ae/MessageBox_01:MainText", "wait 10", "screen", "tap-layer Ae/MessageBox_01:ButtonYes",
				"wait-layer HurryupBtn_Dock1", "wait 30", "tap-layer HurryupBtn_Dock1", "wait-layer Ae/MessageBox_03:MainText", "wait 10", "screen",
				"tap-layer Ae/MessageBox_03:ButtonNo", "wait-layer ObservationEnd", "wait 30", "tap-layer TapArea", "wait-layer Ae/GetStarGirls:AdvPos", "wait 200", "screen");
			var screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			Assert.Contains("layer MainText text \"OBSERVATION_WARNING_OVER_RES\"", screens[0]);
			Assert.Contains("layer MainText text \"OBSERVATION_CONFIRM\"", screens[1]);
			Assert.Contains("layer MainText text \"OBSERVATION_RAPID_CONFIRM\"", screens[2]);
			Assert.Contains("layer Graviton text \"400\"", screens[2]);
			Assert.Contains("layer Hour_1 atlas", screens[2]);
			Assert.Matches("layer AdvPos text \"I am [A-Za-z]+\\. Glad to join your fleet!\"", screens[3]);
			Assert.Matches("layer TypePos text \"ROBOT_TYPE_[A-Z]+\"", screens[3]);
			Assert.Matches("layer PhysicalMax text \"[0-9]+\"", screens[3]);
			Assert.Contains("layer SG text \"4/50\"", screens[3]);
			Called(play, "pilot/observe", "shop/get_dialog_item", "pilot/observe_rapid", "pilot/observe_check", "pilot/observe_complete");
		}

		// A single and a ten-fold star-badge draw through the capsule cinema list the drawn GG and arms, which join the
		// hangar; with too few bought badges the third button shows SB_GACHA_SB_BUY_NONE, whose Yes opens StarBadgeShop.
		// A draw page takes taps once its banner shows (MainProduct).
		[Fact]
		public void StarBadgeDrawsListTheirGearAndTooFewBadgesLeadToTheBadgeShop()
		{
			using var play = NewPlay("star=55");
			// The capsule cinema waits for a tap on each prize it shows (its status has a Rank1 layer; the result's cells do
			// not take a tap there): one for a single draw, up to ten for ten (a tap between two prizes may go unheeded).
			string[] tapPrize = { "wait-layer Rank1", "wait 20", "tap-layer Rank1" };
			string[] result = { "wait-layer Ae/GachaResult_StarBadge:OkBtn", "wait 60", "screen", "tap-layer Ae/GachaResult_StarBadge:OkBtn" };
			string output = Gacha(play, new[] { "tap-layer Ae/GachaTop:StarBadge", "wait-layer Ae/GachaMain_StarBadge:MainProduct", "wait 60",
				"tap-layer Ae/GachaMain_StarBadge:Btn1" }.Concat(tapPrize).Concat(result).Concat(new[] { "wait-layer Ae/GachaMain_StarBadge:MainProduct",
				"wait 60", "tap-layer Ae/GachaMain_StarBadge:Btn2" }).Concat(Enumerable.Repeat(tapPrize, 20).SelectMany(t => t)).Concat(result)
				.Concat(new[] { "wait-layer Ae/GachaMain_StarBadge:MainProduct", "wait 60", "tap-layer Ae/GachaMain_StarBadge:Btn3", "wait 30", "screen",
				"tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene StarBadgeShop" }).ToArray());
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Matches("layer Cell01 ae Ae/CommonListCell_(GGHP|Arms)", screens[0]);
			Assert.Contains("layer StarBatch text \"50\"", screens[0]);
			Assert.Matches("layer Cell10 ae Ae/CommonListCell_(GGHP|Arms)", screens[1]);
			Assert.Matches("layer (OnlyName text \"(SIRIUS|TERRA|SARGAS|VEGA)\"|ArmsPos atlas Atlas/ArmsList/)", screens[1]);
			int robots = Regex.Matches(screens[0] + screens[1], "ae Ae/CommonListCell_GGHP").Count;
			Assert.Contains("layer GG text \"" + (3 + robots) + "/50\"", screens[1]);
			Assert.Contains("layer StarBatch text \"0\"", screens[1]);
			Assert.Contains("layer MainText text \"SB_GACHA_SB_BUY_NONE\"", screens[2]);
			Assert.Equal("StarBadgeShop", Play.Scenes(output).Last());
			Called(play, "Gt_normal/get_valid_id", "Gt_normal/lottery");
		}

		// The material gacha and its storage-full dialog at the cap: ten material draws for 10000 credits are listed and fill the warehouse (500 slots, its cap);
		// the next draw first asks the server for DOPEN_MATERIAL and shows DIALOG_MATERIAL_HOLDER_MAX, whose Yes at the cap
		// shows DIALOG_EXPAND_ERROR, and whose No opens Factory.
		[Fact]
		public void MaterialDrawsFillTheWarehouseWhoseDialogsShowTheCapAndLeadToFactory()
		{
			using var play = NewPlay("credit=11000,material:MAT_ALLOY01=49297,material_holder_max=500");
			// the cinema waits for a tap on each material it shows (its status and the result's cells have an ItemIcon layer)
			string output = Gacha(play, new[] { "tap-layer Ae/GachaTop:Material", "wait-layer Ae/GachaMain_Material:GachaBtn2", "wait 60",
				"tap-layer Ae/GachaMain_Material:GachaBtn2" }.Concat(Enumerable.Repeat(new[] { "wait-layer ItemIcon", "wait 20", "tap-layer ItemIcon" }, 20)
				.SelectMany(t => t)).Concat(new[] { "wait-layer Ae/GachaResult_Material:OkBtn", "wait 60", "screen", "tap-layer Ae/GachaResult_Material:OkBtn",
				"wait-layer Ae/GachaMain_Material:GachaBtn1", "wait 60",
				"tap-layer Ae/GachaMain_Material:GachaBtn1", "wait-layer Ae/MessageBox_06:MainText", "wait 10", "screen",
				"tap-layer Ae/MessageBox_06:ButtonYes", "wait-layer Ae/MessageBox_02:MainText", "wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk",
				"wait 30", "tap-layer Ae/GachaMain_Material:GachaBtn1", "wait-layer Ae/MessageBox_06:MainText", "wait 10",
				"tap-layer Ae/MessageBox_06:ButtonNo", "wait-scene Factory" }).ToArray());
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Contains("layer Credits text \"1000\"", screens[0]);
			Assert.Equal(10, Regex.Matches(screens[0], "layer ItemIcon atlas Atlas/ItemIcon/MAT_(ALLOY|CIRCUIT|CRYSTAL)01").Count);
			Assert.Contains("layer MainText text \"DIALOG_MATERIAL_HOLDER_MAX\"", screens[1]);
			Assert.Contains("layer MainText text \"DIALOG_EXPAND_ERROR\"", screens[2]);
			Assert.Equal("Factory", Play.Scenes(output).Last());
			Called(play, "Gt_material/lottery_multi", "shop/get_dialog_item");
		}

		// A skipped material draw: a hurried user taps all through the load and the cinema of a single material draw (a tap every other
		// frame; the cut is short here), which skips its opening; the skipped opening still shows the prize's status and the
		// next tap lists the prize.
		[Fact]
		public void AMaterialDrawWhoseOpeningIsSkippedByTapsStillListsItsPrize()
		{
			using var play = NewPlay("credit=1000");
			string output = Gacha(play, new[] { "tap-layer Ae/GachaTop:Material", "wait-layer Ae/GachaMain_Material:GachaBtn1", "wait 60",
				"tap-layer Ae/GachaMain_Material:GachaBtn1", "wait-layer PkgAe/LoadGauge:Gauge" }.Concat(Enumerable.Repeat("tap 640 360", 80))
				.Concat(new[] { "wait-layer Ae/GachaResult_Material:OkBtn", "wait 200", "screen" }).ToArray());
			Assert.DoesNotContain("at GachaCinemaRoom.", output);
			var screens = Play.Screens(output);
			Assert.Single(screens);
			Assert.Contains("layer Credits text \"0\"", screens[0]);
			Assert.Single(Regex.Matches(screens[0], "layer ItemIcon atlas Atlas/ItemIcon/MAT_(ALLOY|CIRCUIT|CRYSTAL)01"));
		}

		// With the hangar full (3 of 3), a star-badge draw first asks the server for DOPEN_HANGAR and shows
		// DIALOG_GG_HOLDER_MAX; Yes offers DIALOG_HANGAR_EXPAND for badges, whose Yes buys it (shop/buy) and the limit rises.
		// The next draw finds the armory full (6 of 6): DIALOG_ARMS_EXPAND with too few badges offers to buy them, and opens
		// StarBadgeShop.
		[Fact]
		public void AFullHangarIsExpandedForStarBadgesAndAFullArmoryWithoutThemLeadsToTheBadgeShop()
		{
			using var play = NewPlay("robot_holder_max=3,arms_holder_max=6,star=10");
			string output = Gacha(play, "tap-layer Ae/GachaTop:StarBadge", "wait-layer Ae/GachaMain_StarBadge:MainProduct", "wait 60",
				"tap-layer Ae/GachaMain_StarBadge:Btn1", "wait-layer Ae/MessageBox_06:MainText", "wait 10", "screen",
				"tap-layer Ae/MessageBox_06:ButtonYes", "wait-layer Ae/MessageBox_05:MainText", "wait 10", "screen",
				"tap-layer Ae/MessageBox_05:ButtonYes", "wait 120", "screen", "tap-layer Ae/GachaMain_StarBadge:Btn1",
				"wait-layer Ae/MessageBox_06:MainText", "wait 10", "tap-layer Ae/MessageBox_06:ButtonYes", "wait-layer Ae/MessageBox_05:MainText",
				"wait 10", "screen", "tap-layer Ae/MessageBox_05:ButtonYes", "wait-scene StarBadgeShop");
			var screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			Assert.Contains("layer GG text \"3/3\"", screens[0]);
			Assert.Contains("layer MainText text \"DIALOG_GG_HOLDER_MAX\"", screens[0]);
			Assert.Contains("layer MainText text \"DIALOG_HANGAR_EXPAND\"", screens[1]);
			Assert.Contains("layer TextYes text \"10DIALOG_LABEL_USE_BADGE\"", screens[1]);
			Assert.Contains("layer GG text \"3/8\"", screens[2]);
			Assert.Contains("layer StarBatch text \"0\"", screens[2]);
			Assert.Contains("layer MainText text \"DIALOG_ARMS_EXPAND\"", screens[3]);
			Assert.Contains("layer TextYes text \"DIALOG_LABEL_BUY_BADGE\"", screens[3]);
			Assert.Equal("StarBadgeShop", Play.Scenes(output).Last());
			Assert.Single(Regex.Matches(play.ServerLog, "POST /api/shop/buy"));
			Called(play, "shop/get_dialog_item");
		}

		// The item shop, with the new girl presentation and the star-badge purchase unpaid: a full warehouse shows DIALOG_MATERIAL_HOLDER_MAX for a material pack; a ticket is bought
		// for credit and a lucky bag for star badges (shop/buy; the currency before and after, the top bar); the bag's contents
		// are listed and its two girls are revealed by GetStarGirl, which returns to Shop; an item the badges no longer pay
		// for shows SHOP_ATTENTION, whose purchase button lists the STARBADGE_PAY products; the store answers unpaid and
		// SBSHOP_SOOMLA_ERROR_0 shows with its error code, no badges added.
		[Fact]
		public void TheShopSellsAnItemAndALuckyBagWhoseGirlsAreRevealedAndAnUnpaidBadgePackAddsNothing()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "star=30,material_holder_max=2" } });
			string output = play.Run(Play.NewUserToCCC.Concat(new[] { "tap-layer Ae/Menu_CCC:ShopButton", "wait-scene Shop",
				"wait-layer Ae/ShopIcon:IconBase", "wait 60", "screen", "tap-layer Ae/ShopTab01:TabButton2", "wait-layer Ae/ShopTab02:TabFontOn", "wait 60",
				"tap-layer Ae/ShopIconLine:IconBase", "wait 30", "screen", "tap-layer Ae/ShopPopupWin04:OkBtn", "wait 30",
				"tap-layer Ae/ShopTab02:TabButton1", "wait-layer Ae/ShopIcon:IconBase", "wait 60",
				"tap-layer Ae/ShopIcon{3000}:IconBase", "wait 30", "tap-layer Ae/ShopPopupWin01:BuyBtn", "wait 60", "screen",
				"tap-layer Ae/ShopPopupWin03:OkBtn", "wait 30", "tap-layer Ae/ShopTab01:TabButton3", "wait 60", "tap-layer Ae/ShopIconLine:IconBase",
				"wait 30", "tap-layer Ae/ShopPopupWin01:BuyBtn", "wait 60", "screen", "tap-layer Ae/ShopPopupWin03:OkBtn",
				"wait-layer Ae/MessageBoxCell:ItemText", "wait 60", "screen", "tap-layer Ae/MessageBox_07:ButtonOk",
				"wait-scene GetStarGirl", "wait-layer Ae/GetStarGirls{I am Terra. Glad to join your fleet!}:AdvPos", "wait 10", "screen",
				"tap 640 360", "wait-layer Ae/GetStarGirls{I am Vega. Glad to join your fleet!}:AdvPos", "wait 10", "screen",
				"tap 640 360", "wait-scene Shop", "wait-layer Ae/ShopIconLine:IconBase", "wait 100",
				"tap-layer Ae/ShopTab03:TabButton1", "wait-layer Ae/ShopIcon:IconBase", "wait 60", "tap-layer Ae/ShopIconLine:IconBase", "wait 30", "screen",
				"tap-layer Ae/ShopPopupWin02:BuyBtn", "wait-layer Ae/PayCell:PayBtn", "wait 60", "screen", "tap-layer Ae/PayCell#0:PayBtn", "wait 60",
				"screen" }).ToArray());
			var screens = Play.Screens(output);
			Assert.Equal(10, screens.Count);
			foreach (var tab in new[] { "Items", "Materials", "Lucky Bags" })
				Assert.Contains("text \"" + tab + "\"", screens[0]);
			Assert.Contains("layer Announce text \"DIALOG_MATERIAL_HOLDER_MAX\"", screens[1]);
			Assert.Contains("layer StarNow text \"10000\"", screens[2]);
			Assert.Contains("layer StarRresult text \"7000\"", screens[2]);
			Assert.Contains("layer Credits text \"7000\"", screens[2]);
			Assert.Contains("layer StarRresult text \"0\"", screens[3]);
			Assert.Contains("layer StarBatch text \"0\"", screens[3]);
			foreach (var got in new[] { "Terra×1", "Vega×1", "Gacha Ticket×2", "CREDIT×500" })
				Assert.Contains("layer ItemText text \"" + got + "\"", screens[4]);
			Assert.Contains("layer NamePos text \"Terra\"", screens[5]);
			Assert.Contains("layer NamePos text \"Vega\"", screens[6]);
			Assert.Equal(new[] { "Shop", "GetStarGirl", "GetStarGirl", "Shop" }, Play.Scenes(output).SkipWhile(s => s != "Shop").ToArray());
			Assert.Contains("SHOP_ATTENTION", screens[7]);
			Assert.Contains("5 Star Badges", screens[8]);
			Assert.Contains("layer MainText text \"SBSHOP_SOOMLA_ERROR_0\\nErrorCode:", screens[9]);
			Assert.Contains("layer StarBatch text \"0\"", screens[9]);
			Assert.DoesNotContain("purchaselog/purchase_google", play.ServerLog);
			Assert.Equal(2, Regex.Matches(play.ServerLog, "POST /api/shop/buy").Count);
			Called(play, "shop/get_shop_list", "shop/buy", "shop/get_pay_list");
		}

		// The star-badge purchase, paid: only this test's own store hook answers the purchase as paid; the game code then sends its purchase
		// log to the server stand-in (run as the program runs it), and the badges it adds come back.
		[Fact]
		public void APaidStarBadgePackBringsItsBadgesFromTheServer()
		{
			using var play = new Play();
			string port = Regex.Match(play.ServerLog, @"server: http://127\.0\.0\.1:(\d+)/").Groups[1].Value;
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid()));
			EngineLoop.Reset();
			UserData.Init();
			BaseAPI.Init();
			Define.SERVER_URL = "http://127.0.0.1:" + port + "/api/";
			UnityPurchasing.TestPurchaseHandler = p => true;
			try {
				bool created = false, ready = false, logged = false;
				UserData.Root.Create("tester", "TERRA", () => created = true);
				Pump(() => created);
				SelvaToIAP.Init(() => ready = true);
				Pump(() => ready);
				int before = UserData.Root.StarBatchBuy;
				var pack = SelvaToIAP.Products[0];
				SelvaToIAP.Buy(pack.ProductID, extra => BaseAPI.AddQueue(() => WebAPI.PurchaseLog.purchase(extra[0], extra[2], extra[1], extra[3], () => {
					SelvaToIAP.CompleteTransaction();
					UserData.Root.SetServerData_StarBatch();
					logged = true;
				})), r => Assert.Fail("purchase failed: " + r));
				Pump(() => logged);
				Assert.Equal(before + pack.Amount, UserData.Root.StarBatchBuy);
				Assert.Contains("POST /api/purchaselog/purchase_google", play.ServerLog);
			} finally {
				UnityPurchasing.TestPurchaseHandler = null;
				BaseAPI.OnDestroy();
				BaseAPI.Clear();
				EngineLoop.Reset();
			}
		}

		/// <summary>Runs frames until done (the API calls go to a real server), at most 20 seconds.</summary>
		static void Pump(Func<bool> done)
		{
			var end = DateTime.UtcNow.AddSeconds(20);
			while (!done() && DateTime.UtcNow < end) {
				Garrimex.Task.Update();
				EngineLoop.Frame();
				System.Threading.Thread.Sleep(5);
			}
			Assert.True(done(), "timed out");
		}
	}
}
