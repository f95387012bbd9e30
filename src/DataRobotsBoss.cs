/*
 * Loads boss definitions from a binary parameter asset into a dictionary keyed by ID. The ReadData
 * coroutine waits for the bytes, decodes records until the end and sets Ready. Only the indexer
 * reads the table, and it throws for an unknown ID.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ボスデータ
/// </summary>
public class DataRobotsBoss : BaseOrigin
{
	Dictionary<string, DataRobotBoss>	mDataList;

	public DataRobotsBoss()
	{
		Ready = false;
	}

	/// <summary>
	/// Each record is ID, Name, Model, exactly six part strings and an Offset int. The part count
	/// is fixed by the loop, not read from the data.
	/// </summary>
	DataRobotBoss ReadData( BinaryReader reader )
	{
		DataRobotBoss		data = new DataRobotBoss();
		data.ID				= reader.GetString();
		data.Name			= reader.GetString();
		data.Model			= reader.GetString();
		data.Parts			= new string[6];
		for ( int k = 0; k < 6; ++k )
			data.Parts[k]	= reader.GetString();

		data.Offset = reader.GetInt();
		return data;
	}

	// 参照
	public DataRobotBoss this[ string key ]{ get{ return mDataList[ key ]; } }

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
		string			filename = "Param/DataRobotsBoss";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataRobotBoss>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadData( reader );
			mDataList.Add( data.ID, data );
		}

		binary	= null;
		Ready	= true;
	}
}
