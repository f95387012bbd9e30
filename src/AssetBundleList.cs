/*
 * Parses the asset list. The input is decoded with SecretCode.Revert into outdata, and the hash
 * that call returns becomes Hash. The decoded bytes are then read as a group-size table, an item
 * table and a trailing stream list. Counts and indices are range-checked, so bad input throws
 * FormatException instead of allocating huge arrays or indexing out of range. Null data gives an
 * empty list with Hash 0 and no StreamList.
 */
using UnityEngine;
using Garrimex;



public class AssetBundleList
{
	public AssetBundleList( byte[] data, byte[] outdata )
	{
		if( data != null )
		{
			// data and outdata may be the same array, because Revert reads each source byte before
			// it writes that position.
			this.Hash = SecretCode.Revert( data, outdata );

			var r = new BinaryReader( outdata );

			{
				int len = r.GetInt();
				if( len < 0 || len > outdata.Length / 4 )
					throw new System.FormatException( "asset list group count" );
				this.grpsize_ = new int[ len ];
				for( int i = 0; i < grpsize_.Length; i++ )
				{
					grpsize_[i] = r.GetInt();
					if( grpsize_[i] < 0 )
						throw new System.FormatException( "asset list group size" );
				}
			}

			{
				int len = r.GetInt();
				// Each item needs at least ItemMinBytes plus its name, so a count above
				// outdata.Length / 22 cannot fit in the buffer.
				if( len < 0 || len > outdata.Length / ItemMinBytes )
					throw new System.FormatException( "asset list item count" );
				this.item_ = new Item[ len ];

				for( int i = 0; i < item_.Length; i++ )
				{
					item_[ i ].name = r.GetStringAscii();
					item_[ i ].grp = r.GetShort();
					item_[ i ].no = r.GetInt();
					item_[ i ].pos = (uint)r.GetInt();
					item_[ i ].size = r.GetInt();
					item_[ i ].hash = r.GetLong();
					// tno is the item's position in file order, and InstallData uses it as the
					// item's bit index.
					item_[ i ].tno = i;

					if( item_[ i ].grp < 0 || item_[ i ].grp >= grpsize_.Length
					||  item_[ i ].no < 0 || item_[ i ].no >= grpsize_[ item_[ i ].grp ]
					||  item_[ i ].size < 0 )
						throw new System.FormatException( "asset list item" );
				}

				long total = 0;
				foreach( var s in grpsize_ ) total += s;
				if( total > item_.Length )
					throw new System.FormatException( "asset list group size" );
			}

			this.StreamList = new StreamList( r );
		}
		else
		{
			this.Hash = 0;
			this.grpsize_ = new int[ 0 ];
			this.item_ = new Item[ 0 ];
		}
	}

	public long Hash
	{
		get;
		private set;
	}

	public Item[] ItemList
	{
		get{ return item_; }
	}

	public int[] GrpSizeList
	{
		get{ return grpsize_; }
	}

	public StreamList StreamList
	{
		get;
		private set;
	}

	public struct Item
	{
		public string name;
		public int grp;
		public int no;
		public uint pos;
		public int size;
		public long hash;
		public int tno;
	}

	// short + int * 3 + long
	const int ItemMinBytes = 2 + 4 + 4 + 4 + 8;

	int[] grpsize_;
	Item[] item_;
}
