namespace Game.Tests
{
	// Command sequences for Play.Run that several groups' tests share.
	public sealed partial class Play
	{
		/// <summary>A new user from the start to CCC, past the tutorial: Title, CreateUser (terms accepted, the name
		/// "Alice"), StartGirls (the first girl, Sirius), then at CCC the prologue skipped, which ends the tutorial
		/// (user/exit_tutorial) and releases the menus. Use: play.Run(Play.NewUserToCCC.Concat(new[] { ... }).ToArray());
		/// a later play.Run(Play.ReturningUserToCCC...) is the same user coming back.</summary>
		public static readonly string[] NewUserToCCC = {
			"wait-scene Title", "wait 300", "tap 640 360",
			"wait-scene CreateUser", "wait-layer Button2", "wait 30", "tap-layer Ae/StartSelect:Button2",
			"wait 30", "tap-layer Ae/TermConfirm:Button2", "wait 30", "tap-layer Ae/UserDateInput:TextBox", "wait 5", "text Alice",
			"wait 5", "tap-layer Ae/UserDateInput:Button", "wait 30", "tap-layer Ae/UserDateConfirm:Button1",
			"wait-scene StartGirls", "wait-layer GirlsName", "wait 60", "tap-layer Ae/GirlsSelectTop:ButtonPos",
			"wait 30", "tap-layer Ae/GirlsSelectCheck:ButtonLeftPos",
			"wait-scene CCC", "wait-layer Name", "wait 10", "tap-layer Ae/EventSkip:SkipBtn", "wait 300",
		};


		/// <summary>The same user (same data folder, a later Run) from the start to CCC: a tap on Title logs in.</summary>
		public static readonly string[] ReturningUserToCCC = { "wait-scene Title", "wait 300", "tap 640 360", "wait-scene CCC", "wait 300" };
	}
}
