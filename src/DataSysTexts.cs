/*
 * Loads id-to-text pairs from "Param/DataSysText" and looks texts up by id. The indexer returns an
 * empty string while Ready is false, so callers can ask for text before the coroutine has
 * finished; after that an unknown id throws KeyNotFoundException.
 */
using System.Collections;
using System.Collections.Generic;

public class DataSysTexts : BaseOrigin {
	public DataSysTexts() {
		Ready = false; 
	}

	private Dictionary<string, DataSysText> mDataList;
	private DataSysText ReadData(Garrimex.BinaryReader reader) {
		DataSysText param;
		param.ID = reader.GetString();
		param.Text = reader.GetString();
		
		return param;
	}

	public string this[string id]
	{
		get
		{
			if(!Ready) return string.Empty;
			return mDataList[id].Text;
		}
	}
	/// <summary>
	/// Unlike the indexer, Length has no Ready check and throws while the table is null.
	/// </summary>
	public int Length
	{
		get { return mDataList.Count; }
	}
	
	// ==================================================
	// Method
	// ==================================================
	public override bool Ready  { get; protected set; }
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
		string path = "Param/DataSysText"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);
		
		mDataList = new Dictionary<string, DataSysText>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			mDataList.Add(data.ID, data);
		}

		// Ready goes true only after every record is in the dictionary, which is what the
		// indexer's guard relies on.
		bin = null;
		Ready = true;
	}
}
