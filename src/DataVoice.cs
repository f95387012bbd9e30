/*
 * Loads per-girl voice lines and keeps them in a static registry keyed by girl name. Each
 * DataVoiceList asks the loader for "Param/DataV_" plus the name and, when the bytes arrive,
 * parses ID, Text, Voice and FaceId records into Voices keyed by ID. DataVoices must be created
 * with Init before LoadAsync, LoadInsertAsync, List or Load, which use the instance without a null
 * check. Load requests the "SUBCAPTAIN" set and sets Ready once BaseLoader stops being busy.
 */
using System.Collections.Generic;
using System.Collections;

public class DataVoiceList {
	public Dictionary<string, DataVoice> Voices;
	public string Name;

	/// <summary>
	/// Voices stays null until the loader runs the callback, so the indexer throws until then.
	/// </summary>
	public DataVoiceList(string girl) {
		Name = "Param/DataV_" + girl;
		Loader.Param.CreateAsync(Name, (byte[] data) => { ReadData(data); }, true);
	}
	public DataVoiceList(string girl, System.Action _cb) {
		Name = "Param/DataV_" + girl;
		Loader.Param.CreateInsertAsync(Name, (byte[] data) => {
			ReadData(data);
			if(_cb != null) _cb();
		}, true);
	}

	private DataVoice ReadDataVoice(Garrimex.BinaryReader reader) {
		DataVoice param; 
		param.ID = reader.GetString();
		param.Text = reader.GetString();
		param.Voice = reader.GetString();
		// The int is cast to COMMU_FACE without a range check, so an undefined number passes
		// through as is.
		param.FaceId = (COMMU_FACE)reader.GetInt();
		return param;
	}

	public DataVoice this[string trigger] {
		get { return Voices[trigger]; }
	}

	private void ReadData(byte[] data){
		Garrimex.BinaryReader reader = new Garrimex.BinaryReader(data);
		Voices = new Dictionary<string, DataVoice>();
		while (reader.Pos < reader.Size) {
			var param = ReadDataVoice(reader); 
			Voices.Add(param.ID, param);
		}
	}
}

public class DataVoices {
	// Class Variable
	private Dictionary<string, DataVoiceList> mVoiceList;
	private DataVoices() {
		mVoiceList = new Dictionary<string, DataVoiceList>();
	}
	
	private static DataVoices sInst = null;
	public static void Init() {
		if(sInst == null)
			sInst = new DataVoices();
	}
	public static void OnDestroy() {
		if(sInst != null) {
			sInst.Delete();
			sInst = null;
		}
	}

	public static Dictionary<string, DataVoiceList> List { get { return sInst.mVoiceList; } }
	public static Loader.Param FindData(string girl) { return Loader.Param.FindData("Param/DataV_" + girl); }

	public static void LoadAsync(string girl) {
		sInst.VoicesLoad(girl);
	}
	public static void LoadInsertAsync(string girl, System.Action _cb){
		sInst.VoicesInsertLoad(girl, _cb);
	}

	public static void Clear(string girl) {
		if(sInst != null) {
			if(sInst.mVoiceList.ContainsKey(girl))
				sInst.mVoiceList.Remove(girl);
		}
	}
	/// <summary>
	/// With alldelete false, every entry except "SUBCAPTAIN" is removed; keys are gathered first
	/// because removing from a dictionary while enumerating its Keys throws.
	/// </summary>
	public static void ClearAll(bool alldelete = false) {
		if(sInst != null) {
			if(alldelete) {
				sInst.mVoiceList.Clear();
			}
			else
			{
				var removelist = new List<string>();
				foreach(var key in sInst.mVoiceList.Keys) {
					if(key != "SUBCAPTAIN") {
						removelist.Add(key);
					}
				}
				foreach(var key in removelist) { sInst.mVoiceList.Remove(key); }
				removelist.Clear(); removelist = null;
			}
		}
	}

	public static void Load() {
		Ready = false;
		Garrimex.Sys.Instance.StartCoroutine(sInst.SystemVoiceLoad());
	}
	
	public static bool Ready { get; protected set; }
	IEnumerator SystemVoiceLoad() {
		BaseLoader.EnableGauge = false;
		LoadAsync("SUBCAPTAIN");
		while(BaseLoader.IsBusy) { yield return null; }
		Ready = true;
	} 
	
	private void Delete() {
		if (mVoiceList != null) {
			mVoiceList.Clear(); mVoiceList = null;
		}
	}
	private void VoicesLoad(string girl) {
		if(!mVoiceList.ContainsKey(girl)) {
			DataVoiceList data = new DataVoiceList(girl);
			mVoiceList.Add(girl, data);
		}
	}
	/// <summary>
	/// If the name is already registered, nothing is loaded and _cb is never called.
	/// </summary>
	private void VoicesInsertLoad(string girl, System.Action _cb) {
		if(!mVoiceList.ContainsKey(girl)) {
			DataVoiceList data = new DataVoiceList(girl, _cb);
			mVoiceList.Add(girl, data);
		}
	}
}
