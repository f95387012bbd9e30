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
