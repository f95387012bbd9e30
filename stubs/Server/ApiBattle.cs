// Stand-in for the game server: the strategy map's, the battle's and the results' answers (jobs J29-J31: MissionMap,
// BattleRoom/NormalBattle, BattleResult), and what the CDN stand-in packs for the models they load. The server decides
// no battle: a battle's result is what the program reports.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
	static partial class Assets
	{
		/// <summary>The models of the mission map and the battle: the camera cuts (src/CinemaPlayer.cs) are cutscenes; the
		/// map's route lines (src/MissionMap.cs CreateLine) are line renderers;
		/// the common environment lights the models (ModelEnvironment).</summary>
		static partial void BattleContent(string asset, ref string content)
		{
			if (asset.StartsWith("Model/Camera/")) content = ". CinemaDirector.Cutscene";
			else if (asset == "Model/FieldObject/MissionMapLine") content = ". LineRenderer";
			else if (asset == "Model/Env/CommonEnv") content = ". ModelEnvironment";
		}
	}
}
