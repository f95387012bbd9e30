/*
 * Loads id-to-URL pairs from "Param/DataSysLink" and builds addresses from them. ServerSwitch
 * joins the entry stored under "SERVER" with another entry, so both must exist once loading has
 * finished.
 */
using System.Collections;
using System.Collections.Generic;

public class DataSysUrl : BaseOrigin {
	public DataSysUrl() {
		Ready = false; 
	}

	private Dictionary<string, DataSysLink> mDataList;
	private DataSysLink ReadData(Garrimex.BinaryReader reader) {
		DataSysLink param;
		param.ID = reader.GetString();
		param.Url = reader.GetString();
		return param;
	}
	
	/// <summary>
	/// No Ready check here: before loading finishes the table is null and this throws.
	/// </summary>
	public string this[string id]
	{
		get { return mDataList[id].Url; }
	}
	public int Length
	{
		get { return mDataList.Count; }
	}
	
	/// <summary>
	/// Plain string concatenation with no separator added: if "SERVER" holds "base/" and id holds
	/// "page", the result is "base/page"; either key missing throws KeyNotFoundException.
	/// </summary>
	public string ServerSwitch(string id) {
		return this["SERVER"] + this[id];
	}
	public string ServerSwitch() {
		return this["SERVER"];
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
		string path = "Param/DataSysLink"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);
		
		mDataList = new Dictionary<string, DataSysLink>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			mDataList.Add(data.ID, data);
		}

		bin = null;
		Ready = true;
	}
}
