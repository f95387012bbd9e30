/*
 * Runs a friend-search screen as a per-frame state machine: the player enters an ID, a search
 * request is queued through BaseAPI, and a successful result is shown in a result view, with an
 * optional detail view, from which a friend request can be sent. ResourceLoad fills the shared mAe
 * array, indexed by AEDATA, and must finish before DispStart plays its first slot. The result
 * cells are loaded only after a search succeeds and are attached once the loader is idle.
 * mFriendData, set by the search, feeds the cells, the detail view and the request. ReturnEnd
 * steps back one view at a time.
 */
using UnityEngine;
using LitJson;

public class FriendSearch : BaseRoom
{
	/// <summary>
	/// Slot indices into mAe; MAX sizes the array. RESULT_CELL and RESULT_CELL_GIRL are filled only
	/// in the RESULT_LOAD step, not by ResourceLoad.
	/// </summary>
	private enum AEDATA
	{
		BASE = 0,
		RESULT_BASE,
		RESULT_CELL,
		RESULT_CELL_GIRL,
		RESULT_STATUS_BASE,
		MAX,
	}
	
	/// <summary>
	/// NONE is also used while a dialog is open, so taps are ignored until a dialog callback picks
	/// the next state.
	/// </summary>
	private enum STATE
	{
		NONE = 0,
		IDOL,            // アイドル.
		INPUT,           // 入力中.
		SEARCH,          // 検索.
		RESULT_LOAD,	 // 検索結果ロード.
		RESULT_WAIT,	 // 検索結果ロード待機.
		RESULT_DISP,     // 検索結果表示.
		RESULT_STATUS,   // ステータス表示.
		MESSAGE_END,     // メッセージ終了.
	}

	private STATE					mState = STATE.NONE;
	/// <summary>
	/// State to enter once MESSAGE_END sees the API queue idle.
	/// </summary>
	private STATE					mStateNext = STATE.NONE;	

	[SerializeField]
	private	InputText				mInputText = new InputText();

	// AE関連.
	private Garrimex.Atlas				mAtlas = null;
	private Garrimex.Atlas				mAtlasCommon = null;

	/// <summary>
	/// Set only when a search succeeds. RESULT_LOAD, RESULT_WAIT, SetFriendStatus and
	/// SendFriendRequest all read it, so they must follow a successful search.
	/// </summary>
	private HoldFriend				mFriendData = null;

	protected override void Init()
	{
	}

	protected override void Quit()
	{
	}
	
