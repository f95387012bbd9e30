/*
 * Loads the mission area table from a binary parameter asset into a dictionary keyed by each
 * record's ID. Load starts the ReadData coroutine, which waits for the asset bytes, decodes
 * consecutive records with ReadDataMissionArea until the reader reaches the end, and only then
 * sets Ready. The indexer, List and Length read that dictionary, which is null before loading and
 * after Delete.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ミッションエリアデータMaster
/// </summary>
public class DataMissionAreas : BaseOrigin
{
	Dictionary<string, DataMissionArea>	mDataList;

	public DataMissionAreas()
	{
		Ready = false;
	}

	/// <summary>
	/// Fields are read in the order they are stored, so a new or moved field needs the same change
	/// in the asset layout. DataMissionArea is a struct declared without new, so every field must
	/// be assigned before it is returned.
	/// </summary>
	DataMissionArea ReadDataMissionArea( BinaryReader reader )
	{
		DataMissionArea data;
		data.ID			= reader.GetString();
		data.Name		= reader.GetString();
		data.AreaNumber	= reader.GetString();
		data.Difficulty	= reader.GetInt();
		data.AreaType	= (AREA_TYPE)reader.GetInt();
		data.ControlFlag = reader.GetString();
		data.MapID = reader.GetInt();
		data.Icon = reader.GetString();
		return data;
	}

	// 参照
	public DataMissionArea this[ string key ]{ get{ return mDataList[ key ]; } }
	public Dictionary<string, DataMissionArea> List{ get{ return mDataList; } }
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
		string			filename = "Param/DataMissionArea";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		// Polls once per frame until the load callback sets binary; if the callback never runs,
		// Ready stays false.
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataMissionArea>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadDataMissionArea( reader );
			mDataList.Add( data.ID, data );
		}

		binary		= null;
		Ready		= true;
	}
}
