/*
 * Loads buffer records, each only an ID and a name, from the Param/DataArmsBuffer binary into a
 * dictionary keyed by ID. Load starts a coroutine that waits for the bytes, parses until the
 * reader's position reaches its size, and then sets Ready. Delete clears the table and resets
 * Ready. GetKeys returns every ID, or only the IDs whose record passes the predicate, and List
 * hands out the dictionary itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class DataArmsBuffers : BaseOrigin
{
    Dictionary<string, DataArmsBuffer> mDataList;

    public DataArmsBuffers()
    {
        Ready = false; 
    }

    private DataArmsBuffer ReadData( BinaryReader reader )
    {
        DataArmsBuffer data;
        data.ID = reader.GetString();
        data.Name = reader.GetString();
        return data;
    }

    public DataArmsBuffer this[string key]
    {
        // Throws KeyNotFoundException for an unknown ID, and fails before loading because the
        // dictionary is still null.
        get{ return mDataList[key]; }
    }

    public int Length{ get{ return mDataList.Count; } }

	public Dictionary<string, DataArmsBuffer> List{ get{ return mDataList; } }

	public string[] GetKeys()
	{
		var ret = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(ret, 0);
		return ret;
	}

	public string[] GetKeys(Predicate<DataArmsBuffer> match)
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
        string fileName = "Param/DataArmsBuffer";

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
        mDataList = new Dictionary<string, DataArmsBuffer>();
        while( reader.Pos < reader.Size )
        {
            var data = ReadData( reader );
            mDataList.Add( data.ID, data );
        }
        binary = null;
        Ready = true;
    }
}
