/*
 * Drives a friend-request panel for the friend unit attached to the current strategy. Load starts
 * asynchronous loads of the panel atlas, the animation player, and the team atlases of the unit's
 * girl and robot. Init fills the layers from UserData.Strategy.Friend and needs the loads to have
 * finished. Open plays the panel and enters IDLE; after that, Update runs a small state machine.
 * The left button sends the request and shows the server's answer in a dialog, and the right
 * button closes the panel. Disp draws only while the panel is open.
 */
using UnityEngine;
using Garrimex;

// フレンド申請画面
public class FriendApplication
{
	/// <summary>
	/// NONE makes Update do nothing; IDLE waits for a button; SERVER_CONNECT sends once; END
	/// closes.
	/// </summary>
	private	enum	STATE
	{
		NONE,
		IDLE,
		SERVER_CONNECT,
		END,
	};

	private	STATE	mState;
	Garrimex.AePlayer		mAe;
	Garrimex.Atlas		mAtlas;
	Sortie			mParent;
	/// <summary>
	/// Captured in Init and used for every displayed field and for the request id.
	/// </summary>
	HoldFriend		mFriend;

	public		bool	IsOpen{ get; private set; }

	//=============================================================================
	//!	@brief 	フレンド用の部隊を拾ってくる
	//=============================================================================
	public	TeamUnit	FriendUnit
	{
		get
		{
			// Falls back to the first unit of team 0 when no friend is set; Load uses this to
			// choose which atlases to preload.
			return	( UserData.Strategy.Friend != null ) ? UserData.Strategy.Friend.Unit : UserData.Teams[0].Unit[0];
		}
	}

	//=============================================================================
	//!	ロード
	//=============================================================================
	public void Load()
	{
		// The callbacks store the loaded objects, and Init dereferences mAe and mAtlas, so Init
		// must wait until both have run.
		Loader.Atlas.CreateAsync( "Atlas/FriendApplication", (_atlas) =>
		{
			this.mAtlas = _atlas;
		}, true, true );
		Loader.AePlayer.CreateAsync( "Ae/FriendApplication", "Atlas/FriendApplication", (_ap) =>
		{
			this.mAe = _ap;
		});
		// Requested with no callback; Init later calls Loader.Atlas.Create with the same names and
		// takes element 0.
		Loader.Atlas.CreateAsync( OriginData.GirlsToTeamAtlas( this.FriendUnit.Girl.GID ), null, true, true );
		Loader.Atlas.CreateAsync( OriginData.RobotsToTeamAtlasId( this.FriendUnit.Robot.RID ), null, true, true );
	}
	
	//=============================================================================
	//!	初期化
	//=============================================================================
	public void Init()
	{
		// The lines below read mFriend.Unit directly, so Init requires UserData.Strategy.Friend to
		// be set even though FriendUnit has a fallback.
		this.mFriend	= UserData.Strategy.Friend;

		mAe["GirlsTeam"].Texture	= Loader.Atlas.Create( OriginData.GirlsToTeamAtlas( this.FriendUnit.Girl.GID ), true, true )[0];
		mAe["GGTeam"].Texture		= Loader.Atlas.Create( OriginData.RobotsToTeamAtlasId( this.FriendUnit.Robot.RID ), true, true )[0];

		// Layer and sprite names carry RobotType + 1, so RobotType value 0 selects PartnerFrame1,
		// GirlsLv1 and GGLv1.
		mAe["PartnerFrame1"].Texture = mAtlas["PartnerFrame" + ( (int)this.mFriend.Unit.Girl.RobotType + 1 ).ToString()];
		mAe["GirlsLv" + ( (int)this.mFriend.Unit.Girl.RobotType + 1 ).ToString()].String = this.mFriend.Unit.Girl.Level.ToString();

		mAe["GGLv" + ( (int)this.mFriend.Unit.Girl.RobotType + 1 ).ToString()].String = this.mFriend.Unit.Robot.Level.ToString();
		mAe["PartnerLVtext"].String = mFriend.Level.ToString();

		mAe["GGHP"].String = this.mFriend.Unit.Robot.HpMax.ToString();
		mAe["LastLoginTime"].String = GameCalc.GetLastLoginString( this.mFriend.LastLoginTime );

		mAe["PartnerName1"].String = this.mFriend.Name;

		// Requires at least two arms. An element of NONE hides the icon; otherwise element value
		// 2, for example, picks AttributeIcon_3.
		if( mFriend.Unit.Arms[0].Element == ELEMENT_TYPE.NONE )
		{
			mAe["AttributeIcon1"].Visible = false;
		}
		else
		{
			mAe["AttributeIcon1"].Texture = mAtlas["AttributeIcon_" + ( (int)mFriend.Unit.Arms[0].Element + 1 ).ToString()];
		
		}

		// The range icon index is the range type derived from RangeCrt, plus one.
		mAe["RangeIcon1"].Texture = mAtlas["RangeIcon_" + ( (int)GameCalc.GetArmsRangeType( mFriend.Unit.Arms[0].RangeCrt ) + 1 ).ToString()];

		mAe["ArmsName1"].String = mFriend.Unit.Arms[0].Name;
		

		if( mFriend.Unit.Arms[1].Element == ELEMENT_TYPE.NONE )
		{
			mAe["AttributeIcon2"].Visible = false;
		}
		else
		{
			mAe["AttributeIcon2"].Texture = mAtlas["AttributeIcon_" + ( (int)mFriend.Unit.Arms[1].Element + 1 ).ToString()];
		}

		mAe["RangeIcon2"].Texture = mAtlas["RangeIcon_" + ( (int)GameCalc.GetArmsRangeType( mFriend.Unit.Arms[1].RangeCrt ) + 1 ).ToString()];

		mAe["ArmsName2"].String = mFriend.Unit.Arms[1].Name;


		// Keeps Update idle until Open switches to IDLE.
		mState = STATE.NONE;
	}
	
