/*
 * Loads arms material definitions from Param/DataArmsMaterial into a dictionary keyed by material
 * ID; each record holds a name, a RANK, four ReCost values, a sort ID and an explanation. Load
 * starts the ReadData coroutine only while the table is null. ReadData waits for the loader's
 * bytes and parses records until the reader reaches the end before setting Ready. Delete clears
 * and nulls the table for a fresh load. GetKeys returns all IDs, or only those whose record passes
 * a predicate.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DataMaterials : BaseOrigin
{
	private Dictionary<string, DataMaterial> mDataList;

	public DataMaterials () { Ready = false; }

    private DataMaterial ReadData(Garrimex.BinaryReader reader)
	{
		DataMaterial scg_param = new DataMaterial();
		scg_param.ID = reader.GetString();
		scg_param.Name = reader.GetString();
		scg_param.Rank = (RANK)reader.GetInt();
		// The four cost values are read in the stored order G, R, N, P, and each goes into the
		// field with that letter.
		scg_param.ReCostG = reader.GetInt();
		scg_param.ReCostR = reader.GetInt();
		scg_param.ReCostN = reader.GetInt();
		scg_param.ReCostP = reader.GetInt();
		scg_param.SortId = reader.GetInt();
        scg_param.Explain = reader.GetString();

        return scg_param;
	}

    public DataMaterial this[string key] { get { return mDataList[key]; } }
    public int Length { get { return mDataList.Count; } }

    public Dictionary<string, DataMaterial> List { get { return mDataList; } }

    public string[] GetKeys()
    {
        string[] keys = new string[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    public string[] GetKeys(Predicate<DataMaterial> match)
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
        if (mDataList != null) return;

        // Ready stays false from here until every record has been parsed, so callers should wait
        // for it before using the indexer.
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
		string paramfile = "Param/DataArmsMaterial";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataMaterial>();
		while (reader.Pos < reader.Size) {
			DataMaterial param = ReadData(reader);
			mDataList.Add(param.ID, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