	/// <summary>
	/// The state machine advances only while IsActive. Drawing runs whenever the game object is
	/// active, with each layout null-checked because its async load may not have finished.
	/// </summary>
	protected override void UpdateMain()
	{
		if (IsActive == true)
		{
			switch(mState)
			{
			case STATE.NONE:
				break;

			case STATE.IDOL:
				if (mAe[(int)AEDATA.BASE]["IDBtn"].Tap == true)
				{
					// ID入力.
					mInputText.Open(-1, TouchScreenKeyboardType.Default, true);
					mState = STATE.INPUT;
				}
				else if (mAe[(int)AEDATA.BASE]["SearchBtn"].Tap == true)
				{
					// ID検索.
					SendFriendSearch(mAe[(int)AEDATA.BASE]["IDSearch"].String, (search)=>
					{
						// Only SUCCESS moves on to loading the result; any other code shows a
						// dialog and then returns to IDOL through MESSAGE_END.
						if (search == Friend.FRIEND_ERROR.SUCCESS)
						{
							mState = STATE.RESULT_LOAD;
						}
						else
						{
							// Error codes not matched here give an empty dialog text.
							string _text = search==Friend.FRIEND_ERROR.ERR_USER_NONE?		OriginData.SysTexts["FRIEND_MENU_ERR_USER_NONE"]:
										   search==Friend.FRIEND_ERROR.ERR_REQUEST_ALREADY?	OriginData.SysTexts["FRIEND_MENU_ERR_REQUESTED"]:
										   search==Friend.FRIEND_ERROR.ERR_FRIEND_MAX_MINE?	OriginData.SysTexts["FRIEND_MENU_ERR_HOLDER_MAX_MINE"]:
																							string.Empty;

							MessageBox.PlayDialogOK(_text, ()=>{
								mStateNext = STATE.IDOL;
								mState = STATE.MESSAGE_END;
							});
						}
					});
				}
				break;

			case STATE.INPUT:
				// The typed text is copied into the IDSearch field and the buffer cleared, so the
				// next Open starts empty.
				if (mInputText.IsDone() == true)
				{
					mAe[(int)AEDATA.BASE]["IDSearch"].String = mInputText.Text;
					mInputText.Clear();
					mState = STATE.IDOL;
				}
				break;

			case STATE.RESULT_LOAD:
				// Three loads start in the same frame and the state moves on at once; completion
				// is detected in RESULT_WAIT through BaseLoader.IsBusy rather than through these
				// callbacks.
				Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendCell", "Atlas/SubMenu/Friend", (ap)=>
				{
					mAe[(int)AEDATA.RESULT_CELL] = ap;
					mAe[(int)AEDATA.RESULT_CELL]["LoginText"].String = GameCalc.GetLastLoginString(mFriendData.LastLoginTime);
					mAe[(int)AEDATA.RESULT_CELL]["NameText"].String = mFriendData.Name;
					mAe[(int)AEDATA.RESULT_CELL]["LvText"].String = mFriendData.Level.ToString();
					mAe[(int)AEDATA.RESULT_CELL]["New"].Visible = false;
					mAe[(int)AEDATA.RESULT_CELL]["FriendReleaseBtn"].Visible = false;
					mAe[(int)AEDATA.RESULT_CELL]["ApprovalBtn"].Visible = false;
					mAe[(int)AEDATA.RESULT_CELL]["DenialBtn"].Visible = false;
				});

				Loader.AePlayer.CreateAsync("Ae/CommonListCell_Friend", "Atlas/CommonList", (ae)=>
				{
					mAe[(int)AEDATA.RESULT_CELL_GIRL] = ae;
				});

				HoldGirl _HoldGirl = mFriendData.Unit.Girl;
				// The first sprite of the hex atlas for the girl's GID becomes the cell icon.
				Loader.Atlas.CreateAsync("Atlas/GirlsHex/"+_HoldGirl.GID, (_single)=>
				{
					mAe[(int)AEDATA.RESULT_CELL_GIRL]["GirlsIcon"] = _single[0];
				}, true, true);

				mState = STATE.RESULT_WAIT;
				break;

			case STATE.RESULT_WAIT:
				if (BaseLoader.IsBusy == false)
				{
					// The friend cell is nested into the result layout's SearchResult layer, and
					// the girl cell into the friend cell's SG layer.
					mAe[(int)AEDATA.RESULT_BASE]["SearchResult"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.RESULT_CELL]);
					mAe[(int)AEDATA.RESULT_CELL].Play();

					// アイドルAE.
					mAe[(int)AEDATA.RESULT_CELL]["SG"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.RESULT_CELL_GIRL]);
					HoldGirl _hg = mFriendData.Unit.Girl;
					// Class icon and frame sprites come from the common atlas under names built
					// from the girl's robot type.
					mAe[(int)AEDATA.RESULT_CELL_GIRL]["AttackType_Icon"] = mAtlasCommon[OriginData.RobotTypeToReplaceName("ClassIcon",_hg.RobotType)];
					mAe[(int)AEDATA.RESULT_CELL_GIRL]["AttackType_GirlsFrame"] = mAtlasCommon[OriginData.RobotTypeToReplaceName("MemberFrame",_hg.RobotType)];
					mAe[(int)AEDATA.RESULT_CELL_GIRL].Play();

					// Swaps the search view for the result view. The detail view is filled now, so
					// the detail button can show it with no further loading.
					mAe[(int)AEDATA.BASE].Stop();
					mAe[(int)AEDATA.RESULT_BASE].Play();

					SetFriendStatus(mAe[(int)AEDATA.RESULT_STATUS_BASE], mFriendData);

					mState = STATE.RESULT_DISP;
				}
				break;