	//=============================================================================
	//!	データを破棄する場合
	//=============================================================================
	public void Delete()
	{
		// Nulls the player after deleting it, so a second Delete does nothing.
		if( this.mAe!=null )
		{
			this.mAe.Delete();this.mAe=null;
		}
	}

	//=============================================================================
	//!	開く
	//=============================================================================
	public void Open()
	{
		// Uses mAe, so Open requires Load and Init to have completed.
		this.mAe.Play();
		IsOpen	=	true;
		this.mState	=	STATE.IDLE;
	}

	//=============================================================================
	//!	閉じる
	//=============================================================================
	public void Close()
	{
		// Leaves mState unchanged; the END branch resets it after calling Close.
		this.mAe.Stop();
		IsOpen	=	false;
	}

	//=============================================================================
	//!	アップデート
	//=============================================================================

	public void Update()
	{
		switch( mState )
		{
		case STATE.IDLE:
			// ButtonL sends the request; ButtonR cancels. Each sets its own tap sound.
			if( mAe["ButtonL"].Tap )
			{
				TouchEffect.Se = "Se/sysse0002";
				mState		=	STATE.SERVER_CONNECT;
			}
			else if( mAe["ButtonR"].Tap )
			{
				TouchEffect.Se = "Se/sysse0003";
                mState = STATE.END;
			}
			break;
		//=============================================================================
		// サーバー通信
		//=============================================================================
		case STATE.SERVER_CONNECT:	//	申請の送信
			// Switching to NONE before sending ensures the request goes out once; the dialog's OK
			// callback later sets END.
			this.mState	=	STATE.NONE;

        	WebAPI.Friend.request( mFriend.FriendSearchID, () =>
			{
				// The server's result code is mapped to a message. Any code not listed below
				// produces an empty message.
				Friend.FRIEND_ERROR err = (Friend.FRIEND_ERROR)BaseAPI.getInt( BaseAPI.DATA.SUCCESS );

				string message = ( err == Friend.FRIEND_ERROR.SUCCESS					) ? string.Format( OriginData.SysTexts["MISSION_MAP_FRIEND_REQUEST"], mFriend.Name )	:
								 ( err == Friend.FRIEND_ERROR.ERR_USER_NONE				) ? OriginData.SysTexts["FRIEND_MENU_ERR_USER_NONE"]	:
								 ( err == Friend.FRIEND_ERROR.ERR_REQUEST_ALREADY		) ? OriginData.SysTexts["FRIEND_MENU_ERR_REQUESTED"]		:
								 ( err == Friend.FRIEND_ERROR.ERR_FRIEND_MAX_MINE		) ? OriginData.SysTexts["FRIEND_MENU_ERR_HOLDER_MAX_MINE"]	:
								 ( err == Friend.FRIEND_ERROR.ERR_FRIEND_ALREADY		) ? OriginData.SysTexts["FRIEND_MENU_ERR_ALREADY"]		: string.Empty;

				MessageBox.PlayDialogOK( message, ()=>
				{
					this.mState	=	STATE.END;
				});
			}, null );
			break;
		//=============================================================================
		// サーバー通信ここまで
		//=============================================================================
		case STATE.END:
			// Closing happens on a frame after the dialog callback, then the panel goes idle again
			// in NONE.
			this.Close();
			this.mState	=	STATE.NONE;
			break;
		}
	}

	//=============================================================================
	//!	描画
	//=============================================================================
	public void Disp()
	{
		// Nothing is drawn before the player has loaded or while the panel is closed.
		if( this.mAe!=null && this.IsOpen )
		{
			this.mAe.Disp();
		}
	}
}
