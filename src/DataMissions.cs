/*
 * Loads the mission table from a binary parameter asset into a dictionary keyed by mission ID and
 * adds lookups over it. Load starts the ReadData coroutine, which polls each frame until the asset
 * callback supplies the bytes, decodes records in sequence and then sets Ready. GetByMapNo and
 * CheckMapNoExist scan for a matching ID, and GetByArea filters on StarSystemID; all of them need
 * the dictionary built first.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ミッションデータMaster
/// </summary>
public class DataMissions : BaseOrigin
{
	Dictionary<string, DataMission>	mDataList;

	public DataMissions()
	{
		Ready = false;
	}

	/// <summary>
	/// Reads eleven fields in stored order, nine strings and two ints. The sequence must match the
	/// asset exactly, or every later record is misread.
	/// </summary>
	DataMission ReadDataMission( BinaryReader reader )
	{
		DataMission data;
		data.ID				= reader.GetString();
		data.StarSystemID	= reader.GetString();
		data.Area			= reader.GetString();
		data.Mission		= reader.GetString();
		data.MissionInfo	= reader.GetString();
		data.ControlFlag	= reader.GetString();
		data.Difficulty		= reader.GetInt();
		data.ProperLv		= reader.GetInt();
		data.Icon			= reader.GetString();
		data.Restrict		= reader.GetString();
		data.RestrictOpt	= reader.GetString();
		return data;
	}

	// 参照
	public DataMission this[ string key ]{ get{ return mDataList[ key ]; } }
	/// <summary>
	/// Scans the values one by one. When nothing matches, it returns the struct's default, whose ID
	/// is null, rather than throwing as the indexer does.
	/// </summary>
	public DataMission GetByMapNo( string mapNo )
	{
		foreach ( DataMission mission in mDataList.Values )
		{
			if ( mission.ID == mapNo )
				return mission;
		}
		return default(DataMission);
	}

	/// <summary>
	/// Matches on StarSystemID, not on the Area field. Returns an empty list when nothing matches,
	/// in dictionary enumeration order.
	/// </summary>
	public List<DataMission> GetByArea( string areaId )
	{
		List<DataMission> ret = new List<DataMission>();
		foreach ( DataMission mission in mDataList.Values )
		{
			if ( mission.StarSystemID == areaId )
				ret.Add( mission );
		}

		return ret;

	}

	public Dictionary<string, DataMission> List{ get{ return mDataList; } }
	public int Length{ get{ return mDataList.Count; } }
	public bool CheckMapNoExist( string mapNo )
	{
		foreach ( DataMission mission in mDataList.Values )
		{
			if ( mission.ID == mapNo )
				return true;
		}
		return false;
	}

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
		string			filename = "Param/DataMission";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataMission>();

		// A duplicate ID makes Add throw, which ends the coroutine before Ready is set.
		while ( reader.Pos < reader.Size )
		{
			var data		= ReadDataMission( reader );
			mDataList.Add( data.ID, data );
		}

		binary		= null;
		Ready		= true;
	}
}
