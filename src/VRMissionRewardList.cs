/*
 * Shows the two VR mission reward lists, rating rewards and ranking rewards, as one scrolling
 * screen, and lets the player claim rating rewards one at a time or all at once. Start begins
 * async loads of the atlas and two AE players, and Init, which expects those loads to be done,
 * wires the scroll view into the base AE and calls ChangeMode. ChangeMode rebuilds mTargetList
 * from the shared reward lists and creates one scroll row per cell through CreateCell, whose async
 * callbacks fill each BaseCell. Game_Top reads taps each frame. Claiming, the all-claim dialog and
 * the reward detail view each take over GameFunc, then call ChangeMode or restore Game_Top.
 */
using System;
using System.Collections.Generic;
using Dalrenex;
using Garrimex;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public class VRMissionRewardList : IVRMission
{
	// ==============================================
	// メンバ定義
	// ==============================================
	private enum AE
	{
		BASE,
		DIALOG,
		Length
	}
	
	private enum ATLAS
	{
		BASE,
		Length
	}
	
	/// <summary>
	/// The values double as indexes into the shared reward list array, so RATING selects list 0 and
	/// RANKING selects list 1.
	/// </summary>
	public enum MODE
	{
		RATING,
		RANKING,
		Length
	}
	
	/// <summary>
	/// One row of a reward list: the point text, up to four rewards, and the AE that draws the row
	/// once SetUpCell has all its parts. Subclasses decide how the claim button looks and whether
	/// the row can be claimed.
	/// </summary>
	public abstract class BaseCell
	{
		public struct RewardData
		{
			public int mCount;
			public REWORD mType;
			public string mID;
			public string mIconPath;
		}
		
		/// <summary>
		/// Sent with the arena ID to complete_total_rp_reward when this row is claimed.
		/// </summary>
		public int mArenaRewardID;
		public int mPoint;
		
		private string mPointText;
		public RewardData[] mReward;
		
		/// <summary>
		/// A null reward gives an empty mReward, so later loops over the rewards run zero times.
		/// </summary>
		protected BaseCell( int id, int point, string point_txt, JsonData reward )
		{
			this.mArenaRewardID = id;
			this.mPoint 		= point;
			this.mPointText		= point_txt;
			
			if ( reward != null )
			{
				// Keeps at most four rewards, one for each icon layer in the row AE; a six-entry
				// array keeps entries 0 to 3.
				int length	 	= System.Math.Min( reward.Count, 4 );
				this.mReward 	= new RewardData[ length ];
				
				for ( int i = 0; i < mReward.Length; i ++ )
				{
					this.mReward[i].mCount 		= BaseAPI.getInt(reward[i], BaseAPI.DATA.NUM);
					this.mReward[i].mType 		= (REWORD)BaseAPI.getInt(reward[i], BaseAPI.DATA.TYPE);
					this.mReward[i].mID			= BaseAPI.getString(reward[i], BaseAPI.DATA.ITEM);
					this.mReward[i].mIconPath	= BaseAPI.getString(reward[i], BaseAPI.DATA.ICON);
				}
			}
			else
			{
				this.mReward = new RewardData[0];
			}
		}
		
		protected Atlas mAtlas { get; private set; }
		protected AePlayer mAe { get; private set; }
		/// <summary>
		/// CreateCell calls this from every async load callback, so the null checks make each call
		/// do nothing until the row AE and every icon atlas have arrived. Only the last callback to
		/// finish fills the row. It also sets sc.m_Ae, which Game_Top and OpenRewardStatus check
		/// for null.
		/// </summary>
		public void SetUpCell( int idx, ScrollContent sc, Atlas atlas, AePlayer ae, Atlas[] atlas_icon )
		{
			if ( sc == null )					return;
			if ( atlas == null )				return;
			if ( ae    == null )				return;
			if ( atlas_icon == null )			return;
			for ( int i = 0; i < atlas_icon.Length; i ++)
			{
				if ( atlas_icon[i] == null )	return;
			}
			
			sc.m_Ae = ae;
			this.mAe		= ae;
			this.mAtlas 	= atlas;
			
			ae["Num"].String		= this.mPointText;
			// Rows 0 to 2 get their own frames, InfoFrame1 to InfoFrame3, and every later row
			// shares InfoFrame4; row index 5 uses InfoFrame4.
			ae["NumFrame"].Texture	= idx < 3 ? atlas[ "InfoFrame" + (idx + 1) ] : atlas[ "InfoFrame4" ];
			
			// atlas_icon has one entry per reward, so this fills as many of the four slots as
			// there are rewards, taking each icon from index 0 of its atlas.
			for ( int i = 0; i < atlas_icon.Length; i ++ )
			{
				ae["RewardNum"+(i+1)].String 	= mReward[i].mCount.ToString();
				ae["ItemIcon" +(i+1)].Texture	= atlas_icon[i][0];
			}
			
			// The subclass hook runs after mAe and mAtlas are set, so it can use them.
			SetUpCell();
			
			ae.Play();
		}
		
		protected abstract void SetUpCell();
		
		public virtual bool CheckTapReceiveButton()
		{
			return false;
		}
		
		/// <summary>
		/// The default for rows with no claim. ChangeMode uses this to move claimable rows to the
		/// top of the list.
		/// </summary>
		public virtual bool CanReceive
		{
			get { return false; }
		}
	}
	
	// 達成報酬 ------------------------------------------------
	public class RatingCell : BaseCell
	{
		/// <summary>
		/// The int passed to the constructor maps 0, 1 and 2 to these values in order.
		/// </summary>
		private enum GET_FLAG
		{
			NOT_CLEAR,
			CLEAR,
			END
		}
		
		// 受け取り状態
		GET_FLAG mFlag;
		
		public RatingCell( int id, int point, string point_txt, JsonData reward, int flag ) : base( id, point, point_txt, reward ) 
		{
			this.mFlag = (GET_FLAG)flag;
		}
		
		/// <summary>
		/// GetBtn2 for a claimable row, GetBtn3 once claimed, and GetBtn1 for anything else,
		/// including a flag outside the enum.
		/// </summary>
		protected override void SetUpCell() 
		{
			mAe[ "GetBtn" ].Visible = true;
			
			if ( this.mFlag == GET_FLAG.CLEAR )
			{
				mAe[ "GetBtn" ].Texture = mAtlas[ "GetBtn2" ];
			}
			else if ( this.mFlag == GET_FLAG.END )
			{
				mAe[ "GetBtn" ].Texture = mAtlas[ "GetBtn3" ];
			}
			else
			{
				mAe[ "GetBtn" ].Texture = mAtlas[ "GetBtn1" ];
			}
		}
		
		public override bool CanReceive
		{
			get { return this.mFlag == GET_FLAG.CLEAR; }
		}
		
		/// <summary>
		/// Only marks the row claimed and swaps the button texture. No request is sent here, so
		/// callers make the server call.
		/// </summary>
		public void Receive()
		{
			this.mFlag = GET_FLAG.END;
			mAe[ "GetBtn" ].Texture = mAtlas[ "GetBtn3" ];
		}
	}
	
	// 順位報酬 ------------------------------------------------
	public class RankingCell : BaseCell
	{
		/// <summary>
		/// Ranking rows only display rewards: the claim button is hidden and CanReceive stays
		/// false.
		/// </summary>
		public RankingCell( int id, int point, string point_txt, JsonData reward ) : base( id, point, point_txt, reward ) {}
		
		protected override void SetUpCell()
		{
			mAe[ "GetBtn" ].Visible = false;
		}
	}

	// リスト保持
	private List<BaseCell>[] mRewardList { get { return mData.mRewardList; } } 
	
	// ボタンカラー
	private Color[] mTabTextColor 		= new Color[2];
	
	/// <summary>
	/// Indexed by ATLAS and filled by the async load in Start.
	/// </summary>
	private Atlas[] mAtlas				= new Atlas[ (int)ATLAS.Length ];
	/// <summary>
	/// Indexed by AE: BASE draws the screen and DIALOG the single-claim dialog. Both are filled by
	/// async loads in Start.
	/// </summary>
	private AePlayer[] mAe 				= new AePlayer[ (int)AE.Length ];

	// モード
	private MODE mMode;
	
	// スクロールリストセット
	private ScrollViewCanvasSet mScrollViewCanvasSet;
	
	/// <summary>
	/// Valid only after Start has added the ScrollViewCanvasSet.
	/// </summary>
	private ScrollView mScrollView
	{
		get { return mScrollViewCanvasSet.mScrollView; }
	}

	// 受け取り対象が存在するか
	private bool CanAllGet
	{ 
		// Always checks list 0, the rating list, whatever the current mode, and treats each entry
		// as a RatingCell.
		get { return mData.mRewardList[0].FindIndex( (BaseCell a) => (a as RatingCell).CanReceive ) >= 0; }
	}
	
	// 報酬詳細表示用
	private UIDropStatus mUIDropStatus;
	
	// ダイアログ終了時コールバック 
	private System.Action OnDialogEnd;

	// 報酬一括受取用
	private List<BaseCell> mTargetList = new List<BaseCell>();
	/// <summary>
	/// The scrolling layer for the all-claim result dialog. SetUp fills it and Clear empties it
	/// when the dialog closes.
	/// </summary>
	private ScrollRewardCell mScrollRewardCell;
	/// <summary>
	/// Layer names of the four icon slots, indexed by reward position when checking icon taps.
	/// </summary>
	private string[] mItemIconLayerStr = new [] { "ItemIcon1", "ItemIcon2", "ItemIcon3", "ItemIcon4" };
	
	private List<RewardItem> mReceiveItems = new List<RewardItem>();

	/// <summary>
	/// Only creates helper objects and starts loads. Init must not run until the three callbacks
	/// have stored the atlas and both AE players.
	/// </summary>
	protected override void Start()
	{		
		MainMenu.TEvParam( "ReturnButton", false, true, true );
		
		// スクロールリスト
		GameObject obj = new GameObject( "RewardList" );
		obj.transform.SetParent( transform );
		mScrollViewCanvasSet = obj.AddComponent<ScrollViewCanvasSet>();
		
		// ドロップ情報表示
		obj = new GameObject( "UIDropStatus" );
		obj.transform.SetParent( transform );
		mUIDropStatus = obj.AddComponent<UIDropStatus>();
		
		mScrollRewardCell = new ScrollRewardCell( transform );
		
		// アトラス読み込み
		Loader.Atlas.CreateAsync( "Atlas/Arena/ArenaReward", ( Atlas atlas ) =>
		{
			mAtlas[ (int)ATLAS.BASE ] = atlas;
		}, true, true );
		
		// AE読み込み
		Loader.AePlayer.CreateAsync( "Ae/Arena/ArenaReward",		"Atlas/Arena/ArenaReward", ( AePlayer ae ) =>
        {
            mAe[ (int)AE.BASE ] = ae;
        } );
		
		Loader.AePlayer.CreateAsync( "Ae/Arena/ArenaRewardDialog",		"Atlas/Arena/ArenaReward", ( AePlayer ae ) =>
        {
            mAe[ (int)AE.DIALOG ] = ae;
        } );
	}
	
	/// <summary>
	/// Releases what Start created and deletes each AE player, checking each for null, so it also
	/// works if the loads never finished.
	/// </summary>
	protected override void OnDestroy()
	{
		if ( mScrollViewCanvasSet != null )
		{
			if ( mScrollViewCanvasSet.gameObject != null )
			{
				Destroy( mScrollViewCanvasSet.gameObject );
			}
			mScrollViewCanvasSet = null;
		}
		
		if ( mUIDropStatus != null )
		{
			if ( mUIDropStatus.gameObject != null )
			{
				Destroy( mUIDropStatus.gameObject );
			}
			mUIDropStatus = null;
		}
		
		if ( mScrollRewardCell != null ) 
		{
			mScrollRewardCell.Delete();
			mScrollRewardCell = null;
		}
		
		mTabTextColor	= null;
		mAtlas			= null;
		
		if ( mAe != null )
		{
			for ( int i = 0; i < mAe.Length; i ++ )
			{
				if ( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] 		= null;
				}
			}
			mAe				= null;
		}
		
		if ( this.mTargetList != null )
		{
			this.mTargetList.Clear();
			this.mTargetList = null;
		}
		
		if ( this.mReceiveItems != null )
		{
			this.mReceiveItems.Clear();
			this.mReceiveItems = null;
		}
	}

    /*
     * 最初の１回目に処理される関数
     * 登録などの予期せぬエラーを防ぐため、ここではオブジェクトの生成は行わない
     * 生成するときに、nullチェックを行うこと（Start内でAEやスクロールリストを生成している）
     */
	public override void Init()
	{
		// The color loaded for TabName1 becomes the selected-tab color at index 0, and index 1 is
		// a fixed color for the other tab. ChangeMode swaps the two between the tabs.
		mTabTextColor[0] = mAe[ (int)AE.BASE ][ "TabName1" ].Color;
		mTabTextColor[1] = new Color( 184f, 184f, 184f );
		
		// AEにスクロールリストを登録
		mAe[ (int)AE.BASE ]["ScrollBar"]	= new ScrollView.AeLayer( mScrollView.DispScrollbar );
        mAe[ (int)AE.BASE ]["ListArea"] 	= new ScrollView.AeLayer( mScrollView.DispScrollRect );
		
		// UIを初期化(文字列設定等）
		mAe[ (int)AE.BASE ][ "Info" ].String 		= OriginData.SysTexts["HINT_VRMISSION_REWARD_RATING"];
		mAe[ (int)AE.BASE ][ "TabName1" ].String 	= OriginData.SysTexts["VRMISSION_LABEL_RATING"];
		mAe[ (int)AE.BASE ][ "TabName2" ].String 	= OriginData.SysTexts["VRMISSION_LABEL_RANKING"];
		mAe[ (int)AE.BASE ][ "Tab1" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab1" ];
		mAe[ (int)AE.BASE ][ "Tab2" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab2" ];
		mAe[ (int)AE.BASE ][ "TabName1" ].Color 	= mTabTextColor[0];
		mAe[ (int)AE.BASE ][ "TabName2" ].Color 	= mTabTextColor[1];
		mAe [(int)AE.BASE].Play();
		
		// ドロップ情報初期化
		mUIDropStatus.Init();
		
		// バイナリと AE を削除
		// モード選択(=リスト生成)を行うため作成後削除するのはここが一度だけになる
		Loader.AeBinary.Clear( true );
		Loader.AePlayer.Clear();
		
		// 最初のモード設定
		ChangeMode( MODE.RATING );
	}
	
	/// <summary>
	/// Draws both AE players and the drop status. The room calls this each frame after the current
	/// GameFunc while it is active.
	/// </summary>
	public override void Disp()
	{
		mAe[ (int)AE.BASE ].Disp();
		mAe[ (int)AE.DIALOG ].Disp();
	
		mUIDropStatus.Disp();
	}
	
	/// <summary>
	/// Per-frame input for the list screen. Checks run in order and each handled tap returns, so at
	/// most one action fires per frame: tab switch, then all-claim, then taps inside a row.
	/// </summary>
	private void Game_Top()
	{
		if( BaseLoader.IsBusy ) return;
		if( CheckMainMenuTap( MainMenu.Tap() ) ) 	return;
		
		// Only the tab that is not open reacts, so tapping the open tab does nothing.
		if( mMode == MODE.RANKING && mAe[ (int)AE.BASE ][ "Tab1" ].Tap )
		{
			Dalrenex.Utility.PlayTapSe( "Se/sysse0007" );
			ChangeMode( MODE.RATING );
			return;
		}
		
		if( mMode == MODE.RATING && mAe[ (int)AE.BASE ][ "Tab2" ].Tap )
		{
			Dalrenex.Utility.PlayTapSe( "Se/sysse0007" );
			ChangeMode( MODE.RANKING );
			return;
		}
		
		// 達成報酬一括受取
		if( CanAllGet && mMode == MODE.RATING && mAe[ (int)AE.BASE ][ "AllGetBtn" ].Tap )
		{
			Dalrenex.Utility.PlayTapSe( "Se/sysse0007" );
			
			// 一時的にすべての操作を停止＆スクロール処理を行っているスクロールビューを非表示にする
			GameFunc = null; 
			mAe[ (int)AE.BASE ].Stop();
			mScrollViewCanvasSet.gameObject.SetActive( false );
			
			// RewardAllGet queues one request per claimable rating row. Its callback gets the
			// collected rewards and fills the scrolling dialog, and closing the dialog rebuilds
			// the list through ChangeMode, which restores Game_Top.
			RewardAllGet
			(
				cb : ( RewardItem[] items ) =>
				{
					// ドロップ情報表示
					mScrollRewardCell.SetUp( items );
					MessageBox.PlayDialogScrollOk
					(
						_text		: OriginData.SysTexts[ "VRMISSION_REWARD_DIALOG_MSG" ],
						_layer		: mScrollRewardCell.Rect,
						_bar		: mScrollRewardCell.Bar,
						onEnd	: () =>
						{
							LoaderStop( () =>
							{
								mScrollRewardCell.Clear();
								mScrollViewCanvasSet.gameObject.SetActive( true );
								ChangeMode( mMode );	// リストの再生成を行う
							} );
						}
 					);
				}
			);
			
			return;
		}
		
		// Rows are matched to cells by index: ChangeMode adds scroll contents in mTargetList
		// order, so content i shows mTargetList[i]. Rows off screen, or whose AE has not loaded
		// yet, are skipped.
		if( mAe[ (int)AE.BASE ][ "ListArea" ].Tap )
		{		
			for ( int i = 0; i < mScrollView.m_ScrollContents.Count; i ++ )
			{
				ScrollContent sc 	= mScrollView.m_ScrollContents[i];
				BaseCell cell 		= mTargetList[i]; 
			
				if ( !sc.IsDisp )                               continue;
           	 	if ( sc.m_Ae == null )                          continue;
				
				// ボタン受け取り
				if ( mMode == MODE.RATING && sc.m_Ae[ "GetBtn" ].Tap )
				{
					// The request is queued. On the response, each reward's GET data goes to the
					// setter registered for its REWORD type; a boolean DATA.REWARD counts as no
					// rewards. The dialog then opens, and closing it marks the row claimed and
					// rebuilds the list.
					if( cell.CanReceive )
					{
						// 通信が終わり次第ダイアログを出すため、ちょっとの間操作不受付にする
						GameFunc = null;
						
						Dalrenex.Utility.PlayTapSe( "Se/sysse0007" );
						BaseAPI.AddQueue( () =>
						{
							WebAPI.Arena.complete_total_rp_reward(mData.mArenaID, cell.mArenaRewardID, () =>
							{
								var data = BaseAPI.getData( BaseAPI.DATA.REWARD );
								if( data != null && data.IsBoolean ) data = null;
								if( data != null )
								{
									for( int j = 0; j < data.Count; j ++ )
									{
										var type = (REWORD)BaseAPI.getInt( data[j], BaseAPI.DATA.TYPE );
										var get = BaseAPI.getData( data[j], BaseAPI.DATA.GET );
										Dalrenex.Utility.SetServerData[type]( get );
									}
								}
								
								OpenGetDialog
								(
									data,
									() => // コールバック
									{
										if ( cell is RatingCell )
										{
											( cell as RatingCell ).Receive();
										}
										
										ChangeMode( mMode );	// リストの再生成を行う
									}
								);
							    return;
							} );
						} );
					}
					else
					{
						// The row is not claimable, so a different sound plays and no request is
						// made.
						Dalrenex.Utility.PlayTapSe( "Se/sysse0004" );
					}
					// A claim-button tap ends the scan, so one tap claims at most one row.
					break;
				}
				else
				{
					for ( int j = 0; j < cell.mReward.Length; j ++ )
					{
						if ( sc.m_Ae[ mItemIconLayerStr[j] ].Tap )
						{
							OpenRewardStatus( cell.mReward[j].mType, cell.mReward[j].mID );
							// Setting i to the count also ends the outer loop, so only the first
							// tapped icon opens its details.
							i = mScrollView.m_ScrollContents.Count;
							break;
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Input while the single-claim dialog is open. OK shows the list again, stops the dialog AE
	/// and runs OnDialogEnd. A tap taken by the main menu skips the OK check.
	/// </summary>
	private void Game_Dialog()
	{
		if ( !CheckMainMenuTap( MainMenu.Tap() ) )
        {
            if( mAe[ (int)AE.DIALOG ][ "OkBtn" ].Tap )
            {
                mScrollViewCanvasSet.gameObject.SetActive( true );
                mAe[ (int)AE.DIALOG ].Stop();
                
                if( OnDialogEnd != null ) OnDialogEnd();
            }
        }
	}
	
	// 報酬一覧表示
	private void OpenRewardStatus( REWORD reward_type, string reward_id )
	{
		// Runs once loading has stopped. Icon atlases of the current rows that are found but not
		// yet loaded are cleared; loaded ones are left in place.
		LoaderStop( () =>
		{
			// 不要なものはすべて削除しアタッチしているスクロールビューを無効に 
			mAe[ (int)AE.BASE ].Stop();
			mScrollViewCanvasSet.gameObject.SetActive( false );
			
			Loader.AePlayer.Clear();
			
			for ( int i = 0; i < mTargetList.Count; i ++ )
			{
				foreach ( BaseCell.RewardData reward in mTargetList[i].mReward )
				{
					Loader.Atlas atlas = Loader.Atlas.FindData( reward.mIconPath );
					if ( atlas != null && !atlas.IsLoaded )
					{
						Loader.Atlas.Clear( reward.mIconPath );
					}
				}
			}
			
			// 報酬一覧描画と操作
			GameFunc = mUIDropStatus.Update;
			mUIDropStatus.Show
			(
				reward_type		: reward_type,
				reward_id 			: reward_id,
				onEnd		: () =>
				{
					// スクロールリスト復活
					mAe[ (int)AE.BASE ].Play();
					mScrollViewCanvasSet.gameObject.SetActive( true );
					
					// 消えたリストを再生成
					for ( int i = 0; i < mScrollView.m_ScrollContents.Count; i ++ )
					{
						if ( mScrollView.m_ScrollContents[i].m_Ae == null )
						{
							CreateCell( i, mScrollView.m_ScrollContents[i], mTargetList[i] );
						}
					}
					
					// 操作を戻してリザルト画面へ
					GameFunc = Game_Top;
				},
				onTEv	: ( MainMenu.TEv tev ) => { CheckMainMenuTap( tev ); },
				onJumpToMission		: () => { SceneChange( "Sortie" ); }
			);
		} );
	}
	
	/// <summary>
	/// Shows the single-claim dialog for reward and waits in Game_Dialog. onEnd runs when OK is
	/// tapped.
	/// </summary>
	private void OpenGetDialog( JsonData reward, System.Action onEnd )
	{
		LoaderStop( () =>
		{
			// 不要なものはすべて削除しアタッチしているスクロールビューを無効に 
			mAe[ (int)AE.BASE ].Stop();
			mScrollViewCanvasSet.gameObject.SetActive( false );
			
			Loader.AePlayer.Clear();
			
			for ( int i = 0; i < mTargetList.Count; i ++ )
			{
				foreach ( BaseCell.RewardData item in mTargetList[i].mReward )
				{
					Loader.Atlas atlas = Loader.Atlas.FindData( item.mIconPath );
					if ( atlas != null && !atlas.IsLoaded )
					{
						Loader.Atlas.Clear( item.mIconPath );
					}
				}
			}
			
			mAe[ (int)AE.DIALOG ].Play();
			mAe[ (int)AE.DIALOG ][ "RewardText" ].String 	= OriginData.SysTexts[ "VRMISSION_REWARD_DIALOG_TITLE" ];
			mAe[ (int)AE.DIALOG ][ "Confirm" ].String			= OriginData.SysTexts[ "VRMISSION_REWARD_DIALOG_MSG" ];
			// All four slots are blanked first, so a claim with fewer rewards leaves no values
			// from an earlier dialog.
			mAe[ (int)AE.DIALOG ][ "RewardNum1" ].String 	= string.Empty;
			mAe[ (int)AE.DIALOG ][ "RewardNum2" ].String 	= string.Empty;
			mAe[ (int)AE.DIALOG ][ "RewardNum3" ].String 	= string.Empty;
			mAe[ (int)AE.DIALOG ][ "RewardNum4" ].String 	= string.Empty;
			
			mAe[ (int)AE.DIALOG ][ "ItemIcon1" ].Texture 	= null;
			mAe[ (int)AE.DIALOG ][ "ItemIcon2" ].Texture 	= null;
			mAe[ (int)AE.DIALOG ][ "ItemIcon3" ].Texture 	= null;
			mAe[ (int)AE.DIALOG ][ "ItemIcon4" ].Texture 	= null;
			
			if ( reward != null )
			{
				// Shows at most four rewards; three entries fill slots 1 to 3 and leave slot 4
				// blank.
				int length = System.Math.Min( reward.Count, 4 );
				
				for ( int i = 0; i < length; i ++ )
				{
					// A copy made on each pass, so each async icon callback writes to its own slot
					// and not to the last value of i.
					int		index		= i;
					int 	reward_num 	= BaseAPI.getInt	( reward[i], BaseAPI.DATA.NUM );
					string 	reward_icon = BaseAPI.getString	( reward[i], BaseAPI.DATA.ICON );
					
					Loader.Atlas.CreateAsync( reward_icon, ( Atlas _atlas ) => 
					{ 
						mAe[ (int)AE.DIALOG ][ "ItemIcon" + ( index + 1 ) ].Texture = _atlas[0]; 
					}, true, true );
					
					mAe[ (int)AE.DIALOG ][ "RewardNum" + ( i + 1 ) ].String = reward_num.ToString();
				}
			}
			
			OnDialogEnd = onEnd;
			GameFunc = Game_Dialog;
		} );
	}
	
	/// <summary>
	/// Return goes back to the VRMissionTop sub-scene.
	/// </summary>
	protected override void OnTapReturn()
	{
		SubSceneChange( typeof( VRMissionTop ) );
		return;
	}
	
	// --------------------------------------------
	
	// モード変更
	private void ChangeMode( MODE mode )
	{
		// Rebuilds the whole screen for mode once loading has stopped. It updates tabs and header,
		// replaces the scroll contents and mTargetList, then restores Game_Top. Each claim and
		// dialog path ends here to refresh the list.
		LoaderStop( () =>
		{
			Loader.AePlayer.Clear();
			
			for ( int i = 0; i < mTargetList.Count; i ++ )
			{
				for ( int j = 0; j < mTargetList[i].mReward.Length; j ++ )
				{
					string path = mTargetList[i].mReward[j].mIconPath;
					Loader.Atlas atlas = Loader.Atlas.FindData( path );
					if ( atlas != null && !atlas.IsLoaded )
					{
						Loader.Atlas.Clear( path );
					}
				}
			}
			
			mMode = mode;

			switch ( mMode )
			{
				case MODE.RATING :
					mAe[ (int)AE.BASE ][ "ListTitle" ].Texture 	= mAtlas[ (int)ATLAS.BASE ][ "Title1" ];
					
					mAe[ (int)AE.BASE ][ "Info" ].String 		= OriginData.SysTexts["HINT_VRMISSION_REWARD_RATING"];
					mAe[ (int)AE.BASE ][ "Tab1" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab1" ];
					mAe[ (int)AE.BASE ][ "Tab2" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab2" ];
					
					mAe[ (int)AE.BASE ][ "TabName1" ].Color 	= mTabTextColor[0];
					mAe[ (int)AE.BASE ][ "TabName2" ].Color 	= mTabTextColor[1];
					
					mAe[ (int)AE.BASE ][ "Point" ].String 	= mUserData.TotalRatingText;

					mAe[ (int)AE.BASE ][ "PointFont" ].String 	= OriginData.SysTexts[ "VRMISSION_TOP_CUM_RATING" ];
					mAe[ (int)AE.BASE ][ "RankFont" ].Visible 	= false;

					mAe[ (int)AE.BASE ][ "AllGetBtn" ].Visible 	= true;
					// AllGetBtn2 when at least one row is claimable, AllGetBtn1 otherwise.
					// Game_Top also ignores the button unless CanAllGet holds.
					mAe[ (int)AE.BASE ][ "AllGetBtn" ].Texture	= CanAllGet ? mAtlas[ (int)ATLAS.BASE ][ "AllGetBtn2" ] : mAtlas[ (int)ATLAS.BASE ][ "AllGetBtn1" ];
				break;
				case MODE.RANKING :
					mAe[ (int)AE.BASE ][ "ListTitle" ].Texture 	= mAtlas[ (int)ATLAS.BASE ][ "Title2" ];
					
					mAe[ (int)AE.BASE ][ "Info" ].String 		= OriginData.SysTexts["HINT_VRMISSION_REWARD_RANKING"];
					// Ranking swaps the tab textures and colors, so the second tab looks selected.
					mAe[ (int)AE.BASE ][ "Tab1" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab2" ];
					mAe[ (int)AE.BASE ][ "Tab2" ].Texture 		= mAtlas[ (int)ATLAS.BASE ][ "ListTab1" ];
					
					mAe[ (int)AE.BASE ][ "TabName1" ].Color 	= mTabTextColor[1];
					mAe[ (int)AE.BASE ][ "TabName2" ].Color 	= mTabTextColor[0];
					
					mAe[ (int)AE.BASE ][ "Point" ].String 	= GameCalc.ToRankText( mUserData.Rank );

					mAe[ (int)AE.BASE ][ "PointFont" ].String 	= OriginData.SysTexts[ "VRMISSION_TOP_RANKING" ];
					mAe[ (int)AE.BASE ][ "RankFont" ].Visible 	= true;

					mAe[ (int)AE.BASE ][ "AllGetBtn" ].Visible 	= false;
				break;
			}
			
			mAe[ (int)AE.BASE ].Play();
			
			// Old rows are removed before new ones are added, keeping content index i matched to
			// mTargetList[i].
			this.mScrollView.Stop();
			this.mScrollView.DeleteAllContent();
			
			// スクロール位置を一番上に戻す
			this.mScrollView.m_Scrollbar.value = 1;
			
			// 対象リストをコピー
			mTargetList.Clear();
			// Copied so the reordering below leaves the shared list in mData unchanged.
			mTargetList.AddRange( mRewardList[(int)mMode] );
			
			//　受け取り可能なものを先頭に持ってくる
			var order	= new List<BaseCell>();
			// Removing an item shifts later ones down, so i-- revisits the same index. Order
			// within each group is kept: if A, B, C, D are claimable no, yes, yes, no, the result
			// is B, C, A, D.
			for ( int i = 0; i < mTargetList.Count; i ++ )
			{
				if ( mTargetList[ i ].CanReceive )
				{
					order.Add( mTargetList[ i ] );
					mTargetList.Remove( mTargetList[ i ] );
					i --;
				}
			}
			order.AddRange( mTargetList );
			mTargetList = order;
			
			for ( int i = 0; i < mTargetList.Count; i ++ )
			{
				// Each row is 144 high, and stays empty until CreateCell's loads finish.
				ScrollContent sc = mScrollView.AddContent( 144f, null );
				CreateCell( i, sc, mTargetList[i] );
			}
			
	        GameFunc = Game_Top;
	    } );
	}
	
	/// <summary>
	/// Starts one async load per reward icon and one for the row AE. Every callback calls SetUpCell
	/// with the shared atlas_icon array and the captured ae variable, so whichever load finishes
	/// last fills the row. A row with no rewards is filled when its AE loads.
	/// </summary>
	private void CreateCell( int idx, ScrollContent sc, BaseCell cell )
	{
		Atlas[] atlas_icon 		= new Atlas[ cell.mReward.Length ];
		AePlayer ae				= null;

		for ( int i = 0; i < atlas_icon.Length; i ++ )
		{
			// A copy made on each pass, so each callback fills its own atlas slot.
			int j = i;
			Loader.Atlas.CreateAsync( cell.mReward[ j ].mIconPath, ( Atlas _atlas ) =>
			{
				atlas_icon[ j ] = _atlas;
				cell.SetUpCell( idx, sc, mAtlas[ (int)ATLAS.BASE ], ae, atlas_icon );
			}, true, true );
		}
		
		Loader.AePlayer.CreateAsync( "Ae/Arena/ArenaRewardCell", "Atlas/Arena/ArenaReward",
		( AePlayer _ae ) => 
		{
			// Assigning ae here also updates the variable the icon callbacks captured, so icons
			// that arrive later see the AE.
			cell.SetUpCell( idx, sc, mAtlas[ (int)ATLAS.BASE ], ae = _ae, atlas_icon );
		} );
	}
	
	/// <summary>
	/// Queues one claim request per claimable row of the rating list, then a last queued action
	/// that passes everything collected in items to cb. Each row is marked claimed by Receive in
	/// its queued action, right after its request is issued.
	/// </summary>
	private void RewardAllGet( Action<RewardItem[]> cb )
	{
		var items		= new List<RewardItem>();
		var receiveList	= mData.mRewardList[0];
		
		for ( int i = 0; i < receiveList.Count; i ++ )
		{
			if ( receiveList[i].CanReceive )
			{
				int index = i;
				
				BaseAPI.AddQueue( () =>
				{
					WebAPI.Arena.complete_total_rp_reward(mData.mArenaID, receiveList[index].mArenaRewardID, () =>
	                {
						var data = BaseAPI.getData(BaseAPI.DATA.REWARD);
						// A boolean DATA.REWARD means there is nothing to record for that row.
						if ( data != null && !data.IsBoolean )
						{
							for ( int j = 0; j < data.Count; j ++ ) 
							{
								var type = (REWORD)BaseAPI.getInt(data[j], BaseAPI.DATA.TYPE);
								var get = BaseAPI.getData(data[j], BaseAPI.DATA.GET);
								// The setter for the reward type stores the GET data. The same
								// entry also becomes a RewardItem for the result dialog.
								Dalrenex.Utility.SetServerData[type](get);
								
								// リザルト表示用
								var item = new RewardItem
								(
									type,
									BaseAPI.getString( data[j], BaseAPI.DATA.ITEM ),
									BaseAPI.getInt( data[j],    BaseAPI.DATA.NUM  )
								);
								
								item.IconPath = BaseAPI.getString( data[j], BaseAPI.DATA.ICON );
								items.Add( item );
							}
						}
	                });
					
					( receiveList[ index ] as RatingCell ).Receive();
					
	            } );
			}
		}
		
		// 取得結果を返す
		BaseAPI.AddQueue( () => { if ( cb != null ) cb( items.ToArray() ); } );
	}
}
