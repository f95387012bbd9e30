/*
 * Keeps the user's sort settings for each list screen, one SortInfo per fixed key. The static
 * constructor builds the table of keys and their default types, and the instance constructor
 * creates and resets a SortInfo for each key. SaveVer0001 and LoadVer0001 write and read the same
 * layout: a count, then each key followed by its data.
 */
using System.Collections.Generic;
using Garrimex;

public class UserSortInfo {

	private static readonly Dictionary<string,SortInfo.DEFAULT_TYPE> DefaultType;

	private Dictionary<string, SortInfo> sort_list_;

	public UserSortInfo()
	{
		this.sort_list_ = new Dictionary<string, SortInfo>();
		
		foreach(var key in DefaultType.Keys)
		{
			this.sort_list_.Add(key, new SortInfo(DefaultType[key]));
		}
		this.DefaultSetting();
	}

	public SortInfo this[string key]
	{
		get
		{
			// An unknown key throws KeyNotFoundException.
			return this.sort_list_[key];
		}
	}

	public void DefaultSetting(string key = null)
	{
		// Null or empty resets every entry; an unknown key is ignored.
		if (string.IsNullOrEmpty (key))
		{
			foreach(SortInfo i in this.sort_list_.Values)
			{
				i.DefaultSetting();
			}
		}
		else if (this.sort_list_.ContainsKey(key) == true)
		{
			this.sort_list_[key].DefaultSetting();
		}
	}

	public void LoadVer0001(BinaryReader reader)
	{
		int _length = reader.GetInt();
		for (int i = 0; i < _length; i++) 
		{
			string key = reader.GetString();
			if (this.sort_list_.ContainsKey(key) == true)
			{
				this.sort_list_[key].LoadVer0001(reader);
			}
			else
			{
				// An unknown key's data is still read, into a throwaway SortInfo, so the reader
				// moves past it to the next entry. Keys absent from the data keep their defaults.
				var sort_info = new SortInfo(SortInfo.DEFAULT_TYPE.GIRLS);
				sort_info.LoadVer0001(reader);
			}
		}
	}

	public void SaveVer0001(BinaryBuilder writer)
	{
		writer.Add (this.sort_list_.Keys.Count);
		foreach (var key in this.sort_list_.Keys) 
		{
			writer.Add (key);
			this.sort_list_[key].SaveVer0001(writer);
		}
	}

	public void OnDestroy()
	{
		if (this.sort_list_ != null)
		{
			this.sort_list_.Clear();
			// After this the list is null, so the indexer and the other methods throw.
			this.sort_list_ = null;
		}
	}

	static UserSortInfo()
	{
		var temp = new Dictionary<string, SortInfo.DEFAULT_TYPE>();
		temp.Add("GirlsList", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsDismissal", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsPowerUp", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsRankUp", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsEvolution", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsKitchen", SortInfo.DEFAULT_TYPE.GIRLS);
		temp.Add("GirlsSetUp", SortInfo.DEFAULT_TYPE.GIRLS);

		temp.Add("RobotsList", SortInfo.DEFAULT_TYPE.ROBOTS);
		temp.Add("RobotsPowerUp", SortInfo.DEFAULT_TYPE.ROBOTS);
		temp.Add("RobotsRankUp", SortInfo.DEFAULT_TYPE.ROBOTS);
		temp.Add("RobotsRepair", SortInfo.DEFAULT_TYPE.ROBOTS);
		temp.Add("RobotsScrap", SortInfo.DEFAULT_TYPE.ROBOTS);
		temp.Add("RobotsSetUp", SortInfo.DEFAULT_TYPE.ROBOTS);

		temp.Add("ArmsList", SortInfo.DEFAULT_TYPE.ARMS);
		temp.Add("ArmsBuild", SortInfo.DEFAULT_TYPE.ARMS);
		temp.Add("ArmsRankUp", SortInfo.DEFAULT_TYPE.ARMS);
		temp.Add("ArmsScrap", SortInfo.DEFAULT_TYPE.ARMS);
		temp.Add("ArmsSetUp", SortInfo.DEFAULT_TYPE.ARMS);

		temp.Add("Friend", SortInfo.DEFAULT_TYPE.FRIEND);
		temp.Add("FriendAdd", SortInfo.DEFAULT_TYPE.FRIEND);

		DefaultType = temp;
	}
}
