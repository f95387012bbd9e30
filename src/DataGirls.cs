/*
 * Parses the girl master table from Param/DataGirls into a dictionary of DataGirl keyed by ID,
 * using two nested record structs for evolution and rank-up costs. Each record is variable length
 * and is read strictly in its stored order: scalar fields, six special-arms strings, stat pairs
 * for level 1 and level 99, stat upper limits, one GirlEvoData, five GirlRankUpData, then profile
 * fields. Load starts the ReadData coroutine, which waits for the bytes, parses records until the
 * reader reaches the end and then sets Ready. GetKeys lists IDs, optionally filtered by a
 * predicate, and Delete frees the table.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Cost of one rank-up step: a price and up to three item IDs with counts, read as seven
/// consecutive values.
/// </summary>
public struct GirlRankUpData {
	public int Price;
	public string Item1;
	public int ItemNum1;
	public string Item2;
	public int ItemNum2;
	public string Item3;
	public int ItemNum3;

	public static GirlRankUpData ReadData(Garrimex.BinaryReader reader)
	{
		GirlRankUpData scg_param = new GirlRankUpData();
		scg_param.Price = reader.GetInt();
		scg_param.Item1 = reader.GetString();
		scg_param.ItemNum1 = reader.GetInt();
		scg_param.Item2 = reader.GetString();
		scg_param.ItemNum2 = reader.GetInt();
		scg_param.Item3 = reader.GetString();
		scg_param.ItemNum3 = reader.GetInt();

		return scg_param;
	}
}

/// <summary>
/// Cost of an evolution: the same seven values as a rank-up step, followed by EvolutionLv, eight
/// values in all.
/// </summary>
public struct GirlEvoData {
	public int Price;
	public string Item1;
	public int ItemNum1;
	public string Item2;
	public int ItemNum2;
	public string Item3;
	public int ItemNum3;
	public int EvolutionLv;

	public static GirlEvoData ReadData(Garrimex.BinaryReader reader)
	{
		GirlEvoData scg_param = new GirlEvoData();
		scg_param.Price = reader.GetInt();
		scg_param.Item1 = reader.GetString();
		scg_param.ItemNum1 = reader.GetInt();
		scg_param.Item2 = reader.GetString();
		scg_param.ItemNum2 = reader.GetInt();
		scg_param.Item3 = reader.GetString();
		scg_param.ItemNum3 = reader.GetInt();

		scg_param.EvolutionLv = reader.GetInt();

		return scg_param;
	}
}

public class DataGirls : BaseOrigin
{
	private Dictionary<string, DataGirl> mDataList;

	public DataGirls() { Ready = false; }

    private DataGirl ReadData(Garrimex.BinaryReader reader)
	{
		DataGirl scg_param = new DataGirl();
		scg_param.ID = reader.GetString();
		scg_param.Name = reader.GetString();
		scg_param.CV = reader.GetString();
		scg_param.RobotType = (ROBOT_TYPE)reader.GetInt();
		// Exactly six strings are read here, so every record in the file must hold six arms slots.
		scg_param.SpArms = new string[6];
		for (int Lp = 0; Lp < scg_param.SpArms.Length; Lp++) {
			scg_param.SpArms[Lp] = reader.GetString();
		}

		scg_param.Rearity = reader.GetInt();
		// Ten stats follow, each stored as a level 1 value then a level 99 value, twenty ints in
		// all.
		scg_param.PhysicalLv1 = reader.GetInt();
		scg_param.PhysicalLv99 = reader.GetInt();
		scg_param.EnergyLv1 = reader.GetInt();
		scg_param.EnergyLv99 = reader.GetInt();
		scg_param.GravityLv1 = reader.GetInt();
		scg_param.GravityLv99 = reader.GetInt();
		scg_param.ShootLv1 = reader.GetInt();
		scg_param.ShootLv99 = reader.GetInt();
		scg_param.MeleeLv1 = reader.GetInt();
		scg_param.MeleeLv99 = reader.GetInt();
		scg_param.DefenseLv1 = reader.GetInt();
		scg_param.DefenseLv99 = reader.GetInt();
		scg_param.SearchLv1 = reader.GetInt();
		scg_param.SearchLv99 = reader.GetInt();
		scg_param.ElectLv1 = reader.GetInt();
		scg_param.ElectLv99 = reader.GetInt();
		scg_param.DexterityLv1 = reader.GetInt();
		scg_param.DexterityLv99 = reader.GetInt();
		scg_param.LuckyLv1 = reader.GetInt();
		scg_param.LuckyLv99 = reader.GetInt();

		scg_param.WaitTime = reader.GetInt();
		scg_param.Force = (FORCE)reader.GetInt();

		scg_param.SortID = reader.GetInt();
		scg_param.NameSortID = reader.GetInt();

		scg_param.StarClass = (STAR_CLASS)reader.GetInt();

		// These are the upper limits for the same ten stats, in the same order as the level pairs
		// above.
		scg_param.PhysicalUpper = reader.GetInt();
		scg_param.EnergyUpper = reader.GetInt();
		scg_param.GravityUpper = reader.GetInt();
		scg_param.ShootUpper = reader.GetInt();
		scg_param.MeleeUpper = reader.GetInt();
		scg_param.DefenseUpper = reader.GetInt();
		scg_param.SearchUpper = reader.GetInt();
		scg_param.ElectUpper = reader.GetInt();
		scg_param.DexterityUpper = reader.GetInt();
		scg_param.LuckyUpper = reader.GetInt();

		// 分類が1しかないため、固定で1配列にする
		scg_param.EvoData = new GirlEvoData[1];
		for (int Evo = 0; Evo < scg_param.EvoData.Length; Evo++)
			scg_param.EvoData[Evo] = GirlEvoData.ReadData(reader);

		scg_param.EvolutionBase = reader.GetString();
		scg_param.EvolutionNext = reader.GetString();
		scg_param.CookType = (COOKING_TYPE)reader.GetInt();
		scg_param.CookSuccess = reader.GetInt();
		scg_param.CookSense = reader.GetInt();

		scg_param.BattleAI = reader.GetString();

		// Five rank-up steps of seven values each follow, so changing this count shifts every
		// later field of the record.
		scg_param.RankUpData = new GirlRankUpData[5];
		for (int Rank = 0; Rank < scg_param.RankUpData.Length; Rank++)
			scg_param.RankUpData[Rank] = GirlRankUpData.ReadData(reader);

		// 身長、年齢
		scg_param.Age = reader.GetInt();
		scg_param.Height = reader.GetInt();
		scg_param.StarSystem = reader.GetString();
		// 図鑑ID
		scg_param.DictionaryID = reader.GetInt();

		return scg_param;
	}

	public DataGirl this[string key] { get { return mDataList[key]; } }
	public int Length { get { return mDataList.Count; } }

	public Dictionary<string, DataGirl> List { get { return mDataList; } }

	public string[] GetKeys()
	{
		string[] keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}

	/// <summary>
	/// Tests each DataGirl against match and returns the IDs of those that pass, in the
	/// dictionary's enumeration order. The array is empty when none pass.
	/// </summary>
	public string[] GetKeys(Predicate<DataGirl> match)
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
		string paramfile = "Param/DataGirls";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new Dictionary<string, DataGirl>();
		while (reader.Pos < reader.Size) {
			DataGirl param = ReadData(reader);
			// A repeated ID makes Add throw, which stops the coroutine before Ready is set.
			mDataList.Add(param.ID, param);
		}
		paramBinary = null;
		Ready = true;
	}
}
