/*
 * Requests the CCCScriptEvent room when a CCC instance exists and otherwise does nothing; Update
 * completes at once.
 */
using UnityEngine;


namespace Script
{
	public class CCC_ChangeRoom : ScriptCommand
	{
		public CCC_ChangeRoom()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			if(CCC.Instance != null)
			{
				CCC.NextRoom = CCC.ROOM.CCCScriptEvent;
			}
		}

		public override bool Update(ScriptPlayer scr)
		{
			return true;
		}
	}
}
