/*
 * Branch conditions are read from a binary stream and tested against the team that the static
 * TeamNo selects. Create maps a BRANCH_COMMAND to a subclass and falls back to Dummy. Load reads
 * Pos, NextPos, a parameter count and that many ints into param, and each subclass's Eval reads
 * that array by fixed index. TwoTypeSum, TypeOrg and TypeProb each pass only when a team-count
 * test holds and a 0–99 roll is below a percentage parameter.
 */
using UnityEngine;
using Garrimex;
public abstract class StartagyCommandBase
{
	/// <summary>
	/// Shared by every command; it must be set before any Eval, because the subclasses index
	/// UserData.Teams with it.
	/// </summary>
	public static int TeamNo{ get; set; }
	
	protected int option_num = 0;
	/// <summary>
	/// Filled by Load with exactly option_num values; each Eval reads fixed indexes, so the stream
	/// must hold at least that many.
	/// </summary>
	protected int[] param;
	
	public int Pos{ get; protected set; }
	public int NextPos{ get; protected set; }
	
	/// <summary>
	/// Create
	/// </summary>
	/// <returns>The create.</returns>
	public static StartagyCommandBase Create( BRANCH_COMMAND cmd )
	{
		switch(cmd){
		case BRANCH_COMMAND.FIX:
			return new BranchCommand.Fix();
		case BRANCH_COMMAND.LV_FLAGSHIP:
			return new BranchCommand.LvFlagship();
		case BRANCH_COMMAND.STAR_LV_SUM:
			return new BranchCommand.LvSum();
		case BRANCH_COMMAND.PASSING:
			return new BranchCommand.Passing();
		case BRANCH_COMMAND.PROBABILITY:
			return new BranchCommand.Probability();
		case BRANCH_COMMAND.SEARCH:
			return new BranchCommand.Search();
		case BRANCH_COMMAND.STAR_PROB:
			return new BranchCommand.StarProb();
		case BRANCH_COMMAND.TWOTYPE_SUM:
			return new BranchCommand.TwoTypeSum();
		case BRANCH_COMMAND.TYPE_ORG:
			return new BranchCommand.TypeOrg();
		case BRANCH_COMMAND.TYPE_PROB:
			return new BranchCommand.TypeProb();
		case BRANCH_COMMAND.CHECK_FLAG:
			return new BranchCommand.CheckFlag();
			
		// Unknown commands become Dummy, whose Eval always returns true.
		default:
			return new BranchCommand.Dummy();
		}
	}
	
	protected readonly string[] Inequalyty = new string[]{
		"≧","≦",">","<"
	};
	
	/// <summary>
	/// バイナリファイルの読み取り
	/// </summary>
	/// <param name="reader">Reader.</param>
	virtual public void Load( Garrimex.BinaryReader reader )
	{
		// The read order is the stream layout: Pos, NextPos, count, then count ints. A count of
		// zero gives an empty array.
		Pos = reader.GetInt();
		NextPos = reader.GetInt();
		option_num = reader.GetInt();
		param = new int[option_num];
		for( int i = 0; i < option_num; i++ )
		{
			param[i] = reader.GetInt();
		}
	}
	
	
	///　派生クラスで判定を行う
	public abstract bool Eval();
	
	protected bool InEqualytyEval( INEQUALITY op, int p1, int p2 )
	{
		switch(op){
		case INEQUALITY.GT:
			return p1 > p2;
		
		case INEQUALITY.GTE:
			return p1 >= p2;
		
		case INEQUALITY.LT:
			return p1 < p2;
		
		case INEQUALITY.LTE:
			return p1 <= p2;
		
		// An INEQUALITY value not listed here makes the test fail rather than throw.
		default:
			
		return false;
		}
	}
	
	protected int StratagyRand()
	{
		// Callers test rand < threshold, so a threshold of 0 fails every roll.
		int num = Rand.Get( 0, 99 );
		return num;
	}
}

