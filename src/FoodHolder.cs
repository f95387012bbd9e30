using System;
using System.Collections.Generic;
using DATA = BaseAPI.DATA;

/// <summary>
/// 所持食材
/// </summary>
public class HoldFood
{
	private int count;

	/// <summary>
	/// Food ID
	/// </summary>
	public string FID { get; private set; }

	/// <summary>
	/// 表示所有数
	/// 最大値9999で切り捨て
	/// </summary>
	public int DispCount { get { return count > 9999 ? 9999 : count; } }

	/// <summary>
	/// Count
	/// </summary>
	public int Count { get { return count; } set { if(value > count) NewState = UserData.NEW_FLAG.NEW; ; count = value; } }

	/// <summary>
	/// NewState
	/// </summary>
	public UserData.NEW_FLAG NewState { get; set; }

	/// <summary>
	/// New
	/// </summary>
	public bool IsNew { get{return NewState != UserData.NEW_FLAG.NONE;} }


	/// <summary>
	/// デフォルトコンストラクタ
	/// </summary>
	public HoldFood()
	{
		FID			= string.Empty;
		Count		= 0;
		NewState	= UserData.NEW_FLAG.NEW;
	}

	/// <summary>
	/// Fidと数量を指定するコンストラクタ
	/// </summary>
	/// <param name="fid"></param>
	/// <param name="count"></param>
	public HoldFood(string fid, int count = 0)
	{
		FID			= fid;
		Count		= count;
		NewState	= UserData.NEW_FLAG.NEW;
	}


	/// <summary>
	/// データ情報読み込み
	/// </summary>
	/// <param name="reader"></param>
	public static HoldFood LoadVer0001(Garrimex.BinaryReader reader)
	{
		HoldFood food = new HoldFood()
		{
			FID = reader.GetString(),
			Count = reader.GetInt(),
			NewState = (UserData.NEW_FLAG)reader.GetInt()
		};
		return food;
	}

	/// <summary>
	/// データ情報書き込み
	/// </summary>
	/// <param name="food"></param>
	/// <param name="writer"></param>
	public static void SaveVer0001(HoldFood food, Garrimex.BinaryBuilder writer)
	{
		if(food == null) food = new HoldFood();
		writer.Add(food.FID);
		writer.Add(food.Count);
		writer.Add((int)food.NewState);
	}
}


/// <summary>
/// 食材
/// </summary>
public class FOODS
{
	public Dictionary<string, HoldFood> Data;

	/// <summary>
	/// デフォルトコンストラクタ
	/// </summary>
	public FOODS()
	{
		Data = new Dictionary<string, HoldFood>();

		// Creates one zero-count entry for every food in the master data, so the indexer works for
		// every known FID.
		foreach (string fid in OriginData.Foods.List.Keys)
			Data.Add(fid, new HoldFood(fid, 0));
	}


	/// <summary>
	/// 件数
	/// </summary>
	public int DATA_MAX{ get {return Data.Count;} }


	/// <summary>
	/// データ情報リスト
	/// </summary>
	public Dictionary<string, HoldFood> List{ get {return Data;} }


	/// <summary>
	/// データ情報アクセス
	/// </summary>
	/// <param name="key">データの検索キー</param>
	public HoldFood this[string key]
	{
		get{ return Data[key]; }
	}


	public void OnDestroy()
	{
		if(Data != null)
		{
			Data.Clear();
			Data = null;
		}
	}


	/// <summary>
	/// データ情報読み込み
	/// </summary>
	/// <param name="reader"></param>
	public void LoadVer0001(Garrimex.BinaryReader reader)
	{
		int cnt = reader.GetInt();
		for(int i = 0; i < cnt; i++)
		{
			HoldFood food = HoldFood.LoadVer0001(reader);
			// Saved foods missing from the master data are dropped.
			if(Data.ContainsKey(food.FID)) Data[food.FID] = food;
		}
	}

	/// <summary>
	/// データ情報書き込み
	/// </summary>
	/// <param name="writer"></param>
	public void SaveVer0001(Garrimex.BinaryBuilder writer)
	{
		// Writes the count first, then each entry, which is the layout LoadVer0001 reads back.
		writer.Add(DATA_MAX);
		foreach (HoldFood food in Data.Values)
		{
			HoldFood.SaveVer0001(food, writer);
		}
	}

	/// <summary>
	/// サーバから取得
	/// </summary>
	/// <param name="cb"></param>
	public void ServerRead(Action cb = null)
	{
		// キューに入れて非同期で通信処理を呼ぶ
		BaseAPI.AddQueue(() => WebAPI.Food.get_data(() => {
			for (int i=0; i<BaseAPI.Length; ++i)
			{
				string fid = BaseAPI.getString(i, DATA.TYPE);
				int count = BaseAPI.getInt(i, DATA.QUANTITY);
				
				// The server FID must already be a key; an unknown FID throws
				// KeyNotFoundException.
				Data[fid].Count = count;
			}
			if(cb != null) cb();
		}));
	}

	/// <summary>
	/// 送信
	/// </summary>
	/// <param name="id"></param>
	/// <param name="quantity"></param>
	/// <param name="cb"></param>
	public void Create(string id = null, int quantity = 1, Action cb = null)
	{
		WebAPI.Debug.food_increase(id, quantity, () => {
			string fid = BaseAPI.getString(DATA.TYPE);
			int count = BaseAPI.getInt(DATA.QUANTITY);

			Data[fid].Count = count;
			
			if(cb != null) cb();
		});
	}

	/// <summary>
	/// 情報設定
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	public HoldFood SetServerData(LitJson.JsonData data)
	{
		if(data == null) return null;

		string fid = BaseAPI.getString(data, DATA.TYPE);
		int count = BaseAPI.getInt(data, DATA.QUANTITY);

		UserData.Foods[fid].Count = count;
		// Sets bit 2 of the food book flag and leaves the other bits as they are.
		UserData.ULog.FoodsBook[fid].Flag |= 2;

		return UserData.Foods[fid];
	}

	/// <summary>
	/// 食材Newフラグ一括OFF
	/// </summary>
	public void NewFlagOff()
	{
		// Clears only items already marked READ; items still NEW stay NEW.
		foreach (HoldFood food in List.Values)
		{
			if (food == null) continue;
			if (food.NewState == UserData.NEW_FLAG.READ)
				food.NewState = UserData.NEW_FLAG.NONE;
		}
	}

	/// <summary>
	/// 食材Newフラグ一括読み込みON
	/// </summary>
	public void NewFlagRead()
	{
		// Moves items with a nonzero count from NEW to READ; zero-count items are skipped.
		foreach (HoldFood food in List.Values)
		{
			if (food == null) continue;
			if (food.Count == 0)
				continue;
			if (food.NewState == UserData.NEW_FLAG.NEW)
				food.NewState = UserData.NEW_FLAG.READ;
		}
	}
}
