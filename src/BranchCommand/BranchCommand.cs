/*
 * Decides the branches of a strategy command script. Each class reads its record with Load and
 * then answers Eval with true when its branch should be taken. CheckFlag and StarProb read their
 * own typed fields after the shared Pos/NextPos/option-count header. The other classes call
 * base.Load and read their operands from param. Every class except Fix pairs a test on UserData (a
 * flag's state, the leader's level, the level total, the passing list, the total search value,
 * whether a character is present) with a StratagyRand roll that must fall below a probability, so
 * Load must run before Eval.
 */
using System;

namespace BranchCommand
{
	//==============================================================================
	//	フラグ判定
	//==============================================================================
	public class CheckFlag : StartagyCommandBase
	{
		private const int OPTION_NUM = 3;
		////////////////////////////////////
		private string flag_id;
		/// <summary>
		/// Expected flag state, compared with the flag's State cast to int.
		/// </summary>
		private Int32 state;
		private Int32 prob;
		
		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			// Reads the header itself instead of calling base.Load, because the record carries a
			// string and two ints after it; the read order must match the data exactly: Pos,
			// NextPos, option count, flag id, state, prob.
			this.Pos		= reader.GetInt();
			this.NextPos	= reader.GetInt();
			this.option_num	= reader.GetInt();

			flag_id = reader.GetString();
			state	= reader.GetInt();
			prob	= reader.GetInt();
		}
		
		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			// This local bool shadows the field of the same name, so the comparison has to go
			// through this.state.
			bool state	= ( (int)UserData.UFlag[flag_id].State == this.state );
			// The roll is taken even when the flag test has already failed. With prob 30, a roll
			// of 29 passes and 30 fails; prob 0 never passes.
			int rand	= this.StratagyRand();
			bool result = state && (rand < prob);

