/*
 * Loads boss part definitions from a binary parameter asset into a dictionary keyed by part ID.
 * The ReadData coroutine waits for the bytes, decodes each record in sequence and sets Ready. The
 * indexer is the only accessor.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// ボスデータ
/// </summary>
public class DataRobotsBossParts : BaseOrigin
{
	Dictionary<string, DataRobotsBossPart>	mDataList;

	public DataRobotsBossParts()
	{
		Ready = false;
	}

	/// <summary>
	/// DataRobotsBossPart is a struct declared without new, so every field must be assigned before
	/// return. Nine strings come first, then HP, Armor and Thruster, the element type and three
	/// skills.
	/// </summary>
	DataRobotsBossPart ReadData( BinaryReader reader )
	{
		DataRobotsBossPart		data;
		data.ID					= reader.GetString();
		data.Name				= reader.GetString();
		// Only a stored 1 marks the main core; any other value reads as false.
		data.MainCore			= reader.GetInt() == 1;
		data.GirlDrop			= reader.GetString();
		data.Drop				= reader.GetString();
		data.Parent				= reader.GetString();
		data.Joint				= reader.GetString();
		data.Mesh				= reader.GetString();
		data.PreventTarget		= reader.GetString();
		data.Weapon1			= reader.GetString();
		data.Weapon2			= reader.GetString();

		// ステータス
		data.HP					= reader.GetInt();
		data.Armor				= reader.GetInt();
		data.Thruster			= reader.GetInt();
		// The int is cast to ELEMENT_TYPE without a range check.
		data.ResistIcon			= (ELEMENT_TYPE)reader.GetInt();
		data.Skill				= new string[3];
		data.Skill[0]			= reader.GetString();
		data.Skill[1]			= reader.GetString();
		data.Skill[2]			= reader.GetString();

		return data;
	}

	// 参照
	public DataRobotsBossPart this[ string key ]{ get{ return mDataList[ key ]; } }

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
		string			filename = "Param/DataRobotsBossParts";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, ( data ) =>
		{
		  binary = data;
		} );
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataRobotsBossPart>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadData( reader );
			mDataList.Add( data.ID, data );
		}

		binary	= null;
		Ready	= true;
	}
}
