/*
 * Runs a mission map room. It builds one StrategyMasu per map event point, draws the route lines
 * between them, and moves a team flag from point to point through a frame-by-frame state machine.
 * ResourceLoad queues the asset loads, and DispStart instantiates the map, markers and lines and
 * picks the starting state from the saved strategy progress. UpdateMain calls UpdateState on each
 * active frame and then draws the markers, animations and overlays. Each state walks through
 * mSubState steps; server calls and dialogs advance it from their callbacks while the steps in
 * between just wait, and battles or the mission's end leave the room through ChangeRoom or
 * ChangeScene.
 */
using System.Collections.Generic;

using UnityEngine;

public class MissionMap : BaseRoom {
	/// <summary>
	/// Pairs a route line's GameObject and LineRenderer with the two event indexes it joins. As a
	/// struct, an element read from mLineObjData is a copy, but its LineRender still refers to the
	/// same renderer, so calling methods on it changes the drawn line.
	/// </summary>
	private struct LineObjData
	{
		public GameObject LineObj;
		public LineRenderer LineRender;

		/// <summary>
		/// Event index where the line begins; LineColorSet matches it against
		/// UserData.Strategy.Passing.
		/// </summary>
		public int start;
		/// <summary>
		/// Event index where the line ends. Direction matters, because LineColorSet matches start
		/// and then end in that order.
		/// </summary>
		public int end;

		public LineObjData(GameObject obj,LineRenderer render,int _start,int _end)
		{
			LineObj = obj;
			LineRender = render;
			start = _start;
			end = _end;
		}
	}
    /// <summary>
    /// One map point. It owns the marker object placed at the event's position, the outgoing
    /// branches used to pick the next point, and the optional character and rank icons drawn over
    /// the marker. Init must run before Reload, NextEval, IsTerminal or GetPointState, since those
    /// read the map, index and branch list that Init fills.
    /// </summary>
    public class StrategyMasu {
        /// <summary>
        /// Marker look of a point. The numeric value indexes PrefabNames, so the two lists must
        /// stay in the same order.
        /// </summary>
        public enum POINT_STATE {
            NOT_CLEAR,
            CLEAR,
            CLEAR_BOSS,
            CLEAR_RESOURCE,
            SECRET,
        }

        /// <summary>
        /// Marker prefab per POINT_STATE value, in enum order; for example CLEAR_RESOURCE (3)
        /// selects MoveCursor_ClearS.
        /// </summary>
        private static readonly string[] PrefabNames = {
            "MoveCursor",
            "MoveCursor_Clear",
            "MoveCursor_Boss",
            "MoveCursor_ClearS",
            "MoveCursor_Invisible"
        };

        /// <summary>
        /// Position of this point in mMap.Event and mMasu; it is -1 until Init runs.
        /// </summary>
        public int Index { get; private set; }

        public int MapNo { get; private set; }

        public Vector3 Position { get; private set; }

        public EVENT_OBJECT EventType { get; private set; }

        /// <summary>
        /// True when Init found no MapBranch starting at this point; State_MarchCheck treats such a
        /// point as the end of the route.
        /// </summary>
        public bool IsTerminal { get { return Next.Count == 0; } }

        public GameObject Marker { get; private set; }

        public bool IsCharaEvent { get; private set; }

        public DataGirlsEvent CharaEvent { get; private set; }

        /// <summary>
        /// Uniform local scale applied to each marker instance, both in Init and when Reload swaps
        /// the prefab.
        /// </summary>
        private readonly Vector3 Scale = new Vector3( 5.0f, 5.0f, 5.0f );

        /// <summary>
        /// Character icon atlas, filled by the SetCharaEvent load callback; Disp draws nothing for
        /// it while it is null.
        /// </summary>
        private Garrimex.Atlas mIcon;
        private Garrimex.Atlas mAtlas;
        /// <summary>
        /// Rank badge that GetPointState sets when a boss or enemy point has an S rank; Disp draws
        /// it offset from the marker.
        /// </summary>
        private Garrimex.Atlas.Texture mRankIcon;

        private int[] Param;

        /// <summary>
        /// Branches whose pos equals Index, kept in MapBranch order so that NextEval picks the
        /// first one whose commands pass.
        /// </summary>
        private List<BranchData> Next;

        /// <summary>
        /// Map data that GetPointState and Reload read; it is set in Init.
        /// </summary>
        private DataBattleMap mMap;
        private POINT_STATE mState;

        public StrategyMasu() {
            Index = -1;
            Position = Vector3.zero;
            EventType = EVENT_OBJECT.NONE;
            Marker = null;
            IsCharaEvent = false;

            mIcon = null;
            mRankIcon = null;
            Param = null;
            Next = null;
        }

        /// <summary>
        /// Queues asynchronous loads of all marker prefabs so that Init and Reload can later
        /// instantiate them by the same path.
        /// </summary>
        public static void Load() {
            for( int i = 0; i < PrefabNames.Length; i++ ) {
                Loader.Model.CreateAsync( "Model/Effect/" + PrefabNames[i], null );
            }
        }

        /// <summary>
        /// Drops the atlas references, destroys the marker and empties the branch list; Init would
        /// rebuild both.
        /// </summary>
        public void Delete() {
            mIcon = null;
            mRankIcon = null;
            mAtlas = null;
            Object.Destroy( Marker );
            if( Next != null ) {
                Next.Clear();
            }
        }

        /// <summary>
        /// Places the point's marker under parent and copies the event's parameters and outgoing
        /// branches from map. mAtlas is assigned before GetPointState runs, because an S-ranked
        /// boss or enemy point looks up its rank badge in it.
        /// </summary>
        public void Init( DataBattleMap map, int index, GameObject parent, Garrimex.Atlas atlas ) {
            Index = index;
            mMap = map;

            // Map points store height in z, so y and z are swapped for Unity: a point (10, 20, 3)
            // lands at local (10, 3, 20).
            Position = new Vector3( map.Event[index].point.x, map.Event[index].point.z, map.Event[index].point.y );
            mAtlas = atlas;

            // Index and mMap are already set at this point, which GetPointState needs in order to
            // look up the rank.
            mState = GetPointState( map.Event[index].type );
            Marker = Loader.Model.CreateInstance( "Model/Effect/" + PrefabNames[( int )mState] );
            Marker.transform.SetParent( parent.transform );
            Marker.transform.localPosition = Position;
            Marker.transform.localScale = Scale;

            EventType = map.Event[index].type;
            // Copies the parameter values into a new array instead of holding the map's array.
            Param = new int[map.Event[index].param.Length];
            for( int i = 0; i < Param.Length; i++ ) {
                Param[i] = map.Event[index].param[i];
            }

            Next = new List<BranchData>();
            // Collects each branch leaving this point; an empty result makes IsTerminal true.
            foreach( var val in map.MapBranch ) {
                if( index == val.pos ) {
                    Next.Add( val );
                }
            }
        }

        /// <summary>
        /// Recomputes the marker state from the current rank. When it differs, the marker is
        /// replaced with the matching prefab under the same parent, position and scale.
        /// </summary>
        public void Reload() {
            // 変更されていなければ何もしない
            var state = GetPointState( mMap.Event[Index].type );
            if( mState == state ) {
                return;
            }
            mState = state;

            // The parent is read before Destroy so that the new marker takes the old one's place
            // in the hierarchy.
            var trans = Marker.transform.parent;
            Object.Destroy( Marker );
            Marker = Loader.Model.CreateInstance( "Model/Effect/" + PrefabNames[( int )mState] );
            Marker.transform.SetParent( trans );
            Marker.transform.localPosition = Position;
            Marker.transform.localScale = Scale;
        }

        /// <summary>
        /// Returns next_pos of the first branch whose commands all evaluate true, or -1 if none do.
        /// A branch with no commands passes at once. Example: branch A with commands true and false
        /// fails, branch B with one true command passes, so B.next_pos is returned.
        /// </summary>
        public int NextEval() {
            int next = -1;
            foreach( var nxt in Next ) {
                bool flag = true;
                // コマンドとAND演算 ( 今は分岐してないが、ORになったとき用 )
                foreach( var command in nxt.command ) {
                    // &= evaluates every command of the branch, even after one has already failed.
                    flag &= command.Eval();
                }

                if( flag ) {
                    return nxt.next_pos;
                }
            }
            return next;
        }

        /// <summary>
        /// Needs the Marker created by Init; MainVisibleOff and State_Event use it to hide markers.
        /// </summary>
        public void SetVisible( bool visible ) {
            Marker.SetActive( visible );
        }

        /// <summary>
        /// Marks the point as a character event and starts loading that character's icon; mIcon is
        /// set only when the load finishes.
        /// </summary>
        public void SetCharaEvent( DataGirlsEvent ev ) {
            IsCharaEvent = true;
            CharaEvent = ev;
            Loader.Atlas.CreateAsync( OriginData.GirlsToHexAtlas( CharaEvent.GirlID ),
                ( Garrimex.Atlas atlas ) => { mIcon = atlas; } );
        }

