/*
 * Drives BaseAPI against the local ReplyServer, with the engine loop, user data and BaseAPI state
 * reset before and after each test. A request finishes only once EngineLoop.Frame settles it.
 * After that, Garrimex.Task.Update lets the job read the reply and run its callback. The error
 * theory sends through JSON.ReadAsync directly and asks SetJsonData for its verdict, so no
 * callback runs.
 */
using System;
using System.IO;
using Garrimex;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Every server job goes through BaseAPI: a reply is [{"result":..,"error":..},{"body":"<json>"}];
	// only result 1 runs the job's callback with the decoded body, anything else must stop it.
	public class BaseAPITests : IDisposable
	{
		// Points CONTROL/METHOD at an endpoint, as each WebAPI call does before it sends.
		class Endpoint : BaseAPI
		{
			public static void Aim(string control, string method) { CONTROL = control; METHOD = method; }
		}

		readonly ReplyServer server_ = new ReplyServer();

		public BaseAPITests()
		{
			// A new GUID-named folder per test keeps UserData.Init from reading files saved by an
			// earlier test.
			Environment.SetEnvironmentVariable("GAME_DATA_DIR", Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid()));
			EngineLoop.Reset();
			UserData.Init();
			BaseAPI.Clear();
			Define.SERVER_URL = server_.Url;
		}

		public void Dispose()
		{
			JSON.Close();
			BaseAPI.Clear();
			EngineLoop.Reset();
			server_.Dispose();
		}

		[Fact]
		public void ResultOneRunsTheCallbackWithTheDecodedBody()
		{
			server_.Replies["/sys/check_maintenance"] = (200, @"[{""result"":""1"",""error"":""""},{""body"":""{\""is_maintenance\"":1}""}]");
			int maintenance = -1;
			WebAPI.Sys.check_maintenance(() => maintenance = BaseAPI.getInt(BaseAPI.DATA.IS_MAINTENANCE));
			Assert.True(BaseAPI.IsConnect);
			// The job stays connected until this frame settles its request; its callback runs only
			// at the Task.Update that follows.
			EngineLoop.Frame();
			Garrimex.Task.Update();
			Assert.Equal(1, maintenance);
			Assert.False(BaseAPI.IsConnect);
		}

		[Theory]
		[InlineData("/sys/check_maintenance", 200, @"[{""result"":""-1"",""error"":""E10-01""},{""body"":""true""}]", BaseAPI.BASE_API_ERROR.RESULT_ERROR, "E10-01")]
		[InlineData("/sys/check_version_first", 200, @"[{""result"":""1"",""error"":""""}]", BaseAPI.BASE_API_ERROR.INVALID_CONTENTS, "")]
		[InlineData("/sys/check_maintenance", 200, "<html>busy</html>", BaseAPI.BASE_API_ERROR.INVALID_JSON_DATA, "")]
		[InlineData("/sys/check_maintenance", 500, "", BaseAPI.BASE_API_ERROR.JSON_ERROR, "")]
		public void OtherRepliesTakeTheErrorPath(string path, int status, string reply, BaseAPI.BASE_API_ERROR error, string serverError)
		{
			server_.Replies[path] = (status, reply);
			Endpoint.Aim("sys", "check_maintenance");
			// One frame after this call the reply is settled, so SetJsonData can classify it.
			JSON.ReadAsync(server_.Url + path.Substring(1), BaseAPI.jsonDataToPost(new JsonData()), 20f);
			EngineLoop.Frame();
			Assert.False(BaseAPI.SetJsonData());
			Assert.Equal(error, BaseAPI.Error);
			Assert.Equal(serverError, BaseAPI.ServerError);
		}

		[Fact]
		public void AFloatFieldReadsAsANumberOrAsTheStringTheClientSentOnAnyDevice()
		{
			var culture = System.Globalization.CultureInfo.CurrentCulture;
			// de-DE writes decimals with a comma, so reading "1.5" with the current culture would
			// not give 1.5.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
			try {
				Assert.Equal(1.5f, BaseAPI.getFloat(JsonMapper.ToObject(@"{""sp_gauge"":1.5}"), BaseAPI.DATA.SP_GAUGE));
				Assert.Equal(2f, BaseAPI.getFloat(JsonMapper.ToObject(@"{""sp_gauge"":2}"), BaseAPI.DATA.SP_GAUGE));
				Assert.Equal(1.5f, BaseAPI.getFloat(JsonMapper.ToObject(@"{""sp_gauge"":""1.5""}"), BaseAPI.DATA.SP_GAUGE));
			}
			finally {
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}
	}
}
