//	Param/DataCooking
//	最終更新日 2014/09/26 12:53:36
//	自動生成
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds recipe records keyed by ID, loaded asynchronously from Param/DataCooking. Load starts a
/// coroutine that waits for the loader callback, decodes one record after another until the reader
/// is exhausted, and sets Ready after the last one is stored. Each record lists four ingredient and
/// quantity pairs, effect data and two factor slots. Delete discards the table so a later Load
/// rebuilds it.
/// </summary>
public class DataCookings : BaseOrigin
{
	Dictionary<string, DataCooking> mDataList;

	public DataCookings() : base()
	{
		Ready = false;
	}
	
	DataCooking ReadDataCooking(Garrimex.BinaryReader reader)
	{
		DataCooking data = default(DataCooking);
		data.ID             = reader.GetString();       // ID
		data.Name           = reader.GetString();       // 料理名
		data.Type           = (COOKING_TYPE)reader.GetInt();// 区分
		// The four ingredients are stored as separate ID and quantity field pairs, read in slot
		// order 1 to 4.
		data.Food1          = reader.GetString();       // 食材1
		data.Quantity1      = reader.GetInt();          // 食材1・量
		data.Food2          = reader.GetString();       // 食材2
		data.Quantity2      = reader.GetInt();          // 食材2・量
		data.Food3          = reader.GetString();       // 食材3
		data.Quantity3      = reader.GetInt();          // 食材3・量
		data.Food4          = reader.GetString();       // 食材4
		data.Quantity4      = reader.GetInt();          // 食材4・量
		data.Duration       = reader.GetInt();          // 効果持続時間
		data.Rate           = reader.GetInt();          // 支給成功率
		data.Text           = reader.GetString();       // フレーバーテキスト
		data.Factor         = new COOKING_FACTOR[2];    // ファクター　
		data.Param          = new int[2];               // パラメータ　
		// The two factor entries are interleaved as factor then parameter for slot 0, then the
		// same pair for slot 1.
		for(int i = 0; i < 2; ++i)
		{
			data.Factor[i]  = (COOKING_FACTOR)reader.GetInt();// 支給した時に適用するファクター
			data.Param[i]   = reader.GetInt();          // パラメータ
		}
		// The area, dictionary ID and request text follow the factor pairs and close the record.
		data.Area           = reader.GetString();       // 支給可能エリア
		data.DictionaryID   = reader.GetInt();          // 図鑑ID
		data.DictionaryText = reader.GetString();       // 追加依頼テキスト
		return data;
	}
	
	public DataCooking this[string key]
	{
		get { return mDataList[key]; }
	}

	public Dictionary<string, DataCooking> List { get { return mDataList; } }

	public int Length { get { return mDataList.Count; } }

	public string[] GetKeys()
	{
		string[] keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}


	public override bool Ready { get; protected set; }

	/// <summary>
	/// 非同期に読みこみます
	/// </summary>
	public override void Load()
	{
		if(mDataList != null) return;
		Ready = false;
		
		Garrimex.Sys.Instance.StartCoroutine(ReadData());
	}

	public override void Delete()
	{
		if(mDataList != null)
		{
			mDataList.Clear();
			mDataList = null;
		}
		Ready = false;
	}
	
	IEnumerator ReadData()
	{
		string name = "Param/DataCooking";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataCooking>();

		// A repeated ID makes Dictionary.Add throw, which ends the coroutine before Ready is set.
		while(reader.Pos < reader.Size)
		{
			DataCooking data = this.ReadDataCooking(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		Ready = true;
	}
}
