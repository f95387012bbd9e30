using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Game.Tests
{
	// Social and settings (jobs J49-J56: friends, mail, quests, dictionary, options, other, backup, play log), played as a
	// user through the Player and the server stand-in.
	public class SocialTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>From CCC to a SubMenu button's scene.</summary>
		static string[] ToSubMenu(string button, string scene) => new[] {
			"wait-layer Ae/Menu_Top:MenuButton", "tap-layer MenuButton", "wait-scene SubMenu", "wait-layer Ae/SubMenu/SubMenuTop:" + button,
			"wait 30", "tap-layer " + button, "wait-scene " + scene,
		};

		// J50: the mail the server holds lists; "All" reads each unread mail (mail/read) and shows the rewards together; they
		// reach the holdings, and with every mail read the unread tab is empty (MAIL_BOX_NONE_TEXT1).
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
		}
	}
}
