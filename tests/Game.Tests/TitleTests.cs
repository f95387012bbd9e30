using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// From Title to the home screen (jobs J3-J9), played as a user through the Player and the server stand-in.
	public class TitleTests
	{
		// J3: Title shows the server's resource version; Download all asks TITLE_ALL_INITIAL while assets are missing.
		// J4: its Yes downloads every bundle and stream file not installed, the "now/max" count shows, then Title.
		[Fact]
		public void DownloadAllInstallsEveryMissingFileAndComesBackToTitle()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_RES_VERSION", "3" } });
			play.Frames = 120000;
			string output = play.Run("wait-scene Title", "wait 300", "screen", "tap-layer DownloadButton", "wait-layer MainText",
				"screen", "tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene FullInstall", "wait-layer LoadText", "wait 60", "screen",
				"wait-scene Title 100000", "wait 300", "screen");
			var screens = Play.Screens(output);
			Assert.Contains("text \" resource ver : 3\"", screens[0]);
			Assert.Contains("layer MainText text \"TITLE_ALL_INITIAL\"", screens[1]);
			Assert.Matches("layer LoadText text \"[0-9]+/[0-9]+\"", screens[2]);
			Assert.Equal(new[] { "_Start_", "Title", "FullInstall", "Title" }, Play.Scenes(output));
			Assert.Contains("GET /packages/assets/3/Stream/NowLoading.mp4", play.ServerLog);
			Assert.Contains("GET /packages/assets/3/Script/Prologue.unity3d", play.ServerLog);
			Assert.DoesNotContain("DownloadButton", screens[3]);
		}

		// J3 quality, J8 restart: Yes to the quality question saves it and opens Restart, which runs the whole start
		// again (server list, maintenance, version, install, pay list), then _Start_ and Title.
		[Fact]
		public void AQualityChangeRestartsTheWholeStart()
		{
			using var play = new Play();
			string output = play.Run("wait-scene Title", "wait 300", "tap-layer ChangeButton", "wait-layer MainText", "screen",
				"tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene Restart", "wait-scene Title");
			Assert.Contains("layer MainText text \"TITLE_RESOLUTION_CHANGE_NORMAL\"", Play.Screens(output)[0]);
			Assert.Equal(new[] { "_Start_", "Title", "Restart", "_Start_", "Title" }, Play.Scenes(output));
			foreach (var call in new[] { "GET /packages/api_url.json", "POST /api/sys/check_maintenance", "POST /api/sys/check_version_first", "POST /api/shop/get_pay_list" })
				Assert.Equal(2, Count(play.ServerLog, call));
		}

		static int Count(string log, string line) => log.Split('\n').Count(l => l.TrimEnd('\r') == line);
	}
}
