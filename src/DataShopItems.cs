/*
 * Loads shop item records from the "Param/DataShop" binary asset and offers lookup by ID and
 * filtered key lists. Two ReadData overloads split the work. The coroutine form waits for the
 * asset, then calls the reader form once per record until the data ends, fills the dictionary and
 * finally sets Ready. The accessors need Ready to be true, and Delete resets the table for a later
 * Load.
 */
using System;
using System.Collections.Generic;

using Garrimex;
using UnityEngine;

public class DataShopItems : BaseOrigin {
    Dictionary<string, DataShopItem> mDataList;    //key = ID

    public DataShopItems () {
        Ready = false;
    }

    override public bool Ready { get; protected set; }

    /// <summary>
    /// Reads one record in asset order; Display and Emergency are true only when the stored int is
    /// 1.
    /// </summary>
    private DataShopItem ReadData(BinaryReader reader) {
        DataShopItem temp;
        temp.ID = reader.GetString();
        temp.Name = reader.GetString();
        temp.Text =reader.GetString();
        temp.Price = reader.GetInt();
        temp.Type = reader.GetInt();
        temp.Icon = reader.GetString();
        temp.Count = reader.GetInt();
        temp.ValueID = reader.GetString();
        temp.Tab = reader.GetInt();
        temp.Display = reader.GetInt()==1;
        temp.Emergency = reader.GetInt()==1 ;
        return temp;
    }

    public DataShopItem this[string key] { get { return mDataList[key]; } }

    public Dictionary<string, DataShopItem> List { get { return mDataList; } }

    public int Length { get { return mDataList.Count; } }

    public string[] GetKeys() {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    /// <summary>
    /// Tests every item and returns the IDs of those that match. For example, a predicate on Tab
    /// returns only that tab's IDs, and no match gives an empty array.
    /// </summary>
    public string[] GetKeys(Predicate<DataShopItem> match) {
        List<string> keys = new List<string>();
        foreach (DataShopItem item in mDataList.Values) {
            if (match(item))
                keys.Add(item.ID);
        }
        return keys.ToArray();
    }

    override public void Load() {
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
        string name = "Param/DataShop";
        Byte[] binary = null;
        Loader.Param.CreateAsync(name, (byte[] data) => { binary = data; }, true);
        // Waits a frame at a time until the callback stores the bytes.
        while (binary == null)
            yield return null;
        Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
        mDataList = new Dictionary<string, DataShopItem>();
        while (reader.Pos < reader.Size) {
            DataShopItem temp = ReadData(reader);
            mDataList.Add(temp.ID, temp);
        }
        // Drops the local reference to the raw bytes once parsing is done.
        binary = null;
        Ready = true;
    }
}
