/*
 * Holds one player team of six unit slots and keeps two views of it in step: the live TeamUnit
 * objects and parallel id arrays that are saved, loaded and sent to the server. The id arrays hold
 * a girl, a robot and two arms per slot, with -1 for empty. LoadVer0001 or ServerRead fill the id
 * arrays first, and SetupMember then turns them into live objects through SetMember. SetGirl,
 * SetRobot and SetArms pull an item out of the team in UserData.Teams that holds it and put the
 * displaced item there instead. SortieCheck folds the unit statuses and one area rule into a
 * SORTIE_STATUS, which SortieConditionLevel maps to a colour level.
 */
using System;
using UnityEngine;
using LitJson;

public class TeamData
{
    public int                TNO { get; private set; }
    public string             TNAME { get; private set; }
    public int[]              GirlsDUID { get; private set; }
    public int[]              RobotsDUID { get; private set; }
    public int[][]            ArmsDUID { get; private set; }
    public TeamUnit[]         Unit { get; private set; }
    /// <summary>
    /// Non-null while the team is out probing; IsProbe reads this, and SortieCheck then refuses a
    /// sortie unless bit 0x1 is ignored.
    /// </summary>
    public ProbeData          mProbeData = null;
    public bool               IsProbe { get { return mProbeData != null; } }
    /// <summary>
    /// Scratch buffer of four resource costs reused by GetUseCost. SortieCheck reads index 0 as
    /// graviton, 1 as photon, 2 as rare metal and 3 as nanomachine.
    /// </summary>
    private int[]             mUseCost = new int[ 4 ];

    #region Resource
    #region CONST
    public enum CONDITION_LEVEL
    {
        NONE   = 0,
        GREEN  = 1,
        YELLOW = 2,
        RED    = 3,
    }

    /// <summary>
    /// Order matters: SortieCheck keeps the smallest value across units, so lower values are the
    /// more serious problems and OK is the largest real status. ERROR and PROBE share 0, and
    /// WARNING and FATIGUE_WARNING share 8.
    /// </summary>
    public enum SORTIE_STATUS
    {
        ERROR               = 0,

        PROBE				= 0,

        COST_NG				= 1,            // 資源が足りない
        NO_LEADER			= 2,            // 女性がいない
        NO_ROBOT			= 3,            // ロボットがいない
        NO_ARMS				= 4,            // 武器がいない
        ROBOT_BREAK			= 5,            // ロボット壊れている
        ROBOT_REPAIR		= 6,            // ロボット修理中
        FATIGUE_ERROR		= 7,            // 疲労が５い過ぎ
        WARNING				= 8,
        FATIGUE_WARNING		= 8,            // 疲労が４か３
        HP_DANGER			= 9,            // HPが２
        HP_WARNING			= 10,           // HPが１か２

        EV_NUM_ERROR		= 11,           // ＥＶ装備が足りない
        TYPE_ERROR			= 12,           // タイプが合わない
        GIRL_ERROR			= 13,           // 彼女が足りない
        COUNT_ERROR			= 14,           // 人数が足りない
        ARMS_ERROR			= 15,           // 武器が足りない
        LEVEL_ERROR			= 16,           // レベルが足りない
        FLAG_ERROR			= 17,           // フラグ
        
        OK					= 18,           // 問題なし

        MAX,
    }

    /// <summary>
    /// Indexed by the numeric SORTIE_STATUS, with one entry for each value from 0 to 18. A new
    /// status needs a matching entry here at the same position.
    /// </summary>
    private static readonly CONDITION_LEVEL[] ConditionLevel = new CONDITION_LEVEL[]
    {
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.ERROR				= 0,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.COST_NG			= 1,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.NO_LEADER			= 2,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.NO_ROBOT			= 3,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.NO_ARMS			= 4,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.ROBOT_BREAK		= 5,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.ROBOT_REPAIR		= 6,
        CONDITION_LEVEL.RED,    // SORTIE_STATUS.FATIGUE_ERROR		= 7,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.FATIGUE_WARNING	= 8,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.HP_DANGER			= 9,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.HP_WARNING			= 10,

        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.EV_NUM_ERROR		= 11,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.TYPE_ERROR			= 12,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.GIRL_ERROR			= 13,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.COUNT_ERROR		= 14,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.ARMS_ERROR			= 15,
        CONDITION_LEVEL.YELLOW, // SORTIE_STATUS.LEVEL_ERROR		= 16,
        CONDITION_LEVEL.GREEN,  // SORTIE_STATUS.FLAG_ERROR         = 17,

        CONDITION_LEVEL.GREEN,  // SORTIE_STATUS.OK					= 18,   // 問題なし
        
    };
        
    #endregion
    #endregion

