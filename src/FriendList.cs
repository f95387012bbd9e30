/*
 * Shows the player's friends as a scrollable column of cells, plus a detail panel for one friend,
 * driven by a state machine that UpdateMain steps once per frame. ResourceLoad queues asynchronous
 * loads for the base animation and two atlases, and also for the detail panel and the cell arrays
 * when there are friends. DispStart then builds a screen-space canvas with its own UI-layer camera
 * and a scroll view prefab, and picks the first state. LIST_INIT re-reads and sorts
 * UserData.Friends and rebuilds the cells; each cell needs two loads, which SetUpCell joins.
 * Releasing a friend goes through a yes/no box, a queued web request and a server re-read before
 * returning to LIST_INIT.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Garrimex;
using Dalrenex;

///////////////////////////////////////////////////////////////
/// @brief フレンド一覧
///////////////////////////////////////////////////////////////
public class FriendList : BaseRoom
{
	///////////////////////////////////////////////////////////
	/// @name 定数
	///////////////////////////////////////////////////////////
	//@{
	private enum AEDATA
	{
		/// <summary>
		/// Indexes into the inherited mAe array: BASE is the list screen and STATUS is the friend
		/// detail panel. MAX sizes the array in ResourceLoad.
		/// </summary>
		BASE	= 0,	//!< 基本セル
		STATUS	,		//!< ステータス
		MAX		,		//!< 最大数
	}
	//@}

	///////////////////////////////////////////////////////////
	/// @name 状態
	///////////////////////////////////////////////////////////
	//@{
	private enum STATE
	{
		/// <summary>
		/// NONE parks the machine while a message box is open, and the box callbacks choose the
		/// next state.
		/// </summary>
		NONE		,	//!< なし
		LIST_INIT	,	//!< リスト初期化
		LIST		,	//!< リスト更新
		LOAD		,	//!< ローダー終了
		STATUS		,	//!< ステータス表示
		SORT		,	//!< ソート
		/// <summary>
		/// MESSAGE_END waits for BaseAPI to go idle and then jumps to m_StateNext, so callers set
		/// m_StateNext before switching here.
		/// </summary>
		MESSAGE_END	,	//!< メッセージ待ち
		/// <summary>
		/// Entered only through LoaderStop, which stores the action to run once BaseLoader is idle.
		/// </summary>
		WAIT_LOADER	,	//!< ローダー停止待ち
	}
	//@}

	///////////////////////////////////////////////////////////
	/// @name メンバ変数
	///////////////////////////////////////////////////////////
	//@{
	private STATE	m_State;				//!< 状態
	/// <summary>
	/// Read only by MESSAGE_END.
	/// </summary>
	private STATE	m_StateNext;			//!< 次のステート

	private Canvas							m_Canvas;			//!< 描画用Canvas
	private ScrollView						m_ScrollView;		//!< スクロールビュー
	private Garrimex.Atlas						m_Atlas;			//!< アトラス（リスト用）
	/// <summary>
	/// m_Atlas_Status supplies the partner frame chosen in SetFriendStatus. m_Atlas supplies the
	/// range, attribute, class and member-frame icons.
	/// </summary>
	private Garrimex.Atlas						m_Atlas_Status;		//!< アトラス（ステータス用）（メンバーの上の描画順位の関係で必要）
	/// <summary>
	/// Holds one frame cell per friend, indexed like m_FriendData. It stays null when there were no
	/// friends at ResourceLoad, and DispStart and LIST_INIT test that null to take the empty-list
	/// path.
	/// </summary>
	private Garrimex.AePlayer[]					mAeListCell;		//!< ae
	/// <summary>
	/// Holds the member sub-cell for each index, which SetUpCell embeds into the frame cell at the
	/// same index.
	/// </summary>
	private Garrimex.AePlayer[]					mAeGirlCell;		//!< ae
	private List<HoldFriend>				m_FriendData;		//!< フレンドデータ
	/// <summary>
	/// Index into m_FriendData of the friend whose detail or release was tapped; the release
	/// callbacks read it later.
	/// </summary>
	private int								m_SelectIndex;		//!< 選択中

	/// <summary>
	/// This action runs on every frame that WAIT_LOADER finds the loader idle. It should therefore
	/// leave that state or clear IsActive, as the action in ReturnEnd does.
	/// </summary>
	private System.Action					m_OnLoaderStop;			//!< ローダー停止アクション
	private FriendSort						m_Sort;					//!< ソート
	//@}

	override protected void Init()
	{
	}
	override protected void Quit()
	{
	}

	///////////////////////////////////////////////////////////
	/// @brief 更新メイン
	///////////////////////////////////////////////////////////
	override protected void UpdateMain()
	{
		// The state machine runs only while IsActive is set, but the drawing at the end of the
		// method runs whenever the GameObject is active.
		if (IsActive) {
			switch (m_State) {
			case STATE.NONE:
				break;
				
			case STATE.WAIT_LOADER:
				if (BaseLoader.IsBusy) { break; }	//!< ローダーが止まるまで待つ
				if (m_OnLoaderStop != null) {
					m_OnLoaderStop();	//!< 停止アクション
				}
				break;

			case STATE.LIST_INIT:
				// Rebuilt from UserData.Friends on every entry, so a release or a new sort shows
				// current data. The sorted list replaces the fresh one before any cell is created
				// from it.
				m_FriendData = new List<HoldFriend>(UserData.Friends.Values);
				m_FriendData = m_Sort.Sort(m_FriendData);
				// For example, 12 friends with FriendHolderMax 50 show "12/50".
				mAe[(int)AEDATA.BASE]["FriendCount"].String = m_FriendData.Count.ToString() + "/" + UserData.Root.FriendHolderMax;
				mAe[(int)AEDATA.BASE]["SortText"].String = m_Sort.SortTextValue;
				
				// When there were no friends at load time, the cell arrays were never made and no
				// cells are built.
				if (mAeListCell != null) {
					StartMakeSC();
				}
				m_State = STATE.LIST;
				break;

			case STATE.LIST:
				// Cell buttons are checked only while the list area is pushed; otherwise only the
				// sort button is checked.
				if (mAe[(int)AEDATA.BASE]["ListArea"].Push) {
					if (mAeListCell != null) {
						for (int i = 0; i < mAeListCell.Length; i++) {
							// Cells arrive through asynchronous loads, so a slot can still be
							// null.
							if (mAeListCell[i] == null) { continue; }
							
							// A tap counts only while the view is not scrolling and that scroll
							// content is displayed, so a drag or a hidden cell does nothing. The
							// same index i selects the cell, the scroll content and the
							// m_FriendData entry.
							if (mAeListCell[i]["DetailBtn"].Tap && !m_ScrollView.IsScrolling && m_ScrollView.m_ScrollContents[i].IsDisp) {
								m_State = STATE.LOAD;
								SetFriendStatus(m_FriendData[i]);
								m_SelectIndex = i;
								break;
							}
								
							if (mAeListCell[i]["FriendReleaseBtn"].Tap && !m_ScrollView.IsScrolling && m_ScrollView.m_ScrollContents[i].IsDisp) {
								m_SelectIndex = i;
								// Scrolling stays locked while the yes/no box is open, and both
								// answers unlock it.
								m_ScrollView.m_ScrollRect.enabled = false;
								m_State = STATE.NONE;
								MessageBox.PlayYesNo(OriginData.SysTexts["FRIEND_LIST_TEXT2"],
									()=>{
										// SendFriendRelease receives the callback, and it leads to
										// LIST_INIT, which re-reads and rebuilds the list.
										SendFriendRelease(
											m_FriendData[m_SelectIndex].FriendID,
											()=> {
												m_ScrollView.m_ScrollRect.enabled = true;
												m_State = STATE.LIST_INIT;
											}
										);
									},
									()=>{
										m_ScrollView.m_ScrollRect.enabled = true;
										// On "no", control returns to LIST through MESSAGE_END
										// once BaseAPI is idle.
										m_StateNext = STATE.LIST;
										m_State = STATE.MESSAGE_END;
									}
								);
								// This break leaves only the for loop; the switch break follows.
								break;
							}
						}
					}
				}
				else {
					//!< ボタン
					if (mAe[(int)AEDATA.BASE]["SortButton"].Tap && !m_ScrollView.IsScrolling) {
						// Hides the scroll canvas while the sort panel is up and retargets the
						// return button; the SORT state restores the button when sorting ends.
						CloseSC();
						m_Sort.Start();
						m_State = STATE.SORT;
						MainMenu.TEvParam("ReturnButton", "Return", 0, false, false, false);
					}
				}
				break;

			case STATE.LOAD:
				// LOAD waits for the atlas loads queued by SetFriendStatus before swapping the
				// list for the detail panel.
				if (BaseLoader.IsBusy) { break; }	//!< ローダーが止まるまで待つ
				// The list's scroll rect and scrollbar are disabled behind the panel. A completed
				// release and ReturnEnd re-enable them.
				m_ScrollView.m_ScrollRect.enabled = false;
				m_ScrollView.m_Scrollbar.gameObject.SetActive(false);
				mAe[(int)AEDATA.STATUS].Play();
				//!< ステータスへ
				mAe[(int)AEDATA.BASE].Stop();
				m_State = STATE.STATUS;
				break;

			case STATE.STATUS:
				// Uses the same release flow as the list, starting from the friend shown in the
				// panel.
				if (mAe[(int)AEDATA.STATUS]["FriendReleaseBtn"].Tap && !m_ScrollView.IsScrolling) {
					m_State = STATE.NONE;
					MessageBox.PlayYesNo(OriginData.SysTexts["FRIEND_LIST_TEXT2"],
						()=> {
							SendFriendRelease(
								m_FriendData[m_SelectIndex].FriendID,
								()=> {
									// On completion, the machine stops the panel, replays the
									// list, restores scrolling and rebuilds the cells through
									// LIST_INIT.
									m_State = STATE.LIST_INIT;
									mAe[(int)AEDATA.STATUS].Stop();
									mAe[(int)AEDATA.BASE].Play();
									m_ScrollView.m_ScrollRect.enabled = true;
									m_ScrollView.m_Scrollbar.gameObject.SetActive(true);
								}
							);
						},
						()=> {
							// On "no", the panel stays open by returning to STATUS through
							// MESSAGE_END.
							m_StateNext = STATE.STATUS;
							m_State = STATE.MESSAGE_END;
						}
					);
				}
				
				break;

			case STATE.MESSAGE_END:
				if (BaseAPI.IsBusy) { break; }	//!< 通信が止まるまで待つ
				m_State = m_StateNext;
				break;
				
			case STATE.SORT:
				// Runs the sort UI each frame until it reports that it is inactive.
				m_Sort.Main();
				if (!m_Sort.IsActive) {
					MainMenu.TEvParam("ReturnButton", "SubMenu", 5, true, true, true);
					// A cancelled sort undoes CloseSC and keeps the existing cells. A confirmed
					// sort goes to LIST_INIT, which re-sorts and rebuilds the cells.
					if (m_Sort.Cancel) {
						m_Canvas.enabled = true;
						m_ScrollView.m_ScrollRect.enabled = true;
						m_ScrollView.m_Scrollbar.gameObject.SetActive(true);
						m_ScrollView.Play();
						m_State = STATE.LIST;
					} else {
						m_State = STATE.LIST_INIT;
					}
				}
				break;
			}
		}

		// Draws the base panel, then the detail panel, then the sort UI, each only if it exists.
		if (gameObject.activeSelf) {
			Garrimex.Graphic.SetLayer(Layer.MAIN);
			if (mAe[0] != null) { mAe[0].Disp(); }
			if (mAe[1] != null) { mAe[1].Disp(); }
			if(m_Sort!=null) {	m_Sort.Disp(); }
		}
	}

	///////////////////////////////////////////////////////////
	/// @brief リソースロード
	///////////////////////////////////////////////////////////
	override public void ResourceLoad()
	{
		//!< バッファを開放
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
		for (int i = 0; i < mAe.Length; i++) {
			mAe[i] = null;
		}

		// The callbacks fill mAe and the atlases later; until then those fields stay null.
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendList", "Atlas/SubMenu/Friend", (ap)=> { mAe[0] = ap; });	//!< ベースの作成
		Loader.Atlas.CreateAsync("Atlas/CommonList", (atlas)=>	{ m_Atlas = atlas;			}, true,  true);	//!< アトラス読み込み（リスト用）
		Loader.Atlas.CreateAsync("Atlas/SubMenu/Friend", (atlas)=>	{ m_Atlas_Status = atlas;		}, false, false);	//!< アトラス読み込み（ステータス用）

		// The friend count at load time decides whether the cell arrays and the detail panel
		// exist. With zero friends, mAe[1] and mAeListCell stay null.
		m_FriendData = new List<HoldFriend>(UserData.Friends.Values);
		if (m_FriendData.Count > 0) {
			//!< セル配列作成
			mAeListCell = new Garrimex.AePlayer[m_FriendData.Count];
			mAeGirlCell = new Garrimex.AePlayer[m_FriendData.Count];

			//!< ステータスの作成
			Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendDetail", "Atlas/SubMenu/Friend", (ae)=> {
						mAe[1] = ae;
						// The panel offers only release here, so the request, approval and denial
						// buttons are hidden.
						mAe[1]["RequestBtn"].Visible = false;
						mAe[1]["ApprovalBtn"].Visible = false;
						mAe[1]["DenialBtn"].Visible = false;
					});
		}
	}
	
	///////////////////////////////////////////////////////////
	/// @brief リソース破棄
	///////////////////////////////////////////////////////////
	override public void ResourceDelete()
	{
		//!< ae破棄
		if (mAe != null) {
			// Each loaded player is deleted and the arrays are dropped, so the next ResourceLoad
			// starts from empty arrays.
			for (int i = 0; i < mAe.Length; i++) {
				if (mAe[i] != null) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		
		//!< ae破棄
		if (mAeListCell != null) {
			for (int i = 0; i < mAeListCell.Length; i++) {
				if (mAeListCell[i] != null) {
					mAeListCell[i].Delete();
					mAeListCell[i] = null;
				}
			}
			mAeListCell = null;
		}

		//!< ae破棄
		if (mAeGirlCell != null) {
			for (int i = 0; i < mAeGirlCell.Length; i++) {
				if (mAeGirlCell[i] != null) {
					mAeGirlCell[i].Delete();
					mAeGirlCell[i] = null;
				}
			}
			mAeGirlCell = null;
		}
		
		if (m_Canvas != null) {
			// Destroying the canvas object also removes the scroll view child and the camera that
			// DispStart added.
			Object.Destroy(m_Canvas.gameObject);
		}
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 表示開始処理
	///////////////////////////////////////////////////////////
	override public void DispStart()
	{
		// The sort settings are taken from Friend.FriendSort rather than created here.
		m_Sort = Friend.FriendSort;
		//---------------------------------------------------------------
		//!< スクロールビュー
		//---------------------------------------------------------------
		GameObject canvas_obj = new GameObject();
		canvas_obj.name = "CanvasFriendList";
		m_Canvas = canvas_obj.AddComponent<Canvas>();
		m_Canvas.renderMode = RenderMode.ScreenSpaceCamera;
		m_Canvas.pixelPerfect = false;
		CanvasScaler scaler = canvas_obj.AddComponent<CanvasScaler>();
		scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		// With a 1920x1080 reference and Expand matching, the UI scales so the whole reference
		// area fits on screen.
		scaler.referenceResolution = new Vector2(1920, 1080);
		scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		scaler.referencePixelsPerUnit = 100;
		GraphicRaycaster gray = canvas_obj.AddComponent<GraphicRaycaster>();
		gray.ignoreReversedGraphics = true;
		gray.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		// The scroll view prefab is instantiated and parented under the new canvas, and its
		// ScrollView component drives the list.
		GameObject so = Object.Instantiate((GameObject)Resources.Load("PkgPrefab/ScrollView/ScrollView"));
		so.name = "ScrollView";
		so.SetParent(canvas_obj);
		so.transform.localPosition = Vector3.zero;
		m_ScrollView = so.GetComponent<ScrollView>();

		//---------------------------------------------------------------
		//!< カメラセッティング
		//---------------------------------------------------------------
		Camera rt_camera = canvas_obj.AddComponent<Camera>();
		// This camera renders only the UI layer. SetLayerAll moves the canvas and scroll view onto
		// that layer so this camera draws them.
		rt_camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		canvas_obj.SetLayerAll(LayerMask.NameToLayer("UI"));	//!< スクロールビューの階層をUIに
		// Depth 60 with depth-only clearing draws over cameras of lower depth without erasing
		// their image.
		rt_camera.depth = 60;
		rt_camera.clearFlags = CameraClearFlags.Depth;
		rt_camera.orthographic = true;
		// A clip range of -1 to 1 with planeDistance 0 places the canvas on the camera plane,
		// inside that range.
		rt_camera.nearClipPlane = -1.0f;
		rt_camera.farClipPlane = 1.0f;
		rt_camera.orthographicSize = 1;
		m_Canvas.worldCamera = rt_camera;
		m_Canvas.planeDistance = 0;

		if (mAeListCell != null) {
			//!< リストのレイアウト設定
			mAe[0]["ListArea"] = new ScrollView.AeLayer(m_ScrollView.DispScrollRect);
			mAe[0]["ScrollBar"] = new ScrollView.AeLayer(m_ScrollView.DispScrollbar);
			mAe[0]["AllApprovalBtn"].Visible = false;
			mAe[0]["AllDenialBtn"].Visible = false;

			mAe[0]["FriendCount"].String = m_FriendData.Count.ToString() + "/" + UserData.Root.FriendHolderMax;
			// The first update then builds the cells in LIST_INIT.
			m_State = STATE.LIST_INIT;
		} else {
			//!< リストのレイアウト設定
			mAe[0].Play();
			mAe[0]["AllApprovalBtn"].Visible = false;
			mAe[0]["AllDenialBtn"].Visible = false;
			mAe[0]["FriendCount"].String = "0/" + UserData.Root.FriendHolderMax;
			mAe[0]["Nothing"].String = OriginData.SysTexts["FRIEND_MENU_FRIEND_NONE"];
			mAe[0]["SortText"].String = m_Sort.SortTextValue;
			m_State = STATE.LIST;
		}

		SetActive(true);
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 表示終了処理
	///////////////////////////////////////////////////////////
	override public void DispEnd()
	{
		SetActive(false);
		// Stops only the base panel and hides the scroll canvas.
		mAe[(int)AEDATA.BASE].Stop();
		CloseSC();
	}

	///////////////////////////////////////////////////////////
	/// @brief 更新開始処理
	///////////////////////////////////////////////////////////
	override public void UpdateStart()
	{
		IsActive = true;
		ChangeRoom	= -1;
		ChangeScene	= null;
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 更新終了処理
	///////////////////////////////////////////////////////////
	override public void UpdateEnd()
	{
		// NewFlagRead is called on the friend data when leaving, after the cells have shown
		// friend.IsNew.
		UserData.Friends.NewFlagRead();
		IsActive = false;
		ChangeRoom	= -1;
		ChangeScene	= null;
	}

	///////////////////////////////////////////////////////////
	/// @brief 戻りアクションがあった
	///////////////////////////////////////////////////////////
	override public void ReturnEnd()
	{
		// Return from the list leaves the room only once the loader is idle. Return from the panel
		// goes back to the list through MESSAGE_END. Other states ignore return.
		switch (m_State) {
		case STATE.LIST:
			LoaderStop(()=>{
				IsActive = false;
				ChangeRoom	= 0;
				ChangeScene = null;
			});
			break;
		case STATE.STATUS:
			m_StateNext = STATE.LIST;
			m_State = STATE.MESSAGE_END;
			mAe[1].Stop();
			mAe[0].Play();
			m_ScrollView.m_ScrollRect.enabled = true;
			m_ScrollView.m_Scrollbar.gameObject.SetActive(true);
			break;
		};
	}

	///////////////////////////////////////////////////////////
	/// @brief フレンドステータスを表示
	///////////////////////////////////////////////////////////
	private void SetFriendStatus(HoldFriend dat)
	{
		// A null friend leaves the panel unchanged.
		if(dat!=null)
		{
			mAe[(int)AEDATA.STATUS]["PartnerName"].String   = dat.Name;
			mAe[(int)AEDATA.STATUS]["PartnerLVtext"].String = dat.Level.ToString();
			mAe[(int)AEDATA.STATUS]["LastLoginTime"].String = GameCalc.GetLastLoginString(dat.LastLoginTime);
			mAe[(int)AEDATA.STATUS]["GirlsLv"].String = dat.Unit.Girl.Level.ToString();

			//!< ロボット
			if(dat.Unit.Robot!=null){
				// The team emblem is cleared first, then set when its atlas arrives.
				mAe[(int)AEDATA.STATUS]["GGTeam"].Texture = null;
				Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(dat.Unit.Robot.RID),
					(atlas) => {
						mAe[(int)AEDATA.STATUS]["GGTeam"].Texture = atlas[0]; },
								true, true );
				mAe[(int)AEDATA.STATUS]["GGLv"].String	  = dat.Unit.Robot.Level.ToString();
				mAe[(int)AEDATA.STATUS]["GGHP"].String	  = dat.Unit.Robot.HpMax.ToString();
			}
			
			//!< アームズ
			for (int i = 0; i < dat.Unit.Arms.Length; i++) {
				string	name		= string.Empty;
				Atlas.Texture textureCom = null;
				Atlas.Texture textureAt	 = null;
				
				if (dat.Unit.Arms[i] != null) {
					HoldArms arms  = dat.Unit.Arms[i];
					name		= arms.Name;
					// Icon names use the enum value plus one; for example, an Element of value 2
					// picks "AttributeIcon_3".
					textureCom	= m_Atlas ["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms.RangeCrt) + 1).ToString()];
					textureAt	= m_Atlas ["AttributeIcon_" + ((int)arms.Element + 1).ToString()];
				} else {
					// An empty arms slot falls back to the robot's fixed weapon; "NONE" or an
					// empty id leaves the slot blank. With no robot the slot is also left
					// blank.
					string	fixed_weapon_id = (dat.Unit.Robot != null) ? OriginData.Robots[dat.Unit.Robot.RID].FixedWeapon[i] : string.Empty;
					if (!string.IsNullOrEmpty(fixed_weapon_id) && fixed_weapon_id != "NONE") {
						DataArm arms = OriginData.Arms[fixed_weapon_id];
						name		= arms.Name;
						textureCom	= m_Atlas ["RangeIcon_"     + ((int)GameCalc.GetArmsRangeType(arms.Range_crt) + 1).ToString()];
						textureAt	= m_Atlas ["AttributeIcon_" + ((int)arms.Element + 1).ToString()];
					}
				}

				// Every slot is written, blank ones included, with an empty name and null textures
				// when nothing was found.
				mAe[(int)AEDATA.STATUS]["ArmsName" + (i+1)].String = name;
				mAe[(int)AEDATA.STATUS]["RangeIcon" + (i+1)].Texture = textureCom;
				mAe[(int)AEDATA.STATUS]["AttributeIcon" + (i+1)].Texture = textureAt;
			}
			
			//!< ガール
			mAe[(int)AEDATA.STATUS]["GirlsTeam"].Texture = null;
			Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(dat.Unit.Girl.GID),
				(atlas) => {
					mAe[(int)AEDATA.STATUS]["GirlsTeam"].Texture = atlas[0]; },
							true, true );
			
			//!< ガール枠
			mAe[(int)AEDATA.STATUS]["PartnerFrame1"] = (m_Atlas_Status[OriginData.RobotTypeToReplaceName("PartnerFrame", dat.Unit.Girl.RobotType)]);
		}
	}
	
	///////////////////////////////////////////////////////////
	/// @brief スクロールビュー停止
	///////////////////////////////////////////////////////////
	private void CloseSC()
	{
		// Zeroing the velocity stops leftover scroll inertia from moving the list when it is shown
		// again.
		m_ScrollView.m_Scrollbar.gameObject.SetActive(false);
		m_ScrollView.Stop();
		m_Canvas.enabled = false;
		m_ScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	///////////////////////////////////////////////////////////
	/// @brief スクロールビュー開始
	///////////////////////////////////////////////////////////
	private void StartMakeSC()
	{
		// Clears the scroll view, then queues one cell per friend; the cells appear as their loads
		// finish.
		mAe[0].Play();

		//!< スクロールビューの生成
		m_ScrollView.Clear();
		m_Canvas.enabled = true;
		m_ScrollView.gameObject.SetActive(true);
		m_ScrollView.m_ScrollRect.enabled = true;
		m_ScrollView.m_Scrollbar.gameObject.SetActive(true);
		// A normalized vertical position of 1.0 starts the list at the top.
		m_ScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;
		for (int i = 0; i < m_FriendData.Count; i++) {
			CreateFriendCell(i, m_FriendData[i]);
		}
		// When a release empties the list, the "none" text is shown and the scrollbar is hidden.
		if (m_FriendData.Count == 0) {
			mAe[0]["Nothing"].String = OriginData.SysTexts["FRIEND_MENU_FRIEND_NONE"];
			m_ScrollView.m_Scrollbar.gameObject.SetActive(false);
		}
	}

	///////////////////////////////////////////////////////////
	/// @brief フレンドセルの作成
	///////////////////////////////////////////////////////////
	private void CreateFriendCell(int index, HoldFriend friend)
	{
		// Each friend needs two loads that can finish in either order. Both callbacks call
		// SetUpCell, but only the one that finds both slots filled builds the cell.
		Loader.AePlayer.CreateAsync("Ae/SubMenu/FriendCell", "Atlas/SubMenu/Friend", (ae)=> {
			//!< 元データ
			mAeListCell[index] = ae;

			ScrollContent item = m_ScrollView.AddContent(248, ae);
			// The name gets a three-digit suffix; for example, index 7 appends "007".
			item.name += index.ToString("000");
			ae["LoginText"].String = GameCalc.GetLastLoginString(friend.LastLoginTime);
			ae["NameText"].String = friend.Name;
			ae["LvText"].String = friend.Level.ToString();
			ae["New"].Visible = friend.IsNew;
			ae["ApprovalBtn"].Visible = false;
			ae["DenialBtn"].Visible = false;
			ae["DenialBtn"].Visible = false;
			
			SetUpCell(mAeListCell[index], mAeGirlCell[index], friend);
		});
		Loader.AePlayer.CreateAsync("Ae/CommonListCell_Friend", "Atlas/CommonList", (ae)=> {
			//!< メンバー
			mAeGirlCell[index] = ae;
			SetUpCell(mAeListCell[index], mAeGirlCell[index], friend);
		});
	}
	
	///////////////////////////////////////////////////////////
	/// @brief 格納
	///////////////////////////////////////////////////////////
	private void SetUpCell(Garrimex.AePlayer _aeFrame, Garrimex.AePlayer _aeGirl, HoldFriend friend)
	{
		if (_aeFrame != null && _aeGirl != null) {
			// The member cell is embedded in the frame cell's "SG" layer before both are played.
			_aeFrame["SG"] = new Garrimex.AeLayerAe(_aeGirl);
			_aeFrame.Play();

			//!< ガールデータの準備
			HoldGirl girl = friend.Unit.Girl;

			//!< キャラ画像
			Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + girl.GID, (_single)=> { _aeGirl["GirlsIcon"] = _single[0]; }, true, true);

			//!< クラスアイコン
			_aeGirl["AttackType_Icon"] = m_Atlas[OriginData.RobotTypeToReplaceName("ClassIcon", girl.RobotType)];
			//!< ガールズ枠
			_aeGirl["AttackType_GirlsFrame"] = m_Atlas[OriginData.RobotTypeToReplaceName("MemberFrame", girl.RobotType)];
			_aeGirl.Play();
		}
	}

	///////////////////////////////////////////////////////////
	/// @brief ローダーを止める
	///////////////////////////////////////////////////////////
	private void LoaderStop(System.Action onStop)
	{
		// Disabling the loader and then waiting in WAIT_LOADER makes the action run only after
		// BaseLoader is no longer busy.
		BaseLoader.Enable		= false;	//!< ローダー停止
		m_State					= STATE.WAIT_LOADER;
		m_OnLoaderStop			= onStop;
	}

	///////////////////////////////////////////////////////////
	/// @brief フレンドリリース送信メッセージ
	///////////////////////////////////////////////////////////
	private void SendFriendRelease(int friend_id, System.Action cb=null)
	{
		// Starts as SUCCESS and is overwritten from the response.
		Friend.FRIEND_ERROR success = Friend.FRIEND_ERROR.SUCCESS;
		BaseAPI.AddQueue(()=> {
			WebAPI.Friend.reject(
				friend_id,
				()=> {
					//--------------------------------
					//!< 結果を取得
					//--------------------------------
					success 	= (Friend.FRIEND_ERROR)BaseAPI.getInt(BaseAPI.DATA.SUCCESS);
					if (success == Friend.FRIEND_ERROR.SUCCESS) {
						// On success, cb is handed to ServerRead, which re-reads the friend data
						// from the server.
						UserData.Friends.ServerRead(cb);
					} else {
						// Only ERR_REJECT_ALREADY has a message; any other error shows the dialog
						// with an empty string. In both cases cb runs when OK is pressed.
						string message = (success == Friend.FRIEND_ERROR.ERR_REJECT_ALREADY ? OriginData.SysTexts["FRIEND_MENU_ERR_RELEASE"]: string.Empty);
						MessageBox.PlayDialogOK(message, ()=> {
							if (cb != null) { cb(); }
						});
					}
				}
			);
		});
	}
}
