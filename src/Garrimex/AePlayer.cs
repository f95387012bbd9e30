/*
 * Plays back animation data read from a binary stream. Load parses a frame count, named markers
 * and a list of layers, each holding a typed AeLayer and a frame-sorted array of FrameData
 * records. Play and its overloads set the frame window, and when given a Priority they register
 * Disp as a Task so it is called repeatedly; Stop and OnDestroy clear that Task. Each Disp call
 * first lets every layer pick its current record, then draws every layer, then advances Frame by
 * the elapsed frames (capped by SkipFrame) and wraps, clamps or counts loops. Asynchronous
 * creation parses on a worker thread and reports completion through Ready, which callers should
 * check before playing.
 */
using UnityEngine;
using Attribute = Garrimex.Attribute;
using System.Diagnostics;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

namespace Garrimex
{
/// <summary>
/// After EffectsのData再生クラス
/// </summary>
[System.Serializable]
[AddComponentMenu("Sx/AePlayer")]
public class AePlayer : MonoBehaviour
{
	const string VERSION = "Sx1.20 ";

	/// <summary>
	/// Marker情報
	/// </summary>
	public struct Marker
	{
		/// <summary>
		/// Markerの始点
		/// </summary>
		public int StartFrame;
		/// <summary>
		/// Markerの終点
		/// </summary>
		public int EndFrame;

		public Marker( int start_frame, int end_frame )
		{
			StartFrame = start_frame;
			EndFrame   = end_frame;
		}
	}

	/// <summary>再生座標X [px]</summary>
	[SerializeField] public float X;
	/// <summary>再生座標Y [px]</summary>
	[SerializeField] public float Y;
	/// <summary>自動再生を指定する(UnityEditorから指定)</summary>
	[SerializeField] public bool AutoPlay;
	/// <summary>現在Active中であるかどうか。trueならAktive中</summary>
	public bool Active { get; private set; }
	/// <summary>
	/// 再生が終了したかどうか。ループ再生の場合はFrameが折り返すのでtrueは発生しない
	/// </summary>
	public bool EndFrame { get; private set; }
	/// <summary>一時停止を指定する</summary>
	[SerializeField] public bool Pause;
	/// <summary>再生中のフレーム</summary>
	[SerializeField] public int Frame;
	/// <summary>ループ再生を指定する</summary>
	[SerializeField] public bool Loop = true;
	/// <summary>不透明度[0.0~1.0]Aeのレスポンスよりこの値をかけるる</summary>
	[Range(0,1)][SerializeField] public float Alpha = 1f;
	/// <summary>AEの元となるData名(UnityEditorから指定)</summary>
	[SerializeField] public string FileName;
	/// <summary>AeDataが利用しているAtlas名(UnityEditorから指定)</summary>
	[SerializeField] public string AtlasName;
	/// <summary>z軸回転による反転を指定(UnityEditorから指定)</summary>
	[SerializeField] public Flip Flip;
	/// <summary>timeScaleの影響を受けないフレーム経過で再生する</summary>
	[SerializeField] public bool UnscaleTime;
	/// <summary>再生が終わったときに状態をリセットする</summary>
	[SerializeField] public bool Reset = true;
	/// <summary>最大skipフレーム数</summary>
	[SerializeField] public int SkipFrame = 4;

	/// <summary>
	/// Task that calls Disp once Play(Priority, ...) is used; null when stopped or when the caller
	/// drives Disp itself.
	/// </summary>
	Task task_;
	/// <summary>
	/// Set at the end of Load and again by LoadAsync; read by Ready and by AutoPlayWhenReady.
	/// </summary>
	bool ready_;
	/// <summary>
	/// Last frame of the whole data: the end of the window used by Play() and the base of each
	/// layer's sentinel record.
	/// </summary>
	int last_frame_;
	/// <summary>
	/// Current play window. Disp wraps Frame back to start_frame_ and treats end_frame_ as the end.
	/// </summary>
	int start_frame_;
	int end_frame_;
	/// <summary>
	/// Markers in stream order; marker_dic_ maps each name to its index here.
	/// </summary>
	Marker[] marker_;
	Dictionary<string, int> marker_dic_;
	/// <summary>
	/// Layers in stream order; layer_dic_ maps a name to the first layer index that used it.
	/// </summary>
	LayerData[] layer_;
	Dictionary<string, int> layer_dic_;

	/// <summary>
	/// Zero means loop without limit. A positive value counts the passes left and is decremented in
	/// Disp at each wrap.
	/// </summary>
	int loop_count_;

