/*
 * Describes one experience boost: its id, type, percent and icon, plus a countdown set from server
 * times and timed with Time.realtimeSinceStartup. Set(DateTime, JsonData) reads the fields from a
 * response and passes them to the private Set, which raises IsUpdate for the GUI. The nested
 * ExpLimitString turns a remaining TimeSpan into text in the largest non-zero unit, and rebuilds
 * the string only when the shown number or unit changes.
 */
using System;

using UnityEngine;

public class ExpUpChild
{
	public ExpUpChild()
	{
		ID					= -1;
		Type				= ITEMBOOST_TYPE.NONE;
		Percent				= 100;			
		IsUpdate			= false;
		Icon				= string.Empty;
		TimeText			= new ExpLimitString();
		mSetTime			= Time.realtimeSinceStartup;
		mTotalSeconds		= 0f;
	}

	public int ID { get; private set; }
	public ITEMBOOST_TYPE Type { get; private set; }
	public int Percent { get; private set; }

	public bool IsUpdate;		// GUI側が更新したら false
	public string Icon;
	public ExpLimitString TimeText;
	

	private float mSetTime;
	private float mTotalSeconds;	// 消費した時間

	public bool CheckActive
	{
		// A zero countdown, including one clamped from a past end time, never counts as active.
		get { return (0f < mTotalSeconds) && ((Time.realtimeSinceStartup - mSetTime) < mTotalSeconds); }
	}

	public int GetRemainSeconds()
	{
		return (int)Mathf.Max( mTotalSeconds - (Time.realtimeSinceStartup - mSetTime),0f );
	}

	private void Set( DateTime server_now, DateTime server_end, string icon, int percent, int id, ITEMBOOST_TYPE type )
	{
		ID					= id;
		Type				= type;
		Percent				= percent;
		IsUpdate			= true;
		Icon				= icon;
		mTotalSeconds		= (float)(server_end-server_now).TotalSeconds;
		mSetTime			= Time.realtimeSinceStartup;

		// An end time earlier than server_now gives a zero countdown instead of a negative one.
		if( mTotalSeconds < 0 )
		{
			mTotalSeconds	= 0;
		}
	}

	public void Set( DateTime server_now, LitJson.JsonData data )
	{
		string				icon			= BaseAPI.getString( data, BaseAPI.DATA.ICON );
		DateTime			end				= Dalrenex.Utility.ToDateTime( BaseAPI.getString( data, BaseAPI.DATA.END_AT ) );
		int					percent			= BaseAPI.getInt( data, BaseAPI.DATA.PERCENT );
		int					id				= BaseAPI.getInt( data, BaseAPI.DATA.ID );
		ITEMBOOST_TYPE		type			= (ITEMBOOST_TYPE)BaseAPI.getInt( data, BaseAPI.DATA.TYPE );

		// dataからの上書き
		Set( server_now, end, icon, percent, id, type );
	}

	public class ExpLimitString
	{

		enum DISP_TYPE
		{
			NONE	= -1,
			DAY,
			HOUR,
			MINUTE,
			SEC
		};
		private DISP_TYPE type;				// どの単位で見せてるのか
		private int mTime;
		private string[] mFormat;
		private string mText;

		public ExpLimitString()
		{
			// The array order must follow DISP_TYPE, because SetText indexes it with (int)type.
			mFormat	= new string[] {
				OriginData.SysTexts["EXPBOOST_LIMIT_TIME_DAY"],		// [0] = "{0}日",
				OriginData.SysTexts["EXPBOOST_LIMIT_TIME_HOUR"],	// [1] = "{0}時間",
				OriginData.SysTexts["EXPBOOST_LIMIT_TIME_MINUTES"],	// [2] = "{0}分",
				OriginData.SysTexts["EXPBOOST_LIMIT_TIME_SEC"]		// [3] = "{0}秒",	
			};
			mTime	= 0;
			mText	= string.Empty;
			type	= DISP_TYPE.NONE;
		}

		private int GetValue( TimeSpan span )
		{
			switch( type )
			{
			// Totals are truncated. A unit is chosen only when every larger part is zero, so 1 day
			// 5 hours gives 1, and 0:45:30 in minutes gives 45.
			case DISP_TYPE.DAY:		return (int)span.TotalDays;
			case DISP_TYPE.HOUR:	return (int)span.TotalHours;
			case DISP_TYPE.MINUTE:	return (int)span.TotalMinutes;
			case DISP_TYPE.SEC:		return (int)span.TotalSeconds;
			}
			return -1;
		}

		public string SetText( TimeSpan span )
		{
			DISP_TYPE old = type;

			// 単位決め
			if( 0 < span.Days )
			{
				type = DISP_TYPE.DAY;
			}
			else
			if( 0 < span.Hours )
			{
				type = DISP_TYPE.HOUR;
			}
			else
			if( 0 < span.Minutes )
			{
				type = DISP_TYPE.MINUTE;
			}
			else
			if( 0 < span.Seconds )
			{
				type = DISP_TYPE.SEC;
			}
			else
			if( DISP_TYPE.NONE == type )
			{
				type = DISP_TYPE.SEC;
			}
			

			// When every part is zero the unit stays as before; if it was still NONE, seconds
			// are used.
			bool bIsChangeDispType	= (old != type);
				
			// The text is rebuilt only when the number or the unit differs from the last call;
			// otherwise the cached mText is returned.
			if( (mTime != GetValue(span)) ||
				(true == bIsChangeDispType) )
			{
				mTime = GetValue(span);
				mText = string.Format( mFormat[(int)type], mTime );
			}
			return mText;
		}
	}
}
