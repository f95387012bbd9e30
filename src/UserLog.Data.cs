/*
 * Holds the player's collection records for crew, robots, arms, materials, foods and cookings as
 * dictionaries keyed by ID, and derives views from them. It offers flag-filtered lists ordered by
 * master-data IDs, marks arms as makeable when a material is obtained, and ranks crew by damage,
 * MVP count, use count and vote count. Every sort looks up OriginData with the record's ID, so
 * each record's ID must exist there. The dictionaries are built by Init, which the constructor
 * calls.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class UserLog
{
	//User Gets Arms flag
	public const byte FOK = 0x01;
	/// <summary>
	/// FOK, FGET and FCONF are separate bits, so one Flag byte can carry any mix of them.
	/// ArmsGetCheck sets FOK, and the filtered list methods accept a record when any requested bit
	/// is set.
	/// </summary>
	public const byte FGET = 0x02;
	public const byte FCONF = 0x04;


	/// <summary>
	/// Init fills every book before the object is returned, so the list, ranking and load methods
	/// can index the dictionaries right after construction.
	/// </summary>
	public UserLog()
	{
		Init ();
	}

	//本日の戦闘記録
	public PlayLog Play { get; set; }

	//図鑑
	//搭乗員図鑑(人間のみ)
	public Dictionary<string, BookGirl> GirlsBook { get; set; }
	//ロボット図鑑(味方のみ)
	public Dictionary<string, BookRobot> RobotsBook { get; set; }
	//装備図鑑
	public Dictionary<string, BookArms> ArmsBook { get; set; }
	//素材図鑑
	public Dictionary<string, BookMaterial> MaterialsBook { get; set; }
	//料理の素材図鑑
	public Dictionary<string, BookFood> FoodsBook { get; set; }
	//料理図鑑
	public Dictionary<string, BookCooking> CookingsBook { get; set; }

	//素材を手に入れた際に、新規製作可能武器のチェック
	public void ArmsGetCheck(string material)
	{
		//製作可能武器の検索
		string[] key = OriginData.Arms.GetKeys (
			(DataArm a) => { 
				// An arm is marked only when the user can make it and its key material equals the
				// material just obtained.
				return a.UserCanMake && a.KeyMaterial == material; 
			}
		);
		foreach (string k in key) {
			// OR-ing keeps any FGET or FCONF bits already set, so calling again with the same
			// material changes nothing. Each matching key must also be in ArmsBook, because its
			// indexer is used directly.
			ArmsBook [k].Flag |= FOK;
		}
	}

	//搭乗員の獲得記録をリスト形式で返す
	public List<BookGirl> GirlsGetList()
	{
		List<BookGirl> ans = new List<BookGirl>();
		foreach(BookGirl b in GirlsBook.Values){
			ans.Add (b);
		}
		//図鑑ソート
		ans.Sort((BookGirl a, BookGirl b) => {
			int dicA = 0;
			int dicB = 0;
			// This orders the list by ascending DictionaryID. For IDs 3 and 7, dicA is 1 and dicB
			// is 0, so the result -1 puts 3 first. Equal IDs return 0, and List.Sort does not keep
			// their relative order.
			if(OriginData.Girls[a.GID].DictionaryID < OriginData.Girls[b.GID].DictionaryID) { dicA++; }
			if(OriginData.Girls[a.GID].DictionaryID > OriginData.Girls[b.GID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//指定したフラグの記録をリストで返す
	public List<BookGirl> GirlsGetList(byte flag)
	{
		List<BookGirl> ans = new List<BookGirl>();
		foreach(BookGirl b in GirlsBook.Values){
			// A record passes when it shares any bit with flag. With flag FOK|FGET (0x03), a
			// record whose Flag is 0x02 is kept and one with 0x04 is not. A flag of 0 keeps
			// nothing.
			if((b.Flag & flag) != 0){
				ans.Add (b);
			}
		}
		//図鑑ソート
		ans.Sort((BookGirl a, BookGirl b) => {
			int dicA = 0;
			int dicB = 0;
			if(OriginData.Girls[a.GID].DictionaryID < OriginData.Girls[b.GID].DictionaryID) { dicA++; }
			if(OriginData.Girls[a.GID].DictionaryID > OriginData.Girls[b.GID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//ロボットの記録をリスト形式で返す
	public List<BookRobot> RobotsGetList()
	{
		List<BookRobot> ans = new List<BookRobot>();
		foreach(BookRobot b in RobotsBook.Values){
			ans.Add (b);
		}
		//図鑑ソート
		ans.Sort((BookRobot a, BookRobot b) => {
			int dicA = 0;
			int dicB = 0;
			// This uses the same ascending DictionaryID order as the crew lists, looked up in
			// OriginData.Robots by RID.
			if(OriginData.Robots[a.RID].DictionaryID < OriginData.Robots[b.RID].DictionaryID) { dicA++; }
			if(OriginData.Robots[a.RID].DictionaryID > OriginData.Robots[b.RID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//指定したフラグのロボット記録をリスト形式で返す
	public List<BookRobot> RobotsGetList(byte flag)
	{
		List<BookRobot> ans = new List<BookRobot>();
		foreach(BookRobot b in RobotsBook.Values){
			if((b.Flag & flag) != 0){
				ans.Add (b);
			}
		}
		//図鑑ソート
		ans.Sort((BookRobot a, BookRobot b) => {
			int dicA = 0;
			int dicB = 0;
			if(OriginData.Robots[a.RID].DictionaryID < OriginData.Robots[b.RID].DictionaryID) { dicA++; }
			if(OriginData.Robots[a.RID].DictionaryID > OriginData.Robots[b.RID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//武器の記録をリスト形式で返す
	public List<BookArms> ArmsGetList()
	{
		List<BookArms> ans = new List<BookArms>();
		foreach(BookArms b in ArmsBook.Values){
			ans.Add (b);
		}
		//図鑑ソート
		ans.Sort((BookArms a, BookArms b) => {
			int dicA = 0;
			int dicB = 0;
			// This uses the same ascending DictionaryID order, looked up in OriginData.Arms by
			// AID.
			if(OriginData.Arms[a.AID].DictionaryID < OriginData.Arms[b.AID].DictionaryID) { dicA++; }
			if(OriginData.Arms[a.AID].DictionaryID > OriginData.Arms[b.AID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//指定したフラグの武器の記録をリスト形式で返す
	public List<BookArms> ArmsGetList(byte flag)
	{
		List<BookArms> ans = new List<BookArms>();
		foreach(BookArms b in ArmsBook.Values){
			if((b.Flag & flag) != 0){
				ans.Add (b);
			}
		}
		//図鑑ソート
		ans.Sort((BookArms a, BookArms b) => {
			int dicA = 0;
			int dicB = 0;
			if(OriginData.Arms[a.AID].DictionaryID < OriginData.Arms[b.AID].DictionaryID) { dicA++; }
			if(OriginData.Arms[a.AID].DictionaryID > OriginData.Arms[b.AID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//素材情報を指定したフラグのみリストにして返す
	public List<BookMaterial> MaterialsGetList(byte flag)
	{
		List<BookMaterial> ans = new List<BookMaterial>();
		foreach(BookMaterial b in MaterialsBook.Values){
			if((b.Flag & flag) != 0){
				ans.Add (b);
			}
		}
		//図鑑ソート
		ans.Sort((BookMaterial a, BookMaterial b) => {
			int dicA = 0;
			int dicB = 0;
			// Materials are ordered by SortId rather than DictionaryID, still ascending.
			if(OriginData.Materials[a.MID].SortId < OriginData.Materials[b.MID].SortId) { dicA++; }
			if(OriginData.Materials[a.MID].SortId > OriginData.Materials[b.MID].SortId) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//料理の記録をリスト形式で返す
	public List<BookCooking> CookingsGetList()
	{
		List<BookCooking> ans = new List<BookCooking>();
		foreach(BookCooking b in CookingsBook.Values){
			ans.Add (b);
		}
		//図鑑ソート
		ans.Sort((BookCooking a, BookCooking b) => {
			int dicA = 0;
			int dicB = 0;
			// This uses the same ascending DictionaryID order, looked up in OriginData.Cookings by
			// CID.
			if(OriginData.Cookings[a.CID].DictionaryID < OriginData.Cookings[b.CID].DictionaryID) { dicA++; }
			if(OriginData.Cookings[a.CID].DictionaryID > OriginData.Cookings[b.CID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}
	//指定したフラグの料理記録をリスト形式で返す
	public List<BookCooking> CookingsGetList(byte flag)
	{
		List<BookCooking> ans = new List<BookCooking>();
		foreach(BookCooking b in CookingsBook.Values){
			if((b.Flag & flag) != 0){
				ans.Add (b);
			}
		}
		//図鑑ソート
		ans.Sort((BookCooking a, BookCooking b) => {
			int dicA = 0;
			int dicB = 0;
			if(OriginData.Cookings[a.CID].DictionaryID < OriginData.Cookings[b.CID].DictionaryID) { dicA++; }
			if(OriginData.Cookings[a.CID].DictionaryID > OriginData.Cookings[b.CID].DictionaryID) { dicB++; }
			return dicB-dicA;
		});
		return ans;
	}

	//記録の採用する情報類を更新する
	public void GirlsUpdateDamage(string gid, long damage)
	{
		// The stored value is only ever raised, so MaximumDamage holds the highest damage reported
		// so far. gid must be a key in GirlsBook.
		if (GirlsBook [gid].MaximumDamage < damage) {
			GirlsBook [gid].MaximumDamage = damage;
		}
	}

	//MAX最大ダメージの搭乗員を返す
	public BookGirl GirlsMaximumDamage()
	{
		List<BookGirl> book = new List<BookGirl> (GirlsBook.Values);
		book.Sort((BookGirl a, BookGirl b) => {
			int timeFA = 0;
			int timeFB = 0;
			// The damage terms weigh 256 against 1 for SortID, so higher damage always decides the
			// order and SortID only breaks ties, ascending. Example: a has 500 damage and SortID
			// 9, b has 200 and SortID 2. timeFA is 256 and timeFB is 1, so the result -255 puts a
			// first.
			if(OriginData.Girls[a.GID].SortID < OriginData.Girls[b.GID].SortID){ timeFA += 1;}
			if(OriginData.Girls[a.GID].SortID > OriginData.Girls[b.GID].SortID){ timeFB += 1;}
			if(a.MaximumDamage > b.MaximumDamage){ timeFA += 1 << 8;}
			if(a.MaximumDamage < b.MaximumDamage){ timeFB += 1 << 8;}
			return (timeFB-timeFA);
		});
		BookGirl ans = null;
		// The result is null when even the top record has zero damage. The first sorted entry is
		// read, so GirlsBook needs at least one record. A non-null result is a new BookGirl built
		// from the top record.
		if (book [0].MaximumDamage > 0) {
			ans = new BookGirl (book [0]);
		}
		book.Clear ();
		book = null;
		return ans;
	}

	//MAX最高撃墜数(MVP)を調べる
	public BookGirl GirlsMVP()
	{
		List<BookGirl> book = new List<BookGirl> (GirlsBook.Values);
		book.Sort((BookGirl a, BookGirl b) => {
			int timeFA = 0;
			int timeFB = 0;
			if(OriginData.Girls[a.GID].SortID < OriginData.Girls[b.GID].SortID){ timeFA += 1;}
			if(OriginData.Girls[a.GID].SortID > OriginData.Girls[b.GID].SortID){ timeFB += 1;}
			// This uses the same weighting as GirlsMaximumDamage with MvpTimes in place of damage:
			// most MVPs first, ties broken by ascending SortID.
			if(a.MvpTimes > b.MvpTimes){ timeFA += 1 << 8;}
			if(a.MvpTimes < b.MvpTimes){ timeFB += 1 << 8;}
			return (timeFB-timeFA);
		});
		BookGirl ans = null;
		if (book [0].MvpTimes > 0) {
			ans = new BookGirl (book [0]);
		}
		book.Clear ();
		book = null;
		return ans;
	}

	//MAX使用率のランキングを調べる
	public BookGirl[] GirlsUseRank(int num = 6)
	{
		List<BookGirl> book = new List<BookGirl> (GirlsBook.Values);
		book.Sort((BookGirl a, BookGirl b) => {
			int timeFA = 0;
			int timeFB = 0;
			if(OriginData.Girls[a.GID].SortID < OriginData.Girls[b.GID].SortID){ timeFA += 1;}
			if(OriginData.Girls[a.GID].SortID > OriginData.Girls[b.GID].SortID){ timeFB += 1;}
			if(a.UseTimes > b.UseTimes){ timeFA += 1 << 8;}
			if(a.UseTimes < b.UseTimes){ timeFB += 1 << 8;}
			return (timeFB-timeFA);
		});
		// The loop reads book[0] to book[num-1], so GirlsBook needs at least num records. Zero-use
		// records sort after all used ones, and skipping them leaves trailing slots null. Example:
		// uses 9, 5, 2, 0, 0, 0 with num 6 gives three BookGirl entries and three nulls.
		BookGirl[] ans = new BookGirl[num];
		int ansSet = 0;
		for(int i = 0; i < num; i++){
			if (book [i].UseTimes > 0) {
				ans[ansSet] = new BookGirl (book [i]);
				ansSet++;
			}
		}
		book.Clear ();
		book = null;
		return ans;
	}


	//MAX得票率のランキングを調べる
	public BookGirl[] GirlsVoteRank(int num = 6)
	{
		List<BookGirl> book = new List<BookGirl> (GirlsBook.Values);
		book.Sort((BookGirl a, BookGirl b) => {
			int timeFA = 0;
			int timeFB = 0;
			if(OriginData.Girls[a.GID].SortID < OriginData.Girls[b.GID].SortID){ timeFA += 1;}
			if(OriginData.Girls[a.GID].SortID > OriginData.Girls[b.GID].SortID){ timeFB += 1;}
			if(a.VoteTimes > b.VoteTimes){ timeFA += 1 << 8;}
			if(a.VoteTimes < b.VoteTimes){ timeFB += 1 << 8;}
			return (timeFB-timeFA);
		});
		// Vote counts are ranked the same way as GirlsUseRank: zero-vote records are skipped, so
		// unfilled trailing slots stay null.
		BookGirl[] ans = new BookGirl[num];
		int ansSet = 0;
		for(int i = 0; i < num; i++){
			if (book [i].VoteTimes > 0) {
				ans[ansSet] = new BookGirl (book [i]);
				ansSet++;
			}
		}
		book.Clear ();
		book = null;
		return ans;
	}
}