			case STATE.RESULT_DISP:
				if (mAe[(int)AEDATA.RESULT_BASE]["RequestBtn"].Tap == true)
				{
					// 申請ボタン.
					mState = STATE.NONE;
					// Yes sends the request; its callback runs on success and also after an error
					// dialog is dismissed, so either way loaded data is cleared and the search
					// view returns. No goes back to RESULT_DISP once the API queue is idle.
					MessageBox.PlayYesNo(OriginData.SysTexts["FRIEND_MENU_REQUEST"], () =>{
						SendFriendRequest(()=>{
							BaseLoader.ClearAll(true);

							mStateNext = STATE.IDOL;
							mState = STATE.MESSAGE_END;
							mAe[(int)AEDATA.RESULT_BASE].Stop();
							mAe[(int)AEDATA.BASE].Play();
						} );
					}
					, ()=>{
						mStateNext = STATE.RESULT_DISP;
						mState = STATE.MESSAGE_END;
					});
				}
				else if (mAe[(int)AEDATA.RESULT_CELL]["DetailBtn"].Tap == true)
				{
					// 詳細ボタン.
					mState = STATE.RESULT_STATUS;
					mAe[(int)AEDATA.RESULT_BASE].Stop();
					mAe[(int)AEDATA.RESULT_STATUS_BASE].Play();
				}
				break;

