/*
 * Holds one drop record: area id, reward type, dropped item id and a time in ticks. LoadVer0001
 * and SaveVer0001 share its binary layout.
 */
using System;

public class DropItem
{
	public DropItem( string area, REWORD reword, string drop )
	{
		Area	= area;
		Reword	= reword;
		Drop	= drop;

		UpdateTime();
	}

	public DropItem()
	{
		Area	= string.Empty;
		Reword	= REWORD.NONE;
		Drop	= string.Empty;
		Time	= (long)0;
	}
	
	
	public string Area { get; private set; }
	
	public REWORD Reword { get; private set; }

	public string Drop { get; private set; }

	public long Time { get; private set; }

	public void UpdateTime( long time = (long)0)
	{
		// Zero means now, so the current DateTime ticks are stored; any other value is kept as
		// given.
		if (time == 0)
		{
			Time = DateTime.Now.Ticks;
		}
        else
        {
			Time = time;
        }
	}

	public static DropItem LoadVer0001( Garrimex.BinaryReader reader )
	{
		var value = new DropItem();
		value.Area			= reader.GetString();
        value.Reword		= (REWORD)reader.GetInt();
		value.Drop			= reader.GetString();
		value.Time			= reader.GetLong();

		return value;
	}

	public static void SaveVer0001( DropItem value, Garrimex.BinaryBuilder writer )
	{
		// The field order must match LoadVer0001: area, reward as int, drop, then time.
		writer.Add( value.Area );
		writer.Add( (int)value.Reword );
		writer.Add( value.Drop );
		writer.Add( value.Time );
	}

}
