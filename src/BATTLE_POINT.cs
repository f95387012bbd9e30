/*
 * Holds the player's battle points in one static instance, together with a recovery countdown. Set
 * stores a point count and a countdown length taken from the difference between two timestamps,
 * then times it against Time.realtimeSinceStartup. Reading Now adds a point once the countdown has
 * run out while below MAX, and restarts the countdown. ServerRead, RecoverOne and RecoverAll queue
 * web calls whose success callbacks pass the response back through Set.
 */
using UnityEngine;

using System;

public class BATTLE_POINT
{
	private int			mNow;
	private float		mSetTime;
	private float		mTotalSeconds;	// 消費した時間
	private int			RECOVER_MINUTES = 60;			// 次回回復までの時間

	public int MAX
	{
		get { return 5; }
	}

	public int Now
	{
		get
		{
			// Only one point is added per read. With 60 recover minutes the new countdown is 3600
			// seconds from now, however long past the old one it already is.
			if( (false == IsMax) &&
				((Time.realtimeSinceStartup - mSetTime) >= mTotalSeconds) )
			{
				Set( mNow + 1, DateTime.Now, DateTime.Now.AddMinutes( RECOVER_MINUTES ), RECOVER_MINUTES );
			}
			return mNow;
		}
	}

	public bool IsMax
	{
		get { return (mNow >= MAX); }
	}

	public float GetRemainSeconds()
	{
		// The result is not clamped, so it goes negative once the countdown has ended and Now has
		// not yet been read.
		return (mTotalSeconds - Time.realtimeSinceStartup + mSetTime);
	}	

    private BATTLE_POINT() 
	{
		Set( 0, DateTime.Now, DateTime.Now.AddMinutes( RECOVER_MINUTES ), 60 );
    }

    private static BATTLE_POINT Instance_ = new BATTLE_POINT();

    public static BATTLE_POINT Instance
    {
		get { return Instance_; }
    }


	public void Set( int bp, DateTime serverNow, DateTime serverEnd, int recoverMinutes = 60 )
	{
		mNow					= Mathf.Max( bp, 0 );
		// The count is kept between 0 and MAX*2: a bp of 12 becomes 10 and -3 becomes 0, so IsMax
		// also holds for counts above 5.
		mNow					= Mathf.Min( mNow, MAX*2 );			// 10まで持てる
		RECOVER_MINUTES			= recoverMinutes;
		mTotalSeconds			= (float)(serverEnd-serverNow).TotalSeconds;

		mSetTime				= Time.realtimeSinceStartup;
	}

	public void ServerRead( Action cb = null )
	{
		BaseAPI.AddQueue(
			() =>
			{
				WebAPI.Battle_point.timeover(
				() =>							// 成功時
                {
					Set( BaseAPI.getInt(BaseAPI.DATA.BATTLE_POINT),
						 Dalrenex.Utility.ToDateTime( BaseAPI.getString( BaseAPI.DATA.SERVER_AT ) ),
						 Dalrenex.Utility.ToDateTime( BaseAPI.getString ( BaseAPI.DATA.RECOVER_AT ) ),
						 BaseAPI.getInt( BaseAPI.DATA.RECOVER_MINUTE )
					);
					
					if( null != cb )
					{
						cb();
					}
				},null );
			}
		);
	}



	public void RecoverOne( bool use_item, Action<bool> cb = null )
	{
		BaseAPI.AddQueue(
			() =>
			{
				WebAPI.Battle_point.recover_one( use_item,
				() =>							// 成功時
				{
					bool bIsSucc = RecoverRecv();
					if( null != cb )
					{
						cb( bIsSucc );
					}
				},null );
			}
		);
	}

	public void RecoverAll( bool use_item, Action<bool> cb = null )
	{
		BaseAPI.AddQueue(
			() =>
			{
				WebAPI.Battle_point.recover_all( use_item,
				() =>							// 成功時
				{
					bool bIsSucc = RecoverRecv();
					if( null != cb )
					{
						cb( bIsSucc );
					}
				},null );
			}
		);
	}

	public bool RecoverRecv()
	{
		// Item, star and battle point data are applied only when the response contains them; the
		// success flag is returned either way.
		bool bIsSusscess = BaseAPI.strToBool( BaseAPI.getString( BaseAPI.DATA.SUCCESS ) );

		// サーバデータ更新
		LitJson.JsonData jItem = BaseAPI.getData( BaseAPI.DATA.ITEM );
		if( null != jItem )
		{
			UserData.Items.SetServerData( BaseAPI.getData( BaseAPI.DATA.ITEM ) ); // 所持数更新
		}
		LitJson.JsonData jStar = BaseAPI.getData( BaseAPI.DATA.STAR );
		if( null != jStar )
		{
			UserData.Root.SetServerData_StarBatch( BaseAPI.getData( BaseAPI.DATA.STAR ) );	// 魔石所持
		}
		LitJson.JsonData jBpArry = BaseAPI.getData( BaseAPI.DATA.BP_ARRAY );
		if( null != jBpArry )
		{
			Set( BaseAPI.getInt( jBpArry, BaseAPI.DATA.BATTLE_POINT ),
									Dalrenex.Utility.ToDateTime( BaseAPI.getString( jBpArry, BaseAPI.DATA.SERVER_AT ) ),
									Dalrenex.Utility.ToDateTime( BaseAPI.getString( jBpArry, BaseAPI.DATA.RECOVER_AT ) ),
									BaseAPI.getInt( jBpArry, BaseAPI.DATA.RECOVER_MINUTE )
								);	// バトルポイント更新
		}

		return bIsSusscess;
	}
}