	/// <summary>
	/// AePlayerを生成し、生成したAePlayerを取得します
	/// </summary>
	/// <returns>生成したAePlayerのクラスの参照</returns>
	public static AePlayer Create()
	{
		// The player has no data yet, so SetData or SetDataAsync must run before Play, Disp or the
		// layer accessors.
		var go = new GameObject( "AePlayer" );
		go.SetParent( Sys.Object );
		var ae = go.AddComponent<AePlayer>();
		return ae;
	}

	/// <summary>
	/// 指定したコンポーネントのBinaryデータのAePlayerを生成し、生成したAePlayerを取得します
	/// </summary>
	/// <param name="aedata">Binaryデータから作成したコンポーネントのAeDataファイルのリソース名</param>
	/// <param name="atlas">AeDataのアトラス</param>
	/// <param name="autoplay">生成直後に自動再生を許可する場合はture。初期値はfalse</param>
	/// <returns>生成したAePlayerのクラスの参照</returns>
	public static AePlayer Create( string aedata, Atlas atlas, bool autoplay = false )
	{
		// Load runs synchronously here, so the player is Ready when this returns.
		var go = new GameObject( aedata );
		go.SetParent( Sys.Object );
		var ae = go.AddComponent<AePlayer>();
		// Unity calls Start later, so AutoPlay set here is still seen by Start.
		ae.AutoPlay = autoplay;
		ae.Load( new BinaryReader( aedata ), atlas );
		return ae;
	}

	/// <summary>
	/// byte配列データのAePlayerを生成し、生成したAePlayerを取得します
	/// </summary>
	/// <param name="bytes">Aeデータ</param>
	/// <param name="atlas">AeDataのアトラス</param>
	/// <param name="autoplay">生成直後に自動再生を許可する場合はture。初期値はfalse</param>
	/// <returns>生成したAePlayerのクラスの参照</returns>
	public static AePlayer Create( byte[] bytes, Atlas atlas, bool autoplay = false )
	{
		var go = new GameObject( "AePlayer" );
		go.SetParent( Sys.Object );
		var ae = go.AddComponent<AePlayer>();
		ae.AutoPlay = autoplay;
		ae.Load( new BinaryReader( bytes ), atlas );
		return ae;
	}

	/// <summary>
	/// リソースからAePlayerを非同期で生成し、生成したAePlayerを取得します
	/// </summary>
	/// <param name="aedata">AeDataファイル名</param>
	/// <param name="atlas">AeDataのアトラス</param>
	/// <param name="autoplay">生成直後に自動再生を許可する場合はture。初期値はfalse</param>
	/// <returns>生成したAePlayerのクラスの参照。生成までの間は無効</returns>
	public static AePlayer CreateAsync( string aedata, Atlas atlas, bool autoplay = false )
	{
		var go = new GameObject( aedata );
		go.SetParent( Sys.Object );
		var ae = go.AddComponent<AePlayer>();
		ae.AutoPlay = autoplay;
		// The returned player has no layers until Ready turns true.
		Sys.Instance.StartCoroutine( ae.LoadAsync( aedata, atlas ) );
		return ae;
	}

	/// <summary>
	/// byte配列データからAePlayerを非同期で作成し、生成したAePlayerを取得します
	/// </summary>
	/// <param name="bytes">Aeデータ</param>
	/// <param name="atlas">AeDataのアトラス</param>
	/// <param name="autoplay">生成直後に自動再生を許可する場合はture。初期値はfalse</param>
	/// <returns>生成したAePlayerのクラスの参照。生成までの間は無効</returns>
	public static AePlayer CreateAsync( byte[] bytes, Atlas atlas, bool autoplay = false )
	{
		var go = new GameObject( "AePlayer" );
		go.SetParent( Sys.Object );
		var ae = go.AddComponent<AePlayer>();
		ae.AutoPlay = autoplay;
		Sys.Instance.StartCoroutine( ae.LoadAsync( new BinaryReader( bytes ), atlas ) );
		return ae;
	}

	/// <summary>
	/// 作成したAePlayerに、byte配列データのAeDataを入れます
	/// </summary>
	/// <param name="data">ロードしたAeDataのbyte配列形式のデータ</param>
	/// <param name="atlas">Aeのアトラスデータ</param>
	public void SetData( byte[] data, Atlas atlas )
	{
		Load( new BinaryReader( data ), atlas );
	}

	/// <summary>
	/// 作成したAePlayerに、byte配列データのAeDataを非同期に入れます
	/// </summary>
	/// <param name="data">ロードしたAeDataのbyte配列形式のデータ</param>
	/// <param name="atlas">Aeのアトラスデータ</param>
	public void SetDataAsync( byte[] data, Atlas atlas )
	{
		// Cleared at once so Ready and AutoPlayWhenReady wait for the new data.
		ready_ = false;
		Sys.Instance.StartCoroutine( LoadAsync( new BinaryReader( data ), atlas ) );
	}

