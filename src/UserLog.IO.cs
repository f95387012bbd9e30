/*
 * Builds, clears, loads and saves the books used by the list and ranking methods. Init creates one
 * record per selected master-data key. SaveVer0001 writes the play log, then six sections, each a
 * count followed by ID and record pairs. LoadVer0001 reads the sections back in the same order and
 * matches each record by key onto the already initialized books.
 */
using UnityEngine;

public partial class UserLog
{
	//初期化
	private void Init()
	{
		Play = new PlayLog ();
		GirlsBook = new System.Collections.Generic.Dictionary<string, BookGirl> ();
		// Only crew whose Force is ALLY get records, so GirlsBook keys are a subset of the
		// OriginData.Girls keys.
		string[] key = OriginData.Girls.GetKeys (
			               (DataGirl a) => { 
				               return a.Force == FORCE.ALLY;
			               }
		               );
		foreach(string k in key){
			GirlsBook.Add (k, new BookGirl (k));
		}
		RobotsBook = new System.Collections.Generic.Dictionary<string, BookRobot>();
		string[] key1 = OriginData.Robots.GetKeys (
							(DataRobot a) => { 
								return a.Force == FORCE.ALLY; //フォースが味方のロボットのみ
							}
		                );
		foreach(string k in key1){
			RobotsBook.Add (k, new BookRobot (k));
		}
		ArmsBook = new System.Collections.Generic.Dictionary<string, BookArms>();
		string[] key2 = OriginData.Arms.GetKeys (
							(DataArm a) => { 
								// Arms without the Dictionary flag get no record, so ArmsGetCheck
								// and the arm lists only see flagged arms.
								return a.Dictionary; //図鑑に記録すべき装備のみ
							}
		                );
		foreach(string k in key2){
			ArmsBook.Add (k, new BookArms (k));
		}
		MaterialsBook = new System.Collections.Generic.Dictionary<string, BookMaterial>();
		// Materials, foods and cookings take every master-data key, with no filter.
		string[] key3 = OriginData.Materials.GetKeys ();
		foreach(string k in key3){
			MaterialsBook.Add (k, new BookMaterial (k));
		}
		FoodsBook = new System.Collections.Generic.Dictionary<string, BookFood>();
		string[] key4 = OriginData.Foods.GetKeys ();
		foreach(string k in key4){
			FoodsBook.Add (k, new BookFood (k));
		}
		CookingsBook = new System.Collections.Generic.Dictionary<string, BookCooking>();
		string[] key5 = OriginData.Cookings.GetKeys ();
		foreach(string k in key5){
			CookingsBook.Add (k, new BookCooking (k));
		}
	}
	//破棄
	public void OnDestroy()
	{
		// Each member is checked for null, so a second OnDestroy call does nothing. Afterward the
		// books are null, and the list, ranking, load and save methods cannot be used.
		if (Play != null) {
			Play.OnDestroy ();
			Play = null;
		}
		if (GirlsBook != null) {
			GirlsBook.Clear ();
			GirlsBook = null;
		}
		if (RobotsBook != null) {
			RobotsBook.Clear ();
			RobotsBook = null;
		}
		if (ArmsBook != null) {
			ArmsBook.Clear ();
			ArmsBook = null;
		}
		if (MaterialsBook != null) {
			MaterialsBook.Clear ();
			MaterialsBook = null;
		}
		if (FoodsBook != null) {
			FoodsBook.Clear ();
			FoodsBook = null;
		}
		if (CookingsBook != null) {
			CookingsBook.Clear ();
			CookingsBook = null;
		}
	}
	//ロード
	public void LoadVer0001(Garrimex.BinaryReader reader)
	{
		//戦闘の記録
		Play.LoadVer0001 (reader);
		//搭乗員図鑑
		int num = reader.GetInt ();
		string key;
		// Each section is read as a count followed by that many key and record pairs, in the order
		// SaveVer0001 writes them.
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			// A saved key with no book entry is still passed to LoadVer0001, with null. The next
			// iteration reads a key right after, so the record's data must be consumed either way.
			// Book entries absent from the save keep the values Init gave them.
			if (GirlsBook.ContainsKey (key)) {
				BookGirl.LoadVer0001 (reader, GirlsBook [key]);
			} else {
				BookGirl.LoadVer0001 (reader, null);
			}
		}
		//ロボット図鑑
		num = reader.GetInt ();
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			if (RobotsBook.ContainsKey (key)) {
				BookRobot.LoadVer0001 (reader, RobotsBook [key]);
			} else {
				BookRobot.LoadVer0001 (reader, null);
			}
		}
		//装備図鑑
		num = reader.GetInt ();
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			if (ArmsBook.ContainsKey (key)) {
				BookArms.LoadVer0001 (reader, ArmsBook [key]);
			} else {
				BookArms.LoadVer0001 (reader, null);
			}
		}
		//素材図鑑
		num = reader.GetInt ();
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			if (MaterialsBook.ContainsKey (key)) {
				BookMaterial.LoadVer0001 (reader, MaterialsBook [key]);
			} else {
				BookMaterial.LoadVer0001 (reader, null);
			}
		}
		//料理の素材図鑑
		num = reader.GetInt ();
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			if (FoodsBook.ContainsKey (key)) {
				BookFood.LoadVer0001 (reader, FoodsBook [key]);
			} else {
				BookFood.LoadVer0001 (reader, null);
			}
		}
		//料理図鑑
		num = reader.GetInt ();
		for(int i = 0; i < num; i++) {
			key = reader.GetString ();
			if (CookingsBook.ContainsKey (key)) {
				BookCooking.LoadVer0001 (reader, CookingsBook [key]);
			} else {
				BookCooking.LoadVer0001 (reader, null);
			}
		}
	}
	//セーブ
	public void SaveVer0001(Garrimex.BinaryBuilder writer)
	{
		//戦闘の記録
		Play.SaveVer0001 (writer);
		//搭乗員図鑑
		writer.Add (GirlsBook.Count);
		// Dictionary enumeration order does not matter, because loading finds each record by its
		// written ID. The order of the sections must stay the same as in LoadVer0001.
		foreach (BookGirl sp in GirlsBook.Values) {
			writer.Add (sp.GID);
			BookGirl.SaveVer0001 (writer, sp);
		}
		//ロボット図鑑
		writer.Add (RobotsBook.Count);
		foreach (BookRobot sp in RobotsBook.Values) {
			writer.Add (sp.RID);
			BookRobot.SaveVer0001 (writer, sp);
		}
		//装備図鑑
		writer.Add (ArmsBook.Count);
		foreach (BookArms sp in ArmsBook.Values) {
			writer.Add (sp.AID);
			BookArms.SaveVer0001 (writer, sp);
		}
		//素材図鑑
		writer.Add (MaterialsBook.Count);
		foreach (BookMaterial sp in MaterialsBook.Values) {
			writer.Add (sp.MID);
			BookMaterial.SaveVer0001 (writer, sp);
		}
		//料理の素材図鑑
		writer.Add (FoodsBook.Count);
		foreach (BookFood sp in FoodsBook.Values) {
			writer.Add (sp.FID);
			BookFood.SaveVer0001 (writer, sp);
		}
		//料理図鑑
		writer.Add (CookingsBook.Count);
		foreach (BookCooking sp in CookingsBook.Values) {
			writer.Add (sp.CID);
			BookCooking.SaveVer0001 (writer, sp);
		}
	}
}
