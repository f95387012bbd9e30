/*
 * Builds its own screen-space UI canvas, with a dedicated orthographic camera and a scroll view,
 * and shows event prizes as a scrollable list in either a TOP or a RESULT layout. The constructor
 * starts four asynchronous loads, and IsLoadComplete turns true once all of them have arrived.
 * After that the caller runs Init, SetBaseList and Play(mode). Play picks the base animation
 * player, then either reuses the existing cells or switches to WAIT_LOADER. Main runs each frame:
 * in WAIT_LOADER it rebuilds the list once BaseLoader is idle, and in LIST it records button and
 * cell taps, which the caller reads back through the Tap accessors.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using LitJson;
using Garrimex;
using Dalrenex;

public class CommonListEvent
{
	/// <summary>
	/// One flag per LOAD entry, set by the load callbacks in the constructor and read by LoadCheck.
	/// </summary>
	private bool[] mRecourceLoad;
	private Canvas mCanvas;
	private STATE mState;
	private Garrimex.Atlas mAtlas;
	private Garrimex.Atlas mAtlasList;
	/// <summary>
	/// Indexed by AE. mAeCurBase points at whichever entry Play chose, and Main reads its buttons,
	/// so Play must run before Main.
	/// </summary>
	private Garrimex.AePlayer[] mAe;
	private Garrimex.AePlayer mAeCurBase;
	private List<EventPrize> mBaseList;
	/// <summary>
	/// True when the cells must be rebuilt; cleared only when the WAIT_LOADER branch of Main
	/// rebuilds the list.
	/// </summary>
	private bool mIsNew;
	private MODE mMode;
	/// <summary>
	/// The tap results below hold for one frame only; Main resets them before polling.
	/// </summary>
	private EventCell mTapGG;
	private EventCell mLongTapGG;
	private bool mTapReset;
	private bool mTapEventTop;
	private bool mTapOk;
	private ScrollView mScrollView;
	/// <summary>
	/// One cell per prize, keyed by its index in mBaseList. Entries are added from load callbacks,
	/// so they arrive in completion order and can be absent until loading finishes.
	/// </summary>
	private Dictionary<int, EventCell> mCellList;

	public CommonListEvent()
	{
		// Canvas
		var canvas_go = new GameObject();
		canvas_go.name = "Canvas_CommonListGG";
		mCanvas = canvas_go.AddComponent<Canvas>();
		// With planeDistance 0 and a near/far clip of -1 to 1, the canvas sits at the camera
		// inside its clip range.
		mCanvas.renderMode = RenderMode.ScreenSpaceCamera;
		mCanvas.pixelPerfect = false;
		var canvas_scaler = canvas_go.AddComponent<CanvasScaler>();
		// Expand keeps the whole 1920x1080 reference area visible and grows the canvas along the
		// other axis.
		canvas_scaler.uiScaleMode = CanvasScaler.ScaleMode.ScaleWithScreenSize;
		canvas_scaler.referenceResolution = new Vector2(1920f, 1080f);
		canvas_scaler.screenMatchMode = CanvasScaler.ScreenMatchMode.Expand;
		canvas_scaler.referencePixelsPerUnit = 100f;
		var canvas_raycaster = canvas_go.AddComponent<GraphicRaycaster>();
		canvas_raycaster.ignoreReversedGraphics = true;
		canvas_raycaster.blockingObjects = GraphicRaycaster.BlockingObjects.None;

		// ScrollView
		GameObject scroll_view_go = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("PkgPrefab/ScrollView/ScrollView"));
		scroll_view_go.name = "ScrollView";
		scroll_view_go.SetParent(canvas_go);
		scroll_view_go.transform.localPosition = Vector3.zero;
		// The scroll rect and scrollbar of this view are bound into both base animations in Init.
		mScrollView = scroll_view_go.GetComponent<ScrollView>();

		// Carema
		var camera = canvas_go.AddComponent<Camera>();
		// The camera renders only the UI layer, and SetLayerAll moves the canvas tree onto it.
		// Depth 60 with Depth-only clearing draws this camera over lower-depth cameras.
		camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
		canvas_go.SetLayerAll(LayerMask.NameToLayer("UI"));
		camera.depth = 60f;
		camera.clearFlags = CameraClearFlags.Depth;
		camera.orthographic = true;
		camera.nearClipPlane = -1f;
		camera.farClipPlane = 1f;
		camera.orthographicSize = 1f;
		mCanvas.worldCamera = camera;
		mCanvas.planeDistance = 0f;


		IsLoadComplete = false;
		// Entry order must match the LOAD enum, because each callback below sets its flag by LOAD
		// index.
		mRecourceLoad = new bool[(int)LOAD.Length]{
			false,// Atlas
			false,// Atlas
			false,// ListBase
			false,// ResultBase
		};
		mAe = new Garrimex.AePlayer[(int)AE.Length];
		// Callbacks can complete in any order; each one calls LoadCheck, so only the last to
		// arrive makes IsLoadComplete true.
		Loader.Atlas.CreateAsync("Atlas/StargazerList", (atlas) =>
		{
			mAtlas = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
			LoadCheck();
		});
		Loader.Atlas.CreateAsync("Atlas/CommonList", (atlas) =>
		{
			mAtlasList = atlas;
			mRecourceLoad[(int)LOAD.ATLAS_LIST] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/StargazerList", "Atlas/StargazerList", (ae) =>
		{
			mAe[(int)AE.TOP] = ae;
			mRecourceLoad[(int)LOAD.AE_TOP] = true;
			LoadCheck();
		});
		Loader.AePlayer.CreateAsync("Ae/GachaResult_Event", "Atlas/GachaResult", (ae) =>
		{
			mAe[(int)AE.RESULT] = ae;

			mRecourceLoad[(int)LOAD.AE_RESULT] = true;
			LoadCheck();
		});
		mAeCurBase = null;

		mTapGG = null;
		mLongTapGG = null;
		mTapReset = false;
		mTapEventTop = false;
		mTapOk = false;
		mBaseList = new List<EventPrize>();
		mCellList = new Dictionary<int, EventCell>();
	}

	public bool IsLoadComplete { get; set; }
	/// <summary>
	/// Reports complete only when every flag is set; with three of the four loads done it stays
	/// false.
	/// </summary>
	private void LoadCheck()
	{
		bool is_load_complete = true;
		for (int i = 0; i < (int)LOAD.Length; ++i)
		{
			if (mRecourceLoad[i] == false)
			{
				is_load_complete = false;
			}
		}
		IsLoadComplete = is_load_complete;
	}


	/// <summary>
	/// Each block checks for null first, so a second call skips what is already released. Cell
	/// players are only unreferenced here, while the two base players are deleted.
	/// </summary>
	public void Destroy()
	{
		if (mScrollView != null)
		{
			mScrollView.Clear();
			mScrollView = null;
		}

		if (mCanvas != null)
		{
			GameObject.Destroy(mCanvas.gameObject);
			mCanvas = null;
		}

		if (mAe != null)
		{
			for (int i = 0; i < (int)AE.Length; ++i)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if (mBaseList != null)
		{
			mBaseList.Clear();
			mBaseList = null;
		}


		if (mCellList != null)
		{
			for (int i = 0; i < mCellList.Count; ++i)
			{
				if (mCellList.ContainsKey(i) 
					&& mCellList[i] != null 
					&& mCellList[i].Ae != null)
				{
					mCellList[i].Ae = null;
				}
			}
			mCellList.Clear();
			mCellList = null;
		}

		mAtlas = null;
		mAtlasList = null;
		mRecourceLoad = null;
		mAeCurBase = null;

		mTapGG = null;
		mLongTapGG = null;
		Loader.Atlas.Clear("Atlas/StargazerList");
		Loader.Atlas.Clear("Atlas/CommonList");

		IsLoadComplete = false;
	}

	/// <summary>
	/// Indexes both entries of mAe, so it needs IsLoadComplete first. Binding the scroll rect and
	/// scrollbar as the ListArea and ScrollBar layers lets the animations place the list. The
	/// canvas stays hidden until a list is built, and mIsNew makes the next Play rebuild.
	/// </summary>
	public void Init()
	{
		mBaseList.Clear();
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		mState = STATE.LIST;
		mIsNew = true;

		// BASE
		{
			mAe[(int)AE.TOP]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
			mAe[(int)AE.TOP]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
			mCanvas.enabled = false;
		}

		// RESULT
		{
			mAe[(int)AE.RESULT]["ListArea"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
			mAe[(int)AE.RESULT]["ScrollBar"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);
			mCanvas.enabled = false;
		}

	}

	/// <summary>
	/// Draws every base player still held; after Destroy it does nothing.
	/// </summary>
	public void Disp()
	{
		if (mAe == null) { return; }

		for (int i = 0; i < (int)AE.Length; ++i)
		{
			if (mAe[i] != null)
			{
				mAe[i].Disp();
			}
		}
	}

	/// <summary>
	/// The else-if chain handles at most one input kind per frame, with buttons checked before cell
	/// taps and long presses.
	/// </summary>
	public void Main()
	{
		mTapGG = null;
		mLongTapGG = null;
		mTapReset = false;
		mTapEventTop = false;
		mTapOk = false;

		switch (mState)
		{
			case STATE.LIST:
				// Reset and EventTop count only in TOP mode while visible, and Ok only in RESULT
				// mode.
				if (mMode == MODE.TOP && mAeCurBase["ResetBtn"].Visible && mAeCurBase["ResetBtn"].Tap)
				{
					mTapReset = true;
				}
				else if (mMode == MODE.TOP && mAeCurBase["EventTopBtn"].Visible && mAeCurBase["EventTopBtn"].Tap)
				{
					mTapEventTop = true;
				}
				else if (mMode == MODE.RESULT && mAeCurBase["OkBtn"].Tap)
				{
					mTapOk = true;
				}
				else if (!mScrollView.IsScrolling && mAeCurBase["ListArea"].Tap)// タップ処理
				{
					// In TOP mode the tap is read from the nested CommonListCell layer that
					// SetUpTopCell installs; in RESULT mode it is read from the cell's own
					// TapArea. If several cells match, the highest index wins.
					if (mCellList != null && mCellList.Count >= 1)
					{
						for (int i = 0; i < mCellList.Count; ++i)
						{
							if (mCellList.ContainsKey(i) 
								&& mCellList[i] != null 
								&& mCellList[i].Ae != null)
							{
								if (((mMode == MODE.TOP) && mCellList[i].Ae["CommonListCell"].Tap)
									|| ((mMode == MODE.RESULT) && mCellList[i].Ae["TapArea"].Tap))
								{
									// A tap counts only if the cell's line is on screen; each
									// prize has its own line, so cell 5 belongs to line 5.
									if (i < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[i].IsDisp)
									{
										mTapGG = mCellList[i];
									}
								}
							}
						}
					}
				}
				else if (!mScrollView.IsScrolling && mAeCurBase["ListArea"].LongTap)// 長押し処理
				{
					if (mCellList != null && mCellList.Count >= 1)
					{
						for (int i = 0; i < mCellList.Count; ++i)
						{
							if (mCellList.ContainsKey(i) 
								&& mCellList[i] != null 
								&& mCellList[i].Ae != null)
							{
								// A long tap is detected on the list area, but the cell is chosen
								// by its Push (held) state rather than Tap.
								if (((mMode == MODE.TOP) && mCellList[i].Ae["CommonListCell"].Push)
									|| ((mMode == MODE.RESULT) && mCellList[i].Ae["TapArea"].Push))
								{
									if (i < mScrollView.m_ScrollContents.Count && mScrollView.m_ScrollContents[i].IsDisp)
									{
										mLongTapGG = mCellList[i];
									}
								}
							}
						}
					}
				}
				break;

			case STATE.WAIT_LOADER:
				// Waits until the loader is idle, then drops pending player loads and any icon
				// atlases that have not finished loading, as ClearLoadTask does.
				if (BaseLoader.IsBusy == false)
				{
					Loader.AePlayer.Clear();
					for (int i = 0; i < mBaseList.Count; i++)
					{
						var path = mBaseList[i].IconPath;
						var atlas = Loader.Atlas.FindData(path);
						if (atlas != null && atlas.IsLoaded == false)
						{
							Loader.Atlas.Clear(path);
						}
					}


					// Clearing mIsNew here lets the next Play reuse these cells instead of
					// rebuilding them.
					mIsNew = false;
					mCanvas.enabled = true;
					mCellList.Clear();
					mScrollView.Clear();

					mScrollView.gameObject.SetActive(true);
					mScrollView.m_ScrollRect.enabled = true;
					mScrollView.m_Scrollbar.gameObject.SetActive(true);

					// 1 puts the ScrollRect at its top.
					mScrollView.m_ScrollRect.verticalNormalizedPosition = 1f;
					// With an empty list the canvas is shown with no lines, and NewFlagRead is not
					// called.
					if (mBaseList.Count > 0)
					{
						UserData.Robots.NewFlagRead();

						BaseLoader.EnableGauge = false;
						MakeSCContents(0, mBaseList.Count);
					}
					// Returns to LIST right away; the cells fill in later as their loads complete.
					mState = STATE.LIST;
				}
				break;
		}
	}

	/// <summary>
	/// Adds one scroll line of height SCROLL_LINE_INTERVAL per prize from _index up to _max-1,
	/// recursing once per prize. Each line's content is filled asynchronously. In TOP mode there
	/// are three loads, each storing its result in a captured local and calling SetUpTopCell, which
	/// acts only once all three are present. For example, if the icon arrives first and then the
	/// cell player, setup happens when the frame arrives last.
	/// </summary>
	void MakeSCContents(int _index, int _max)
	{
		// A null entry ends the build at that point, because the recursive call sits inside this
		// check.
		EventPrize prize = mBaseList[_index] as EventPrize;
		if (prize != null)
		{
			Garrimex.AePlayer ae = null;
			Garrimex.Atlas atlasIcon = null;

			// Null for prize types that GetAePath does not list.
			string path = GetAePath(prize.Type);
			if (mMode == MODE.TOP)
			{
				Garrimex.AePlayer aeBase = null;
				var sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);// スクロールコンテンツを追加

				Loader.AePlayer.CreateAsync("Ae/StargazerListCell","Atlas/StargazerList", (ae_base) =>
				{
					aeBase = ae_base;
					sc.m_Ae = aeBase;	// スクロールコンテンツのスクロールされるオブジェクトのデータ

					// The cell is registered when the frame player arrives, even if the inner cell
					// player or the icon is still loading.
					mCellList.Add(_index, new EventCell(_index, aeBase, mAtlas, prize));
					SetUpTopCell(aeBase, ae, atlasIcon, prize);

				});

				Loader.AePlayer.CreateAsync(path, "Atlas/CommonList", (ae_cell) =>
				{
					ae = ae_cell;

					SetUpTopCell(aeBase, ae, atlasIcon, prize);
				});

				Loader.Atlas.CreateAsync(prize.IconPath, (_icon_atlas) =>
				{
					atlasIcon = _icon_atlas;

					SetUpTopCell(aeBase, ae, atlasIcon, prize);

				}, true, true);
			}
			else
			{
				var sc = mScrollView.AddContent(SCROLL_LINE_INTERVAL);// スクロールコンテンツを追加
				// In RESULT mode the cell player itself is the scrolled object, so there are only
				// two loads.
				Loader.AePlayer.CreateAsync(path, "Atlas/CommonList", (ae_cell) =>
				{
					ae = ae_cell;

					sc.m_Ae = ae;	// スクロールコンテンツのスクロールされるオブジェクトのデータ

					mCellList.Add(_index, new EventCell(_index, ae, mAtlasList, prize));

					SetUpTopCell(null, ae, atlasIcon, prize);
				});

				Loader.Atlas.CreateAsync(prize.IconPath, (_icon_atlas) =>
				{
					atlasIcon = _icon_atlas;

					SetUpTopCell(null, ae, atlasIcon, prize);
				}, true, true);
			}

			if (_index + 1 < _max)
			{
				MakeSCContents(_index + 1, _max);
			}
		}
	}

	/// <summary>
	/// Returns until every required piece is loaded: TOP needs the frame, the cell player and the
	/// icon, while RESULT passes a null frame. For Count 3 and Max 10 the frame shows 3 / 10.
	/// </summary>
	private void SetUpTopCell(Garrimex.AePlayer _aeBase, Garrimex.AePlayer _ae, Garrimex.Atlas _atlasIcon, EventPrize _prize)
	{
		if (mMode != MODE.RESULT && _aeBase == null) { return; }
		if (_ae == null || _atlasIcon == null) { return; }

		if (_aeBase != null)
		{
			_aeBase["CommonListCell"] = new Garrimex.AeLayerAe(_ae);
			_aeBase["Remainder"].String = _prize.Count.ToString();
			_aeBase["Slash"].String = "/";
			_aeBase["Total"].String = _prize.Max.ToString();
			_aeBase.Play();
		}

		// Both modes fill the cell from mAtlasList; mAtlas is only stored in the TOP EventCell.
		SetupCell(_prize, _ae, mAtlasList, _atlasIcon);
		_ae.Play();
	}

	/// <summary>
	/// Any mode other than TOP selects the RESULT player.
	/// </summary>
	public void Play(MODE _mode)
	{
		mMode = _mode;
		if (mMode == MODE.TOP)
		{
			mAe[(int)AE.TOP].Play();
			mAeCurBase = mAe[(int)AE.TOP];
		}
		else
		{
			mAe[(int)AE.RESULT].Play();
			mAeCurBase = mAe[(int)AE.RESULT];
		}

		StartMakeSC();
	}

	/// <summary>
	/// If a rebuild was pending in WAIT_LOADER, it is abandoned here; because mIsNew stays true,
	/// the next Play starts it again.
	/// </summary>
	public void Stop()
	{
		mState = STATE.LIST;

		if (mAe != null)
		{
			for (int i = 0; i < (int)AE.Length; ++i)
			{
				if (mAe[i] != null)
				{
					mAe[i].Stop();
				}
			}
		}
		CloseSC();
	}

	/// <summary>
	/// Marks the list for a rebuild, so the next Play waits for the loader and builds the list
	/// again.
	/// </summary>
	public void StopMaking()
	{
		if (BaseLoader.IsBusy)
		{
			BaseLoader.Enable = false;
		}
		mIsNew = true;
	}

	/// <summary>
	/// Only icon atlases that are still unloaded are cleared; those already loaded stay cached.
	/// </summary>
	public void ClearLoadTask()
	{
		Loader.AePlayer.Clear();
		for (int i = 0; i < mBaseList.Count; i++)
		{
			var path = mBaseList[i].IconPath;
			var atlas = Loader.Atlas.FindData(path);
			if (atlas != null && atlas.IsLoaded == false)
			{
				Loader.Atlas.Clear(path);
			}
		}
	}

	public void SetScrollEnable(bool _enable)
	{
		mScrollView.m_ScrollRect.enabled = _enable;
	}
	/// <summary>
	/// These setters write to the TOP player even while RESULT is shown. Main reads these buttons
	/// only in TOP mode.
	/// </summary>
	public void SetResetButtonEnable(bool _enable)
	{
		mAe[(int)AE.TOP]["ResetBtn"].Visible = _enable;
	}
	public void SetEventTopButtonEnable(bool _enable)
	{
		mAe[(int)AE.TOP]["EventTopBtn"].Visible = _enable;
	}
	public void SetReminderText(string _text)
	{
		mAe[(int)AE.TOP]["ReminderText"].String = _text;
	}
	/// <summary>
	/// A null list is ignored. A different list empties the previously stored list object before
	/// adopting the caller's list without copying it. Passing the same reference still forces a
	/// rebuild.
	/// </summary>
	public void SetBaseList(List<EventPrize> _list)
	{
		if (_list == null) { return; }
		if (!ReferenceEquals(mBaseList, _list)) { mBaseList.Clear(); }
		mBaseList = _list;
		mIsNew = true;
	}
	/// <summary>
	/// Returns a new list in key order 0..Count-1, which is empty when there are no cells.
	/// </summary>
	public List<EventCell> GetGGList(Predicate<EventCell> match)
	{
		var gg_list = new List<EventCell>();
		if (mCellList != null && mCellList.Count > 0)
		{
			for (int i = 0; i < mCellList.Count; ++i)
			{
				if (match(mCellList[i]))
				{
					gg_list.Add(mCellList[i]);
				}
			}
		}
		return gg_list;
	}
	/// <summary>
	/// Returns null rather than an empty array when there are no cells; otherwise prizes in key
	/// order.
	/// </summary>
	public EventPrize[] GetGGArray()
	{
		EventPrize[] gg_array = null;
		if (mCellList != null && mCellList.Count > 0)
		{
			gg_array = new EventPrize[mCellList.Count];
			for (int i = 0; i < mCellList.Count; ++i)
			{
				gg_array[i] = mCellList[i].Prize;
			}
		}
		return gg_array;
	}
	public void ResetList()
	{
		mIsNew = true;
	}
	/// <summary>
	/// Meaningful only for the frame after Main set it; the next Main clears it.
	/// </summary>
	public EventCell TapGG()
	{
		return mTapGG;
	}
	public EventCell LongTapGG()
	{
		return mLongTapGG;
	}
	public bool TapReset() { return mTapReset; }
	public bool TapEventTop() { return mTapEventTop; }
	public bool TapOk() { return mTapOk; }


	/// <summary>
	/// The seven item-like reward types share one cell animation; unlisted types yield null.
	/// </summary>
	public static string GetAePath(REWORD reword_type)
	{
		switch (reword_type)
		{
			case REWORD.REWARD_GIRL:
				return "Ae/CommonListCell_EventGirls";

			case REWORD.REWARD_GGEAR:
				return "Ae/CommonListCell_GGHP";

			case REWORD.REWARD_ITEM:
			case REWORD.REWARD_MATERIAL:
			case REWORD.REWARD_FOOD:
			case REWORD.REWARD_STAR:
			case REWORD.REWARD_CREDIT:
			case REWORD.REWARD_SPECIAL:
			case REWORD.REWARD_RESOURCE:
				return "Ae/CommonListCell_EventItem";

			case REWORD.REWARD_WEAPON:
				return "Ae/CommonListCell_Arms";

			default: return null;
		}
	}

	/// <summary>
	/// Fills the cell's texts and marks for the prize type and places the icon atlas's first entry
	/// in the type's icon layer. Types without a case leave the cell unchanged.
	/// </summary>
	public static void SetupCell(EventPrize reward, Garrimex.AePlayer ae, Garrimex.Atlas atlas, Garrimex.Atlas atlas_icon)
	{
		switch (reward.Type)
		{
			case REWORD.REWARD_GIRL:
				// Uses the held girl's level when one exists for DUID, otherwise the prize's own
				// lv, which defaults to 1.
				int lv = reward.Girl != null ? reward.Girl.Level : reward.lv;

				CommonCellUtils.EventGirlCell_Setup(reward.ID, ae, atlas, lv);
				ae["GirlsIcon"] = atlas_icon[0];
				break;

			case REWORD.REWARD_GGEAR:
				CommonCellUtils.GGHPCell_Setup(reward.ID, ae, atlas);

				ae["GGPos"] = atlas_icon[0];

				break;

			case REWORD.REWARD_ITEM:
				DataItem item = OriginData.Items[reward.ID];
				ItemCellSetup(ae, atlas, atlas_icon, item.Name, 0);
				break;

			case REWORD.REWARD_MATERIAL:
				DataMaterial material = OriginData.Materials[reward.ID];
				ItemCellSetup(ae, atlas, atlas_icon, material.Name, (int)(material.Rank));
				break;

			case REWORD.REWARD_FOOD:
				DataCookingFood food = OriginData.Foods[reward.ID];
				ItemCellSetup(ae, atlas, atlas_icon, food.Name, (int)food.Rank);
				break;

			case REWORD.REWARD_STAR:
				ItemCellSetup(ae, atlas, atlas_icon, OriginData.SysTexts["STAR_BADGE"], 0);
				break;

			case REWORD.REWARD_WEAPON:
				CommonCellUtils.HoldArmsCell_Setup(reward.ID, ae, atlas);
				ae["ArmsPos"] = atlas_icon[0];
				break;
			
			case REWORD.REWARD_CREDIT:
				ItemCellSetup(ae, atlas, atlas_icon, OriginData.SysTexts["CREDIT"], 0);
				break;

			case REWORD.REWARD_SPECIAL:
				ItemCellSetup(ae, atlas, atlas_icon, OriginData.Rewards[reward.ID].Name, 0);
				break;

			case REWORD.REWARD_RESOURCE:
				// For ID "2" the system text key is RESOURCE_TYPE_2.
				ItemCellSetup(ae, atlas, atlas_icon, OriginData.SysTexts["RESOURCE_TYPE_" + reward.ID], 0);
				break;
		}
	}

	/// <summary>
	/// Shows the first _rank of the eight star layers with the ListRarityStar2 sprite and hides the
	/// rest. For example, rank 3 shows Rank1 to Rank3; rank 0 hides all; any rank above 8 shows all
	/// eight.
	/// </summary>
	private static void ItemCellSetup(Garrimex.AePlayer _ae, Garrimex.Atlas _atlas, Garrimex.Atlas _icon, string _name, int _rank)
	{
		_ae["Name"].String = _name;
		_ae["NewMark"].Visible = false;
		_ae["ItemIcon"] = _icon[0];
		for (int i = 1; i <= 8; i++)
		{
			_ae["Rank" + i].Visible = true;
			if (_rank < i)
			{
				_ae["Rank" + i].Visible = false;
			}
			else
			{
				_ae["Rank" + i] = _atlas["ListRarityStar2"];
			}
		}
	}

	private void CloseSC()
	{
		mScrollView.m_Scrollbar.gameObject.SetActive(false);
		mScrollView.Stop();
		mCanvas.enabled = false;
		// Zeroing velocity stops leftover scroll inertia from carrying on when the list is shown
		// again.
		mScrollView.m_ScrollRect.velocity = Vector2.zero;
	}

	/// <summary>
	/// When a rebuild is needed, it only switches to WAIT_LOADER and hides the canvas, leaving the
	/// build to Main. Otherwise it checks that every cell 0..Count-1 is fully set. A gap sets
	/// mIsNew and recurses, which then takes the rebuild branch.
	/// </summary>
	private void StartMakeSC()
	{
		if (mIsNew)	 // リストが変更された
		{
			mState = STATE.WAIT_LOADER;
			mScrollView.Stop();
			mCanvas.enabled = false;
		}
		else
		{
			for (var i = 0; i < mCellList.Count; i++)
			{
				if (!mCellList.ContainsKey(i) ||
					mCellList[i] == null ||
					mCellList[i].Ae == null ||
					mCellList[i].Atlas == null ||
					mCellList[i].Prize == null)
				{
					mIsNew = true;
					StartMakeSC();
					return;
				}
			}
			mCanvas.enabled = true;
			mScrollView.m_ScrollRect.enabled = true;
			mScrollView.m_Scrollbar.gameObject.SetActive(true);
			mScrollView.Play();
		}
	}

	/// <summary>
	/// Height of each prize's scroll line, passed to AddContent.
	/// </summary>
	private const int SCROLL_LINE_INTERVAL = 144;
	private const int CELL_NUM_PER_LINE = 2;

	private enum STATE { LIST, WAIT_LOADER, Length }
	private enum AE { TOP, RESULT, Length }
	private enum LOAD
	{
		ATLAS_BASE,
		ATLAS_LIST,
		AE_TOP,
		AE_RESULT,
		Length
	}

	public enum MODE { TOP, RESULT, Length }

	/// <summary>
	/// One prize entry. In the TOP frame, Count and Max show as remaining over total. The lookup
	/// properties below query UserData on each access, by DUID or by ID.
	/// </summary>
	public class EventPrize
	{
		public REWORD Type;
		public string ID;
		public int DUID;
		public int Count;
		public int Max;
		public int lv;
		public bool IsNew;
		public bool IsEffect;
		public bool IsRankUp;

		public EventPrize(REWORD _type = REWORD.NONE, string _id = null, int _duid = -1, bool is_new = false, bool is_effect = false, int _count = 0, int _max = 0, int _lv = 1)
		{
			Type = _type;
			ID = _id;
			DUID = _duid;
			Count = _count;
			Max = _max;
			lv = _lv;
			IsNew = is_new;
			IsEffect = is_effect;
			IsRankUp = false;
		}

		public string IconPath { get { return RewardItem.GetIconPath_CommonListEvent(Type, ID); } }
		public HoldRobot Robot { get { return UserData.Robots[DUID]; } }
		public HoldMaterial Material { get { return UserData.Materials[DUID]; } }
		public HoldArms Arms { get { return UserData.Arms[DUID]; } }
		public HoldItem Item { get { return UserData.Items[ID]; } }
		public HoldFood Food { get { return UserData.Foods[ID]; } }
		public HoldGirl Girl { get { return UserData.Girls[DUID]; } }
	}

	/// <summary>
	/// One list row. In TOP mode Ae is the frame player and Atlas is mAtlas; in RESULT mode Ae is
	/// the cell player and Atlas is mAtlasList.
	/// </summary>
	public class EventCell
	{
		public int Index;
		public Garrimex.AePlayer Ae;
		public Garrimex.Atlas Atlas;
		public EventPrize Prize;

		public EventCell(int _index = -1, Garrimex.AePlayer _cell = null, Garrimex.Atlas _atlas = null, EventPrize _prize = null)
		{
			Index = _index;
			Ae = _cell;
			Atlas = _atlas;
			Prize = _prize;
		}
	}
}
