/*
 * Loads the item master from Param/DataItem into a dictionary keyed by item ID; each entry holds a
 * name, text, price, icon, count text and a SHOPITEM_TYPE variety. Load starts ReadData once,
 * while the table is null. ReadData waits for the bytes, parses records until the reader reaches
 * the end, and only then sets Ready. The indexer and both forms of GetKeys read the loaded table,
 * and Delete empties it so the next Load reads the file again.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DataItems : BaseOrigin
{
    private Dictionary<string, DataItem> mDataList;

    public DataItems() { Ready = false; }

    private DataItem ReadData(Garrimex.BinaryReader reader)
	{
		DataItem scg_param = new DataItem();
		scg_param.ID = reader.GetString();
		scg_param.Name = reader.GetString();
		scg_param.Text = reader.GetString();
		scg_param.Price = reader.GetInt();
        scg_param.Icon = reader.GetString();
        scg_param.CountText = reader.GetString();
        // The variety is a plain int cast, so an unknown stored value still loads as an unnamed
        // SHOPITEM_TYPE.
        scg_param.Variety = (SHOPITEM_TYPE)reader.GetInt();

		return scg_param;
	}

    public DataItem this[string key] { get { return mDataList[key]; } }
    public int Length { get { return mDataList.Count; } }

    public Dictionary<string, DataItem> List { get { return mDataList; } }

    public string[] GetKeys()
    {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    /// <summary>
    /// Returns the IDs of the items that match accepts, in dictionary enumeration order, as a new
    /// array that may be empty.
    /// </summary>
    public string[] GetKeys(Predicate<DataItem> match)
	{
		List<string> keyList = new List<string>();
		foreach (var data in mDataList.Values)
		{
			if (match(data))
			{
				keyList.Add(data.ID);
			}
		}
		return keyList.ToArray();
	}

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        if (mDataList != null ) return;

        Ready = false;
        Garrimex.Sys.Instance.StartCoroutine(ReadData());
    }

    public override void Delete()
    {
        if (mDataList != null )
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    IEnumerator ReadData()
    {
		string paramfile = "Param/DataItem";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataItem>();
		while (reader.Pos < reader.Size) {
			DataItem param = ReadData(reader);
			mDataList.Add(param.ID, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
