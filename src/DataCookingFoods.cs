//	Param/DataCookingFood
//	最終更新日 2013/02/27 19:08:12
//	自動生成
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the cooking ingredient table keyed by ID, filled from Param/DataCookingFood by a coroutine
/// started in Load. Each record is an ID, a name, flavor text and a rank code. Records are read
/// back to back until the reader reaches the end, and Ready is set only after the whole table is
/// built. Delete discards the table so Load can read it again.
/// </summary>
public class DataCookingFoods : BaseOrigin
{
	private Dictionary<string, DataCookingFood> mDataList;
	
	public DataCookingFoods() : base()
	{
		Ready = false;
	}
	
	DataCookingFood ReadDataCookingFood(Garrimex.BinaryReader reader)
	{
		DataCookingFood data;
		data.ID             = reader.GetString();       // ID
		data.Name           = reader.GetString();       // 食材名
		data.Text           = reader.GetString();       // フレーバーテキスト
		data.Rank           = (RANK)reader.GetInt();    // ランク
		return data;
	}
	
	public DataCookingFood this[string key]
	{
		get { return mDataList[key]; }
	}

	public Dictionary<string, DataCookingFood> List { get { return mDataList; } }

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
	public string[] GetKeys(System.Predicate<DataCookingFood> match)
	{
		List<string> key_list = new List<string>();
		// The predicate runs against each ingredient record, and the IDs of the records it accepts
		// are returned in dictionary enumeration order.
		foreach(DataCookingFood d in mDataList.Values) if(match(d)) key_list.Add(d.ID);

		return key_list.ToArray();
	}

	public int Length { get { return mDataList.Count; } }

	public override bool Ready { get; protected set; }

	/// <summary>
	/// 非同期に読みこみます
	/// </summary>
	public override void Load()
	{
		// An existing table makes this a no-op, so repeated Load calls do not reread the data.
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
		string name = "Param/DataCookingFood";

		byte[] binary = null;
		// The callback stores the bytes, and the loop below yields one frame at a time until they
		// arrive.
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataCookingFood>();

		while(reader.Pos < reader.Size)
		{
			DataCookingFood data = this.ReadDataCookingFood(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		Ready = true;
	}
}
