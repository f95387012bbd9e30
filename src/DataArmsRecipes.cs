/*
 * Loads recipe records, each a credit cost plus six material slots, from the Param/DataArmsRecipe
 * binary into a dictionary keyed by ID. Load starts a coroutine that waits for the bytes, parses
 * them to the end and sets Ready. Delete clears the table. GetKeys lists all IDs or only those
 * whose recipe matches a predicate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class DataArmsRecipes : BaseOrigin
{
    Dictionary<string, DataArmsRecipe> mDataList;

    public DataArmsRecipes()
    {
        Ready = false; 
    }

    private DataArmsRecipe ReadData( BinaryReader reader )
    {
        DataArmsRecipe data;
        data.ID = reader.GetString();
        data.Credit = reader.GetInt();
        data.Materials = new string[ 6 ];
        data.Quantitys = new int[ 6 ];
        
        // Material and quantity are interleaved per slot, material i followed by its quantity. All
        // six slots are always read, so Materials[i] and Quantitys[i] describe the same
        // ingredient.
        for( int i = 0; i < 6; ++i )
        {
            data.Materials[ i ] = reader.GetString();
            data.Quantitys[ i ] = reader.GetInt();
        }
        return data;
    }

    public DataArmsRecipe this[string key]
    {
        get{ return mDataList[key]; }
    }

    public int Length{ get{ return mDataList.Count; } }

	public Dictionary<string, DataArmsRecipe> List{ get{ return mDataList; } }

	public string[] GetKeys()
	{
		var ret = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(ret, 0);
		return ret;
	}

	public string[] GetKeys(Predicate<DataArmsRecipe> match)
	{
		var ret = new List<string>();
		foreach(var d in mDataList.Values)
		{
			if(match(d))
			{
				ret.Add(d.ID);
			}
		}
		return ret.ToArray();
	}

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        if( mDataList != null ) return;
        Ready = false;
        Sys.Instance.StartCoroutine( ReadData() );
    }

    public override void Delete()
    {
        if( mDataList != null )
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    IEnumerator ReadData()
    {
        string fileName = "Param/DataArmsRecipe";

        byte[] binary = null;
        Loader.Param.CreateAsync(fileName, (data)=>
        {
            binary = data;
        }, true);

        while( binary == null ) 
        {
            yield return null;
        }

        var reader = new BinaryReader( binary );
        mDataList = new Dictionary<string, DataArmsRecipe>();
        while( reader.Pos < reader.Size )
        {
            var data = ReadData( reader );
            // A duplicate ID in the file makes Dictionary.Add throw, which stops the coroutine
            // before Ready is set.
            mDataList.Add( data.ID, data );
        }
        binary = null;
        Ready = true;
    }
}
