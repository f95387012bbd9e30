/*
 * Reads rank-to-level-cap pairs from Param/DataGirlsLevelCap into a dictionary keyed by rank. The
 * indexer looks up the cap record for a rank. GetKeys returns ranks, optionally filtered by a
 * predicate on the record. The Load, ReadData and Delete cycle matches the other parameter tables.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DataGirlsLevelCaps : BaseOrigin
{
	private Dictionary<int, DataGirlsLevelCap> mDataList;

	public DataGirlsLevelCaps () { Ready = false; }

    private DataGirlsLevelCap ReadData(Garrimex.BinaryReader reader)
	{
		DataGirlsLevelCap scg_param = new DataGirlsLevelCap();
		scg_param.Rank = reader.GetInt();
        scg_param.LevelCap = reader.GetInt();
		return scg_param;
	}

    /// <summary>
    /// Throws KeyNotFoundException for a rank with no row in the file.
    /// </summary>
    public DataGirlsLevelCap this[int key] { get { return mDataList[key]; } }
    public int Length { get { return mDataList.Count; } }

    public Dictionary<int, DataGirlsLevelCap> List { get { return mDataList; } }

    public int[] GetKeys()
    {
        int[] keys = new int[mDataList.Keys.Count];
        mDataList.Keys.CopyTo(keys, 0);
        return keys;
    }

    /// <summary>
    /// Collects the Rank of every record the predicate accepts. Records are keyed by Rank, so these
    /// are the same values as their dictionary keys.
    /// </summary>
    public int[] GetKeys(Predicate<DataGirlsLevelCap> match)
	{
		List<int> keyList = new List<int>();
		foreach (var data in mDataList.Values)
		{
			if (match(data))
			{
				keyList.Add(data.Rank);
			}
		}
		return keyList.ToArray();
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
		string paramfile = "Param/DataGirlsLevelCap";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<int, DataGirlsLevelCap>();
		while (reader.Pos < reader.Size) {
			DataGirlsLevelCap param = ReadData(reader);
			// Each record is two ints. A repeated rank makes Add throw and leaves Ready false.
			mDataList.Add(param.Rank, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
