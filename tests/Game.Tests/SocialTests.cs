using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using LitJson;
using Xunit;

namespace Game.Tests
{
	// Social and settings (friends, mail, quests, dictionary, options, other, backup, play log), played as a
	// user through the Player and the server stand-in.
	public class SocialTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>The same user's next start, the day's login stamp taken beforehand (board/check), so that no login card
		/// covers CCC: the Title tap, then CCC's top room.</summary>
		static string[] NextStart(Play play)
		{
			play.Api("board/check", "{\"hash\":\"" + play.UserHash + "\"}");
			return Cmds(Play.ReturningUserToCCC, new[] { "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 60" });
		}

		/// <summary>From CCC to a SubMenu button's scene.</summary>
		static string[] ToSubMenu(string button, string scene) => new[] {
			"wait-layer Ae/Menu_Top:MenuButton", "tap-layer MenuButton", "wait-scene SubMenu", "wait-layer Ae/SubMenu/SubMenuTop:" + button,
			"wait 30", "tap-layer " + button, "wait-scene " + scene,
		};

		// The mail the server holds lists; "All" reads each unread mail (mail/read) and shows the rewards together; they
		// reach the holdings, and with every mail read the unread tab is empty (MAIL_BOX_NONE_TEXT1). Another user opens one
		// mail: its OK reads it and shows its reward, the mail moves to the read tab, where OK only closes it; the menu answers.
		[Fact]
		public void AllMailIsReadAndItsRewardsReachTheHoldings()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, new[] { "tap-layer MenuMessage", "wait-scene Mail", "wait-layer Ae/MailboxCell:Title",
				"wait 30", "screen", "tap-layer AllGetBtn", "wait-layer Ae/MessageBoxCell:ItemText", "wait 30", "screen",
				"tap-layer Ae/MessageBox_07:ButtonOk", "wait 60", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Contains("layer Title text \"Welcome\"", screens[0]);
			Assert.Contains("layer Credits text \"10000\"", screens[0]);
			Assert.Contains("layer MainText text \"MAIL_DIALOG_TEXT_GET_MES\"", screens[1]);
			Assert.Contains("layer ItemText text \"CREDIT×1000\"", screens[1]);
			Assert.Contains("layer ItemText text \"STAR_BADGE×5\"", screens[1]);
			Assert.Contains("layer Credits text \"11000\"", screens[2]);
			Assert.Contains("layer StarBatch text \"55\"", screens[2]);
			Assert.Contains("layer Nothing text \"MAIL_BOX_NONE_TEXT1\"", screens[2]);
			Assert.Equal(2, Regex.Matches(play.ServerLog, "POST /api/mail/read").Count);

			System.IO.Directory.Delete(play.DataDir, true);
			output = play.Run(Cmds(Play.NewUserToCCC, new[] { "tap-layer MenuMessage", "wait-scene Mail", "wait-layer Ae/MailboxCell:Title", "wait 30",
				"tap-layer Ae/MailboxCell{Star Badges}:TapArea", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 20", "tap-layer ButtonOk",
				"wait-layer Ae/MessageBoxCell:ItemText", "wait 30", "screen", "tap-layer ButtonOk", "wait 60", "tap-layer ReadBtn", "wait 30",
				"tap-layer Ae/MailboxCell{Star Badges}:TapArea", "wait-layer Ae/MessageBox_02:ButtonOk", "wait 20", "screen", "tap-layer ButtonOk",
				"wait 30", "tap-layer CccButton", "wait-scene CCC" }));
			screens = Play.Screens(output);
			Assert.Contains("layer ItemText text \"STAR_BADGE×5\"", screens[0]);
			Assert.Contains("layer StarBatch text \"55\"", screens[0]);
			Assert.Contains("layer TextOk text \"MAIL_DIALOG_TEXT_CLOSE\"", screens[1]);
			Assert.DoesNotContain("layer Title text \"Welcome\"", screens[1]);
			Assert.Equal("CCC", Play.Scenes(output).Last());
			Assert.Equal(3, Regex.Matches(play.ServerLog, "POST /api/mail/read").Count);
		}