        /// <summary>
        /// Projects the marker into screen space and converts the result to sprite coordinates. It
        /// then draws the character icon (104×104, +61.2 in y) and the rank badge (60×60, -30 in y)
        /// there. A missing or inactive marker draws nothing.
        /// </summary>
        public void Disp( Camera cam ) {
            if( Marker != null && Marker.activeSelf ) {
                var pos = cam.WorldToScreenPoint( Marker.transform.position );
                pos = Dalrenex.Utility.UnityToSxPosition( pos );

                if( mIcon != null ) {
                    Garrimex.Sprite.Disp( mIcon[0], pos.x, pos.y + 61.2f, 104.0f, 104.0f, Garrimex.Attribute.NORMAL );
                }

                if( mRankIcon != null ) {
                    Garrimex.Sprite.Disp( mRankIcon, pos.x, pos.y - 30.0f, 60.0f, 60.0f, Garrimex.Attribute.NORMAL );
                }
            }
        }

        /// <summary>
        /// Maps the event type and the stored rank of this point to a marker state, in priority
        /// order: start point, unranked secret point, unranked point, boss, enemy, resource, then
        /// plain clear. As a side effect, an S rank on a boss or enemy point sets mRankIcon.
        /// Example: an ENEMY point ranked S returns CLEAR and sets the badge, while an unranked
        /// secret point returns SECRET whatever its type.
        /// </summary>
        public POINT_STATE GetPointState( EVENT_OBJECT type ) {
            if( type == EVENT_OBJECT.START ) {
                return POINT_STATE.CLEAR;
            }

            // The rank is keyed by the map number and the event's masu name, not by Index.
            RESULT rank = UserData.StageScore.GetRank( mMap.MapNo, mMap.Event[Index].masu );

            if( mMap.Event[Index].secret && rank == RESULT.NONE ) {
                return POINT_STATE.SECRET;
            }

            if( rank == RESULT.NONE ) {
                return POINT_STATE.NOT_CLEAR;
            }
            if( ( type == EVENT_OBJECT.BIGBOSS ) || ( type == EVENT_OBJECT.BOSS ) ) {
                if( rank == RESULT.S ) {
                    mRankIcon = mAtlas["SRankClear"];
                }
                return POINT_STATE.CLEAR_BOSS;
            }
            if( type == EVENT_OBJECT.ENEMY ) {
                if( rank == RESULT.S ) {
                    mRankIcon = mAtlas["SRankClear"];
                }
                return POINT_STATE.CLEAR;
            }
            if( type == EVENT_OBJECT.RESOURCES ) {
                return POINT_STATE.CLEAR_RESOURCE;
            }
            return POINT_STATE.CLEAR;
        }
    }

    /// <summary>
    /// Slots in mAe. MAX gives the array length, and DispStart and the states index mAe by these
    /// values.
    /// </summary>
    private enum AE {
        LOCATION = 0,
        GO_OR_BACK,
        TARGET,
        TARGET_ENEMY,
        TARGET_BOSS,
        TARGET_NOTHING,
        CHARA_EVENT,
        SKIP_BUTTON,
        MAX
    }

    /// <summary>
    /// Static reference to the live room. It is set in Init or ResourceLoad when empty and cleared
    /// in ResourceDelete.
    /// </summary>
    public static MissionMap sMissionMap;

    [SerializeField]
    private SpaceMap_Camera m_SpaceMapCamera;

    /// <summary>
    /// Top-level states that UpdateState dispatches. INIT has no case there, and NONE does nothing,
    /// which Puase and the room changes use to halt the flow.
    /// </summary>
    public enum STATE {
        NONE,
        INIT,
        START,
        MARCH_CHECK,
        COST_CHECK,
        ROUTE_CHECK,
        TARGET_SELECT,
        BATTLE_START_UI,
        MARCH,
        EVENT,
        EVENT_BATTLE,
        EVENT_RESOURCE,
        COST_NG,
        MSG_WITHDRAWAL,
        ESCAPE,
        WITHDRAWAL,
        END_EVENT,

        FRIEND_APPLICATION,
        CHARA_EVENT_END,
        CHECK_REVIVAL,
        SIMPLE_SHOP,

        QUIT,
    }

    private FriendApplication mFriendApp;
    private GirlsRevival mGirlsRevival;
    private CinemaPlayer mWarpStart;
    private CinemaPlayer mWarpEnd;
    private StrategyConsole mConsole;
    private SimpleShop mSimpleShop;
    /// <summary>
    /// True when the screen was tapped anywhere in the 1920×1080 area this frame, except when the
    /// tap hit the skip toggle, so that toggling skip does not also advance a waiting dialogue.
    /// </summary>
    private bool DisplayTap { get {
        if( ( mAe != null ) && ( mAe[( int )AE.SKIP_BUTTON] != null ) && mAe[( int )AE.SKIP_BUTTON]["Switching"].Tap ) {
            return false;
        }
        return Garrimex.Touch.CheckTap( 0.0f, 0.0f, 1920.0f, 1080.0f, 0 );
    } }
    /// <summary>
    /// Set to true by GetMapDirectionSkip once the server's skip setting has been read.
    /// </summary>
    public static bool Ready;
    public STATE mState;
    /// <summary>
    /// Holds the state that Puase replaced with NONE, for Resume to restore.
    /// </summary>
    public STATE mStateTemp;

    /// <summary>
    /// Step within the current state. ChangeState resets it to 0, asynchronous callbacks advance
    /// it, and State_BattleStartUI parks it at -1 while a dialog is open.
    /// </summary>
    private int mSubState;

    /// <summary>
    /// Current and target point indexes into mMasu; they are sent to the server through StrategyIn
    /// and MarchIn.
    /// </summary>
    private int mMasuNow;
    private int mMasuNext;

    private string mMapNo;
    private int mTeamNo;

    private StrategyUnit mUnit;
    private StrategyData.STATE mStrategyState;

    private float m_Zoom;

    /// <summary>
    /// While false, during warp cinematics, markers, lines and overlays are not drawn, and the
    /// camera, unit and location icon stop updating.
    /// </summary>
    private bool bDisp;

    private TeamData mBattleTeam;
    private TeamData mMainTeam;
    private DataBattleMap mMap;

    private GameObject mMapObject;
    private EventCutin mEventCutin;
    private Garrimex.AePlayer mTargetAe;
    private List<GameObject> mFieldObject;

    private int mGetResourceNum;
    private RESOURCE_TYPE mGetResourceType;
    private string mGetItemId;
    private string mGetMaterialId;
    private int mGetMaterialnum;

    /// <summary>
    /// One entry per map event point, in the same order as mMap.Event.
    /// </summary>
    private StrategyMasu[] mMasu;

    private Garrimex.Atlas mGirlFullAtlas;
    private Garrimex.Atlas mStrategyMapAtlas;

    private List<HoldGirl> mDeadGirl;
    /// <summary>
    /// True when the current target has an S rank and at least one battle skip item is held.
    /// </summary>
    private bool mSkipEnable;
    private List<Shop.Product> mBattleShopItems;

    /// <summary>
    /// Whether movement and dialogue presentation is skipped. It is static, so the choice carries
    /// over between visits, and GetMapDirectionSkip also sets it from the server. The tutorial
    /// ignores it.
    /// </summary>
    private static bool sMapDirectionSkip = true;
    /// <summary>
    /// Lets the skip toggle react to taps. It is cleared during the black-fade move and set again
    /// when a resource reward is shown or the room opens.
    /// </summary>
    private bool mDirectionSkipEnable;

    private List<LineObjData> mLineObjData;

    protected override void Init() {
        if( sMissionMap == null ) {
            sMissionMap = this;
        }
    }

    protected override void Quit() {}