	/// <summary>
	/// AePlayerがReadyのときtrue。主にAsyncで作成した場合に生成完了確認のために利用
	/// </summary>
	public bool Ready
	{
		get { return ready_; }
	}

	/// <summary>
	/// AePlayerを非アクティブにしゲームオブジェクトを破壊する
	/// </summary>
	public void Delete()
	{
		// Unity's bool conversion is false for a destroyed component, so a second Delete does
		// nothing.
		if ( this ) {
			this.gameObject.Delete();
		}
	}

	/// <summary>
	/// AePlayerの再生を開始する(TaskManagerの利用)
	/// </summary>
	/// <param name="pri">Manaerでの表示順</param>
	public void Play( Priority pri )
	{
		// Play() begins with Stop, which clears any existing Task. The new Task must be created
		// after that call, or it would be cleared straight away.
		Play();
		task_ = new Task( Disp, pri );
	}

	/// <summary>
	/// AePlayerが指定したMarker分を再生を開始する(TaskManagerの利用)
	/// </summary>
	/// <param name="pri">Manaerでの表示順</param>
	/// <param name="marker">Marker名</param>
	public void Play( Priority pri, int marker )
	{
		// Same order as above: the marker Play clears the old Task before this one is made.
		Play( marker );
		task_ = new Task( Disp, pri );
	}

	/// <summary>
	/// AePlayerが指定したMarker分を再生を開始する(TaskManagerの利用)
	/// </summary>
	/// <param name="pri">Manaerでの表示順</param>
	/// <param name="marker">Marker名</param>
	public void Play( Priority  pri, string marker)
	{
		Play( marker );
		task_ = new Task( Disp, pri );
	}

	/// <summary>
	/// 指定した開始フレームから、指定終了フレームまでAePlayerが再生を開始する(TaskManagerの利用)
	/// </summary>
	/// <param name="pri">Manaerでの表示順</param>
	/// <param name="start">開始フレーム</param>
	/// <param name="end">終了フレーム</param>
	public void Play( Priority pri, int start, int end )
	{
		Play( start, end );
		task_ = new Task( Disp, pri );
	}

	/// <summary>
	/// AePlayerの再生を開始する
	/// </summary>
	public void Play()
	{
		// Stop clears any Task, so calling this overload after Play(Priority) leaves it to the
		// caller to call Disp.
		Stop();
		// Rewinds each layer's own state so a replay does not carry over from the last run.
		if ( Reset ) {
			for ( int i = 0; i < layer_.Length; i++ ) {
				layer_[ i ].AeLayer.Reset();
			}
		}
		Active = true;
		EndFrame = false;
		Frame = start_frame_ = 0;
		// Default window: frame 0 up to the last frame of the data.
		end_frame_ = last_frame_;
	}

	/// <summary>
	/// AePlayerが指定したMarker分を再生を開始する。
	/// </summary>
	/// <param name="marker">Marker名</param>
	public void Play( int marker )
	{
		Stop();
		if ( Reset ) {
			for ( int i = 0; i < layer_.Length; i++ ) {
				layer_[ i ].AeLayer.Reset();
			}
		}
		Active = true;
		EndFrame = false;
		// marker is an index into marker_, and an out-of-range value raises
		// IndexOutOfRangeException. For example, a marker with StartFrame 30 and EndFrame 60 plays
		// from 30 and ends or wraps once Frame reaches 60.
		Frame = start_frame_ = marker_[ marker ].StartFrame;
		end_frame_   = marker_[ marker ].EndFrame;
	}

	/// <summary>
	/// AePlayerが指定したMarker分を再生を開始する。
	/// </summary>
	/// <param name="marker">Marker名</param>
	public void Play( string marker )
	{
		// An unknown name raises KeyNotFoundException from the dictionary.
		Play( marker_dic_[ marker ] );
	}

	/// <summary>
	/// 指定した開始フレームから、指定終了フレームまでAePlayerが再生を開始する。
	/// </summary>
	/// <param name="start">開始フレーム</param>
	/// <param name="end">終了フレーム</param>
	public void Play( int start, int end )
	{
		Stop();
		if ( Reset ) {
			for ( int i = 0; i < layer_.Length; i++ ) {
				layer_[ i ].AeLayer.Reset();
			}
		}
		Active = true;
		EndFrame = false;
		// start and end are used as given, with no check against each other or against
		// last_frame_.
		Frame = start_frame_ = start;
		end_frame_ = end;
	}

	/// <summary>
	/// AePlayerの再生を停止する。
	/// </summary>
	public void Stop()
	{
		// Frame and EndFrame are left as they are, so stopping does not rewind. Disp does nothing
		// while Active is false.
		if ( task_ != null ) {
			task_.Clear();
			task_ = null;
		}
		Active = false;
	}