    public TeamData()
    {
        Init();
    }
    public TeamData ( int tno )
    {
        Init();
        TNO   = tno;
        // The name template receives a 1-based number, so team 0 is named with 1.
        TNAME = string.Format( OriginData.SysTexts[ "DEFAULT_TEAM_NAME" ], tno+1 );	// 初期名
    }
    private void Init()
    {
        TNO   = -1;
        TNAME = string.Empty;

        // Unit slots are always created here, so other members index Unit without null checks
        // until Clear runs.
        Unit       = new TeamUnit[ 6 ];
        GirlsDUID  = new int[ 6 ];
        RobotsDUID = new int[ 6 ];
        ArmsDUID   = new int[ 6 ][];

        for ( int pos=0 ; pos<6 ; pos++ )
        {
            GirlsDUID[ pos ]     = -1;
            RobotsDUID[ pos ]    = -1;
            ArmsDUID[ pos ]      = new int[ 2 ]{ -1, -1 };

            // Only slot 0 gets true as the first argument.
            Unit[ pos ]          = new TeamUnit( pos == 0, false, false );
        }
    }
    
    #region Save/Load
    public static TeamData LoadVer0001( Garrimex.BinaryReader reader )
    {
        TeamData team = new TeamData();

        // Layout per team: TNO, TNAME, then girl id, robot id and two arms ids for each of the six
        // slots, 26 values in all. SaveVer0001 writes the same order.
        team.TNO         = reader.GetInt();
        team.TNAME       = reader.GetString();

        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            team.GirlsDUID[ pos ]  = reader.GetInt();
            team.RobotsDUID[ pos ] = reader.GetInt();
            for ( int slot = 0 ; slot < 2 ; slot++ )
            {
                team.ArmsDUID[ pos ][ slot ] = reader.GetInt();
            }
        }

        // A TNO below zero marks an empty record. The record is still read in full, which keeps
        // the stream aligned, and is then turned into null.
        if ( team.TNO < 0 )
        {
            team = null;
        }

