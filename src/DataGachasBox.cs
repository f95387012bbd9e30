/*
 * Holds per-gacha box reward tables, each read from its own binary parameter asset, behind a
 * static registry. DataGachasBoxes keeps a single instance created by Init and released by
 * OnDestroy. LoadAsync adds a DataGachasBoxList the first time a gacha name is requested, and that
 * list's constructor starts the asset load whose callback parses the records into GachasBoxes.
 * Clear and ClearAll remove entries so a later LoadAsync loads them again.
 */
using System;
using System.Collections.Generic;

using Garrimex;
using LitJson;

public class DataGachasBoxList {
    public Dictionary<string, DataGachasBox> GachasBoxes;
    public string Name;
    public DataGachasBoxList(string gacha)
    {
        // For example, gacha "ABC" reads the asset "Param/DataABC".
        Name = "Param/Data" + gacha;

        // GachasBoxes stays null until this callback has run and parsed the data, so the indexer
        // needs it to have finished.
        Loader.Param.CreateAsync(Name, (byte[] data) => { ReadData(data); }, true);
    }
    /// <summary>
    /// Reads fields in the asset's record order; the two flags are true only when the stored int is
    /// 1.
    /// </summary>
    DataGachasBox ReadDataGachasBox(BinaryReader reader)
    {
        DataGachasBox temp;
        temp.ID = reader.GetString();
        temp.RewordType = (REWORD)reader.GetInt();
        temp.Num = reader.GetInt();
        temp.IsResetKey = reader.GetInt() == 1;
        temp.Rarity = reader.GetInt();
        temp.SortId = reader.GetInt();
        temp.IsEffect = reader.GetInt() == 1;
        return temp;
    }
    public DataGachasBox this[string trigger] { get { return GachasBoxes[trigger]; } }

    void ReadData(Byte[] data) {
        Garrimex.BinaryReader reader = new Garrimex.BinaryReader(data);
        // Records are parsed back to back until the reader position reaches the data size; a
        // duplicate ID makes Add throw.
        GachasBoxes = new Dictionary<string, DataGachasBox>();
        while (reader.Pos < reader.Size)
        {
            DataGachasBox temp = ReadDataGachasBox(reader);
            GachasBoxes.Add(temp.ID, temp);
        }
    }
}

public class DataGachasBoxes
{
    static private DataGachasBoxes sInst = null;
    private Dictionary<string, DataGachasBoxList> mGachasBoxList;

    /// <summary>
    /// Calling it again keeps the existing instance. It must run before List and LoadAsync, which
    /// use the instance without a null check.
    /// </summary>
    static public void Init()
    {
        if (sInst == null) sInst = new DataGachasBoxes();
    }
    static public void OnDestroy()
    {
        if (sInst != null)
        {
            sInst.Delete();
            sInst = null;
        }
    }

    private DataGachasBoxes() {
        mGachasBoxList = new Dictionary<string, DataGachasBoxList>();
    }

    static public Dictionary<string, DataGachasBoxList> List { get { return sInst.mGachasBoxList; } }

    static public bool Ready { get; protected set; }

    void Delete()
    {
        if (mGachasBoxList != null) {
            mGachasBoxList.Clear();
            mGachasBoxList = null;
        }
    }

    /// <summary>
    /// ボックスのデータロード
    /// </summary>
    /// <param name="gacha"></param>
    void GachasBoxesLoad(string gacha)
    {
        // Skips gachas already registered, so each one is loaded at most once until it is removed.
        if (!mGachasBoxList.ContainsKey(gacha))
        {
            DataGachasBoxList item = new DataGachasBoxList(gacha);
            mGachasBoxList.Add(gacha, item);
        }
    }

    static public void LoadAsync(string gacha)
    {
        sInst.GachasBoxesLoad(gacha);
    }

    /// <summary>
    /// リストから消去
    /// </summary>
    /// <param name="gacha"></param>
    static public void Clear(string gacha)
    {
        // Removing the entry makes the next LoadAsync for this gacha create a new list and load it
        // again.
        if(sInst != null)
        {
            if (sInst.mGachasBoxList.ContainsKey(gacha))
            {
                sInst.mGachasBoxList.Remove(gacha);
            }
        }
    }

    /// <summary>
    /// リスト全消去
    /// </summary>
    static public void ClearAll(bool alldelete = false)
    {
        if (sInst != null) {
            if (alldelete) {
                sInst.mGachasBoxList.Clear();
            } else {
                // Keys to remove are collected first because removing from a dictionary while
                // enumerating its Keys throws.
                List<string> list = new List<string>();
                // 空メダルボックスは残す
                foreach (string s in sInst.mGachasBoxList.Keys) {
                    // With alldelete false, only the "SUBCAPTAIN" entry is kept.
                    if (s != "SUBCAPTAIN") {
                        list.Add(s);
                    }
                }

                foreach (string s in list) {
                    sInst.mGachasBoxList.Remove(s);
                }

                list.Clear();
                list = null;
            }
        }
    }

}