namespace BranchCommand {
public class Dummy : StartagyCommandBase
{
	public override bool Eval()
	{
		bool ret = true;
		return ret;
	}
}

public class TwoTypeSum : StartagyCommandBase
{
	const int OPTION_NUM = 5;
	
	public TwoTypeSum(){
	}
	
	public override void Load( Garrimex.BinaryReader reader )
	{
		base.Load( reader );
	}
	
	public override bool Eval()
	{
		// Layout: two robot types, a count threshold, a comparison and a percentage. Example:
		// p3=2, op GTE, p4=50, three units of either type, roll 37: 3>=2 and 37<50 give true.
		ROBOT_TYPE no = (ROBOT_TYPE)param[0];
		ROBOT_TYPE no2 = (ROBOT_TYPE)param[1];
		int p3 = param[2];
		INEQUALITY op = (INEQUALITY)param[3];
		int p4 = param[4];
		bool ret = false;

		TeamData team = UserData.Teams[TeamNo];

		int num = 0;
		foreach( TeamUnit u in team.Unit )
		{
			// Units with no robot are skipped; a null unit itself is not checked here.
			if(u.Robot != null)
			{
				if( u.Robot.RobotType == no || u.Robot.RobotType == no2 ){
					num++;
				}
			}
		}
		
		ret = InEqualytyEval( op, num, p3 );

		// 確率計算
		int rand = StratagyRand();
		// The roll is drawn even when the count test has already failed; &= keeps false.
		ret &= ( rand < p4 );
		
		return ret;
	}
}

public class TypeOrg : StartagyCommandBase
{
	const int OPTION_NUM = 7;
	
	public TypeOrg(){
	}
	
	public override void Load( Garrimex.BinaryReader reader )
	{
		base.Load( reader );
	}
	
	public override bool Eval()
	{
		// Params 0–5 name one robot type per slot and param 6 is the percentage.
		int per = param[6];

		int[] robot = new int[5];
		// Each param[i] is used as an index into a five-entry array, so it must be 0..4. Example:
		// {0,0,1,1,1,2} requires two of type 0, three of type 1 and one of type 2.
		for(int i=0; i<6; ++i)
		{
			robot[param[i]]++;
		}

		TeamData team = UserData.Teams[TeamNo];
		
		int[] org = new int[5];
		foreach( TeamUnit u in team.Unit )
		{
			if(u.Robot != null)
			{
				// RobotType is used as an index, so every robot's type must be 0..4.
				org[(int)u.Robot.RobotType]++;
			}
		}
		
		bool flg = true;
		for(int i=0; i<robot.Length; ++i)
		{
			// At least the required count per type: a type needing zero needs no unit in
			// the team.
			flg &= (org[i]>=robot[i]);
		}

		int rand = StratagyRand();
		bool ret = flg && (rand < per);

		return ret;
	}
}

public class TypeProb : StartagyCommandBase
{
	const int OPTION_NUM = 4;
	
	public TypeProb(){
	}
	
	public override void Load( Garrimex.BinaryReader reader )
	{
		base.Load( reader );
	}
	
	public override bool Eval()
	{
		bool ret = false;
		
		TeamData team = UserData.Teams[TeamNo];
		
		// Layout: robot type, count threshold, comparison, percentage.
		ROBOT_TYPE type = (ROBOT_TYPE)param[0];
		int parm = param[1];
		INEQUALITY ineq = (INEQUALITY)param[2];
		int per = param[3];

		int num = 0;
		foreach(TeamUnit u in team.Unit)
		{
			// Unlike TwoTypeSum and TypeOrg, a null unit is skipped here too.
			if( u == null || u.Robot == null ){
				continue;
			}

			if( u.Robot.RobotType == type )
			{
				num++;
			}
		}
		
		bool flg = InEqualytyEval( ineq, num, parm );
		
		int rand = StratagyRand();
		ret = flg && ( rand < per );
		
		return ret;
	}
}

}
