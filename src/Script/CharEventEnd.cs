/*
 * Turns script touch on and asks CCC.CharaEventEnd to close the event given by the flag and event
 * ids. The command finishes only after the callback sets end_flag and the API is no longer busy.
 */
using UnityEngine;


namespace Script
{
	public class CharEventEnd : ScriptCommand
	{
		private string flag_id;
		private string event_id;
		private bool end_flag;

		public CharEventEnd()
		{
		}

		public override void Start(ScriptPlayer scr)
		{
			flag_id = scr.GetString();
			event_id = scr.GetString();

			end_flag = false;

			// タッチをOn
			ScriptTouch.touch.Enable = true;
			
			CCC.CharaEventEnd( flag_id, event_id, () =>
				{
					end_flag = true;
				});
		}

		public override bool Update(ScriptPlayer scr)
		{
			if( BaseAPI.IsBusy){ return false;}

			return end_flag;
		}
	}
}
