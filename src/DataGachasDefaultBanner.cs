/*
 * Loads default gacha banner entries from Param/DataGTBanner into a dictionary keyed by ID; each
 * entry holds an ID with a mini and a big banner path. Load starts ReadData once. ReadData waits
 * for the bytes and parses until the end before setting Ready. Delete clears the table.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;


public class DataGachasDefaultBanner : BaseOrigin
{
	private Dictionary<string, DataGachaDefaultBanner> mDataList;

	public DataGachasDefaultBanner () { Ready = false; }

    private DataGachaDefaultBanner ReadDataGachaDefaultBanner(Garrimex.BinaryReader reader)
	{
		DataGachaDefaultBanner scg_param = new DataGachaDefaultBanner();
		scg_param.ID = reader.GetString();
		scg_param.MiniBannerPath = reader.GetString();
		scg_param.BigBannerPath = reader.GetString();
		return scg_param;
	}

    public DataGachaDefaultBanner this[string key] { get { return mDataList[key]; } }
    public Dictionary<string, DataGachaDefaultBanner> List { get { return mDataList; } }
    public int Length { get { return mDataList.Count; } }

    /// <summary>
    /// Returns a fresh array copy of the IDs, so callers can keep it after Delete or while the
    /// dictionary changes. The order is the dictionary's enumeration order.
    /// </summary>
    public string[] GetKeys()
    {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    public override bool Ready { get; protected set; }

    public override void Load()
    {
        if (mDataList != null) return;
        Ready = false;
        Garrimex.Sys.Instance.StartCoroutine(ReadData());
    }

    public override void Delete()
    {
        if (mDataList != null)
        {
            mDataList.Clear();
            mDataList = null;
        }
        Ready = false;
    }

    IEnumerator ReadData()
    {
		string paramfile = "Param/DataGTBanner";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		// Polls once per frame, and the loop ends only after the callback has stored a non-null
		// array.
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataGachaDefaultBanner>();
		while (reader.Pos < reader.Size) {
			DataGachaDefaultBanner param = ReadDataGachaDefaultBanner(reader);
			mDataList.Add(param.ID, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
