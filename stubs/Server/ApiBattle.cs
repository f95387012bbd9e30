// Stand-in for the game server: the strategy map's, the battle's and the results' answers (jobs J29-J31: MissionMap,
// BattleRoom/NormalBattle, BattleResult), and what the CDN stand-in packs for the models they load. The server decides
// no battle: a battle's result is what the program reports.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;

namespace GameServer
{
	static partial class Assets
	{
		/// <summary>The battle's field models that the mission layouts name (src/DataBattleMap.cs Field: gimmick, background,
		/// battle object; src/NormalSpaceMap.cs Load): Model/BObject/, Model/BaseBattle/, Model/BAObject/ and the name.
		/// A girl's voice id (GirlItem.VGID: her own id or her evolution base's) names her cut-in atlases (src/EventCutin.cs,
		/// src/CinemaCutin.cs).</summary>
		static partial void BattleNames(ISet<string> names, string paramDir)
		{
			if (!Directory.Exists(paramDir)) return;
			foreach (var line in File.ReadAllLines(Path.Combine(paramDir, "DataGirls.tsv")).Where(l => l.Length > 0 && l[0] != '#' && l[0] != '@')) {
				names.Add("Atlas/GirlsComBL/" + line.Split('\t')[0]);
				names.Add("Atlas/GirlsCutInLink/" + line.Split('\t')[0]);
			}
			// The battle cuts of the arms src/BattleCinema.cs falls back to when an arms has none of its own (Get*Cut).
			foreach (var cut in new[] { "HGb_01_Atk", "HGb_01_AtkS", "HGb_01_Hit", "HGb_01_Avoid", "HGb_01_HitS", "SH_001_Set", "PDa_01_Set", "MSMq_01_Swerve" })
				names.Add("Model/Camera/" + cut);
			foreach (var file in Directory.GetFiles(paramDir, "map*.tsv")) {
				var lines = File.ReadAllLines(file);
				int at = Array.FindIndex(lines, l => l.StartsWith("@ s s s s"));
				for (int i = at + 1; at >= 0 && i < lines.Length && lines[i].Length > 0 && lines[i][0] != '#' && lines[i][0] != '@'; i++) {
					var f = lines[i].Split('\t');
					names.Add("Model/BObject/" + f[0]);
					names.Add("Model/BaseBattle/" + f[1]);
					names.Add("Model/BAObject/" + f[2]);
				}
			}
		}

		/// <summary>The models of the mission map and the battle: the camera cuts (src/CinemaPlayer.cs) are cutscenes; the
		/// map's route lines (src/MissionMap.cs CreateLine) are line renderers;
		/// the common environment lights the models (ModelEnvironment); an attack motion fires its shot; the missile head has its smoke.
		/// Asked after Assets.Content's own cases.</summary>
		static partial void BattleContent(string asset, ref string content)
		{
			if (asset.StartsWith("Model/Camera/")) content = ". CinemaDirector.Cutscene";
			else if (asset == "Model/FieldObject/MissionMapLine") content = ". LineRenderer";
			else if (asset == "Model/Env/CommonEnv") content = ". ModelEnvironment";
			else if (asset == "Model/Effect/MissileHead01") content = "smoke01 ParticleSystem";	// src/Bullet_Missile.cs: its smoke trail
			else if (asset.StartsWith("Motion/Robot/")) content = "ATTACK_* Shoot@0.3";	// an attack motion fires its shot (ModelController.Shoot)
		}
	}
}
