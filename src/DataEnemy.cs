//	Param/DataEnemy
//	最終更新日 2013/02/27 19:08:12
//	マップデータ用に記述の仕方を変更します
using System.Collections.Generic;


// Enemy DataStructure
// 
public class DataEnemyTeam
{
	/// <summary>
	/// Builds a map's enemy roster from a binary stream in four parts: a pool of enemy units, teams
	/// of six that reference the pool by index, a pool of boss units, and boss teams of one boss
	/// plus five partners. Teams are read after their pools because they refer to entries by
	/// position. A negative index keeps the NONE placeholder that the team constructor sets up.
	/// Create then turns a stored team, chosen by number or at random, into a TeamData.
	/// </summary>
	public string name;
	public DataEnemyUnit[] unit;    // IDだと、マスター参照しないとすぐに使えないから構造体にもたせます
	public string ai;
	
	public DataEnemyTeam()
	{
		// Six slots, each preset to NONE with full HP, so slots that are never referenced stay
		// empty.
		unit = new DataEnemyUnit[6];

		for(int i = 0; i < 6; ++i)
		{
			unit[i].girl         = "NONE";
			unit[i].girl_lv      = 0;
			unit[i].robot        = "NONE";
			unit[i].robot_lv     = 0;
			unit[i].arms1        = "NONE";
			unit[i].arms2        = "NONE";
			unit[i].hp_percent   = 100;
		}
	}
};

public class DataBossTeam
{
	public string name;
	public DataBossUnit boss_unit;  // IDだと、マスター参照しないとすぐに使えないから構造体にもたせます
	public DataEnemyUnit[] unit;    // IDだと、マスター参照しないとすぐに使えないから構造体にもたせます
	public string ai;
	
	public DataBossTeam()
	{
		boss_unit = default(DataBossUnit);
		boss_unit.girl    = "NONE";
		boss_unit.girl_lv = 0;
		boss_unit.robot   = "NONE";
		
		// Five partner slots, since the boss itself takes the first battle position.
		unit = new DataEnemyUnit[5];

		for(int i = 0; i < 5; ++i)
		{
			unit[i].girl         = "NONE";
			unit[i].girl_lv      = 0;
			unit[i].robot        = "NONE";
			unit[i].robot_lv     = 0;
			unit[i].arms1        = "NONE";
			unit[i].arms2        = "NONE";
			unit[i].hp_percent   = 100;
		}
	}
};

public class DataEnemyFormation
{
	public List<string> Formation;

	public DataEnemyFormation()
	{
		Formation = new List<string>();
	}

	public string GetFormationRandom()
	{
		// The int Range excludes the upper bound, so every index from 0 to Count - 1 is possible.
		return Formation[UnityEngine.Random.Range(0, this.Formation.Count)];
	}
}


public class DataEnemy
{

	private List<DataEnemyUnit> EnemyUnits;
	private List<DataBossUnit> BossUnits;

	public DataEnemy(Garrimex.BinaryReader reader)
	{
		TeamList = new List<DataEnemyTeam>();
		EnemyUnits = new List<DataEnemyUnit>();

		BossTeamList = new List<DataBossTeam>();
		BossUnits = new List<DataBossUnit>();

		ReadData(reader);
	}

	public List<DataEnemyTeam> TeamList { get; private set; }
	public List<DataBossTeam> BossTeamList { get; private set; }

