/*
 * Stores the flag byte and use count for one arms id; LoadVer0001 and SaveVer0001 share the field
 * order Flag then UseTimes.
 */
using UnityEngine;

public class BookArms
{
	public BookArms( string aid )
	{
		AID			= aid;
		Flag		= 0;
		UseTimes	= 0;
	}
	
	public string AID { get; private set; }
	public byte Flag {  get; set; }
	public long UseTimes { get; set; }
	

	public static void LoadVer0001( Garrimex.BinaryReader reader, BookArms value )
	{
		if( null != value )
		{
			value.Flag		= reader.GetByte();
			value.UseTimes	= reader.GetLong();
		}
		else
		{
			// With no target object the same byte and long are still read, so the next record
			// starts at the right place.
			reader.GetByte();
			reader.GetLong();
		}
	}

	public static void SaveVer0001( Garrimex.BinaryBuilder writer, BookArms value )
	{
		writer.Add( value.Flag );
		writer.Add( value.UseTimes );
	}

}
