using System.Collections.Generic;
using LitJson;
using Garrimex;
using UnityEngine;

/// <summary>
/// レシピ.
/// </summary>
public class ReceipData
{
	private Dictionary<string, Receip> Data;
	public ReceipData()
	{
		// One entry for every recipe in the master data, so loads and server reads only update
		// known IDs.
		this.Data = new Dictionary<string, Receip>();
		foreach (var id in OriginData.Cookings.List.Keys)
		{
			this.Data.Add(id, new Receip());
		}
	}

	#region アクセサ

	/// <summary>
	/// データ数.
	/// </summary>
	public int DATA_MAX
	{
		get { return this.Data.Count; }
	}

	#endregion

	#region セーブ・ロード

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public void LoadVer0001(BinaryReader reader)
	{
		int num = reader.GetInt();

		for (int i = 0; i < num; i++)
		{
			string s = reader.GetString();
			// Any stored value other than 1 counts as locked.
			bool e = reader.GetInt() == 1 ? true : false;
			UserData.NEW_FLAG n = (UserData.NEW_FLAG)reader.GetInt();
			// Recipes no longer in the master data are skipped, but their fields were still read
			// to keep the stream aligned.
			if (this.Data.ContainsKey(s))
			{
				this.Data[s].Enable = e;
				this.Data[s].NewState = n;
			}
		}
	}

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのセーブ.
	/// </summary>
	/// <param name="writer">ライター.</param>
	public void SaveVer0001(BinaryBuilder writer)
	{
		writer.Add(this.DATA_MAX);
		foreach (string n in this.Data.Keys)
		{
			writer.Add(n);
			writer.Add(this.Data[n].Enable ? 1 : 0);
			writer.Add((int)this.Data[n].NewState);
		}
	}
	#endregion

	#region Receip

	/// <summary>
	/// レシピ情報.
	/// </summary>
	public class Receip
	{
		/// <summary>
		/// コンストラクタ.
		/// </summary>
		public Receip()
		{
			Enable = false;
			NewState = UserData.NEW_FLAG.NEW;
		}

		/// <summary>
		/// 有効.
		/// </summary>
		public bool Enable { get; set; }
		/// <summary>
		/// 新規のフラグ.
		/// </summary>
		public UserData.NEW_FLAG NewState { get; set; }

		/// <summary>
		/// 新規か.
		/// </summary>
		public bool IsNew { get { return NewState != UserData.NEW_FLAG.NONE; } }
	}
	#endregion

	#region メソッド
	/// <summary>
	/// リストを取得する.
	/// </summary>
	/// <returns>リスト.</returns>
	public Dictionary<string, Receip> List
	{
		get { return this.Data; }
	}

	/// <summary>
	/// キー要素にアクセスする.
	/// </summary>
	/// <param name="key">辞書型のキー.</param>
	/// <returns>辞書型の要素.</returns>
	public Receip this[string key]
	{
		get { return this.Data[key]; }
	}

	/// <summary>
	/// 解禁する.
	/// </summary>
	/// <param name="receip">レシピID.</param>
	public void Get(string receip)
	{
		// An ID missing from the master data throws here.
		this.Data[receip].Enable = true;
	}

	/// <summary>
	/// デストラクタ.
	/// </summary>
	public void OnDestroy()
	{
		if (this.Data != null)
		{
			this.Data.Clear();
			this.Data = null;
		}
	}

	/// <summary>
	/// フラグをOFFにする.
	/// </summary>
	public void NewFlagOff()
	{
		foreach (Receip d in List.Values)
		{
			if (d == null) continue;

			if (d.NewState == UserData.NEW_FLAG.READ)
			{
				d.NewState = UserData.NEW_FLAG.NONE;
			}
		}
	}

	/// <summary>
	/// フラグをONにする.
	/// </summary>
	public void NewFlagRead()
	{
		foreach (Receip d in List.Values)
		{
			// Recipes that are still locked are never marked read.
			if (!d.Enable) continue;
			if ((int)d.NewState != (int)UserData.NEW_FLAG.NEW) continue;

			d.NewState = UserData.NEW_FLAG.READ;
		}
	}

	/// <summary>
	/// サーバから読み込む.
	/// </summary>
	/// <param name="cb">コールバック.</param>
	public void ServerRead(System.Action cb = null)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.Recipe.get_list
			(
				() =>
				{
					string s = BaseAPI.getString(BaseAPI.DATA.RECIPE);
					if (!string.IsNullOrEmpty(s))
					{
						string[] r = s.Split(',');
						// The status array is matched by index to the comma-separated recipe list,
						// so it must be at least as long.
						int[] ss = BaseAPI.getIntArray(BaseAPI.DATA.STATUS);
						for (int i = 0; i < r.Length; i++)
						{
							if (!this.Data.ContainsKey(r[i])) continue;
							this.Data[r[i]].Enable = ss[i] == 1 ? true : false;
							// Every unlocked recipe except type CT_FAILED also gets the FOK bit in
							// the cooking book log.
							if (OriginData.Cookings[r[i]].Type != COOKING_TYPE.CT_FAILED && ss[i] == 1) UserData.ULog.CookingsBook[r[i]].Flag |= (int)UserLog.FOK;
						}
					}

					if (cb != null) cb();
				}
			);
		});
	}

	/// <summary>
	/// CheckEventCook_Recv.
	/// </summary>
	/// <param name="data">取得データ.</param>
	public void CheckEventCook_Recv(JsonData data)
	{
		if (data == null || data.IsBoolean) return;

		for (int i = 0; i < data.Count; i++)
		{
			string cook_id = BaseAPI.getString(data[i], BaseAPI.DATA.COOK_ID);
			bool status = (BaseAPI.getInt(data[i], BaseAPI.DATA.STATUS) == 1);

			// Unlike ServerRead, an unknown cook ID throws instead of being skipped.
			this[cook_id].Enable = status;
		}
	}
	#endregion
}
