//	Param/DataArmsSPAct
//	最終更新日 2014/10/15 15:11:27
//	自動生成
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Maps special action IDs to their text, loaded asynchronously from Param/DataArmsSPAct as a run
/// of ID and text string pairs. Load starts the decoding coroutine, which fills the dictionary and
/// sets Ready only after the last record; Delete clears the table.
/// </summary>
public class DataArmsSPActs : BaseOrigin
{
	Dictionary<string, DataArmsSPAct> mDataList;

	public DataArmsSPActs() : base()
	{
		Ready = false;
	}
	
	DataArmsSPAct ReadData(Garrimex.BinaryReader reader)
	{
		DataArmsSPAct data;
		data.ID             = reader.GetString();       // ID
		data.Text           = reader.GetString();       // SPActText
		return data;
	}
	
	public string this[string id]
	{
		get
		{
			// Before loading completes this returns an empty string without touching the
			// dictionary; once Ready, an unknown id throws.
			if(Ready == true)
			{
				return mDataList[id].Text;
			}
			return string.Empty;
		}
	}

	public int Length { get { return mDataList.Count; } }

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
		string name = "Param/DataArmsSPAct";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new Dictionary<string, DataArmsSPAct>();

		// Each pass consumes one ID-text pair. A repeated ID makes Dictionary.Add throw and stops
		// the load before Ready is set.
		while(reader.Pos < reader.Size)
		{
			DataArmsSPAct data = this.ReadData(reader);
			mDataList.Add(data.ID, data);
		}

        binary = null;
		Ready = true;
	}
}
