/*
 * Loads girl event entries from Param/DataGirlsEvent into a dictionary keyed by event Id; each
 * entry ties a map number to a point, flag, reward, girl and enemy set. Load starts the ReadData
 * coroutine, which waits for the bytes and parses records until the reader reaches the end before
 * setting Ready. Delete clears the table. GetEventListByMapNo filters the loaded events by map.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DataGirlsEvents : BaseOrigin
{
    private Dictionary<string, DataGirlsEvent> mDataList;

    public DataGirlsEvents() { Ready = false; }

    private DataGirlsEvent ReadData(Garrimex.BinaryReader reader)
	{
		DataGirlsEvent scg_param = new DataGirlsEvent();
		scg_param.Id = reader.GetString();
		scg_param.MapNo = reader.GetInt();
		scg_param.Point = reader.GetString();
		scg_param.FlagId = reader.GetString();
		scg_param.Reward = reader.GetString();
        scg_param.GirlID = reader.GetString();
        scg_param.EnemySetID = reader.GetInt();
        return scg_param;
	}

    public DataGirlsEvent this[string key] { get { return mDataList[key]; } }
    public int Length { get { return mDataList.Count; } }
    public Dictionary<string, DataGirlsEvent> List { get { return mDataList; } }

    /// <summary>
    /// Scans every event and returns a new list of those on the given map, in dictionary
    /// enumeration order. A map with no events gives an empty list, not null.
    /// </summary>
    public List<DataGirlsEvent> GetEventListByMapNo(int mapNo)
    {
        List<DataGirlsEvent> tmpList = new List<DataGirlsEvent>();
        foreach (DataGirlsEvent dol in mDataList.Values)
        {
            if ( dol.MapNo == mapNo ) {
                tmpList.Add( dol );
            }
        }
        return tmpList;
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
		string paramfile = "Param/DataGirlsEvent";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataGirlsEvent>();
		while (reader.Pos < reader.Size) {
			DataGirlsEvent param = ReadData(reader);
			// Add throws on a repeated Id, stopping the load before Ready becomes true.
			mDataList.Add(param.Id, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
