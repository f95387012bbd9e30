/*
 * Decodes one battle map from a binary stream in a fixed order: map properties, event points,
 * display objects, enemy data, field entries, lines and branch commands. All sections are read
 * through a single reader, so each one begins where the previous one ended. Each event point is
 * built as a subclass chosen by its type code, and that subclass's Load reads its own tail layout.
 * The query methods then take an event index (pos) and resolve enemies, drops, field IDs and girl
 * events from it, partly through the enemy data and global tables.
 */
using System;

//--------------------------
//	格子のイベントオブジェクト
//	最終更新日 2014/06/17 15:53:58
using System.Collections.Generic;
using UnityEngine;

//--------------------------
// EventObject
public class EventObject
{
	/// <summary>
	/// Base events carry seven ints. Each subclass hides this with its own count, and each Load
	/// uses the constant of the class it is written in.
	/// </summary>
	protected const int EVENT_PARAM_NUM = 7;

	public string       masu;
	public EVENT_OBJECT type;
	public Vector4      point;
	public int[]        param;

	public bool secret;		//シークレット名称フラグ

	//--- [ Ctor ] -------------
	public EventObject()
	{
	}
	
	//--- [ functions ] ---------------
	// 各バイナリを読み替える
	public virtual void Load(Garrimex.BinaryReader reader)
	{
		// Layout after the shared header: seven ints, then a flag int. A value of 1 marks the name
		// as secret; any other value clears the flag.
		param = new int[EVENT_PARAM_NUM];
		for( int i = 0; i < param.Length; ++i ) param[i] = reader.GetInt();

		secret = (reader.GetInt() == 1);
	}
}
//--------------------------
// EventObjectEnemy
public class EventObjectEnemy : EventObject
{
	protected new const int EVENT_PARAM_NUM = 4;
	public int drop_exp;
	public int drop_credit;
	public string drop_id;
	
	//--- [ Ctor ] -------------
	public EventObjectEnemy()
	{
	}
	
	//--- [ functions ] ---------------
	// 各バイナリを読み替える
	public override void Load(Garrimex.BinaryReader reader)
	{
		// Layout: four ints, experience, credit, a drop ID string, then the secret flag int.
		param = new int[EVENT_PARAM_NUM];
		for( int i = 0; i < param.Length; ++i ) param[i] = reader.GetInt();
		drop_exp = reader.GetInt();
		drop_credit = reader.GetInt();
		drop_id = reader.GetString();
		secret = (reader.GetInt() == 1);
	}
}

//--------------------------
// EventObjectBigBoss
public class EventObjectBigBoss : EventObjectEnemy
{
	protected new const int EVENT_PARAM_NUM = 4;
	//--- [ Ctor ] -------------
	public EventObjectBigBoss()
	{
	}
	
	//--- [ functions ] ---------------
	// 各バイナリを読み替える
	public override void Load( Garrimex.BinaryReader reader )
	{
		param = new int[EVENT_PARAM_NUM];
		for( int i = 0; i < param.Length; ++i ) param[i] = reader.GetInt();
		drop_exp	= reader.GetInt();
		drop_credit	= reader.GetInt();
		// An int occupies the place where enemy records store the drop ID string. It is read and
		// discarded so the secret flag and everything after it stay aligned.
		reader.GetInt();
		secret = (reader.GetInt() == 1);
	}
}

//--------------------------
// EventObjectResource
public class EventObjectResource : EventObject
{
	protected new const int EVENT_PARAM_NUM = 6;
	public string drop_resource;
	
	//--- [ Ctor ] -------------
	public EventObjectResource()
	{
	}
	
	//--- [ functions ] ---------------
	// 各バイナリを読み替える
	public override void Load(Garrimex.BinaryReader reader)
	{
		// Resource events put the drop resource string first, ahead of six ints and the secret
		// flag.
		drop_resource = reader.GetString();
		param = new int[EVENT_PARAM_NUM];
		for(int i = 0; i < param.Length; ++i)
		{
			param[i] = reader.GetInt();
		}
		secret = (reader.GetInt() == 1);
	}
}

