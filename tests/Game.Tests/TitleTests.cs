using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using Xunit;

namespace Game.Tests
{
	// From Title to the home screen, played as a user through the Player and the server stand-in.
	public class TitleTests
	{
		// Title shows the server's resource version; Download all asks TITLE_ALL_INITIAL while assets are missing.
		// Its Yes downloads every bundle and stream file not installed, the "now/max" count shows, then Title.
		[Fact]
		public void DownloadAllInstallsEveryMissingFileAndComesBackToTitle()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_RES_VERSION", "3" } });
			play.Frames = 320000;
			string output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "screen", "tap-layer DownloadButton", "wait-layer MainText",
				"screen", "tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene FullInstall", "wait-layer LoadText", "wait 60", "screen",
				"wait-scene Title 300000", "wait 300", "screen");
			var screens = Play.Screens(output);
			Assert.Contains("text \" resource ver : 3\"", screens[0]);
			Assert.Contains("layer MainText text \"TITLE_ALL_INITIAL\"", screens[1]);
			Assert.Matches("layer LoadText text \"[0-9]+/[0-9]+\"", screens[2]);
			Assert.Equal(new[] { "_Start_", "Title", "FullInstall", "Title" }, Play.Scenes(output));
			Assert.Contains("GET /packages/assets/3/Stream/NowLoading.mp4", play.ServerLog);
			Assert.Contains("GET /packages/assets/3/Script/Prologue.unity3d", play.ServerLog);
			Assert.DoesNotContain("DownloadButton", screens[3]);
		}

		// Quality and restart: Yes to the quality question saves it and opens Restart, which runs the whole start
		// again (server list, maintenance, version, install, pay list), then _Start_ and Title.
		[Fact]
		public void AQualityChangeRestartsTheWholeStart()
		{
			using var play = new Play();
			string output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap-layer ChangeButton", "wait-layer MainText", "screen",
				"tap-layer Ae/MessageBox_01:ButtonYes", "wait-scene Restart", "wait-scene Title");
			Assert.Contains("layer MainText text \"TITLE_RESOLUTION_CHANGE_NORMAL\"", Play.Screens(output)[0]);
			Assert.Equal(new[] { "_Start_", "Title", "Restart", "_Start_", "Title" }, Play.Scenes(output));
			foreach (var call in new[] { "GET /packages/api_url.json", "POST /api/sys/check_maintenance", "POST /api/sys/check_version_first", "POST /api/shop/get_pay_list" })
				Assert.Equal(2, Count(play.ServerLog, call));
		}

		// New account, with the mistakes its code checks: declining the terms shows LOGIN_TERM_CHECK_NG and its Button goes
		// back; Button with the name box empty does nothing; a name user/ngword refuses shows INPUT_TEXT_ERROR and clears the
		// box. A drag on SwipeArea turns the carousel to the next girl (name, class, CV from the master data); she is picked
		// (user/create, login, drop-list calls) and CCC opens.
		// There the Prologue plays: the sub-captain's line, a tap goes on to the choice, "Later" takes its branch, and
		// TutorialEnd (user/exit_tutorial) and MainMenuEnable release the menus (MenuButton opens SubMenu).
		[Fact]
		public void ANewUserNamesHerselfPicksAGirlAndThePrologueEndsTheTutorial()
		{
			using var play = new Play();
			string output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360",
				"wait-scene CreateUser", "wait-layer Button2", "wait 30", "tap-layer Ae/StartSelect:Button2", "wait 30",
				"tap-layer Ae/TermConfirm:Button3", "wait 40", "screen", "tap-layer Button", "wait 30", "tap-layer Ae/TermConfirm:Button2",
				"wait 30", "tap-layer Ae/UserDateInput:Button", "wait 30", "screen",
				"tap-layer Ae/UserDateInput:TextBox", "wait 5", "text BadWord", "wait 5", "tap-layer Ae/UserDateInput:Button", "wait 30",
				"tap-layer Ae/UserDateConfirm:Button1", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen",
				"tap-layer Ae/MessageBox_02:ButtonOk", "wait 30", "screen",
				"tap-layer Ae/UserDateInput:TextBox", "wait 5", "text Alice", "wait 5", "tap-layer Ae/UserDateInput:Button", "wait 30",
				"tap-layer Ae/UserDateConfirm:Button1", "wait-scene StartGirls", "wait-layer GirlsName", "wait 300", "screen",
				"drag-layer Ae/GirlsSelectTopText:SwipeArea -400 0", "wait-layer Ae/GirlsSelectTop{Terra}:GirlsName", "wait 200", "screen",
				"tap-layer Ae/GirlsSelectTop:ButtonPos", "wait 30", "tap-layer Ae/GirlsSelectCheck:ButtonLeftPos",
				"wait-scene CCC", "wait-layer Ae/MessageWindow:NextIcon", "wait 5", "screen", "tap 640 360",
				"wait-layer Ae/Choices:Choices", "wait 20", "screen", "tap-layer Ae/Choices{Later}:Choices",
				"wait-layer Ae/MessageWindow{Very well. The report can wait.}:NextIcon", "wait 5", "screen", "tap 640 360", "wait-layer Ae/Menu_Top:Name", "wait 30",
				"tap-layer Ae/Menu_Top:MenuButton", "wait-scene SubMenu");
			var screens = Play.Screens(output);
			Assert.Contains("layer Font text \"LOGIN_TERM_CHECK_NG\"", screens[0]);
			Assert.Contains("ae Ae/UserDateInput", screens[1]);
			Assert.DoesNotContain("ae Ae/UserDateConfirm", screens[1]);
			Assert.Contains("layer MainText text \"INPUT_TEXT_ERROR\"", screens[2]);
			Assert.Contains("ae Ae/UserDateInput", screens[3]);
			Assert.DoesNotContain("BadWord", screens[3]);
			foreach (var shown in new[] { "layer GirlsName text \"Sirius\"", "layer CVName text \"CV_SIRIUS\"", "layer Type1 text \"AROBOT_TYPE_ATTACKER\"" })
				Assert.Contains(shown, screens[4]);
			foreach (var shown in new[] { "layer GirlsName text \"Terra\"", "layer CVName text \"CV_TERRA\"", "layer GirlsPosMain atlas Atlas/GirlsFull/TERRA:" })
				Assert.Contains(shown, screens[5]);
			Assert.Contains("layer Text text \"Welcome aboard, Captain. Shall I give you the report?\"", screens[6]);
			Assert.Contains("layer Text text \"Later\"", screens[7]);
			Assert.Contains("layer Text text \"Very well. The report can wait.\"", screens[8]);
			Assert.Equal(new[] { "_Start_", "Title", "CreateUser", "StartGirls", "CCC", "SubMenu" }, Play.Scenes(output));
			string log = play.ServerLog;
			Assert.Equal(2, Count(log, "POST /api/user/ngword"));
			foreach (var call in new[] { "user/create", "user/login", "user/login_all", "drop_list/get_drop_list", "user/exit_tutorial" })
				Assert.Contains("POST /api/" + call, log);
			var girls = JsonMapper.ToObject(play.Api("pilot/get_ids", new JsonData { ["hash"] = play.UserHash }.ToJson()));
			Assert.Equal("TERRA", (string)girls[0]["type"]);
		}

		// Takeover on a new device, with the code and password the user's backup issued (changelog/pass_regist):
		// GooglePlayBtn shows its fixed message; a wrong password shows BACKUP_PASS_NOT_MATCH, an unknown code
		// BACKUP_DATA_NOT_EXIST; the right ones (changelog/check) show the user's name, and Button3 (changelog/update, login)
		// opens CCC as that user, without StartGirls.
		[Fact]
		public void ATakeoverWithTheIssuedCodeBringsTheAccountToANewDevice()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			string hash = play.UserHash;
			string code = (string)JsonMapper.ToObject(play.Api("changelog/pass_regist", new JsonData { ["hash"] = hash, ["pass"] = "secret12" }.ToJson()))["code"];
			Directory.Delete(play.DataDir, true);
			string[] Entry(string id, string pass) => new[] { "tap-layer IdTextBox", "wait 5", "text " + id, "wait 5",
				"tap-layer PassTextBox", "wait 5", "text " + pass, "wait 5", "tap-layer Button1" };
			string[] Error = { "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10", "screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30" };
			string output = play.Run(new[] { "wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360", "wait-scene CreateUser", "wait-layer Button1", "wait 30",
				"tap-layer Ae/StartSelect:Button1", "wait 30", "tap-layer GooglePlayBtn" }.Concat(Error)
				.Concat(new[] { "tap-layer InheritanceBtn", "wait 30" }).Concat(Entry(code, "wrong1")).Concat(Error)
				.Concat(Entry("ZZZZ9999", "secret12")).Concat(Error).Concat(Entry(code, "secret12"))
				.Concat(new[] { "wait-layer Ae/TakeoverConfirm:UserNameInput", "wait 30", "screen", "tap-layer Button3", "wait-scene CCC", "wait-layer Ae/Menu_Top:Name", "wait 30", "screen" }).ToArray());
			var screens = Play.Screens(output);
			Assert.Contains("GooglePlayService", screens[0]);
			Assert.Contains("layer MainText text \"BACKUP_PASS_NOT_MATCH\"", screens[1]);
			Assert.Contains("layer MainText text \"BACKUP_DATA_NOT_EXIST\"", screens[2]);
			Assert.Contains("layer UserNameInput text \"Alice\"", screens[3]);
			Assert.Contains("layer Name text \"Alice\"", screens[4]);
			Assert.Equal(new[] { "_Start_", "Title", "CreateUser", "CCC" }, Play.Scenes(output));
			Assert.Contains("POST /api/changelog/update", play.ServerLog);
			Assert.Equal(hash, play.UserHash);
		}

		// Returning user: a broken save.dat shows TITLE_SAVEDATA_BREAK, then the login goes on (check_user_exist, login,
		// drop-list calls, title_sortie_check) to CCC. With a sortie left running (Play.CCCToStrategyMap, sortie/start2), the
		// next start's login sends unit/getunit and opens MissionMap at its strategy map (state MAP: forward or back). Title's Contact logs in and opens the CONTACT page
		// with device, os, user name and friend id; Backup opens the Backup scene.
		[Fact]
		public void AReturningUserLogsInToCCCOrBackIntoARunningSortieAndTitlesButtonsWork()
		{
			using var play = new Play();
			play.Run(Play.NewUserToCCC);
			// The save's project name (after its version id) no longer matches, and there is no backup copy.
			var save = File.ReadAllBytes(Path.Combine(play.DataDir, "save.dat"));
			save[16] = (byte)'X';
			File.WriteAllBytes(Path.Combine(play.DataDir, "save.dat"), save);
			File.Delete(Path.Combine(play.DataDir, "save_backup.dat"));
			int from = play.ServerLog.Length;
			string output = play.Run(new[] { "wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 10",
				"screen", "tap-layer Ae/MessageBox_02:ButtonOk", "wait-scene CCC", "wait-layer Ae/Menu_Top:Name", "wait 10", "screen",
				// the day's login card, then the top room
				"wait-layer Ae/LoginBonusGetWindow:ButtonOk", "wait 10", "tap-layer Ae/LoginBonusGetWindow:ButtonOk", "wait 60", "tap 640 360",
				"wait 80", "tap 640 360", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 300" }.Concat(Play.CCCToStrategyMap).ToArray());
			Assert.Contains("layer MainText text \"TITLE_SAVEDATA_BREAK\"", Play.Screens(output)[0]);
			Assert.Contains("layer Name text \"Alice\"", Play.Screens(output)[1]);
			string log = play.ServerLog.Substring(from);
			foreach (var call in new[] { "user/check_user_exist", "user/login", "user/login_all", "drop_list/get_drop_list", "sortie/title_sortie_check" })
				Assert.Contains("POST /api/" + call, log);
			Assert.Contains("MissionMap", Play.Scenes(output));

			from = play.ServerLog.Length;
			output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap-layer ContactButton", "wait 1000", "tap 640 360", "wait-scene MissionMap",
				"wait-layer Ae/GoOrBack:ForwardText", "wait 10", "screen");
			Assert.Matches("Application.OpenURL: https://[^ ]*/contact\\?device=[^&]+&os=[^&]+&user_name=Alice&friend_id=[0-9]+", output);
			Assert.Equal(new[] { "_Start_", "Title", "MissionMap" }, Play.Scenes(output));
			Assert.Contains("layer ForwardText text \"MISSION_MAP_FORWARD\"", Play.Screens(output)[0]);
			log = play.ServerLog.Substring(from);
			Assert.Contains("POST /api/unit/getunit", log);
			Assert.True(log.IndexOf("POST /api/sortie/title_sortie_check") < log.IndexOf("POST /api/unit/getunit"));
			output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap-layer BackUpButton", "wait-scene Backup");
			Assert.Equal(new[] { "_Start_", "Title", "Backup" }, Play.Scenes(output));
		}

		static int Count(string log, string line) => log.Split('\n').Count(l => l.TrimEnd('\r') == line);
	}
}
