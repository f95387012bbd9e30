/*
 * Calls Puase on MissionMap.sMissionMap in its first Update and finishes straight away. It reads
 * no parameters from the script.
 */
using Garrimex;
using UnityEngine;

namespace Script
{
	//========================================//
	// TutorialMissionMapPause,				  //
	//========================================//
	public class TutorialMissionMapPause : ScriptCommand
	{
		public TutorialMissionMapPause()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			MissionMap.sMissionMap.Puase();
			return true;
		}
	}
}