			case STATE.RESULT_STATUS:
				// Same flow as the result view's request button, but stops the detail layout
				// instead.
				if (mAe[(int)AEDATA.RESULT_STATUS_BASE]["RequestBtn"].Tap == true)
				{
					// 申請ボタン.
					mState = STATE.NONE;
					MessageBox.PlayYesNo(OriginData.SysTexts["FRIEND_MENU_REQUEST"], () =>{
						SendFriendRequest(()=>{
							BaseLoader.ClearAll(true);

							mStateNext = STATE.IDOL;
							mState = STATE.MESSAGE_END;
							mAe[(int)AEDATA.RESULT_STATUS_BASE].Stop();
							mAe[(int)AEDATA.BASE].Play();
						} );
					}, ()=>{
						mStateNext = STATE.RESULT_STATUS;
						mState = STATE.MESSAGE_END;
					});
				}
				break;
			case STATE.MESSAGE_END:
				// Holds the state until queued API calls have drained, so the next state does not
				// start while a request is still pending.
				if (BaseAPI.IsBusy == false)
				{
					mState = mStateNext;
				}
				break;
			}
		}

		if (this.gameObject.activeSelf == true)
		{
			Garrimex.Graphic.SetLayer (Garrimex.Layer.MAIN);
			if (mAe [(int)AEDATA.BASE] != null) {
				mAe[(int)AEDATA.BASE].Disp ();
			}
			if (mAe [(int)AEDATA.RESULT_BASE] != null) {
				mAe[(int)AEDATA.RESULT_BASE].Disp ();
			}
			if (mAe [(int)AEDATA.RESULT_STATUS_BASE] != null) {
				mAe[(int)AEDATA.RESULT_STATUS_BASE].Disp ();
			}
		}
	}

	/// <summary>
	/// Every slot is nulled first, so the draw code and DispEnd skip layouts whose loads have not
	/// completed.
	/// </summary>
	public override void ResourceLoad()
	{
		// データ初期化.
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
		for (int i=0; i<mAe.Length; i++)
		{
			mAe[i] = null;
		}

		Loader.Atlas.CreateAsync ("Atlas/CommonList", (atlas)=>{
			mAtlasCommon = atlas;
		}, true, true);

		Loader.Atlas.CreateAsync ("Atlas/SubMenu/Friend", (atlas)=>{
			mAtlas = atlas;
		}, false, false);

		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendSearch", "Atlas/SubMenu/Friend", (ap)=>
		{
			mAe[(int)AEDATA.BASE] = ap;
		});
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendSearchResult", "Atlas/SubMenu/Friend", (ap)=>{
			mAe[(int)AEDATA.RESULT_BASE] = ap;
		});
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendDetail", "Atlas/SubMenu/Friend", (ae)=>{
			mAe[(int)AEDATA.RESULT_STATUS_BASE] = ae;
			// The detail layout hides its friend-management buttons, since the shown user is only
			// a search result.
			mAe[(int)AEDATA.RESULT_STATUS_BASE]["FriendReleaseBtn"].Visible = false;
			mAe[(int)AEDATA.RESULT_STATUS_BASE]["ApprovalBtn"].Visible = false;
			mAe[(int)AEDATA.RESULT_STATUS_BASE]["DenialBtn"].Visible = false;
		});
	}
	
	public override void ResourceDelete()
	{
		if (mAe != null)
		{
			for (int i=0; i<mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
	}

	/// <summary>
	/// Slot 0 is BASE. Shows the player's own search ID and starts in IDOL.
	/// </summary>
	public override void DispStart()
	{
		mAe[0].Play();
		mAe[0]["IDText"].String = UserData.Root.FriendSearchId;
		mState = STATE.IDOL;
		SetActive(true);
	}

	public override void DispEnd()
	{
		SetActive(false);

		if (mAe[(int)AEDATA.BASE] != null)
		{
			mAe[(int)AEDATA.BASE].Stop();
		}
		if (mAe[(int)AEDATA.RESULT_BASE] != null)
		{
			mAe[(int)AEDATA.RESULT_BASE].Stop();
		}
		if (mAe[(int)AEDATA.RESULT_STATUS_BASE] != null)
		{
			mAe[(int)AEDATA.RESULT_STATUS_BASE].Stop();
		}
	}

	public override void UpdateStart()
	{
		IsActive = true;

		ChangeRoom = -1;
		ChangeScene = null;
	}

	public override void UpdateEnd()
	{
		IsActive = false;

		ChangeRoom = -1;
		ChangeScene = null;
	}

	/// <summary>
	/// Back steps out one level: from IDOL it leaves the room with ChangeRoom 0, from the result
	/// view it clears loaded data and shows the search view, and from the detail view it returns to
	/// the result view. Other states ignore back.
	/// </summary>
	public override void ReturnEnd()
	{
		switch(mState)
		{
		case STATE.NONE:
			break;

		case STATE.IDOL:
			IsActive = false;
			ChangeRoom = 0;
			ChangeScene = null;
			break;

		case STATE.RESULT_DISP:
			mState = STATE.IDOL;
			BaseLoader.ClearAll(true);
			mAe[(int)AEDATA.BASE].Play();
			mAe[(int)AEDATA.RESULT_BASE].Stop();
			break;

		case STATE.RESULT_STATUS:
			mState = STATE.RESULT_DISP;
			mAe[(int)AEDATA.RESULT_BASE].Play();
			mAe[(int)AEDATA.RESULT_STATUS_BASE].Stop();
			break;
		}
	}
	
	/// <summary>
	/// Does nothing when dat is null. Team sprites are cleared before their async loads, so an
	/// earlier image is not shown in the meantime.
	/// </summary>
	private void SetFriendStatus(Garrimex.AePlayer ae, HoldFriend dat)
	{
		if (dat != null)
		{
			ae["GirlsLv"].String = dat.Unit.Girl.Level.ToString();
			ae["PartnerLVtext"].String = dat.Level.ToString();

			ae["LastLoginTime"].String = GameCalc.GetLastLoginString(mFriendData.LastLoginTime);
			ae["PartnerName"].String = dat.Name;

			ae["GirlsTeam"].Texture = null;
			Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(dat.Unit.Girl.GID), (atlas)=>{
				ae["GirlsTeam"].Texture = atlas[0];		// 青や赤が入るので注意.
			}, true, true);

			// The robot block is optional; without a robot its level, HP and team layers keep
			// their current content.
			if (dat.Unit.Robot != null)
			{
				ae["GGTeam"].Texture = null;
				Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(dat.Unit.Robot.RID), (atlas)=>{
					ae["GGTeam"].Texture = atlas[0];		// 青や赤が入るので注意.
				}, true, true);

				ae["GGLv"].String = dat.Unit.Robot.Level.ToString();
				ae["GGHP"].String = dat.Unit.Robot.HpMax.ToString();
			}

			// For each arms slot, a held arm takes priority, then the robot's fixed weapon at the
			// same index, else the slot is blank. Layer names are 1-based: slot 0 fills ArmsName1,
			// RangeIcon1 and AttributeIcon1.
			for (int i=0; i<dat.Unit.Arms.Length; i++)
			{
				string _name = string.Empty;

				Garrimex.Atlas.Texture _crt = null;
				Garrimex.Atlas.Texture _ele = null;

				if (dat.Unit.Arms[i] != null)
				{
					HoldArms _ha = dat.Unit.Arms[i];

					_name = _ha.Name;
					// Icon names use the enum value plus one, so range type 0 selects RangeIcon_1.
					_crt = mAtlas["RangeIcon_"+((int)GameCalc.GetArmsRangeType(_ha.RangeCrt)+1)];
					_ele = mAtlas["AttributeIcon_"+((int)_ha.Element+1)];
				}
				else if (dat.Unit.Robot != null)
				{
					string AID = OriginData.Robots[dat.Unit.Robot.RID].FixedWeapon[i];

					// An empty ID or "NONE" means the fixed weapon slot has no weapon.
					if (string.IsNullOrEmpty (AID) == false && AID != "NONE") {
						DataArm _DA = OriginData.Arms [AID];

						_name = _DA.Name;
						_crt = mAtlas ["RangeIcon_" + ((int)GameCalc.GetArmsRangeType (_DA.Range_crt) + 1)];
						_ele = mAtlas ["AttributeIcon_" + ((int)_DA.Element + 1)];
					}
				}
				ae["ArmsName"+(i+1)].String = _name;
				ae["RangeIcon"+(i+1)].Texture = _crt;
				ae["AttributeIcon"+(i+1)].Texture = _ele;
			}

			ae["PartnerFrame1"] = mAtlas[OriginData.RobotTypeToReplaceName ("PartnerFrame", dat.Unit.Girl.RobotType)];
		}
	}

	/// <summary>
	/// The callback is queued as a second entry behind the request, so it reads _search after the
	/// response handler has set it; it stays SUCCESS if that handler never runs.
	/// </summary>
	private void SendFriendSearch(string friend_search_id, System.Action<Friend.FRIEND_ERROR> cb = null)
	{
		Friend.FRIEND_ERROR _search = Friend.FRIEND_ERROR.SUCCESS;

		BaseAPI.AddQueue(()=>{
			WebAPI.Friend.search (friend_search_id, () =>{
				_search = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if (_search == Friend.FRIEND_ERROR.SUCCESS)
				{
					JsonData _friend = BaseAPI.getData(BaseAPI.DATA.FRIEND);

					// Only the first element of the returned friend data is used.
					mFriendData = new HoldFriend(BaseAPI.getData(_friend[0], BaseAPI.DATA.USER), 
																BaseAPI.getData(_friend[0], BaseAPI.DATA.PILOT), 
																BaseAPI.getData(_friend[0], BaseAPI.DATA.ROBOT), 
																BaseAPI.getData(_friend[0], BaseAPI.DATA.ARMS1), 
																BaseAPI.getData(_friend[0], BaseAPI.DATA.ARMS2), 
																-1, -1);
				}
			});
		});
		
		BaseAPI.AddQueue(()=>
		{
			if (cb != null)
			{
				cb(_search);
			}
		});
	}

	/// <summary>
	/// cb runs on success and, after an error, only once the OK dialog is closed, so the caller's
	/// cleanup runs on both paths.
	/// </summary>
	private void SendFriendRequest(System.Action cb = null)
	{
		Friend.FRIEND_ERROR _setting = Friend.FRIEND_ERROR.SUCCESS;

		BaseAPI.AddQueue(()=>{
			WebAPI.Friend.request (mFriendData.FriendSearchID, () =>{
				_setting = (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
				if (_setting == Friend.FRIEND_ERROR.SUCCESS)
				{
					if (cb != null)
					{
						cb();
					}
				}
				else
				{
					string _text = _setting==Friend.FRIEND_ERROR.ERR_USER_NONE?			OriginData.SysTexts["FRIEND_MENU_ERR_USER_NONE"]:
										   _setting==Friend.FRIEND_ERROR.ERR_REQUEST_ALREADY?	OriginData.SysTexts["FRIEND_MENU_ERR_REQUESTED"]:
										   _setting==Friend.FRIEND_ERROR.ERR_FRIEND_MAX_MINE?	OriginData.SysTexts["FRIEND_MENU_ERR_HOLDER_MAX_MINE"]:
										   _setting==Friend.FRIEND_ERROR.ERR_FRIEND_ALREADY?	OriginData.SysTexts["FRIEND_MENU_ERR_ALREADY"]:
																								string.Empty;
					
					MessageBox.PlayDialogOK(_text, ()=>{
						if (cb != null)
						{
							cb();
						}
					});
				}
			});
		});
	}

	void OnGUI()
	{
		// Forwards each GUI pass to the input helper that drives text entry.
		mInputText.UpdateOnGUI();
	}
}
