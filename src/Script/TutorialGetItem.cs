/*
 * Takes no parameters and does nothing. Update returns true at once, so the script moves straight
 * on.
 */
using UnityEngine;

namespace Script
{
	//========================================//
	// TutorialGetItem,							//
	//========================================//	
	public class TutorialGetItem : ScriptCommand
	{	
		public TutorialGetItem()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
		}
		
		public override bool Update(ScriptPlayer scr)
		{
			return true;
		}
	}
}
