/*
 * Loads the robot master table from a binary parameter asset into a dictionary keyed by robot ID.
 * Load starts the ReadData coroutine, which waits for the bytes, decodes each record with
 * ReadData(BinaryReader), including five RobotRankUpData tiers, and sets Ready after the last
 * record. GetKeys returns all IDs, or those whose record passes a predicate, as new arrays.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// 機体データマスタ
/// </summary>

public struct RobotRankUpData
{
	public int Price;//金
	public string Item1;//必要アイテムID
	public int ItemNum1;//必要アイテム個数
	public string Item2;//必要アイテムID
	public int ItemNum2;//必要アイテム個数
	public string Item3;//必要アイテムID
	public int ItemNum3;//必要アイテム個数

	/// <summary>
	/// Object initializer assignments run in the order written, so the reads happen as Price,
	/// Item1, ItemNum1 and so on. Each tier takes seven values.
	/// </summary>
	public static RobotRankUpData ReadData( Garrimex.BinaryReader reader )
	{
		return new RobotRankUpData()
		{
			Price = reader.GetInt(),
			Item1 = reader.GetString(),
			ItemNum1 = reader.GetInt(),
			Item2 = reader.GetString(),
			ItemNum2 = reader.GetInt(),
			Item3 = reader.GetString(),
			ItemNum3 = reader.GetInt(),
		};
	}
}

public class DataRobots : BaseOrigin
{
	Dictionary<string, DataRobot>	mDataList;

	public DataRobots()
	{
		Ready = false;
	}

	/// <summary>
	/// The layout is fixed. After the scalar fields come two fixed weapons, three skills and three
	/// skill levels. Then come the controller type and five rank-up tiers of seven values each, 35
	/// in all, followed by maker, text and the remaining ints.
	/// </summary>
	DataRobot ReadData( BinaryReader reader )
	{
		DataRobot data = new DataRobot();
		data.ID						= reader.GetString();
		data.ModelNo				= reader.GetString();
		data.Name					= reader.GetString();
		data.User					= reader.GetString();
		data.RobotType				= (ROBOT_TYPE)reader.GetInt();
		data.FixedWeapon			= new string[2];
		data.FixedWeapon[0]			= reader.GetString();
		data.FixedWeapon[1]			= reader.GetString();
		data.ReCostG				= reader.GetInt();
		data.ReCostR				= reader.GetInt();
		data.ReCostN				= reader.GetInt();
		data.ReCostP				= reader.GetInt();
		data.ReMaterial				= reader.GetString();
		data.ReMaterialNum			= reader.GetInt();
		data.MergeExp				= reader.GetInt();
		data.RankMin				= reader.GetInt();
		data.RankMax				= reader.GetInt();
		data.Hp_lv1					= reader.GetInt();
		data.Hp_lv99				= reader.GetInt();
		data.Armor_lv1				= reader.GetInt();
		data.Armor_lv99				= reader.GetInt();
		data.Thruster_lv1			= reader.GetInt();
		data.Thruster_lv99			= reader.GetInt();
		data.Fuel_consumption		= reader.GetInt();
		data.Skill					= new string[3];
		data.Skill[0]				= reader.GetString();
		data.Skill[1]				= reader.GetString();
		data.Skill[2]				= reader.GetString();
		data.Skill_getlv			= new int[3];
		data.Skill_getlv[0]			= reader.GetInt();
		data.Skill_getlv[1]			= reader.GetInt();
		data.Skill_getlv[2]			= reader.GetInt();
		data.Force					= (FORCE)reader.GetInt();
		data.SortId					= reader.GetInt();
		data.NameSortId				= reader.GetInt();

		data.ContolollerType		= reader.GetString();
		data.RankUpData				= new RobotRankUpData[5];
		for ( int i = 0; i < 5; ++i )
		{
			data.RankUpData[i]		= RobotRankUpData.ReadData( reader );
		}
		data.Maker					= reader.GetString();
		data.Text					= reader.GetString();
		data.DictionaryID			= reader.GetInt();
		data.Gettype				= reader.GetInt();
		// Only a stored 1 gives true; 0, 2 or any other value gives false.
		data.IsForExp				= reader.GetInt() == 1;
		return data;
	}

	// 参照
	public DataRobot this[ string key ]{ get{ return mDataList[ key ]; } }
	public int Length{ get{ return mDataList.Count; } }
	public Dictionary<string, DataRobot> List{ get{ return mDataList; } }

	/// <summary>
	/// The copy has the dictionary's key count and enumeration order. Changing the array does not
	/// change the table.
	/// </summary>
	public string[] GetKeys()
	{
		string [] keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo( keys, 0 );
		return keys;
	}

	/// <summary>
	/// Collects data.ID, which equals the key each record was added under. A null match throws when
	/// invoked.
	/// </summary>
	public string[] GetKeys( System.Predicate<DataRobot> match )
	{
		var keys = new List<string>();
		foreach ( var data in mDataList.Values )
		{
			if ( match( data ) )
				keys.Add( data.ID );
		}
		return keys.ToArray();
	}

	// データ読み込み
	public override bool Ready { get; protected set; }

	public override void Load()
	{
		if ( mDataList != null )
			return;

		Ready = false;
		Sys.Instance.StartCoroutine( ReadData() );
	}

	public override void Delete()
	{
		if ( mDataList != null )
		{
			mDataList.Clear();
			mDataList = null;
		}
		Ready = false;
	}
	//---------------------------------------------------------

	IEnumerator ReadData()
	{
		string			filename = "Param/DataRobots";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		BinaryReader	reader		= new BinaryReader( binary );
		mDataList					= new Dictionary<string, DataRobot>();

		while ( reader.Pos < reader.Size )
		{
			var data					= ReadData( reader );
			mDataList.Add( data.ID, data );
		}

		binary	= null;
		Ready	= true;
	}
}
