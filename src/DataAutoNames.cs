//	Param/DataAutoNames
//	最終更新日 2014/02/18 11:12:44
//	自動生成
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Loads a flat list of name strings from Param/DataAutoNames asynchronously. The coroutine reads
/// strings one after another until the data ends, keeping file order and duplicates, then sets
/// Ready.
/// </summary>
public class DataAutoNames : BaseOrigin
{
	private List<string> mDataList;

	public DataAutoNames() : base()
	{
		Ready = false;
	}
	
	public List<string> List { get { return mDataList; } }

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
		string name = "Param/DataAutoNames";

		byte[] binary = null;
		Loader.Param.CreateAsync(name, (data) => { binary = data; }, true);
		while(binary == null) yield return null;

		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(binary);
		
		mDataList = new List<string>();

		// There is no ID or record header, so every string in the binary becomes one list entry.
		while(reader.Pos < reader.Size)
		{
			string value          = reader.GetString();// 名前
			mDataList.Add(value);
		}

        binary = null;
		Ready = true;
	}
}
