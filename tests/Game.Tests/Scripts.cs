using System.Linq;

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
			"wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360",
			"wait-scene CreateUser", "wait-layer Button2", "wait 30", "tap-layer Ae/StartSelect:Button2",
			"wait 30", "tap-layer Ae/TermConfirm:Button2", "wait 30", "tap-layer Ae/UserDateInput:TextBox", "wait 5", "text Alice",
			"wait 5", "tap-layer Ae/UserDateInput:Button", "wait 30", "tap-layer Ae/UserDateConfirm:Button1",
			"wait-scene StartGirls", "wait-layer GirlsName", "wait 60", "tap-layer Ae/GirlsSelectTop:ButtonPos",
			// Again, should the first tap come before StartGirls takes taps (its loads run on threads); once taken, the card is gone.
			"wait 30", "tap-layer Ae/GirlsSelectTop:ButtonPos", "wait-layer Ae/GirlsSelectCheck:Comment", "wait 10",
			"tap-layer Ae/GirlsSelectCheck:ButtonLeftPos",
			"wait-scene CCC", "wait-layer Name", "wait 10", "tap-layer Ae/EventSkip:SkipBtn", "wait 300",
		};


		/// <summary>From CCC to the star map of area 1 (AREA_M001): Sortie, the universe map's battle-area list (its tab tapped
		/// twice: the first tap only marks it), its first row.</summary>
		public static readonly string[] CCCToStarMap = {
			"tap-layer Ae/Menu_CCC:SortieButton", "wait-scene Sortie", "wait 300", "tap-layer Ae/UniverseMapListButton:BattleBtn", "wait 30",
			"tap-layer Ae/UniverseMapListButton:BattleBtn", "wait-layer Ae/UniverseMapListCell_Area:TapArea", "wait 60",
			"tap-layer Ae/UniverseMapListCell_Area#0:TapArea", "wait-layer Ae/AreaMap/AreaMapArea:StageID", "wait 100",
		};

		/// <summary>From CCC into the strategy map of mission 101 (CCCToStarMap, the mission, no helper, team 1, sortie:
		/// sortie/start2), up to the MissionMap scene. The Sortie button is tapped again a little later, as a user does when
		/// the first tap came while the screen was still loading (Game_Top ignores taps then, and once it has taken one).</summary>
		public static readonly string[] CCCToStrategyMap = CCCToStarMap.Concat(new[] {
			"tap-layer Ae/AreaMap/AreaMapArea{101}:AreaMapMiniWindow", "wait-layer Ae/SortieBattlePartner:PartnerFrame1", "wait 60",
			"tap-layer Ae/SortieBattlePartner#0:PartnerFrame1", "wait-layer Ae/SortieBattleMemberBase:SortieButton", "wait 60",
			"tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait 300", "tap-layer Ae/SortieBattleMemberBase:SortieButton", "wait-scene MissionMap",
		}).ToArray();

		/// <summary>The same user (same data folder, a later Run) from the start to CCC: a tap on Title logs in.</summary>
		public static readonly string[] ReturningUserToCCC = { "wait-scene Title", "wait-layer ChangeButton", "wait 60", "tap 640 360", "wait-scene CCC", "wait 300" };
	}
}
