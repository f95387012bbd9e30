/*
 * Brings the local asset list up to date before AssetManager starts; Update must be polled until
 * Active turns false. It downloads the server hash and checks it against the local hash and list
 * files; if they match and a bitset file exists, the local list is reused. Otherwise, after Start
 * is called, it downloads the new list and carries over install bits of unchanged items. It then
 * rewrites the hash, inst and list files in that order, resizes data.unity3d and finally calls
 * AssetManager.Init.
 */
using UnityEngine;
using Garrimex;

class Installer
{
	const int TIMEOUT_COUNT = 1;

	public Installer( string server_path, string data_path )
	{
		server_path_ = server_path;
		data_path_ = data_path;

		Active = true;
	}

	string server_path_;

	public void Update()
	{
		switch( state_ )
		{
		case State.START:
			state_ = State.HASH_START;
			break;

		case State.HASH_START:
			this.Url = server_path_ + "hash.unity3d";
			www_ = new ServerReader( this.Url );
			state_ = State.HASH_READ;
			break;

		case State.HASH_READ:
			if( www_.Error != null )
			{
				ServerError.Set( www_.Error );
				www_.Close();
				state_return_ = state_;
				state_ = State.ERROR;
			}
			else if( www_.Done )
			{
				byte_hash_ = www_.Bytes;
				var r = new BinaryReader();
				r.SetData( byte_hash_ );
				www_.Close();

				// A hash file starts with a long; for the local pair, the check below requires it
				// to equal the list's decoded hash.
				hash_w_ = r.GetLong();

				var bin = File.Read( data_path_ + "hash.unity3d" );
				// A missing local hash or list file, or a list whose decoded hash disagrees with
				// the local hash file, discards the local state and forces a fresh download.
				if( bin == null )
				{
					list_i_ = new AssetBundleList( null, null );
					state_ = State.LIST_START;
					break;
				}

				r.SetData( bin );
				hash_i_ = r.GetLong();

				bin = File.Read( data_path_ + "list.unity3d" );
				if( bin == null )
				{
					list_i_ = new AssetBundleList( null, null );
					state_ = State.LIST_START;
					break;
				}
				// Decoded in place; only Hash and the item table are used from it.
				list_i_ = new AssetBundleList( bin, bin );
				if( hash_i_ != list_i_.Hash )
				{
					list_i_ = new AssetBundleList( null, null );
					state_ = State.LIST_START;
					break;
				}

				// Unchanged server hash: reuse the local list and bitset without downloading
				// anything.
				if( hash_i_ == hash_w_ )
				{
					bin = File.Read( data_path_ + "inst.unity3d" );
					if( bin == null )
					{
						state_ = State.LIST_START;
						break;
					}
					inst_w_ = new InstallData( bin );
					list_w_ = list_i_;
					state_ = State.END;
				}
				else
				{
					state_ = State.LIST_START;
				}
				break;
			}
			break;

		case State.LIST_START:
			// Stays here until Start is called.
			if( start_ == true )
			{
				this.Url = server_path_ + "list.unity3d";
				www_ = new ServerReader( this.Url );
				state_ = State.LIST_READ;
			}
			break;

		case State.LIST_READ:
			// サーバー用
			if( www_.Error != null )
			{
				ServerError.Set( www_.Error );
				www_.Close();
				state_return_ = state_;
				state_ = State.ERROR;
			}
			else if( www_.Done )
			{
				byte_list_ = www_.Bytes;
				www_.Close();

				// インストール用
				var dbin = new byte[ byte_list_.Length ];
				// Decoding into a separate buffer keeps byte_list_ encoded for writing to
				// list.unity3d; the new bitset starts with every item cleared.
				list_w_ = new AssetBundleList( byte_list_, dbin );
				inst_w_ = new InstallData( list_w_ );

				state_ = State.LIST_UPDATE;
			}
			break;

		case State.LIST_UPDATE:
			{
				var bin = File.Read( data_path_ + "inst.unity3d" );
				if( bin == null )
				{
					state_ = State.LIST_CREATE;
				}
				else
				{
					var inst_old = new InstallData( bin );
					var list_w = list_w_.ItemList;
					var list_i = list_i_.ItemList;

					int j = 0;
					// Walks both item lists in ascending pos like a merge, so it relies on both
					// being sorted by pos; the side with the smaller pos advances. An item keeps
					// its installed bit only if the old list had the same pos and hash there and
					// the old bit (old tno i) was set. Example: old pos 0, 100, 300 and new pos 0,
					// 200, 300 pair 0 with 0 and 300 with 300, while 100 and 200 are skipped.
					for( int i = 0; i < list_i.Length && j < list_w.Length; )
					{
						if( list_w[ j ].pos == list_i[ i ].pos )
						{
							// 位置とハッシュが同じならインストール済みにしておく
							if( ( list_w[ j ].hash == list_i[ i ].hash )
							&&  ( inst_old.Get( i ) == true ) )
							{
								inst_w_.Set( list_w[ j ].tno );
							}
							j++;
							i++;
						}
						else if( list_w[ j ].pos > list_i[ i ].pos )
						{
							i++;
						}
						else
						{
							j++;
						}
					}

					state_ = State.LIST_CREATE;
				}
			}
			break;

		case State.LIST_CREATE:
			// The old list and bitset are removed before the new files are written. A run cut off
			// midway then finds one of them missing on the next start and downloads again.
			File.Delete( data_path_ + "list.unity3d" );
			File.Delete( data_path_ + "inst.unity3d" );
			state_ = State.HASH_WRITE_START;
			break;

		case State.HASH_WRITE_START:
			writer_ = new File.Writer( data_path_ + "hash.unity3d", true );
			writer_.WriteAsync( byte_hash_ );
			state_ = State.HASH_WRITE;
			break;

		case State.HASH_WRITE:
			if( writer_.Writing == false )
			{
				writer_.Close();
				state_ = State.INST_WRITE_START;
			}
			break;

		case State.INST_WRITE_START:
			writer_ = new File.Writer( data_path_ + "inst.unity3d", true );
			writer_.WriteAsync( inst_w_.Bytes );
			state_ = State.INST_WRITE;
			break;

		case State.INST_WRITE:
			if( writer_.Writing == false )
			{
				writer_.Close();
				state_ = State.LIST_WRITE_START;
			}
			break;

		case State.LIST_WRITE_START:
			writer_ = new File.Writer( data_path_ + "list.unity3d", true );
			writer_.WriteAsync( byte_list_ );
			state_ = State.LIST_WRITE;
			break;

		case State.LIST_WRITE:
			if( writer_.Writing == false )
			{
				writer_.Close();
				state_ = State.DATA_WRITE_START;
			}
			break;

		case State.DATA_WRITE_START:
			// データのサイズ調整
			writer_ = new File.Writer( data_path_ + "data.unity3d", false );
			var item = list_w_.ItemList;
			// data.unity3d is sized to end at the last item's pos + size, taking the last item as
			// the end of the data.
			writer_.Length = (uint)( item[ item.Length - 1 ].pos + item[ item.Length - 1 ].size );
			writer_.Close();
			writer_ = null;

			state_ = State.END;
			break;

		case State.END:
			AssetManager.Init( list_w_, inst_w_, data_path_, server_path_ );
			Active = false;
			
			state_ = State.STOP;
			break;

		// After ServerError.Retry, the same Url is requested again and the saved read state
		// resumes polling it.
		case State.ERROR:
			if( ServerError.Active == false )
			{
				www_ = new ServerReader( this.Url );
				state_ = state_return_;
			}
			break;
		}
	}