	/// <summary>AePlayer内のレイヤー参照する</summary>
	public AeLayer this[ int no ]
	{
		// layer_ holds structs, so the setter writes into the array element in place. Replacing
		// AeLayer keeps that layer's frame records and cursor.
		get { return layer_[ no ].AeLayer; }
		set { layer_[ no ].AeLayer = value; }
	}

	/// <summary>AePlayer内のレイヤー参照する</summary>
	public AeLayer this[ string name ]
	{
		get { return layer_[ layer_dic_[ name ] ].AeLayer; }
		set { var no = layer_dic_[ name ]; layer_[ no ].AeLayer = value; }
	}

	/// <summary>レイヤー数を返す</summary>
	public int Length
	{
		get { return layer_.Length; }
	}

	/// <summary>
	/// AePlayer内のレイヤーすべてを表示する
	/// </summary>
	public void Disp()
	{
		// While the GameObject is inactive, nothing is drawn and Frame does not advance.
		if ( Active && gameObject.activeSelf ) {
			// Every layer picks its record and runs its PreDisp before any layer draws in this
			// cycle.
			for ( int i = 0; i < layer_.Length; i++ ) {
				layer_[ i ].Update( this );
			}
			for ( int i = 0; i < layer_.Length; i++ ) {
				layer_[ i ].Disp( this );
			}
			// A paused player does not advance Frame. EndFrame is recomputed so it stays true when
			// paused at the end.
			if ( Pause ) {
				EndFrame = Frame >= end_frame_;
			} else {
				// The step is capped by SkipFrame. For example, with SkipFrame 4, a delta of 7
				// advances Frame by 4 and a delta of 2 advances it by 2.
				int delta = UnscaleTime ? Sys.UnscaledDeltaFrame : Sys.DeltaFrame;
				Frame += delta <= SkipFrame ? delta : SkipFrame;
				// When looping, the end frame itself is never drawn. For example, with window
				// 0–60, Frame 58 and delta 3, Frame becomes 61 and is reset to 0.
				if ( Frame >= end_frame_ ) {
					EndFrame = true;
					if ( Loop ) {
						Frame = start_frame_;
						if ( Reset ) {
							for ( int i = 0; i < layer_.Length; i++ ) {
								layer_[ i ].AeLayer.Reset();
							}
						}
						// With LoopCount 3, the wraps take the count to 2, then 1, then 0, and the
						// third wrap calls Stop, so three passes are shown. A count of zero is
						// never decremented.
						if ( loop_count_ > 0 ) {
							loop_count_--;
							if ( loop_count_ <= 0 ) {
								Stop();
							}
						}
					} else {
						// Without looping, Frame is held at end_frame_. The end frame is drawn on
						// each later call while Active stays true and EndFrame stays true.
						Frame = end_frame_;
					}
				} else {
					EndFrame = false;
				}
			}
		}
	}

	/// <summary>
	/// 再生している全レイヤーのポジション更新
	/// Dispする直前に実行すると正確に追従する
	/// </summary>
	public void UpdatePos()
	{
		// Each layer uses its current record whether or not it lies inside its in/out range.
		for ( int i = 0; i < layer_.Length; i++ ) {
			layer_[ i ].UpdatePos( this );
		}
	}

	/// <summary>
	/// Layer名からインデックスを取得する
	/// </summary>
	/// <param name="name">レイヤー名。Aeで指定したレイヤー名を指定する(not AtlasName)</param>
	/// <returns>指定したレイヤーのインデックス</returns>
	public int GetLayerNo( string name )
	{
		return layer_dic_[ name ];
	}

	/// <summary>
	/// インデックスからLayer名を取得する
	/// </summary>
	/// <param name="no">レイヤーインデックス</param>
	/// <returns>指定したインデックスのレイヤー名</returns>
	public string GetLayerName( int no )
	{
		// Linear search over the dictionary. Because a duplicate layer name maps only to its first
		// index, the later indices sharing that name return null.
		foreach ( var item in layer_dic_ ) {
			if ( item.Value == no ) {
				return item.Key;
			}
		}
		return null;
	}

	/// <summary>
	/// Layer名がLayer一覧にあるかどうかを確認する
	/// </summary>
	/// <param name="name">チェックしたいレイヤー名</param>
	/// <returns>指定したレイヤー名がAeに存在してればtrue</returns>
	public bool CheckLayerName( string name )
	{
		return layer_dic_.ContainsKey( name );
	}

	/// <summary>
	/// Marker名からインデックスを取得する
	/// マーカーの指定方法はCompositionの任意のレイヤーのマーカーに指定してある名前を指定する
	/// </summary>
	/// <param name="name">Marker名</param>
	/// <returns>Markerのインデックス</returns>
	public int GetMarkerNo( string name )
	{
		return marker_dic_[ name ];
	}

