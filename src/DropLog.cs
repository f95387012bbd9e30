/*
 * Keeps a list of DropItem records for each mission or prove area id, showing which reward and
 * item dropped there and when. Set adds records, including each one ServerRead receives. It
 * ignores tutorial play and areas unknown to OriginData, merges repeated drops and keeps each list
 * newest first. GetDropMissionList finds the areas that drop a given item. LoadVer0001 and
 * SaveVer0001 persist the whole map, and CheckServerDataExist uploads it as GetDropLogJson output
 * when the server holds none.
 */
using LitJson;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

public class DropLog
{
	private Dictionary<String, List<DropItem>> drop_list_;

	public DropLog()
	{
        if (null == drop_list_)
        {
			drop_list_ = new Dictionary<String, List<DropItem>>();
		}
	}

	public DropItem[] this[string area]
	{
		// Throws for an area with no list, so check ContainsKey first. The result is a new array,
		// so callers cannot reorder the stored list.
		get { return drop_list_[area].ToArray(); }
	}

	public bool ContainsKey( string area )
	{
		return drop_list_.ContainsKey(area);
	}

	// ドロップ設定
	public void Set( string area, REWORD reword, string drop, long time = 0)
	{
		if( UserData.Root.IsTutorial )
		{
			return;
		}

		// An area missing from both Missions and Proves also has any stored list removed.
		if( false == OriginData.Missions.List.ContainsKey(area) &&
			false == OriginData.Proves.List.ContainsKey( area ) )
		{
			if (drop_list_.ContainsKey(area))
			{
				drop_list_.Remove(area);
			}
			return;
		}

		// buf is stamped with the current time. The time argument only reaches an existing
		// matching entry through UpdateTime, where 0 again means now.
		DropItem buf = new DropItem(area, reword, drop);
		if ( true == drop_list_.ContainsKey(area) )
		{
			bool bIsFind = false;

			foreach( DropItem val in drop_list_[area] )
			{
				// A match means the same reward type and item; only the first match has its time
				// refreshed, and no duplicate is added.
				if( (val.Reword == buf.Reword) &&
					(val.Drop == buf.Drop) )
				{
					val.UpdateTime(time);
					bIsFind = true;
					break;
				}
			}
			if( false == bIsFind )
			{
				drop_list_[area].Add( buf );
			}

			// The list is rebuilt in descending Time order, so index 0 holds the most recent drop.
			drop_list_[area] = drop_list_[area].OrderByDescending(a => a.Time).ToList();

		}
        else
        {
			var newList = new List<DropItem>();
			newList.Add( buf );
			drop_list_.Add( buf.Area , newList);
		}
	}

	// アイテムを落とすステージを返す
	public List<string> GetDropMissionList( string dropItem )
	{
		List<string>		retList = new List<string>();

		// 指定されたアイテム
		foreach( KeyValuePair<string,List<DropItem>> one in drop_list_ )
		{
			if( one.Value.Exists(
					(DropItem val) =>
					{
						return ( val.Drop == dropItem );
					}
				)
			  )
			{
				retList.Add( one.Key );
			}
		}

		// Each comparison gives 4 to the side with the lower area type, 2 to the lower MapID and 1
		// to the lower mission index, and bi - ai puts the higher total first. Example: a has the
		// lower area type but the higher MapID, so ai=4, bi=2, the result is -2 and a sorts first.
		retList.Sort( (a,b)=>
		{
			int	ai = 0;
			int	bi = 0;

			string sArr_a = Dalrenex.Utility.ToAreaID( a );
			string sArr_b = Dalrenex.Utility.ToAreaID( b );

			AREA_TYPE armsType_a	= OriginData.Areas[ sArr_a ].AreaType;
			AREA_TYPE armsType_b	= OriginData.Areas[ sArr_b ].AreaType;

			int armsNoBuf_a			= Dalrenex.Utility.GetMissionIndex( sArr_a, a);
			int armsNoBuf_b			= Dalrenex.Utility.GetMissionIndex( sArr_b, b );

			if( armsType_a < armsType_b )
			{	ai |= (int)0x04;	}
			if( armsType_b < armsType_a )
			{	bi |= (int)0x04;	}

			if( OriginData.Areas[sArr_a].MapID < OriginData.Areas[sArr_b].MapID )
			{	ai |= (int)0x02;	}
			if( OriginData.Areas[sArr_b].MapID < OriginData.Areas[sArr_a].MapID )
			{	bi |= (int)0x02;	}

			if( armsNoBuf_a < armsNoBuf_b )
			{	ai |= (int)0x01;	}
			if( armsNoBuf_b < armsNoBuf_a )
			{	bi |= (int)0x01;	}

			return bi - ai;
		} );

		return retList;
	}

