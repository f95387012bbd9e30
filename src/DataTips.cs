/*
 * Loads tip texts from "Param/DataTipsText" into a list kept in file order and returns them by
 * position. Record IDs are read but not used for lookup, so repeated IDs are kept rather than
 * rejected.
 */
using System.Collections;
using System.Collections.Generic;

public class DataTips : BaseOrigin {
	public DataTips() {
		Ready = false; 
	}

	private List<TipsText> mDataList;
	private TipsText ReadData(Garrimex.BinaryReader reader) {
		TipsText param;

		param.ID = reader.GetString();
		param.Text = reader.GetString();
		
		return param;
	}

	/// <summary>
	/// id is a zero-based list index, not the record ID; a value outside 0 to Length-1 throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public string this[int id]
	{
		get { return mDataList[id].Text; }
	}
	public int Length
	{
		get { return mDataList.Count; }
	}
	
	// ==================================================
	// Method
	// ==================================================
	public override bool Ready  { get; protected set; }
	/// <summary>
	/// An existing list, even an empty one, blocks reloading until Delete.
	/// </summary>
	public override void Load() {
		if (mDataList != null) { return; }

		Ready = false;
		Garrimex.Sys.Instance.StartCoroutine(ReadData());
	}
	public override void Delete() {
		if (mDataList != null) {
			mDataList.Clear();
			mDataList = null;
		}
		
		Ready = false;
	}
	
	// ==================================================
	// Load
	// ==================================================
	IEnumerator ReadData() {
		string path = "Param/DataTipsText"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);

		mDataList = new List<TipsText>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			mDataList.Add(data);
		}

		bin = null;
		Ready = true;
	}
}
