/*
 * Loads event rows from "Param/DataEVList" into a dictionary keyed by ID and exposes them by key,
 * as the live dictionary, or as key arrays. Load starts the parsing coroutine unless a table
 * already exists, Ready turns true once every record is stored, and Delete releases the table for
 * a later reload.
 */
using System.Collections;
using System.Collections.Generic;

public class DataSystemEvents : BaseOrigin {
	public DataSystemEvents() {
		Ready = false; 
	}
	
	private Dictionary<string, DataSystemEvent> mDataList;
	/// <summary>
	/// Six strings, then Enable and eight start and end integers, then three strings and GradeNum;
	/// the order must match the file exactly.
	/// </summary>
	private DataSystemEvent ReadData(Garrimex.BinaryReader reader) {
		DataSystemEvent param;
		param.ID         = reader.GetString();
		param.Name       = reader.GetString();
		param.AreaTag    = reader.GetString();
		param.BoxGacha    = reader.GetString();
		param.MiniBanner = reader.GetString();
		param.BigBanner  = reader.GetString();
		param.Enable     = reader.GetInt();
		param.StartY     = reader.GetInt();
		param.StartM     = reader.GetInt();
		param.StartD     = reader.GetInt();
		param.StartT     = reader.GetInt();
		param.EndY       = reader.GetInt();
		param.EndM       = reader.GetInt();
		param.EndD       = reader.GetInt();
		param.EndT       = reader.GetInt();
		param.Ticket     = reader.GetString();
		param.Text       = reader.GetString();
		param.Url        = reader.GetString();
		param.GradeNum   = reader.GetInt();
		return param;
	}

	public DataSystemEvent this[string key] {
		get { return mDataList[key];	}
	}
	public int Length {
		get { return mDataList.Count; }
	}
	/// <summary>
	/// Hands out the same dictionary the indexer reads, so changes made through it change the
	/// table; it is null before loading and after Delete.
	/// </summary>
	public Dictionary<string, DataSystemEvent> List {
		get { return mDataList; }
	}
	
	/// <summary>
	/// Copies the keys into a new array, so the caller may modify it freely.
	/// </summary>
	public string[] GetKeys() {
		var keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}
	public string[] GetKeys(System.Predicate<DataSystemEvent> match) {
		var keys = new List<string>();
		foreach(var param in mDataList.Values) {
			if(match(param)) { keys.Add(param.ID); }
		}
		return keys.ToArray();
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
		string path = "Param/DataEVList"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);

		mDataList = new Dictionary<string, DataSystemEvent>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			mDataList.Add(data.ID, data);
		}

		bin = null;
		Ready = true;
	}
}