	private void ReadData( Garrimex.BinaryReader reader )
	{
		int _count = reader.GetInt();
		for( int i = 0; i < _count; ++i )
		{
			DataEnemyUnit _unit = new DataEnemyUnit();

			_unit.girl = reader.GetString();
			_unit.girl_lv = reader.GetInt();
			// The strategy correction shifts the stored level, and the result is raised to at
			// least 1. For example, level 3 with correction -5 gives -2 and ends up as 1.
			_unit.girl_lv += UserData.Strategy.GirlLevelCorrection;
			_unit.girl_lv = (_unit.girl_lv > 0) ? _unit.girl_lv : 1;

			_unit.girl_rank = reader.GetInt();

			_unit.robot = reader.GetString();
			_unit.robot_lv = reader.GetInt();
			_unit.robot_lv += UserData.Strategy.RobotLevelCorrection;
			_unit.robot_lv = (_unit.robot_lv > 0) ? _unit.robot_lv : 1;

			_unit.arms1 = reader.GetString();
			_unit.arms2 = reader.GetString();
			_unit.hp_percent = reader.GetInt();

			EnemyUnits.Add( _unit );
		}
		//----
		_count = reader.GetInt();
		for( int i = 0; i < _count; ++i )
		{
			DataEnemyTeam _team = new DataEnemyTeam();

			for( int j = 0; j < _team.unit.Length; ++j )
			{
				// Each of the six ints is an index into the unit pool read above; a negative value
				// means the slot keeps its placeholder.
				int _enemy_id = reader.GetInt();
				if( _enemy_id >= 0 )
					_team.unit[j] = EnemyUnits[_enemy_id];
			}
			_team.ai = reader.GetString();

			TeamList.Add( _team );
		}
		//----
		int _bosscount = 0;
		_bosscount = reader.GetInt();
		for( int i = 0; i < _bosscount; ++i )
		{
			// ボスデータを取得
			DataBossUnit _unit = new DataBossUnit();
			// Boss units have no rank, arms or HP fields and get no level correction.
			_unit.girl = reader.GetString();
			_unit.girl_lv = reader.GetInt();
			_unit.robot = reader.GetString();
			BossUnits.Add( _unit );
		}
		//----
		_bosscount = reader.GetInt();
		for( int i = 0; i < _bosscount; ++i )
		{
			DataBossTeam _team = new DataBossTeam();
			// Boss team layout: boss index, five partner indices, then the AI name.
			int _boss_id = reader.GetInt();
			if( _boss_id >= 0 )
				_team.boss_unit = BossUnits[_boss_id];

			for( int j = 0; j < _team.unit.Length; ++j )
			{
				int _enemy_id = reader.GetInt();
				if( _enemy_id >= 0 )
					_team.unit[j] = EnemyUnits[ _enemy_id ];
			}
			_team.ai = reader.GetString();

			BossTeamList.Add( _team );
		}
	}

	/* DataBattleMap.cs のデータを消すときに一緒に　*/
	public void Delete()
	{
		if(TeamList != null)
		{
			TeamList.Clear();
			TeamList = null;
		}

		if(EnemyUnits != null)
		{
			EnemyUnits.Clear();
			EnemyUnits = null;
		}
	}

	//--- [ functions ] ---------------
	/// <summary>
	/// アクセサ経由で 適当に作る
	/// </summary>
	/// <returns>TeamData 適当に作成したデータ</returns>
	public TeamData Create()
	{
		int _created_rand;
		// Picks a team uniformly from the ordinary team list; boss teams are never chosen here.
		_created_rand = UnityEngine.Random.Range(0, this.TeamList.Count);

		TeamData _team = new TeamData();

		for(int i = 0; i < 6; ++i)
		{
			_team.SetEnemy(i, this.TeamList[_created_rand].unit[i]);
		}

		return _team;
	}

	/// <summary>
	/// アクセサ経由で MapDataを使用して、setNo の情報を構築する
	/// </summary>
	/// <param name="setNo">読み込むべきデータの箇所</param>
	/// <param name="isBoss">ボスチームかどうか</param>
	/// <returns>TeamData 作成したデータ</returns>
	public TeamData Create(int setNo, bool isBoss = false)
	{
		TeamData _team = new TeamData();
		
		if(!isBoss)
		{
			for(int i = 0; i < 6; ++i)
			{
				_team.SetEnemy(i, this.TeamList[setNo].unit[i]);
			}
		}
		else
		{
			// ボス(0)
			_team.SetBoss( 0, this.BossTeamList[setNo].boss_unit );
			
			// パートナー（1 ~ 5）
			for(int i = 1; i < 6; ++i)
			{
				_team.SetEnemy(i, this.BossTeamList[setNo].unit[i - 1]);
			}
		}
		
		return _team;
	}
}
