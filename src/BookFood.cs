/*
 * Stores the flag byte plus use and get counts for one food id; load and save share the order
 * Flag, UseTimes, GetTimes.
 */
using UnityEngine;

public class BookFood
{
	public BookFood( string fid )
	{
		FID			= fid;
		Flag		= 0;
		UseTimes	= 0;
		GetTimes	= 0;
	}
	
	public string FID { get; private set; }
	public byte Flag {  get; set; }
	public long UseTimes { get; set; }
	public long GetTimes { get; set; }
	

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookFood value )
	{
		if( null != value )
		{
			value.Flag		= reader.GetByte();
			value.UseTimes	= reader.GetLong();
			value.GetTimes	= reader.GetLong();
		}
		else
		{
			// A null target still consumes one byte and two longs, so the reader stays aligned
			// with the saved layout.
			reader.GetByte();
			reader.GetLong();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookFood value )
	{
		writer.Add( value.Flag );
		writer.Add( value.UseTimes );
		writer.Add( value.GetTimes );
	}

}
