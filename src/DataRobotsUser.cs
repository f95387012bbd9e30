/*
 * Holds per-robot stat rows loaded from "Param/DataRobotsUser", each tying a Robot and a Girl
 * string to twelve integer stats. DataRobotsUsers starts a coroutine from Load that waits for the
 * bytes, parses records until the reader is exhausted and stores them by ID. Ready is set only
 * after that. GetParam lets callers pick a stat by its field name at run time.
 */
using System.Collections;
using System.Collections.Generic;

public struct DataRobotsUser {
	public string ID;
	public string Robot;
	public string Girl;
	public int Armor;
	public int Thruster;
	public int Physical;
	public int Energy;
	public int Gravity;
	public int Shoot;
	public int Melee;
	public int Defense;
	public int Search;
	public int Elect;
	public int Dexterity;
	public int Lucky;

	/// <summary>
	/// Matches the exact, case-sensitive field name; any other string, such as "armor" or null,
	/// falls through to 0, so a 0 result does not prove the stat is zero.
	/// </summary>
	public int GetParam(string param) {
		switch(param) {
			case "Armor":     return Armor;
			case "Thruster":  return Thruster;
			case "Physical":  return Physical;
			case "Energy":    return Energy;
			case "Gravity":   return Gravity;
			case "Shoot":     return Shoot;
			case "Melee":     return Melee;
			case "Defense":   return Defense;
			case "Search":    return Search;
			case "Elect":     return Elect;
			case "Dexterity": return Dexterity;
			case "Lucky":     return Lucky;
		}
		return 0;
	}
}

public class DataRobotsUsers : BaseOrigin {
	public DataRobotsUsers() { 
		Ready = false; 
	}

	private Dictionary<string, DataRobotsUser> mDataList;
	/// <summary>
	/// Three strings then twelve ints, read in declaration order; adding or moving a field here
	/// shifts every following value in the record.
	/// </summary>
	private DataRobotsUser ReadData(Garrimex.BinaryReader reader) {
		DataRobotsUser param;
		param.ID = reader.GetString();
		param.Robot = reader.GetString();
		param.Girl = reader.GetString();

		param.Armor = reader.GetInt();
		param.Thruster = reader.GetInt();
		param.Physical = reader.GetInt();
		param.Energy = reader.GetInt();
		param.Gravity = reader.GetInt();
		param.Shoot = reader.GetInt();
		param.Melee = reader.GetInt();
		param.Defense = reader.GetInt();
		param.Search = reader.GetInt();
		param.Elect = reader.GetInt();
		param.Dexterity = reader.GetInt();
		param.Lucky = reader.GetInt();

		return param;
	}

	public DataRobotsUser this[string key] {
		get { return mDataList[key]; }
	}

	public int Length {
		get { return mDataList.Count; }
	}
	public Dictionary<string, DataRobotsUser> List {
		get { return mDataList; }
	}

	public string[] GetKeys() {
		var keys = new string[mDataList.Keys.Count];
		mDataList.Keys.CopyTo(keys, 0);
		return keys;
	}
	public string[] GetKeys(System.Predicate<DataRobotsUser> match) {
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
		string path = "Param/DataRobotsUser"; byte[] bin = null;
		Loader.Param.CreateAsync(path, (byte[] data) => { bin = data;	}, true);
		// The callback fills bin later, so the coroutine yields until it is non-null.
		while (bin == null) { yield return null; }
		
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(bin);

		mDataList = new Dictionary<string, DataRobotsUser>();
		while (reader.Pos < reader.Size) {
			var  data = ReadData(reader);
			// A repeated ID makes Add throw ArgumentException, which ends the coroutine before
			// Ready is set.
			mDataList.Add(data.ID, data);
		}

		bin = null;
		Ready = true;
	}
}
