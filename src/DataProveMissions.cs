/*
 * Loads the prove mission table, with its costs, rewards and success point terms, from a binary
 * parameter asset into a dictionary keyed by ID. Load starts the ReadData coroutine, which waits
 * for the asset bytes, decodes records one after another with ReadDataProveMission and sets Ready
 * at the end. GetByArea filters the loaded records by StarSystemID.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ミッションデータMaster
/// </summary>
public class DataProveMissions : BaseOrigin
{
	Dictionary<string, DataProveMission>	mDataList;

	public DataProveMissions()
	{
		Ready = false;
	}

	/// <summary>
	/// Each record is thirty-one values in fixed order: six strings, seven ints, the Reward string,
	/// sixteen ints and the Icon string. Moving any line shifts every following value. The struct
	/// also needs all of its fields assigned before return.
	/// </summary>
	DataProveMission ReadDataProveMission( BinaryReader reader )
	{
		DataProveMission data;
		data.ID					= reader.GetString();
		data.StarSystemID		= reader.GetString();
		data.Area				= reader.GetString();
		data.Mission			= reader.GetString();
		data.MissionInfo		= reader.GetString();
		data.ControlFlag		= reader.GetString();

		data.ProveTime			= reader.GetInt();
		data.ProveCost			= reader.GetInt();
		data.RewardExp			= reader.GetInt();
		data.RewardG			= reader.GetInt();
		data.RewardR			= reader.GetInt();
		data.RewardN			= reader.GetInt();
		data.RewardP			= reader.GetInt();
		data.Reward				= reader.GetString();
		data.RewardRate			= reader.GetInt();
		data.GreatSuccess		= reader.GetInt();
		data.SuccessPtMin		= reader.GetInt();
		data.SuccessPtMax		= reader.GetInt();
		data.CenterLv			= reader.GetInt();
		data.CenterPt			= reader.GetInt();
		data.TeamLv				= reader.GetInt();
		data.TeamPt				= reader.GetInt();
		data.TeamSizeNum		= reader.GetInt();
		data.TeamSizePt			= reader.GetInt();
		data.GGTypeA_Pt			= reader.GetInt();
		data.GGTypeS_Pt			= reader.GetInt();
		data.GGTypeE_Pt			= reader.GetInt();
		data.GGTypeT_Pt			= reader.GetInt();
		data.Difficulty			= reader.GetInt();
		data.ProperLv			= reader.GetInt();
		data.Icon				= reader.GetString();

		return data;
	}

	// 参照
	public DataProveMission this[ string key ]{ get{ return mDataList[ key ]; } }
	public Dictionary<string, DataProveMission> List{ get{ return mDataList; } }

	/// <summary>
	/// Compares StarSystemID with areaId and yields an empty list when none match. It throws if the
	/// table is not loaded, because mDataList is then null.
	/// </summary>
	public List<DataProveMission> GetByArea( string areaId )
	{
		List<DataProveMission> ret = new List<DataProveMission>();
		foreach ( DataProveMission mission in mDataList.Values )
		{
			if ( mission.StarSystemID == areaId )
				ret.Add( mission );
		}

		return ret;

	}

	public int Length{ get{ return mDataList.Count; } }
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
		string			filename = "Param/DataProveMission";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataProveMission>();

		// The loop ends only when the position reaches the size, so the data must hold whole
		// records. A duplicate ID makes Add throw, and Ready stays false.
		while ( reader.Pos < reader.Size )
		{
			var data		= ReadDataProveMission( reader );
			mDataList.Add( data.ID, data );
		}

		binary		= null;
		Ready		= true;
	}
}
