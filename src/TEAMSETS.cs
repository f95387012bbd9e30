/*
 * Keeps four saved team presets, each with six unit slots, as plain id numbers rather than live
 * objects. TEAMSETS owns the array of TeamDataSet. Each TeamDataSet owns six TeamUnitSet, and each
 * TeamUnitSet stores a girl id, a robot id and two arms ids, with -1 meaning empty. Presets are
 * filled from a live TeamData through Set and are written to or read from a binary stream slot by
 * slot. Lookups resolve the stored ids against UserData at call time, so an id whose item is gone
 * or no longer fits yields false or null.
 */
using UnityEngine;

// 編成セットクラス
public class TEAMSETS
{
	private const int		SET_NUM = 4;		// プリセットで登録できる数

	// 結果の保存用変数
	public TeamDataSet[]		TeamSetList;

	//------------------------------------------------
	//  コンストラクタ
	//------------------------------------------------
	public TEAMSETS()
	{
		// Every preset is created up front, so callers can index any of the four without a null
		// check until OnDestroy clears them.
		TeamSetList = new TeamDataSet[ SET_NUM ];
		for ( int i=0 ; i<TeamSetList.Length ; i++ )
		{
			TeamSetList[i] = new TeamDataSet();
		}
	}
	
	//------------------------------------------------
	//  プリセット数取得
	//------------------------------------------------
	public int LIST_MAX
	{
		get { return TeamSetList.Length; }
	}

    // 結果データ取得
    public bool IsSet
    {
        get
        { // 一つでも何かしら設定してあるのであればtrue
            // True as soon as one preset holds a girl that still resolves; with all four empty it
            // returns false.
            for ( int i = 0 ; i < TeamSetList.Length ; i++ )
            {
                if ( TeamSetList[ i ].IsSet == true )
                {
                    return true;
                }
            }
            return false;
        }
    }

    //------------------------------------------------
    //  デストラクタ
    //------------------------------------------------
    public void OnDestroy()
	{
		if ( TeamSetList != null )
		{
			for ( int ii=0; ii<TeamSetList.Length; ii++ )
			{
				if ( TeamSetList[ii] != null ) TeamSetList[ii] = null;
			}
			// After this the list is null, so LIST_MAX, IsSet and the save and load methods throw
			// a NullReferenceException if called later.
			TeamSetList = null;
		}
	}
    
    
    //------------------------------------------------
    //  データ書き込み
    //------------------------------------------------
    // バージョン９のロード
    public void LoadVer0009( Garrimex.BinaryReader reader )
    {
        // Reads 4 presets × 6 units × 4 ints, 96 ints in all. The order per unit is girl, robot,
        // arms slot 0 and arms slot 1, the same order SaveVer0001 writes, and the stream must hold
        // all of them.
        for ( int i=0 ; i<LIST_MAX ; i++ )
        {
            // ユニットごとに処理
            for ( int k=0 ; k<6 ; k++ )
            {
                TeamSetList[ i ].UnitSet[ k ].GIRL_DUID    = reader.GetInt();
                TeamSetList[ i ].UnitSet[ k ].ROBOT_DUID    = reader.GetInt();
                TeamSetList[ i ].UnitSet[ k ].ARMS_DUID[ 0 ]= reader.GetInt();
                TeamSetList[ i ].UnitSet[ k ].ARMS_DUID[ 1 ]= reader.GetInt();
            }
        }
    }

    // バージョン１のセーブ
    public void SaveVer0001( Garrimex.BinaryBuilder writer )
    {
        for ( int i=0 ; i<LIST_MAX ; i++ )
        {
            // ユニットごとに処理
            for ( int k=0 ; k<6 ; k++ )
            {
                // This order must stay in step with LoadVer0009; changing it shifts every later
                // value in the stream.
                writer.Add( TeamSetList[ i ].UnitSet[ k ].GIRL_DUID     );
                writer.Add( TeamSetList[ i ].UnitSet[ k ].ROBOT_DUID    );
                writer.Add( TeamSetList[ i ].UnitSet[ k ].ARMS_DUID[0]  );
                writer.Add( TeamSetList[ i ].UnitSet[ k ].ARMS_DUID[1]  );
            }
        }
    }

}

public class TeamDataSet
{
    public TeamUnitSet[] UnitSet;

    public TeamDataSet()
    {
        // Six slots, matching TeamData's six positions, which Set copies index by index.
        UnitSet = new TeamUnitSet[ 6 ];
        for ( int i = 0 ; i < UnitSet.Length ; i++ )
        {
            UnitSet[ i ] = new TeamUnitSet();
        }
    }

    // 結果データ取得
    public bool IsSet
    {
        get
        { // 一つでも何かしら設定してあるのであればtrue
            for ( int i = 0 ; i < UnitSet.Length ; i++ )
            {
                if ( UnitSet[ i ].IsSet == true )
                {
                    return true;
                }
            }
            return false;
        }
    }

