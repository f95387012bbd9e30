/*
 * Shows a panel that lists, for one material, item or food, the missions that drop it, and lets
 * the player start a mission by tapping its row. Load builds a screen-space canvas with its own UI
 * camera and scroll view. It asks the server for the open areas and only then loads the panel
 * atlas and AE; LoadCheck raises IsLoadComplete once both have arrived. Init must come next,
 * because it binds AE layers to the scroll view. DispOn fills the header and builds one scroll row
 * per mission, Main handles taps while the state is MAIN, DispOff hides the panel, and Delete
 * releases everything.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Garrimex;
using Dalrenex;

public class DropStatus
{
	/// <summary>
	/// Resources that Load waits for; Length sizes mRecourceLoad so that each entry gets one flag.
	/// </summary>
	private enum LOAD
	{
		ATLAS,
		AE,
		
		Length,
	}
	
	/// <summary>
	/// In NONE, Main ignores taps; in MAIN it handles them. DispOn sets MAIN, and DispOff and the
	/// unavailable-mission dialog set NONE.
	/// </summary>
	private enum STATE
	{
		NONE,
		MAIN,
	}
	
	public enum TYPE
	{
		MATERIAL,
		ITEM,
		FOOD,
		
		Length,
	}

	/// <summary>
	/// Passed to AddContent as the spacing of each mission row.
	/// </summary>
	private const int SCROLL_LINE_INTERVAL = 124;

	public bool IsActive { get; private set; }
	public bool IsSetOk { get; private set; }
	public bool IsLoadComplete { get; set; }
	/// <summary>
	/// One flag per LOAD entry, set by the load callbacks; LoadCheck reports completion only when
	/// all of them are true.
	/// </summary>
	private bool[] mRecourceLoad;
	
	private STATE mState;
	
	private Atlas mAtlas;
	private AePlayer mAe;
	private string mAtlasPath;
	
	/// <summary>
	/// Mission IDs from the drop list for the shown ID; their indices give the row order and the
	/// keys of mCellList.
	/// </summary>
	private List<string> mDropMissionList;
	
	private UniverseMap.AreaTypeDataDic mAreaTypeDataDic;
	
	public System.Action OnChangeToSortie { get; set; }
	/// <summary>
	/// Maps an area ID to its formatted end-time text, which is empty when the server gives none;
	/// rows of weekly or event areas missing here are grayed out and cannot be started.
	/// </summary>
	public Dictionary<string, string> mOpenArea;
	/// <summary>
	/// The main area with the highest MapID among the open areas; its row gets the next-area mark.
	/// </summary>
	private string mNextArea;

	private Canvas mCanvas;
	private ScrollView mScrollView;
	
	public class MissionCell
	{
		public int Index;
		public AePlayer Ae;
		public Atlas Atlas;
		public string MissionId;

		public MissionCell( int _index = -1, AePlayer _cell = null, Atlas _atlas = null, string _missionId = null )
		{
			Index = _index;
			Ae = _cell;
			Atlas = _atlas;
			MissionId = _missionId;
		}
	}
	/// <summary>
	/// Rows keyed by their index in mDropMissionList. An entry is added only when that row's AE
	/// finishes loading, so this can hold fewer rows than the list.
	/// </summary>
	private Dictionary<int, MissionCell> mCellList;

	public void Load ()
	{
		var go = new GameObject ();
		go.name = "Canvas_DropMissionList";
		mCanvas = go.AddComponent<Canvas> ();
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;

		CanvasScaler cs = go.AddComponent<CanvasScaler> ();
		cs.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		cs.referenceResolution = new Vector2 (1920f, 1080f);
		cs.screenMatchMode = CanvasScaler.ScreenMatchMode.MatchHeight;
		cs.referencePixelsPerUnit = 100f;

		GraphicRaycaster gr = go.AddComponent<GraphicRaycaster> ();
		gr.ignoreReversedGraphics = true;
		gr.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		GameObject child = GameObject.Instantiate<GameObject>( (GameObject)Resources.Load("PkgPrefab/ScrollView/ScrollView") );
		
		child.name = "ScrollView";
		child.SetParent (go);
		child.transform.localPosition = Vector3.zero;
		mScrollView = child.GetComponent<ScrollView>();

		// カメラ追加
		var camera = go.AddComponent<Camera>();
		// The camera draws only the UI layer, and the whole hierarchy, including the scroll view
		// parented above, is moved to that layer so this camera sees it.
		camera.cullingMask = 1 << LayerMask.NameToLayer ("UI");
		go.SetLayerAll( LayerMask.NameToLayer ("UI") );	// UI
		camera.depth = 60;
		// With depth 60 and a depth-only clear, this camera draws over lower-depth cameras without
		// erasing their image.
		camera.clearFlags = CameraClearFlags.Depth;
		camera.orthographic = true;
		camera.nearClipPlane = -1;
		camera.farClipPlane = 1;
		camera.orthographicSize = 1;
		
		// Canvas にカメラを紐づけ
		mCanvas.worldCamera = camera;
		// A plane distance of 0 keeps the canvas inside the -1 to 1 clip range set above.
		mCanvas.planeDistance = 0;
		
		IsLoadComplete = false;
		BaseLoader.EnableGauge = false;
		mRecourceLoad = new bool[ (int)LOAD.Length ];
		mCellList = new Dictionary<int, MissionCell>();

		mAreaTypeDataDic = new UniverseMap.AreaTypeDataDic();
		mOpenArea = new Dictionary<string, string>();

		// The atlas and AE loads start only in the open-area callback, so IsLoadComplete cannot
		// become true before the server call answers, whether it succeeds or fails.
		GetOpenArea(
			() => {
				Loader.Atlas.CreateInsertAsync(
					"Atlas/Status/ItemStatus",
					(atlas) => {
						mAtlas = atlas;
						this.mRecourceLoad[(int)LOAD.ATLAS] = true;
						this.LoadCheck();
					},
					false,
					false
				);

				Loader.AePlayer.CreateInsertAsync(
					"Ae/Status/ItemStatus",
					"Atlas/Status/ItemStatus",
					(AePlayer ap) => {
						this.mAe = ap;
						this.mRecourceLoad[(int)LOAD.AE] = true;
						this.LoadCheck();
					}
				);
			}
		);
	}

	/// <summary>
	/// Checks the flags in LOAD order. For example, atlas loaded with the AE still pending gives
	/// false, and whichever callback arrives second sets true.
	/// </summary>
	private void LoadCheck ()
	{
		bool is_load_complete = true;
		for ( int ii = 0; ii < (int)LOAD.Length; ++ii ) {
			if ( mRecourceLoad[ii] == false ) {
				is_load_complete = false;
				break;
			}
		}
		IsLoadComplete = is_load_complete;
	}

	/// <summary>
	/// Every field is guarded by a null check. IsLoadComplete and IsSetOk end up false, so Load and
	/// Init must run again before reuse.
	/// </summary>
	public void Delete ()
	{
		if( mCanvas != null ) {
			GameObject.Destroy( mCanvas.gameObject );
			mCanvas = null;
		}
		
		if( mAe != null ) {
			mAe.Delete();
			mAe = null;
		}
		
		if( mDropMissionList != null ) {
			for( int ii = 0; ii < mDropMissionList.Count; ii++ ) {
				mDropMissionList[ii] = null;
			}
			mDropMissionList.Clear();
			mDropMissionList = null;
		}
		
		if( mAreaTypeDataDic != null ) {
			mAreaTypeDataDic.Clear();
			mAreaTypeDataDic = null;
		}
		
		if( mOpenArea != null ) {
			mOpenArea.Clear();
			mOpenArea = null;
		}
		
		if( mScrollView != null ) {
			mScrollView.Clear();
			mScrollView = null;
		}
		
		if( mCellList != null ) {
			// The keys are row indices, so looping from 0 to Count-1 with ContainsKey reaches each
			// row; here only the AE references are dropped.
			for ( int ii = 0; ii < mCellList.Count; ii ++ ) {
				if( mCellList.ContainsKey( ii ) && mCellList[ ii ] != null ) {
					if( mCellList[ ii ].Ae != null ) {
						mCellList[ ii ].Ae = null;
					}
				}
			}
			mCellList.Clear();
			mCellList = null;
		}
		
		OnChangeToSortie = null;
		mRecourceLoad = null;
		mAtlas = null;
		
		mNextArea = null;
		
		// Releases the panel atlas and the icon atlas path recorded by SetDrop.
		Loader.Atlas.Clear( "Atlas/Status/ItemStatus" );
		if( mAtlasPath != null ) {
			Loader.Atlas.Clear( mAtlasPath );
			mAtlasPath = null;
		}
		IsLoadComplete = false;
		IsSetOk = false;
	}
	
	/// <summary>
	/// Indexes mAe and mScrollView, so it must run after IsLoadComplete is true. It ties the AE
	/// list-area and scroll-bar layers to the scroll view, and the canvas stays hidden until
	/// DispOn.
	/// </summary>
	public void Init ()
	{
		IsSetOk = true;
		BaseLoader.EnableGauge = false;
		mState = STATE.NONE;
		this.mAe["ListAreaPos"] = new ScrollView.AeLayer( mScrollView.DispScrollRect );
		this.mAe["ScrollBar"] = new ScrollView.AeLayer( mScrollView.DispScrollbar );
		
		mCanvas.enabled = false;
	}

	public void Main ()
	{
		switch ( mState ) {
		case STATE.NONE:
			{
			}
			break;
		case STATE.MAIN:
			{
				// スクロールさせないためにここでも判定
				if( mScrollView.IsScrolling == false ) {
					// A tap must fall inside the list area, and at least one row must exist. A row
					// counts only if its TapArea was tapped and its scroll content is currently
					// displayed.
					if( mAe["ListAreaPos"].Tap && mCellList != null && mCellList.Count >= 1 ) {
						for( int ii = 0; ii < mDropMissionList.Count; ii++ ) {
							if( mCellList.ContainsKey( ii ) && mCellList[ ii ] != null ) {
								if ( mCellList[ ii ].Ae != null &&
								   	 mCellList[ ii ].Ae["TapArea"].Tap &&
								   	 mScrollView.m_ScrollContents[ ii ].IsDisp ) {
									// SetUpCell shows Gray1 for weekly or event areas that are
									// absent from mOpenArea, so a visible Gray1 marks a mission
									// that cannot be started.
									if( mCellList[ ii ].Ae["Gray1"].Visible == false ) {
										TouchEffect.Se = "Se/sysse0002";	// キャット
										UniverseMap.ChallengeMissionID = mCellList[ ii ].MissionId;
										if( OnChangeToSortie != null ) {
											OnChangeToSortie.Invoke();
										}
									} else {
										// Setting NONE blocks further taps while the dialog is
										// open; the dialog's OK callback restores MAIN.
										mState = STATE.NONE;
										MessageBox.PlayDialogOK(
												OriginData.SysTexts[ "COMMON_LIST_NOTHING_MISSION" ],
												() => {
														mState = STATE.MAIN;
												}
											);
									}
								}
							}
						}
					}
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Builds rows _index through _max-1 by recursion; for example, three missions give calls for
	/// 0, 1 and 2. Each scroll row is added at once, while its AE and icon atlas load
	/// asynchronously. Both callbacks share the captured ae and atlas locals and call SetUpCell,
	/// which fills the row only when the second of them arrives.
	/// </summary>
	private void MakeSCContents (int _index, int _max)
	{
		string missionID = mDropMissionList[ _index ];
		DataMissionArea areaOrg = OriginData.Areas[ Utility.ToAreaID( missionID ) ];

		AePlayer ae = null;
		Atlas atlas = null;

		ScrollContent scContent = mScrollView.AddContent( SCROLL_LINE_INTERVAL );
		Loader.AePlayer.CreateInsertAsync(
			"Ae/Status/ItemStatusListCell_Mission",
			"Atlas/Status/ItemStatus",
			(ae_line) => {
				ae = ae_line;
				scContent.m_Ae = ae;
				this.mCellList.Add( _index, new MissionCell( _index, ae, mAtlas, missionID ) );
				this.SetUpCell (ae, atlas, missionID);
			}
		);

		Loader.Atlas.CreateInsertAsync (
			"Atlas/UniverseListIcon/" + mAreaTypeDataDic[ areaOrg.AreaType ].GetMissionIcon( missionID ),
			(Atlas _icon) => {
				atlas = _icon;
				this.SetUpCell (ae, atlas, missionID);
			},
			true,
			true
		);

		if ( ( _index + 1 ) < _max  ) {
			MakeSCContents( _index + 1, _max );
		}
	}
	/// <summary>
	/// Does nothing until both the row AE and the icon atlas are present, so the first of the two
	/// load callbacks has no effect.
	/// </summary>
	private void SetUpCell ( AePlayer _ae, Atlas _atlas, string _missionID )
	{
		if ( _ae != null && _atlas != null ) {
			string areaID = Utility.ToAreaID (_missionID);
			DataMissionArea areaOrg = OriginData.Areas[ areaID ];
			AREA_TYPE areaType = areaOrg.AreaType;
			UserFlagData disp = mAreaTypeDataDic[ areaType ].GetMissionFlag( _missionID );
			int missionLavel = mAreaTypeDataDic[ areaType ].GetMissionDifficulty( _missionID );

			// The gray layers are reset first and turned back on below only for weekly or event
			// areas that are not open.
			_ae[ "Gray1" ].Visible = false;
			_ae[ "Gray2" ].Visible = false;
			_ae[ "Gray3" ].Visible = false;

			_ae[ "ListFrameFont1" ].Texture = mAtlas[ mAreaTypeDataDic[ areaType ].mListFrameFont ];
			// Cleared or ended missions get mark 2. Otherwise, only the next main area gets mark
			// 1, and only when the mission is displayed.
			if( disp.Clear || disp.End ) {
				_ae[ "ListMark" ].Texture = mAtlas[ "UniversemapListMark2" ];
			} else if( areaID == mNextArea && disp.Disp ) {
				_ae[ "ListMark" ].Texture = mAtlas[ "UniversemapListMark1" ];
			} else {
				_ae[ "ListMark" ].Texture = null;
			}
			_ae[ "ListFrame1" ].Texture = mAtlas[ mAreaTypeDataDic[ areaType ].mListFrameTex ];
			_ae[ "ListFrame2" ].Texture = mAtlas[ mAreaTypeDataDic[ areaType ].mListFrameTex ];
			_ae[ "ListIconBG" ].Texture = _atlas[ 0 ];
			_ae[ "EventFrameL" ].Visible = false;
			_ae[ "EventFrameC" ].Visible = false;
			_ae[ "EventFrameR" ].Visible = false;
			_ae[ "EventFont" ].Visible = false;

			_ae[ "AreaLv" ].String = string.Format( OriginData.SysTexts[ "UNIVERSEMAP_MISSION_LEVEL" ], missionLavel );

			// Weekly areas take their text from a system text keyed by area ID plus _INFO, event
			// areas show the end-time text from mOpenArea, and other area types show none. When
			// the area call failed, mOpenArea holds every area, so no row is grayed.
			if( areaType == AREA_TYPE.WEEKLY_AREA ) {
				_ae[ "ExplanationText" ].String = OriginData.SysTexts[ areaID + "_INFO" ];
				if( mOpenArea.ContainsKey( areaID ) == false ) {
					_ae[ "Gray1" ].Visible = true;
					_ae[ "Gray2" ].Visible = true;
					_ae[ "Gray3" ].Visible = true;
				}

			} else if( areaType == AREA_TYPE.EVENT_AREA ) {
				if( mOpenArea.ContainsKey( areaID ) == true ) {
					_ae[ "ExplanationText" ].String = mOpenArea[ areaID ];
				} else {
					_ae[ "Gray1" ].Visible = true;
					_ae[ "Gray2" ].Visible = true;
					_ae[ "Gray3" ].Visible = true;
				}
			} else {
				_ae[ "ExplanationText" ].String = string.Empty;
			}
			_ae[ "AreaName" ].String = mAreaTypeDataDic[ areaType ].GetMissionName( _missionID );

			_ae.Play();
		}
	}
	
	/// <summary>
	/// Fills mOpenArea and mNextArea from the server's area list and calls _cb on both success and
	/// failure.
	/// </summary>
	private void GetOpenArea ( System.Action _cb = null )
	{
		WebAPI.Mission.area(
			() => {
				// レスポンス取得
				var json = BaseAPI.getData( BaseAPI.DATA.AREAS );
				for( int ii = 0 ; ii < json.Count ; ii ++ )
				{
					// エリアID
					string areaId = BaseAPI.getString( json, ii, BaseAPI.DATA.AREA );
					string endTime = BaseAPI.getString( json, ii, BaseAPI.DATA.END_AT );
					// A non-empty end time becomes month, day and HH:mm text, which a second
					// system-text template then wraps; an empty end time is stored as it is.
					if( string.IsNullOrEmpty( endTime ) == false ) {
						System.DateTime dt = Utility.ToDateTime( endTime );
						endTime = string.Format( OriginData.SysTexts[ "UNIVERSEMAP_EVENTTIME_LIST" ], dt.Month, dt.Day, dt.ToString( "HH:mm" ) );
						endTime = string.Format( OriginData.SysTexts[ "UNIVERSEMAP_EVENTTIME_COLOR" ], endTime );
					}
					// Dictionary.Add throws if the response lists the same area twice.
					mOpenArea.Add( areaId, endTime );
				}

				// 次開くエリアを知る
				foreach( var item in mOpenArea ) {
					if( OriginData.Areas[ item.Key ].AreaType == AREA_TYPE.MAIN_AREA ) {
						if( string.IsNullOrEmpty( mNextArea ) == false ) {
							if( OriginData.Areas[ mNextArea ].MapID >= OriginData.Areas[ item.Key ].MapID ) {
								continue;
							}
						}
						mNextArea = item.Key;
					}
				}
				if( _cb != null ) {
					_cb();
				}
			},
			() => {
				// オープンエリアリストアップ
				foreach( string key in OriginData.Areas.List.Keys ) {
					mOpenArea.Add( key, "" );
				}
				if( _cb != null ) {
					_cb();
				}
			}
		);
	}
	
	public void Disp()
	{
		if( mAe != null ) {
			mAe.Disp();
		}
	}
	
	/// <summary>
	/// SetDrop must run before the rows are built, because it sets mDropMissionList. Earlier cells
	/// and scroll rows are cleared below so that a new ID doesn't mix with the previous one.
	/// </summary>
	public void DispOn ( TYPE _type, string _id )
	{
		TouchEffect.Se = "Se/sysse0012";	// キャンセル
		IsActive = true;
		
		mAe.Play ();
		mState = STATE.MAIN;
		SetDrop( _type, _id );
		if ( BaseLoader.IsBusy == false ) {
			Loader.AePlayer.Clear ();
		}
		mCanvas.enabled = true;

		mCellList.Clear();
		mScrollView.Clear();
		mScrollView.gameObject.SetActive( true );
		// 最初の受け取りとか、スクロールあるかないかで動いてやらないと落ちる時がある
		mScrollView.m_ScrollRect.enabled = true;
		mScrollView.m_Scrollbar.gameObject.SetActive( true );
		// 1.0 is the top of a vertical ScrollRect, so each showing starts at the first row.
		mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;
		if ( mDropMissionList.Count > 0 ) {
			BaseLoader.EnableGauge = false;
			MakeSCContents( 0, mDropMissionList.Count );
		}
	}

	public void DispOff ()
	{
		IsActive = false;

		mAe.Stop ();
		mState = STATE.NONE;

		CloseSC ();
	}

	/// <summary>
	/// Zeroing the velocity stops leftover scroll inertia from carrying into the next showing.
	/// </summary>
	private void CloseSC ()
	{
		mScrollView.m_Scrollbar.gameObject.SetActive( false );
		mScrollView.Stop();
		mCanvas.enabled = false;
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	/// <summary>
	/// Fills the header for one ID: drop missions, name, text, icon and rank stars. The icon path
	/// is kept in mAtlasPath so that Delete can release it.
	/// </summary>
	private void SetDrop ( TYPE _type, string _id )
	{
		RANK rank = RANK.NONE;
		RANK maxRank = RANK.NONE;
		
		mAtlasPath = null;
		mDropMissionList = UserData.DropList.GetDropMissionList( _id );
		
		mAe.Play ();
		mAe["NoData"].String = OriginData.SysTexts["STARMAP_DROPLIST_NODATA"];
		mAe["NoData"].Visible = ( mDropMissionList.Count <= 0 );
		mAe[ "Item" ].Texture = null;
		mAe[ "ItemBig" ].Texture = null;
		mAe[ "LabelFont1" ].Visible = true;
		mAe[ "Label1_1" ].Visible = true;
		mAe[ "Label1_2" ].Visible = true;

		switch ( _type ) {
		case TYPE.MATERIAL:
			rank = maxRank = OriginData.Materials[ _id ].Rank;
			mAtlasPath = OriginData.MaterialToIconPath( _id );
			mAe["Name"].String = OriginData.Materials[ _id ].Name;
			mAe["DetailText"].String = OriginData.Materials[ _id ].Explain;
			break;
		// Items have no rank, so rank stays NONE and every star is hidden below.
		case TYPE.ITEM:
			mAtlasPath = OriginData.ItemToIconPath( _id );
			mAe["Name"].String = OriginData.Items[ _id ].Name;
			mAe["DetailText"].String = OriginData.Items[ _id ].Text;
			break;
		case TYPE.FOOD:
			rank = maxRank = OriginData.Foods[ _id ].Rank;
			mAtlasPath = OriginData.FoodsToPath( _id );
			mAe["Name"].String = OriginData.Foods[ _id ].Name;
			mAe["DetailText"].String = OriginData.Foods[ _id ].Text;
			break;
		}
		// The icon loads asynchronously, and its first sprite fills the Item layer, which was
		// cleared above so that a previous icon doesn't linger.
		Loader.Atlas.CreateInsertAsync(
			mAtlasPath,
			(Atlas atlas) => {
				mAe[ "Item" ].Texture = atlas[ 0 ];
			},
			true,
			true
		);

		// There are eight star layers. For example, a rank whose value is 3 shows Rank1 to Rank3
		// with ListRarityStar2 and hides Rank4 to Rank8.
		for ( int ii = 1; ii <= 8; ii ++ ) {
			if( rank == RANK.NONE
			   || maxRank < (RANK)ii ) {
				mAe[ "Rank" + ii ].Visible = false;
			} else {
				mAe[ "Rank" + ii ].Visible = true;
				mAe[ "Rank" + ii ].Texture =
						( ii <= (int)rank )
						? mAtlas[ "ListRarityStar2" ]
						: mAtlas[ "ListRarityStar1" ];
			}
		}
	}
}
