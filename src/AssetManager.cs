/*
 * Holds the static per-group asset table and serves asset bytes from the local data.unity3d file
 * or, when an item is not yet installed, from the server. Init must run first: it builds item_ and
 * name2no_ from an AssetBundleList and keeps the InstallData bitset that Reader, Install and
 * FullInstall all read and update. Reader decodes and hash-checks the bytes it fetches. It hands
 * downloaded bytes to Install, which writes them into data.unity3d and saves the matching bit to
 * inst.unity3d. FullInstall drives Reader over every missing item to download all of them.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Collections.Generic;
using Garrimex;

public class AssetManager
{
	/// <summary>
	/// Indexed as [grp][no]; Init sizes each group from the list's group sizes.
	/// </summary>
	static Item[][] item_;
	/// <summary>
	/// For each group, maps an item's name without its extension to its item number; Init fills it
	/// alongside item_.
	/// </summary>
	static Dictionary<string, int>[] name2no_;
	static Reader data_;
	static InstallData inst_data_;

	public static byte[] Read( int grp, Id id )
	{
		return data_.Read( grp, id );
	}

	public static void ReadAsync( int grp, Id id )
	{
		data_.ReadAsync( grp, id );
	}

	public static byte[] CheckAsync()
	{
		return data_.CheckAsync();
	}

	public static Item[] GetItemList( int grp)
	{
		return item_[ grp ];
	}

	public static int GetItemCount( int grp )
	{
		return item_[ grp ].Length;
	}

	public static byte[] Read( int grp, string name )
	{
		// The Dictionary indexer throws KeyNotFoundException when the name is not in the group.
		return data_.Read( grp, (Id)name2no_[ grp ][ name ] );
	}

	public static void ReadAsync( int grp, string name )
	{
		data_.ReadAsync( grp, (Id)name2no_[ grp ][ name ] );
	}

	public static Id NameToId( int grp, string name )
	{
		return (Id)name2no_[ grp ][ name ];
	}

	public static string IdToName( int grp, Id id )
	{
		return item_[ grp ][ (int)id ].name;
	}

	public static string ServerPath
	{
		get;
		private set;
	}

	public static string DataPath
	{
		get;
		private set;
	}

	public static bool CheckInstalled( int grp, Id id )
	{
		// Install state is keyed by the list-wide tno, not by the per-group number.
		return inst_data_.Get( item_[ grp ][ (int)id ].tno );
	}

	public static bool Installed
	{
		// True only when every bit of the install bitset is set and, if a stream list exists, all
		// of its streams report installed.
		get
		{
			// アセットバンドル
			if( inst_data_.Installed == false ) return false;

			// ストリーム
			return StreamList == null || StreamList.Installed;
		}
	}

	public static StreamList StreamList
	{
		get;
		private set;
	}

	/// <summary>
	/// Paths are stored before Install.Init and new Reader run, because both build their file paths
	/// from DataPath.
	/// </summary>
	public static void Init( AssetBundleList ablist, InstallData inst, string data_path, string server_path  )
	{
		inst_data_ = inst;
		DataPath = data_path;
		ServerPath = server_path;;
		StreamList = ablist.StreamList;

		if( StreamList != null )
		{
			// インストールチェック
			StreamList.CheckInstall();
		}

		AssetManager.Install.Init();

		// アセットバンドル
		data_ = new Reader();
		item_ = new Item[ ablist.GrpSizeList.Length ][];
		name2no_ = new Dictionary<string, int>[ ablist.GrpSizeList.Length ];
		for( int i = 0; i < item_.Length; i ++ )
		{
			// Slots the list never fills stay default Items with a null name.
			item_[ i ] = new Item[ ablist.GrpSizeList[ i ] ];
			name2no_[ i ] = new Dictionary<string, int>();
		}
		foreach( var item in ablist.ItemList )
		{
			item_[ item.grp ][ item.no ] = new Item( item.pos, item.size, item.hash, item.tno );
			string str = item.name;
			// Only the text after the last dot is dropped: "a.b.c" is keyed as "a.b", and a name
			// with no dot is kept as it is.
			int pos = str.LastIndexOf( '.' );
			if( pos >= 0 ) str = str.Remove( pos );
			item_[ item.grp ][ item.no ].name = str;

			// Dictionary.Add throws if two items of one group share the same stripped name.
			name2no_[ item.grp ].Add( str, item.no );
		}
	}

	/// <summary>
	/// Drops the lookup tables and the bitset, closes the data reader and releases Install's task
	/// and writers; Init must run again before any reading.
	/// </summary>
	public static void OnDestroy()
	{
		if( name2no_ != null )
		{
			for( int i = 0; i < name2no_.Length; i++ )
			{
				name2no_[ i ].Clear();
				name2no_[ i ] = null;
			}
			name2no_ = null;
		}

		if( data_ != null )
		{
			data_.OnDestroy();
			data_ = null;
		}

		Install.OnDestroy();
		inst_data_ = null;
	}

	/// <summary>
	/// Runtime form of a list entry: where the encoded bundle sits in data.unity3d and how long it
	/// is, the hash its decoded bytes must give, and its bit index tno.
	/// </summary>
	public struct Item
	{
		public uint pos;
		public int size;
		public long hash;
		public int tno;
		public string name;

		public Item( uint ipos, int isize, long ihash, int itno )
		{
			pos = ipos;
			size = isize;
			hash = ihash;
			tno = itno;
			name = null;
		}
	}

	/// <summary>
	/// リーダー
	/// </summary>
	public class Reader
	{
		/// <summary>
		/// Opens data.unity3d under DataPath once; every read seeks into this one file.
		/// </summary>
		public Reader()
		{
			string path = DataPath + "data.unity3d";
			reader_ = new File.Reader( path );
		}

		public void OnDestroy()
		{
			if( reader_ != null )
			{
				reader_.Close();
				reader_ = null;
			}
		}

		// 同期
		public byte[] Read( int grp, Id id )
		{
			// Synchronous path: returns decoded bytes only when the item's bit is set, and
			// otherwise returns null without starting a download.
			var item = item_[ grp ][ (int)id ];

			// インストール済みならローカルから読み込み
			if( inst_data_.Get( item.tno ) == true )
			{
				byte[] bin = new byte[item.size];
				reader_.Seek( item.pos );
				reader_.Read( bin, item.size );
				// Decodes in place; the copy on disk stays encoded.
				SecretCode.Revert( bin, bin );
				return bin;
			}

			return null;
		}

		// 非同期
		public void ReadAsync( int grp, Id id )
		{
			// Records a single pending request and nothing more; the work happens as CheckAsync is
			// polled. ref_ counts open requests, so Install keeps its files open while reads are
			// pending.
			grp_ = grp;
			no_ = (int)id;
			ref_++;
			state_ = State.START;
		}

		/// <summary>
		/// Must be polled until it returns non-null. Each call advances the state machine as far as
		/// it can without blocking. It returns null whenever it has to wait for disk, the network,
		/// the decode thread, Install or an error retry.
		/// </summary>
		public byte[] CheckAsync()
		{
			while( true )
			{
				switch( state_ )
				{
				case State.NONE:
					return null;

				case State.START:
					var item = item_[ grp_ ][ no_ ];
					if( inst_data_.Get( item.tno ) == true )
					{
						bin_ = new byte[ item.size ];
						reader_.Seek( item.pos );
						reader_.ReadAsync( bin_, item.size );

						state_ = State.READ;
					}
					else
					{
						// If Install is still writing this very item, the request stays in START.
						// Once the write ends, the item's bit is set and the next poll takes the
						// local-read branch. In every other case the bundle is requested from
						// ServerPath plus its name and ".unity3d".
						if( ( Install.Active == true )
						&&  ( Install.Grp  == grp_ )
						&&  ( Install.No   == no_ ) )
						{
							// インストール中
							return null;
						}

						// サーバーからDL
						www_ = new ServerReader( ServerPath + item.name + ".unity3d" );

						state_ = State.INST;
					}

					// Both branches record the expected hash. inst_ becomes true only after a
					// download, which later routes the bytes to Install.
					hash_ = item.hash;
					inst_ = false;
					break;

				case State.READ:
					if( reader_.Reading ) return null;
					state_ = State.THREAD_START;
					break;

				case State.INST:
					// A network error parks the reader in ERROR until ServerError.Retry clears the
					// flag; START then tries again from scratch.
					if( www_.Error != null )
					{
						ServerError.Set( www_.Error );
						www_.Close();
						state_ = State.ERROR;
					}
					else if( www_.Done )
					{
						bin_ = www_.Bytes;
						www_.Close();
						www_ = null;

						// A byte count that differs from the list's size is reported as a server
						// error and retried the same way.
						if( item_[ grp_ ][ no_ ].size != bin_.Length )
						{
							ServerError.Set( "size error " + item_[ grp_ ][ no_ ].name + "\n server(" + bin_.Length  + ")  list(" + item_[ grp_ ][ no_ ].size + ")" );
							state_ = State.ERROR;
						}
						else
						{
							inst_ = true;
							state_ = State.THREAD_START;
						}
					}
					else
						return null;

					break;

				// Install writes one item at a time, so this step waits until it is idle. bin_,
				// still encoded, goes to disk, and the caller receives the decoded out_.
				case State.INST_WRITE:
					if( Install.Active == true ) return null;
					Install.Write( grp_, no_, bin_ );
					state_ = State.NONE;
					ref_--;
					return out_;

				case State.THREAD_START:
					// Decoding runs on a worker thread into a separate buffer, so bin_ keeps the
					// encoded bytes that Install writes to disk.
					out_ = new byte[ bin_.Length ];
					thread_ = new Thread( () =>
					{
						long hash = SecretCode.Revert( bin_, out_ );
						if( hash != hash_ )
						{
							// A null out_ tells THREAD_WAIT that the hash did not match.
							out_ = null;
						}
					});
					thread_.Start();
					state_ = State.THREAD_WAIT;
					break;

				case State.THREAD_WAIT:
					if( thread_.IsAlive == false )
					{
						thread_ = null;
						// On a bad hash the item's bit is cleared. After the retry, START
						// therefore downloads the item instead of reading the same bytes from disk
						// again. For a download the bit was already clear.
						if( out_ == null )
						{
							// 中途で終わっているのでインストールフラグを解除
							AssetManager.inst_data_.Reset( item_[ grp_ ][ no_ ].tno );
							ServerError.Set( "hash error (" + item_[ grp_ ][ no_ ].name + ")" );
							state_ = State.ERROR;
						}
						else if( inst_ == true )
						{
							// Downloaded bytes are written to disk before they are returned.
							state_ = State.INST_WRITE;
						}
						else
						{
							state_ = State.NONE;
							ref_--;
							return out_;
						}
					}
					else
						return null;
					break;

				case State.ERROR:
					if( ServerError.Active == false )
					{
						state_ = State.START;
					}
					else
						return null;
					break;
				}
			}
		}

		enum State
		{
			NONE = 0,

			START,
			READ,
			INST,
			INST_WRITE,
			THREAD_START,
			THREAD_WAIT,
			ERROR,
		}

		File.Reader reader_;
		File.Writer writer_;
		System.Threading.Thread thread_;
		byte[] bin_;
		byte[] out_;
		long hash_;
		bool inst_;
		ServerReader www_;
		int grp_;
		int no_;
		State state_;
		
		/// <summary>
		/// Counts open async requests plus any holds taken through Reading; Install closes its
		/// files only while this is zero.
		/// </summary>
		static int ref_ = 0;
		/// <summary>
		/// FullInstall sets this to true for its whole run, so the install files stay open between
		/// items; each true must be matched by a false.
		/// </summary>
		public static bool Reading
		{
			get{ return ref_ > 0; }
			set{ if( value == true ) ref_++; else ref_--; }
		}
	}

	// インストール
	class Install
	{
		/// <summary>
		/// Static writer for downloaded items. Write starts one data write, and Update, run by the
		/// task registered in Init, finishes it by saving the item's bit to inst.unity3d.
		/// </summary>
		static string path_inst_;
		static string path_data_;
		static File.Writer writer_data_;
		static File.Writer writer_inst_;
		static int grp_;
		static int no_;
		static byte[] bin_;
		/// <summary>
		/// Seconds left in the idle window before the writers are closed.
		/// </summary>
		static float time_;

		// インストール中？
		public static bool Active = false;

		static Garrimex.Task task_;
		static bool open_ = false;

		/// <summary>
		/// One-byte buffer for rewriting only the bitset byte that holds the new item's bit.
		/// </summary>
		static byte[] inst_bytes_ = new byte[1];
		
		public static void Init()
		{
			task_ = new Garrimex.Task( Update, Priority.SYSTEM_LOADER );

			path_inst_ = AssetManager.DataPath + "inst.unity3d";
			path_data_ = AssetManager.DataPath + "data.unity3d";
		}
		
		public static void OnDestroy()
		{
			if( task_ != null )
			{
				task_.Clear();
				task_ = null;
			}
			
			if( open_ == true )
			{
				writer_inst_.Close();
				writer_inst_ = null;
				writer_data_.Close();
				writer_data_ = null;
				open_ = false;
			}
		}

		public static int Grp{ get{ return grp_; } }
		public static int No{ get{ return no_; } }

		// 書き込み開始
		public static void Write( int grp, int no, byte[] bin )
		{
			// Reader calls this only while Active is false, because the class tracks one item at a
			// time. The writers are opened on first use and reused for later writes.
			Active = true;
			grp_ = grp;
			no_ = no;
			bin_ = bin;

			if( open_ == false )
			{
				writer_data_ = new File.Writer( path_data_, false );
				writer_inst_ = new File.Writer( path_inst_, false );
				open_ = true;
			}

			// The encoded bytes go at the item's pos, the same offset Reader reads from.
			var item = item_[ grp_ ][ no_ ];
			writer_data_.Seek( item.pos );
			writer_data_.WriteAsync( bin_ );
			state_ = State.WRITE_DATA;
		}

		static State state_;
		// 更新
		static void Update()
		{
			// Two-step write: the bit is set in memory and on disk only after the data write has
			// finished.
			if( Active == true )
			{
				if( state_ == State.WRITE_DATA )
				{
					// データ書き込み完了
					if( writer_data_.Writing == false )
					{
						// インストールフラグ処理
						int tno = item_[ grp_ ][ no_ ].tno;
						writer_data_.Seek( item_[ grp_ ][ no_ ].pos );
						// Example: tno 13 lives in byte 13 >> 3 = 1 under mask 1 << 5 = 0x20, so
						// only the byte at offset 1 is rewritten.
						int pos = tno >> 3;
						inst_data_.Set( tno );
						inst_bytes_[0] = inst_data_.Bytes[ pos ];
						
						writer_inst_.Seek( pos );
						writer_inst_.WriteAsync( inst_bytes_ );
						state_ = State.WRITE_INST;
					}
				}
				else
				{
					if( writer_inst_.Writing == false )
					{
						writer_inst_.Seek( 0 );
						// Opens a one-second idle window before the files are closed.
						time_ = 1.0f;
						Active = false;
					}
				}
			}
			else if( open_ == true )
			{
				// 全て終了
				if( Reader.Reading == false )
				{
					// Counts down only while nothing is being written or read, so back-to-back
					// installs reuse the open writers.
					time_ -= Time.deltaTime;
					if( time_ <= 0.0f )
					{
						writer_data_.Close();
						writer_data_ = null;
						writer_inst_.Close();
						writer_inst_ = null;
						open_ = false;
					}
				}
			}
		}

		enum State
		{
			WRITE_DATA=0,
			WRITE_INST,
		}
	}

	// 一括インストール
	public class FullInstall
	{
		/// <summary>
		/// Downloads every missing stream and asset bundle in turn. Update must be polled. CHECK
		/// counts the missing items into Max right away, but downloading begins only after Start is
		/// called.
		/// </summary>
		enum State
		{
			START = 0,

			CHECK,

			LOAD_START,
			STREAM,
			STREAM_WAIT,
			STREAM_NEXT,

			ASSET,
			ASSET_WAIT,
			ASSET_NEXT,

			END,
			NONE,
		}

		State state_;

		bool start_;

		ServerReader www_;
		int max_;
		int size_;
		int grp_;
		int no_;

		public FullInstall()
		{
			this.Active = true;
			this.Progress = 0.0f;
			start_ = false;
		}

		public void OnDestroy()
		{
		}

		public void Start()
		{
			start_ = true;
		}

		// 更新
		public void Update()
		{
			// Runs through as many states as it can in one call and returns when a state has to
			// wait.
			while( true )
			{
				switch( state_ )
				{
				case State.START:
					if( Install.Active == true ) return;

					// Holds Reader.Reading for the whole run so Install keeps its files open; END
					// releases the hold.
					Reader.Reading = true;
					state_ = State.CHECK;
					break;

				case State.CHECK:
					// チェック
					max_ = size_ = 0;

					// アセットバンドル
					foreach( var group in item_ )
					{
						// Max is the number of unset bits across all groups plus the streams not
						// yet installed.
						foreach( var item in group )
						{
							if( inst_data_.Get( item.tno ) == false ) max_++;
						}
					}

					// ストリーミングアセット
					if( StreamList != null )
					foreach( var item in StreamList.ItemList )
					{
						if( item.install == false ) max_++;
					}

					state_ = State.LOAD_START;
					break;

				case State.LOAD_START:
					// スタートを待つ
					if( start_ == false ) return;

					// ストリーミングアセットの取得
					if( max_ > 0 )
					{
						// Streams are handled first, then bundles starting at group 0, item 0.
						no_ = 0;
						if( StreamList != null && StreamList.ItemList.Length > 0 )
						{
							state_ = State.STREAM;
						}
						else
						{
							grp_ = 0;
							state_ = State.ASSET;
						}
					}
					else
					{
						state_ = State.END;
					}
					break;

				case State.STREAM:
					if( StreamList.ItemList[ no_ ].install == true )
					{
						state_ = State.STREAM_NEXT;
					}
					else
					{
						StreamList.Install( no_ );
						state_ = State.STREAM_WAIT;
					}
					break;

				case State.STREAM_WAIT:
					if( StreamList.ItemList[ no_ ].install == false ) return;

					size_++;
					// Example: with max_ = 4, the third finished item gives Progress 3 / 4 = 0.75.
					this.Progress = (float)size_ / (float)max_;
					state_ = State.STREAM_NEXT;
					break;

				case State.STREAM_NEXT:
					no_++;
					if( no_ >= StreamList.ItemList.Length )
					{
						no_ = 0;
						grp_ = 0;
						state_ = State.ASSET;
					}
					else
						state_ = State.STREAM;
					break;

				case State.ASSET:
					// 次へ
					if( inst_data_.Get( item_[ grp_ ][ no_ ].tno ) == false )
					{
						// Fetching through Reader makes Install write the bytes and set the bit;
						// the data CheckAsync returns is only checked for null.
						AssetManager.ReadAsync( grp_, (Id)no_ );
						state_ = State.ASSET_WAIT;
					}
					else
					{
						state_ = State.ASSET_NEXT;
					}
					break;

				case State.ASSET_WAIT:
					var bin = AssetManager.CheckAsync();
					if( bin == null ) return;

					size_++;
					this.Progress = (float)size_ / (float)max_;

					state_ = State.ASSET_NEXT;
					break;

				case State.ASSET_NEXT:
					no_++;
					// After the last item of a group, move to item 0 of the next group; after the
					// last group, finish.
					if( no_ >= item_[ grp_ ].Length )
					{
						no_ = 0;
						if( ++grp_ >= item_.Length )
						{
							state_ = State.END;
							break;
						}
					}
					state_ = State.ASSET;
					break;

				case State.END:
					// Waits for the final Install write before releasing the Reading hold and
					// reporting Active as false.
					if( Install.Active == true ) return;

					Reader.Reading = false;

					this.Progress = 1.0f;
					this.Active = false;
					return;

				case State.NONE:
					return;
				}
			}
		}

		/// <summary>
		/// 処理状況 (0.0f ~ 1.0f)
		/// </summary>
		public float Progress
		{
			get;
			private set;
		}

		/// <summary>
		/// 処理中かどうか
		/// </summary>
		public bool Active
		{
			get;
			private set;
		}

		/// <summary>
		/// Max is the number of missing items CHECK found; Now is how many have been fetched so
		/// far.
		/// </summary>
		public int Max
		{
			get{ return max_; }
		}

		public int Now
		{
			get{ return size_; }
		}
	}
}
