/*
 * Loads effect action records from the Param/DataArmsEffectAction binary into a dictionary keyed
 * by ID, following the same Load, coroutine and Ready pattern as the other tables. Records are
 * read field by field, and ints become enums or flags that are true only for 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class DataArmsEffectActions : BaseOrigin
{
    Dictionary<string, DataArmsEffectAction> mDataList;

    public DataArmsEffectActions()
    {
        Ready = false; 
    }

    private DataArmsEffectAction ReadDataArmEffects( BinaryReader reader )
    {
        DataArmsEffectAction data;
        data.ID = reader.GetString();
        data.ActionType = (ACTION_TYPE)reader.GetInt();
        // The stored reload value is converted once at load through GameCalc.RealToVirtualTime, so
        // lookups return the converted value.
        data.Reload = GameCalc.RealToVirtualTime( reader.GetInt() );
        data.ImmediateMove = reader.GetInt() == 1;
        data.CanAvoid = reader.GetInt() == 1;
        data.SyncShot = reader.GetInt() == 1;
        data.CreateArmsUnit = (CREATE_ARMSUNIT)reader.GetInt();
        return data;
    }

    public DataArmsEffectAction this[string key]
    {
        get{ return mDataList[key]; }
    }

    public int Length{ get{ return mDataList.Count; } }

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        // Returns at once if a table is already loaded; Ready stays false until the coroutine
        // finishes parsing.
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
        string fileName = "Param/DataArmsEffectAction";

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
        mDataList = new Dictionary<string, DataArmsEffectAction>();
        while( reader.Pos < reader.Size )
        {
            var data = ReadDataArmEffects( reader );
            mDataList.Add( data.ID, data );
        }
        binary = null;
        Ready = true;
    }
}
