using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The factory (repair dock, GG merge, GG rank-up, scrap, hangar, arms build, arms rank-up and
	// version-up, armory, warehouse), played as a user through the Player and the server stand-in.
	public class FactoryTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>From the menu's Factory button to the factory's top room.</summary>
		static readonly string[] ToFactory = {
			"tap-layer FactoryButton", "wait-scene Factory", "wait-layer Ae/Factory/FactoryTop:WarehouseBtnTapArea", "wait 60",
		};

		/// <summary>From the factory's top room into its room by the room's button.</summary>
		static string[] Room(string button, string shown) => new[] { "tap-layer Ae/Factory/FactoryTop:" + button, "wait-layer " + shown, "wait 60" };

		/// <summary>Back to the factory's top room.</summary>
		static readonly string[] Back = { "tap-layer Ae/Menu_Top:ReturnButton", "wait-layer Ae/Factory/FactoryTop:WarehouseBtnTapArea", "wait 60" };

		// The damaged GG goes into the first dock (get_repair_state, repair) and counts down; its rapid finish
		// (get_dialog_item) with no badges offers DIALOG_LABEL_BUY_BADGE, which leads to StarBadgeShop; back in the dock
		// the item finishes it (repair_rapid), a tap on the dock takes the GG out (repair_check, repair_complete) and the
		// hangar lists it at full HP; a tap on it opens its status. The repair kit was the only item: the warehouse's item
		// tab shows WAREHOUSE_NOTHING.
		[Fact]
		public void ADamagedGGIsRepairedInTheDockFinishedWithAnItemAndShownFullInTheHangar()
		{
			using var play = new Play(new Dictionary<string, string> { { "GAME_SERVER_NEW_USER", "star=0,item:REPAIR=1,item:BATTLE_SKIP=0,item:GACHA_TICKET01=0" } });
			string[] toDock = Room("RepairBtnTapArea", "Ae/Factory/RepairDockBase:Dock1");
			string[] hurry = { "tap-layer Ae/Factory/RepairDock#3:HurryupBtn", "wait-layer Ae/MessageBox_03:MainText", "wait 10" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, toDock, new[] {
				"tap-layer Ae/Factory/RepairDock#3:TapArea", "wait-layer Ae/CommonListLine_GGHP:HP_Num", "wait 30", "screen",
				"tap-layer Ae/CommonListLine_GGHP:TapArea", "wait-layer Ae/Factory/RepairDock:GGName", "wait 30", "screen" }, hurry, new[] {
				"screen", "tap-layer Ae/MessageBox_03:ButtonNo", "wait-scene StarBadgeShop", "wait-layer Ae/PayCell:ProductNumber", "wait 60" }, ToFactory, toDock,
				new[] { "wait-layer Ae/Factory/RepairDock:GGName", "wait 30" }, hurry, new[] { "tap-layer Ae/MessageBox_03:ButtonYes", "wait 60",
				"tap-layer Ae/Factory/RepairDock#3:TapArea", "wait 100", "screen" }, Back, Room("HangarBtnTapArea", "Ae/CommonListCell_GGHP:HP_Num"),
				new[] { "screen", "tap-layer Ae/CommonListCell_GGHP{TERRA}:TapArea", "wait 200", "screen", "tap-layer Ae/Menu_Top:ReturnButton", "wait 60" },
				Back, Room("WarehouseBtnTapArea", "Ae/Factory/WarehouseIcon:WhIconNum"), new[] { "tap-layer TubItemOff", "wait 100", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(7, screens.Count);
			Assert.Contains("layer HP_Num text \"500\"", screens[0]);
			Assert.Contains("layer GGName text \"Terra Gear\"", screens[1]);
			Assert.Contains("layer Minute_1 atlas Atlas/Factory/RepairDock:TimeNum09", screens[1]);
			Assert.Contains("layer TextNo text \"DIALOG_LABEL_BUY_BADGE\"", screens[2]);
			Assert.Contains("StarBadgeShop", Play.Scenes(output));
			Assert.DoesNotContain("GGName", screens[3]);
			Assert.Contains("layer OnlyName text \"TERRA\"", screens[4]);
			Assert.DoesNotContain("HP_Num text \"500\"", screens[4]);
			Assert.Contains("ae Ae/Status/GGStatus", screens[5]);
			Assert.Contains("layer Custom text \"TERRA\"", screens[5]);
			Assert.Contains("layer Hp text \"1000\"", screens[5]);
			Assert.Contains("layer Nothing text \"WAREHOUSE_NOTHING\"", screens[6]);
			foreach (var call in new[] { "get_repair_state", "repair", "repair_rapid", "repair_check", "repair_complete" })
				Assert.Contains("POST /api/robot/" + call + "\n", play.ServerLog.Replace("\r", ""));
		}

		// GG merge: TERRA takes SARGAS (robot/strength): the source is gone and the level and EXP from the reply show; then
		// SIRIUS takes the now trained TERRA, which asks ROBOMERGE_WARNING first.
		[Fact]
		public void AGGMergeTakesTheSourcesAndATrainedSourceAsksFirst()
		{
			using var play = new Play();
			string[] pick(string line, string name, string then) => new[] { "wait-layer Ae/" + line + "{" + name + "}:TapArea", "wait 60",
				"tap-layer Ae/" + line + "{" + name + "}:TapArea", "wait 30", then, "wait 100" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, Room("MergeBtnTapArea", "Ae/Factory/RoboMergeTOP:BaseSelectBtn"),
				new[] { "tap-layer BaseSelectBtn" }, pick("CommonListCell_GGHP", "TERRA", "wait 10"), new[] { "tap-layer MergeSelectBtn" },
				pick("CommonListLine_GGHPCheckBox", "SARGAS", "tap-layer DecisionButton"), new[] { "tap-layer MergeBtn", "wait-layer LvNext", "wait 60",
				"screen", "tap 640 360", "wait-layer Ae/Factory/RoboMergeSelect:HintFont", "wait 60", "tap-layer BaseSelectBtn" }, pick("CommonListLine_GGHP", "SIRIUS", "wait 10"),
				new[] { "tap-layer MergeSelectBtn" }, pick("CommonListLine_GGHPCheckBox", "TERRA", "tap-layer DecisionButton"),
				new[] { "tap-layer MergeBtn", "wait-layer Ae/MessageBox_01:MainText", "wait 10", "screen", "tap-layer ButtonYes", "wait-layer LvNext", "wait 60", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Contains("layer OnlyGGName text \"TERRA\"", screens[0]);
			Assert.Contains("layer LvNext text \"2\"", screens[0]);
			Assert.Contains("layer Exp text \"200\"", screens[0]);
			Assert.Contains("layer GG text \"2/50\"", screens[0]);
			Assert.Contains("layer MainText text \"ROBOMERGE_WARNING\"", screens[1]);
			Assert.Contains("layer OnlyGGName text \"SIRIUS\"", screens[2]);
			Assert.Contains("layer GG text \"1/50\"", screens[2]);
			Assert.Equal(2, play.ServerLog.Split("POST /api/robot/strength").Length - 1);
		}

		// SARGAS's rank-up wants a material the user lacks: its count shows 0 (red), the button RankUpBtnFont04, and
		// a tap on it is ignored; SIRIUS's is held, and robot/rankup raises its rank (the new star), takes its credit
		// (10000 to 9000) and its material (5 to 4).
		[Fact]
		public void AGGRankUpTakesCreditAndMaterialsAndIsRefusedWithTooFew()
		{
			using var play = new Play();
			string[] pick(string button, string name) => new[] { "tap-layer " + button, "wait-layer Ae/CommonListLine_GGHP{" + name + "}:TapArea", "wait 60",
				"tap-layer Ae/CommonListLine_GGHP{" + name + "}:TapArea", "wait-layer Ae/Factory/RoboRankUpTopAfter:Need_Num1", "wait 60", "screen" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, Room("RankUpBtnTapArea1", "Ae/Factory/RoboRankUpTopBefore:BaseSelectBtn"),
				pick("BaseSelectBtn", "SARGAS"), new[] { "tap-layer RankUpBtn", "wait 100" }, pick("BaseChangeBtn", "SIRIUS"),
				new[] { "tap-layer RankUpBtn", "wait-layer Ae/Factory/RobotRankUpStatus:LvNext", "wait 60", "screen", "tap 640 360",
				"wait-layer Ae/Factory/RoboRankUpTopAfter:Need_Num1", "wait 60", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			Assert.Contains("layer ItemIcon1 atlas Atlas/ItemIcon/MAT_CRYSTAL01", screens[0]);
			Assert.Contains("layer Possess_Num1 text \"0\"", screens[0]);
			Assert.Contains("layer RankUpBtnFont atlas Atlas/Factory/RoboRankUp:RankUpBtnFont04", screens[0]);
			Assert.Contains("layer Possess_Num1 text \"5\"", screens[1]);
			Assert.Contains("layer RankUpBtnFont atlas Atlas/Factory/RoboRankUp:RankUpBtnFont01", screens[1]);
			Assert.Contains("layer OnlyName text \"SIRIUS\"", screens[2]);
			Assert.Contains("layer RankNext2 atlas Atlas/Factory/RoboRankUp:ListRarityStar3", screens[2]);
			Assert.Contains("layer Credits text \"9000\"", screens[2]);
			Assert.Contains("layer Possess_Num1 text \"4\"", screens[3]);
			Assert.Equal(1, play.ServerLog.Split("POST /api/robot/rankup").Length - 1);
		}

		// With nothing selected the scrap asks SCRAP_WARNING_CHK_NOTHING; then a GG (robot/scrap_batch), an arm
		// (arms/scrap_batch) and a material (material/scrap_batch) are scrapped, each after SCRAP_CONFIRM, and the
		// resources and materials gained show, the totals in the menu bar.
		[Fact]
		public void ScrapTurnsAGGAnArmAndAMaterialIntoResources()
		{
			using var play = new Play();
			string[] scrap(string pick) => new[] { "wait-layer " + pick, "wait 30", "tap-layer " + pick, "wait 30", "tap-layer ButtonScrap", "wait-layer Ae/MessageBox_01:ButtonYes", "wait 10",
				"tap-layer ButtonYes", "wait-layer Ae/Factory/ScrapEffect:Graviton", "wait 300", "screen", "tap 640 360",
				"wait-layer Ae/Factory/ScrapBase:Graviton_Plus", "wait 60" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, Room("ScrapBtnTapArea1", "HP_Num"), new[] {
				"tap-layer ButtonScrap", "wait-layer Ae/MessageBox_02:MainText", "wait 10", "screen", "tap-layer ButtonOk", "wait 30" },
				scrap("Ae/CommonListCell_GGHPCheckBox{SARGAS}:TapArea"), new[] { "tap-layer TubArms", "wait-layer StatesText", "wait 60" },
				scrap("Ae/CommonListLine_ArmsCheckBox#0:TapArea"), new[] { "tap-layer TubItem", "wait-layer SubName", "wait 60" },
				scrap("Ae/CommonListLine_MaterialCheckBox#0:TapArea")));
			var screens = Play.Screens(output);
			Assert.Equal(4, screens.Count);
			Assert.Contains("layer MainText text \"SCRAP_WARNING_CHK_NOTHING\"", screens[0]);
			// the GG: +2 of each resource and an alloy; its count goes down
			Assert.Contains("layer Graviton text \"+2\"", screens[1]);
			Assert.Contains("layer MaterialIcon atlas Atlas/ItemIcon/MAT_ALLOY01", screens[1]);
			Assert.Contains("layer Material text \"1\"", screens[1]);
			Assert.Contains("layer GG text \"2/50\"", screens[1]);
			Assert.Contains("layer Graviton text \"3002\"", screens[1]);
			// the arm, then the seven alloys
			Assert.Contains("layer Graviton text \"+6\"", screens[2]);
			Assert.Contains("layer Graviton text \"3008\"", screens[2]);
			Assert.Contains("layer Graviton text \"+14\"", screens[3]);
			Assert.Contains("layer Graviton text \"3022\"", screens[3]);
			foreach (var call in new[] { "robot", "arms", "material" })
				Assert.Contains("POST /api/" + call + "/scrap_batch", play.ServerLog);
		}

		// Arms build and rank-up: the recipes unlocked (check_flag) list; Chaff Pod wants a crystal the user lacks: StartBtnFont3, and a
		// tap on start is ignored; a handgun is built (arms/build: 100 credits); a handgun is ranked up to Handgun II
		// (arms/rankup with the target recipe: 200) and a missile pod versioned up (arms/version_up: 150), check_flag after.
		[Fact]
		public void ArmsAreBuiltRankedUpAndVersionedUpFromTheirRecipes()
		{
			using var play = new Play();
			string[] pick(string button, string cell) => new[] { "tap-layer " + button, "wait-layer " + cell, "wait 60", "tap-layer " + cell,
				"wait-layer Ae/Factory/ArmsBuildResourceCellAfter:Need_Num1", "wait 60" };
			string[] start = { "tap-layer StartBtn", "wait-layer Ae/Factory/ArmsBuildResult:Status", "wait 300", "screen" };
			string[] toTop = { "tap 640 360", "wait-layer Ae/Factory/ArmsBuildResourceCellBefore:HintFont", "wait 60" };
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, Room("BuildBtnTapArea", "Ae/Factory/ArmsBuildBtn:BuildSelectTapArea"),
				pick("BuildSelectTapArea", "Ae/CommonListLine_Arms{0}:TapArea"), new[] { "screen", "tap-layer StartBtn", "wait 100" },
				pick("ChangeBtn", "Ae/CommonListCell_Arms{120}:TapArea"), start, toTop, Back,
				Room("RankUpBtnTapArea2", "Ae/Factory/ArmsBuildBtn:CustomSelectTapArea"), pick("CustomSelectTapArea", "Ae/CommonListCell_Arms{120}:TapArea"), start, toTop,
				pick("CustomBaseTapArea", "Ae/CommonListCell_Arms{105}:TapArea"), new[] { "screen" }, start));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			Assert.Contains("layer ArmsName text \"Chaff Pod\"", screens[0]);
			Assert.Contains("layer Possess_Num1 text \"0\"", screens[0]);
			Assert.Contains("layer StartBtnFont atlas Atlas/Factory/ArmsBuild:StartBtnFont3", screens[0]);
			Assert.Contains("layer Arms atlas Atlas/ArmsCard/HGb_01", screens[1]);
			Assert.Contains("layer Credits text \"9900\"", screens[1]);
			Assert.Contains("layer Arms atlas Atlas/ArmsCard/HGb_02", screens[2]);
			Assert.Contains("layer Credits text \"9700\"", screens[2]);
			Assert.Contains("layer StartBtnFont atlas Atlas/Factory/ArmsBuild:StartBtnFont7", screens[3]);
			Assert.Contains("layer Arms atlas Atlas/ArmsCard/MSMq_01", screens[4]);
			Assert.Contains("layer Credits text \"9550\"", screens[4]);
			Assert.Equal(1, play.ServerLog.Split("POST /api/arms/build").Length - 1);
			foreach (var call in new[] { "arms/rankup", "arms/version_up", "armsrecipe/check_flag" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
		}

		// The armory (room 8) lists the user's six arms, a tap opens one's status; the warehouse's material, item
		// and food tabs list the holdings.
		[Fact]
		public void TheArmoryListsTheArmsAndTheWarehouseTheHoldings()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, ToFactory, Room("ArmoryBtnTapArea", "StatesText"), new[] { "screen",
				"tap-layer Ae/CommonListLine_Arms#0:TapArea", "wait-layer Ae/Status/ArmsStatus:Arms", "wait 60", "screen",
				"tap-layer Ae/Menu_Top:ReturnButton", "wait 60" }, Back, Room("WarehouseBtnTapArea", "Ae/Factory/WarehouseIcon:WhIconNum"),
				new[] { "screen", "tap-layer TubItemOff", "wait 100", "screen", "tap-layer TubFoodOff", "wait 100", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(5, screens.Count);
			Assert.Contains("layer HintText text \"HINT_ARMORY_LIST\"", screens[0]);
			Assert.Contains("layer Count text \"6/50\"", screens[0]);
			foreach (var arms in new[] { "HGb_01", "MSMq_01", "PDa_01", "HGb_02" })
				Assert.Contains("layer ArmsPos atlas Atlas/ArmsList/" + arms, screens[0]);
			Assert.Contains("ae Ae/Status/ArmsStatus", screens[1]);
			Assert.Matches("layer Arms atlas Atlas/ArmsCard/", screens[1]);
			Assert.Contains("layer WhIconPos atlas Atlas/ItemIcon/MAT_ALLOY01", screens[2]);
			Assert.Contains("layer WhIconPos atlas Atlas/ItemIcon/MAT_CIRCUIT01", screens[2]);
			Assert.Contains("layer WhIconPos atlas Atlas/ItemIcon/BATTLE_SKIP", screens[3]);
			Assert.Contains("layer WhIconPos atlas Atlas/ItemIcon/GACHA_TICKET01", screens[3]);
			Assert.Contains("layer WhIconPos atlas Atlas/FoodIcon/FOOD_RICE01", screens[4]);
			Assert.Contains("layer WhIconNum text \"3\"", screens[4]);
			Assert.DoesNotContain("WAREHOUSE_NOTHING", string.Concat(screens));
		}
	}
}
