/*
 * Loads the quest table, each entry with its jump target and reward amounts, from a binary
 * parameter asset into a dictionary keyed by quest ID. The ReadData coroutine waits for the bytes,
 * decodes records in sequence with ReadDataQuest and then sets Ready, which callers of the
 * indexer, List and Length rely on.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;

/// <summary>
/// クエスト獲得報酬テーブル
/// </summary>
public class DataQuests : BaseOrigin
{
	Dictionary<string, DataQuest>	mDataList;

	public DataQuests()
	{
		Ready = false;
	}

	/// <summary>
	/// Type and JumpContents are ints cast to enums. The cast does no range check, so a value with
	/// no matching member is kept as that number. The four reward ints are stored before the Reward
	/// string.
	/// </summary>
	DataQuest ReadDataQuest( BinaryReader reader )
	{
		DataQuest data;
		data.ID					= reader.GetString();
		data.SortID				= reader.GetInt();
		data.Name				= reader.GetString();
		data.Type				= (QUEST_TYPE)reader.GetInt();
		data.JumpContents		= (QUEST_JUMP)reader.GetInt();
		data.JumpParam			= reader.GetString();
		data.ControlFlag		= reader.GetString();

		data.RewardG			= reader.GetInt();
		data.RewardR			= reader.GetInt();
		data.RewardN			= reader.GetInt();
		data.RewardP			= reader.GetInt();
		data.Reward				= reader.GetString();
		return data;
	}

	// 参照
	public DataQuest this[ string key ]{ get{ return mDataList[ key ]; } }
	public Dictionary<string, DataQuest> List{ get{ return mDataList; } }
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
		string			filename = "Param/DataQuests";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataQuest>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadDataQuest( reader );
			mDataList.Add( data.ID, data );
		}

		binary		= null;
		Ready		= true;
	}
}