    /// <summary>
    /// Reads the saved progress from UserData.Strategy, builds the team unit and helper dialogs,
    /// and allocates one StrategyMasu per event. It then queues the map, field object, line, marker
    /// and animation loads. The animation players and atlases arrive through callbacks, and
    /// DispStart dereferences them directly.
    /// </summary>
    public override void ResourceLoad() {
        if( sMissionMap == null ) {
            sMissionMap = this;
        }

        // Sized by AE.MAX. Each slot stays null until its load callback runs, and UpdateMain and
        // DisplayTap check for that.
        mAe = new Garrimex.AePlayer[( int )AE.MAX];
        // 引数受け取り
        mMapNo = UserData.Strategy.MapNo;
        mTeamNo = UserData.Strategy.TeamNo;
        mMasuNow = UserData.Strategy.PointNow;
        mMasuNext = UserData.Strategy.PointNext;
        mStrategyState = UserData.Strategy.State;

        mMap = MissionMapBase.Data.MapData;
        // 出撃チーム構築
        mBattleTeam = UserData.Strategy.BattleTeam;
        mMainTeam = UserData.Teams[mTeamNo];
        mUnit = new StrategyUnit( mBattleTeam );

        StartagyCommandBase.TeamNo = mTeamNo;

        mFriendApp = new FriendApplication();
        mGirlsRevival = new GirlsRevival();
        mSimpleShop = new SimpleShop();

        mEventCutin = MissionMapBase.Data.EventCutin;

        // Markers are created empty here and positioned later in DispStart; SetCharaEvent below
        // only needs the instances, not Init.
        mMasu = new StrategyMasu[mMap.EventObjectNum];
        for( int i = 0; i < mMasu.Length; i++ ) {
            mMasu[i] = new StrategyMasu();
        }

        Loader.Atlas.CreateAsync( "Atlas/StrategyMap", ( Garrimex.Atlas atlas ) => { mStrategyMapAtlas = atlas; } );

        Loader.AePlayer.CreateAsync( "Ae/GoOrBack", "Atlas/StrategyMap",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.GO_OR_BACK] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/MissionMapTarget", "Atlas/MissionMapTarget",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.TARGET] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/MissionMapTargetBoss", "Atlas/MissionMapTarget",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.TARGET_BOSS] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/MissionMapTargetEnemy", "Atlas/MissionMapTarget",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.TARGET_ENEMY] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/MissionMapTargetNothing", "Atlas/MissionMapTarget",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.TARGET_NOTHING] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/LocationIcon", "Atlas/MissionMapTarget",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.LOCATION] = ap; } );

        Loader.AePlayer.CreateAsync( "Ae/MapDirectionSkip", "Atlas/StrategyMap",
            ( Garrimex.AePlayer ap ) => { mAe[( int )AE.SKIP_BUTTON] = ap; } );

        Loader.Model.CreateAsync( OriginData.MapNoToStrategyMapPath( mMap.MapNo, "Model/Env/" ) );

        Loader.Model.CreateAsync( "Model/FieldObject/" + "MissionMapLine" );
        foreach( var obj in mMap.MapObject ) {
            Loader.Model.CreateAsync( "Model/FieldObject/" + obj.type );
        }

        StrategyMasu.Load();
        // Points that carry a character event receive its data now, so their icon loads are queued
        // with the rest.
        for( int i = 0; i < mMap.EventObjectNum; i++ ) {
            string evgirl = mMap.GetCharaEvent( i );
            if( !string.IsNullOrEmpty( evgirl ) ) {
                mMasu[i].SetCharaEvent( OriginData.GirlsEvents[evgirl] );
            }
        }

        mWarpStart = new CinemaPlayer( "Model/Camera/StrategyWarpStart01" );
        mWarpEnd = new CinemaPlayer( "Model/Camera/StrategyWarpEnd01" );

        mUnit.Load();
        mConsole = new StrategyConsole();
        mConsole.Load( mBattleTeam, mMainTeam );
    }

    /// <summary>
    /// Releases animations, markers, the unit, dialogs, cinematics, the map, field objects and
    /// lines, nulling each field so that a second call skips what is already gone. It also clears
    /// sMissionMap.
    /// </summary>
    public override void ResourceDelete() {
        if( mAe != null ) {
            for( int i = 0; i < mAe.Length; i++ ) {
                if( mAe[i] != null ) {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }

        if( mConsole != null ) {
            mConsole.Delete();
            mConsole = null;
        }
        if( mMasu != null ) {
            for( int i = 0; i < mMasu.Length; i++ ) {
                if( mMasu[i] != null ) {
                    mMasu[i].Delete();
                    mMasu[i] = null;
                }
            }
        }
        if( mUnit != null ) {
            mUnit.Delete();
            mUnit = null;
        }

        if( mFriendApp != null ) {
            mFriendApp.Delete();
            mFriendApp = null;
        }
        if( mGirlsRevival != null ) {
            mGirlsRevival.Delete();
            mGirlsRevival = null;
        }
        if( mSimpleShop != null ) {
            mSimpleShop.Delete();
            mSimpleShop = null;
        }
        if( mWarpEnd != null ) {
            mWarpEnd.Delete();
            mWarpEnd = null;
        }
        if( mWarpStart != null ) {
            mWarpStart.Delete();
            mWarpStart = null;
        }

        if( mMapObject != null ) {
            Garrimex.UnityEx.Delete( mMapObject );
            mMapObject = null;
        }
        if( mFieldObject != null ) {
            for( int i = 0; i < mFieldObject.Count; i++ ) {
                Destroy( mFieldObject[i] );
            }
            mFieldObject.Clear();
            mFieldObject = null;
        }
        sMissionMap = null;

        LineDelete();
    }

    /// <summary>
    /// Freezes the flow by switching to NONE. mSubState is kept, so Resume continues from the same
    /// step.
    /// </summary>
    public void Puase() {
        mStateTemp = mState;
        mState = STATE.NONE;
    }

    public void Resume() {
        mState = mStateTemp;
    }

    /// <summary>
    /// Instantiates the map, field objects, markers and lines, and configures the camera,
    /// cinematics and texts; InitState then chooses where to resume. mAe entries and
    /// mStrategyMapAtlas are dereferenced without checks here.
    /// </summary>
    public override void DispStart() {
        SetActive( true );

        bDisp = true;

        mAe[( int )AE.LOCATION].Play();

        // マップ初期化
        mMapObject = Loader.Model.CreateInstance( OriginData.MapNoToStrategyMapPath( mMap.MapNo, "Model/Env/" ) );
        mMapObject.transform.SetParent( transform );
        // Centres the map model on the grid: GridW 100 and GridH 60 give (50, 0, 30).
        mMapObject.transform.localPosition = new Vector3( mMap.GridW * 0.5f, 0.0f, mMap.GridH * 0.5f );

        mFieldObject = new List<GameObject>();
        foreach( var obj in mMap.MapObject ) {
            var o = Loader.Model.CreateInstance( "Model/FieldObject/" + obj.type );
            o.transform.SetParent( transform );
            o.transform.localPosition = new Vector3( obj.point.x, 0.0f, obj.point.y );
            // Field objects whose definition has Rotate set get a random orientation on all three
            // axes each time the room opens.
            o.transform.localEulerAngles = ( OriginData.FieldObjects[obj.type].Rotate == true )
                                        ? new Vector3( Random.Range( 0.0f, 360.0f ), Random.Range( 0.0f, 360.0f ), Random.Range( 0.0f, 360.0f ) )
                                        : Vector3.zero;

            mFieldObject.Add( o );
        }

        m_Zoom = -60.0f;

        // カメラ初期化
        m_SpaceMapCamera.mapSize = new Vector3( mMap.GridW, 0.0f, mMap.GridH );
        m_SpaceMapCamera.minZoom = m_Zoom;
        m_SpaceMapCamera.position = new Vector3( mMap.GridW / 2.0f, 0.0f, mMap.GridH / 2.0f );
        m_SpaceMapCamera.zoom = m_Zoom;
        m_SpaceMapCamera.focusLock = true;
        // The camera stays off until InitState or a state enables it and starts a focus.
        m_SpaceMapCamera.enabled = false;

        for( int i = 0; i < mMasu.Length; i++ ) {
            // Needs mStrategyMapAtlas, because GetPointState looks up rank badges in it.
            mMasu[i].Init( mMap, i, gameObject, mStrategyMapAtlas );
        }

        CreateLine();

        mConsole.Init();
        mUnit.Init( gameObject );

        BaseLoader.EnableGauge = false;

        mWarpStart.Init();
        // Both cinematics hide the map overlay after their first transition and show it again
        // before their last.
        mWarpStart.OnFirstTransEnd = MainVisibleOff;
        mWarpStart.OnLastTransStart = MainVisibleOn;

        mWarpEnd.Init();
        mWarpEnd.OnFirstTransEnd = MainVisibleOff;
        mWarpEnd.OnLastTransStart = MainVisibleOn;

        // テキスト代入
        mAe[( int )AE.GO_OR_BACK]["ReturnText"].String = OriginData.SysTexts["MISSION_MAP_RETURN"];
        mAe[( int )AE.GO_OR_BACK]["ForwardText"].String = OriginData.SysTexts["MISSION_MAP_FORWARD"];
        mAe[( int )AE.GO_OR_BACK]["HintFont"].String = OriginData.SysTexts["HINT_MISSION_MAP"];

        // スキップ切り替えボタン初期化
        mAe[( int )AE.SKIP_BUTTON].Play();
        // SkipSwitching2 is shown when skip is on and this is not the tutorial; UpdateSkipButton
        // swaps the picture on each toggle.
        mAe[( int )AE.SKIP_BUTTON]["Switching"].Texture = ( sMapDirectionSkip == true ) && ( UserData.Root.IsTutorial == false )
            ? mStrategyMapAtlas["SkipSwitching2"]
            : mStrategyMapAtlas["SkipSwitching1"];
        mDirectionSkipEnable = true;

        // Missions whose star-system area name contains the given text hide the skip toggle and
        // every battle-skip control.
        if( OriginData.Areas[OriginData.Missions[mMapNo].StarSystemID].Name.Contains( "特殊ミッション" ) ) {
            mAe[( int )AE.SKIP_BUTTON]["Switching"].Visible = false;
            mAe[( int )AE.GO_OR_BACK]["SkipTicket"].Visible = false;
            mAe[( int )AE.GO_OR_BACK]["SkipTicketSP"].Visible = false;
            mAe[( int )AE.GO_OR_BACK]["BattleSkipSPNum"].Visible = false;
            mAe[( int )AE.GO_OR_BACK]["BattleSkipNum"].Visible = false;
            mAe[( int )AE.GO_OR_BACK]["SkipButton"].Visible = false;
        }

        BgmPlayer.Play( "Bgm/bgm003", 0.5f, true );
        // Runs last, because it may place the unit and focus the camera, which need the markers
        // and camera set up above.
        InitState();
    }

    public override void DispEnd() {
        SetActive( false );
    }

    public override void UpdateStart() {
        SetActive( true );
        IsActive = true;
        ChangeRoom = -1;
    }

    public override void UpdateEnd() {
        IsActive = false;
        ChangeRoom = -1;
    }

    /// <summary>
    /// The state machine runs only while the room is active, but drawing continues whenever the
    /// object is active, even when IsActive is false.
    /// </summary>
    protected override void UpdateMain() {
        if( IsActive ) {
            UpdateState();
        }

        if( gameObject.activeSelf ) {
            // All 2D elements are drawn on the front layer, and the main layer is restored
            // afterwards.
            Garrimex.Graphic.SetLayer( Garrimex.Layer.FRONT );
            if( bDisp ) {
                for( int i = 0; i < mMasu.Length; i++ ) {
                    mMasu[i].Disp( m_SpaceMapCamera.getCamera );
                }

                // Draws every loaded animation slot, including the character-event slot after its
                // state has ended, which lets its out animation finish.
                for( int i = 0; i < mAe.Length; i++ ) {
                    if( mAe[i] != null ) {
                        mAe[i].Disp();
                    }
                }

                //スコアコンソール
                mConsole.Disp();

                //イベント
                mEventCutin.Disp();

                mFriendApp.Disp();
                mGirlsRevival.Disp();
                mSimpleShop.Disp();
            }
            Garrimex.Graphic.SetLayer( Garrimex.Layer.MAIN );
        }
    }

    /// <summary>
    /// Runs one frame of the current state. It then updates the cutin and the skip toggle and,
    /// while the map is visible, the camera, the unit and the location icon that follows the flag.
    /// </summary>
    void UpdateState() {
        switch( mState ) {
        case STATE.NONE:
            break;
        case STATE.START:
            State_Start();
            break;
        case STATE.MARCH_CHECK:
            State_MarchCheck();
            break;
        case STATE.COST_CHECK:
            State_CostCheck();
            break;
        case STATE.ROUTE_CHECK:
            State_RouteCheck();
            break;
        case STATE.TARGET_SELECT:
            State_TargetSelect();
            break;
        case STATE.BATTLE_START_UI:
            State_BattleStartUI();
            break;
        case STATE.MARCH:
            State_March();
            break;
        case STATE.EVENT:
            State_Event();
            break;
        case STATE.EVENT_BATTLE:
            State_EventBattle();
            break;
        case STATE.EVENT_RESOURCE:
            State_EventResource();
            break;
        case STATE.COST_NG:
            State_CostNg();
            break;
        case STATE.MSG_WITHDRAWAL:
            State_MsgWithdrawal();
            break;
        case STATE.ESCAPE:
            State_Escape();
            break;
        case STATE.WITHDRAWAL:
            State_Withdrawal();
            break;
        case STATE.END_EVENT:
            State_EventEnd();
            break;
        case STATE.FRIEND_APPLICATION:
            State_FriendApplication();
            break;
        case STATE.CHARA_EVENT_END:
            State_CharaEventEnd();
            break;
        case STATE.CHECK_REVIVAL:
            State_CheckRevival();
            break;
        case STATE.SIMPLE_SHOP:
            State_SimpleShop();
            break;
        case STATE.QUIT:
            State_Quit();
            break;
        default:
            break;
        }

        mEventCutin.Update();

        UpdateSkipButton();

        //移動演出中はカメラのフラグ追従を止める
        if( bDisp ) {
            m_SpaceMapCamera.Run();
            mUnit.Update();
            SetLocationPos( mUnit.Flag.transform.localPosition );
        }
    }

    /// <summary>
    /// Every state change restarts at step 0, so each State_ method begins with its first case.
    /// </summary>
    void ChangeState( STATE _state ) {
        mState = _state;
        mSubState = 0;
    }

    /// <summary>
    /// Used as cinematic callbacks to hide and show the markers and lines while the warp plays.
    /// </summary>
    void MainVisibleOff() {
        bDisp = false;
        LineVisible( false );
        MasuSetVisible( false );
    }
    void MainVisibleOn() {
        bDisp = true;
        LineVisible( true );
        MasuSetVisible( true );
    }

    // 初期状態の設定
    private void InitState() {
        //ミッション中断で戻ってきた場合
        {
            //初期値
            if( ( mStrategyState == StrategyData.STATE.NONE ) || ( mStrategyState == StrategyData.STATE.START ) ) {
                // Fresh start: both points reset to 0 and the flag is placed there, then
                // State_Start looks up the real start point.
                mMasuNow = 0;
                mMasuNext = 0;
                SetUnitPos( mMasuNow );

                ChangeState( STATE.START );
            }
            //イベント前
            else if( mStrategyState == StrategyData.STATE.EVENT_BEFORE ) {
                //※現状、ここの状況になった時点では必ずチェックはOKに通っている前提

                //イベント前 = 前の位置
                SetUnitPos( mMasuNow );

                //カメラフォーカスしておく
                m_SpaceMapCamera.enabled = true;
                // The camera is moved onto the flag before the focus starts, so the view begins
                // there.
                m_SpaceMapCamera.position = mUnit.Flag.transform.localPosition;
                m_SpaceMapCamera.FocusStart( mUnit.Flag, 0.5f );
                m_SpaceMapCamera.focusLock = true;

                // Resumes at target selection with the saved mMasuNext and skips route evaluation.
                ChangeState( STATE.TARGET_SELECT );
            }
            //イベント後
            else if( mStrategyState == StrategyData.STATE.EVENT_AFTER ) {
                //イベント後 = 次の位置
                SetUnitPos( mMasuNext );

                //カメラフォーカスしておく
                m_SpaceMapCamera.enabled = true;
                m_SpaceMapCamera.position = mUnit.Flag.transform.localPosition;
                m_SpaceMapCamera.FocusStart( mUnit.Flag, 0.5f );
                m_SpaceMapCamera.focusLock = true;

                // After an event the flag sits on the target. A character-event point shows its
                // result screen before the usual march check. Any other saved state matches none
                // of these branches and leaves mState unchanged.
                if( mMasu[mMasuNext].IsCharaEvent ) {
                    ChangeState( STATE.CHARA_EVENT_END );
                }
                else {
                    ChangeState( STATE.MARCH_CHECK );
                }
            }
        }
    }

    // スタート地点に移動中
    private void State_Start() {
        // Registers the start of the mission with the server, then focuses the camera on the flag
        // and waits for the focus before computing the first route.
        switch( mSubState ) {
        case 0:
            // The step advances before StrategyIn is called, so its callback moves it from 1 to 2
            // even if it runs at once; step 1 only waits.
            mSubState++;
            //開始ポイントを探す
            mMasuNow = GetStart();
            // If there is no START event, GetStart returns -1 and both indexes carry that value.
            mMasuNext = mMasuNow;
            UserData.Strategy.StrategyIn( mMapNo, mTeamNo, mMasuNow, mMasuNext, () => { mSubState++; } );
            break;
        case 1:
            break;
        case 2:
            // 初期カメラセット
            {
                m_SpaceMapCamera.enabled = true;
                m_SpaceMapCamera.FocusStart( mUnit.Flag, 0.5f );
                m_SpaceMapCamera.focusLock = true;

                mSubState++;
            }
            break;
        case 3:
            // 移動終了を待つ
            if( ( m_SpaceMapCamera.IsFocus ) ) {
                ChangeState( STATE.ROUTE_CHECK );
            }
            break;
        default:
            break;
        }
    }

    // 帰宅エンド判別
    void State_MarchCheck() {
        // Checked in order: a point with no branches ends the route, a broken flagship forces
        // withdrawal, a requested withdrawal escapes, and otherwise the next route is computed.
        if( mMasu[mMasuNext].IsTerminal ) {
            ChangeState( STATE.END_EVENT );
        }
        else if( IsFlagBreak() ) {
            ChangeState( STATE.MSG_WITHDRAWAL );
        }
        else if( UserData.Strategy.Withdraw ) {
            ChangeState( STATE.ESCAPE );
        }
        else {
            ChangeState( STATE.ROUTE_CHECK );
        }
    }

    // コストによる出撃可否判定
    void State_CostCheck() {
        //ロストしているかどうかは判定してくれないので、途中でロストしている場合は不可能
        if( !GameCalc.CheckMarchCost( mMainTeam ) ) {
            // COST_NG offers resource packs or the shop; BATTLE_START_UI shows the
            // battle-or-retreat panel.
            ChangeState( STATE.COST_NG );
        }
        else {
            ChangeState( STATE.BATTLE_START_UI );
        }
    }

    // ルート計算
    void State_RouteCheck() {
        // Moves the current point forward and asks it for the next one, telling the server about
        // the move before target selection. Example: with now 3 and next 5, now becomes 5, and if
        // point 5's first passing branch leads to 8, MarchIn(5, 8) is sent.
        switch( mSubState ) {
        case 0:
            mMasuNow = mMasuNext;
            mMasuNext = mMasu[mMasuNow].NextEval();
            // With no passing branch, the target is pinned to the current point so the saved
            // progress stays consistent, and the route ends.
            if( mMasuNext < 0 ) {
                mMasuNext = mMasuNow;
                ChangeState( STATE.END_EVENT );
                break;
            }
            mSubState++;
            break;
        case 1:
            // Same pattern as State_Start: advance to the waiting step before the call and let the
            // callback move on.
            mSubState++;
            UserData.Strategy.MarchIn( mMasuNow, mMasuNext, () => { mSubState++; } );
            break;
        case 2:
            break;
        case 3:
            ChangeState( STATE.TARGET_SELECT );
            break;
        default:
            break;
        }
    }

    // ターゲット選択
    void State_TargetSelect() {
        // Speaks the branch line and pans the camera to the target marker. It then flashes an
        // animation chosen by the target's event type and speaks a line for that type. Finally,
        // battle points go to the cost check and all other points go straight to the march.
        switch( mSubState ) {
        case 0:
            mEventCutin.OpenSysVoice( "MSN_ROOT_BRANCH" );
            mSubState++;
            break;
        case 1:
            // NPCの台詞が終わるか、タッチされるまで待つ
            if( mEventCutin.IsActive == false || DisplayTap || ( sMapDirectionSkip == true && UserData.Root.IsTutorial == false ) ) {
                // Reached when the line has ended, the screen was tapped, or skip is on outside
                // the tutorial; a cutin that is still open is closed before moving on.
                if( mEventCutin.IsActive == true ) {
                    mEventCutin.Close();
                }
                mSubState++;
            }
            break;
        case 2:
            //カメラ移動
            m_SpaceMapCamera.FocusStart( mMasu[mMasuNext].Marker, 0.5f );
            mSubState++;
            break;
        case 3:
            if( m_SpaceMapCamera.IsFocus ) {
                mSubState++;
            }
            break;
        case 4:
            //フラッシュ
            switch( mMasu[mMasuNext].EventType ) {
            // Types not listed here, such as START, leave mTargetAe as it was.
            case EVENT_OBJECT.BOSS:
            case EVENT_OBJECT.BIGBOSS:
                mTargetAe = mAe[( int )AE.TARGET_BOSS];
                break;
            case EVENT_OBJECT.ENEMY:
                mTargetAe = mAe[( int )AE.TARGET_ENEMY];
                break;
            case EVENT_OBJECT.RESOURCES:
            case EVENT_OBJECT.MATERIAL:
            case EVENT_OBJECT.ITEM:
                mTargetAe = mAe[( int )AE.TARGET];
                break;
            case EVENT_OBJECT.NONE:
                mTargetAe = mAe[( int )AE.TARGET_NOTHING];
                break;
            }
            SePlayer.Play( "Se/sysse0032" );
            // With skip active, the in animation is not played and step 5 is jumped over, so no
            // type line is spoken; step 6 then passes at once.
            if( sMapDirectionSkip == false || UserData.Root.IsTutorial == true ) {
                mTargetAe.Play( "in" );
                mTargetAe.Loop = false;
                mSubState++;
            }
            else {
                mSubState += 2;
            }
            break;
        case 5:
            if( mTargetAe.EndFrame || DisplayTap || ( sMapDirectionSkip == true && UserData.Root.IsTutorial == false ) ) {
                mTargetAe.Play( "loop" );
                mTargetAe.Loop = true;

                //台詞
                switch( mMasu[mMasuNext].EventType ) {
                case EVENT_OBJECT.BOSS:
                case EVENT_OBJECT.BIGBOSS:
                    mEventCutin.OpenSysVoice( "MSN_BOSS_FIND" );
                    SePlayer.Play( "Se/sysse0031", 128, 1.0f, false );
                    break;

                case EVENT_OBJECT.ENEMY:
                    mEventCutin.OpenSysVoice( "BTL_SRC_OK1" );
                    SePlayer.Play( "Se/sysse0031", 128, 1.0f, false );
                    break;

                case EVENT_OBJECT.MATERIAL:
                case EVENT_OBJECT.ITEM:
                    mEventCutin.OpenSysVoice( "MSN_ITEM_FIND" );
                    SePlayer.Play( "Se/sysse0033", 128, 1.0f, false );
                    break;

                case EVENT_OBJECT.RESOURCES:
                    mEventCutin.OpenSysVoice( "MSN_RESOURCE_FIND" );
                    SePlayer.Play( "Se/sysse0033", 128, 1.0f, false );
                    break;

                case EVENT_OBJECT.NONE:
                    mEventCutin.OpenSysVoice( "MSN_NOTHING" );
                    SePlayer.Play( "Se/sysse0033", 128, 1.0f, false );
                    break;
                }

                mSubState++;
            }
            break;
        case 6:
            // NPCの台詞が終わるか、タッチされるまで待つ
            if( mEventCutin.IsActive == false || DisplayTap || ( sMapDirectionSkip == true && UserData.Root.IsTutorial == false ) ) {
                if( mEventCutin.IsActive == true ) {
                    mEventCutin.Close();
                }
                mTargetAe.Stop();
                // Only battle points go through the cost check; NONE, resource, material and item
                // points march directly.
                switch( mMasu[mMasuNext].EventType ) {
                case EVENT_OBJECT.ENEMY:
                case EVENT_OBJECT.BOSS:
                case EVENT_OBJECT.BIGBOSS:
                    ChangeState( STATE.COST_CHECK );
                    break;

                case EVENT_OBJECT.NONE:
                case EVENT_OBJECT.RESOURCES:
                case EVENT_OBJECT.MATERIAL:
                case EVENT_OBJECT.ITEM:
                    ChangeState( STATE.MARCH );
                    break;
                }
            }
            break;
        }
    }

    /// <summary>
    /// Fills the go-or-back panel with the current resources, the team's march cost and the
    /// battle-skip item counts. It then plays the panel in and waits for one of three buttons.
    /// </summary>
    void State_BattleStartUI() {
        switch( mSubState ) {
        case 0:
            mEventCutin.Close();
            //資源集め
            int graviton = UserData.Resource[RESOURCE_TYPE.GRAVITON].Now;
            int photon = UserData.Resource[RESOURCE_TYPE.PHOTON].Now;
            int raremetal = UserData.Resource[RESOURCE_TYPE.RAREMETAL].Now;
            int nanomachine = UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Now;

            //リソース表示
            mAe[( int )AE.GO_OR_BACK]["Resource1"].String = graviton.ToString( "00000" );
            // Resource counts are zero-padded to five digits, so 1234 shows as 01234.
            mAe[( int )AE.GO_OR_BACK]["Resource2"].String = photon.ToString( "00000" );
            mAe[( int )AE.GO_OR_BACK]["Resource3"].String = raremetal.ToString( "00000" );
            mAe[( int )AE.GO_OR_BACK]["Resource4"].String = nanomachine.ToString( "00000" );

            // Costs are shown as negatives beside Resource1 to Resource4, by array positions 0 to
            // 3.
            int[] resources = mMainTeam.GetUseCost();

            //コスト表示
            mAe[( int )AE.GO_OR_BACK]["Resource1Cost"].String = "-" + resources[0];
            mAe[( int )AE.GO_OR_BACK]["Resource2Cost"].String = "-" + resources[1];
            mAe[( int )AE.GO_OR_BACK]["Resource3Cost"].String = "-" + resources[2];
            mAe[( int )AE.GO_OR_BACK]["Resource4Cost"].String = "-" + resources[3];

            int itemNumSP = UserData.Items["BATTLE_SKIP_SP"].DispCount;
            int itemNum = UserData.Items["BATTLE_SKIP"].DispCount;
            //スキップ１の数を表示
            mAe[( int )AE.GO_OR_BACK]["BattleSkipSPNum"].String = "×" + itemNumSP;
            //スキップ２の数を表示
            mAe[( int )AE.GO_OR_BACK]["BattleSkipNum"].String = "×" + itemNum;

            //スキップ判定
            RESULT result = UserData.StageScore.GetRank( mMap.MapNo, mMap.GetPointName( mMasuNext ) );
            // Skipping needs an S rank on this point and at least one skip item. Rank S with 0
            // normal and 2 premium items enables it; any other rank does not.
            mSkipEnable = ( result == RESULT.S ) && ( itemNum + itemNumSP > 0 );
            if( mSkipEnable == true ) {
                //スキップボタンの画像切り替え
                mAe[( int )AE.GO_OR_BACK]["SkipButton"].Texture = mStrategyMapAtlas["SkipButton2"];
            }

            mAe[( int )AE.GO_OR_BACK].Play( "In" );
            mAe[( int )AE.GO_OR_BACK].Loop = false;
            mSubState++;
            break;
        case 1:
            if( mAe[( int )AE.GO_OR_BACK].EndFrame ) {
                mAe[( int )AE.GO_OR_BACK].Play( "Loop" );
                mAe[( int )AE.GO_OR_BACK].Loop = true;
                mSubState++;
            }
            break;
        case 2:
            // The battle button clears any skip choice, so the fight is played normally.
            if( mAe[( int )AE.GO_OR_BACK]["BattleButton"].Tap ) {
                TouchEffect.Se = "Se/sysse0002";

                UserData.Strategy.SkipMode = StrategyData.SKIPMODE.NONE;
                mSubState++;
            }
            else if( mAe[( int )AE.GO_OR_BACK]["ButtonL"].Tap && ( UserData.Root.IsTutorial == false ) ) {
                // Retreat and skip taps are ignored during the tutorial.
                SePlayer.Play( "Se/sysse0003", 128, 1.0f, false );
                mAe[( int )AE.GO_OR_BACK].Stop();

                ChangeState( STATE.ESCAPE );
            }
            else if( mAe[( int )AE.GO_OR_BACK]["SkipButton"].Tap && ( UserData.Root.IsTutorial == false ) ) {
                if( mSkipEnable == true ) {
                    // -1 matches no case, so the panel idles while the dialog is open. Its
                    // callbacks set the skip mode and jump to step 3, or return to step 2 on
                    // cancel.
                    mSubState = -1;

                    MessageBox.PlayItemItemDialog( string.Format( OriginData.SysTexts["MISSION_MAP_SKIP"], OriginData.Items["BATTLE_SKIP_SP"].Name ),
                        "BATTLE_SKIP", "BATTLE_SKIP_SP",
                        () => { UserData.Strategy.SkipMode = StrategyData.SKIPMODE.NORMAL; mSubState = 3; },
                        () => { UserData.Strategy.SkipMode = StrategyData.SKIPMODE.PREMIUM; mSubState = 3; },
                        () => { mSubState = 2; } );
                }
                else {
                    // Without a usable skip, the tap only plays a different touch sound.
                    TouchEffect.Se = "Se/sysse0004";
                }
            }
            break;
        case 3:
            mAe[( int )AE.GO_OR_BACK].Stop();

            ChangeState( STATE.MARCH );
            break;
        }
    }

    // 移動中
    void State_March() {
        // Speaks the march line and registers a battle with the server when the target is a fight.
        // It then plays the warp cinematic or a black fade before switching to EVENT.
        switch( mSubState ) {
        case 0:
            mEventCutin.OpenSysVoice( "BTL_SRC_OK2" );
            mSubState++;
            break;
        case 1:
            // NPCの台詞が終わるか、タッチされるまで待つ
            if( mEventCutin.IsActive == false || DisplayTap || ( sMapDirectionSkip == true && UserData.Root.IsTutorial == false ) ) {
                if( mEventCutin.IsActive == true ) {
                    mEventCutin.Close();
                }

                mSubState++;
            }
            break;
        case 2:
            if( ( mMasu[mMasuNext].EventType == EVENT_OBJECT.BIGBOSS ) ||
                ( mMasu[mMasuNext].EventType == EVENT_OBJECT.BOSS ) ||
                ( mMasu[mMasuNext].EventType == EVENT_OBJECT.ENEMY ) ) {

                mSubState++;
                // The target is recorded as passed before the battle; LineColorSet colours
                // segments from this list.
                UserData.Strategy.Passing.Add( mMasuNext );
                // GetEnemy may substitute a character event's enemy set for the map's.
                UserData.Strategy.SetEnemy( GetEnemy( mMasuNext ) );
                UserData.Strategy.EventBattle( mMap, () => { mSubState++; } );
            }
            else {
                mSubState += 2;
            }
            break;
        case 3:
            //API処理中
            break;
        case 4:
            //移動演出をここで行い
            mUnit.Flag.transform.LookAt( mMasu[mMasuNext].Position );

            // The flag was turned toward the target just above, so the cinematic anchored at its
            // transform starts facing that way.
            mWarpStart.InitPosition( mUnit.Flag.transform );
            if( sMapDirectionSkip == false || UserData.Root.IsTutorial == true ) {
                for( int i = 0; i < mUnit.Length; i++ ) {
                    if( mUnit[i] != null ) {
                        // Each non-null unit is bound by its index to the cinematic actor named
                        // Main0, Main1, and so on.
                        mWarpStart.RegistActor( "Main" + i, mUnit[i] );
                    }
                }

                mWarpStart.TransIn = true;
                mWarpStart.TransOut = false;
                mWarpStart.Play();

                mSubState++;
            }
            else {
                // The skip toggle is locked during the fade; State_EventResource unlocks it when
                // it shows the reward.
                mDirectionSkipEnable = false;
                TransSingle.Trans.In( CinemaDirector.Transition.Mode.BLACK_FADE );
                mSubState += 2;
            }
            break;
        case 5:
            if( mWarpStart.IsPlay == false ) {
                ChangeState( STATE.EVENT );
            }
            break;
        case 6:
            // Waits for the fade to report its loop phase before the event runs.
            if( TransSingle.Trans.IsLoop ) {
                ChangeState( STATE.EVENT );
            }
            break;
        }
    }

    void State_Event() {
        // Battle points leave for the battle room and resource points are settled here; other
        // types have no case in this switch.
        switch( mMasu[mMasuNext].EventType ) {
        case EVENT_OBJECT.ENEMY:
        case EVENT_OBJECT.BOSS:
        case EVENT_OBJECT.BIGBOSS:
            ChangeState( STATE.EVENT_BATTLE );
            break;

        case EVENT_OBJECT.RESOURCES:
            // Added before LineColorSet so that the segment just travelled is highlighted.
            UserData.Strategy.Passing.Add( mMasuNext );

            //通過した場所の更新（＆戻りについても確認）
            LineColorSet();

            // The rank is set before Reload so that the marker switches to its cleared resource
            // look (MoveCursor_ClearS).
            UserData.StageScore.SetRank( mMap.MapNo, mMap.GetPointName( mMasuNext ), RESULT.S );
            mMasu[mMasuNext].Reload();

            if( sMapDirectionSkip == false || UserData.Root.IsTutorial == true ) {
                // Hidden only when the cinematic plays; with skip on, the marker stays visible.
                mMasu[mMasuNext].SetVisible( false );
            }

            m_SpaceMapCamera.FocusStart( mMasu[mMasuNext].Marker, 0.5f );

            //イベント戻し
            ChangeState( STATE.EVENT_RESOURCE );
            break;
        }
    }

    /// <summary>
    /// Copies the strategy team and an enemy built from the saved enemy set into Battle, passing
    /// the big-boss case to enemy creation. It then hands over to room 1 and stops this room's
    /// updates.
    /// </summary>
    void State_EventBattle() {
        bool isBigBoss = ( MissionMapBase.Data.MapData.GetPointEvent( mMasuNext ).type == EVENT_OBJECT.BIGBOSS );
        Battle.User = UserData.Strategy.BattleTeam;
        Battle.Enemy = MissionMapBase.Data.MapData.MapEnemy.Create( UserData.Strategy.EnemySetNo, isBigBoss );

        ChangeRoom = 1;
        IsActive = false;

        ChangeState( STATE.NONE );
    }

    /// <summary>
    /// Moves the flag onto the resource point and plays the arrival cinematic or fades out. It then
    /// asks the server for the reward and shows it in a message box before returning to
    /// MARCH_CHECK.
    /// </summary>
    void State_EventResource() {
        switch( mSubState ) {
        case 0:
            //マップ工事の前に場所を行先にしておいて、カメラを移動する必要がある
            mUnit.Flag.transform.localPosition = mMasu[mMasuNext].Position;

            mWarpEnd.InitPosition( mUnit.Flag.transform );
            // Cinematic path: step 1 waits for the cinematic to end and only then requests the
            // reward.
            if( sMapDirectionSkip == false || UserData.Root.IsTutorial == true ) {
                for( int i = 0; i < mUnit.Length; i++ ) {
                    if( mUnit[i] != null ) {
                        mWarpEnd.RegistActor( "Main" + i, mUnit[i] );
                    }
                }

                mWarpEnd.TransIn = false;
                mWarpEnd.TransOut = true;
                mWarpEnd.Play();

                mSubState++;
            }
            else {
                // Skip path: the step is set to 2 before the request, so its callback lands on 3.
                TransSingle.Trans.Out();
                mSubState += 2;

                UserData.Strategy.EventResource( MissionMapBase.Data.MapData, ( RESOURCE_TYPE type, int resource ) => {
                    mGetResourceNum = resource;
                    mGetResourceType = type;
                    mSubState++;
                } );
            }
            break;
        case 1:
            if( mWarpEnd.IsPlay == false ) {
                mSubState++;

                UserData.Strategy.EventResource( MissionMapBase.Data.MapData, ( RESOURCE_TYPE type, int resource ) => {
                    mGetResourceNum = resource;
                    mGetResourceType = type;
                    mSubState++;
                } );
            }
            break;
        case 2:
            //API通信の結果待ち
            break;
        case 3:
            // Unlocks the skip toggle that State_March locked for the fade.
            mDirectionSkipEnable = true;

            MessageBox.Create( MessageBox.STYLE.ICON_OK );

            // Picks the resource key whose type matches the reward and uses its upper-case form as
            // the icon name; with no match, Item is left as it was.
            foreach( var v in UserData.Resource.Types ) {
                if( UserData.Resource[v].TYPE == mGetResourceType ) {
                    MessageBox.Item = v.ToUpper();
                }
            }

            MessageBox.CountText = "×" + mGetResourceNum;
            MessageBox.Text = OriginData.SysTexts["MISSION_MAP_GET_RESOURCE"];
            MessageBox.Disp(true);
            // Step 4 idles until OK is tapped; the handler then deletes the box and moves to step
            // 5.
            MessageBox.TapAction = ( MessageBox.TAP tap ) => {
                if( tap == MessageBox.TAP.OK ) {
                    SePlayer.Play( "Se/sysse0002", 128, 1.0f, false );
                    MessageBox.Delete();
                    mSubState++;
                }
            };

            mSubState++;
            break;
        case 4:
            //MessageBox
            break;
        case 5:
            ChangeState( STATE.MARCH_CHECK );
            break;
        }
    }

    /// <summary>
    /// Used for forced withdrawal after a broken flagship or a declined cost offer. Unlike most
    /// waits in this room, a tap does not cut the line short.
    /// </summary>
    void State_MsgWithdrawal() {
        switch( mSubState ) {
        case 0:
            mEventCutin.OpenSysVoice( "MSN_ESCAPE2" );
            mSubState++;
            break;
        case 1: {
            if( mEventCutin.IsActive == false ) {
                // NPCの台詞が終わるまで待つ
                {
                    if( mEventCutin.IsActive == true ) {
                        mEventCutin.Close();
                    }

                    ChangeState( STATE.WITHDRAWAL );
                }
            }
            break;
        }
        }
    }
    /// <summary>
    /// Voluntary retreat, using the same wait as State_MsgWithdrawal with a different line.
    /// </summary>
    void State_Escape() {
        switch( mSubState ) {
        case 0:
            mEventCutin.OpenSysVoice( "MSN_ESCAPE1" );
            mSubState++;
            break;
        case 1:
            // NPCの台詞が終わるまで待つ
            if( mEventCutin.IsActive == false ) {
                if( mEventCutin.IsActive == true ) {
                    mEventCutin.Close();
                }

                ChangeState( STATE.WITHDRAWAL );
            }
            break;
        }
    }

    /// <summary>
    /// Loads the battle shop list, then offers the resource pack chosen for the team's cost. Buying
    /// re-runs COST_CHECK, opening the shop goes to SIMPLE_SHOP, and declining or having no
    /// suitable pack leads to withdrawal.
    /// </summary>
    void State_CostNg() {
        switch( mSubState ) {
        case 0:
            mBattleShopItems = new List<Shop.Product>();
            //バトルショップ商品一覧
            WebAPI.Shop.get_battle_shop_list( () => {
                // Converts each returned entry into a product; the step moves from 1 to 2 only
                // after this.
                for( int i = 0; i < BaseAPI.Length; i++ ) {
                    mBattleShopItems.Add( Shop.SetServerData_Product( BaseAPI.MethodData[i] ) );
                }

                mSubState++;
            } );

            mSubState++;
            break;
        case 1:
            //サーバー通信
            break;
        case 2:
            // Advanced to 3 before the dialog opens so this step runs only once; the dialog
            // callbacks change the state.
            mSubState++;

            var product = GameCalc.SelectResourcePack( mMainTeam, mBattleShopItems, false );
            if( product != null ) {
                MessageBox.PlayBadgeDialog( string.Format( OriginData.SysTexts["MISSION_COST_NG_DIALOG"], product.Name ), product,
                    () => {
                        WebAPI.Shop.buy( product.ID, () => {
                            Shop.SetServerData_Buy();
                            ChangeState( STATE.COST_CHECK );
                        } );
                    },
                    () => { ChangeState( STATE.SIMPLE_SHOP ); },
                    () => { ChangeState( STATE.MSG_WITHDRAWAL ); }
                );
            }
            else {
                ChangeState( STATE.MSG_WITHDRAWAL );
            }
            break;
        case 3:
            break;
        }
    }

    void State_Withdrawal() {
        switch( mSubState ) {
        case 0:
            // A friend request is offered only when UserData.Strategy.Friend is set, is not yet a
            // friend, and this is not the tutorial; every other case goes straight to the revival
            // check.
            if( UserData.Strategy.Friend != null && !UserData.Strategy.Friend.IsFriend && !UserData.Root.IsTutorial ) {
                ChangeState( STATE.FRIEND_APPLICATION );
            }
            else {
                ChangeState( STATE.CHECK_REVIVAL );
            }
            break;
        }
    }

    void State_EventEnd() {
        switch( mSubState ) {
        case 0:
            // The closing line depends on whether the whole map counts as cleared.
            mEventCutin.OpenSysVoice( MissionMapBase.IsMapClear ? "RES_MISSION_END" : "RES_ROOT_END" );
            mSubState++;
            break;
        case 1:
            // NPCの台詞が終わるか、タッチされるまで待つ
            if( mEventCutin.IsActive == false || DisplayTap || ( sMapDirectionSkip == true && UserData.Root.IsTutorial == false ) ) {
                if( mEventCutin.IsActive == true ) {
                    mEventCutin.Close();
                }

                mSubState++;
            }
            break;
        case 2:
            if( UserData.Strategy.Friend != null && !UserData.Strategy.Friend.IsFriend && !UserData.Root.IsTutorial ) {
                ChangeState( STATE.FRIEND_APPLICATION );
            }
            else {
                ChangeState( STATE.CHECK_REVIVAL );
            }
            break;
        }
    }

    void State_FriendApplication() {
        switch( mSubState ) {
        case 0:
            // Step 0 advances only when the queued action runs. A failed check skips the dialog
            // and goes to the revival check.
            BaseAPI.AddQueue( () => {
                mSubState++;

                WebAPI.Friend.request_check( UserData.Strategy.Friend.FriendSearchID, UserData.Strategy.Friend.UserDUID, () => {
                    int res = BaseAPI.getInt( BaseAPI.DATA.SUCCESS );
                    if( res == (int )Friend.FRIEND_ERROR.SUCCESS ) {
                        mSubState++;
                    }
                    else {
                        ChangeState( STATE.CHECK_REVIVAL );
                    }
                } );
            } );
            break;
        case 1:
            //WebAPI
            break;
        case 2:
            mFriendApp.Load();
            mSubState++;
            break;
        case 3:
            // Init waits until the loader is idle, so the assets requested by Load are ready.
            if( BaseLoader.IsBusy ) {
                break;
            }

            mFriendApp.Init();
            mSubState++;
            break;
        case 4:
            mFriendApp.Open();
            mSubState++;
            break;
        case 5:
            // Updated every frame until the dialog closes itself.
            mFriendApp.Update();
            if( mFriendApp.IsOpen ) {
                break;
            }
            ChangeState( STATE.CHECK_REVIVAL );
            break;
        }
    }

    void State_CharaEventEnd() {
        switch( mSubState ) {
        // The result screen is shown only when the event's flag reads Clear; otherwise the march
        // check follows directly.
        case 0:
            //ミッション初見の場合はイベントを出す（ルートイメージ）
            if( UserData.UFlag[mMasu[mMasuNext].CharaEvent.FlagId].Clear ) {
                Loader.AePlayer.CreateAsync( "Ae/MissionMapEvent", "Atlas/MissionMapEvent", ( Garrimex.AePlayer ap ) => { mAe[( int )AE.CHARA_EVENT] = ap; } );
                Loader.Atlas.CreateAsync( OriginData.GirlsToFullAtlasId( mMasu[mMasuNext].CharaEvent.GirlID ), ( Garrimex.Atlas atlas ) => { mGirlFullAtlas = atlas; } );
                mSubState++;
            }
            else {
                ChangeState( STATE.MARCH_CHECK );
            }

            break;
        case 1:
            // Both loads above must finish before their texture and name are assigned.
            if( BaseLoader.IsBusy == false ) {
                mAe[( int )AE.CHARA_EVENT]["GirlsFull"].Texture = mGirlFullAtlas[0];
                mAe[( int )AE.CHARA_EVENT]["GirlsName"].String = string.Format(
                    OriginData.SysTexts["MISSION_MAP_CHARA_EVENT_CLEAR"], OriginData.Girls[mMasu[mMasuNext].CharaEvent.GirlID].Name );

                mAe[( int )AE.CHARA_EVENT].Play( "in" );
                mSubState++;
            }
            break;
        case 2:
            if( mAe[( int )AE.CHARA_EVENT].EndFrame ) {
                mAe[( int )AE.CHARA_EVENT].Play( "loop" );
                mSubState++;
            }
            break;
        case 3:
            if( Garrimex.Touch.End( 0 ) ) {
                mAe[( int )AE.CHARA_EVENT].Play( "out" );
                // The out animation plays once after the state changes, because UpdateMain keeps
                // drawing every loaded slot.
                mAe[( int )AE.CHARA_EVENT].LoopCount = 1;
                ChangeState( STATE.MARCH_CHECK );
            }
            break;
        }
    }

    void State_CheckRevival() {
        switch( mSubState ) {
        case 0:
            mDeadGirl = new List<HoldGirl>();
            // Only slots 1 to 5 are scanned; slot 0 is not checked, and empty slots are skipped.
            for( int i = 1; i < 6; i++ ) {
                if( mMainTeam.Unit[i].Girl == null ) {
                    continue;
                }

                if( mMainTeam.Unit[i].Girl.IsDead == true ) {
                    mDeadGirl.Add( mMainTeam.Unit[i].Girl );
                }
            }

            // With no dead members, there is no revival dialog.
            if( mDeadGirl.Count == 0 ) {
                ChangeState( STATE.QUIT );
            }
            else {
                mSubState++;
            }
            break;
        case 1:
            mGirlsRevival.Load( mDeadGirl );
            mSubState++;
            break;
        case 2:
            if( BaseLoader.IsBusy ) {
                break;
            }

            mGirlsRevival.Init();
            mSubState++;
            break;
        case 3:
            mGirlsRevival.Open();
            mSubState++;
            break;
        case 4:
            mGirlsRevival.Update();
            if( mGirlsRevival.IsOpen ) {
                break;
            }

            // The list is replaced with the members still dead after the dialog, which State_Quit
            // uses to pick the next room.
            mDeadGirl = mGirlsRevival.DeadGirls;
            ChangeState( STATE.QUIT );
            break;
        }
    }

    void State_SimpleShop() {
        switch( mSubState ) {
        case 0:
            mSimpleShop.Load();
            mSubState++;
            break;
        case 1:
            if( BaseLoader.IsBusy ) {
                break;
            }

            mSubState++;
            mSimpleShop.Init();
            mSimpleShop.Play();
            // The shop's end callback moves from step 2, where Main runs each frame, to step 3,
            // which re-checks the cost.
            mSimpleShop.OnEnd = () => { mSubState++; };
            break;
        case 2:
            mSimpleShop.Main();
            break;
        case 3:
            ChangeState( STATE.COST_CHECK );
            break;
        }
    }

    /// <summary>
    /// Reports the end of the mission to the server. If members are still dead, it leaves for the
    /// return room; otherwise it refreshes flags and goes on. mDeadGirl is set by the time this
    /// runs, because State_CheckRevival is the only state that switches to QUIT.
    /// </summary>
    void State_Quit() {
        switch( mSubState ) {
        case 0:
            mSubState++;
            UserData.Strategy.StrategyEnd( () => { mSubState++; } );
            break;
        case 1:
            break;
        case 2:
            var ids = new List<string>();
            for( int i = 0; i < mDeadGirl.Count; i++ ) {
                ids.Add( mDeadGirl[i].GID );
            }

            // Any remaining dead character routes to the return room instead of the mission-end
            // script.
            if( ( mDeadGirl.Count ) > 0 ) {
                ReturnEarth.GirlsGID = ids;
                // The flagship is taken from slot 0 of the main team.
                ReturnEarth.FlagShipGID = mMainTeam.Unit[0].Girl.GID;
                ChangeRoom = ( int )MissionMapBase.ROOM.RETURN_EARTH;
                ChangeState( STATE.NONE );
            }
            else {
                //全滅を免れたらフラグ情報をサーバー更新する
                UserData.UFlag.ServerRead( () => {
                    if( UserData.Root.IsTutorial ) {
                        ChangeScene = "CCC";
                    }
                    else {
                        ChangeRoom = ( int )MissionMapBase.ROOM.SCRIPT_EVENT;
                        ChangeState( STATE.NONE );
                    }
                } );
                // Parks on the idle step 1 while the flag refresh is pending; the callback then
                // changes the room or scene.
                mSubState = 1;
            }
            break;
        }
    }
    /// <summary>
    /// フラッグが中破しているかどうか
    /// </summary>
    bool IsFlagBreak() {
        // Checks unit 0 of the strategy battle team, not the main team.
        return UserData.Strategy.BattleTeam.Unit[0].Robot.IsBroken;
    }
    bool IsBattleMasu() {
        return true;
    }
    void SetUnitPos( int pos ) {
        // Places the team on the marker position of point pos, which exists only after DispStart
        // has run Init on each point.
        mUnit.SetPos( mMasu[pos].Position );
    }
    /// <summary>場所移動AEのセット位置</summary>
    void SetLocationPos( Vector3 pos ) {
        // Skipped until the location animation has loaded. Converts the world point to screen
        // space and then to sprite coordinates.
        if( mAe[( int )AE.LOCATION] != null ) {
            Vector2 newpos = Dalrenex.Utility.UnityToSxPosition( m_SpaceMapCamera.getCamera.WorldToScreenPoint( pos ) );
            mAe[( int )AE.LOCATION].X = newpos.x;
            mAe[( int )AE.LOCATION].Y = newpos.y;
        }
    }

    /// <summary>
    /// A character-event point uses its own enemy set only when that character is in the main team;
    /// otherwise the map's enemy for the point is used. Example: for an event with character G and
    /// G in any slot, the event's EnemySetID is returned.
    /// </summary>
    int GetEnemy( int pos ) {
        if( mMasu[pos].IsCharaEvent == true ) {
            foreach( var unit in mMainTeam.Unit ) {
                if( unit != null && unit.Girl != null ) {
                    if( mMasu[pos].CharaEvent.GirlID == unit.Girl.GID ) {
                        return mMasu[pos].CharaEvent.EnemySetID;
                    }
                }
            }
        }
        return mMap.GetEnemy( pos );
    }

    /// <summary>
    /// Returns the index of the first START point in array order, or -1 if there is none.
    /// </summary>
    public int GetStart() {
        int start = -1;
        foreach( var masu in mMasu ) {
            if( masu.EventType == EVENT_OBJECT.START ) {
                start = masu.Index;
                break;
            }
        }
        return start;
    }

    public void MasuSetVisible( bool visible ) {
        foreach( var masu in mMasu ) {
            if( masu != null ) {
                masu.SetVisible( visible );
            }
        }
    }

    /// <summary>
    /// Outside the tutorial, a tap on the toggle while it is enabled flips the static skip flag and
    /// updates its picture; each state reads the new value at its next check.
    /// </summary>
    public void UpdateSkipButton() {
        if( UserData.Root.IsTutorial ) {
            return;
        }

        if( ( mDirectionSkipEnable == true ) && mAe[( int )AE.SKIP_BUTTON]["Switching"].Tap ) {
            sMapDirectionSkip = !sMapDirectionSkip;
            mAe[( int )AE.SKIP_BUTTON]["Switching"].Texture = ( sMapDirectionSkip == false )
                ? mStrategyMapAtlas["SkipSwitching1"]
                : mStrategyMapAtlas["SkipSwitching2"];
        }
    }

    /// <summary>
    /// Queues a server read of the skip preference. A value of 1 turns skip on and any other value
    /// turns it off, and Ready becomes true when the reply arrives.
    /// </summary>
    public static void GetMapDirectionSkip() {
        BaseAPI.AddQueue( () => {
            WebAPI.Sys.check_map_direction_skip( () => {
                // 船工事スキップ
                sMapDirectionSkip = ( BaseAPI.getInt( BaseAPI.DATA.SKIP ) == 1 );
                Ready = true;
            } );
        } );
    }

    #region Line関数

    /// <summary>
    /// Destroys each line object still alive and drops the list, so a second call does nothing.
    /// </summary>
    void LineDelete()
	{
		if(mLineObjData != null) {
			foreach(LineObjData lineobject in mLineObjData) {
				if(lineobject.LineObj == null) {
					continue;
				}
				Destroy(lineobject.LineObj);
			}
			mLineObjData.Clear();
			mLineObjData = null;
		}
	}

	private void LineVisible(bool visible)
	{
		foreach(LineObjData lineobject in mLineObjData) {
			lineobject.LineObj.SetActive(visible);
		}
	}

	private void LineColorSet()
	{
		for(int i = 0;i < mLineObjData.Count;i++) {
		
			if(mMap.Event[mLineObjData[i].start].secret) {
				RESULT result = UserData.StageScore.GetRank(mMap.MapNo,mMap.Event[mLineObjData[i].start].masu);
				if(result == RESULT.NONE) {
					mLineObjData[i].LineRender.SetColors(Color.gray,Color.gray);
				}
			}
			if(mMap.Event[mLineObjData[i].end].secret) {
				RESULT result = UserData.StageScore.GetRank(mMap.MapNo,mMap.Event[mLineObjData[i].end].masu);
				if(result == RESULT.NONE) {
					mLineObjData[i].LineRender.SetColors(Color.gray,Color.gray);
				}
			}

		}

		var color = new Color(0.05f,0.86f,1.0f);
		for(int i = 0;i < UserData.Strategy.Passing.Count-1;i++) {
			int number = mLineObjData.FindIndex(a => a.start == UserData.Strategy.Passing[i] && a.end == UserData.Strategy.Passing[i+1]);
			if(number >= 0) {
                mLineObjData[number].LineRender.SetColors(color, color);
                mLineObjData[number].LineRender.SetWidth(1.2f, 1.2f);
            
            }
		}
	}

	private void CreateLine()
	{
		mLineObjData = new List<LineObjData>();
		// Each MapLine entry has up to three targets. A slot value of 0 or less is treated as
		// empty, so no line is drawn to event 0.
		foreach(var line in mMap.MapLine) {
			if(line.next_pos1 > 0) {
				var obj = Loader.Model.CreateInstance("Model/FieldObject/" + "MissionMapLine");
				obj.transform.SetParent(transform);
				obj.name += line.pos;
				LineRenderer render = obj.GetComponent<LineRenderer>();
				render.SetVertexCount(2);
				// Uses the same x, z, y swap as StrategyMasu.Init, so lines join the marker
				// positions.
				render.SetPosition(0,new Vector3(mMap.Event[line.pos].point.x,mMap.Event[line.pos].point.z,mMap.Event[line.pos].point.y));
				render.SetPosition(1,new Vector3(mMap.Event[line.next_pos1].point.x,mMap.Event[line.next_pos1].point.z,mMap.Event[line.next_pos1].point.y));
				LineObjData localdata = new LineObjData(obj,render,line.pos,line.next_pos1);
				mLineObjData.Add(localdata);
			}
			if(line.next_pos2 > 0) {
				var obj = Loader.Model.CreateInstance("Model/FieldObject/" + "MissionMapLine");
				obj.transform.SetParent(transform);
				obj.name = "line";
				LineRenderer render = obj.GetComponent<LineRenderer>();
				render.SetVertexCount(2);
				render.SetPosition(0,new Vector3(mMap.Event[line.pos].point.x,mMap.Event[line.pos].point.z,mMap.Event[line.pos].point.y));
				render.SetPosition(1,new Vector3(mMap.Event[line.next_pos2].point.x,mMap.Event[line.next_pos2].point.z,mMap.Event[line.next_pos2].point.y));
				LineObjData localdata = new LineObjData(obj,render,line.pos,line.next_pos2);
				mLineObjData.Add(localdata);
			}
			if(line.next_pos3 > 0) {
				var obj = Loader.Model.CreateInstance("Model/FieldObject/" + "MissionMapLine");
				obj.transform.SetParent(transform);
				obj.name = "line";
				LineRenderer render = obj.GetComponent<LineRenderer>();
				render.SetVertexCount(2);
				render.SetPosition(0,new Vector3(mMap.Event[line.pos].point.x,mMap.Event[line.pos].point.z,mMap.Event[line.pos].point.y));
				render.SetPosition(1,new Vector3(mMap.Event[line.next_pos3].point.x,mMap.Event[line.next_pos3].point.z,mMap.Event[line.next_pos3].point.y));
				LineObjData localdata = new LineObjData(obj,render,line.pos,line.next_pos3);
				mLineObjData.Add(localdata);
			}
		}
		// Applies the saved Passing list and the secret-point ranks to the new lines right away.
		LineColorSet();
	}
	#endregion
}