	/// <summary>
	/// インデックスからMarker名を取得する
	/// マーカーの指定方法はCompositionの任意のレイヤーのマーカーに指定してある名前を指定する
	/// </summary>
	/// <param name="no">Markerのインデックス</param>
	/// <returns>Marker名</returns>
	public string GetMarkerName( int no )
	{
		// Linear search as for layers; returns null when no marker has this index.
		foreach ( var item in marker_dic_ ) {
			if ( item.Value == no ) {
				return item.Key;
			}
		}
		return null;
	}

	/// <summary>
	/// Marker名がMarker一覧にあるかどうかを確認する
	/// マーカーの指定方法はCompositionの任意のレイヤーのマーカーに指定してある名前を検索する
	/// </summary>
	/// <param name="name">チェックしたいMarker名</param>
	/// <returns>指定したMarker名がAeに存在してればtrue</returns>
	public bool CheckMarkerName( string name )
	{
		return marker_dic_.ContainsKey( name );
	}

	/// <summary>
	/// インデックスからMarker情報を取得する
	/// マーカーの指定方法はCompositionの任意のレイヤーのマーカーに指定してある名前を指定する
	/// </summary>
	/// <param name="no">Markerのインデックス</param>
	/// <returns>Marker情報。start_frameとend_frameを指定</returns>
	public Marker GetMarkerData( int no )
	{
		return marker_[ no ];
	}

	/// <summary>
	/// Marker名からMarker情報を取得する
	/// マーカーの指定方法はCompositionの任意のレイヤーのマーカーに指定してある名前を指定する
	/// </summary>
	/// <param name="name">Marker名</param>
	/// <returns>Marker情報。start_frameとend_frameを指定</returns>
	public Marker GetMarkerData( string name )
	{
		return marker_[ marker_dic_[ name ] ];
	}

	/// <summary>
	/// Unity Editor上でこのゲームオブジェクトのオブジェクト名を変更する
	/// </summary>
	/// <param name="name">オブジェクト名</param>
	[Conditional("UNITY_EDITOR")]
	public void SetGameObjectName( string name )
	{
		// Because of the Conditional attribute, calls to this method, including evaluation of
		// their arguments, are removed when UNITY_EDITOR is not defined.
		this.gameObject.name = name;
	}

	/// <summary>
	/// パーティクルで使用するテクスチャを設定する
	/// </summary>
	public static void SetParticleTexture( int no, Texture tex )
	{
		// Static table shared by every player; no range check on no here.
		AeParticleData.Tex[ no ] = tex;
	}

	/// <summary>
	/// AePlayer再生するループ回数を指定する
	/// </summary>
	public int LoopCount
	{
		get { return loop_count_; }
		// Setting a count forces looping on. Setting 0 gives unlimited looping.
		set { Loop = true; loop_count_ = value; }
	}

	/// <summary>
	/// AE用のライブラリ初期化
	/// </summary>
	public static void Init()
	{
		AeParticleData.Init();
	}

	void Start()
	{
		// Loads the data named in the editor synchronously during Start.
		if ( FileName != null ) {
			Load();
		}
		if ( AutoPlay ) {
			// Waiting in a coroutine lets auto-play work for players created asynchronously too.
			StartCoroutine( AutoPlayWhenReady() );
		}
	}

	IEnumerator AutoPlayWhenReady()
	{
		// Checks once per frame until loading has finished.
		while ( !ready_ ) {
			yield return null;
		}
		Play( Priority.SYSTEM_AE_DISP );
	}

	void OnDestroy()
	{
		// Clears the Task so Disp is no longer scheduled for a destroyed component.
		if ( task_ != null ) {
			task_.Clear();
			task_ = null;
		}
	}

	void Load()
	{
		Atlas atlas = null;
		// With no AtlasName, atlas stays null, so the data must not contain layers that look up
		// textures in the atlas.
		if ( AtlasName != null ) {
			atlas = Atlas.Create( AtlasName );
		}
		Load( new BinaryReader( FileName ), atlas );
	}

