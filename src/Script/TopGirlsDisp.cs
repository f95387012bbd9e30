/*
 * Sets CCCTop.TopGirlDisp on Update; only an argument of exactly 1 turns it on.
 */
using UnityEngine;


namespace Script
{
	public class TopGirlsDisp : ScriptCommand
	{
		private bool enable;

		public TopGirlsDisp()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			enable = scr.GetInt() == 1 ? true : false;    // true or false
		}

		public override bool Update(ScriptPlayer scr)
		{
			CCCTop.TopGirlDisp = enable;

			return true;
		}
	}
}
