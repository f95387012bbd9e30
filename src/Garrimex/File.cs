using UnityEngine;
using System.IO;

namespace Garrimex
{
	/// <summary>
	/// データのファイルの読み込みクラス
	/// </summary>
	public class File
	{
		/// <summary>
		/// データパス名のキャッシュ
		/// </summary>
		private static string		path_;

		/// <summary>
		/// ストリーミングアセットパス名のキャッシュ
		/// </summary>
		private static string		stream_;

		/// <summary>
		/// データパス名
		/// </summary>
		/// <value>The data path.</value>
		public static string		DataPath
		{
			get
			{
				if(path_ == null)
				{
					// The path is cached with a trailing slash so callers can append bare file
					// names.
					path_ = Application.persistentDataPath + "/";
				}
				return path_;
			}
		}
	
		/// <summary>
		/// ストリーミングアセットパス名
		/// </summary>
		/// <value>The stream asset path.</value>
		public static string		StreamAssetPath
		{
			get
			{
				if(stream_ == null)
				{
					stream_ = Application.streamingAssetsPath.Replace("jar:file://", string.Empty) + "/";
				}
				return stream_;
			}
		}

		/// <summary>
		/// テンポラリデータパス名
		/// </summary>
		/// <value>The temp data path.</value>
		public static string		TempDataPath
		{
			get
			{
				// Unlike the other paths, this one is not cached.
				return Application.temporaryCachePath + "/";
			}
		}

		public static bool Exist(string filename)
		{
		    return System.IO.File.Exists(filename);
		}
	
		public static void Delete(string filename)
		{
		    if(System.IO.File.Exists(filename))
			{
		        System.IO.File.Delete(filename);
		    }
		}
	
		public static byte[] Read(string filename)
		{
			// A missing file returns null, not an empty array.
			if(Exist(filename) == false)
			{
				return null;
			}
		
			var stm = System.IO.File.OpenRead(filename);
			// The length is cast to int, so sizes above int.MaxValue do not fit.
			int size = (int)stm.Length;
			byte[] buf = new byte[size];
			var br = new System.IO.BinaryReader(stm);
			try
			{
				br.Read(buf, 0, size);
			}
			finally
			{
				// Closing the reader also closes the underlying stream.
				br.Close();
			}

		    return buf;
		}
	
		public static void Write(string filename, byte[] data)
		{
		    // OpenWrite does not truncate, so the old file is deleted first; otherwise a shorter
		    // write would keep stale trailing bytes.
		    Delete(filename);
		    var stm = System.IO.File.OpenWrite(filename);
		    if (stm != null)
			{
		        // Write(byte[]) writes the raw bytes with no length prefix.
		        var bw = new BinaryWriter(stm);
		        try
				{
		            bw.Write(data);
		        }
				finally
				{
		            bw.Close();
		        }
		    }
		}
	
		public static void CreateDirectory(string path)
		{
			if(System.IO.Directory.Exists(path) == false)
			{
				// Parents are created first by splitting at '/': "a/b/c" makes "a", then "a/b",
				// then "a/b/c". A backslash is not treated as a separator.
				int p = path.LastIndexOf('/');
				if(p >= 0)
				{
					string dir = path.Remove(p);
					CreateDirectory(dir);
				}
		    	System.IO.Directory.CreateDirectory(path);
			}
		}
	
		public static int GetSize(string filename)
		{
		    // This throws when the file is missing, unlike Read, which returns null.
		    var stm = System.IO.File.OpenRead(filename);
			int size = (int)stm.Length;
			stm.Close();
		    return size;

		}

		/// <summary>
		/// ファイルの書き出しクラス
		/// </summary>
		public class Writer
		{
			/// <summary>
			/// ファイルストリーム
			/// </summary>
			private System.IO.FileStream	stm_;

			private System.AsyncCallback func_;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="filename">ファイルパス</param>
			public Writer(string filename, bool newfile = true)
			{
				// CreateNew throws if the file exists. OpenOrCreate keeps the existing contents
				// and starts at position 0.
				stm_ = new FileStream(filename, newfile ? FileMode.CreateNew : FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite);
				
				func_ = new System.AsyncCallback(CallBack);

				Writing = false;
			}

			/// <summary>
			/// ファイルを閉じる
			/// </summary>
			public void Close()
			{
				// The stream is nulled so the finalizer skips it; a second Close throws.
				stm_.Close();
				stm_ = null;
			}
		
			/// <summary>
			/// ファイルのサイズ
			/// </summary>
			public uint Length
			{
				get
				{
					// Lengths of 4 GiB or more wrap in the uint cast.
					return (uint)stm_.Length;
				}
				set
				{
					stm_.SetLength(value);
				}
			}
		
			/// <summary>
			/// ファイルに書き込む
			/// </summary>
			/// <param name="data">データ</param>
			public void Write(byte[] data)
			{
				stm_.Write(data, (int)0, data.Length);
			}
			
			/// <summary>
			/// ファイルに書き込む
			/// </summary>
			/// <param name="data">データ</param>
			/// <param name="offset">オフセット</param>
			/// <param name="size">サイズ</param>
			public void Write(byte[] data, int offset, int size)
			{
				stm_.Write(data, offset, size);
			}