//--------------------------
// Map DataStructure
public class DataBattleMap
{
	//--- [ Ctor ] ---------------
	public DataBattleMap(byte[] data)
	{
		// The byte overload wraps the data in a fresh reader. The reader overload continues from
		// the caller's current position, so a map can be read from the middle of a larger stream.
		ReadData(new Garrimex.BinaryReader(data));
	}

	public DataBattleMap(Garrimex.BinaryReader reader)
	{
		ReadData(reader);
	}

	//--- [ Properties ] ---------------
	public int MapNo { get; private set; }				// 番号
	public string MapName { get; private set; }			// CSVにつけた名称
	public int GridW { get; private set; }              // 格子数 x.
	public int GridH { get; private set; }              // 格子数 y.
	public int BgNo { get; private set; }               // 背景画像
	public int EventObjectNum { get; private set; }		// オブジェクトの数
	public int MapObjectNum { get; private set; }		// マップ表示オブジェクトの数
	public int MapLineNum { get; private set; }			// ライン情報の数
	public int MapBranchNum { get; private set; }		// 分岐情報の数
	public int FieldNum { get; private set; }			// フィールド情報の数

	public EventObject[] Event { get; private set; }		// イベントオブジェクト
	public FieldObject[] MapObject { get; private set; }		// マップ表示オブジェクト
	public LineData[] MapLine { get; private set; }				// ライン情報
	public BranchData[] MapBranch { get; private set; }		// 分岐情報
	public FieldData[] Field { get; private set; }		// フィールド情報

	public DataEnemy MapEnemy { get; private set; }

	//--- [ functions ] ---------------------
	private void ReadData( Garrimex.BinaryReader reader )
	{
		MapNo = reader.GetInt();

		MapName = reader.GetString();
		
		GridW = reader.GetInt();
		
		GridH = reader.GetInt();
		
		BgNo = reader.GetInt();
		
		EventObjectNum = reader.GetInt();

		Event = new EventObject[ EventObjectNum ];
		for( int i = 0; i < Event.Length; ++i )
		{
			string  _masu = reader.GetString();
			// The type must be read before construction because it decides which subclass, and so
			// which Load layout, parses the rest of the entry. BOSS and ENEMY share the enemy
			// layout.
			EVENT_OBJECT _type = (EVENT_OBJECT)reader.GetInt();
			
			// イベントの種類により、作成クラスを変更する
			if(_type == EVENT_OBJECT.BOSS || _type == EVENT_OBJECT.ENEMY)
			{
				Event[i] = new EventObjectEnemy();
			}
			else if(_type == EVENT_OBJECT.RESOURCES)
			{
				Event[i] = new EventObjectResource();
			}
			else if(_type == EVENT_OBJECT.BIGBOSS)
			{
				Event[i] = new EventObjectBigBoss();
			}
			else
			{
				Event[i] = new EventObject();
			}

			Event[i].masu = _masu;
			Event[i].type = _type;

			// Coordinates are stored as ints and widened to float; w is not read and stays 0.
			Event[i].point.x = (float)reader.GetInt();
			Event[i].point.y = (float)reader.GetInt();
			Event[i].point.z = (float)reader.GetInt();

			// The subclass reads the remaining fields of this entry, leaving the reader at the
			// start of the next event.
			Event[i].Load( reader );
		}

		//  マップ表示オブジェクト
		MapObjectNum = reader.GetInt();
		MapObject = new FieldObject[ MapObjectNum ];

		for( int i = 0; i < MapObject.Length; ++i )
		{
			MapObject[i].point.x = (float)reader.GetInt();
			MapObject[i].point.y = (float)reader.GetInt();
			MapObject[i].point.z = (float)reader.GetInt();

			MapObject[i].type = reader.GetString();
		}

		// The enemy block sits between the display objects and the field entries, and DataEnemy
		// consumes it from the same reader.
		MapEnemy = new DataEnemy( reader );


		// 描画物予備用
		FieldNum = reader.GetInt();
		Field = new FieldData[FieldNum];
		for(int i = 0; i < Field.Length; ++i)
		{
			Field[i].FieldId    = reader.GetString();
			Field[i].BgId       = reader.GetString();
			Field[i].opt1       = reader.GetString();
			Field[i].opt2       = reader.GetString();
		}


		// ライン情報
		MapLineNum = reader.GetInt();
		MapLine = new LineData[MapLineNum];
		for( int i = 0; i < MapLine.Length; ++i )
		{
			MapLine[i].pos       = reader.GetInt();
			MapLine[i].next_pos1 = reader.GetInt();
			MapLine[i].next_pos2 = reader.GetInt();
			MapLine[i].next_pos3 = reader.GetInt();
		}

		// 分岐情報
		MapBranchNum = reader.GetInt();
		// Every branch has the same command count, given by this header value. For example, 3
		// branches with a max of 2 read 6 commands in total.
		int _maxcnt = reader.GetInt();	// 最大分岐数
		MapBranch = new BranchData[MapBranchNum];	// 分岐情報一箇所につき、'_maxcnt'個の分岐がある
		for( int i = 0; i < MapBranch.Length; ++i )
		{
			MapBranch[i].command = new StartagyCommandBase[_maxcnt];

			for(int j = 0; j < MapBranch[i].command.Length; ++j)
			{
				// ここで、コマンドごとのクラスを作成する
				MapBranch[i].command[j] = StartagyCommandBase.Create((BRANCH_COMMAND)reader.GetInt());
				// The factory picks the command class from the leading int, and that command's
				// Load reads its own parameters.
				MapBranch[i].command[j].Load(reader);

				// These are overwritten for each command, so the branch ends up with the position
				// and next position of its last command.
				MapBranch[i].pos       = MapBranch[i].command[j].Pos;
				MapBranch[i].next_pos  = MapBranch[i].command[j].NextPos;
			}
		}
	}

