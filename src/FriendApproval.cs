/*
 * Drives a screen that lists incoming friend requests and lets the player approve or reject them
 * one at a time or all at once, open a detail panel for one request, and re-sort the list.
 * ResourceLoad starts the asynchronous loads, DispStart builds the canvas and scroll view, and
 * UpdateMain then runs a per-frame state machine over mState. Every confirmed action queues a
 * server call whose callback reloads the request data and sets mState back to LIST_INIT, which
 * re-sorts the data and rebuilds the scroll cells. While a yes/no dialog is open mState is NONE,
 * so no taps are read until a dialog callback picks the next state.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Garrimex;

public class FriendApproval : BaseRoom
{
	/// <summary>
	/// Indexes into mAe: slot 0 holds the list screen and slot 1 holds the detail panel, and MAX
	/// sizes the array.
	/// </summary>
	enum AEDATA
	{
		BASE,
		STATUS,

		MAX,
	}
	enum STATE
	{
		NONE,

		LIST_INIT,
		LIST,
		LOAD,
		STATUS,

		SORT,

		MESSAGE_END,

		WAIT_LOADER,
	}

	STATE			mState;
	/// <summary>
	/// State that MESSAGE_END moves to once BaseAPI is no longer busy.
	/// </summary>
	STATE			mStateNext;
	GameObject		mCanvasObj;
	ScrollView		mScrollView;

	Atlas			mAtlas;
	Atlas			mAtlasStatus;
	/// <summary>
	/// Frame cells and girl-icon cells for the scroll list, kept in step by index with mFriendData;
	/// null when there were no requests at ResourceLoad time.
	/// </summary>
	AePlayer[]		mAeListCell;
	AePlayer[]		mAeGirlCell;
	List<HoldFriend>mFriendData;

	/// <summary>
	/// Run by the WAIT_LOADER state once the loader is idle; set by LoaderStop.
	/// </summary>
	System.Action	OnLoaderStop;

	FriendSort		mSort;

	/// <summary>
	/// Request picked from the list, read later by the detail panel's approve and reject buttons.
	/// </summary>
	HoldFriend		SelectFriend;

	protected override void Init()
	{
	}

	protected override void Quit()
	{
	}

	protected override void UpdateMain()
	{
		if ( IsActive ) {
			switch ( mState )
			{
			// The callback is not cleared and the state does not change, so this relies on the
			// callback setting IsActive to false, as the one from ReturnEnd does.
			case STATE.WAIT_LOADER:
				if ( BaseLoader.IsBusy == false && OnLoaderStop != null ) OnLoaderStop();
				break;

			case STATE.LIST_INIT:	// リスト表示準備
				// Waits until pending server calls and asset loads finish, so the list is rebuilt
				// from the data they refreshed.
				if ( BaseAPI.IsBusy || BaseLoader.IsBusy ) break;
				mFriendData = new List<HoldFriend>(UserData.FriendRequests.Values);
				mFriendData = mSort.Sort(mFriendData);
				// Shows held friends over the limit, for example 12 held and a limit of 50 gives
				// "12/50".
				mAe[0]["FriendCount"].String = UserData.Friends.HOLDER_CNT + "/" + UserData.Root.FriendHolderMax;
				mAe[0]["SortText"].String = mSort.SortTextValue;
				// Tells the main menu whether any requests remain.
				MainMenu.TEvPush ("MenuButton", UserData.FriendRequests.HOLDER_CNT > 0);
				StartMakeSC();
				mState = STATE.LIST;
				break;

			case STATE.LIST:		// リスト表示
				if ( BaseLoader.IsBusy ) break;
				if ( mFriendData != null ) {
					// Cell buttons are only checked while the list area is pressed; the scroll and
					// visibility checks ignore taps made while dragging or on cells scrolled out
					// of view.
					if ( mAe[0]["ListArea"].Push ) {
						for ( int i = 0; i < mFriendData.Count; i++ ) {
							if ( mAeListCell[i]["DetailBtn"].Tap &&
								 !mScrollView.IsScrolling &&
								 mScrollView.m_ScrollContents[i].IsDisp)
							{
								mState = STATE.LOAD;
								SelectFriend = mFriendData[i];
								SetFriendStatus( SelectFriend );
								// Stops at the first matching cell so only one action starts per
								// frame.
								break;
							}
							else if ( mAeListCell[i]["ApprovalBtn"].Tap &&
								 !mScrollView.IsScrolling &&
								 mScrollView.m_ScrollContents[i].IsDisp)
							{
								SelectFriend = mFriendData[i];
								// Scrolling stays off while the dialog is open, and both dialog
								// callbacks turn it back on.
								mScrollView.m_ScrollRect.enabled = false;
								mState = STATE.NONE;

								MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT1"], delegate() {	// このフレンドを承認しますか？
									SendFriendApproval( SelectFriend.RequestID, delegate() {
										mScrollView.m_ScrollRect.enabled = true;
										mState = STATE.LIST_INIT;
									});
								},delegate() {
									mScrollView.m_ScrollRect.enabled = true;
									// On "No" the state goes through MESSAGE_END, which waits for
									// BaseAPI to be idle before returning to the list.
									mStateNext = STATE.LIST;
									mState = STATE.MESSAGE_END;
								});
								break;
							}
							else if ( mAeListCell[i]["DenialBtn"].Tap &&
								 !mScrollView.IsScrolling &&
								 mScrollView.m_ScrollContents[i].IsDisp)
							{
								SelectFriend = mFriendData[i];
								mState = STATE.NONE;
								mScrollView.m_ScrollRect.enabled = false;

								MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT3"], delegate() {	// このフレンドを却下しますか？
									SendFriendDenial( SelectFriend.RequestID, delegate() {
										mScrollView.m_ScrollRect.enabled = true;
										mState = STATE.LIST_INIT;
									});
								},delegate() {
									mScrollView.m_ScrollRect.enabled = true;
									mStateNext = STATE.LIST;
									mState = STATE.MESSAGE_END;
								});
								break;
							}
						}
					}
					else if ( mAe[0]["AllApprovalBtn"].Tap && mFriendData.Count > 0 ) {
						mState = STATE.NONE;
						mScrollView.m_ScrollRect.enabled = false;

						MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT4"], delegate() {// 全フレンドを承認しますか？
							// Request IDs are collected when "Yes" is pressed, so they match the
							// list as shown at that moment.
							int[] ids = new int[mFriendData.Count];
							for ( int i = 0; i < mFriendData.Count; i++ ) {
								ids[i] = mFriendData[i].RequestID;
							}
							SendFriendApprovalAll(ids, delegate() {
								mScrollView.m_ScrollRect.enabled = true;
								mState = STATE.LIST_INIT;
							});
						},delegate() {
							mScrollView.m_ScrollRect.enabled = true;
							mStateNext = STATE.LIST;
							mState = STATE.MESSAGE_END;
						});
					}
					else if ( mAe[0]["AllDenialBtn"].Tap && mFriendData.Count > 0 ) {
						mState = STATE.NONE;
						mScrollView.m_ScrollRect.enabled = false;

						MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT5"], delegate() {// 全フレンドを却下しますか？
							int[] ids = new int[mFriendData.Count];
							for ( int i = 0; i < mFriendData.Count; i++ ) {
								ids[i] = mFriendData[i].RequestID;
							}
							SendFriendDenialAll(ids, delegate() {
								mScrollView.m_ScrollRect.enabled = true;
								mState = STATE.LIST_INIT;
							});
						},delegate() {
							mScrollView.m_ScrollRect.enabled = true;
							mStateNext = STATE.LIST;
							mState = STATE.MESSAGE_END;
						});
					}
					else if ( mAe[0]["SortButton"].Tap && mFriendData.Count > 0 ) {
						// ソート開始
						mSort.Start();
						// The return button is repointed while sorting; the SORT state puts it
						// back when the sort UI closes.
						mState = STATE.SORT;
						MainMenu.TEvParam("ReturnButton", "Return", 0, false, false, false);
					}
				}
				break;

			case STATE.LOAD:		// ステータス表示リクエスト待ち
				if ( BaseLoader.IsBusy ) break;
				// Locks the list and hides its scrollbar while the detail panel covers it.
				mScrollView.m_ScrollRect.enabled = false;
				mScrollView.m_Scrollbar.gameObject.SetActive( false );
				mAe[(int)AEDATA.STATUS].Play();
				mAe[(int)AEDATA.BASE].Stop();
				mState = STATE.STATUS;
				break;

			case STATE.STATUS:		// ステータス表示
				{
					// SelectFriend was set when the detail button was tapped; on success the
					// detail panel is swapped back for the list.
					if ( mAe[(int)AEDATA.STATUS]["ApprovalBtn"].Tap && !mScrollView.IsScrolling ) {
						mState = STATE.NONE;

						MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT1"], delegate() {	// このフレンドを承認しますか？
							SendFriendApproval( SelectFriend.RequestID, delegate() {
								mState = STATE.LIST_INIT;
								mAe[(int)AEDATA.STATUS].Stop();
								mAe[(int)AEDATA.BASE].Play();
								mScrollView.m_ScrollRect.enabled = true;
								mScrollView.m_Scrollbar.gameObject.SetActive( true );
							});
						},delegate() {
							// "No" keeps the detail panel open.
							mStateNext = STATE.STATUS;
							mState = STATE.MESSAGE_END;
						});

					}
					else if ( mAe[(int)AEDATA.STATUS]["DenialBtn"].Tap && !mScrollView.IsScrolling ) {
						mState = STATE.NONE;

						MessageBox.PlayYesNo( OriginData.SysTexts["FRIEND_LIST_TEXT3"], delegate() {	// このフレンドを却下しますか？
							SendFriendDenial( SelectFriend.RequestID, delegate() {
								mState = STATE.LIST_INIT;
								mAe[(int)AEDATA.STATUS].Stop();
								mAe[(int)AEDATA.BASE].Play();
								mScrollView.m_ScrollRect.enabled = true;
								mScrollView.m_Scrollbar.gameObject.SetActive( true );
							});
						},delegate() {
							mStateNext = STATE.STATUS;
							mState = STATE.MESSAGE_END;
						});
					}
				}
				break;

			case STATE.MESSAGE_END:
				if ( BaseAPI.IsBusy ) break;
				mState = mStateNext;
				break;

			// ソート処理
			case STATE.SORT:
				// mSort runs its own UI each frame until it reports that it is no longer active.
				mSort.Main();
				if ( mSort.IsActive == false ) {
					MainMenu.TEvParam("ReturnButton", "SubMenu", 5, true, true, true);
					// A cancelled sort keeps the current order; otherwise LIST_INIT re-sorts
					// mFriendData and rebuilds the cells.
					if ( mSort.Cancel ) {
						mState = STATE.LIST;
					}
					else {
						mState = STATE.LIST_INIT;
					}
				}
				break;
			}
		}

		// Drawing runs whenever the object is active, even when IsActive is false and the state
		// machine is skipped.
		if ( gameObject.activeSelf ) {
			Garrimex.Graphic.SetLayer(Layer.MAIN);
			if(mAe[0] != null) mAe[0].Disp();
			if(mAe[1] != null) mAe[1].Disp();
			
			if( mSort != null ) mSort.Disp();
		}
	}

	// リソース読み込みRequest
	public override void ResourceLoad()
	{
		// Both slots start null so the draw code and ResourceDelete can skip players whose load
		// has not finished.
		mAe = new AePlayer[(int)AEDATA.MAX];
		for( int i = 0; i < mAe.Length; i++ )	mAe[i] = null;

		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendList",   "Atlas/SubMenu/Friend",(AePlayer ap) => {
			mAe[0] = ap;
		});
		Loader.Atlas.CreateAsync( "Atlas/CommonList", delegate(Atlas atlas) { mAtlas = atlas; }, true,true);
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Friend", delegate(Atlas atlas) { mAtlasStatus = atlas; }, false,false);

		// The cell arrays are sized to the request count at this moment; StartMakeSC grows them if
		// the list gets longer later.
		mFriendData = new List<HoldFriend>(UserData.FriendRequests.Values);
		if ( mFriendData.Count > 0 ) {
			mAeListCell = new AePlayer[mFriendData.Count];
			mAeGirlCell = new AePlayer[mFriendData.Count];

			// The detail panel is only loaded when there are requests, and its release and request
			// buttons are hidden because this screen does not use them.
			Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendDetail", "Atlas/SubMenu/Friend", delegate(AePlayer ae) {
				mAe[1] = ae;
				mAe[1]["FriendReleaseBtn"].Visible = false;
				mAe[1]["RequestBtn"].Visible = false;
			});
		}
	}

	public override void ResourceDelete()
	{
		// Each player is deleted and its slot cleared one by one, so a partly loaded set of
		// players is still released.
		if ( mAe != null ) {
			for ( int i = 0; i < mAe.Length; i++ ) {
				if ( mAe[i] != null ) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if(mAeListCell != null) {
			for( int i = 0; i < mAeListCell.Length; i++ ) {
				if(mAeListCell[i] != null) {
					mAeListCell[i].Delete();
					mAeListCell[i] = null;
				}
			}
			mAeListCell = null;
		}
		if(mAeGirlCell != null) {
			for( int i = 0; i < mAeGirlCell.Length; i++ ) {
				if(mAeGirlCell[i] != null) {
					mAeGirlCell[i].Delete();
					mAeGirlCell[i] = null;
				}
			}
			mAeGirlCell = null;
		}
		// The canvas from DispStart owns the scroll view, so destroying it also removes the scroll
		// view.
		if(mCanvasObj != null) GameObject.Destroy(mCanvasObj);
	}
	
	public override void DispStart()
	{
		mSort = Friend.FriendSort;

		// Builds a screen-space canvas scaled from a 1920x1080 reference with Expand matching,
		// then places the scroll view prefab under it.
		mCanvasObj = new GameObject();
		mCanvasObj.name = "CanvasFriendList";
		Canvas canvasCom = mCanvasObj.AddComponent<Canvas>();
		canvasCom.renderMode = RenderMode.ScreenSpaceCamera;
		canvasCom.pixelPerfect = false;
		CanvasScaler canvasScaler = mCanvasObj.AddComponent<CanvasScaler>();
		canvasScaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		canvasScaler.referenceResolution = new Vector2(1920, 1080);
		canvasScaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		canvasScaler.referencePixelsPerUnit = 100;
		GraphicRaycaster gr = mCanvasObj.AddComponent<GraphicRaycaster>();
		gr.ignoreReversedGraphics = true;
		gr.blockingObjects = GraphicRaycaster.BlockingObjects.None;
		
		GameObject obj = Instantiate(Resources.Load("PkgPrefab/ScrollView/ScrollView")) as GameObject;
		obj.name = "ScrollView";
		UnityEx.SetParent(obj, mCanvasObj);
		obj.transform.localPosition = Vector3.zero;
		mScrollView = obj.GetComponent<ScrollView>();
		mCanvasObj.SetActive (true);
		// Resets the scroll view to an empty, enabled state before any cells are added.
		mScrollView.Stop();
		mScrollView.DeleteAllContent();
		mScrollView.m_Scrollbar.value = 1.0f;
		mScrollView.m_ScrollRect.enabled = true;
		mScrollView.m_Scrollbar.gameObject.SetActive( true );
		mScrollView.Play();

		// A non-null cell array means requests existed at load time: the list area and scrollbar
		// layers are bound to the scroll view, and LIST_INIT builds the cells.
		if ( mAeListCell != null ) {
			mAe[(int)AEDATA.BASE]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
			mAe[(int)AEDATA.BASE]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
			mAe[(int)AEDATA.BASE]["FriendCount"].String = UserData.Friends.HOLDER_CNT + "/" + UserData.Root.FriendHolderMax;
			mAe[(int)AEDATA.BASE].Play();

			mState = STATE.LIST_INIT;
		}
		else {
			// With no requests the list stays empty: only the count, the "none" text and the sort
			// label are set, and the state goes straight to LIST.
			mAe[(int)AEDATA.BASE].Play();
			mAe[(int)AEDATA.BASE]["FriendCount"].String = UserData.Friends.HOLDER_CNT + "/" + UserData.Root.FriendHolderMax;
			mAe[(int)AEDATA.BASE]["Nothing"].String = OriginData.SysTexts["FRIEND_MENU_REQUEST_NONE"];
			mAe[(int)AEDATA.BASE]["SortText"].String = mSort.SortTextValue;
			mState = STATE.LIST;
			//リストがない処理
		}
		SetActive( true );
	}
	
	public override void DispEnd()
	{
		SetActive( false );
		mAe[0].Stop();
	}

	public override void UpdateStart()
	{
		IsActive = true;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	public override void UpdateEnd()
	{
		// Marks the requests as read when the player leaves this screen.
		UserData.FriendRequests.NewFlagRead();
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
	}

	public override void ReturnEnd()
	{
		switch ( mState )
		{
		// Leaving from the list first stops the loader; the callback then leaves the room with
		// ChangeRoom set to 0.
		case STATE.LIST:	// リスト表示中にReturnで戻る
			LoaderStop( delegate() {
				IsActive = false;
				ChangeRoom = 0;
				ChangeScene = null;
			});
			break;
		case STATE.STATUS:	// ステータス表示中にReturnで戻る
			// Returning from the detail panel restores the list view and goes back to LIST through
			// MESSAGE_END; other states ignore the return button.
			mStateNext = STATE.LIST;
			mState = STATE.MESSAGE_END;
			{
				mAe[(int)AEDATA.STATUS].Stop();
				mAe[(int)AEDATA.BASE].Play();
				mScrollView.m_ScrollRect.enabled = true;
				mScrollView.m_Scrollbar.gameObject.SetActive( true );
			}

			break;
		}
	}
	
	// フレンドステータス取得
	void SetFriendStatus(HoldFriend dat)
	{
		// Fills the detail panel (mAe slot 1) from one request; a null request leaves the panel as
		// it is.
		if ( dat != null ) {
			// 表示する内容をセット
			mAe[(int)AEDATA.STATUS]["PartnerName"].String = dat.Name;
			mAe[(int)AEDATA.STATUS]["PartnerLVtext"].String = dat.Level.ToString();
			mAe[(int)AEDATA.STATUS]["LastLoginTime"].String = GameCalc.GetLastLoginString( dat.LastLoginTime );
			mAe[(int)AEDATA.STATUS]["GirlsLv"].String = dat.Unit.Girl.Level.ToString();
			// Robot fields stay blank when the unit has no robot.
			mAe[(int)AEDATA.STATUS]["GGLv"].String = dat.Unit.Robot != null ? dat.Unit.Robot.Level.ToString() : string.Empty;
			mAe[(int)AEDATA.STATUS]["GGHP"].String = dat.Unit.Robot != null ? dat.Unit.Robot.HpMax.ToString() : string.Empty;
			// Fills one row per arms slot, numbered from 1 in the layer names; a row with no
			// weapon gets an empty name and null icons.
			for ( int i = 0; i < dat.Unit.Arms.Length; i++ ) {
				string armName = string.Empty;
				Atlas.Texture armIconTexture = null;
				Atlas.Texture elementTexture = null;

				if ( dat.Unit.Arms[i] != null ) {
					// アームズ設定
					HoldArms arm = dat.Unit.Arms[i];
					armName = arm.Name;
					// Icon names add 1 to the enum value, for example a range type of 0 looks up
					// "RangeIcon_1".
					armIconTexture = mAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arm.RangeCrt) + 1)];
					elementTexture = mAtlas["AttributeIcon_" + ((int)arm.Element + 1)];
				}
				else {
					// 固定武器設定
					string fixedWeaponId = (dat.Unit.Robot != null) ? OriginData.Robots[dat.Unit.Robot.RID].FixedWeapon[i] : string.Empty;
					if ( !string.IsNullOrEmpty(fixedWeaponId) && fixedWeaponId != "NONE" ) {
						DataArm arm = OriginData.Arms[fixedWeaponId];
						armName = arm.Name;
						armIconTexture = mAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arm.Range_crt) + 1)];
						elementTexture = mAtlas["AttributeIcon_" + ((int)arm.Element + 1)];
					}
				}

				mAe[(int)AEDATA.STATUS]["ArmsName" + (i + 1)].String = armName;
				mAe[(int)AEDATA.STATUS]["RangeIcon" + (i + 1)].Texture = armIconTexture;
				mAe[(int)AEDATA.STATUS]["AttributeIcon" + (i + 1)].Texture = elementTexture;
			}

			// Each team image is hidden until its atlas finishes loading, and the team image for
			// the robot is only loaded when a robot exists.
			mAe[(int)AEDATA.STATUS]["GirlsTeam"].Visible = false;
			Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(dat.Unit.Girl.GID), delegate(Atlas atlas) {
				mAe[(int)AEDATA.STATUS]["GirlsTeam"].Visible = true;
				mAe[(int)AEDATA.STATUS]["GirlsTeam"].Texture = atlas[0];
			}, true, true);

			mAe[(int)AEDATA.STATUS]["GGTeam"].Visible = false;
			if ( dat.Unit.Robot != null )
			Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(dat.Unit.Robot.RID), delegate(Atlas atlas) {
				mAe[(int)AEDATA.STATUS]["GGTeam"].Visible = true;
				mAe[(int)AEDATA.STATUS]["GGTeam"].Texture = atlas[0];
			}, true, true);

			mAe[(int)AEDATA.STATUS]["PartnerFrame1"] = mAtlasStatus[OriginData.RobotTypeToReplaceName( "PartnerFrame", dat.Unit.Girl.RobotType)];
		}
	}

	void StartMakeSC()
	{
		// Does nothing when no cells were allocated at load time.
		if ( mAeListCell != null ) {
			
			// Puts the scroll view on the "UI" layer and rebinds the list and scrollbar layers
			// before the content is cleared and rebuilt.
			Dalrenex.Utility.SetLayerAll(mScrollView.gameObject, LayerMask.NameToLayer("UI"));
			mAe[(int)AEDATA.BASE]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
			mAe[(int)AEDATA.BASE]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
			mScrollView.Stop();

			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.DeleteAllContent();
			mScrollView.m_Scrollbar.value = 1.0f;
			// Old cells are stopped, not deleted, and each entry is then replaced when its new
			// cell finishes loading.
			for( int i = 0; i < mAeListCell.Length; i++ ) {
				if(mAeListCell[i] != null) mAeListCell[i].Stop();
			}
			// The arrays only grow; when the list shrinks, the extra slots keep their stopped
			// cells.
			if( mAeListCell.Length < mFriendData.Count ) {
				System.Array.Resize(ref mAeListCell, mFriendData.Count);
				System.Array.Resize(ref mAeGirlCell, mFriendData.Count);
			}
			for( int i = 0; i < mFriendData.Count; i++ ) {
				CreateFriendCell(i, mFriendData[i]);
			}

			// When every request has been handled, the scroll view is hidden and the "no requests"
			// text is shown.
			if( mFriendData.Count == 0 ) {
				mScrollView.gameObject.SetActive(false);
				mAe[(int)AEDATA.BASE]["Nothing"].String = OriginData.SysTexts["FRIEND_MENU_REQUEST_NONE"];

			}
		}
	}

	void CreateFriendCell(int index, HoldFriend friend)
	{
		// Two players load in parallel for each cell; each callback stores its own player and then
		// calls SetUpCell, which only proceeds once both are present, so the setup works in either
		// order.
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendCell", "Atlas/SubMenu/Friend",delegate(AePlayer ae)
		{
			mAeListCell[index] = ae;
			// Each cell is 248 units tall, and its name gets a three-digit index, for example
			// index 7 adds "007".
			ScrollContent sc = mScrollView.AddContent(248, ae);
			sc.name += index.ToString("000");

			// 最終ログインの文字を作る
			ae["LoginText"].String = GameCalc.GetLastLoginString( friend.LastLoginTime );
			ae["NameText"].String = friend.Name;
			ae["LvText"].String = friend.Level.ToString();
			ae["New"].Visible = friend.IsNew;
			ae["FriendReleaseBtn"].Visible = false;
			SetUpCell( mAeListCell[index], mAeGirlCell[index], friend );
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListCell_Friend", "Atlas/CommonList",delegate(AePlayer ae)
		{
			mAeGirlCell[index] = ae;
			SetUpCell( mAeListCell[index], mAeGirlCell[index], friend );
		});
	}

	void SetUpCell(AePlayer _aeFrame, AePlayer _aeGirl, HoldFriend friend)
	{
		// Returns early until both halves of the cell exist; the call made after the second load
		// does the work.
		if ( _aeFrame != null && _aeGirl != null)
		{
			// Places the girl icon player inside the frame's "SG" layer before either player is
			// played.
			_aeFrame["SG"] = new AeLayerAe(_aeGirl);
			_aeFrame.Play();
			
			HoldGirl hgirl = friend.Unit.Girl;
			
			Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + hgirl.GID, delegate(Atlas _single) {
				_aeGirl["GirlsIcon"] = _single[0];
			}, true, true);	// 胸のアイコン
			_aeGirl["AttackType_Icon"] = mAtlas[OriginData.RobotTypeToReplaceName( "ClassIcon", hgirl.RobotType)];
			_aeGirl["AttackType_GirlsFrame"] = mAtlas[OriginData.RobotTypeToReplaceName( "MemberFrame", hgirl.RobotType)];
			_aeGirl.Play();
		}
	}

	void LoaderStop( System.Action onStop ) {
		// Disables the loader and defers onStop to the WAIT_LOADER state, which runs it once
		// BaseLoader is no longer busy.
		BaseLoader.Enable = false;
		mState = STATE.WAIT_LOADER;
		OnLoaderStop = onStop;
	}

	// フレンド承認を送信
	void SendFriendApproval(int friend_apply_id, System.Action cb = null)
	{
		// The call is queued on BaseAPI, and the result code is read inside the response callback.
		Friend.FRIEND_ERROR apikey = Friend.FRIEND_ERROR.SUCCESS;
		BaseAPI.AddQueue( delegate() {
			WebAPI.Friend.agree( friend_apply_id, delegate() {

				apikey = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( apikey == Friend.FRIEND_ERROR.SUCCESS ) {
					// 一応どちらも必要
					UserData.Friends.ServerRead(null);
					UserData.FriendRequests.ServerRead(cb);
				}
				else {
					// Known error codes are mapped to messages and any other code shows an empty
					// message; cb still runs after OK, so the list rebuilds after a failure too.
					string resultMsg = apikey == Friend.FRIEND_ERROR.ERR_REQUEST_NONE ? OriginData.SysTexts["FRIEND_MENU_ERR_REQUEST_NONE"] :
										apikey == Friend.FRIEND_ERROR.ERR_USER_NONE ? OriginData.SysTexts["FRIEND_MENU_ERR_USER_NONE"] :
										apikey == Friend.FRIEND_ERROR.ERR_FRIEND_MAX_OTHER ? OriginData.SysTexts["FRIEND_MENU_ERR_HOLDER_OTHER"] :
										apikey == Friend.FRIEND_ERROR.ERR_FRIEND_MAX_MINE ? OriginData.SysTexts["FRIEND_MENU_ERR_HOLDER_MINE"] :
										string.Empty;

					MessageBox.PlayDialogOK( resultMsg, delegate() {
						if ( cb != null ) cb();
					});


				}
			});
		});

		// Runs right after the request is queued, before the response arrives.
		MainMenu.CheckNotice();
	}
	// フレンド承認を全部送信
	void SendFriendApprovalAll(int[] friend_apply_id, System.Action cb = null)
	{
		Friend.FRIEND_ERROR apikey = Friend.FRIEND_ERROR.SUCCESS;
		BaseAPI.AddQueue( delegate() {
			WebAPI.Friend.agree_all( friend_apply_id, delegate() {

				apikey = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( apikey == Friend.FRIEND_ERROR.SUCCESS ) {
					// 一応どちらも必要
					UserData.Friends.ServerRead(null);
					UserData.FriendRequests.ServerRead(cb);
				}
				else {
					// Only a full own friend list has its own message; other negative codes share
					// one general message, and non-negative codes give an empty one.
					string resultMsg = apikey == Friend.FRIEND_ERROR.ERR_FRIEND_MAX_MINE ? OriginData.SysTexts["FRIEND_MENU_ERR_APPROVAL_ALL"] :
										(int)apikey < 0 ? OriginData.SysTexts["FRIEND_MENU_ERR_ALL"] :
										string.Empty;

					MessageBox.PlayDialogOK( resultMsg, delegate() {
						if ( cb != null ) cb();
					});
				}
			});
		});
	}
	// フレンド却下要求を送信
	void SendFriendDenial(int friend_apply_id, System.Action cb = null)
	{
		Friend.FRIEND_ERROR apikey = Friend.FRIEND_ERROR.SUCCESS;
		BaseAPI.AddQueue( delegate() {
			WebAPI.Friend.cancel( friend_apply_id, delegate() {

				apikey = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( apikey == Friend.FRIEND_ERROR.SUCCESS ) {
					// A rejection only reloads the request list, because the friend list does not
					// change.
					UserData.FriendRequests.ServerRead(cb);
				}
				else {
					string resultMsg = apikey == Friend.FRIEND_ERROR.ERR_REQUEST_NONE ? OriginData.SysTexts["FRIEND_MENU_ERR_REQUEST_NONE"] :
										string.Empty;

					MessageBox.PlayDialogOK( resultMsg, delegate() {
						if ( cb != null ) cb();
					});
				}
			});
		});
	}
	// フレンド却下要求を全部送信
	void SendFriendDenialAll(int[] friend_apply_id, System.Action cb = null)
	{
		Friend.FRIEND_ERROR apikey = Friend.FRIEND_ERROR.SUCCESS;
		BaseAPI.AddQueue( delegate() {
			WebAPI.Friend.cancel_all( friend_apply_id, delegate() {

				apikey = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if ( apikey == Friend.FRIEND_ERROR.SUCCESS ) {
					UserData.FriendRequests.ServerRead(cb);
				}
				else {
					// Only a missing request maps to the general "all" message; other codes give
					// an empty dialog that still calls cb.
					string resultMsg = apikey == Friend.FRIEND_ERROR.ERR_REQUEST_NONE ? OriginData.SysTexts["FRIEND_MENU_ERR_ALL"] :
										string.Empty;

					MessageBox.PlayDialogOK( resultMsg, delegate() {
						if ( cb != null ) cb();
					});
				}
			});
		});
	}
}