		// The password goes to pass_regist only when both entries match (BACKUP_PASSWORD_INVALID) and hold 4-12 characters
		// (BACKUP_WORD_COUNT_FALSE); the transfer code shows, "Again" reissues it, and GooglePlayBtn shows the code's own message.
		// On a new device the title's takeover accepts the reissued code and the password: the user is back at CCC.
		[Fact]
		public void BackupIssuesATransferCodeThatTheTakeoverAccepts()
		{
			using var play = new Play();
			string[] Password(string a, string b, string shown) => new[] { "tap-layer Ae/SubMenu/DateBackupPassword:TextBox", "wait 5", "text " + a, "wait 5",
				"tap-layer Ae/SubMenu/DateBackupPassword:TextBox2", "wait 5", "text " + b, "wait 5", "tap-layer OutputBtn", "wait-layer " + shown, "wait 20", "screen" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToSubMenu("DateBackUpBtn", "Backup"), new[] {
				"wait-layer Ae/SubMenu/DateBackupSelect:GooglePlayBtn", "wait 30", "tap-layer GooglePlayBtn", "wait 30", "screen",
				"tap-layer Ae/MessageBox_02:ButtonOk", "wait 30", "tap-layer InheritanceBtn", "wait 60" },
				Password("abcd", "abce", "Ae/MessageBox_02:MainText"), new[] { "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30" },
				Password("abc", "abc", "Ae/MessageBox_02:MainText"), new[] { "tap-layer Ae/MessageBox_02:ButtonOk", "wait 30" },
				Password("pass1234", "pass1234", "Ae/SubMenu/DateBackupOutput:Id"), new[] { "tap-layer AgainBtn", "wait 120", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			Assert.Contains("GooglePlayGameService", screens[0]);
			Assert.Contains("layer MainText text \"BACKUP_PASSWORD_INVALID\"", screens[1]);
			Assert.Contains("layer MainText text \"BACKUP_WORD_COUNT_FALSE\"", screens[2]);
			string Code(string screen) => Regex.Match(screen, "layer Id text \"([A-Z0-9]{8})\"").Groups[1].Value;
			string code = Code(screens[4]);
			Assert.NotEqual("", Code(screens[3]));
			Assert.NotEqual("", code);
			Assert.NotEqual(Code(screens[3]), code);

			System.IO.Directory.Delete(play.DataDir, true);
			output = play.Run("wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360", "wait-scene CreateUser", "wait-layer Button2", "wait 30",
				"tap-layer Ae/StartSelect:Button1", "wait 30", "tap-layer Ae/TakeoverSelect:InheritanceBtn", "wait 30", "tap-layer IdTextBox", "wait 5",
				"text " + code, "wait 5", "tap-layer PassTextBox", "wait 5", "text pass1234", "wait 5", "tap-layer Ae/TakeoverInput:Button1", "wait 60",
				"tap-layer Ae/TakeoverConfirm:Button3", "wait-scene CCC", "wait-layer Name", "screen");
			Assert.Contains("layer Name text \"Alice\"", Play.Screens(output)[0]);
		}

		// The play log shows the userct/get_data counters; an empty name shows PLAY_LOG_NAME_EMPTY, a new name renames the
		// user (user/change_name) on the play log and the menu bar, and a name the server refuses shows INPUT_TEXT_ERROR; after
		// it another name is accepted, and the menu leaves.
		[Fact]
		public void ThePlayLogShowsTheCountersAndRenamesTheUser()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToSubMenu("PlayLogBtn", "PlayLog"), new[] {
				"wait-layer Ae/SubMenu/PlaylogInfo:ChangeBtn", "wait 60", "screen", "tap-layer ChangeBtn", "wait 10", "text", "wait 30", "screen",
				"tap-layer ButtonOk", "wait 10", "text Bob", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes", "wait-layer Ae/SubMenu/PlaylogInfo{Bob}:UserName", "wait 10", "screen",
				"tap-layer ChangeBtn", "wait 10", "text badword", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes", "wait-layer Ae/MessageBox_02:MainText", "wait 10", "screen",
				"tap-layer ButtonOk", "wait 30", "tap-layer ChangeBtn", "wait 10", "text Carol", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes",
				"wait-layer Ae/SubMenu/PlaylogInfo{Carol}:UserName", "wait 10", "tap-layer CccButton", "wait-scene CCC", "wait-layer Ae/Menu_Top:Name", "wait 10", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			Assert.Contains("layer TotalLogin text \"1\"", screens[0]);
			Assert.Contains("layer MainText text \"PLAY_LOG_NAME_EMPTY\"", screens[1]);
			Assert.Contains("layer UserName text \"Bob\"", screens[2]);
			Assert.Contains("layer Name text \"Bob\"", screens[2]);
			Assert.Contains("layer MainText text \"INPUT_TEXT_ERROR\"", screens[3]);
			Assert.Contains("layer Name text \"Bob\"", screens[3]);
			Assert.Contains("layer Name text \"Carol\"", screens[4]);
		}

		// Each of Other's links opens through the browser stand-in with its DataSysLink URL; in Options a slider
		// changes the BGM volume at once, Quality asks RESTART_RESOLUTION_CHANGE (No keeps the old quality), the arrows step
		// each volume by 10, and leaving through a menu button keeps the volume and the old quality in the PlayerPrefs keys and
		// sends the push toggles (User_setting/set); the next start shows the kept volume and reads back the battle point
		// recovery push another device turned off.
		[Fact]
		public void OtherOpensItsLinksAndOptionsKeepTheirSettings()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToSubMenu("OtherBtn", "Other"), new[] { "wait-layer Ae/SubMenu/OtherTop:HelpBtn", "wait 30",
				"tap-layer HelpBtn", "wait 20", "tap-layer OfficialWebsiteBtn", "wait 20", "tap-layer PrivacyPolicyBtn", "wait 20",
				"tap-layer CopyrightBtn", "wait 20", "tap-layer ContactBtn", "wait 20" }, ToSubMenu("OptionBtn", "Option"), new[] {
				"wait-layer Ae/SubMenu/OptionBase:SoundTab", "wait 60", "tap-layer SoundTab", "wait 30", "screen", "tap-layer ArrowDown", "wait 10", "screen",
				"tap-layer StagingTab", "wait 30", "tap-layer QualityOnBtn", "wait 30", "screen", "tap-layer ButtonNo", "wait 30",
				"tap-layer Ae/SubMenu/OptionBase:SoundTab", "wait 30", "tap-layer ArrowUp", "wait 10", "tap-layer Ae/SubMenu/OptionSoundSlider#1:ArrowDown", "wait 10",
				"tap-layer Ae/SubMenu/OptionSoundSlider#0:ArrowDown", "wait 10", "screen", "tap-layer ArrowDown", "wait 10",
				"tap-layer PushTab", "wait 30", "tap-layer AnnounceOffBtn", "wait 10", "tap-layer CccButton", "wait-scene CCC", "wait 30" }));
			foreach (var url in new[] { "web/faq", "/", "web/privacy", "web/copyright", "web/contact?device=" })
				Assert.Contains("Application.OpenURL: https://www.game-site.example/" + url.TrimStart('/'), output);
			Assert.Contains("user_name=Alice&friend_id=", output);
			var screens = Play.Screens(output);
			Assert.Contains("layer BGM_Num text \"50\"", screens[0]);
			string bgm = Regex.Match(screens[1], "layer BGM_Num text \"(\\d+)\"").Groups[1].Value;
			Assert.NotEqual("50", bgm);
			Assert.Equal("40", bgm);
			foreach (var num in new[] { "BGM_Num text \"50\"", "SE_Num text \"90\"", "Voice_Num text \"90\"" })
				Assert.Contains("layer " + num, screens[3]);
			Assert.Contains("layer MainText text \"RESTART_RESOLUTION_CHANGE\"", screens[2]);
			Assert.Equal("CCC", Play.Scenes(output).Last());
			var prefs = System.IO.File.ReadAllText(System.IO.Path.Combine(play.DataDir, "playerprefs.txt"));
			Assert.Contains("i\tBgmVolume\t" + bgm, prefs);
			Assert.Contains("i\tResolutionLevel\t1", prefs);
			Assert.Contains("POST /api/User_setting/set", play.ServerLog);

