/*
 * Stores the flag byte and use count for one cooking id; load and save use the same order, Flag
 * then UseTimes.
 */
using UnityEngine;

public class BookCooking
{
	public BookCooking( string cid )
	{
		CID			= cid;
		Flag		= 0;
		UseTimes	= 0;
	}
	
	public string CID { get; private set; }
	public byte Flag {  get; set; }
	public long UseTimes { get; set; }
	
	

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookCooking value )
	{
		if( null != value )
		{
			value.Flag		= reader.GetByte();
			value.UseTimes	= reader.GetLong();
		}
		else
		{
			// The fields are read and discarded when value is null, so the reader stays aligned.
			reader.GetByte();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookCooking value )
	{
		writer.Add( value.Flag );
		writer.Add( value.UseTimes );
	}

}
