/*
 * Bitset of install flags, one bit per list item indexed by tno. Bits are packed eight per byte,
 * least significant bit first. These bytes are exactly what inst.unity3d stores.
 */
using UnityEngine;
using Garrimex;


public class InstallData
{
	byte[] bin_;

	public InstallData( AssetBundleList ablist )
	{
		var list = ablist.ItemList;
		bin_ = new byte[( list.Length + 7 ) >> 3];

		for( int i = 0; i < bin_.Length; i++ )
		{
			bin_[i] = 0;
		}

		// Padding bits past the last item are set so Installed can test whole bytes against 0xff;
		// with 10 items, 2 bytes are made and bits 10 to 15 start set.
		for( int i = list.Length; ( i & 7 ) != 0; i++ )
		{
			Set( i );
		}
	}

	/// <summary>
	/// Keeps the given array itself, so Set and Reset change the caller's bytes.
	/// </summary>
	public InstallData( byte[] bin )
	{
		bin_ = bin;
	}

	public byte[] Bytes
	{
		get{ return bin_; }
	}

	public bool Get( int no )
	{
		byte mask = (byte)( 1 << ( no & 7 ) );
		return ( bin_[ no >> 3 ] & mask ) != 0;
	}

	public void Set( int no )
	{
		int pos = no >> 3;
		byte mask = (byte)( 1 << ( no & 7 ) );
		bin_[ pos ] |= mask;
	}

	public void Reset( int no )
	{
		int pos = no >> 3;
		byte mask = (byte)( 1 << ( no & 7 ) );
		// 1 -> 0xfe , 0xfd , 0xfb ...
		// ^mask = 0xfe , 0xfd , 0xfb ...
		bin_[ pos ] &= (byte)~mask;
	}

	public bool Installed
	{
		get
		{
			foreach( var c in bin_ )
			{
				if( c != 0xff ) return false;
			}
			return true;
		}
	}
}