			/// <summary>
			/// ファイルに非同期に書き込む
			/// </summary>
			/// <param name="data">データ</param>
			public void WriteAsync(byte[] data)
			{
				// Writing stays true until CallBack runs; with several writes in flight it drops
				// after the first one finishes.
				Writing = true;
				stm_.BeginWrite(data, 0, data.Length, func_, null);
			}
			
			/// <summary>
			/// ファイルに非同期に書き込む
			/// </summary>
			/// <param name="data">データ</param>
			/// <param name="offset">オフセット</param>
			/// <param name="size">サイズ</param>
			public void WriteAsync(byte[] data, int offset, int size)
			{
				Writing = true;
				stm_.BeginWrite(data, offset, size, func_, null);
			}
		
			/// <summary>
			/// 書込み中か？
			/// </summary>
			public bool Writing			{ get; private set; }

			/// <summary>
			/// 位置を移動する
			/// </summary>
			/// <param name="offset">移動位置</param>
			public void Seek(long offset)
			{
				// An offset past the end grows the file to offset + 1: seeking to 10 on a 4-byte
				// file gives length 11.
				if(stm_.Length < offset)
				{
					stm_.SetLength(offset + 1);
				}
				stm_.Seek(offset, System.IO.SeekOrigin.Begin);
			}
		
			/// <summary>
			/// 解放
			/// </summary>
			~Writer()
			{
				// This closes the stream only if Close was never called, at a time the garbage
				// collector chooses.
				if(stm_ != null)
				{
					Close();
				}
			}
			
			/// <summary>
			/// 書き込み終了
			/// </summary>
			/// <param name="ar">ステータス</param>
			void CallBack(System.IAsyncResult ar)
			{
				try
				{
					stm_.EndWrite(ar);
				}
				catch(System.Exception e)
				{
					Debug.LogException(e);
				}
				finally
				{
					Writing = false;
				}
			}
		};

		/// <summary>
		/// ファイルの読み込みクラス
		/// </summary>
		public class Reader
		{
			/// <summary>
			/// ファイルストリーム
			/// </summary>
			private System.IO.FileStream	stm_;

			private System.AsyncCallback func_;

			/// <summary>
			/// コンストラクタ
			/// </summary>
			/// <param name="filename">ファイルパス</param>
			public Reader(string filename)
			{
				// FileMode.Open throws if the file does not exist. No read buffer: the installer writes the same file through
				// its own stream, and a buffer kept across Seek would hand back the bytes from before that write.
				stm_ = new System.IO.FileStream(filename, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite, 1);
				
				func_ = new System.AsyncCallback(CallBack);

				Reading = false;
			}
		
			/// <summary>
			/// ファイルを閉じる
			/// </summary>
			public void Close()
			{
				stm_.Close();
				stm_ = null;
			}
		
			/// <summary>
			/// ファイルのサイズ
			/// </summary>
			public uint Length
			{
				get
				{
					return (uint)stm_.Length;
				}
			}

			/// <summary>
			/// ファイルから読み込む
			/// </summary>
			/// <param name="data">データ</param>
			public void Read(byte[] data, int size)
			{
				stm_.Read(data, 0, size);
			}
			
			/// <summary>
			/// ファイルから読み込む
			/// </summary>
			/// <param name="data">データ</param>
			/// <param name="offset">オフセット</param>
			/// <param name="size">サイズ</param>
			public void Read(byte[] data, int offset, int size)
			{
				stm_.Read(data, offset, size);
			}

			/// <summary>
			/// ファイルから非同期に読み込む
			/// </summary>
			/// <param name="data">データ</param>
			public void ReadAsync(byte[] data, int size)
			{
				Reading = true;
				stm_.BeginRead(data, 0, size, func_, null);
			}
			
			/// <summary>
			/// ファイルから非同期に読み込む
			/// </summary>
			/// <param name="data">データ</param>
			/// <param name="offset">オフセット</param>
			/// <param name="size">サイズ</param>
			public void ReadAsync(byte[] data, int offset, int size)
			{
				Reading = true;
				stm_.BeginRead(data, offset, size, func_, null);
			}

			/// <summary>
			/// 読み込み中か？
			/// </summary>
			public bool	Reading			{ get; private set; }

			/// <summary>
			/// 位置を移動する
			/// </summary>
			/// <param name="offset">移動位置</param>
			public void Seek(long offset)
			{
				// Unlike Writer.Seek, this never changes the file length.
				stm_.Seek(offset, System.IO.SeekOrigin.Begin);
			}
		
			/// <summary>
			/// 解放
			/// </summary>
			~Reader()
			{
				if(stm_ != null)
				{
					Close();
				}
			}
			
			/// <summary>
			/// 読み込み終了
			/// </summary>
			/// <param name="ar">ステータス</param>
			void CallBack(System.IAsyncResult ar)
			{
				try
				{
					stm_.EndRead(ar);
				}
				catch(System.Exception e)
				{
					Debug.LogException(e);
				}
				finally
				{
					Reading = false;
				}
			}
		};
	};

}	// namespace Garrimex
