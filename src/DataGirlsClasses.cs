/*
 * Holds one growth-rate row per star class, read from Param/DataGirlsClass into a list and looked
 * up by STAR_CLASS. DataGirlsClass carries the rates, and getStatus turns a stat name into the
 * matching field. The table follows the same Load, ReadData and Delete cycle as the other
 * parameter readers. The indexer relies on the file's row order rather than on the stored ID.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public struct DataGirlsClass
{
	public STAR_CLASS ID;					// クラスのID    (IDではない)
	public string Name;						// クラスの名前
	public int SP;							// 成長率 SP      (IDではない)
	public int Physical;					// 成長率 物理耐性(IDではない)
	public int Energy;						// 成長率 EN耐性  (IDではない)
	public int Gravity;						// 成長率 重力    (IDではない)
	public int Shoot;						// 成長率 射撃    (IDではない)
	public int Melee;						// 成長率 格闘    (IDではない)
	public int Defense;						// 成長率 防御    (IDではない)
	public int Search;						// 成長率 索敵    (IDではない)
	public int Elect;						// 成長率 電子戦  (IDではない)
	public int Dexterity;					// 成長率 運動性  (IDではない)
	public int Lucky;						// 成長率 ラッキー(IDではない)

    private static Dictionary<string, int> bkg;

    /// <summary>
    /// Maps a stat name to its rate. The name Special returns SP, and any name not listed,
    /// including a differently cased one, returns 0.
    /// </summary>
    public int getStatus(string name)
    {
        switch (name)
        {
            case "Lucky": return Lucky;
            case "Special": return SP;
            case "Physical": return Physical;
            case "Energy": return Energy;
            case "Gravity": return Gravity;
            case "Shoot": return Shoot;
            case "Melee": return Melee;
            case "Defense": return Defense;
            case "Search": return Search;
            case "Elect": return Elect;
            case "Dexterity": return Dexterity;
        }
        return 0;
    }
}

    public class DataGirlsClasses : BaseOrigin
{
	private List<DataGirlsClass> mDataList;

	public DataGirlsClasses () { Ready = false; }

    private DataGirlsClass ReadDataGirlsClass(Garrimex.BinaryReader reader)
	{
		DataGirlsClass scg_param = new DataGirlsClass();
		// The stored class ID is kept in ID but plays no part in where the row sits in the list.
		scg_param.ID = (STAR_CLASS)reader.GetInt();
		scg_param.Name = reader.GetString();
		scg_param.SP = reader.GetInt();
		scg_param.Physical = reader.GetInt();
		scg_param.Energy = reader.GetInt();
		scg_param.Gravity = reader.GetInt();
		scg_param.Shoot = reader.GetInt();
		scg_param.Melee = reader.GetInt();
		scg_param.Defense = reader.GetInt();
		scg_param.Search = reader.GetInt();
		scg_param.Elect = reader.GetInt();
		scg_param.Dexterity = reader.GetInt();
		scg_param.Lucky = reader.GetInt();
		return scg_param;
	}	

	/// <summary>
	/// Uses the enum value as a list index, so the row for a class with value n must be row n+1 of
	/// the file. A value at or past Length throws.
	/// </summary>
	public DataGirlsClass this[STAR_CLASS key] { get { return mDataList[(int)key]; } }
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
		string paramfile = "Param/DataGirlsClass";
		byte[] paramBinary = null;
		Loader.Param.CreateAsync(paramfile, (data) => { paramBinary = data; }, true);
		while (paramBinary == null) { yield return null; }
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(paramBinary);
		mDataList = new List<DataGirlsClass>();
		while (reader.Pos < reader.Size) {
			DataGirlsClass param = ReadDataGirlsClass(reader);
			mDataList.Add(param);
		}
		paramBinary = null;
		Ready = true;
	}
}