			// the next start shows the kept volume
			play.Api("User_setting/set", "{\"hash\":\"" + play.UserHash + "\",\"notification_battle_point_recover\":\"0\"}");
			output = play.Run(Cmds(NextStart(play), ToSubMenu("OptionBtn", "Option"), new[] {
				"wait-layer Ae/SubMenu/OptionBase:SoundTab", "wait 60", "tap-layer SoundTab", "wait 30", "screen", "tap-layer CccButton", "wait-scene CCC" }));
			Assert.Contains("layer BGM_Num text \"" + bgm + "\"", Play.Screens(output)[0]);
			Assert.Contains("i\tBattlePointPush\t0", System.IO.File.ReadAllText(System.IO.Path.Combine(play.DataDir, "playerprefs.txt")));
		}

		// The quest list (check_challenge_list) shows the server's quests; a cleared one is claimed (receive_reward), its
		// rewards reach the holdings and the list is read again; a filter with no quests of its kind shows QUEST_NONE; an
		// uncleared quest's Yes jumps to its target (Clear 2-1: Sortie).
		[Fact]
		public void AClearedQuestIsClaimedAndAnOpenOneJumpsToItsTarget()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_QUEST_CLEAR", "1" } });
			var output = play.Run(Cmds(Play.NewUserToCCC, new[] { "tap-layer QuestButton", "wait-scene Quest", "wait-layer Ae/QuestsCell:InfoBtn",
				"wait 60", "screen", "tap-layer Ae/QuestsCell{Clear 1-1}:InfoBtn", "wait-layer Ae/QuestsReport:QuestsName", "wait 30", "screen", "tap-layer OkBtn", "wait 60",
				"tap-layer SortTapArea", "wait 30", "tap-layer WeeklyBtn", "wait 10", "tap-layer UpdateBtn", "wait-layer Ae/QuestsTop{QUEST_NONE}:Nothing", "wait 10", "screen",
				"tap-layer SortTapArea", "wait 30", "tap-layer AllBtn", "wait 10", "tap-layer UpdateBtn", "wait 60",
				"tap-layer Ae/QuestsCell{Clear 2-1}:InfoBtn", "wait-layer Ae/QuestsConfirm:Confirm", "wait 20", "screen", "tap-layer YesBtn", "wait-scene Sortie" }));
			var screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			foreach (var name in new[] { "Clear 1-1", "Clear 2-1", "Draw a gacha", "Enter Cosmic Draft" })
				Assert.Contains("layer QuestsName text \"" + name + "\"", screens[0]);
			Assert.Contains("layer Raremetal text \"3000\"", screens[0]);
			Assert.Contains("layer Confirm text \"QUEST_REPORT_CONFIRM\"", screens[1]);
			Assert.Contains("layer ItemIcon1 atlas Atlas/ItemIcon/Credits", screens[1]);
			Assert.Contains("layer Raremetal text \"3100\"", screens[1]);
			Assert.Contains("layer Nothing text \"QUEST_NONE\"", screens[2]);
			Assert.Contains("layer Confirm text \"QUEST_CONFIRM\"", screens[3]);
			Assert.Equal("Sortie", Play.Scenes(output).Last());
			Assert.Equal(2, Regex.Matches(play.ServerLog, "POST /api/Challenge/check_challenge_list").Count);
			Assert.Contains("POST /api/Challenge/receive_reward", play.ServerLog);
		}

		// Friends: a search for an id nobody holds shows FRIEND_MENU_ERR_USER_NONE; a search by a second user's friend id finds
		// them and requests (search, request). That user agrees (Friend/agree) and a third requests; back at CCC the approval
		// list shows the request and accepts it (agree), the friend list shows both friends, and releasing one (reject)
		// leaves the other.
		[Fact]
		public void FriendsAreFoundRequestedAgreedAndReleased()
		{
			using var play = new Play();
			JsonData Call(string path, string hash, string more = "") => JsonMapper.ToObject(play.Api(path, "{\"hash\":\"" + hash + "\"" + more + "}"));
			string bob = (string)Call("user/create", "", ",\"nickname\":\"Bob\",\"set_type\":\"TERRA\"")["hash"];
			string carol = (string)Call("user/create", "", ",\"nickname\":\"Carol\",\"set_type\":\"VEGA\"")["hash"];
			string[] Search(string id, string shown) => new[] { "tap-layer IDBtn", "wait 10", "text " + id, "wait 10",
				"tap-layer Ae/SubMenu/FriendSearch:SearchBtn", "wait-layer " + shown, "wait 30", "screen" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToSubMenu("FriendBtn", "Friend"), new[] { "wait-layer Ae/SubMenu/FriendTop:SearchBtn", "wait 60",
				"tap-layer Ae/SubMenu/FriendTop:SearchBtn", "wait 60" }, Search("999999", "Ae/MessageBox_02:MainText"),
				new[] { "tap-layer ButtonOk", "wait 30" }, Search((string)Call("user/login", bob)["friend_search_id"], "NameText"),
				new[] { "tap-layer RequestBtn", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes", "wait-layer Ae/SubMenu/FriendSearch:IDBtn", "wait 30" }));
			var screens = Play.Screens(output);
			Assert.Contains("layer MainText text \"FRIEND_MENU_ERR_USER_NONE\"", screens[0]);
			Assert.Contains("layer NameText text \"Bob\"", screens[1]);

			Call("Friend/agree", bob, ",\"id\":\"" + (int)Call("Friend/get_request_list", bob)[0]["request_id"] + "\"");
			Call("Friend/request", carol, ",\"friend_search_id\":\"" + (string)Call("user/login", play.UserHash)["friend_search_id"] + "\"");
			output = play.Run(Cmds(NextStart(play), ToSubMenu("FriendBtn", "Friend"),
				new[] { "wait-layer Ae/SubMenu/FriendTop:ApprovalBtn", "wait 60", "tap-layer Ae/SubMenu/FriendTop:ApprovalBtn", "wait-layer NameText",
				"wait 90", "screen", "tap-layer ApprovalBtn", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes",
				"wait-layer Ae/SubMenu/FriendList{FRIEND_MENU_REQUEST_NONE}:Nothing", "wait 30", "screen", "tap-layer ReturnButton",
				"wait-layer Ae/SubMenu/FriendTop:FriendListBtn", "wait 30", "tap-layer Ae/SubMenu/FriendTop:FriendListBtn",
				"wait-layer Ae/SubMenu/FriendList{2/10}:FriendCount", "wait-layer NameText", "wait 90",
				"screen", "tap-layer Ae/SubMenu/FriendCell{Bob}:FriendReleaseBtn", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10", "tap-layer ButtonYes",
				"wait-layer Ae/SubMenu/FriendList{1/10}:FriendCount", "wait 30", "screen" }));
			screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			Assert.Contains("layer NameText text \"Carol\"", screens[0]);
			Assert.Contains("layer Nothing text \"FRIEND_MENU_REQUEST_NONE\"", screens[1]);
			Assert.Contains("layer NameText text \"Bob\"", screens[2]);
			Assert.Contains("layer NameText text \"Carol\"", screens[2]);
			Assert.Contains("layer FriendCount text \"2/10\"", screens[2]);
			Assert.DoesNotContain("layer NameText text \"Bob\"", screens[3]);
			Assert.Contains("layer FriendCount text \"1/10\"", screens[3]);
			foreach (var call in new[] { "search", "request", "agree", "reject" })
				Assert.Contains("POST /api/Friend/" + call, play.ServerLog);
		}

		// The dictionary lists the GG robots, arms, dishes and girls of the master records; those not yet obtained show as
		// unknown ("????", the UNKNOWN icon) and tapping one opens nothing; an obtained girl opens her detail.
		[Fact]
		public void TheDictionaryListsEverythingAndOpensAnObtainedGirl()
		{
			using var play = new Play();
			string[] List(string button) => new[] { "wait-layer Ae/SubMenu/DictionaryTop:" + button, "wait 30", "tap-layer " + button,
				"wait-layer Ae/CommonList:ListArea", "wait 90", "screen" };
			string[] back = { "tap-layer ReturnButton", "wait 30" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToSubMenu("DictionaryBtn", "Dictionary"), List("GGBtn"), back, List("ArmsBtn"), back,
				List("CookBtn"), back, List("SGBtn"), new[] { "tap-layer Ae/CommonListCell_Girls{4}:TapArea", "wait 60", "screen",
				"tap-layer Ae/CommonListLine_Girls:TapArea", "wait-layer Ae/SubMenu/DictionarySG:Name", "wait 30", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(6, screens.Count);
			Assert.Contains("layer Name text \"Sirius Gear\"", screens[0]);
			Assert.Contains("layer Name text \"????\"", screens[0]);
			Assert.Contains("layer Name text \"Handgun\"", screens[1]);
			Assert.Contains("ae Ae/CommonListLine_Cook", screens[2]);
			Assert.Contains("layer GirlsIcon atlas Atlas/GirlsHex/SIRIUS", screens[3]);
			Assert.Contains("layer GirlsIcon atlas Atlas/GirlsHex/UNKNOWN", screens[3]);
			Assert.DoesNotContain("Ae/SubMenu/DictionarySG", screens[4]);
			Assert.Contains("layer Name text \"Sirius\"", screens[5]);
			Assert.Contains("layer Special text \"Star Blade\"", screens[5]);
		}
	}
}
