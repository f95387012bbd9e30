/*
 * Loads the rank to level cap table from a binary parameter asset into a dictionary keyed by rank.
 * The ReadData coroutine waits for the bytes, reads Rank and LevelCap int pairs until the end and
 * then sets Ready. GetKeys lists the ranks, either all of them or those passing a predicate.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// 機体レベルキャップデータ
/// </summary>
public class DataRobotsLevelCaps : BaseOrigin
{
	Dictionary<int, DataRobotsLevelCap>	mDataList;

	public DataRobotsLevelCaps()
	{
		Ready = false;
	}

	DataRobotsLevelCap ReadData( BinaryReader reader )
	{
		DataRobotsLevelCap		data;
		data.Rank				= reader.GetInt();
		data.LevelCap			= reader.GetInt();
		return data;
	}

	// 参照
	public DataRobotsLevelCap this[ int key ]{ get{ return mDataList[ key ]; } }
	public int Length{ get{ return mDataList.Count; } }
	public Dictionary<int, DataRobotsLevelCap> List{ get{ return mDataList; } }

	public int[] GetKeys()
	{
		int [] keys = new int[mDataList.Keys.Count];
		mDataList.Keys.CopyTo( keys, 0 );
		return keys;
	}

	public int[] GetKeys( System.Predicate<DataRobotsLevelCap> match )
	{
		// Adds data.Rank, the same value used as the key, in enumeration order. A null match
		// throws.
		var keys = new List<int>();
		foreach ( var data in mDataList.Values )
		{
			if ( match( data ) )
				keys.Add( data.Rank );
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

	IEnumerator ReadData()
	{
		string			filename = "Param/DataRobotsLevelCap";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<int, DataRobotsLevelCap>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadData( reader );
			// Rank is the key, so a repeated rank makes Add throw and the coroutine stops before
			// Ready is set.
			mDataList.Add( data.Rank, data );
		}

		binary	= null;
		Ready	= true;
	}
}
