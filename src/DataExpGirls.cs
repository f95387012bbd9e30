/*
 * Holds a level-experience table read from Param/DataExpStar as a flat run of ints, where list
 * entry i belongs to level i+1. The indexer and GetLevel read only this list. GetPer and
 * GetNextExp below the cap read OriginData.ExpGirls instead, and level 99 and above count as the
 * cap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DataExpGirls : BaseOrigin
{
	private List<int> mDataList;

    public DataExpGirls() { Ready = false; }

    public int this[int lv]
	{
		get {
			// Level 1 maps to index 0, so level 0, or a level past the end of the table, throws
			// ArgumentOutOfRangeException.
			int ind = lv - 1;
			return mDataList[ind];
		}
	}

	public int GetNextExp(int lv) {
		// At or above the cap this returns index 98, which the indexer also returns for level 99.
		if ( lv >= 99 ) {
			return mDataList[98];
		}
		return OriginData.ExpGirls[lv + 1];
	}

	public float GetPer( int lv, int exp ) {
		float per = 1.0f;
		if ( lv < 99 ) {
			// This is the fraction of the way from this level's threshold to the next, clamped to
			// 0..1. With thresholds 100 and 300 and exp 200 it is 100 / 200 = 0.5.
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
			// mDataList[lv] is the threshold for level lv+1, so the first threshold that exp is
			// below gives the level. With {0, 100, 250} and exp 150 the loop returns 2. Exp at or
			// past the last entry falls through to 99.
			if (exp < mDataList[lv]) {
				return lv;
			}
		}
		return 99;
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
		string paramfile = "Param/DataExpStar";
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
