//	Param/DataArmsStarWeapon
//	最終更新日 2013/12/25 19:57:06
//	自動生成
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds star weapon records keyed by management ID, read asynchronously from
/// Param/DataArmsStarWeapon. The coroutine waits for the loader callback, then decodes records in a
/// fixed field order until the reader is exhausted, adding each by ID and setting Ready at the end.
/// Lookups, Length, List and GetKeys need the dictionary to be built first; Delete discards it so
/// that Load can rebuild it.
/// </summary>
public class DataArmsStarWeapons : BaseOrigin
{
	private Dictionary<string, DataArmsStarWeapon> mDataList;
	
	public DataArmsStarWeapons() : base()
	{
		Ready = false;
	}
	
	DataArmsStarWeapon ReadData(Garrimex.BinaryReader reader)
	{
		// Starting from default gives every field a value before the piecemeal assignments below.
		DataArmsStarWeapon data = default(DataArmsStarWeapon);
		data.ID             = reader.GetString();       // 管理ID
		data.Name           = reader.GetString();       // 武器名
		data.StarWeaponType = (STAR_WEAPON_TYPE)reader.GetInt();// 種類
		data.Hit            = reader.GetInt();          // 命中率
		data.Power          = reader.GetInt();          // 攻撃力
		data.AttackType     = (ATTACK_TYPE)reader.GetInt();// 甲乙
		data.Element        = (ELEMENT_TYPE)reader.GetInt();    // 属性
		data.SortId         = reader.GetInt();          // ソートID（ST並びのみ先頭のみ1）
		data.Cinema         = reader.GetString();       // シネマ再生
		data.Skill          = new string[3];            // 九能
		data.SkillOpt       = new int[3];               // 九能_値
		// The three skill slots are stored interleaved in the binary: name 0, value 0, name 1,
		// value 1, name 2, value 2. Both arrays must therefore be filled in the same pass.
		for(int i = 0; i < data.Skill.Length; ++i)
		{
			data.Skill[i]   = reader.GetString();       // 九能
			data.SkillOpt[i]= reader.GetInt();          // 九能_値
		}
		data.Text           = reader.GetString();       // フレーバーテキスト
        data.FactorText = reader.GetString();           // Factorから取得するExcel表のテキスト
		return data;
	}
	
	public DataArmsStarWeapon this[string key]
	{
		get { return mDataList[key]; }
	}

	public int Length { get { return mDataList.Count; } }

	public Dictionary<string, DataArmsStarWeapon> List { get { return mDataList; } }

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
	public string[] GetKeys(System.Predicate<DataArmsStarWeapon> match)
	{
		List<string> key_list = new List<string>();
		foreach(DataArmsStarWeapon d in mDataList.Values) if(match(d)) key_list.Add(d.ID);

		return key_list.ToArray();
	}

	public override bool Ready { get; protected set; }

	/// <summary>
	/// 非同期に読みこみます
	/// </summary>
	public override void Load()
	{
		// A table that already exists makes Load a no-op, so Delete has to run first to force a
		// reload.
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
		string name = "Param/DataArmsStarWeapon";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataArmsStarWeapon>();

		// The loop relies on each record being read in full. Reading one field too few or too many
		// would shift every later record.
		while(reader.Pos < reader.Size)
		{
			DataArmsStarWeapon data = this.ReadData(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		Ready = true;
	}
}
