using System;
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

/// <summary>
/// ステージごとのランクデータ.
/// </summary>
public class StageScoreData
{
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public StageScoreData()
	{
		ID = -1;
		MapNo = -1;
		MapPoint = string.Empty;
		Score = RESULT.NONE;
	}

	/// <summary>
	/// コンストラクタ.
	/// </summary>
	/// <param name="id">ID.</param>
	/// <param name="data">サーバのデータ.</param>
	public StageScoreData(int id, object[] data)
	{
		ID = id;
		// The server sends each stage as a string triple: map number, map point and rank; a
		// non-numeric string throws here.
		MapNo = int.Parse((string)data[0]);
		MapPoint = (string)data[1];
		Score = (RESULT)(int.Parse((string)data[2]));
	}

	#region アクセサ

	/// <summary>
	/// IDを取得する.
	/// </summary>
	public int ID        { get; private set; }
	/// <summary>
	/// マップ番号.
	/// </summary>
	public int    MapNo      { get; private set; }
	/// <summary>
	/// マップポイント.
	/// </summary>
	public string MapPoint   { get; private set; }
	/// <summary>
	/// ランク.
	/// </summary>
	public RESULT Score { get; set; }
	#endregion

	#region セーブ・ロード

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public static StageScoreData LoadVer0001(BinaryReader reader)
	{
		// Reads fields in the same order SaveVer0001 writes them: ID, map number, map point, rank.
		return new StageScoreData()
		{
			ID = reader.GetInt(),
			MapNo = reader.GetInt(),
			MapPoint = reader.GetString(),
			Score = (RESULT)reader.GetInt(),
		};
	}

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのセーブ.
	/// </summary>
	/// <param name="score">ランクデータ.</param>
	/// <param name="writer">ライター.</param>
	public static void SaveVer0001(StageScoreData score, BinaryBuilder writer)
	{
		// A null entry is written as a default record so the count written earlier stays correct.
		if (score == null) score = new StageScoreData();
		writer.Add(score.ID);
		writer.Add(score.MapNo);
		writer.Add(score.MapPoint);
		writer.Add((int)score.Score);
	}
	#endregion
}

/// <summary>
/// ステージランク.
/// </summary>
public class STAGE_SCORES
{
	public Dictionary<int, StageScoreData> Data;


	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public STAGE_SCORES()
	{
		this.Data = new Dictionary<int, StageScoreData>();
	}

	#region アクセサ

	/// <summary>
	/// データ数.
	/// </summary>
	public int DATA_MAX
	{
		get { return Data.Count; }
	}

	#endregion

	#region メソッド

	/// <summary>
	/// リストを取得する.
	/// </summary>
	/// <returns>リスト.</returns>
	public Dictionary<int, StageScoreData> List
	{
		get { return this.Data; }
	}

	/// <summary>
	/// キー要素にアクセスする.
	/// </summary>
	/// <param name="key">辞書型のキー.</param>
	/// <returns>辞書型の要素.</returns>
	public StageScoreData this[int key]
	{
		get { return this.Data[key]; }
	}

	/// <summary>
	/// 指定ステージのランクを取得する.
	/// </summary>
	/// <param name="map">マップ番号.</param>
	/// <param name="map_point">マップポイント.</param>
	/// <returns>ランク.</returns>
	public RESULT GetRank(int map, string map_point)
	{
		// This is a linear search, and the first entry matching both map number and map point
		// wins.
		foreach (var data in List.Values)
		{
			if (data.MapNo == map && data.MapPoint == map_point)
			{
				return data.Score;
			}
		}

		return RESULT.NONE;
	}

	/// <summary>
	/// 指定ステージのランクを設定する.
	/// </summary>
	/// <param name="map">マップ番号.</param>
	/// <param name="map_point">マップポイント.</param>
	/// <param name="rank">ランク.</param>
	public void SetRank(int map, string map_point, RESULT rank)
	{
		foreach (var data in List.Values)
		{
			if (data.MapNo == map && data.MapPoint == map_point)
			{
				// Only an existing stage is updated; an unknown stage is not added.
				List[data.ID].Score = rank;
				return;
			}
		}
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
			StageScoreData d = StageScoreData.LoadVer0001(reader);
			// A duplicate ID in the stream throws, because Add does not overwrite.
			this.Data.Add(d.ID, d);
		}
	}

	/// <summary>
	/// User.Datファイルのバージョン : 0001 でのセーブ.
	/// </summary>
	/// <param name="writer">ライター.</param>
	public void SaveVer0001(BinaryBuilder writer)
	{
		writer.Add(DATA_MAX);
		foreach (var d in Data.Values)
		{
			StageScoreData.SaveVer0001(d, writer);
		}
	}
	#endregion

	#region サーバー通信

	/// <summary>
	/// サーバから読み込む.
	/// </summary>
	/// <param name="cb">コールバック.</param>
	public void ServerRead(Action cb = null)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.Stage.get
			(
				() =>
				{
					// The cache is cleared only when the reply arrives, so a failed request leaves
					// the old ranks in place.
					Data.Clear();

					var dd = LitJson.JsonMapper.ToObject<Dictionary<string, object[]>>(BaseAPI.MethodData.ToJson());
					
					foreach (var s in dd)
					{
						// Keys are stage IDs as strings; a non-numeric key throws.
						int id = int.Parse(s.Key);
						StageScoreData d = new StageScoreData(id, s.Value);
						Data.Add(d.ID, d);
					}

					if (cb != null) cb();
				}
			);
		});
	}
	#endregion

}
