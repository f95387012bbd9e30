/*
 * Holds the player level-experience table, read from Param/DataExpPlayer as a flat run of ints,
 * where list entry i belongs to level i+1. The indexer and GetLevel use only this list, while
 * GetPer and the below-99 branch of GetNextExp read OriginData.ExpGirls. Load, ReadData and Delete
 * follow the same cycle as the other tables: load once, parse to the end, then clear and null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DataExpPlayer : BaseOrigin
{
	private List<int> mDataList;

    public DataExpPlayer() { Ready = false; }

    public int this[int lv]
	{
		get {
			// This converts the 1-based level to a list index, so level 0 throws.
			int ind = lv - 1;
			return mDataList[ind];
		}
	}

	public int GetNextExp(int lv) {
		if ( lv >= 99 ) {
			return mDataList[98];
		}
		return OriginData.ExpGirls[lv + 1];
	}

	public float GetPer( int lv, int exp ) {
		float per = 1.0f;
		// Below level 99 the result is clamped to 0..1. For example, thresholds 50 and 150 with
		// exp 75 give 25 / 100 = 0.25. At 99 or above the result stays 1.
		if ( lv < 99 ) {
			per = (float)(exp - OriginData.ExpGirls[lv]) / (float)(OriginData.ExpGirls[lv + 1] - OriginData.ExpGirls[lv]);
			if(per < 0.0f) {
				per = 0.0f;
			} else if(per > 1.0f) {
				per = 1.0f;
			}
		}
		return per;
	}

	public int GetLevel(int exp)
	{
		for (int lv = 1; lv < mDataList.Count; lv++) {
			if (exp < mDataList[lv]) {
				return lv;
			}
		}
		// This is reached when exp is at or beyond the last threshold, or when the table has one
		// entry or none. Here the fallback is 300, where the girl and robot tables return 99.
		return 300;
	}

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
		string paramfile = "Param/DataExpPlayer";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new List<int>();
		while (reader.Pos < reader.Size) {
			mDataList.Add(reader.GetInt());
		}
		paramBinary = null;
        Ready = true;
	}
}