			return result;
		}
	}

	//==============================================================================
	//	固定分岐
	//==============================================================================
	public class Fix : StartagyCommandBase
	{
		private const int OPTION_NUM = 0;
		////////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}
		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			// The fixed branch is taken unconditionally, with no roll.
			bool result = true;

			return result;
		}
	}

	//==============================================================================
	//	旗艦レベル判定
	//==============================================================================
	public class LvFlagship : StartagyCommandBase
	{
		private const int OPTION_NUM = 3;
		////////////////////////////////////

		/////////////////////////////////
		public LvFlagship() : base(){}
		////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}

		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{

			// param layout: [0] level threshold, [1] comparison operator as INEQUALITY, [2]
			// probability.
			int		lv		= param[0];
			INEQUALITY	ai	= (INEQUALITY)param[1];
			int		prob	= param[2];
			bool	result = false;

			// The team is chosen by the static TeamNo shared by all commands.
			TeamData u_team = UserData.Teams[StartagyCommandBase.TeamNo];

			foreach ( TeamUnit unit in u_team.Unit ) 
			{
				// Empty slots are skipped. The first occupied unit marked IsLeader decides the
				// result; if none is found, result stays false and the roll cannot rescue it.
				if ( unit.Girl == null ) continue;
				if ( unit.IsLeader )
				{
					// Compares the leader's level with lv using the operator ai.
					result = this.InEqualytyEval( ai, unit.Girl.Level, lv );
					break;
				}
			}

			int rand = this.StratagyRand();

			// &= means both the level test and the roll must hold.
			result &= ( rand < prob );

			return result;
		}
	}
	
	//==============================================================================
	//	レベル合計判定
	//==============================================================================
	public class LvSum : StartagyCommandBase
	{
		private const int OPTION_NUM = 3;
		////////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}

		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			int		lv		= param[0];
			INEQUALITY	ai	= (INEQUALITY)param[1];
			int		prob	= param[2];
			bool	result	= false;

			TeamData u_team = UserData.Teams[StartagyCommandBase.TeamNo];
			// Sums the levels of occupied slots only; for example levels 10 and 25 plus an empty
			// slot give 35.
			int lvSum = 0;
			
			foreach ( TeamUnit unit in u_team.Unit ) 
			{
				if ( unit.Girl == null ) continue;
				lvSum +=  unit.Girl.Level;

			}

			// Same operand order as LvFlagship: the actual total first, the threshold from
			// param[0] second.
			result = this.InEqualytyEval( ai, lvSum, lv );
			int rand = this.StratagyRand();
			result &= ( rand < prob );

			return result;
		}
	}

	//==============================================================================
	//==============================================================================
	public class Passing : StartagyCommandBase
	{
		private const int OPTION_NUM = 2;
		////////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}

		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			// param[0] is looked for in UserData.Strategy.Passing. The loop stops at the first
			// match, so duplicates in the list change nothing.
			int ID = param[0];
			int prob = param[1];
			bool pass = false;
			
			foreach( int p in UserData.Strategy.Passing )
			{
				if( ID == p )
				{
					pass = true;
					break;
				}
			}
			
			int rand  = this.StratagyRand();
			bool result = pass && (rand < prob);
			
			return result;
		}
	}

	//==============================================================================
	//==============================================================================
	public class Probability : StartagyCommandBase
	{
		private const int OPTION_NUM = 1;
		////////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}

		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			// A pure chance branch: with probability 50, it is taken whenever the roll is below
			// 50.
			int probability = param[0];
			int rand		= this.StratagyRand();
			bool result		= (rand < probability);

			return result;
		}
	}

	//==============================================================================
	//==============================================================================
	public class Search : StartagyCommandBase
	{
		private const int OPTION_NUM = 3;
		////////////////////////////////////

		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			base.Load (reader);
		}

		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			// Despite its name, this value is used as the threshold against the search total at
			// the InEqualytyEval call below.
			int ID = param[0];
			INEQUALITY ai = (INEQUALITY)param[1];
			int prob = param[2];
			
			TeamData u_team = UserData.Teams[StartagyCommandBase.TeamNo];
			// Accumulates the search value of every occupied unit. Each unit adds the girl's
			// Search, the robot skill bonus, each arm's skill bonus, and the Power of
			// DEVICE/INTERRUPTION arms.
			int totalSearch = 0;
			
			foreach ( TeamUnit unit in u_team.Unit )
			{
				if ( unit.Girl == null ) continue;
				
				totalSearch += unit.Girl.Search;
				totalSearch += GGearSkills.SearchUp( unit.Robot );
				
				for ( int i = 0; i< unit.Arms.Length; i++ )
				{
					totalSearch += ArmsSkills.SearchUp( unit.Arms[i] );
			
					// The icon comes from the arm's master data, looked up by AID.
					switch ( OriginData.Arms[ unit.Arms[i].AID ].Icon )
					{
						case WEAPON_ICON.DEVICE:		//補正/装置
						case WEAPON_ICON.INTERRUPTION:	//補正/干渉兵器
							totalSearch += unit.Arms[i].Power;
							break;
					}
				}

				// The correction is built from the girl, the robot, the ally side and the area of
				// the current map.
				var corr = new GameCalc.BattleCorrection( unit.Girl.GID, unit.Robot.RID, FORCE.ALLY, Dalrenex.Utility.ToAreaID( UserData.Strategy.MapNo ) );
				// Adds the girl's Search scaled by the correction, truncated per unit: Search 20
				// with factor 0.25 adds 5, and with 0.26 it adds 5 again, since 5.2 truncates to
				// 5.
				totalSearch += (int)(unit.Girl.Search * corr.Search);
			
			}
			
			bool result = this.InEqualytyEval( ai, totalSearch, ID );
			int rand = this.StratagyRand();
			result &= ( rand < prob );
			
			return result;
		}
	}

	//==============================================================================
	//	キャラ編成判定
	//==============================================================================
	public class StarProb : StartagyCommandBase
	{
		private const int OPTION_NUM = 2;
		////////////////////////////////////
		private string GID;
		private Int32 prob;
		
		//============================================================
		//	ロード
		//============================================================
		public override void Load (Garrimex.BinaryReader reader)
		{
			// Same header as CheckFlag, followed by one string and one int.
			this.Pos		= reader.GetInt();
			this.NextPos	= reader.GetInt();
			this.option_num	= reader.GetInt();

			GID = reader.GetString();
			prob = reader.GetInt();
		}
		
		//============================================================
		//	処理
		//============================================================
		public override bool Eval ()
		{
			bool result = false;
			
			TeamData u_team = UserData.Teams[StartagyCommandBase.TeamNo];
			
			// The loop does not stop on a match; result becomes true if any occupied slot holds
			// this GID.
			foreach ( TeamUnit unit in u_team.Unit ) 
			{
				if ( unit.Girl == null ) continue;
				
				if ( unit.Girl.GID == GID ){
					result = true;
				}
			}

			int rand	= this.StratagyRand();
			// Presence and the roll must both hold.
			bool result2 = result && (rand < prob);

			return result2;
		}
	}
}
