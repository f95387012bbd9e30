/*
 * Builds two random teams from the master data, logs them and sets up the battle scene so battles
 * can run again and again. Restart fills the candidate lists first: ally girls, ally robots by
 * robot type, and dictionary-listed arms by robot type into main and sub lists. TeamSetup and
 * UnitSetup then draw every girl, robot and weapon at random from those lists. Start prepares the
 * scene and calls Restart, and Restart counts each run in a static counter.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;



public class BattleAging : VRBattleBase
{
	private List<string>	mAllyGirls = new List<string>();
	/// <summary>
	/// Candidate robot IDs, indexed by (int)ROBOT_TYPE. This array and the two arms arrays below
	/// stay null in each slot until Restart gives every slot a new list.
	/// </summary>
	private List<string>[]	mGG = new List<string>[5];
	private List<string>[]	mArmsMain = new List<string>[5];
	private List<string>[]	mArmsSub = new List<string>[5];
	/// <summary>
	/// Static, so the count goes on across instances and scene reloads within the same process.
	/// </summary>
	private static int s_BattleCount = 0;

	/// <summary>
	/// The int overload of Random.Range leaves out its maximum, so both branches return 45 to 59.
	/// </summary>
	private int RandLevel( int type ) {
		if ( type==0 ) {
			return UnityEngine.Random.Range( 45, 60 );
		}
		else {
			return UnityEngine.Random.Range( 45, 60 );
		}
	}

	private TeamData TeamSetup() {
		TeamData team = new TeamData();
		for ( int i=0; i<team.Unit.Length; i++ ) {
			UnitSetup( team.Unit[i] );
		}
		return team;
	}

	private void UnitSetup( TeamUnit unit ) {
		// If a list is empty, Random.Range(0,0) returns 0 and the index throws, so Restart must
		// have filled the lists first.
		var girl = new HoldGirl( mAllyGirls[UnityEngine.Random.Range(0,mAllyGirls.Count)], RandLevel(0) );
		unit.SetGirl( girl );

		var robot = new HoldRobot( mGG[(int)girl.RobotType][UnityEngine.Random.Range(0,mGG[(int)girl.RobotType].Count)], RandLevel(0), 0, 0 );
		unit.SetRobot( robot );

		for ( int i=0; i<unit.Arms.Length; i++ ) {
			// A robot's fixed weapon takes the slot unless it is null, empty or "NONE". Fixed arms
			// go into FixdArms and Arms directly, without SetArms.
			string allyarms = OriginData.Robots[robot.RID].FixedWeapon[i];
			if ( !string.IsNullOrEmpty(allyarms) && allyarms!="NONE" ) {
				unit.FixdArms[i] = new HoldArms( allyarms );
				unit.Arms[i] = unit.FixdArms[i];
			}
			else {
				HoldArms arms = null;
				// Slot 0 draws from the main list and every other slot from the sub list. Random
				// arms are set to their highest Version.
				if ( i==0 ) {
					arms = new HoldArms( mArmsMain[(int)girl.RobotType][Random.Range(0,mArmsMain[(int)girl.RobotType].Count)] );
				}
				else {
					arms = new HoldArms( mArmsSub[(int)girl.RobotType][Random.Range(0,mArmsSub[(int)girl.RobotType].Count)] );
				}
				arms.Version = arms.VersionMax;
				unit.SetArms( i, arms );
			}
		}
	}

	private bool EquipCheck( string aid, ROBOT_TYPE type ) {
		// Example: a type with value 2 gives bit 0b100, and a RobotType mask of 0b110 ANDed with
		// it gives 4 > 0, so the weapon fits.
		int type_bit = ( 1 << (int)type );
		return ( ( OriginData.Arms[aid].RobotType & type_bit ) > 0 );
	}

	private void TeamDump( TeamData team ) {
		StringBuilder builder = new StringBuilder();
		for ( int i=0; i<team.Unit.Length; i++ ) {
			builder.AppendLine( i.ToString() );
			builder.AppendLine( team.Unit[i].Girl.GID );
			builder.AppendLine( team.Unit[i].Robot.RID );
			// Reads only slots 0 and 1, so each unit needs at least two arms slots.
			builder.AppendLine( team.Unit[i].Arms[0].AID );
			builder.AppendLine( team.Unit[i].Arms[1].AID );
		}
		Debug.Log( builder.ToString() );
	}

	public void Restart() {
		Debug.Log( "BattleCount:" + s_BattleCount );
		s_BattleCount++;

		for ( int i=0; i<mGG.Length; i++ ) {
			mGG[i] = new List<string>();
		}
		for ( int i=0; i<mArmsMain.Length; i++ ) {
			mArmsMain[i] = new List<string>();
		}
		for ( int i=0; i<mArmsSub.Length; i++ ) {
			mArmsSub[i] = new List<string>();
		}

		var GIRLS = OriginData.Girls.GetKeys();
		foreach ( var key in GIRLS ) {
			// 味方キャラのみ収集です
			if ( OriginData.Girls[key].Force==FORCE.ALLY ) {
				mAllyGirls.Add(key);
			}
		}

		var ROBOTS = OriginData.Robots.GetKeys();
		foreach ( var key in ROBOTS ) {
			// 味方キャラのみ収集です
			if ( OriginData.Robots[key].Force==FORCE.ALLY && OriginData.Robots[key].IsForExp==false ) {
				// Robots flagged IsForExp are left out, along with all non-ally robots.
				mGG[(int)OriginData.Robots[key].RobotType].Add(key);
			}
		}

		var ARMS = OriginData.Arms.GetKeys();
		foreach ( var key in ARMS ) {
			// ディクショナリにないものは無視する
			if ( !OriginData.Arms[key].Dictionary ) {
				continue;
			}

			// WeaponType 0 or DOUBLE counts as main, and SUB or DOUBLE as sub, so a DOUBLE weapon
			// lands in both lists for each type it fits.
			if ( OriginData.Arms[key].WeaponType==0 || OriginData.Arms[key].WeaponType==WEAPON_TYPE.DOUBLE ) {
				if ( EquipCheck( key, ROBOT_TYPE.ATTACKER ) ) {
					mArmsMain[(int)ROBOT_TYPE.ATTACKER].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.TANKER ) ) {
					mArmsMain[(int)ROBOT_TYPE.TANKER].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.ELECTRONICWAR ) ) {
					mArmsMain[(int)ROBOT_TYPE.ELECTRONICWAR].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.SNIPER ) ) {
					mArmsMain[(int)ROBOT_TYPE.SNIPER].Add(key);
				}
			}
			if ( OriginData.Arms[key].WeaponType==WEAPON_TYPE.SUB || OriginData.Arms[key].WeaponType==WEAPON_TYPE.DOUBLE ) {
				if ( EquipCheck( key, ROBOT_TYPE.ATTACKER ) ) {
					mArmsSub[(int)ROBOT_TYPE.ATTACKER].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.TANKER ) ) {
					mArmsSub[(int)ROBOT_TYPE.TANKER].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.ELECTRONICWAR ) ) {
					mArmsSub[(int)ROBOT_TYPE.ELECTRONICWAR].Add(key);
				}
				if ( EquipCheck( key, ROBOT_TYPE.SNIPER ) ) {
					mArmsSub[(int)ROBOT_TYPE.SNIPER].Add(key);
				}
			}
		}

		// Must come after the loops above, because UnitSetup indexes the lists they fill.
		Battle.User = TeamSetup();
		Battle.Enemy = TeamSetup();
		TeamDump( Battle.User );
		TeamDump( Battle.Enemy );

		// Start already creates this player before calling Restart, so the null check only matters
		// for players not yet made.
		if ( mWarpLoopCinema==null ) {
			mWarpLoopCinema = new CinemaPlayer( "Model/Camera/WarpLoop" );
		}
	}

	private void Start() {
		Screen.sleepTimeout = UnityEngine.SleepTimeout.NeverSleep;


		UserData.Load();
		// Set after Load so the value just loaded is overridden.
		UserData.Option.BattleSpeedHigh = UserOption.SPEED.FAST;

		Garrimex.Fade.In( 0.5f );
		mWarpLoopCinema = new CinemaPlayer( "Model/Camera/WarpLoop" );

		Restart();

		// get BattleCamera end.
		mBattleCamera = GetComponentInChildren<BattleCamera>();
		mBattleCamera.gameObject.SetActive( false );

		Loader.Atlas.CreateAsync( "Atlas/CommonBattle" );
		Loader.Atlas.CreateAsync( "Atlas/BattleMain" );
		mEventCutin = new EventCutin();
		mEventCutin.Load();

		mSubScene = gameObject.AddComponent<VRBattleStart>();
		UpdateFunc = Update_Init;
	}
}
