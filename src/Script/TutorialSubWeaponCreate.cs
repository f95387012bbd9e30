/*
 * Queues a create_subarms call and returns true at once. When the call succeeds, its callback
 * reads the new id and type from BaseAPI data and adds a HoldArms built from them to
 * UserData.Arms.
 */
namespace Script
{
	//========================================//
	// TutorialSubWeaponCreate, サブ武器生成  //
	//========================================//
	public class TutorialSubWeaponCreate : ScriptCommand
	{
		
		public TutorialSubWeaponCreate()
		{
			
		}

		public override void Start(ScriptPlayer scr)
		{
		}

		public override bool Update(ScriptPlayer scr)
		{
			BaseAPI.AddQueue(() =>
			{
				WebAPI.Tutorial.create_subarms(
					() => 
					{
						int id = BaseAPI.getInt(BaseAPI.DATA.ID);
						string type = BaseAPI.getString(BaseAPI.DATA.TYPE);

						UserData.Arms.Set( new HoldArms(id, type) );
						
					}, null);
			});
			
			return true;
		}
	}
}