	public void Start()
	{
		start_ = true;
	}

	public bool Active
	{
		get;
		private set;
	}
	public string Url
	{
		get;
		private set;
	}

	// state 取得(デバッグ用)
	public int NowState{ get{ return (int)state_; } }

	/// <summary>
	/// writer_ is static, so this can close a file write left open by an installer that stopped
	/// midway.
	/// </summary>
	public static void CloseFile()
	{
		if( writer_ != null )
		{
			writer_.Close();
			writer_ = null;
		}
	}

	enum State
	{
		START,

		HASH_START,
		HASH_READ,

		LIST_START,
		LIST_READ,
		LIST_UPDATE,
		LIST_CREATE,

		HASH_WRITE_START,
		HASH_WRITE,
		INST_WRITE_START,
		INST_WRITE,
		LIST_WRITE_START,
		LIST_WRITE,
		DATA_WRITE_START,

		END,

		ERROR,

		STOP,
	}
	State state_;
	State state_return_;
	ServerReader www_;
	bool start_;

	AssetBundleList list_w_;

	string data_path_;
	long hash_w_;
	long hash_i_;

	AssetBundleList list_i_;

	byte[] byte_hash_;
	byte[] byte_list_;

	InstallData inst_w_;

	static File.Writer writer_ = null;
}