	public void OnDestroy()
	{
		if( null != drop_list_ )
        {
			foreach( var val in drop_list_.Values )
			{
				val.Clear();
			}
			drop_list_.Clear();
			drop_list_ = null;
		}
	}

	public void LoadVer0001( Garrimex.BinaryReader reader )
	{
		if ( null != drop_list_ )
		{
			int loadDataNum = reader.GetInt();
			for ( int i = 0; i < loadDataNum; i++)
			{
				string areaName = reader.GetString();
				// Add throws if the same area name appears twice in the stream.
				drop_list_.Add(areaName, new List<DropItem>());
				int dropListNum = reader.GetInt();
				for ( int j = 0; j < dropListNum; j++)
				{
					drop_list_[areaName].Add(DropItem.LoadVer0001(reader));
				}

				// The entries are read before the area is checked, so the reader stays aligned;
				// areas no longer in Missions or Proves are then removed.
				if (!OriginData.Missions.List.ContainsKey(areaName) &&
					!OriginData.Proves.List.ContainsKey(areaName) &&
					drop_list_.ContainsKey(areaName))
				{
					drop_list_.Remove(areaName);
				}
			}
		}
	}

	public void SaveVer0001( Garrimex.BinaryBuilder writer )
	{
		if ( null != drop_list_ )
		{
			writer.Add(drop_list_.Count);

			foreach ( KeyValuePair<string,List<DropItem> > pair in drop_list_ )
			{
				writer.Add(pair.Key);
				writer.Add(pair.Value.Count);
				for( int i = 0; i < pair.Value.Count; ++i )
				{
					DropItem.SaveVer0001( pair.Value[i], writer );
				}
			}
		}
	}

	public void ServerRead()
	{
		BaseAPI.AddQueue(
			() =>
			{
				WebAPI.Drop_list.get_drop_list( 
					() =>
					{
						int	dl_num		= BaseAPI.getInt( BaseAPI.DATA.DROP_LIST_COUNT );
						JsonData jData	= BaseAPI.getData( BaseAPI.DATA.DROP_LIST );

						// A JSON boolean in place of the list counts as no data. The loop stops at
						// the smaller of dl_num and the array length.
						if( null != jData && false == jData.IsBoolean )
						{
							for (int i = 0; i < dl_num; ++i )
							{
								if (i >= jData.Count)
								{
									break;
								}
								DateTime dt = Dalrenex.Utility.ToDateTime(BaseAPI.getString(jData[i], BaseAPI.DATA.TIME));
								Set(
									BaseAPI.getString(jData[i], BaseAPI.DATA.AREA),
									(REWORD)BaseAPI.getInt(jData[i], BaseAPI.DATA.REWARD),
									BaseAPI.getString(jData[i], BaseAPI.DATA.DROP),
									dt.Ticks
									);
							}
						}
					},null
				);
			}
		);
	}

	public void CheckServerDataExist( Action cb=null )
	{
		// exist is shared by the two queued jobs. The first job's success callback sets it, and
		// the second uploads the whole log only if it is still false.
		bool exist = false;

		BaseAPI.AddQueue(
			() =>
			{
				WebAPI.Drop_list.check_data_exist(
						() =>
						{
							exist = (BaseAPI.getInt(BaseAPI.DATA.EXIST) == 1);
						},null
				);
			}
		);

		BaseAPI.AddQueue(
			() =>
			{
				if (!exist)
				{
					WebAPI.Drop_list.send_drop_list_first(GetDropLogJson(), () =>
						{
							if (null != cb)
							{
								cb();
							}
						},null
						);
				}
				else if (null != cb)
				{
					cb();
				}
			}
		);
	}

	public string GetDropLogJson()
	{
		StringBuilder sbData = new StringBuilder();
		JsonWriter writer = new JsonWriter(sbData);

		writer.WriteArrayStart();
		foreach( KeyValuePair<string,List<DropItem> > pair in drop_list_ )
		{
			foreach( DropItem drop in pair.Value)
			{
				writer.WriteObjectStart();
				writer.WritePropertyName("area");
				writer.Write(drop.Area);
				writer.WritePropertyName("reward");
				writer.Write((int)drop.Reword);
				writer.WritePropertyName("drop");
                writer.Write(drop.Drop);
                writer.WritePropertyName("time");
                // The stored ticks are turned back into a DateTime and written as "yyyy-MM-dd
                // HH:mm:ss".
                DateTime dt = new DateTime(drop.Time);
                writer.Write(dt.ToString("yyyy-MM-dd HH:mm:ss"));
                writer.WriteObjectEnd();
			}
		}
		writer.WriteArrayEnd();

		return sbData.ToString();
	}
}
