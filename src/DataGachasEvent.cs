/*
 * Loads gacha event records from the "Param/DataBoxGTList" binary asset into a dictionary keyed by
 * ID. Load starts a coroutine that waits for the asset callback, parses records until the reader
 * reaches the end and then sets Ready. Until then the dictionary is null and the accessors can't
 * be used. Delete clears the table and resets Ready so Load can read it again.
 */
using System;
using System.Collections.Generic;

using Garrimex;
using UnityEngine;

public class DataGachasEvent : BaseOrigin
{
    Dictionary<string, DataGachaEvent> mDataList;    //key = ID

    public DataGachasEvent()
    {
        Ready = false;
    }

    override public bool Ready { get; protected set; }

    /// <summary>
    /// Field order must match the asset layout exactly; the record shares its leading fields with
    /// the gacha list but ends with item, URL and event name.
    /// </summary>
    private DataGachaEvent ReadDataGachaEvent(BinaryReader reader)
    {
        DataGachaEvent temp;
        temp.ID = reader.GetString();
        temp.Name = reader.GetString();
        temp.Tab = reader.GetInt();
        temp.MiniBannerPath = reader.GetString();
        temp.BigBannerPath = reader.GetString();
        temp.StartYear = reader.GetInt();
        temp.StartMonth = reader.GetInt();
        temp.StartDay = reader.GetInt();
        temp.StartTime = reader.GetInt();
        temp.EndYear = reader.GetInt();
        temp.EndMonth = reader.GetInt();
        temp.EndDay = reader.GetInt();
        temp.EndTime = reader.GetInt();
        temp.Item = reader.GetString();
        temp.URL = reader.GetString();
        temp.EventName = reader.GetString();

        return temp;
    }

    public DataGachaEvent this[string key] { get { return mDataList[key]; } }

    public Dictionary<string, DataGachaEvent> List { get { return mDataList; } }

    public int Length { get { return mDataList.Count; } }

    public string[] GetKeys()
    {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    override public void Load()
    {
        // Returns at once when the table already exists, so repeated calls don't parse it again.
        if (mDataList != null)  // 取得済み？
            return;
        Ready = false;
        Garrimex.Sys.Instance.StartCoroutine(ReadData());
    }

    override public void Delete()
    {
        if (mDataList != null)
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    private System.Collections.IEnumerator ReadData()
    {
        string name = "Param/DataBoxGTList";
        Byte[] binary = null;
        Loader.Param.CreateAsync(name, (byte[] data) => { binary = data; }, true);
        // Yields each frame until the load callback supplies the bytes.
        while (binary == null)
            yield return null;
        Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
        mDataList = new Dictionary<string, DataGachaEvent>();
        while (reader.Pos < reader.Size)
        {
            DataGachaEvent temp = ReadDataGachaEvent(reader);
            // A duplicate ID in the data makes Add throw.
            mDataList.Add(temp.ID, temp);
        }
        binary = null;
        Ready = true;
    }

}
