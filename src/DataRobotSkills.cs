/*
 * Loads the robot skill table from the "Param/DataRobotsSkill" binary asset and serves it by ID.
 * Load starts a coroutine that waits for the loader callback, parses records back to back until
 * the reader reaches the end, and only then sets Ready. Delete drops the table so a later Load
 * reads the file again. The indexer, Length, List and both GetKeys overloads all dereference the
 * table, so they need loading to have finished first.
 */
using System.Collections;
using System.Collections.Generic;

public class DataRobotSkills : BaseOrigin {
	public DataRobotSkills() {
		Ready = false; 
	}

	private Dictionary<string, DataRobotSkill> mDataList;
	/// <summary>
	/// Reads one record, and the field order must match the file layout because each record starts
	/// where the previous one stopped.
	/// </summary>
	private DataRobotSkill ReadData(Garrimex.BinaryReader reader) {
		DataRobotSkill param;
		param.ID = reader.GetString();
		param.Name = reader.GetString();
		param.Text = reader.GetString();
		
		param.Factor = reader.GetInt();
		param.Param1 = reader.GetInt();
		param.Param2 = reader.GetInt();
		param.Param3 = reader.GetInt();
		
		return param;
	}

	public DataRobotSkill this[string key] {
		get { return mDataList[key]; }
	}

	public int Length {
		get { return mDataList.Count; }
	}
	public Dictionary<string, DataRobotSkill> List {
		get { return mDataList; }
	}

	public string[] GetKeys() {
		var keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}
	public string[] GetKeys(System.Predicate<DataRobotSkill> match) {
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
		// Returns at once when a table already exists, so call Delete first to force a reload.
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
		string path = "Param/DataRobotsSkill"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);

		mDataList = new Dictionary<string, DataRobotSkill>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			mDataList.Add(data.ID, data);
		}

		bin = null;
		Ready = true;
	}
}
