/*
 * Loads the event flag table from Param/DataFlag into a dictionary keyed by flag ID. Load starts
 * ReadData as a coroutine on Garrimex.Sys.Instance. ReadData polls each frame until the loader
 * callback hands over the bytes, then calls ReadDataEventFlag repeatedly until the reader position
 * reaches the end, and only then sets Ready. Delete clears the table so the next Load reads the
 * file again. Until ReadData builds the dictionary, mDataList is null and the indexer, List and
 * Length throw.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class DataEventFlags : BaseOrigin
{
    private Dictionary<string, DataEventFlag> mDataList;

    public DataEventFlags() { Ready = false; }

    private DataEventFlag ReadDataEventFlag(Garrimex.BinaryReader reader)
	{
		DataEventFlag scg_param = new DataEventFlag();
		scg_param.ID = reader.GetString();
		scg_param.Type = (FLAG_TYPE)reader.GetInt();
		scg_param.InitStatus = reader.GetInt();
		scg_param.EnableFlag = reader.GetString();
		scg_param.CountFactor = (COUNT_FACTOR)reader.GetInt();
		scg_param.CountParam = reader.GetInt();
		scg_param.SuccessFactor = (SUCCESS_FACTOR)reader.GetInt();
		scg_param.SuccessParam = reader.GetInt();
		return scg_param;
	}

    public DataEventFlag this[string key] { get { return mDataList[key]; } }
    public Dictionary<string, DataEventFlag> List { get { return mDataList; } }
    public int Length { get { return mDataList.Count; } }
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
		string paramfile = "Param/DataFlag";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataEventFlag>();
		while (reader.Pos < reader.Size) {
			DataEventFlag param = ReadDataEventFlag(reader);
			mDataList.Add(param.ID, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
