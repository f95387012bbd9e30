/*
 * Runs a team-editing scene as a per-frame step machine. The machine opens one of two serialized
 * rooms, shows it, waits for the room to ask for another room or scene, and then closes it. Start
 * resets the static state, queues the menu, atlas and background loads, and queues a server
 * request that refreshes unit data, team slots and menu badges. UpdateMain moves Step through
 * INIT, LOAD, FIN, LOBBY, END and FOUT, then either returns to INIT for a new room or goes to QUIT
 * to load NextScene. Each time LOAD runs, the team layout is copied into static temp arrays, which
 * DataReset and CheckFlagShipOldData later read.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using Garrimex;

public class Team : BaseScene
{
	private enum ATLASDATA
	{
		BG = 0,
		TEAM,
		MAX
	}

	public enum ROOM
	{
		/// <summary>
		/// NONE (-1) means no room change is pending; LOBBY casts the room's ChangeRoom value to
		/// this enum and keeps waiting while it equals NONE.
		/// </summary>
		NONE = -1,
		LIST,
		SETUP,
		FORM,
	}

	public enum STEP
	{
		/// <summary>
		/// NONE is also used as a parked state: END sets it while a queued callback is pending, and
		/// QUIT sets it after loading the next scene, so UpdateMain does nothing until Step is set
		/// again.
		/// </summary>
		NONE = 0,
		INIT,
		LOAD,
		FIN,
		LOBBY,
		END,
		FOUT,
		QUIT,
	}

	[SerializeField]
	private TeamUnitList mTeamUnitList;
	[SerializeField]
	private TeamSetUp mTeamSetUp;
	/// <summary>
	/// Read once in INIT to pick the room and then reset to NONE, so it only holds a room while a
	/// change is pending.
	/// </summary>
	public static ROOM NextRoom { get; private set; }

	public static string sSubSceneName { get; private set; }
	public static STEP Step { get; set; }

	public static string NextScene	= null;		// シーン接続開始

	/// <summary>
	/// Snapshot arrays indexed [team, unit slot], with six slots per team; the arms array adds a
	/// weapon index, where 0 is the slot SetFixdArmsMain fills and 1 the slot SetFixdArmsSub fills.
	/// </summary>
	public static HoldGirl[,]	mTempGirls;
	public static HoldRobot[,]	mTempGear;
	public static HoldArms[,,]	mTempArms;

	public static int TNO		= 0;
	public static int UNO		= -1;

	public static int ListMax;

	/// <summary>
	/// Atlas paths, one per AtlasData entry; the same list is used for the async loads, the
	/// synchronous creation in LOAD and the clearing in OnDestroy.
	/// </summary>
	private string[] AtlasId	= new string[] {
		"Atlas/Menu_Bg",
		"Atlas/Team",
	};
	Atlas[] AtlasData;
	AePlayer mAeBg		= null;

	public static bool mUseLoader	= false;
	public static BaseRoom mRoom	= null;

	/// <summary>
	/// Button bindings handed to MainMenu.TEvSet in Start; the ReturnButton and TeamButton entries
	/// carry a null target, unlike the rest.
	/// </summary>
	static MainMenu.TEv[] sTouchEv	= new MainMenu.TEv[] {
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ReturnButton",		null,				0,	false,	false,	false ),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "CccButton",		"CCC",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuButton",		"SubMenu",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "MenuMessage",		"Mail",				5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "ResourceButton",		"Shop",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.TOP, "StarBadgeButton",		"StarBadgeShop",	5,	true,	true,	true ),

		new MainMenu.TEv( MainMenu.TYPE.MAIN, "ShopButton",		"Shop",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "SortieButton",		"Sortie",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "TeamButton",		null,				0,	true,	false,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "FactoryButton",		"Factory",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "StarLobbyButton",	"StarLobby",		5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "GachaButton",		"Gacha",			5,	true,	true,	true ),
		new MainMenu.TEv( MainMenu.TYPE.MAIN, "QuestButton",		"Quest",			5,	true,	true,	true ),
	};
	void Start()
	{
		TNO			= 0;
		UNO			= -1;
		NextRoom	= ROOM.LIST;
		Step		= STEP.INIT;
		NextScene	= null;
		mUseLoader	= false;
		if( NextRoom == ROOM.NONE )
		{
			NextRoom	= ROOM.LIST;
		}
		MainMenu.Load( MainMenu.TYPE.TOP, "Ae/Menu_Top",	"Atlas/Menu_Top" );
		MainMenu.Load( MainMenu.TYPE.MAIN, "Ae/Menu_Side",	"Atlas/Menu_Side" );
		MainMenu.TEvSet( sTouchEv );
		// Only allocated here; the entries stay null until LOAD creates them, after BaseLoader has
		// finished the async requests queued below.
		AtlasData	= new Atlas[ AtlasId.Length ];
		for( int i = 0; i < AtlasId.Length; i++ )
		{
			Loader.Atlas.CreateAsync( AtlasId[i], null, false, true );
		}
		// mAeBg stays null until this callback runs, which is why the draw at the end of
		// UpdateMain checks it first.
		Loader.AePlayer.CreateAsync( "Ae/Menu_Bg", "Atlas/Menu_Bg", delegate( AePlayer ap )
		{
			mAeBg	= ap;
		});
		// GetTeamAll itself adds the real work to the queue, so the ID collection runs when the
		// queue reaches it, not during Start.
		BaseAPI.AddQueue(()=>GetTeamAll());
	}

	void GetTeamAll()
	{
		BaseAPI.AddQueue( ()=>{
			// Only units with a positive DUID that are not yet fully read are requested, and only
			// their detailed data is parsed from the reply below.
			List<int> girl_ids = new List<int>();
			foreach( var g in UserData.Girls.Holder.Values ){
			    if (g == null) continue;
				if (g.DUID > 0 && ! g.IsReadAll)  {
					girl_ids.Add (g.DUID);
				}
			}
			
			List<int> robot_ids = new List<int>();
			foreach( var r in UserData.Robots.Holder.Values ){
			    if (r == null) continue;
				if (r.DUID > 0 && ! r.IsReadAll)  {
					robot_ids.Add (r.DUID);
				}
			}

			List<int> arms_ids = new List<int>();
			foreach( var a in UserData.Arms.Holder.Values ){
			    if (a == null) continue;
				if (a.DUID > 0 && ! a.IsReadAll)  {
					arms_ids.Add (a.DUID);
				}
			}

			// The first callback handles success; the second is empty, so a failed request changes
			// no local data.
			WebAPI.Unit.team_all( girl_ids.ToArray(), robot_ids.ToArray(), arms_ids.ToArray(),
			    () => {
			        // 疲労回復しているかもしれないので全ての時間を更新
					UserData.Girls.UpdateTime = 0f;

					// 疲労が回復した娘だけ個別で読込
					LitJson.JsonData timeover = BaseAPI.getData( BaseAPI.DATA.TIMEOVER);
					// Each TIMEOVER entry carries an ID and a new fatigue value; the ID is used
					// directly as a key into the girl holder.
					for( int i = 0 ; i < timeover.Count ; i++ ){
						int id			= BaseAPI.getInt( timeover, i, BaseAPI.DATA.ID);
						UserData.Girls.Holder[id].Fatigue = BaseAPI.getInt( timeover, i, BaseAPI.DATA.FATIGUE);
					}

					// The reply is only parsed when IDs were sent, so no data block is read when
					// nothing was requested.
					if (girl_ids.Count > 0) {
						LitJson.JsonData data = BaseAPI.getData( BaseAPI.DATA.GIRL_DATA );
						for (int i=0; i < data.Count; ++i) {
							int id = BaseAPI.getInt( data, i, BaseAPI.DATA.ID );
							HoldGirl holder = UserData.Girls.Holder[id];
							holder.SetServerData (data[i]);
						}
					}
					if (robot_ids.Count > 0) {
						LitJson.JsonData data = BaseAPI.getData( BaseAPI.DATA.ROBOT_DATA );
						for (int i=0; i < data.Count; ++i) {
							int id = BaseAPI.getInt( data, i, BaseAPI.DATA.ID );
							HoldRobot holder = UserData.Robots.Holder[id];
							holder.SetServerData (data[i]);
						}
					}
					if (arms_ids.Count > 0) {
						LitJson.JsonData data = BaseAPI.getData( BaseAPI.DATA.ARMS_DATA );
						for (int i=0; i < data.Count; ++i) {
							int id = BaseAPI.getInt( data, i, BaseAPI.DATA.ID );
							HoldArms holder = UserData.Arms.Holder[id];
							holder.SetServerData (data[i]);
						}
					}

			        {
						LitJson.JsonData json = BaseAPI.getData( BaseAPI.DATA.GETUNITS );
						// Refreshes every team slot from the same GETUNITS block, from slot 0 up
						// to TeamListMax minus 1.
						for( int i = 0; i < UserData.Root.TeamListMax; i++ )
						{
							UserData.Teams[i].ServerRead_Recv2( json, i );
						}						
					}

					// Notice
					{
						LitJson.JsonData json = BaseAPI.getData( BaseAPI.DATA.NOTICE_CHECK_APIS);
						// Each badge is on only when its notice value is exactly 1; any other
						// value turns it off.
						MainMenu.TEvPush( "GachaButton", BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_OBSERVE    ) == 1 );
						MainMenu.TEvPush( "QuestButton", BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_CHALLENGE   ) == 1 );
						MainMenu.TEvPush( "MenuButton",  BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_FRIEND_REQUEST ) == 1 );
						MainMenu.TEvPush( "MenuMessage", BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_MAIL           ) == 1 );
						MainMenu.TEvPush( "FactoryButton", BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_REPAIR       ) == 1 );
						CCCTop.EventCheck = BaseAPI.getInt( json, BaseAPI.DATA.NOTICE_EVENT) == 1 ? true : false;
						// 修理完了リスト
						int[] repair_complete = BaseAPI.getIntArray( json, BaseAPI.DATA.REPAIR_COMPLETE);
						// For each robot ID in the repair-complete list, HP is restored to HpMax,
						// IsRepair is cleared and IsAutoRepair is set.
						if( repair_complete != null )
						{
							for( int i = 0; i < repair_complete.Length; i++ )
							{
								HoldRobot robot = UserData.Robots[repair_complete[i]];
								robot.Repair( robot.HpMax);
								robot.IsRepair		= false;
								robot.IsAutoRepair	= true;
							}
						}
					}
					                                             
			    },
			    () => {
			    }
			);		
		});
	}

	/// <summary>
	/// Releases the background player and any created atlases, then clears the atlas cache entries
	/// by path and all loader data before the base teardown.
	/// </summary>
	public override void OnDestroy()
	{
		if( mAeBg != null )
		{
			mAeBg.Delete();
			mAeBg = null;
		}
		if( AtlasData != null )
		{
			for( int i = 0; i < AtlasData.Length; i++ )
			{
				if( AtlasData[i] != null )
				{
					AtlasData[i].Delete();
					AtlasData[i] = null;
				}
			}
		}
		for( int i = 0; i < AtlasId.Length; i++ )
		{
			Loader.Atlas.Clear( AtlasId[i] );
		}
		BaseLoader.ClearAll( true );
		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		switch( Step )
		{
		// Waits until ConnectingIcon is no longer active. ROOM.FORM sets no room, so mRoom keeps
		// the room that was open before.
		case STEP.INIT:
			if( !ConnectingIcon.IsActive )
			{
				switch( NextRoom )
				{
				case ROOM.LIST:
					mRoom	= (BaseRoom)mTeamUnitList;
					break;
				case ROOM.SETUP:
					mRoom	= (BaseRoom)mTeamSetUp;
					break;
	            case ROOM.FORM:
	                break;
				}
				// Cleared before the room opens, so LOBBY only reacts to a new request from the
				// room.
				NextRoom	= ROOM.NONE;
				sSubSceneName	= mRoom.ToString();

				mRoom.Open();
				Step	= STEP.LOAD;
			}
			break;
		case STEP.LOAD:
			// Runs once all loads are done and ConnectingIcon is inactive; it creates the atlases,
			// starts the menus and background, and shows the room.
			if( !BaseLoader.IsBusy && !ConnectingIcon.IsActive )
			{
				BaseLoader.Complete();
				MainMenu.Play( MainMenu.TYPE.TOP, Layer.FRONT );
				MainMenu.Play( MainMenu.TYPE.MAIN, Layer.FRONT );
				if( AtlasData != null )
				{
					for( int i = 0; i < AtlasId.Length; i++ )
					{
						AtlasData[i] = Loader.Atlas.Create( AtlasId[i], false, true);
					}
				}
				if( !mAeBg.Active )
				{
					mAeBg.Play();
				}
				mRoom.DispStart();
				// The snapshot is allocated and taken again on every room entry. For example, with
				// TeamListMax 4 there are 24 girl and robot slots and 48 arms slots, so DataReset
				// restores the layout as it was on entering the current room.
				ListMax = UserData.Root.TeamListMax;
				mTempGirls = new HoldGirl[ListMax,6];
				mTempGear  = new HoldRobot[ListMax,6];
				mTempArms  = new HoldArms[ListMax,6,2];
				TempSave();
				
				Loader.AeBinary.Clear( true);
				Loader.Prefab.Clear( true);
				Loader.AePlayer.Clear();
				// Fades in only when SceneManager has no old scene name.
				if( string.IsNullOrEmpty( SceneManager.OldSceneName ) )
				{
					Fade.In( 0.5f );
				}
				Step	= STEP.FIN;
			}
			break;
		case STEP.FIN:
			if( !Fade.Check() && !Loader.Screen.IsWait )
			{
				Loader.Screen.Off();
				mRoom.UpdateStart();
				Step	= STEP.LOBBY;
			}
			break;
		case STEP.LOBBY:
			// Polled every frame; the room ends its update as soon as it reports a value other
			// than NONE.
			NextRoom	= (ROOM)mRoom.ChangeRoom;
			if( NextRoom != ROOM.NONE )
			{
				mRoom.UpdateEnd();
				Step	= STEP.END;
			}
			break;
		case STEP.END:
			// When leaving the scene, the machine parks at NONE and queues the move to FOUT after
			// ServerWrite, so FOUT runs only once the queue reaches that callback. A room change
			// goes straight to FOUT.
			if( NextScene != null )
			{
				if( mUseLoader )
				{
					Loader.Screen.OnTips( OriginData.GetTips());
				}
				else
				{
					Fade.Out( 0.5f );
				}
				Step	= STEP.NONE;
				UserData.Teams.ServerWrite(null);	//念のため　更新漏れ防止
				BaseAPI.AddQueue(()=>{
					Step	= STEP.FOUT;
				});
			}
			else
			{
				Step	= STEP.FOUT;
			}
			break;
		case STEP.FOUT:
			// Also waits for BaseLoader to be idle before the room's display ends.
			if( !Fade.Check() )
			{
				if( BaseLoader.IsBusy )
				{
					break;
				}
				mRoom.DispEnd();
				if( NextScene != null )
				{
					MainMenu.TEvClear();
					MainMenu.Stop( MainMenu.TYPE.TOP );
					MainMenu.Stop( MainMenu.TYPE.MAIN );
					mRoom.Close();
					Step	= STEP.QUIT;
				}
				else if( NextRoom != ROOM.NONE )
				{
					mRoom.Close();
					Step	= STEP.INIT;
				}
			}
			break;
		case STEP.QUIT:
			SceneManager.LoadScene( NextScene );
			Step	= STEP.NONE;
			break;
		}
		// The background is drawn every frame, whatever the step, on the back layer; the layer is
		// then set back to MAIN for the rest of the drawing.
		if( mAeBg != null )
		{
			Garrimex.Graphic.SetLayer( Layer.BACK );
			mAeBg.Disp();
			Garrimex.Graphic.SetLayer( Layer.MAIN );
		}
	}

	/// <summary>
	/// Copies girl, robot and both arms references for every slot of teams 0 to ListMax minus 1.
	/// The arrays must already be allocated, which LOAD does.
	/// </summary>
	public static void TempSave()
	{
		for( int t = 0; t < ListMax; ++t )
		{
			for( int u = 0; u < 6; ++u )
			{
				mTempGirls[t,u]	= UserData.Teams[t].Unit[u].Girl;
				mTempGear[t,u]	= UserData.Teams[t].Unit[u].Robot;
				mTempArms[t,u,0]	= UserData.Teams[t].Unit[u].Arms[0];
				mTempArms[t,u,1]	= UserData.Teams[t].Unit[u].Arms[1];
			}
		}
	}

	/// <summary>
	/// Builds a new HoldArms from the robot's FixedWeapon[0], removes any arms already in slot 0,
	/// then sets and returns the new one.
	/// </summary>
	public static HoldArms SetFixdArmsMain( int tno, int uno, string rid )
	{
		TeamUnit tu = UserData.Teams[tno].Unit[uno];
		HoldArms arms = new HoldArms( OriginData.Robots[rid].FixedWeapon[0]);
		if( tu.Arms[0] != null )
		{
			UserData.Teams[tno].DelArms( uno, 0 );
		}
		UserData.Teams[tno].SetArms( uno, 0, arms );
		return arms;
	}

	public static HoldArms SetFixdArmsSub( int tno, int uno, string rid )
	{
		TeamUnit tu = UserData.Teams[tno].Unit[uno];
		// Same as the main variant, but uses FixedWeapon[1] and arms slot 1.
		HoldArms arms = new HoldArms( OriginData.Robots[rid].FixedWeapon[1]);
		if( tu.Arms[1] != null )
		{
			UserData.Teams[tno].DelArms( uno, 1 );
		}
		UserData.Teams[tno].SetArms( uno, 1, arms );
		return arms;
	}

	/// <summary>
	/// The first unit of team 0 counts only with a girl, a robot, and each of its two weapon slots
	/// filled by either Arms or FixdArms. For example, Arms[0] set, Arms[1] null and FixdArms[1]
	/// set passes the third branch.
	/// </summary>
	public static bool CheckFlagShip()
	{
		bool	rc		= false;
		TeamUnit tu	= UserData.Teams[0].Unit[0];
		if( tu.Girl != null && tu.Robot != null )
		{
			if( tu.Arms[0] != null && tu.Arms[1] != null )
			{
				rc	= true;
			}
			else if( tu.FixdArms[0] != null && tu.FixdArms[1] != null )
			{
				rc	= true;
			}
			else if( tu.Arms[0] != null && tu.FixdArms[1] != null )
			{
				rc	= true;
			}
			else if( tu.FixdArms[0] != null && tu.Arms[1] != null )
			{
				rc	= true;
			}
		}
		return rc;
	}

	public static bool CheckFlagShipOldData()
	{
		bool	rc		= false;
		// Unlike CheckFlagShip, this checks only Arms and ignores FixdArms, and it reads the
		// snapshot, so LOAD must have allocated the arrays first.
		if( mTempGirls[0,0] != null && mTempGear[0,0] != null && mTempArms[0,0,0] != null && mTempArms[0,0,1] != null )
		{
			rc	= true;
		}
		return rc;
	}

	/// <summary>
	/// Clears every slot of every team, then puts back each non-null entry from the snapshot, which
	/// undoes all edits made since TempSave last ran.
	/// </summary>
	public static void DataReset()
	{
		for( int t = 0; t < ListMax; ++t )
		{
			for( int u = 0; u < 6; ++u )
			{
				UserData.Teams[t].DelGirl( u );
				UserData.Teams[t].DelRobot( u );
				UserData.Teams[t].DelArms( u, 0 );
				UserData.Teams[t].DelArms( u, 1 );
			}
		}
		// 復元
		for( int t = 0; t < ListMax; ++t )
		{
			for( int u = 0; u < 6; ++u )
			{
				HoldGirl girl	= mTempGirls[t,u];
				if( girl != null )
				{
					UserData.Teams[t].SetGirl( u, girl);
				}
				HoldRobot gear	= mTempGear[t,u];
				if( gear != null )
				{
					UserData.Teams[t].SetRobot( u, gear );
				}
				HoldArms arms1	= mTempArms[t,u,0];
				if( arms1 != null )
				{
					UserData.Teams[t].SetArms( u, 0, arms1 );
				}
				HoldArms arms2	= mTempArms[t,u,1];
				if( arms2 != null )
				{
					UserData.Teams[t].SetArms( u, 1, arms2 );
				}
			}
		}
	}
}
