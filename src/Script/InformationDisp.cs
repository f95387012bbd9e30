/*
 * Sets CCCTop.InformationDisp on Update. Only an argument of exactly 1 enables it, so 2 disables
 * it just as 0 does.
 */
using UnityEngine;


namespace Script
{
	public class InformationDisp : ScriptCommand
	{
		private bool enable;

		public InformationDisp()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			enable = scr.GetInt() == 1 ? true : false;    // true or false
		}

		public override bool Update(ScriptPlayer scr)
		{
			CCCTop.InformationDisp = enable;

			return true;
		}
	}
}