        return team;
    }
    
    public static void SaveVer0001( TeamData team, Garrimex.BinaryBuilder writer )
    {
        // A null team is written as a fresh TeamData whose TNO is -1, which LoadVer0001 reads back
        // as null.
        if (team == null)
        {
            team = new TeamData();
        }

        writer.Add( team.TNO );
        writer.Add( team.TNAME );

        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            writer.Add( team.GirlsDUID[ pos ] );
            writer.Add( team.RobotsDUID[ pos ] );
            for ( int slot = 0 ; slot < 2 ; slot++ )
            {
                writer.Add( team.ArmsDUID[ pos ][ slot ] );
            }
        }
    }
    #endregion

    public void SetupMember()
    {
        // Must run after the id arrays are filled. It rebuilds every slot through SetMember and
        // empties the parts whose ids are -1.
        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            SetMember( pos, GirlsDUID[ pos ], RobotsDUID[ pos ], ArmsDUID[ pos ] );
        }
    }

    public void SetupBattle()
    {	
    }

    public bool IsEmpty
    {
        get
        {
            for ( int pos = 0 ; pos < 6 ; pos++ )
            {
                // 一人でも女性がいれば false
                if ( Unit[ pos ].Girl != null ) return false;
            }
            return true;
        }
    }

    public bool IsAllDead
    {
        get
        {
            // Uses the same IsActive(true) test as HpNow, HpMax, GetUseCost and GetTotalFind, so a
            // team with no active unit counts as all dead.
            for ( int pos = 0 ; pos < 6 ; pos++ )
            {
                // 生きているのが１機でもいればfalse
                if ( Unit[ pos ].IsActive( true ) ) return false;
            }
            return true;
        }
    }

    public int HpNow
    {
        get
        {
            int hpnow = 0;
            for ( int pos = 0 ; pos < 6 ; pos++ )
            {
                // Only active units add HP. For example, active units at 300/500 and 200/400 plus
                // an inactive one give HpNow 500 and HpMax 900.
                if ( Unit[ pos ].IsActive( true ) ) hpnow += Unit[ pos ].Robot.HpNow;
            }
            return hpnow;
        }
    }

    public int HpMax
    {
        get
        {
            int hpmax = 0;
            for ( int pos = 0 ; pos < 6 ; pos++ )
            {
                if ( Unit[ pos ].IsActive( true ) ) hpmax += Unit[ pos ].Robot.HpMax;
            }
            return hpmax;
        }
    }

    public void AllDead( bool bBreak = true )
    {
        // Each robot takes damage equal to its current HP, bringing it to zero; bBreak is passed
        // through to Damage.
        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            // opt:true  == エディタ用はhpも確認するので破壊状態にする
            if ( Unit[ pos ].Robot != null ) Unit[ pos ].Robot.Damage( Unit[ pos ].Robot.HpNow, bBreak );
        }
    }

    public void Clear()
    {
        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            // After Clear, Unit is null, and every member that loops over Unit throws.
            Unit[ pos ] = null;
        }
        Unit = null;
    }

    public void SetMember( int pos, int girl, int robot, int[] arms )
    {
        // Non-negative ids are looked up directly in UserData, which must hold them; a negative id
        // empties that part of the slot.
        if ( girl >= 0 )
        {
            SetGirl( pos, UserData.Girls[ girl ] );     // ユーザーデータ更新
        }
        else
        {
            DelGirl( pos );
        }

        if ( robot >= 0 )
        {
            SetRobot( pos, UserData.Robots[ robot ] );  // ユーザーデータ更新
        }
        else
        {
            DelRobot( pos );
        }

        if ( arms != null )
        {
            for ( int slot = 0 ; slot < arms.Length ; slot++ )
            {
                // A fixed arms on this team's own UserData entry for the slot wins over the saved
                // id, so TNO must be a valid index into UserData.Teams.
                HoldArms fixedArms = UserData.Teams[ TNO ].Unit[ pos ].FixdArms[ slot ];
                if ( fixedArms == null )
                {
                    if ( arms[ slot ] >= 0 )
                    {
                        SetArms( pos, slot, UserData.Arms[ arms[ slot ] ] );    // ユーザーデータ更新
                    }
                    else
                    {
                        DelArms( pos, slot );
                    }
                }
                else
                {
                    SetArms( pos, slot, UserData.Teams[ TNO ].Unit[ pos ].FixdArms[ slot ] );
                }
            }
        }
        else
        {
            for ( int slot = 0 ; slot < 2 ; slot++ )
            {
                DelArms( pos, slot );
            }
        }
    }

    public void SetMember( int pos, TeamUnit unit )
    {
        // Replaces the whole unit object and leaves GirlsDUID, RobotsDUID and ArmsDUID unchanged.
        Unit[ pos ] = unit;
    }

    //------------------------------------------------
    //  特殊用：敵編成を構築
    //------------------------------------------------
    public void SetEnemy( int pos, DataEnemyUnit enemy )
    {
		// Positions outside 0 to 5 and missing unit objects are ignored.
		if ( ( pos < 0 ) || ( pos >= 6 ) )
		{
			return;
		}

		if ( Unit[ pos ] == null )
        {
            return;
        }

        // Both girl and robot must be named; "NONE" in either one leaves the slot as it was.
        if ( ( enemy.girl != "NONE" ) && ( enemy.robot != "NONE" ) )
        {
            Unit[ pos ].SetGirl( new HoldGirl( -1, enemy.girl, enemy.girl_lv ) );
            Unit[ pos ].Girl.Rank = (int)enemy.girl_rank;
			// A robot id found in the OriginData robot table becomes an enemy robot built from its
			// level, the experience for that level, the table's RankMin and the HP percent. Any
			// other id becomes a boss robot of the girl's robot type.
			if ( Array.Exists( OriginData.Robots.GetKeys(), ( a ) => a == enemy.robot ) )
			{
				Unit[ pos ].SetRobot( new HoldRobot_Enemy( -1, enemy.robot, enemy.robot_lv, OriginData.ExpRobots[ enemy.robot_lv ], OriginData.Robots[ enemy.robot ].RankMin, enemy.hp_percent ), true );
			}
			else
			{
				Unit[ pos ].SetRobot( new HoldRobot_Boss( enemy.robot, Unit[ pos ].Girl.RobotType ), true );
			}
            Unit[ pos ].SetArms( 0, new HoldArms( -1, enemy.arms1 ) );
            Unit[ pos ].SetArms( 1, new HoldArms( -1, enemy.arms2 ) );
        }
    }
    //------------------------------------------------
    //  特殊用：ボス戦編成を構築
    //------------------------------------------------
    public void SetBoss( int pos, DataBossUnit enemy )
    {
        if ( ( pos < 0 ) || ( pos >= 6 ) )
        {
            return;
        }

        if ( Unit[ pos ] == null )
        {
            return;
        }

        if ( ( enemy.girl != "NONE" ) && ( enemy.robot != "NONE" ) )
        {
            Unit[ pos ].SetGirl( new HoldGirl( -1, enemy.girl, enemy.girl_lv ) );
            // Boss units always get a boss robot and two default-constructed arms, while SetEnemy
            // builds its arms from arms1 and arms2.
            Unit[ pos ].SetRobot( new HoldRobot_Boss( enemy.robot, Unit[ pos ].Girl.RobotType ), true );
            Unit[ pos ].SetArms( 0, new HoldArms() );
            Unit[ pos ].SetArms( 1, new HoldArms() );
        }
    }

    //------------------------------------------------
    //  削除系
    //------------------------------------------------
    public void DelMember( int pos )
    {
        // Clears all four parts together with their ids. SetGirl calls this on another team when
        // it takes a girl from that team, so her old robot and arms are dropped as well.
        DelGirl( pos );
        DelRobot( pos );
        for ( int slot = 0 ; slot < 2 ; slot++ )
        {
            DelArms( pos, slot );
        }
    }

    //------------------------------------------------
    //  女性
    //------------------------------------------------
    public void SetGirl( int pos, HoldGirl girl )
    {
        // A null girl is ignored, and re-setting the girl already in the slot does nothing.
        if ( girl == null )
        {
            return;
        }

        // The current girl is removed first but kept in origin for the swap below.
        HoldGirl origin = Unit[ pos ].Girl;
        if ( origin != null )
        {
            if ( origin == girl )
            {
                return;
            }
            DelGirl( pos );
        }
        
        // 編成済みorもういる場合
        if ( girl.TeamNo >= 0 && girl.TeamNo != TNO && girl.TeamPos != pos )
        {
            // Runs only when the girl is on a team (TeamNo ≥ 0) other than this one and at a
            // position other than pos. Her old slot is emptied entirely, and the girl displaced
            // here goes into it. Example: a girl on team 2 slot 4 chosen for team 0 slot 1, which
            // held girl B, leaves team 2 slot 4 holding only B and lands in team 0 slot 1.
            int teamno  = girl.TeamNo;
            int teampos = girl.TeamPos;
            TeamData targetTeam = UserData.Teams[ teamno ];

            // 編成から削除して、
            targetTeam.DelMember( teampos );
            // 編成したいやつと入れ替えで入れる
            if ( origin != null )
            {
                targetTeam.SetGirl( teampos, origin );
            }
        }
        
        // TeamSet records the team and position on the girl, and GirlsDUID keeps the id array in
        // step with Unit.
        girl.TeamSet( TNO, pos ); // TeamUnitSetにも反映してある
        Unit[ pos ].SetGirl( girl );
        GirlsDUID[ pos ] = girl.DUID;
    }
    public void DelGirl( int pos )
    {
        Unit[ pos ].DelGirl( true );
        GirlsDUID[ pos ] = -1;
    }
    
    //------------------------------------------------
    //  ロボット
    //------------------------------------------------
    public void SetRobot( int pos, HoldRobot robot )
    {
        if ( robot == null )
        {
            return;
        }

        HoldRobot origin = Unit[ pos ].Robot;
        if ( origin != null )
        {
            if ( origin == robot )
            {
                return;
            }
            DelRobot( pos );
        }
        
        // 編成済みの場合
        if ( robot.TeamNo >= 0 )
        {
            // Any robot already on a team is moved, including one from another slot of this same
            // team. Only its old slot's robot is removed, and the displaced robot, if any, takes
            // that place.
            int teamno  = robot.TeamNo;
            int teampos = robot.TeamPos;
            TeamData targetteam = UserData.Teams[ teamno ];
            // 編成から削除して、
            targetteam.DelRobot( teampos );
            // 編成したいやつと入れ替えで入れる
            if ( origin != null )
            {
                targetteam.SetRobot( teampos, origin );
            }
        }
        
        robot.TeamSet( TNO, pos ); // TeamUnitSetにも反映してある
        Unit[ pos ].SetRobot( robot, true );
        RobotsDUID[ pos ] = robot.DUID;

        // 固定武器を持っているかチェック
        for ( int slot = 0 ; slot < 2 ; slot++ )
        {
            // After the robot is set, each slot where the unit reports a fixed arms has its
            // current arms removed and the fixed one fitted and recorded in ArmsDUID.
            if ( Unit[ pos ].FixdArms[ slot ] != null )
            {
                Unit[ pos ].DelArms( slot, true );
                Unit[ pos ].FixdArms[ slot ].TeamSet( TNO, pos, slot );
                Unit[ pos ].SetArms( slot, Unit[ pos ].FixdArms[ slot ] );
                ArmsDUID[ pos ][ slot ] = Unit[ pos ].Arms[ slot ].DUID;
            }
        }
    }
    public void DelRobot( int pos )
    {
        Unit[ pos ].DelRobot( true );
        RobotsDUID[ pos ] = -1;
    }
    
    //------------------------------------------------
    //  武器
    //------------------------------------------------
    public void SetArms( int tpos, int epos, HoldArms arms )
    {
        if ( arms == null )
        {
            return;
        }

        HoldArms origin = Unit[ tpos ].Arms[ epos ];
        if ( origin != null )
        {
            if ( origin == arms )
            {
                return;
            }
            DelArms( tpos, epos );
        }
        
        // 編成済みの場合
        if ( arms.TeamNo >= 0 )
        {
            // The same swap as SetRobot, keyed by team, position and equip slot; the moved arms
            // leaves only its old equip slot.
            int teamno  = arms.TeamNo;
            int teampos = arms.TeamPos;
            int eqpos   = arms.EquipPos;
            TeamData targetTeam = UserData.Teams[ teamno ];
            // 編成から削除して、
            targetTeam.DelArms( teampos, eqpos );
            // 編成したいやつと入れ替えで入れる
            if ( origin != null )
            {
                targetTeam.SetArms( teampos, eqpos, origin );
            }
        }
        arms.TeamSet( TNO, tpos, epos );
        // Stored straight into the unit's array rather than through the unit's own SetArms.
        Unit[ tpos ].Arms[ epos ] = arms;
        ArmsDUID[ tpos ][ epos ] = arms.DUID;
    }
    public void DelArms( int tpos, int epos )
    {
        Unit[ tpos ].DelArms( epos, true );
        ArmsDUID[ tpos ][ epos ] = -1;
    }

    //------------------------------------------------
    //  作戦開始コスト取得
    //------------------------------------------------
    public int[] GetUseCost( int k = 1, bool flag = true )
    {
        // Reset on each call because the same array is reused and returned, so a caller holding an
        // earlier result sees it overwritten by the next call.
        for ( int i = 0 ; i < mUseCost.Length ; i++ )
        {
            mUseCost[ i ] = 0;
        }

        for ( int pos=0 ; pos<Unit.Length ; pos++ )
        {
            if ( flag )
            {
                // With flag true, only active units add cost; with false, every slot does.
                if ( Unit[pos].IsActive( true ) )
                {
                    GameCalc.GetUseCost( Unit[pos], ref mUseCost );
                }
            }
            else
            {
                GameCalc.GetUseCost( Unit[pos], ref mUseCost );
            }
        }

        for ( int i=0 ; i < mUseCost.Length ; i++ )
        {
            // k scales the totals. For example, costs {10, 5, 0, 2} with k = 3 become {30, 15, 0,
            // 6}.
            mUseCost[i] *= k;
        }

        return mUseCost;
    }
    
    //------------------------------------------------
    //  出撃できるかのチェック
    //------------------------------------------------
    public SORTIE_STATUS SortieCheck( int[] cost, int ignore_st = 0x00000, string res = "NONE", string resOpt = "" )
    {
        // Each bit of ignore_st switches off one check: 0x1 probe, 0x2 resources, 0x800 EV, 0x1000
        // TYPE, 0x2000 GIRL, 0x4000 COUNT, 0x8000 ARMS, 0x10000 LEVEL and 0x20000 FLAG. The full
        // mask is also handed to each unit's own check.
        if ( ( ignore_st & 0x0001 ) == 0 )
        {
            if ( IsProbe == true )
            {
                // 編成が探査中につき出撃不可
                return SORTIE_STATUS.ERROR;
            }
        }

        if ( ( ignore_st & 0x0002 ) == 0 )
        {
            // A null cost falls back to GetUseCost with k = 1 and active units only.
            if ( cost == null )
            {
                cost = GetUseCost();
            }
            // 資源チェック
            // g:0 p:1 r:2
			if (UserData.Resource[RESOURCE_TYPE.GRAVITON].Now < cost[0]
				|| UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Now < cost[3]
				|| UserData.Resource[RESOURCE_TYPE.PHOTON].Now < cost[1]
				|| UserData.Resource[RESOURCE_TYPE.RAREMETAL].Now < cost[2])
			{
				// Returned when any of the four resources is below its cost: cost[0] graviton,
				// cost[1] photon, cost[2] rare metal, cost[3] nanomachine.
				return SORTIE_STATUS.COST_NG;
			}
        }

        // 女性もロボットも警告はなしで出撃可能
        SORTIE_STATUS st, res_st = SORTIE_STATUS.OK;

        // 装備状態取得
        for ( int pos = 0 ; pos < Unit.Length ; pos++ )
        {
            st = Unit[ pos ].SortieCheck( ignore_st );
            // Keeps the lowest status; for example, units returning OK (18), HP_WARNING (10) and
            // FATIGUE_WARNING (8) give 8. A failing area rule below replaces this result.
            if ( st < res_st ) res_st = st;
        }
                
        // エリア条件取得( 今のところ同じエリアには、条件の違うエリアパレットはないのでとりあえずこのままで )
        if ( res != "NONE" )
        {
            // A leading "OPT=" is stripped from resOpt; opt is the whole rest and opts is its ':'
            // parts. EV, COUNT, LEVEL and FLAG use opt whole, TYPE expects a type name and a
            // count, and GIRL and ARMS take a list of ids. A non-numeric count makes int.Parse
            // throw.
            string opt = resOpt.Replace( "OPT=", string.Empty );
            int ok_num = 0;
            string[] opts = opt.Split( ':' );

            // ＥＶの数が多いチーム編成
            if ( res == "EV" )
            {
                if ( ( ignore_st & 0x000800 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        if ( Unit[ pos ].EvNumCheck() ) ok_num++;
                    }
                    // ok_num counts units whose EvNumCheck passes; for example, "OPT=3" with two
                    // such units returns EV_NUM_ERROR.
                    if ( ok_num < int.Parse( opt ) )
                    {
                        return SORTIE_STATUS.EV_NUM_ERROR;
                    }
                }
            }
            // 一つのロボットタイプでチーム編成
            else if ( res == "TYPE" )
            {
                if ( ( ignore_st & 0x001000 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        // The type name in opts[0] is parsed case-insensitively for each slot.
                        // Only slots holding a robot of that type count toward the number in
                        // opts[1].
                        if ( ( Unit[ pos ].Robot != null ) && ( Unit[ pos ].Robot.RobotType == (ROBOT_TYPE)Enum.Parse( typeof( ROBOT_TYPE ), opts[ 0 ], true ) ) ) ok_num++;
                    }
                    if ( ok_num < int.Parse( opts[ 1 ] ) )
                    {
                        return SORTIE_STATUS.TYPE_ERROR;
                    }
                }
            }
            // 入籍しているイブが必要
            else if ( res == "GIRL" )
            {
                if ( ( ignore_st & 0x002000 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        for ( int i = 0 ; i < opts.Length ; i++ )
                        {
                            if ( ( Unit[ pos ].Girl != null ) && ( Unit[ pos ].Girl.GID == opts[ i ] ) ) ok_num++;
                        }
                    }
                    // ok_num counts every match of a listed id in any unit, so "OPT=a:b" needs at
                    // least two matches.
                    if ( ok_num < opts.Length )
                    {
                        return SORTIE_STATUS.GIRL_ERROR;
                    }
                }
            }
            else if ( res == "COUNT" )
            {
                if ( ( ignore_st & 0x004000 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        if ( Unit[ pos ].Girl != null ) ok_num++;
                    }
                    if ( ok_num < int.Parse( opt ) )
                    {
                        return SORTIE_STATUS.COUNT_ERROR;
                    }
                }
            }
            else if ( res == "ARMS" )
            {
                if ( ( ignore_st & 0x008000 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        for ( int i = 0 ; i < opts.Length ; i++ )
                        {
                            // Here the listed ids are forbidden. Any unit with both arms fitted
                            // and either one matching a listed id returns ARMS_ERROR at once, and
                            // a unit with an empty arms slot is not checked.
                            if ( ( Unit[ pos ].Arms[ 0 ] != null ) && ( Unit[ pos ].Arms[ 1 ] != null ) )
                                if ( Unit[ pos ].Arms[ 0 ].AID == opts[ i ] || Unit[ pos ].Arms[ 1 ].AID == opts[ i ] ) return SORTIE_STATUS.ARMS_ERROR;
                        }
                    }
                }
            }
            // 女性の最低レベル
            else if ( res == "LEVEL" )
            {
                if ( ( ignore_st & 0x010000 ) == 0 )
                {
                    for ( int pos = 0 ; pos < Unit.Length ; pos++ )
                    {
                        // Any girl below the level in opt fails the check; empty slots are
                        // skipped.
                        if ( Unit[ pos ].Girl != null && Unit[ pos ].Girl.Level < int.Parse( opt ) )
                        {
                            return SORTIE_STATUS.LEVEL_ERROR;
                        }
                    }
                }
            }
            else if ( res == "FLAG" )
            {
                if ( ( ignore_st & 0x020000 ) == 0 )
                {
                    // opt is the flag key, and that flag must be in the CLEAR state.
                    if ( UserData.UFlag.List[ opt ].State != UserFlagData.STATE.CLEAR )
                    {
                        return SORTIE_STATUS.FLAG_ERROR;
                    }
                }
            }
        }

        // When no area rule fails, the result is the worst unit status, or OK.
        return res_st;
    }

    //------------------------------------------------
    //  出航できるかのチェック(簡易版)
    //------------------------------------------------
    public int SortieConditionLevel()
    {
        // Runs the full check with nothing ignored and no area rule, then maps the status to a
        // level. For example, COST_NG (1) maps to RED and is returned as 3.
        return (int)ConditionLevel[ (int)SortieCheck( GetUseCost(), 0 ) ];
    }

    // この編成に指定した名前の女性がいるか
    public bool ContainGirls( string gid )
    {
        foreach ( TeamUnit unit in Unit )
        { // 女性がいて指定した名前と一致するのであれば出撃OK
            if ( unit != null && unit.Girl != null && unit.Girl.GID == gid ) { return true; }
        }
        return false;
    }

    // 編成の見つかりやすさを取得
    public int GetTotalFind()
    {
        int total = 0;
        for ( int i = 0 ; i < Unit.Length ; i++ )
        {
            // Sums the girl's Find value over active units only.
            if ( Unit[ i ].IsActive( true ) == true )
            {
                total += Unit[ i ].Girl.Find;
            }
        }
        
        return total;
    }

    // アリーナ用に女性の疲労度、機体のHP、HP回復不能状態を全快させる
    public void ArenaFullRepair()
    {
        for ( int pos = 0 ; pos < 6 ; pos++ )
        {
            // Uses IsActive(false), unlike the true used by the HP and cost members. It sets
            // fatigue to 100, restores HP to HpMax and clears IsRepair.
            if ( Unit[ pos ].IsActive( false ) )
            {
                Unit[ pos ].Girl.SetFatigue( 100 );
                Unit[ pos ].Robot.Repair( Unit[ pos ].Robot.HpMax );
                Unit[ pos ].Robot.IsRepair = false;
            }
        }
    }

    //--------------------------------------------
    // リアルタイムバトル用
    //--------------------------------------------
    public void SetArenaEnemy( JsonData team )
    {
        if ( team != null )
        {
            // Each array entry fills the slot with the same index, and Unit has six slots, so team
            // must hold no more than six entries.
            for ( int pos = 0 ; pos < team.Count ; pos++ )
            {
                // 女性データ
                JsonData girl = BaseAPI.getData( team, pos, BaseAPI.DATA.PILOT );
                if ( girl != null )
                {
                    HoldGirl pilot = new HoldGirl();
                    pilot.SetServerData( girl );
                    Unit[ pos ].SetGirl( pilot );
                }

                // ロボットデータ
                JsonData robot = BaseAPI.getData( team, pos, BaseAPI.DATA.ROBOT );
                if ( robot != null )
                {
                    HoldRobot armor = new HoldRobot();
                    armor.SetServerData( robot );
                    Unit[ pos ].SetRobot( armor, true );
                }

                JsonData arms1 = BaseAPI.getData( team, pos, BaseAPI.DATA.ARMS1 );
                if ( arms1 != null )
                {
                    HoldArms arms = new HoldArms();
                    arms.SetServerData( arms1 );
                    Unit[ pos ].SetArms( 0, arms );
                }

                JsonData arms2 = BaseAPI.getData( team, pos, BaseAPI.DATA.ARMS2 );
                if ( arms2 != null )
                {
                    HoldArms arms = new HoldArms();
                    arms.SetServerData( arms2 );
                    Unit[ pos ].SetArms( 1, arms );
                }

                // 固定武器の設定をする
                for ( int slot = 0 ; slot < Unit[ pos ].Arms.Length ; slot++ )
                {
                    // Empty arms slots take the robot's fixed weapon from the OriginData robot
                    // table unless that entry is blank or "NONE".
                    HoldArms arms = Unit[ pos ].Arms[ slot ];
                    if ( arms == null && Unit[ pos ].Robot != null )
                    {
                        string fixedWeapon = OriginData.Robots[ Unit[ pos ].Robot.RID ].FixedWeapon[ slot ];
                        if ( !string.IsNullOrEmpty( fixedWeapon ) && fixedWeapon != "NONE" )
                        {
                            arms = new HoldArms( fixedWeapon );
                            Unit[ pos ].SetArms( slot, arms );
                        }
                    }
                }
                
                // A slot is kept only with a girl, a robot and both arms; otherwise all four are
                // removed, so no partial unit remains.
                if ( ( Unit[ pos ].Girl == null ) || ( Unit[ pos ].Robot == null ) || ( Unit[ pos ].Arms[ 0 ] == null ) || ( Unit[ pos ].Arms[ 1 ] == null ) )
                {
                    Unit[ pos ].DelGirl( true );
                    Unit[ pos ].DelRobot( true );
                    Unit[ pos ].DelArms( 0, true );
                    Unit[ pos ].DelArms( 1, true );
                }
            }
        }
    }

    //--------------------------------------------
    // サーバー処理
    //--------------------------------------------
    public void ServerRead_Recv( JsonData data )
    {
        // Fills the name and the id arrays from the TEAM block, then refreshes each listed girl,
        // robot and arms in UserData by its id, and every id must already exist there. The live
        // Unit objects are not rebuilt here.
        JsonData unit = BaseAPI.getData( data, BaseAPI.DATA.TEAM );
        
        // 編成名取得
        TNAME = BaseAPI.getString( unit, BaseAPI.DATA.NAME );
        // 編成情報データを取得
        int[] idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.PILOT_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            GirlsDUID[ i ] = idary[ i ];
        }
        idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.ROBOT_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            RobotsDUID[ i ] = idary[ i ];
        }
        idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.ARMS_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            for ( int k = 0 ; k < 2 ; k++ )
            {
                // Arms ids arrive as one flat array of twelve, two per slot; for example, slot 3,
                // equip 1 reads index 3 × 2 + 1 = 7.
                ArmsDUID[ i ][ k ] = idary[ ( i * 2 ) + k ];
            }
        }

        // 女性データ更新
        JsonData pilots = BaseAPI.getData( data, BaseAPI.DATA.PILOT_ARRAY );
        if ( pilots != null && pilots.IsArray == true )
        {
            for ( int i = 0 ; i < pilots.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( pilots[ i ], BaseAPI.DATA.ID );
                UserData.Girls[ keyId ].SetServerData( pilots[ i ] );
            }
        }

        // ロボットデータ更新
        JsonData	robots = BaseAPI.getData( data, BaseAPI.DATA.ROBOT_ARRAY );
        if ( robots != null && robots.IsArray == true )
        {
            for ( int i = 0 ; i < robots.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( robots[ i ], BaseAPI.DATA.ID );
                UserData.Robots[ keyId ].SetServerData( robots[ i ] );
            }
        }

        // 武器データ更新
        JsonData	arms = BaseAPI.getData( data, BaseAPI.DATA.ARMS_ARRAY );
        if ( arms != null && arms.IsArray == true )
        {
            for ( int i = 0 ; i < arms.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( arms[ i ], BaseAPI.DATA.ID );
                UserData.Arms[ keyId ].SetServerData( arms[ i ] );
            }
        }
    }
    public void ServerRead_Recv2( JsonData data, int no )
    {
        // Works like ServerRead_Recv on entry no of the response, but leaves the team name
        // unchanged.
        JsonData unit = BaseAPI.getData( data, no, BaseAPI.DATA.TEAM );
        
        // 編成情報データを取得
        int[] idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.PILOT_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            GirlsDUID[ i ] = idary[ i ];
        }
        idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.ROBOT_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            RobotsDUID[ i ] = idary[ i ];
        }
        idary = BaseAPI.getIntArray( unit, BaseAPI.DATA.ARMS_IDS );
        for ( int i = 0 ; i < 6 ; i++ )
        {
            for ( int k = 0 ; k < 2 ; k++ )
            {
                ArmsDUID[ i ][ k ] = idary[ ( i * 2 ) + k ];
            }
        }

        // 女性データ更新
        JsonData pilots = BaseAPI.getData( data, no, BaseAPI.DATA.PILOT_ARRAY );
        if ( pilots != null && pilots.IsArray == true )
        {
            for ( int i = 0 ; i < pilots.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( pilots[ i ], BaseAPI.DATA.ID );
                UserData.Girls[ keyId ].SetServerData( pilots[ i ] );
            }
        }

        // ロボットデータ更新
        JsonData	robots = BaseAPI.getData( data, no, BaseAPI.DATA.ROBOT_ARRAY );
        if ( robots != null && robots.IsArray == true )
        {
            for ( int i = 0 ; i < robots.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( robots[ i ], BaseAPI.DATA.ID );
                UserData.Robots[ keyId ].SetServerData( robots[ i ] );
            }
        }

        // 武器データ更新
        JsonData	arms = BaseAPI.getData( data, no, BaseAPI.DATA.ARMS_ARRAY );
        if ( arms != null && arms.IsArray == true )
        {
            for ( int i = 0 ; i < arms.Count ; i++ )
            {
                int keyId = BaseAPI.getInt( arms[ i ], BaseAPI.DATA.ID );
                UserData.Arms[ keyId ].SetServerData( arms[ i ] );
            }
        }
    }
    
    // 編成詳細情報の読み込み
    public void ServerRead( Action cb = null )
    {
        // Two steps are queued in order: the request whose response fills the id arrays, then
        // SetupMember and the callback, so members are rebuilt from the ids that response wrote.
        BaseAPI.AddQueue( ()=>
        {
            WebAPI.Unit.getunit( TNO,
                ()=>
                {
                    ServerRead_Recv( BaseAPI.MethodData );
                },
                null
            );
        } );
        BaseAPI.AddQueue( ()=>
        {
            SetupMember();
            if ( cb != null ) cb();
        } );

    }
    
    // 編成情報の書き込み
    public void ServerWrite( Action cb = null )
    {
        BaseAPI.AddQueue( ()=>
        {
            // Sends the id arrays, not the Unit objects, along with the computed combat power. cb
            // runs on both success and error, so it cannot tell the two apart.
            WebAPI.Unit.update( TNO, TNAME, GirlsDUID, RobotsDUID, ArmsDUID, GameCalc.GetCombatPower( this ),
                ()=>
                { // 正常
                    if ( cb != null ) cb();
                },
                ()=>
                { // エラー
                    if ( cb != null ) cb();
                }
            );
        } );
    }

    public class ProbeData
    {
        public int      State;

        public float    StartTime;
        public string   MissionID;
        public DateTime NowTime;
        public DateTime EndTime;
        
        /// <summary>
        /// StartTime takes the time since application start when the object is built, and both time
        /// strings are converted to DateTime by the utility helper.
        /// </summary>
        public ProbeData( string missionId, string now_time, string end_time, int state )
        {
            State     = state;
            StartTime = Time.realtimeSinceStartup;

            MissionID = missionId;

            NowTime   = Dalrenex.Utility.ToDateTime( now_time );
            EndTime   = Dalrenex.Utility.ToDateTime( end_time );
        }
    }
}
