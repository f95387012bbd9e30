using System;
using System.IO;
using Garrimex;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
	// Star badge purchase: SelvaToIAP lists the server's products in the store and buys through it;
	// the billing stand-in answers unpaid, so a purchase must fail and leave nothing to deliver.
	public class SelvaToIAPTests : IDisposable
	{
		readonly ReplyServer server_ = new ReplyServer();

		public SelvaToIAPTests()
		{
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid()));
			EngineLoop.Reset();
			UserData.Init();
			BaseAPI.Init();
			Define.SERVER_URL = server_.Url;
		}

		public void Dispose()
		{
			BaseAPI.OnDestroy();
			BaseAPI.Clear();
			EngineLoop.Reset();
			server_.Dispose();
		}

		[Fact]
		public void UnpaidPurchaseFailsAndLeavesNoTransaction()
		{
			string row = @"{""enum_id"":""%ID"",""name"":""n"",""icon"":""%ICON"",""tag"":""0"",""google_mny"":""120"",""google_id"":""%PID"",""text"":""t"",""count"":""1"",""time"":""0""}";
			string list = "[" + row.Replace("%ID", "SB1").Replace("%ICON", "STARBADGE_PAY").Replace("%PID", "badge.1")
				+ "," + row.Replace("%ID", "X1").Replace("%ICON", "OTHER").Replace("%PID", "other.1") + "]";
			server_.Replies["/shop/get_pay_list"] = (200, @"[{""result"":""1"",""error"":""""},{""body"":" + System.Text.Json.JsonSerializer.Serialize(list) + "}]");

			bool ready = false;
			SelvaToIAP.Init(() => ready = true);
			for (int i = 0; i < 3 && !ready; i++)
			{
				Garrimex.Task.Update();
				EngineLoop.Frame();
			}
			Assert.True(ready);
			Assert.Equal("SB1", Assert.Single(SelvaToIAP.Products).ID);

			bool paid = false;
			PurchaseFailureReason? failed = null;
			SelvaToIAP.Buy("badge.1", t => paid = true, r => failed = r);
			Assert.False(paid);
			Assert.Equal(PurchaseFailureReason.PaymentDeclined, failed);
			Assert.False(SelvaToIAP.CheckIncompleteTransaction());
		}
	}
}
