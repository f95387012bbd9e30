/*
 * Runs the revival screen for dead pilots. Load keeps the given list and starts loading the atlas,
 * the animation player and a one-item shop. Init lays out up to five hex slots, with selection
 * flags that line up with DeadGirls by index. Update runs a state machine. IDLE toggles selections
 * and shows the badge cost, and CHECK asks for confirmation. If the user holds enough badges, the
 * server revival runs and its reply updates IsDead and the badge count before END; if not, the
 * shop opens, and ShopEnd returns to IDLE. END removes the revived girls from DeadGirls and closes
 * the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using Garrimex;

// 蘇生画面
public class GirlsRevival
{
	private	enum	STATE
	{
		NONE,
		IDLE,
		CHECK,
		CONNECT,
		END,
	};

	private	STATE	mState;
	Garrimex.AePlayer		mAe;
	Garrimex.Atlas		mAtlas;
	bool[]			mReVivalFlag;
	/// <summary>
	/// Equals the number of selected girls, at one badge each.
	/// </summary>
	int				mBadgePrice;						//	消費バッジ換算値

	public		bool	IsOpen{ get; private set; }
	public List<HoldGirl>	DeadGirls{get;private set;}

	SimpleShop	m_SimpleShop;							// 一個売り

	//=============================================================================
	//!	ロード
	//=============================================================================
	public void Load( List<HoldGirl> list )
	{
		DeadGirls = list;

		Loader.Atlas.CreateAsync( "Atlas/ReturnEarth", (_atlas) =>
		{
			this.mAtlas = _atlas;
		}, true, true );
		Loader.AePlayer.CreateAsync( "Ae/ReturnEarthWin", "Atlas/ReturnEarth", (_ap) =>
		{
			this.mAe = _ap;
		});

		m_SimpleShop = new SimpleShop();
		m_SimpleShop.Load();
	}
	
	//=============================================================================
	//!	初期化
	//=============================================================================
	public void Init()
	{
		// There are five fixed slots; DeadGirls must not hold more than five entries, since its
		// indexes address both these flags and the Hex1..Hex5 layers.
		this.mReVivalFlag	=	new bool[5];

		// Hides every slot first, so only slots backed by a dead girl are shown.
		for( int i=0;i<mReVivalFlag.Length;++i )
		{
			this.mAe["Hex" + ( 1+i ) + "_Frame"].Visible = false;
			this.mAe["Hex" + ( 1+i ) + "_Check"].Visible = false;
		}
		for( int i=0;i<this.DeadGirls.Count;++i )
		{
			// Copies i into n so each asynchronous callback captures its own index. The for-loop
			// variable is a single shared variable, so every callback would otherwise see its
			// final value.
			int	n = i;
			Loader.Atlas.CreateAsync( "Atlas/GirlsHex/" + this.DeadGirls[n].GID, ( _single ) =>
			{
				// Replaces the slot's portrait layer with the loaded element once it arrives.
				mAe["Hex" + ( 1+n ) + "_Girls"] = ( AeLayer )_single[0];
			}, true, true );
			this.mAe["Hex" + ( 1+i ) + "_Frame"].Visible	= true;
			this.mAe["Hex" + ( 1+i ) + "_Frame"].Texture	= this.mAtlas["MemberFrame" + ( (int)this.DeadGirls[i].RobotType+1 ).ToString()];
			this.mAe["Hex" + ( 1+i ) + "_LV"].String		= "LV" + this.DeadGirls[i].Level.ToString();
			this.mAe["Hex" + ( 1+i ) + "_Check"].Visible	= true;
		}

		this.mAe["TextYes"].String		= OriginData.SysTexts["OK"];
		this.mAe["InfoText"].String		= OriginData.SysTexts["RETURN_EARTH_REVIVAL_TEXT"];

		this.mState						= STATE.NONE;
		// Resets the price so a reopened screen does not show a stale total.
		mBadgePrice						= 0;

		m_SimpleShop.Init();
	}
	
	//=============================================================================
	//!	データを破棄する場合
	//=============================================================================
	public void Delete()
	{
		// Releases the player, the atlas and the shop, nulling each so repeated calls skip them.
		if( this.mAe!=null )
		{
			this.mAe.Delete();this.mAe=null;
		}
		if( mAtlas != null )
		{
			mAtlas.Delete();
			mAtlas = null;
		}
		if( m_SimpleShop != null )
		{
			m_SimpleShop.Delete();
			m_SimpleShop = null;
		}
	}

	//=============================================================================
	//!	開く
	//=============================================================================
	public void Open()
	{
		this.mAe.Play();
		IsOpen	=	true;
		this.mState	=	STATE.IDLE;
	}

	//=============================================================================
	//!	閉じる
	//=============================================================================
	public void Close()
	{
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
		//=============================================================================
		//!	キャラ選択
		//=============================================================================
		case STATE.IDLE:
			// Tapping Yes moves to CHECK and skips this frame's recount.
			if( mAe["ButtonYes"].Tap )
			{
				TouchEffect.Se	=	"Se/sysse0002";
				mState = STATE.CHECK;
				break;
			}

			// Recounted every frame from the flags: three dead girls with flags true, false, true
			// give a price of 2.
			mBadgePrice = 0;

			for( int i=0;i<this.DeadGirls.Count;++i )
			{
				if( this.mAe["Hex" + ( 1+i ) + "_Girls"].Tap )
				{
					// Toggles the selection. The gray overlay shows when the slot is unselected,
					// and RECheck2 marks a selected slot.
					this.mReVivalFlag[i] = this.mReVivalFlag[i] ? false : true;
					this.mAe["Hex" + ( 1+i ) + "_Gray"].Visible  = this.mReVivalFlag[i] ? false : true;
					this.mAe["Hex" + ( 1+i ) + "_Check"].Texture = this.mReVivalFlag[i] ? mAtlas["RECheck2"] : mAtlas["RECheck1"];

					TouchEffect.Se		=	this.mReVivalFlag[i] ? "Se/sysse0002" : "Se/sysse0003";
				}

				// The texts are refreshed inside the loop, so the values after the last iteration
				// reflect the full total; with an empty DeadGirls they are not refreshed at all.
				if( mReVivalFlag[i] )	mBadgePrice += 1;
				
				this.mAe["ItemText"].String = OriginData.Items["STARBADGE"].Name + "×" + mBadgePrice;

				// The white text is used when the held badges cover the price, the red text when
				// they do not.
				string key = ( UserData.Root.StarBatchSum >= mBadgePrice ) ? "DIALOG_POSSESSION_WHITE" : "DIALOG_POSSESSION_RED";
				this.mAe["CountText"].String = string.Format( OriginData.SysTexts[key], UserData.Root.StarBatchSum );

			}
			break;

		//=============================================================================
		//!	確認
		//=============================================================================
		case STATE.CHECK:
			// Switching to NONE makes CHECK run once; the dialog callbacks set the next state.
			this.mState				=	STATE.NONE;
			bool exec				= false;
			List<int> revival_girls = new List<int>();

			// Collects the DUIDs of the selected girls in slot order.
			for( int i=0;i<this.mReVivalFlag.Length;++i )
			{
				if( this.mReVivalFlag[i] )
				{
					exec = true;
					revival_girls.Add( this.DeadGirls[i].DUID );
				}
			}
			if( exec )
			{
				MessageBox.Create( MessageBox.STYLE.ICON_YESNO, false );

				MessageBox.Text		=	OriginData.SysTexts["RETURN_EARTH_REVIVAL_CHECK_TEXT2"];
				MessageBox.Item		=	"STARBADGE";
				MessageBox.ItemText	=	OriginData.Items["STARBADGE"].Name + "×" + this.mBadgePrice;

				string key = ( UserData.Root.StarBatchSum >= mBadgePrice ) ? "DIALOG_POSSESSION_WHITE" : "DIALOG_POSSESSION_RED";
				MessageBox.CountText = string.Format( OriginData.SysTexts[key], UserData.Root.StarBatchSum );
				// This overwrites the screen's CountText with the badge item's Price.
				this.mAe["CountText"].String = OriginData.Items["STARBADGE"].Price.ToString();
				MessageBox.Disp( true );

				MessageBox.TapAction	=	( MessageBox.TAP tap ) =>
				{
					if( tap == MessageBox.TAP.YES )
					{
						// Holdings are checked again at tap time before anything is sent.
						if( UserData.Root.StarBatchSum >= this.mBadgePrice )
						{
							MessageBox.Delete( false );
							// CONNECT does nothing in Update; the state waits here until the
							// server callback sets END.
							this.mState = STATE.CONNECT;

							this.ServerWrite_Revival( revival_girls.ToArray(), () =>
							{

								// Each entry in the PILOT array names a girl by ID and sets IsDead
								// from DEAD == 1; the badge total is then refreshed from STAR.
								JsonData json_Pilots = BaseAPI.getData( BaseAPI.DATA.PILOT );
								for( int i=0; i<json_Pilots.Count; ++i )
								{
									HoldGirl hold_Pilot = UserData.Girls[BaseAPI.getInt( json_Pilots, i, BaseAPI.DATA.ID )];
									hold_Pilot.IsDead	= ( BaseAPI.getInt( json_Pilots, i, BaseAPI.DATA.DEAD ) == 1 ) ? true : false;

								}

								UserData.Root.SetServerData_StarBatch( BaseAPI.getData( BaseAPI.DATA.STAR ) );

								this.mState = STATE.END;
							} );

						}
						else //所持バッジ数が足りなかった
						{
							MessageBox.Delete( false );
							// The screen sits in NONE while the shop runs; the shop's OnEnd calls
							// ShopEnd, which returns to IDLE.
							m_SimpleShop.Play();
							this.mState = STATE.NONE;

							m_SimpleShop.OnEnd = ShopEnd;
						}
					}
					else if( tap == MessageBox.TAP.NO )
					{
						MessageBox.Delete( false );
						this.mState	=	STATE.IDLE;
					}
				};
			}
			else
			{
				// With nothing selected, YES ends the screen and NO returns to selection.
				MessageBox.Create( MessageBox.STYLE.TEXT_YESNO, false );

				MessageBox.Text	= OriginData.SysTexts["RETURN_EARTH_REVIVAL_CHECK_TEXT1"];
				MessageBox.Disp( true );
				MessageBox.TapAction	=	( MessageBox.TAP tap ) =>
				{
					if( tap == MessageBox.TAP.YES )
					{
						MessageBox.Delete( false );
						this.mState	=	STATE.END;
					}
					else if( tap == MessageBox.TAP.NO )
					{
						MessageBox.Delete( false );
						this.mState	=	STATE.IDLE;
					}
				};
			}
			break;
		//=============================================================================
		// サーバー通信
		//=============================================================================
		case STATE.CONNECT:
			break;
		//=============================================================================
		//!	終了処理
		//=============================================================================
		case STATE.END:
			// Removes girls who are no longer dead. The index only advances when an entry is kept,
			// so RemoveAt never skips one: [dead, alive, alive, dead] ends as [dead, dead].
			for( int i=0;i<this.DeadGirls.Count; )
			{
				if( !this.DeadGirls[i].IsDead )
				{
					this.DeadGirls.RemoveAt( i );
				}else{
					i++;
				}
			}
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
		if( this.mAe!=null && this.IsOpen )
		{
			// The shop is updated and drawn only from here, so it advances only while this panel
			// is open and loaded.
			this.mAe.Disp();
			if( m_SimpleShop != null )
			{
				m_SimpleShop.Main();
			}
			m_SimpleShop.Disp();

		}
	}

	//ショップを終了したとき
	public void ShopEnd()
	{
		// Registered as the shop's OnEnd callback.
		this.mState = STATE.IDLE;
	}

	//=============================================================================
	//!	蘇生処理
	//=============================================================================
	public void ServerWrite_Revival( int[] duids, System.Action cb )
	{
		// The request is queued through BaseAPI. cb runs from both callbacks passed to revival, so
		// Update goes on to read the reply either way.
		BaseAPI.AddQueue( () =>
		{
			WebAPI.Pilot.revival( duids, () =>
			{
				if( cb != null ) cb();
			}, () =>
			{
				if( cb != null ) cb();
			});
		});
	}
}
