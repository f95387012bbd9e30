using System;
using System.Collections.Generic;
using LitJson;
using Dalrenex;
using Garrimex;
using UnityEngine;

/// <summary>
/// クエスト.
/// </summary>
public class QUESTS
{
	/// <summary>
	/// Keyed by quest ID; entries loaded from the save file hold only the new flag until server
	/// data arrives.
	/// </summary>
	private Dictionary<int, QuestData> Data;
	/// <summary>サーバー時間.</summary>
	public DateTime ServerAt;

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public QUESTS()
	{
		this.Data = new Dictionary<int, QuestData>();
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

	#region メソッド

	/// <summary>
	/// デストラクタ.
	/// </summary>
	public void OnDestroy()
	{
		if (this.Data != null)
		{
			foreach (KeyValuePair<int, QuestData> d in this.Data)
			{
				if (d.Value != null) d.Value.Delete();
			}
			this.Data.Clear();
			this.Data = null;
		}
	}

	/// <summary>
	/// リストを取得する.
	/// </summary>
	/// <returns>リスト.</returns>
	public Dictionary<int, QuestData> List
	{
		get { return this.Data; }
	}

	/// <summary>
	/// キー要素にアクセスする.
	/// </summary>
	/// <param name="key">辞書型のキー.</param>
	/// <returns>辞書型の要素.</returns>
	public QuestData this[int key]
	{
		get { return this.Data[key]; }
	}

	/// <summary>
	/// フラグをOFFにする.
	/// </summary>
	public void NewFlagOff()
	{
		foreach (QuestData d in List.Values)
		{
			if (d == null) continue;

			// Only READ quests are cleared, so NEW stays visible until NewFlagRead has marked it
			// READ.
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
		foreach (QuestData d in List.Values)
		{
			// Only NEW becomes READ here, so NewFlagOff can then clear it; NONE and READ are left
			// unchanged.
			if ((int)d.NewState != (int)UserData.NEW_FLAG.NEW) continue;

			d.NewState = UserData.NEW_FLAG.READ;
		}
	}

	/// <summary>
	/// サーバから読み込む.
	/// </summary>
	/// <param name="cb">コールバック.</param>
	public void ServerRead(Action cb = null)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.Challenge.check_challenge_list
			(
				() =>
				{
					ServerRead_Recv(BaseAPI.MethodData);
					if (cb != null) cb();
				}
			);
		});
	}

	/// <summary>
	/// サーバから読み込んだ後.
	/// </summary>
	/// <param name="data">取得データ.</param>
	public void ServerRead_Recv(JsonData data)
	{
		// Every quest is marked as not from the server first, so any quest missing from this reply
		// reads as None afterwards.
		foreach (KeyValuePair<int, QuestData> pair in this.Data)
		{
			pair.Value.IsServer = false;
		}

		string d = BaseAPI.getString(data, BaseAPI.DATA.SERVER_AT);
		if (!string.IsNullOrEmpty(d)) ServerAt = Utility.ToDateTime(d);

		JsonData r = BaseAPI.getData(data, BaseAPI.DATA.CHALLENGES);
		if (r == null || r.IsBoolean) return;
		for (int i = 0; i < r.Count; i++)
		{
			if (r[i].IsBoolean) continue;
			if (r[i] == null) continue;

			int id = BaseAPI.getInt(r[i], BaseAPI.DATA.ID);
			if (!this.Data.ContainsKey(id))
			{
				QuestData q = new QuestData(UserData.NEW_FLAG.NEW);
				q.SetServerData(r[i]);
				this.Data.Add(id, q);
			}
			else
			{
				this.Data[id].SetServerData(r[i]);
			}
			// A quest still in progress has its log-sent flag reset so a later clear can be logged
			// again.
			if (this.Data[id].Disp) this.Data[id].IsCCCLog = false;
		}
	}
	#endregion

	#region セーブ・ロード

	/// <summary>
	/// User.Datファイルのバージョン : 0006 からのロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public void LoadVer0006(BinaryReader reader)
	{
		int num = reader.GetInt();
		for (int i = 0; i < num; i++)
		{
			int index = reader.GetInt();
			UserData.NEW_FLAG n = (UserData.NEW_FLAG)reader.GetInt();
			// Existing entries keep their current state and are never overwritten from the save
			// file.
			if (!this.Data.ContainsKey(index))
			{
				QuestData json_data = new QuestData(n);
				this.Data.Add(index, json_data);	//無かったら新規作成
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
		foreach (int d in this.Data.Keys)
		{
			writer.Add(d);
			writer.Add((int)this.Data[d].NewState);
		}
	}
	#endregion
}
