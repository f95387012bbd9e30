/*
 * Holds arm effect records keyed by ID, loaded from the Param/DataArmsEffect binary. Load starts a
 * coroutine that waits for Loader.Param to deliver the bytes, parses records until the reader
 * reaches the end, and then sets Ready. Delete drops the table so Load can run again. The indexer
 * and Length need Ready first, since the dictionary stays null until parsing ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Garrimex;

public class DataArmEffects : BaseOrigin
{
    Dictionary<string, DataArmEffect> mDataList;

    public DataArmEffects()
    {
        Ready = false; 
    }

    private DataArmEffect ReadDataArmEffects( BinaryReader reader )
    {
        DataArmEffect data;
        // Fields are read in the exact order stored in each record, so any change must follow the
        // file layout.
        data.ID = reader.GetString();
        data.EffectAction = reader.GetString();
        data.MazzleEffect = reader.GetString();
        data.HeadEffect = reader.GetString();
        data.HitEffect = reader.GetString();
        data.ExplosionEffect = reader.GetString();
        data.ShotSE = reader.GetString();
        data.HitSE = reader.GetString();
        return data;
    }

    public DataArmEffect this[string key]
    {
        get{ return mDataList[key]; }
    }

    public int Length{ get{ return mDataList.Count; } }

	public string[] GetKeys()
	{
		string[] ret = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(ret, 0);
		return ret;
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
        string fileName = "Param/DataArmsEffect";

        byte[] binary = null;
        Loader.Param.CreateAsync(fileName, (data)=>
        {
            binary = data;
        }, true);

        // Yields one frame at a time until the callback has supplied the bytes.
        while( binary == null ) 
        {
            yield return null;
        }

        var reader = new BinaryReader( binary );
        mDataList = new Dictionary<string, DataArmEffect>();
        while( reader.Pos < reader.Size )
        {
            var data = ReadDataArmEffects( reader );
            mDataList.Add( data.ID, data );
        }
        binary = null;
        Ready = true;
    }
}