	public void Delete()
	{
		MapNo = -1;
		MapName = null;
		Event = null;
		MapObject = null;
		MapLine = null;
		MapBranch = null;
		
		// The enemy data is released together with the map. MapEnemy is null afterwards, so Delete
		// can run only once.
		MapEnemy.Delete();

		MapEnemy = null;
	}

	/// <summary>
	/// 指定した地点のイベントデータを取得する 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>イベントオブジェクト</returns>
	public EventObject GetPointEvent(int pos)
	{
		// pos is an index into the event array, not a grid coordinate; values out of range throw.
		return Event[pos];
	}

	/// <summary>
	/// 指定名称からindexを取得
	/// </summary>
	/// <param name="name">イベントポイントで指定した名前</param>
	/// <returns>index 見つからない場合は -1</returns>
	public int GetPointIndexByName(string name)
	{
		for(int i = 0; i < this.Event.Length; ++i)
		{
			if(Event[i].masu == name)
			{
				return i;
			}
		}

		return -1;
	}

	/// <summary>
	/// 指定した地点の敵から取得する経験値を返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>経験値</returns>
	public int GetPointExp(int pos)
	{
		// Only events built as EventObjectEnemy (ENEMY, BOSS, BIGBOSS) pass the as cast. For other
		// types the cast yields null and the field access throws.
		return (Event[pos] as EventObjectEnemy).drop_exp;
	}

	/// <summary>
	/// 指定した地点の敵からドロップしうるアイテムを返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>ドロップID</returns>
	public string GetPointDropId(int pos)
	{
		string dropId = (Event[pos] as EventObjectEnemy).drop_id;
		return dropId;
	}

	/// <summary>
	/// 指定した地点の敵から取得するクレジットを返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>クレジット</returns>
	public int GetPointCredit(int pos)
	{
		return (Event[pos] as EventObjectEnemy).drop_credit;
	}

	/// <summary>
	/// 指定した場所の名前を返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>場所の名前</returns>
	public string GetPointName(int pos)
	{
		return Event[pos].masu;
	}

	/// <summary>
	/// 指定した地点のギミックIDを返す
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>ギミックID</returns>
	public string GetPointGimmick(int pos)
	{
		// param[0] of the event is an index into the field entries, and the three field getters
		// share that lookup.
		return Field[Event[pos].param[0]].FieldId;
	}

