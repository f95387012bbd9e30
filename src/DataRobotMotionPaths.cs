/*
 * Maps each robot controller type to a motion path string. The ReadData coroutine loads these from
 * a binary parameter asset: it waits for the bytes, decodes ID and Path pairs until the end, and
 * then sets Ready.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ロボットのモーションパスのデータ
/// </summary>
public class DataRobotMotionPaths : BaseOrigin
{
	Dictionary<ROBOTS_CONTROLLER_TYPE, DataRobotMotionPath>	mDataList;

	public DataRobotMotionPaths()
	{
		Ready = false;
	}

	DataRobotMotionPath ReadData( BinaryReader reader )
	{
		DataRobotMotionPath		data;
		// The stored int is cast to the enum without a range check. It becomes the dictionary key,
		// so two rows with the same value make Add throw.
		data.ID					= (ROBOTS_CONTROLLER_TYPE)reader.GetInt();
		data.Path				= reader.GetString();
		return data;
	}

	// 参照
	public string this[ ROBOTS_CONTROLLER_TYPE id ]
	{
		// Until loading finishes, or after Delete, this returns an empty string instead of
		// touching the dictionary. Once ready, a type with no row makes the dictionary throw
		// KeyNotFoundException.
		get
		{
			if ( !Ready )
				return string.Empty;
			return mDataList[ id ].Path;
		}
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
		string									filename = "Param/DataRobotMotionPath";
		byte[]									binary = null;
		Loader.Param.CreateAsync( filename, ( data ) =>
		{
		  binary = data;
		} );
		while ( binary == null )
			yield return null;

		BinaryReader							reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<ROBOTS_CONTROLLER_TYPE, DataRobotMotionPath>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadData( reader );
			mDataList.Add( data.ID, data );
		}
		binary	= null;
		Ready	= true;
	}
}