	/// <summary>
	/// Stream order: a header string that is read past, the last frame, the marker count, then each
	/// marker as name, start and end, then the layer count and each layer as a name followed by its
	/// LayerData record. A repeated marker name makes Dictionary.Add throw ArgumentException.
	/// </summary>
	void Load( BinaryReader data, Atlas atlas )
	{
		var hed = data.GetStringAscii();
		last_frame_ = data.GetInt();
		marker_ = new Marker[ data.GetInt() ];
		marker_dic_ = new Dictionary<string, int>();
		for ( int i = 0; i < marker_.Length; i++ ) {
			marker_dic_.Add( data.GetStringAscii(), i );
			marker_[ i ] = new Marker( data.GetInt(), data.GetInt() );
		}
		
		var layer_num = data.GetInt();
		var layer = new LayerData[ layer_num ];
		layer_dic_ = new Dictionary<string, int>();
		for ( int i = 0; i < layer_num; i++ ) {
			var name = data.GetStringAscii();
			// For a repeated layer name the first index is kept, and later layers with that name
			// are reachable only by index.
			if ( !layer_dic_.ContainsKey( name ) ) {
				layer_dic_.Add( name, i );
			}
			// layer is an array of structs, so Init is called on the element in place. Copying
			// the element out first would discard the result.
			layer[ i ].Init( data, atlas, last_frame_ );
		}
		// layer_ is assigned only after every layer has been parsed, so a partly built array is
		// never visible through it.
		layer_ = layer;
		
		ready_ = true;
	}

	IEnumerator LoadAsync( string name, Atlas atlas )
	{
		// Polled once per frame. The asset must be a TextAsset whose bytes hold the data.
		var rr = Resources.LoadAsync( name );
		while ( !rr.isDone ) {
			yield return null;
		} 
		var text = rr.asset as TextAsset;
		// Parsing runs on a new thread while the coroutine polls IsAlive each frame, so the main
		// loop keeps running.
		var thread = new Thread( ()=>{Load( new BinaryReader( text.bytes ), atlas );} );
		thread.Start();
		while ( thread.IsAlive ) {
			yield return null;
		}
		ready_ = true;
	}

	IEnumerator LoadAsync( BinaryReader data, Atlas atlas )
	{
		var thread = new Thread( ()=>{Load( data, atlas );} );
		thread.Start();
		while ( thread.IsAlive ) {
			yield return null;
		}
		ready_ = true;
	}

	/// <summary>
	/// One keyframe record of a layer. Frame is the first frame the record applies to.
	/// LayerData.Init picks which Init variant runs from the layer type. Fields a variant does not
	/// read stay zero, because the record array is newly allocated.
	/// </summary>
	public struct FrameData
	{
		public Attribute	Attr;
		public int			Frame;
		public ColorEx		Color;	// 0XAABBGGRR アルファ付き
		public ColorEx Color2;	// 0XAABBGGRR アルファ付き
		public float		XX;		// [0]
		public float		XY;		// [1]
		public float		XZ;		// [2]
		public float		XW;		// [3]
		public float		YX;		// [4]
		public float		YY;		// [5]
		public float		YZ;		// [6]
		public float		YW;		// [7]
		public float		WX;		// [12]
		public float		WY;		// [13]
		public float		WZ;		// [14]
		public float		WW;		// [15]

		/// <summary>
		/// Reads the layer's 2D values: Frame, Color, then six floats in the order of the slot
		/// numbers shown.
		/// </summary>
		public void Init( BinaryReader data, int attr )
		{
			Attr = (Attribute)attr;
			Frame  = data.GetShort();
			Color.v = (uint)data.GetInt();
			XX = data.GetFloat();	// [ 0]
			XY = data.GetFloat();	// [ 1]
			YX = data.GetFloat();	// [ 4]
			YY = data.GetFloat();	// [ 5]
			WX = data.GetFloat();	// [12]
			WY = data.GetFloat();	// [13]
		}

		/// <summary>
		/// Like Init, but reads all twelve float fields.
		/// </summary>
		public void Init3d( BinaryReader data, int attr )
		{
			Attr = (Attribute)attr;
			Frame  = data.GetShort();
			Color.v = (uint)data.GetInt();
			XX = data.GetFloat();	// [ 0]
			XY = data.GetFloat();	// [ 1]
			XZ = data.GetFloat();	// [ 2]
			XW = data.GetFloat();	// [ 3]
			YX = data.GetFloat();	// [ 4]
			YY = data.GetFloat();	// [ 5]
			YZ = data.GetFloat();	// [ 6]
			YW = data.GetFloat();	// [ 7]
			WX = data.GetFloat();	// [12]
			WY = data.GetFloat();	// [13]
			WZ = data.GetFloat();	// [14]
			WW = data.GetFloat();	// [15]
		}

		/// <summary>
		/// Reads eleven floats (no WW) and then Color2 from an int.
		/// </summary>
		public void InitParticle( BinaryReader data, int attr )
		{
			Attr = (Attribute)attr;
			Frame  = data.GetShort();
			Color.v = (uint)data.GetInt();
			XX = data.GetFloat();	// [ 0]
			XY = data.GetFloat();	// [ 1]
			XZ = data.GetFloat();   // [ 2]
			XW = data.GetFloat();   // [ 3]
			YX = data.GetFloat();	// [ 4]
			YY = data.GetFloat();	// [ 5]
			YZ = data.GetFloat();   // [ 6]
			YW = data.GetFloat();   // [ 7]
			WX = data.GetFloat();	// [12]
			WY = data.GetFloat();	// [13]
			WZ = data.GetFloat();	// [14]
			Color2.v = (uint)data.GetInt();
		}