	/// <summary>
	/// 指定した地点の背景IDを返す
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>背景ID</returns>
	public string GetPointBg(int pos)
	{
		return Field[Event[pos].param[0]].BgId;
	}

	/// <summary>
	/// 指定した地点のビルボードIDを返す
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>ビルボードID</returns>
	public string GetPointBattleObject(int pos)
	{
		return Field[Event[pos].param[0]].opt1;
	}

	/// <summary>
	/// 指定した地点の敵を返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>敵ID</returns>
	public int GetEnemy(int pos)
	{
		// 登録されている敵の数をカウント
		int _cnt = 0;		// 敵の配置数
		// Slots 1 to 3 hold enemy team numbers, and negative values count as empty. For example,
		// params 4, 9, -1 give a count of 2 and a random pick of slot 1 or 2, since the int Range
		// excludes its upper bound.
		for(int i = 1; i < 4; ++i )
		{
			if(Event[pos].param[i] >= 0)
			{
				_cnt += 1;
			}
		}
		int _rand = UnityEngine.Random.Range(1,1 + _cnt);

		return Event[pos].param[_rand];
	}

	/// <summary>
	/// 指定した地点のエネミーの AI を返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <param name="enemy_no">チーム番号</param>
	/// <returns>AI名</returns>
	public string GetEnemyAI(int pos,int enemy_no)
	{
		// BigBossの場合、ボスチームから取得する
		if(Event[pos].type == EVENT_OBJECT.BIGBOSS)
		{
			// BIGBOSS events draw from the boss team list; every other event type uses the
			// ordinary team list with the same index.
			return MapEnemy.BossTeamList[enemy_no].ai;
		}
		
		return MapEnemy.TeamList[enemy_no].ai;
	}

	public string[] GetBigBossDropId(int pos)
	{
		// BigBossのドロップはボスロボットのパーツから取得する
		string[] _drop_id = new string[6]{"NONE","NONE","NONE","NONE","NONE","NONE"};

		// The boss robot comes from the first boss team, not from the event at pos.
		string _robot = MapEnemy.BossTeamList[0].boss_unit.robot;

		int _pos = 0;
		foreach(string _parts in OriginData.RobotsBoss[_robot].Parts)
		{
			if(_parts != "NONE")
			{
				_drop_id[_pos] = OriginData.RobotsBossParts[_parts].Drop;
			}

			++_pos;
		}

		return _drop_id;
	}

	public string GetBigBossGirlDropId(int pos)
	{
		// BigBossのドロップはボスロボットのパーツから取得する
		string _robot = MapEnemy.BossTeamList[0].boss_unit.robot;

		foreach(string _parts in OriginData.RobotsBoss[_robot].Parts)
		{
			// The girl drop comes from the first main-core part; "NONE" part entries are skipped.
			if(_parts != "NONE" && OriginData.RobotsBossParts[_parts].MainCore)
			{
				return OriginData.RobotsBossParts[_parts].GirlDrop;
			}
		}

		return string.Empty;
	}

	/// <summary>
	/// 指定した地点の特定少女ｲﾍﾞﾝﾄを返す 
	/// </summary>
	/// <param name="pos">場所</param>
	/// <returns>イベントID</returns>
	public string GetCharaEvent(int pos)
	{
		// ｲﾍﾞﾝﾄ名と場所が一致してるか且つ、指定閲覧常態にあるものをサーチ
		List<DataGirlsEvent> _list = OriginData.GirlsEvents.GetEventListByMapNo(MapNo);
		// The first girl event on this map wins if its point name equals this event's name and its
		// flag is displayed or cleared. An empty string means no event qualified.
		int _idx = _list.FindIndex(a => a.Point == this.Event[pos].masu &&( UserData.UFlag[a.FlagId].Disp || UserData.UFlag[a.FlagId].Clear));

		if(_idx >= 0)
		{
			return _list[_idx].Id;
		}

		return string.Empty;
	}
}
