/*
 * Loads gacha records from the "Param/DataGTList" binary asset and serves them by string ID. Load
 * starts a coroutine that waits for the asynchronous asset callback, parses records back to back,
 * fills a dictionary keyed by each record's ID and only then sets Ready. Until Ready is true the
 * dictionary is null, so the indexer, List, Length and GetKeys need a finished load. Delete drops
 * the table so a later Load reads it again.
 */
using System;
using System.Collections.Generic;

using Garrimex;
using UnityEngine;

public class DataGachas : BaseOrigin {
    Dictionary<string, DataGacha> mDataList;    //key = ID

    public DataGachas () {
        Ready = false;
    }

    override public bool Ready { get; protected set; }

    /// <summary>
    /// Fields are read in a fixed order that must match the asset's record layout; adding or moving
    /// one shifts every field after it. Flag fields become true only for a stored int of 1, so 0 or
    /// 2 both give false.
    /// </summary>
    private DataGacha ReadDataGacha(BinaryReader reader) {
        DataGacha temp;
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
        temp.Mode = reader.GetString();
        temp.IsFreeTarget = reader.GetInt() == 1 ;
        temp.Item = reader.GetString();
        temp.Price1 = reader.GetInt();
        temp.Price10 = reader.GetInt();
        temp.IsDiscountTarget = reader.GetInt() == 1;
        temp.PriceDiscount = reader.GetInt();
        temp.Ticket1 = reader.GetString();
        temp.Ticket10 = reader.GetString();
        temp.URL= reader.GetString();
       
        return temp;
    }

    /// <summary>
    /// Throws for an ID that isn't in the table.
    /// </summary>
    public DataGacha this[string key] { get { return mDataList[key]; } }

    public Dictionary<string, DataGacha> List { get { return mDataList; } }

    public int Length { get { return mDataList.Count; } }

    /// <summary>
    /// Returns a copy of the keys, so later changes to the dictionary don't alter the returned
    /// array.
    /// </summary>
    public string[] GetKeys() {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    override public void Load() {
        // Returns early once the table exists, so repeated calls don't parse the asset again.
        if (mDataList != null)	// 取得済み？
            return;
        Ready = false;
        Garrimex.Sys.Instance.StartCoroutine(ReadData());
    }

    override public void Delete() {
        if (mDataList != null) {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    private System.Collections.IEnumerator ReadData() {
        string name = "Param/DataGTList";
        Byte[] binary = null;
        Loader.Param.CreateAsync(name, (byte[] data) => { binary = data; }, true);
        // Yields once per frame until the callback hands over the bytes.
        while (binary == null)
            yield return null;
        Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
        mDataList = new Dictionary<string, DataGacha>();
        while (reader.Pos < reader.Size) {
            DataGacha temp = ReadDataGacha(reader);
            // A duplicate ID in the data makes Add throw.
            mDataList.Add(temp.ID, temp);
        }
        binary = null;
        Ready = true;
    }

}