		public void InitParticle3d( BinaryReader data, int attr )
		{
			Attr = (Attribute)attr;
			Frame  = data.GetShort();
			Color.v = (uint)data.GetInt();
			XX = data.GetFloat();	// [ 0]
			XY = data.GetFloat();	// [ 1]
			XZ = data.GetFloat();   // [ 2]
			XW = data.GetFloat();   // [ 3]
			YX = data.GetFloat();	// [ 4]
			YY = data.GetFloat();	// [ 5]
			YZ = data.GetFloat();   // [ 6]
			YW = data.GetFloat();   // [ 7]
			WX = data.GetFloat();	// [12]
			WY = data.GetFloat();	// [13]
			WZ = data.GetFloat();	// [14]
			WW = data.GetFloat();	// [15]
			Color2.v = (uint)data.GetInt();
		}

		/// <summary>
		/// Reads six floats, then Color2 from a short instead of an int.
		/// </summary>
		public void InitText( BinaryReader data, int attr )
		{
			Attr = (Attribute)attr;
			Frame  = data.GetShort();
			Color.v = (uint)data.GetInt();
			XX = data.GetFloat();	// [ 0]
			XY = data.GetFloat();	// [ 1]
			XZ = data.GetFloat();   // [ 2]
			XW = data.GetFloat();   // [ 3]
			YX = data.GetFloat();	// [ 4]
			YY = data.GetFloat();	// [ 5]
			Color2.v = (uint)data.GetShort();
		}
	}

	/// <summary>
	/// One layer: the AeLayer that draws it, its records sorted by Frame and ending in a sentinel,
	/// the cursor now_ into them, the in/out frame range, and disp_, which Update sets and Disp
	/// reads.
	/// </summary>
	struct LayerData
	{
		public AeLayer	AeLayer;
		public float	W;
		public float	H;
		int				now_;
		int				in_frame_;
		int				out_frame_;
		bool			disp_;
		FrameData[]		frame_;
		
