/*
 * Builds reward entries and the reward master table. RewardItem resolves its icon path and display
 * name from other master tables as soon as it is constructed, and its static helpers pick an icon
 * per reward type for different screens, falling back to the general rule. DataRewards fills its
 * dictionary from a server request: Load creates the dictionary, ServerRead queues the call, and
 * each returned row becomes a DataReward with four RewardItem slots before Ready is set.
 */
using System.Collections.Generic;
using LitJson;
using Garrimex;

public struct RewardItem
{
	public REWORD	Type;
	public string	Reward;
	public int		Num;
	public string	IconPath;
	public string	Name;

	/// <summary>
	/// A struct constructor must assign every field before its own fields are read, so IconPath and
	/// Name are set to empty first and only then filled from Type and Reward. Because icon and name
	/// are looked up here, the tables they come from must already be loaded.
	/// </summary>
	public RewardItem( REWORD type, string reward, int num )
	{
		Type		= type;
		Reward		= reward;
		Num			= num;
		IconPath	= string.Empty;
		Name		= string.Empty;

		IconPath	= GetIconPath( Type, Reward );
		Name		= GetName( Type, Reward );
	}

	/// <summary>
	/// Types without a case, such as REWARD_SPECIAL, get an empty string. The girl, gear, weapon,
	/// star and credit cases ignore the id.
	/// </summary>
	static string GetIconPath( REWORD reward_type, string reward_id )
	{
		switch ( reward_type )
		{
			case REWORD.REWARD_GIRL:
			{
				return OriginData.RewardGirlToIconPath();
			}
			case REWORD.REWARD_GGEAR:
			{
				return OriginData.RewardGGToIconPath();
			}
			case REWORD.REWARD_ITEM:
			{
				return OriginData.ItemToIconPath( reward_id );
			}
			case REWORD.REWARD_MATERIAL:
			{
				return OriginData.MaterialToIconPath( reward_id );
			}
			case REWORD.REWARD_FOOD:
			{
				return OriginData.FoodsToPath( reward_id );
			}
			case REWORD.REWARD_STAR:
			{
				return OriginData.StarBadgeItemIconPath();
			}
			case REWORD.REWARD_WEAPON:
			{
				return OriginData.RewardArmsToIconPath();
			}
			case REWORD.REWARD_CREDIT:
			{
				return OriginData.CreditIconPath();
			}
			case REWORD.REWARD_RESOURCE:
			{
				return OriginData.ResourceIconPath( reward_id );
			}
		}
		return string.Empty;
	}

	public static string GetIconPath_DropStatus( REWORD reward_type, string reward_id )
	{
		switch ( reward_type )
		{
			case REWORD.REWARD_GIRL:
			{
				return OriginData.GirlsToTeamAtlas( reward_id );
			}
			case REWORD.REWARD_GGEAR:
			{
				return OriginData.RobotsToTeamAtlasId( reward_id );
			}
			case REWORD.REWARD_WEAPON:
			{
				return OriginData.ArmsToCardAtlasId( reward_id );
			}
			default:
			{
				return GetIconPath( reward_type, reward_id );
			}
		}
	}

	public static string GetIconPath_VRReward( REWORD reward_type, string reward_id )
	{
		switch ( reward_type )
		{
			case REWORD.REWARD_GIRL:
			{
				return OriginData.GirlsToHexAtlas( reward_id );
			}
			default:
			{
				return GetIconPath( reward_type, reward_id );
			}
		}
	}

	/// <summary>
	/// REWARD_SPECIAL takes the icon of the first item in that reward's own Rewards entry, so the
	/// reward table must be loaded and must hold the id. That stored icon came from GetIconPath,
	/// which has no special case, so nesting stops there.
	/// </summary>
	public static string GetIconPath_CommonListEvent( REWORD reward_type, string reward_id )
	{
		switch ( reward_type )
		{
			case REWORD.REWARD_GIRL:
			{
				return OriginData.GirlsToHexAtlas( reward_id );
			}
			case REWORD.REWARD_GGEAR:
			{
				return OriginData.RobotsToListAtlas( reward_id );
			}
			case REWORD.REWARD_WEAPON:
			{
				return OriginData.ArmsToListAtlas( reward_id );
			}
			case REWORD.REWARD_SPECIAL:
			{
				return OriginData.Rewards[reward_id].RewardItems[0].IconPath;
			}
			default:
			{
				return GetIconPath( reward_type, reward_id );
			}
		}
	}

