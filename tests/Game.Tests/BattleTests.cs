using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace Game.Tests
{
	// The strategy map, the battle and its results, played as a user through the Player and the server stand-in.
	public class BattleTests
	{
		static string[] Cmds(params IEnumerable<string>[] parts) => parts.SelectMany(p => p).ToArray();

		/// <summary>The strategy map's advance-or-withdraw choice at an enemy point.</summary>
		static readonly string[] AtEnemy = { "wait-layer Ae/GoOrBack:BattleButton", "wait 30" };

		/// <summary>A tap on the result screen, as many as it takes to leave it.</summary>
		static readonly string[] ThroughResult = Enumerable.Repeat(new[] { "tap 640 360", "wait 60" }, 10).SelectMany(c => c).ToArray();

		// Time-out: the lead unit's sub arms set to the chaff pod (power 0) at the team set-up, so that untapped (main arms
		// fire only on a tap; auto is off) she does no damage and mission 101's first enemy lives to the 90 s time-out. Its
		// dialog (shop/get_dialog_item) shows the missing item in red (DIALOG_POSSESSION_RED) and refuses its button; the star
		// badges (a new user's 50) buy the extension (battle/time_extension) and the battle goes on for 15 s more.
		[Fact]
		public void AtTheTimeOutTheMissingItemShowsRedAndBadgesExtendTheBattle()
		{
			using var play = new Play { Frames = 60000 };
			var output = play.Run(Cmds(Play.NewUserToCCC, new[] { "tap-layer Ae/Menu_CCC:TeamButton", "wait-scene Team",
				"wait-layer Ae/TeamFrame:UnitNo", "wait 60", "tap-layer Ae/TeamFrame{Unit1}:TapArea2", "wait-layer Ae/TeamUnit:UnitNo", "wait 60",
				"tap-layer Ae/TeamUnitArms#0:ChangeBtn", "wait-layer Ae/CommonListLine_Arms:TapArea", "wait 60", "tap-layer Ae/CommonListLine_Arms:TapArea",
				"wait 60", "tap-layer Ae/TeamUnit:DecideBtnTapArea", "wait-layer Ae/TeamFrame{Unit1}:GirlsTeam", "wait 60", "tap-layer Ae/Menu_Side:SortieButton" },
				Play.CCCToStrategyMap.Skip(1), AtEnemy, new[] { "tap-layer Ae/GoOrBack:BattleButton", "wait-layer Ae/MessageBox_03:ButtonNo 30000", "wait 30",
				"screen", "tap-layer Ae/MessageBox_03:ButtonYes", "wait 30", "screen", "tap-layer Ae/MessageBox_03:ButtonNo", "wait 200", "screen" }));
			var screens = Play.Screens(output);
			Assert.Equal(3, screens.Count);
			Assert.Contains("layer MainText text \"BATTLE_EXTENSION\"", screens[0]);
			Assert.Contains("layer CountText1 text \"DIALOG_POSSESSION_RED\"", screens[0]);
			Assert.Contains("layer CountText2 text \"DIALOG_POSSESSION_WHITE\"", screens[0]);
			Assert.Contains("ae Ae/MessageBox_03", screens[1]);
			Assert.DoesNotContain("ae Ae/MessageBox_03", screens[2]);
			Assert.Matches("layer Time text \"1[0-4]:", screens[2]);
			Assert.Contains("POST /api/shop/get_dialog_item", play.ServerLog);
			Assert.Single(play.ServerLog.Split('\n'), l => l.Contains("POST /api/battle/time_extension"));
			Assert.DoesNotContain("POST /api/battle/result", play.ServerLog);
			Assert.Contains("\"distribute\":45", play.Api("star/get_data", "{\"hash\":\"" + play.UserHash + "\"}"));
		}

		// Map clear: mission 101 from CCC, the first battle won, the resource point, then the boss (map101 P3: one
		// scout at 20% HP, the drop REWARD_GIRL:VEGA) won by the code's AI with rank S. The cleared map plays
		// Script/BattleEventEnd, which ends the battle. Each result screen shows the rank, the EXP and the user's rank-up
		// (LV 2, then 3), the GG and credits obtained; the girl obtained goes to the GetStarGirlRoom room; the map's end
		// (RES_MISSION_END, sortie/result), Script/MissionEnd, then CCC, where the user holds Vega beside her three girls.
		[Fact]
		public void AClearedMapsBossBattleShowsItsResultTheGirlObtainedAndTheRankUp()
		{
			// The rank stays until a tap; two taps lead to the EXP count, where the rank-up shows; a tap to the items, one to leave.
			// The rank takes taps only once its animation has ended, so a third tap stands in for one that came too early (at
			// the EXP count it only skips the count).
			string[] result = { "wait-layer Ae/Battle/StrategyTitle:QuestTitle 15000", "wait 300", "screen", "tap 640 360", "wait 30",
				"tap 640 360", "wait 30", "tap 640 360", "wait-layer Ae/Battle/ResultUserRankUp:UserRankUpFont2 600", "screen", "wait 120", "tap 640 360",
				"wait-layer Ae/Battle/ResultGetItem:GetCredit 600", "wait 60", "screen", "tap 640 360" };
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStrategyMap, AtEnemy, new[] { "tap-layer Ae/GoOrBack:BattleButton" }, result,
				new[] { "wait-layer ButtonOk 3000", "wait 10", "tap-layer ButtonOk" }, AtEnemy, new[] { "tap-layer Ae/GoOrBack:BattleButton" }, result,
				new[] { "wait-layer Ae/GetStarGirls{I am Vega. Glad to join your fleet!}:AdvPos 3000", "wait 10", "screen", "tap 640 360", "wait-scene CCC 6000",
				"wait-layer Ae/CCC/InfoBase:InfoArea", "wait 30", "screen" }));
			Assert.True(play.ExitCode == 0, string.Join("\n", output.Split('\n').Where(l => l.StartsWith("scene:") || l.StartsWith("wait timeout"))));
			var screens = Play.Screens(output);
			Assert.Contains("layer UserRankUpFont2 text \"BATTLE_RESULT_USER_RESUP\"", screens[1]);
			Assert.Contains("layer Name text \"Terra Gear\"", screens[2]);
			Assert.Contains("Script/BattleEventEnd", output);
			Assert.Contains("ae Ae/Battle/ResultS", screens[3]);
			Assert.Contains("layer GetEXp text \"+200\"", screens[4]);
			Assert.Contains("layer UserRankUpFont2 text \"BATTLE_RESULT_USER_RESUP\"", screens[4]);
			Assert.Contains("layer GetCredit text \"300\"", screens[5]);
			Assert.Contains("layer NamePos text \"Vega\"", screens[6]);
			Assert.Contains("play: RES_MISSION_END", output);
			Assert.Contains("Script/MissionEnd", output);
			Assert.Contains("layer SG text \"4/50\"", screens[7]);
			Assert.Contains("layer LV text \"3\"", screens[7]);
			Assert.Contains("POST /api/sortie/result", play.ServerLog);
			Assert.Contains("\"VEGA\"", play.Api("pilot/get_ids", "{\"hash\":\"" + play.UserHash + "\"}"));
		}

		// Mission 101 from CCC. At the enemy point the user advances; in the battle a tap holds and releases the main
		// arms, an upward flick reserves the special attack, pause opens and is cancelled; the units fight on by the code's AI
		// until the enemy is wiped out (battle/start, resource/reduce, battle/result), and the result screen shows the mission,
		// the win and the GG dropped. The map goes on to the resource point (sortie/resource: 50 graviton), then at the boss
		// the user withdraws, which ends the sortie (sortie/result, flag/get_list, the mission-end script) and leads back to CCC.
		[Fact]
		public void AMissionsBattleIsFoughtItsResultShownAndAWithdrawalEndsTheSortie()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStrategyMap, AtEnemy, new[] {
				"screen", "tap-layer Ae/GoOrBack:BattleButton", "wait-layer Ae/Battle/Main:Time", "wait 100",
				"tap-layer Ae/CommonBattleTeamWin:GirlsHex", "wait 5", "tap-layer Ae/CommonBattleTeamWin:GirlsHex", "wait 5",
				"drag-layer Ae/CommonBattleTeamWin:GirlsHex 0 200", "wait 5", "screen",
				"tap-layer Ae/Battle/MainButton:PauseBtn", "wait-layer Ae/PauseInfo:CancelBtnArea", "wait 30", "screen",
				"tap-layer Ae/PauseInfo:CancelBtnArea", "wait-layer Ae/Battle/ResultNextBtn:NextBtn 6000", "wait 30", "screen" },
				ThroughResult, new[] { "wait-layer ButtonOk 3000", "wait 10", "screen", "tap-layer ButtonOk" }, AtEnemy,
				new[] { "tap-layer Ae/GoOrBack:ButtonL", "wait-scene CCC 6000", "wait-layer Ae/CCC/InfoBase:InfoArea", "wait 30", "screen" }));
			var screens = Play.Screens(output);
			Assert.Contains("layer ForwardText text \"MISSION_MAP_FORWARD\"", screens[0]);
			Assert.Contains("layer ReturnText text \"MISSION_MAP_RETURN\"", screens[0]);
			Assert.Contains("layer GirlsWinPos1 ae Ae/CommonBattleTeamWin", screens[1]);
			Assert.Contains("layer EnemyWinPos1 ae Ae/CommonBattleEnemyWin", screens[1]);
			Assert.Contains("layer PauseText text \"BATTLE_PAUSE_WITHDRAW_MESSAGE\"", screens[2]);
			Assert.Contains("ae Ae/Battle/ResultBg", screens[3]);
			Assert.Contains("layer QuestTitle text \"First Sortie\"", screens[3]);
			Assert.Contains("play: RES_WIN", output);
			Assert.Contains("layer ItemText text \"Graviton\"", screens[4]);
			Assert.Contains("layer CountText text \"×50\"", screens[4]);
			Assert.Contains("play: MSN_ESCAPE1", output);
			Assert.Contains("Script/MissionEnd", output);
			Assert.Contains("screen: CCC", screens[5]);
			Assert.Contains("layer GG text \"4/50\"", screens[5]);
			foreach (var call in new[] { "sortie/update_stg", "resource/reduce", "battle/start", "battle/result", "sortie/resource",
				"sortie/result", "flag/get_list" })
				Assert.Contains("POST /api/" + call, play.ServerLog);
			// The GG the enemy dropped (map101 P1: RB_TERRA) is the user's: the starting three and it.
			Assert.Equal(4, LitJson.JsonMapper.ToObject(play.Api("robot/get_ids", "{\"hash\":\"" + play.UserHash + "\"}")).Count);
		}

		// Retreat: at mission 101's boss the user pauses the battle and retreats; the battle ends on the withdrawal
		// (battle/result with withdraw) and its result screen follows.
		[Fact]
		public void ABattlePausedAndRetreatedFromEndsOnTheWithdrawal()
		{
			using var play = new Play();
			var output = play.Run(Cmds(Play.NewUserToCCC, Play.CCCToStrategyMap, AtEnemy, new[] { "tap-layer Ae/GoOrBack:BattleButton",
				"wait-layer Ae/Battle/ResultNextBtn:NextBtn 15000", "wait 30" }, ThroughResult,
				new[] { "wait-layer ButtonOk 3000", "wait 10", "tap-layer ButtonOk" }, AtEnemy, new[] { "tap-layer Ae/GoOrBack:BattleButton",
				"wait-layer Ae/Battle/Main:Time", "wait 100", "tap-layer Ae/Battle/MainButton:PauseBtn", "wait-layer Ae/PauseInfo:WithdrawBtnArea",
				"wait 30", "tap-layer Ae/PauseInfo:WithdrawBtnArea", "wait-layer Ae/Battle/ResultNextBtn:NextBtn 3000", "wait 30", "screen" }));
			Assert.Contains("ae Ae/Battle/ResultBg", Play.Screens(output)[0]);
			// The sortie the server keeps (sortie/title_sortie_check's stg) records the withdrawal battle/result reported.
			var stg = LitJson.JsonMapper.ToObject(play.Api("sortie/title_sortie_check", "{\"hash\":\"" + play.UserHash + "\"}"))["stg"];
			Assert.Equal("1", stg["withdraw"].ToString());
		}
	}
}