		/// <summary>
		/// Record order: in frame, out frame, name, W, H, attribute byte, w, h, record count, type
		/// byte, type-specific fields, then the frame records.
		/// </summary>
		public void Init( BinaryReader data, Atlas atlas, int last_frame )
		{
			in_frame_ = data.GetInt();
			out_frame_ = data.GetInt();
			var name = data.GetStringAscii();
			W = data.GetFloat();
			H = data.GetFloat();
			int attr = data.GetByte();
			int w = data.GetShort();
			int h = data.GetShort();
			int cell_num = data.GetInt();

			// One extra slot holds the sentinel written at the end.
			frame_ = new FrameData[ cell_num + 1 ];
			
			int type = data.GetByte();
			// The type selects the AeLayer class and the record variant: 0 atlas, 1 3D atlas, 2
			// mask, 3 particle, 4 3D particle, 5 text, 6 3D text, 7 AeLayerAe, 8 event.
			switch ( type ) {
				case 0: {
						// An empty name means no texture. When w is 0 the whole atlas entry is
						// looked up by name; otherwise the texture number and w, h are used. Both
						// lookups need a non-null atlas that contains the name.
						if ( name.Length == 0 ) {
							AeLayer = new AeLayerAtlas( null );
						}
						else if ( w == 0 ) {
							AeLayer = new AeLayerAtlas( atlas[ name ] );
						} else {
							AeLayer = new AeLayerAtlas.Anime( atlas, atlas.GetTextureNo( name ), w, h );
						}
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].Init( data, attr );
						}
					} break;
				case 1: {
						// A 3D layer has one extra byte before its records; a nonzero value turns
						// ZTest off.
						bool disable_z_test = data.GetByte() != 0;
						if ( name.Length == 0 ) {
							AeLayer = new AeLayerAtlas3d( null );
						} else if ( w == 0 ) {
							AeLayer = new AeLayerAtlas3d( atlas[ name ] );
						} else {
							AeLayer = new AeLayerAtlas3d.Anime3d( atlas, atlas.GetTextureNo( name ), w, h );
						}
						if ( disable_z_test ) {
							AeLayer.ZTest = false;
						}
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].Init3d( data, attr );
						}
					} break;
				case 2: {
						AeLayer = name.Length > 0 ? new AeLayerMask( atlas[ name ] ) : new AeLayer();
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].Init( data, attr );
						}
					} break;
				case 3: {
						// These fields come before the records and must be read in this order to
						// keep the stream aligned.
						int num = data.GetInt();
						int seed = data.GetInt();
						int blend_mode = data.GetByte();
						int loop_mode = data.GetByte();
						AeLayer = new AeLayerParticle( num, blend_mode, loop_mode );
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].InitParticle( data, attr );	
						}
					} break;
				case 4: {
						int num = data.GetInt();
						int seed = data.GetInt();
						int tex = data.GetByte();
						var emit = new Vector3( data.GetFloat(), data.GetFloat(), data.GetFloat() );
						// When the byte is 255, the texture is the atlas entry named by the layer;
						// otherwise the byte is used directly as the texture number.
						if ( tex == 255 ) {
							tex = atlas.GetTextureNo( name );
							AeLayer = new AeLayerParticle3d( num, atlas, tex, w, h, emit );
						} else {
							AeLayer = new AeLayerParticle3d( num, tex, emit );
						}
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].InitParticle3d( data, attr );	
						}
					} break;
				case 5: {
						int al = data.GetByte();
						// Byte 0 gives Center, 1 gives Left, and any other value gives Right.
						TextAlignment align = al == 0 ? TextAlignment.Center : al == 1 ? TextAlignment.Left : TextAlignment.Right;
						var text_color = new ColorEx( (uint)data.GetInt() );
						// Font size is the layer height in pixels. The edge width is 2.5% of it, for
						// example 1.0 for H=40.
						var env = new Text.Environment( (int)H, align, 0f, 0f, H * 0.025f );
						AeLayer = new AeLayerText( string.Empty, env, text_color );
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].InitText( data, attr );	
						}
					} break;
				case 6: {
						bool disable_z_test = data.GetByte() != 0;
						int al = data.GetByte();
						TextAlignment align = al == 0 ? TextAlignment.Center : al == 1 ? TextAlignment.Left : TextAlignment.Right;
						var text_color = new ColorEx( (uint)data.GetInt() );
						var env = new Text.Environment( (int)H, align, 0f, 0f, H * 0.025f );
						AeLayer = new AeLayerText3d( string.Empty, env, text_color );
						if ( disable_z_test ) {
							AeLayer.ZTest = false;
						}
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].Init3d( data, attr );	
						}
					} break;
				case 7: {
						AeLayer = new AeLayerAe( null );
						for ( int i = 0; i < cell_num; i++ ) {
							frame_[ i ].Init( data, attr );
						}
					} break;
				case 8: {
					AeLayer = new AeLayerEvent();
					for ( int i = 0; i < cell_num; i++ ) {
						frame_[ i ].Init( data, attr );
					}
				} break;
			}
			// The sentinel keeps the forward search in Update inside the array for any frame up to
			// last_frame. For example, records at 0, 10 and 20 with last_frame 30 get a sentinel
			// at 31.
			frame_[ cell_num ].Frame = last_frame + 1;	// 最後の番兵のフレーム設定
		}

		public void Update( AePlayer ae )
		{
			// The cursor moves on from its last position, so during normal playback it steps at
			// most a few records per call.
			int frame = ae.Frame;
			// The in/out range is inclusive. Outside it the layer is hidden and the cursor is left
			// where it was.
			if ( in_frame_ <= frame && frame <= out_frame_ ) {
				// Example with records at 0, 10, 20 and a sentinel at 31: with now_ 2 and frame 5
				// the cursor steps back to 1, then to 0. With now_ 0 and frame 25 it steps forward
				// to 1, then to 2, and stops because 25 is below 31.
				if ( now_ > 0 && frame < frame_[ now_ ].Frame ) {
					--now_;
					while ( now_ > 0 && frame < frame_[ now_ ].Frame ) {
						--now_;
					}
				} else if( frame >= frame_[ now_ + 1 ].Frame ) {
					++now_;
					while ( frame >= frame_[ now_ + 1 ].Frame ) {
						++now_;
					}
				}
				disp_ = true;
				// PreDisp receives a reference to the array element, so any change it makes stays
				// in frame_.
				if ( AeLayer.PreDisp != null ) {
					AeLayer.PreDisp( ae, ref frame_[ now_ ] );
				}
			} else {
				disp_ = false;
			}
		}

		public void Disp( AePlayer ae )
		{
			// A layer is drawn only while it is both inside its frame range and Visible.
			if ( disp_ && AeLayer.Visible ) {
				AeLayer.Disp( ae, ref frame_[ now_ ] );
			}
		}

		public void UpdatePos( AePlayer ae )
		{
			// Uses the current record regardless of disp_.
			AeLayer.UpdatePos( ae, ref frame_[ now_ ] );
		}
	}
}

}
