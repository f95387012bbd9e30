/*
 * Holds the robot level-experience table from Param/DataExpRobo as a flat list of ints, with entry
 * i belonging to level i+1. GetLevel and the indexer read this list. GetNextExp reads
 * OriginData.ExpRobots below level 99, and the list's index 98 at or above it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class DataExpRobots : BaseOrigin
{
	private List<int> mDataList;

    public DataExpRobots() { Ready = false; }

    public int this[int lv]
	{
		get {
			int ind = lv - 1;
			return mDataList[ind];
		}	
	}
	
	public int Length { get { return mDataList.Count; } }

	public int GetNextExp(int lv) {
		if ( lv >= 99 ) {
			return mDataList[98];
		}
		return OriginData.ExpRobots[lv + 1];
	}

	public int GetLevel(int exp)
	{
		// Returns the first lv whose next-level threshold mDataList[lv] exceeds exp. For {0, 80,
		// 200} and exp 80, lv 1 fails (80 < 80 is false) and lv 2 returns 2.
		for (int lv = 1; lv < mDataList.Count; lv++) {
			if (exp < mDataList[lv]) {
				return lv;
			}
		}
		return 99;
	}

	public override bool Ready
	{
		get;
		protected set;
	}

	public override void Load()
	{
		if (mDataList != null)
			return;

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
		string paramfile = "Param/DataExpRobo";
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
