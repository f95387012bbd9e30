//	Param/DataBattleAI
//	最終更新日 2013/12/08 20:06:20
//	自動生成
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds battle AI parameter sets keyed by ID, loaded asynchronously from Param/DataBattleAI. Load
/// starts a coroutine that waits for the loader to deliver the bytes, decodes records in a fixed
/// field order until the reader is exhausted, and sets Ready once every record is in the
/// dictionary. Lookups, List, Length and GetKeys read that dictionary, so they need loading to have
/// finished. Delete clears it for a later reload.
/// </summary>
public class DataBattleAIs : BaseOrigin
{
	Dictionary<string, DataBattleAI> mDataList;

	public DataBattleAIs() : base()
	{
		Ready = false;
	}
	
	DataBattleAI ReadData(Garrimex.BinaryReader reader)
	{
		// Fields are read in exactly this order: ID, name, three distance move rates, three
		// direction move rates, move interval range, hate add range and counter value, hate
		// interval range, then aggressiveness.
		DataBattleAI data;
		data.ID             = reader.GetString();       // ID
		data.Name           = reader.GetString();       // 名前
		data.MoveNear       = reader.GetInt();          // 移動率　近
		data.MoveMid        = reader.GetInt();          // 移動率　中
		data.MoveFar        = reader.GetInt();          // 移動率　遠
		data.MoveLeft       = reader.GetInt();          // 移動方向　左
		data.MoveCenter     = reader.GetInt();          // 移動方向　中
		data.MoveRight      = reader.GetInt();          // 移動方向　右
		data.MoveIntervalMin= reader.GetInt();          // 移動　間隔ターン数　最小
		data.MoveIntervalMax= reader.GetInt();          // 移動　間隔ターン数　最大
		data.HateAddMin     = reader.GetInt();          // ヘイト値加算　最小値
		data.HateAddMax     = reader.GetInt();          // ヘイト値加算　最大値
		data.HateAddCounter = reader.GetInt();          // ヘイト値加算　再行動時加算値
		data.HateIntervalMin= reader.GetInt();          // ヘイト値加算　間隔ターン数　最小
		data.HateIntervalMax= reader.GetInt();          // ヘイト値加算　間隔ターン数　最大
		data.Aggressive     = reader.GetInt();          // 積極度
		data.SWStartHP      = new int[2];               // SW開始残HP　1, 2
		data.SWCount        = new int[2];               // SW使用回数  1, 2
		// The two SW entries are interleaved as start HP then count for entry 0, then the same
		// pair for entry 1, matching the array indices.
		for(int i = 0; i < 2; ++i)
		{
			data.SWStartHP[i]   = reader.GetInt();      // SW開始残HP
			data.SWCount[i]     = reader.GetInt();      // SW使用回数
		}
		return data;
	}

	public DataBattleAI this[string key]
	{
		get { return mDataList[key]; }
	}

	public int Length { get { return mDataList.Count; } }

	public Dictionary<string, DataBattleAI> List { get { return mDataList; } }

	public string[] GetKeys()
	{
		string[] keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}

	/// <summary>
	/// 指定した条件をクリアするデータのキー一覧
	/// </summary>
	/// <param name="match">検索条件</param>
	/// <returns>キー文字列配列</returns>
	public string[] GetKeys(System.Predicate<DataBattleAI> match)
	{
		List<string> key_list = new List<string>();
		// The predicate sees each record and matching records contribute their ID, e.g. d =>
		// d.Aggressive > 50 gathers the IDs of every AI above that aggressiveness.
		foreach(DataBattleAI d in mDataList.Values) if(match(d)) key_list.Add(d.ID);

		return key_list.ToArray();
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
		string name = "Param/DataBattleAI";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataBattleAI>();

		while(reader.Pos < reader.Size)
		{
			DataBattleAI data = this.ReadData(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		// No yield happens inside the parsing loop, so the table is built within one frame and
		// Ready flips only afterwards.
		Ready = true;
	}
}
