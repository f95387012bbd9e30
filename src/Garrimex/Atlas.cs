/*
 * Loads a texture atlas from binary data. It builds one Texture2D, plus a second one for formats 2
 * and 3, from compressed pixel blocks, then a table of named sub-rectangles whose entries all
 * point at those textures. Create and SetData load synchronously. CreateAsync and SetDataAsync run
 * the same steps in a coroutine, doing decompression and table parsing on worker threads while the
 * texture calls stay in the coroutine. Ready turns true when a load finishes, and Delete destroys
 * the textures and drops every entry's references to them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace Garrimex
{
/// <summary>
/// UnityエディタのSx Tool>TextureAtlasから生成したファイルをAtlasの状態を確認するためのクラス
/// </summary>
public class Atlas
{
	const string VERSION = "Sx1.05";

	/// <summary>Atlas内テクスチャのより詳細情報</summary>
	public class Texture
	{
		/// <summary>アトラスのテクスチャ情報</summary>
		public Texture2D	Tex;
		/// <summary>アトラスのアルファテクスチャ情報</summary>
		public Texture2D	TexA;
		/// <summary>テクスチャの切り出し幅</summary>
		public float		W;
		/// <summary>テクスチャの切り出し高さ</summary>
		public float		H;
		/// <summary>UVの4座標のうち左上</summary>
		public float		X0;
		/// <summary>UVの4座標のうち左上</summary>
		public float		Y0;
		/// <summary>UVの4座標のうち右下</summary>
		public float		X1;
		/// <summary>UVの4座標のうち右下</summary>
		public float		Y1;
		/// <summary>uvの4座標</summary>
		public Position4	Uv;
	}

	/// <summary>Atlas内テクスチャ参照テーブル</summary>
	Dictionary<string, int>	list_dic_ = new Dictionary<string, int>();

	/// <summary>Atlas内テクスチャ</summary>
	Texture2D tex_;

	/// <summary>Atlas内アルパファテクスチャ</summary>
	Texture2D tex_a_;

	/// <summary>Textureの詳細情報</summary>
	Texture[] list_;

	/// <summary>非同期で読み込み完了かどうか (主に非同期データの生成チェック用)</summary>
	bool ready_;

	/// <summary>
	/// An atlas built this way is empty and not Ready until SetData or SetDataAsync runs.
	/// </summary>
	Atlas()
	{
	}
	
	Atlas( BinaryReader data )
	{
		Load( data );
	}

	/// <summary>
	/// ファイル名を指定しないで、Atlasを生成しAtlasを取得します
	/// </summary>
	/// <returns>生成したAtlasのクラスの参照</returns>
	public static Atlas Create()
	{
		return new Atlas();
	}

	/// <summary>
	/// ファイル名を指定して、Atlasを生成しAtlasを取得します
	/// </summary>
	/// <param name="name">RatlasEditorから生成されるファイル名</param>
	public static Atlas Create( string name )
	{
		return new Atlas( new BinaryReader( name ) );
	}

	/// <summary>
	/// byte配列データからAtlasを生成してAtlasを取得します
	/// </summary>
	/// <param name="data">RatlasEditorから生成されるファイルデータ</param>
	public static Atlas Create( byte[] data )
	{
		return new Atlas( new BinaryReader( data ) );
	}

	/// <summary>
	/// ファイル名を指定して、非同期でAtlasを生成しAtlasを取得します
	/// </summary>
	/// <param name="name">RatlasEditorから生成されるファイル名</param>
	public static Atlas CreateAsync( string name )
	{
		var atlas = new Atlas();
		Sys.Instance.StartCoroutine( atlas.LoadAsync( name ) );
		return atlas;
	}

	/// <summary>
	/// byte配列データから非同期でAtlasを生成しAtlasを取得します
	/// </summary>
	/// <param name="data">RatlasEditorから生成されるファイルデータ</param>
	public static Atlas CreateAsync( byte[] data )
	{
		var atlas = new Atlas();
		Sys.Instance.StartCoroutine( atlas.LoadAsync( new BinaryReader( data ) ) );
		return atlas;
	}

	/// <summary>
	/// 作成したAtlasに、byte配列データのAtlasデータを入れます
	/// </summary>
	/// <param name="data">ロードしたAtlasのbyte配列形式のデータ</param>
	public void SetData( byte[] data )
	{
		Load( new BinaryReader( data ) );
	}

	/// <summary>
	/// 作成したAtlasに、byte配列データのAtlasデータを非同期に入れます
	/// </summary>
	/// <param name="data">ロードしたAtlasのbyte配列形式のデータ</param>
	public void SetDataAsync( byte[] data )
	{
		ready_ = false;
		Sys.Instance.StartCoroutine( LoadAsync( new BinaryReader( data ) ) );
	}

	/// <summary>
	/// AtlasがReadyのときtrue。主にAsyncで作成した場合に生成完了確認のために利用
	/// </summary>
	public bool Ready
	{
		get { return ready_; }
	}
	
	/// <summary>
	/// 指定した番号のTexture情報の取得
	/// </summary>
	/// <param name="no">Textureの番号</param>
	/// <returns>指定したTextureの情報</returns>
	public Texture this[ int no ]
	{
		get { return list_[ no ]; }
	}

	/// <summary>
	/// 指定したXMLから生成したTexture情報の取得
	/// </summary>
	/// <param name="str">TextureAtlasのXMLから指定で指定した文字</param>
	/// <returns>XMLで指定したTextureの情報</returns>
	public Texture this[ string str ]
	{
		// A name not present in the table raises KeyNotFoundException.
		get { return list_[ list_dic_[ str ] ]; }
	}

	/// <summary>
	/// Textureを無効にして、Atlasを破棄する
	/// </summary>
	public void Delete()
	{
		if ( list_ != null ) {
			foreach ( var item in list_ ) {
				item.Tex = null;
				item.TexA = null;
			}
		}
		// Each entry keeps its size and UVs but no longer has a texture.
		if ( tex_ != null ) Object.Destroy( tex_ );
		if ( tex_a_ != null ) Object.Destroy( tex_a_ );
		tex_ = null;
		tex_a_ = null;
	}
	
	/// <summary>生成したTextureの数を通知</summary>
	public int Length
	{
		get { return list_.Length; }
	}

	/// <summary>
	/// List内のテクスチャ番号の取得
	/// </summary>
	/// <param name="str">TextureAtlasのXMLのTextureで指定した文字列</param>
	/// <returns>XMLでその番目に指定したTextureの番号</returns>
	public int GetTextureNo( string str ) 
	{
		return list_dic_[ str ];
	}

	/// <summary>
	/// Stream order: header string, format byte, 8 skipped bytes, width, height, the main pixel
	/// block, a second block for formats 2 and 3, then the entry table.
	/// </summary>
	void Load( BinaryReader data )
	{
		var hed = data.GetStringAscii();
		byte format = data.GetByte();
		data.Pos += 8;
		int w = data.GetShort();
		int h = data.GetShort();

		tex_a_ = null;
		if ( format == 1 ) {
			tex_ = new Texture2D( w, h, TextureFormat.RGB24, false );
		} else if ( format == 2 ) {
			tex_ = new Texture2D( w, h, TextureFormat.ARGB32, false );
			tex_a_ = new Texture2D( w, h, TextureFormat.ARGB32, false );
		} else if ( format == 3 ) {
			tex_ = new Texture2D( w, h, TextureFormat.DXT5, false );
			tex_a_ = new Texture2D( w, h, TextureFormat.DXT5, false );
		} else if ( format == 4 ) {
			tex_ = new Texture2D( w, h, TextureFormat.Alpha8, false );
		} else if ( format == 5 ) {
			tex_ = new Texture2D( w, h, TextureFormat.RGBA4444, false );
		}

		tex_.LoadRawTextureData( LoadTexBytes( data ) );

		tex_.wrapMode = TextureWrapMode.Clamp;	// v1.05以前のAeまたはAtlasでテクスチャを微妙にカットしていた為
		// Apply(false, true) skips mipmap updates and releases the CPU-side copy, so the pixels
		// can no longer be read back from the texture.
		tex_.Apply( false, true );

		if ( tex_a_ != null ) {
			tex_a_.LoadRawTextureData( LoadTexBytes( data ) );
			tex_a_.wrapMode = TextureWrapMode.Clamp;
			tex_a_.Apply( false, true );
		}

		LoadInfo( data );
		
		ready_ = true;
	}

	/// <summary>
	/// Decompresses one pixel block. An int gives the output size, then tokens follow until the
	/// output is full. A non-negative 16-bit length copies that many literal bytes. A negative one
	/// gives a back distance into the output so far, and the next 16 bits give how many bytes to
	/// copy from there.
	/// </summary>
	byte[] LoadTexBytes( BinaryReader data )
	{
		var tmp_len = data.GetInt();
		var tmp = new byte[ tmp_len ];
		byte[] src = data.Data;
		int src_ptr = data.Pos;

		for ( int i = 0; i < tmp_len; ) {
			// Low byte first, cast to short so that values from 0x8000 upward become negative back
			// references.
			int len = (short)( src[ src_ptr ] | ( src[ src_ptr + 1 ] << 8 ) );
			src_ptr += 2;
			if ( len >= 0 ) {
				for(;len > 0; --len ) {
					tmp[ i++ ] = src[ src_ptr++ ];
				}
			} else {
				// The copy goes byte by byte, so it may overlap the bytes it is producing. For
				// example, output "AB" with distance -2 and count 4 becomes "ABABAB".
				int tp = i + len;
				len = ( src[ src_ptr ] | ( src[ src_ptr + 1 ] << 8 ) );
				src_ptr += 2;
				for(;len > 0; --len ) {
					tmp[ i++ ] = tmp[ tp++ ] ;
				}
			}
		}
		// Moves the reader past the block so the next block or the table follows.
		data.Pos = src_ptr;
		return tmp;
	}

	void LoadInfo( BinaryReader data )
	{
		int num = data.GetInt();
		list_ = new Texture[ num ];
		// Cleared so a reload replaces the old names. A repeated name throws ArgumentException
		// from Add.
		list_dic_.Clear();
		for ( int i = 0; i < num; i++ ) {
			var t = new Texture();
			list_[ i ] = t;
			var name = data.GetStringAscii();
			list_dic_.Add( name, i );
			t.Tex = tex_;
			t.TexA = tex_a_;
			t.W  = data.GetFloat();
			t.H  = data.GetFloat();
			t.X0 = data.GetFloat();
			t.Y0 = data.GetFloat();
			t.X1 = data.GetFloat();
			t.Y1 = data.GetFloat();
			float x0 = data.GetFloat();
			float y0 = data.GetFloat();
			float x1 = data.GetFloat();
			float y1 = data.GetFloat();
			// Corners are ordered top-left, top-right, bottom-right, bottom-left from the two
			// stored points.
			t.Uv = new Position4( x0, y0, x1, y0, x1, y1, x0, y1 );
		}
	}

	IEnumerator LoadAsync( string name )
	{
		var rr = Resources.LoadAsync( name );
		while ( !rr.isDone ) {
			yield return null;
		} 
		var text = rr.asset as TextAsset;
		// Continues with the byte-stream overload and waits until it finishes.
		yield return Sys.Instance.StartCoroutine( LoadAsync( new BinaryReader( text.bytes ) ) );
	}

	/// <summary>
	/// Follows the same steps as Load. Texture creation, LoadRawTextureData and Apply stay in the
	/// coroutine because most Unity APIs must run on the main thread, while the decompression and
	/// table parsing run on threads.
	/// </summary>
	IEnumerator LoadAsync( BinaryReader data )
	{
		var hed = data.GetStringAscii();
		tex_a_ = null;
		byte format = data.GetByte();
		data.Pos += 8;
		int w = data.GetShort();
		int h = data.GetShort();

		if ( format == 1 ) {
			tex_ = new Texture2D( w, h, TextureFormat.RGB24, false );
		} else if ( format == 2 ) {
			tex_ = new Texture2D( w, h, TextureFormat.ARGB32, false );
			tex_a_ = new Texture2D( w, h, TextureFormat.ARGB32, false );
		} else if ( format == 3 ) {
			tex_ = new Texture2D( w, h, TextureFormat.DXT5, false );
			tex_a_ = new Texture2D( w, h, TextureFormat.DXT5, false );
		} else if ( format == 4 ) {
			tex_ = new Texture2D( w, h, TextureFormat.Alpha8, false );
		} else if ( format == 5 ) {
			tex_ = new Texture2D( w, h, TextureFormat.RGBA4444, false );
		}

		{
			byte[] img = null;
			// The thread fills the captured img. The main and alpha blocks are read one after
			// another because both advance the same reader.
			var thread = new Thread( ()=>{img = LoadTexBytes( data );} );
			thread.Start();
			while ( thread.IsAlive ) {
				yield return null;
			}
			tex_.LoadRawTextureData( img );
			tex_.wrapMode = TextureWrapMode.Clamp;	// v1.05以前のAeまたはAtlasでテクスチャを微妙にカットしていた為
			tex_.Apply( false, true );
		}

		if ( tex_a_ != null ) {
			byte[] img = null;
			var thread = new Thread( ()=>{img = LoadTexBytes( data );} );
			thread.Start();
			while ( thread.IsAlive ) {
				yield return null;
			}
			tex_a_.LoadRawTextureData( img );
			tex_a_.wrapMode = TextureWrapMode.Clamp;
			tex_a_.Apply( false, true );
		}

		{
			// The entry table is built on a thread as well; ready_ turns true only after it ends.
			var thread = new Thread( ()=>{LoadInfo( data );} );
			thread.Start();
			while ( thread.IsAlive ) {
				yield return null;
			}
		}
		
		ready_ = true;
	}
}

}	// namespace Sx
