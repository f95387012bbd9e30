/*
 * Reads an item key and a count as parameters, then on its first Update overwrites that
 * UserData.Items entry's count and finishes.
 */
using UnityEngine;

namespace Script
{
	public class TutorialDummyItemSet : ScriptCommand
	{
		string ItemName;
		int Count;
		
		//デフォルトコンストラクタ
		public TutorialDummyItemSet()
		{
		}
		
		public override void Start(ScriptPlayer scr)
		{
			ItemName = scr.GetString();
			Count = scr.GetInt();
		}

		public override bool Update(ScriptPlayer scr)
		{
			UserData.Items[ItemName].Count = Count;
			return true;
		}
	}
}