	/// <summary>
	/// Most cases index another master table by id and throw if the id is absent. Star, credit and
	/// resource names come from system texts; the resource key is built from the id, so id 3 reads
	/// RESOURCE_TYPE_3.
	/// </summary>
	public static string GetName( REWORD reward_type, string reward_id )
	{
		switch ( reward_type )
		{
			case REWORD.REWARD_GIRL:
			{
				return OriginData.Girls[reward_id].Name;
			}
			case REWORD.REWARD_GGEAR:
			{
				return OriginData.Robots[reward_id].Name;
			}
			case REWORD.REWARD_ITEM:
			{
				return OriginData.Items[reward_id].Name;
			}
			case REWORD.REWARD_MATERIAL:
			{
				return OriginData.Materials[reward_id].Name;
			}
			case REWORD.REWARD_FOOD:
			{
				return OriginData.Foods[reward_id].Name;
			}
			case REWORD.REWARD_STAR:
			{
				return OriginData.SysTexts["STAR_BADGE"];
			}
			case REWORD.REWARD_WEAPON:
			{
				return OriginData.Arms[reward_id].Name;
			}
			case REWORD.REWARD_CREDIT:
			{
				return OriginData.SysTexts["CREDIT"];
			}
			case REWORD.REWARD_RESOURCE:
			{
				return OriginData.SysTexts[ "RESOURCE_TYPE_" + reward_id ];
			}
		}
		return string.Empty;
	}
}

public class DataRewards : BaseOrigin
{
	Dictionary<string, DataReward>	mDataList;

	public DataRewards()
	{
		Ready = false;
	}

	/// <summary>
	/// Always makes four slots, from the numbered TYPE, REWARD and NUM columns, each resolved
	/// through the RewardItem constructor.
	/// </summary>
	DataReward SetServerData( JsonData data )
	{
		DataReward		ret = new DataReward();
		ret.ID			= BaseAPI.getString( data, BaseAPI.DATA.ENUM_ID );
		ret.Name		= BaseAPI.getString( data, BaseAPI.DATA.NAME );
		ret.RewardItems = new RewardItem[4];

		var rew1 = new RewardItem
					(
						(REWORD)BaseAPI.getInt( data, BaseAPI.DATA.TYPE1 ),
						BaseAPI.getString( data, BaseAPI.DATA.REWARD1 ),
						BaseAPI.getInt( data, BaseAPI.DATA.NUM1 )
					);
		ret.RewardItems[0] = rew1;

		var rew2 = new RewardItem
					(
						(REWORD)BaseAPI.getInt( data, BaseAPI.DATA.TYPE2 ),
						BaseAPI.getString( data, BaseAPI.DATA.REWARD2 ),
						BaseAPI.getInt( data, BaseAPI.DATA.NUM2 )
					);
		ret.RewardItems[1] = rew2;

		var rew3 = new RewardItem
					(
						(REWORD)BaseAPI.getInt( data, BaseAPI.DATA.TYPE3 ),
						BaseAPI.getString( data, BaseAPI.DATA.REWARD3 ),
						BaseAPI.getInt( data, BaseAPI.DATA.NUM3 )
					);
		ret.RewardItems[2] = rew3;

		var rew4 = new RewardItem
					(
						(REWORD)BaseAPI.getInt( data, BaseAPI.DATA.TYPE4 ),
						BaseAPI.getString( data, BaseAPI.DATA.REWARD4 ),
						BaseAPI.getInt( data, BaseAPI.DATA.NUM4 )
					);
		ret.RewardItems[3] = rew4;

		return ret;
	}

	// 参照
	public DataReward this[ string key ]{ get{ return mDataList[ key ]; } }
	public Dictionary<string, DataReward> List{ get{ return mDataList; } }
	public int Length{ get{ return mDataList.Count; } }

	/// <summary>
	/// 報酬取得
	/// レンダリング後実行
	/// </summary>
	/// <param name="cb">コールバック</param>
	public void ServerRead( System.Action cb )
	{
		// mDataList must already exist; Load creates it before the first call. Clearing first
		// means a repeat call replaces the table rather than adding to it.
		mDataList.Clear();

		BaseAPI.AddQueue( () =>
		{
			WebAPI.Reward.get_reward_master( () =>
			{
				// ステージ別取得
				if ( BaseAPI.Length > 0 )
				{
					for ( int i = 0; i < BaseAPI.Length; ++i )
					{
						string key = BaseAPI.getString( i, BaseAPI.DATA.ENUM_ID );
						// Rows are read by index from the shared BaseAPI result. A repeated
						// ENUM_ID keeps the first row and skips the later ones.
						if ( !mDataList.ContainsKey( key ) )
							mDataList.Add( key, SetServerData( BaseAPI.MethodData[i] ) );
					}
				}
				// Runs once the response is handled, even when no rows came back, so Ready is also
				// set on an empty table.
				cb();
			}, null );
		} );
	}

	public override bool Ready { get; protected set; }

	public override void Load()
	{
		if ( mDataList != null )
			return;

		Ready = false;
		// The dictionary is made before the request goes out, so a second Load while the request
		// is pending returns at the guard.
		mDataList = new Dictionary<string, DataReward>();
		ServerRead( ()=>{
			Ready=true;
		});
	}

	public override void Delete()
	{
		if ( mDataList != null )
		{
			mDataList.Clear();
			mDataList = null;
		}
		Ready = false;
	}
}
