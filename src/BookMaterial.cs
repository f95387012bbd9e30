/*
 * Stores the flag byte plus use and get counts for one material id; load and save share the order
 * Flag, UseTimes, GetTimes.
 */
using UnityEngine;

public class BookMaterial
{
	public BookMaterial( string mid )
	{
		MID			= mid;
		Flag		= 0;
		UseTimes	= 0;
		GetTimes	= 0;
	}
	
	public string MID { get; private set; }
	public byte Flag {  get; set; }
	public long UseTimes { get; set; }
	public long GetTimes { get; set; }
	

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookMaterial value )
	{
		if( null != value )
		{
			value.Flag		= reader.GetByte();
			value.UseTimes	= reader.GetLong();
			value.GetTimes	= reader.GetLong();
		}
		else
		{
			// Without a target the byte and both longs are still read and dropped, so the reader
			// stays aligned.
			reader.GetByte();
			reader.GetLong();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookMaterial value )
	{
		writer.Add( value.Flag );
		writer.Add( value.UseTimes );
		writer.Add( value.GetTimes );
	}

}
