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
	// Gacha and shop (jobs J16-J24), played as a user through the Player and the server stand-in.
	public class GachaTests
	{
		/// <summary>A new user (with these start holdings, GAME_SERVER_NEW_USER) from the start to CCC, then the Gacha
		/// button of the side menu and these commands; returns the Player output.</summary>
		static string Gacha(Play play, params string[] commands) => play.Run(Play.NewUserToCCC
			.Concat(new[] { "tap-layer Ae/Menu_Side:GachaButton", "wait-scene Gacha", "wait-layer Ae/GachaTop:Observation", "wait 60" })
			.Concat(commands).ToArray());

		static Play NewPlay(string start = null) => new Play(start == null ? null : new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", start } });

		// J16: the gacha top asks the server for its banners and the observation state, shows the four banners (the event
		// one while the server runs the event box) and each opens its room.
		[Fact]
		public void GachaTopShowsTheServersBannersAndOpensTheirRooms()
		{
			using var play = NewPlay();
			string output = Gacha(play, "screen", "tap-layer Ae/GachaTop:Event", "wait-layer Ae/GachaMain_Event:ReminderText", "wait 30",
				"screen");
			var screens = Play.Screens(output);
			foreach (var banner in new[] { "Observation", "Event", "StarBadge", "Material" })
				Assert.Contains("layer " + banner + " atlas", screens[0]);
			Assert.Contains("POST /api/Gt_top/get", play.ServerLog);
			Assert.Contains("POST /api/pilot/get_observe_state", play.ServerLog);
			Assert.Contains("GET /production/banner/Android/event_mini.unity3d", play.ServerLog);
			Assert.Contains("layer ReminderText text \"14/14\"", screens[1]);
		}

		// J17 with the reveal room (J21 in the gacha scene): costs above the held resources are refused; then a free dock, the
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
				"tap-layer Ae/MessageBox_03:ButtonNo", "wait 60", "tap-layer TapArea", "wait-layer Ae/GetStarGirls:AdvPos", "wait 60", "screen");
			var screens = Play.Screens(output);
			Assert.Contains("layer MainText text \"OBSERVATION_WARNING_OVER_RES\"", screens[0]);
			Assert.Contains("layer MainText text \"OBSERVATION_CONFIRM\"", screens[1]);
			Assert.Contains("layer MainText text \"OBSERVATION_RAPID_CONFIRM\"", screens[2]);
			Assert.Matches("layer AdvPos text \"I am [A-Za-z]+\\. Glad to join your fleet!\"", screens[3]);
			foreach (var call in new[] { "pilot/observe", "shop/get_dialog_item", "pilot/observe_rapid", "pilot/observe_check", "pilot/observe_complete" })
				Assert.Contains("POST /api/" + call + "\n", play.ServerLog.Replace("\r", ""));
			Assert.Contains("layer Graviton text \"400\"", screens[2]);
		}

		// J23, paid: only this test's own store hook answers the purchase as paid; the game code then sends its purchase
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
