/*
 * Stores the flag byte and use count for one robot id; load and save share the order Flag then
 * UseTimes.
 */
using UnityEngine;

public class BookRobot
{
	public BookRobot( string rid )
	{
		RID			= rid;
		Flag		= 0;
		UseTimes	= 0;
	}
	
	public string RID { get; private set; }
	public byte Flag {  get; set; }
	public long UseTimes { get; set; }
	

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookRobot value )
	{
		if( null != value )
		{
			value.Flag		= reader.GetByte();
			value.UseTimes	= reader.GetLong();
		}
		else
		{
			// The byte and long are read even without a target, so the next record starts at the
			// right place.
			reader.GetByte();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookRobot value )
	{
		writer.Add( value.Flag );
		writer.Add( value.UseTimes );
	}

}
