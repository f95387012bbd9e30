/*
 * Tracks the one active cooking effect: an id plus a countdown whose length comes from two
 * timestamps and is timed with Time.realtimeSinceStartup. An empty ID means nothing is active, and
 * in that case Name, EffectText and GetBarRate return empty or zero. Set(JsonData) and Load both
 * reach the same Set, one from server data and the other from a saved remaining tick count.
 */
using UnityEngine;

using System;

public class COOKING_ACTIVE
{
	public string ID { get; private set; }

	private float mSetTime;
	private float mTotalSeconds;	// 消費した時間

	public COOKING_ACTIVE()
	{
		Set( null, DateTime.Now, DateTime.Now );
	}

	// アクティブ確認
	public bool CheckActive( bool count_down = false )
	{
		// Expiry is applied only when count_down is true; without it, an expired effect still
		// reports as active.
		if( (true == count_down) &&
			(false == string.IsNullOrEmpty( ID )) &&
			((Time.realtimeSinceStartup - mSetTime) >= mTotalSeconds) )
		{
			Set( null, DateTime.Now, DateTime.Now );
		}

		return (false == string.IsNullOrEmpty( ID ));
	}

	// 経過時間
	public int GetRemainSeconds()
	{
		return (int)Mathf.Max( mTotalSeconds - (Time.realtimeSinceStartup - mSetTime),0f );
	}
	
	public long GetRemainTicks()
	{
		return TimeSpan.FromSeconds( GetRemainSeconds() ).Ticks;
	}

	public string Name
	{
		get { return string.IsNullOrEmpty(ID) ? string.Empty : OriginData.Cookings[ID].Name; }
	}

	public string EffectText
	{
		get { return string.IsNullOrEmpty(ID) ? string.Empty : OriginData.Cookings[ID].Text; }
	}

	public float GetBarRate( int remain_sec )
	{
		// Example: 900 seconds left with a Duration of 30 gives 900/60/30 = 0.5.
		return (string.IsNullOrEmpty(ID) ? 0f : ((float)remain_sec/60f/(float)OriginData.Cookings[ID].Duration) );
	}

	public void Set( string cook_id, DateTime server_now, DateTime server_end )
	{
		ID = (cook_id == null) ? string.Empty : cook_id;
		mTotalSeconds		= (float)(server_end-server_now).TotalSeconds;
		mSetTime			= Time.realtimeSinceStartup;
	}

	public void Set( LitJson.JsonData data )
	{
        int n = BaseAPI.getInt(data, BaseAPI.DATA.ENABLE);
        if (n == 1)
        {
			// データからの上書き
			string cookID = BaseAPI.getString(data, BaseAPI.DATA.COOK_ID);
			DateTime cookNow = Dalrenex.Utility.ToDateTime( BaseAPI.getString( data, BaseAPI.DATA.SERVER_AT ) );
            DateTime cookEnd = Dalrenex.Utility.ToDateTime(BaseAPI.getString(data, BaseAPI.DATA.END_AT));

			Set( cookID, cookNow, cookEnd );
        }
        else
        {
			Set( null, DateTime.Now, DateTime.Now );
        }
	}

	public void Load( string cook_id, long ticks )
	{
		DateTime start = DateTime.Now;
		// The saved ticks become a countdown starting now, so time that passed while the data was
		// stored is not subtracted.
		DateTime end = start.Add(new TimeSpan(ticks));

		Set( cook_id, start, end );
	}
}
