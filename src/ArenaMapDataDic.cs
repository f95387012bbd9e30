/*
 * Holds arena battle background records keyed by ID, read from the "Param/DataArenaMap" parameter
 * binary. Load only starts an asynchronous fetch. Init reads the same resource into this
 * dictionary, and GetRandom picks one record by its position.
 */
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

/// <summary>
/// アリーナバトル（ＶＲミッション）用のバトル背景のデータ
/// </summary>
public class ArenaMapDataDic : Dictionary<string, ArenaMapDataDic.Data>
{
    public struct Data
    {
        public string ID;   // ID
        public string Name; // バトル背景名

        /// <summary>
        /// 敵側黒バーあり：'BG'_battle_R
        /// </summary>
        public string BG;   // バトル背景ファイル名

        /// <summary>
        /// 未使用データ
        /// 敵側黒バーあり：'BG'_battle_B
        /// </summary>
        public string opt1; // 付属ファイル１（未使用）

        /// <summary>
        /// 未使用データ
        /// 敵側黒バーなし：'BG'_battle
        /// </summary>
        public string opt2; // 付属ファイル２（未使用）
    }


    /// <summary>
    /// ロード
    /// </summary>
    public void Load()
    {
        Loader.Param.CreateAsync("Param/DataArenaMap");
    }


    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        byte[] dat = Loader.Param.Create("Param/DataArenaMap");
        BinaryReader r = new BinaryReader(dat);
        Data data;

        // Records are stored back to back, five strings each, and reading stops when the read
        // position reaches the buffer size.
        while (r.Pos < r.Size)
        {
            data.ID = r.GetString();
            data.Name = r.GetString();
            data.BG = r.GetString();
            data.opt1 = r.GetString();
            data.opt2 = r.GetString();
            // Dictionary.Add throws on a duplicate key, so each ID may appear only once in the
            // data.
            this.Add(data.ID, data);
        }
    }

    /// <summary>
    /// バトル背景データランダム取得
    /// </summary>
    /// <returns></returns>
    public Data GetRandom()
    {
        Data data = new Data();
        // On an empty dictionary Random.Range(0, 0) returns 0 and the loop never runs, so a
        // default Data with null strings is returned.
        int rand = Random.Range(0, Count);
        int i = 0;

        foreach (KeyValuePair<string, Data> kvp in this)
        {
            if (i == rand)
            {
                data = kvp.Value;
                break;
            }
            ++i;
        }

        return data;
    }
}