    public void Set( TeamData team )
    {
        if ( team == null ) { return; }

        // Copies by index, so team.Unit must not be longer than six. Every slot, including empty
        // ones, is overwritten.
        for ( int i = 0 ; i < team.Unit.Length ; i++ )
        {
            UnitSet[ i ].Set( team.Unit[ i ] );
        }
    }
}

public class TeamUnitSet
{
    /// <summary>
    /// For each id, -1 marks an empty slot.
    /// </summary>
    public int              GIRL_DUID    = -1;
    public int              ROBOT_DUID    = -1;
    public int[]            ARMS_DUID    = null;

    //------------------------------------------------
    //  コンストラクタ
    //------------------------------------------------
    public TeamUnitSet()
    {
        GIRL_DUID        = -1;
        ROBOT_DUID        = -1;
        ARMS_DUID        = new int[ 2 ];
        // Both arms slots start empty, and the array always has length two.
        ARMS_DUID[ 0 ]    = ARMS_DUID[ 1 ] = -1;
    }

    //------------------------------------------------
    //  コピーコンストラクタ
    //------------------------------------------------
    public TeamUnitSet( TeamUnitSet original )
    {
        GIRL_DUID        = original.GIRL_DUID;
        ROBOT_DUID        = original.ROBOT_DUID;
        // A fresh array is made, so later edits to either copy's arms ids do not affect the other.
        ARMS_DUID        = new int[ 2 ];
        for ( int num = 0 ; num < ARMS_DUID.Length ; num++ )
        {
            ARMS_DUID[ num ] = original.ARMS_DUID[ num ];
        }
    }
    
    /// <summary>
    /// A preset unit counts as set only when its girl id is not -1 and that girl is still in
    /// UserData.Girls; a robot id or arms id alone does not count.
    /// </summary>
    public bool IsSet { get { return ( ( GIRL_DUID != -1 ) && ( UserData.Girls != null ) && UserData.Girls.ContainsKey( GIRL_DUID ) ); } }

    public ROBOT_TYPE RobotType
    {
        get
        {
            if ( IsSet == false ) return ROBOT_TYPE.NONE;

            // The robot type comes from the girl, not from the stored robot, and it drives both
            // equipment checks below.
            return UserData.Girls[GIRL_DUID].RobotType;
        }
    }

    // 装備中のロボデータ
    public HoldRobot GetEquipRobot()
    {
        if ( IsSet == false ) return null;
        
        // Collects the non-null held robots and finds the one whose DUID equals the stored id; -1
        // or an id no longer held gives null.
        var list = UserData.Robots.GetHoldRobot( ( HoldRobot a ) => { return ( a != null ); } );
        HoldRobot robot = list.Find( ( HoldRobot a ) => { return ( a.DUID == ROBOT_DUID ); } );
        if ( robot == null ) return null;

        // A robot whose type differs from the girl's robot type is rejected.
        if ( robot != null && robot.RobotType != RobotType ) return null;

        // チェック:迷子とか
        if ( robot.IsTeam == true && UserData.Teams[ robot.TeamNo ].IsProbe == true )
        {
            // Reached when the robot sits on a team that is out probing; such a robot is not
            // handed out.
            return null;
        }

        return robot;
    }

    // 装備中の武器データ
    public HoldArms GetEquipArms( int slot )
    {
        if ( IsSet == false ) return null;
        
        // slot must be 0 or 1; any other value throws on the two-element array.
        int aduid = ARMS_DUID[ slot ];
        var list = UserData.Arms.GetHoldArms( ( HoldArms a ) => { return ( a != null ); } );
        HoldArms arms = list.Find( ( HoldArms a ) => { return ( a.DUID == aduid ); } );
        if ( arms == null ) return null;

        // Arms that fail EquipCheck for the girl's robot type are rejected; no robot needs to be
        // present for this test.
        if ( arms != null && arms.EquipCheck( RobotType ) == false ) return null;
        
        // チェック:迷子とか
        if ( arms.IsTeam == true && UserData.Teams[ arms.TeamNo ].IsProbe == true )
        {
            // As with robots, arms on a team that is out probing are not handed out.
            return null;
        }

        return arms;
    }

    public void Set( TeamUnit unit )
    {
        // Everything is reset first, so a unit with no girl leaves all four ids at -1 even if it
        // holds a robot or arms.
        GIRL_DUID = ROBOT_DUID = -1;
        ARMS_DUID[ 0 ] = ARMS_DUID[ 1 ] = -1;

        if ( unit != null && unit.Girl != null )
        {
            GIRL_DUID = unit.Girl.DUID;
            if ( unit.Robot != null ) ROBOT_DUID = unit.Robot.DUID;
            // unit.Arms must have at least two entries here.
            if ( unit.Arms[ 0 ] != null ) ARMS_DUID[ 0 ] = unit.Arms[ 0 ].DUID;
            if ( unit.Arms[ 1 ] != null ) ARMS_DUID[ 1 ] = unit.Arms[ 1 ].DUID;
        }
    }

}
