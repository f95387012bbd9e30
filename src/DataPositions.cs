/*
 * Loads position sets from a binary parameter asset into a dictionary keyed by ID, using the same
 * wait-then-decode coroutine as the other tables. Each record carries a 2 by 5 grid of Vector2
 * points that are read as integer pairs.
 */
using System.Collections;
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

/// <summary>
/// ポジションデータ
/// </summary>
public class DataPositions : BaseOrigin
{
	Dictionary<string, DataPosition>	mDataList;

	public DataPositions()
	{
		Ready = false;
	}

	/// <summary>
	/// After ID and Name come twenty ints: for each of the two rows, five x,y pairs. So
	/// Position[1,0] takes the eleventh and twelfth ints. Array elements are variables, so setting
	/// .x and .y on each Vector2 in place works.
	/// </summary>
	DataPosition ReadData( BinaryReader reader )
	{
		DataPosition data;
		data.ID = reader.GetString();
		data.Name = reader.GetString();
		data.Position = new Vector2[2, 5];

		for ( int i = 0; i < 2; ++i )
		{
			for ( int k = 0; k < 5; ++k )
			{
				data.Position[i, k].x = reader.GetInt();
				data.Position[i, k].y = reader.GetInt();
			}
		}

		return data;
	}

	// 参照
	public DataPosition this[ string key ]{ get{ return mDataList[ key ]; } }
	public int Length{ get{ return mDataList.Count; } }
	public Dictionary<string, DataPosition> List{ get{ return mDataList; } }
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
		string			filename = "Param/DataPosition";
		byte[]			binary = null;
		Loader.Param.CreateAsync( filename, (data) =>
		{
			binary	= data;
		});
		while ( binary == null )
			yield return null;

		var reader		= new BinaryReader( binary );
		mDataList		= new Dictionary<string, DataPosition>();

		while ( reader.Pos < reader.Size )
		{
			var data		= ReadData( reader );
			mDataList.Add( data.ID, data );
		}

		binary		= null;
		Ready		= true;
	}
}
