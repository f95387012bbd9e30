//	Param/DataArmsSkill
//	最終更新日 2013/12/08 20:06:20
//	自動生成
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds the arm skill table as a dictionary keyed by ID, filled asynchronously from the
/// Param/DataArmsSkill binary. Load starts a coroutine that waits for the loader callback to
/// deliver the bytes. It then decodes fixed-layout records one after another until the reader
/// reaches the end, and only then sets Ready. Until loading finishes the dictionary may be null, so
/// the indexer, Length, List and GetKeys depend on Load having completed. Delete drops the table so
/// a later Load reads it again.
/// </summary>
public class DataArmSkills : BaseOrigin
{
	private Dictionary<string, DataArmSkill> mDataList;
	
	public DataArmSkills() : base()
	{
		Ready = false;
	}
	
	DataArmSkill ReadData(Garrimex.BinaryReader reader)
	{
		DataArmSkill data;
		data.ID             = reader.GetString();       // ID
		data.Name           = reader.GetString();       // 技名
		data.Factor         = reader.GetString();       // 対応ファクター
		data.Effect         = reader.GetString();       // 効果テキスト
		data.Buffer         = (BUFFER)reader.GetInt();  // 対応セット
		return data;
	}
	
	public DataArmSkill this[string key]
	{
		get { return mDataList[key]; }
	}

	public int Length { get { return mDataList.Count; } }

	public Dictionary<string, DataArmSkill> List { get { return mDataList; } }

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
	public string[] GetKeys(System.Predicate<DataArmSkill> match)
	{
		List<string> key_list = new List<string>();
		// Each matching record contributes its ID, which is also its dictionary key, and the order
		// follows the dictionary's value enumeration.
		foreach(DataArmSkill d in mDataList.Values) if(match(d)) key_list.Add(d.ID);

		return key_list.ToArray();
	}

	/// <summary>
	/// 技1もしくは技2からFactorを決定する
	/// 仕様上Factor は技1スロットも技2スロットも共通で NONE が最弱であり２つスキルが被らないはず
	/// </summary>
	/// <param name="_key">技1 もしくは 技2</param>
	/// <param name="_default">技名 が NONE か 空白の場合の 返すデフォルトの値</param>
	/// <returns>Factor</returns>
	public string GetFactor( string _key, string _default = "NONE" )
	{
		// Empty, null and "NONE" all mean no skill is equipped, e.g. GetFactor("") returns "NONE"
		// and GetFactor("NONE", "X") returns "X". Any other key must exist, or the indexer throws.
		if( string.IsNullOrEmpty( _key ) || _key == "NONE" )
		{
			return _default;	// 何もスキルを装備していなかったときは default で定義されている値を返す.default は デフォルトは NONE.
		}
		else
		{
			return this[_key].Factor;
		}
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
		string name = "Param/DataArmsSkill";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataArmSkill>();

		while(reader.Pos < reader.Size)
		{
			DataArmSkill data = this.ReadData(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		Ready = true;
	}
}
