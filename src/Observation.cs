/*
 * Runs the observatory room: four docks whose states come from the server, the animation players
 * that draw them, and a universe sub-screen for starting an observation. ResourceLoad fetches dock
 * state first, then starts the asset loads. DispStart wires each dock's Lock/Free/Use/End
 * callbacks back into this room and sets the per-dock button layers. UpdateMain drives a small
 * state machine every frame, and Disp draws everything and calls DispUpdate to keep layer
 * visibility in step with dock state changes. Server requests mostly go through BaseAPI.AddQueue,
 * and their callbacks update dock fields, return to a waiting state or hand off to the star-girl
 * room.
 */
using System;
using UnityEngine;
using Dalrenex;
using static Shop;

public class Observation : BaseRoom
{
	//############################################################
	// 定義
	//============================================================
	private enum AEDATA
	{
		BASE = 0,
		DOCK1,
		DOCK2,
		DOCK3,
		DOCK4,
		EFFECT,

		MAX,
	}

	/// <summary>
	/// NONE ignores input while a dialog or request is pending. MES_BOX returns to IDLE once
	/// BaseAPI is no longer busy. UNIVERSE hands the frame to the universe screen, and UNLOCK waits
	/// for the open effect to finish.
	/// </summary>
	public enum STATE
	{
		NONE = 0,
		IDLE,
		MES_BOX,
		UNIVERSE,
		UNLOCK,
		SHOP,
	}


	//############################################################
	// 変数
	//============================================================
	public static Observation sObservation { get; private set; }

	public STATE		mState;
	/// <summary>
	/// Recomputed on every DispUpdate as whether dock 0 is in USE.
	/// </summary>
	public bool			TutorialObsFlag { get; private set; }
	/// <summary>
	/// True between DispOff and DispOn, while the dock animations are stopped and the universe
	/// screen is shown.
	/// </summary>
	public bool			UniverseDisp { get; private set; }

	private Garrimex.Atlas					mAtlas;
	private CommonObservatory[]			mObservatory;
	private CommonObservatory			mTargetObservatory;
	private ObservationUniverse			mUniverse;
	/// <summary>
	/// Gates Disp. It is true only from the end of DispStart until DispEnd, because Disp
	/// dereferences players and docks set up there.
	/// </summary>
	private bool						bInit;
	/// <summary>
	/// Per dock, true while the Open animation plays after an unlock. DispUpdate holds off syncing
	/// that dock until the animation's end frame.
	/// </summary>
	private bool[]						mDockOpenFlag;
	/// <summary>
	/// Last dock state that DispUpdate applied to the BASE layers, compared every frame to detect a
	/// change.
	/// </summary>
	private DOCK_STATE[]				mDockState;


	//############################################################
	// 関数
	//============================================================
	protected override void Init()
	{
		bInit = false;
	}

	protected override void Quit()
	{
	}

	/// <summary>
	/// The state machine runs only while active, but Disp is called every frame and returns early
	/// until bInit is set.
	/// </summary>
	protected override void UpdateMain()
	{
		if (IsActive)
		{
			switch (mState)
			{
				case STATE.IDLE:
					{
						// Every dock's Main runs each idle frame, but the hurry-up tap is read
						// only for docks in USE. Layer names are 1-based, so dock 0 reads
						// "HurryupBtn_Dock1".
						for (int i = 0; i < 4; i++)
						{
							mObservatory[i].Main();
							if (mObservatory[i].m_State == DOCK_STATE.USE)
							{
								if (mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Tap)
								{
									TouchEffect.Se = "Se/sysse0002";
									// UseCB is Use, or Use_tutorial for dock 0 during the
									// tutorial, as assigned in DispStart.
									mObservatory[i].UseCB(mObservatory[i]);
								}
							}
						}
					}
					break;

				case STATE.MES_BOX:
					if (!BaseAPI.IsBusy)
					{
						mState = STATE.IDLE;
					}
					break;

				case STATE.UNIVERSE:
					mUniverse.Main();
					break;

				case STATE.UNLOCK:
					if (!BaseAPI.IsBusy)
					{
						// Leaves UNLOCK only when the API is idle and the non-looping open effect
						// has reached its end frame.
						if (mAe[(int)AEDATA.EFFECT].EndFrame)
						{
							mAe[(int)AEDATA.EFFECT].Stop();
							mState = STATE.IDLE;
						}
					}
					break;

				case STATE.SHOP:
					// Requests the scene switch and deactivates the room in the same frame.
					ChangeScene = "Shop";
					IsActive = false;
					break;
			}
		}

		Disp();
	}

	public override void ResourceLoad()
	{
		if (sObservation == null)
		{
			sObservation = this;
		}

		// Asset loading waits for the server dock state. Both the success and failure paths call
		// onEnd, so loading always starts. The EFFECT slot stays null here.
		LoadObservatoryState(delegate()
		{
			mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
			Loader.Atlas.CreateAsync("Atlas/Observation");
			// The four dock players load from the same asset as separate instances, so each dock
			// can play its own clip.
			Loader.AePlayer.CreateAsync("Ae/ObservationDockBase", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
			{
				mAe[(int)AEDATA.BASE] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/ObservationDock", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
			{
				mAe[(int)AEDATA.DOCK1] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/ObservationDock", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
			{
				mAe[(int)AEDATA.DOCK2] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/ObservationDock", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
			{
				mAe[(int)AEDATA.DOCK3] = ap;
			});
			Loader.AePlayer.CreateAsync("Ae/ObservationDock", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
			{
				mAe[(int)AEDATA.DOCK4] = ap;
			});

			mUniverse = new ObservationUniverse();
			mUniverse.Load();
		});
	}

	public override void ResourceDelete()
	{
		mTargetObservatory = null;

		// Null player slots are tolerated. Dock entries are deleted unconditionally, because
		// LoadObservatoryState creates all four.
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
				}
				mAe[i] = null;
			}
			mAe = null;
		}
		if (mObservatory != null)
		{
			for (int i = 0; i < mObservatory.Length; i++)
			{
				mObservatory[i].Delete();
				mObservatory[i] = null;
			}
			mObservatory = null;
		}
		if (mUniverse != null)
		{
			mUniverse.Delete();
			mUniverse = null;
		}
		sObservation = null;

		MessageBox.Delete();
	}

	public override void DispStart()
	{
		// Indexes mAe and mObservatory without null checks, so the loads started in ResourceLoad
		// must have finished first.
		mDockOpenFlag = new bool[4];
		mState = STATE.IDLE;
		TutorialObsFlag = false;
		mTargetObservatory = null;

		// メインメニュー
		MainMenu.TEvParam("ReturnButton", false, true, true);
		MainMenu.TEvParam("GachaButton", true, true, true);

		mAtlas = Loader.Atlas.Create("Atlas/Observation");
		
		// 天文台の状態を個別に設定する
		mDockState = new DOCK_STATE[4];
		for (int i = 0; i < 4; i++)
		{
			// Seeds mDockState with the current states, so DispUpdate reacts only to changes after
			// this point.
			mDockState[i] = mObservatory[i].m_State;
			switch(mObservatory[i].m_State)
			{
			case DOCK_STATE.FREE:
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
				// Each state replaces the BASE layer "DockMain_DockN" with an AeLayerAe wrapping
				// that dock's player. Hurry-up layers are visible only in USE, and LOCK also hides
				// Main1 and Main2.
				mAe[(int)AEDATA.BASE]["DockMain_Dock" + (i + 1)] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.DOCK1 + i]);
				break;
			case DOCK_STATE.LOCK:
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["Main1_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["Main2_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["DockMain_Dock" + (i + 1)] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.DOCK1 + i]);
				break;
			case DOCK_STATE.USE:
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = true;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = true;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = true;
				mAe[(int)AEDATA.BASE]["DockMain_Dock" + (i + 1)] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.DOCK1 + i]);
				break;
			case DOCK_STATE.END:
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["DockMain_Dock" + (i + 1)] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.DOCK1 + i]);
				break;
			}
		}

		// 天文台状態
		for (int i = 0; i < mObservatory.Length; i++)
		{
			// Each dock gets its index, its own player and the shared atlas, and its callbacks
			// route back into this room.
			mObservatory[i].Init(i, mAe[(int)AEDATA.DOCK1 + i], mAtlas);
			mObservatory[i].LockCB = Lock;
			mObservatory[i].FreeCB = Free;
			mObservatory[i].UseCB = Use;
			mObservatory[i].EndCB = End;
		}
		if (UserData.Root.IsTutorial)
		{
			// In the tutorial, dock 0's hurry-up skips the confirmation dialog.
			mObservatory[0].UseCB = Use_tutorial;
		}

		mUniverse.Init();
		// Confirming in the universe sends the chosen resources. Returning restores the dock view
		// the same way ReturnEnd does.
		mUniverse.OnObservation = delegate()
		{
			ObservationStart();
		};
		mUniverse.OnReturn = delegate()
		{
			mUniverse.DispOff();
			DispOn();
			mState = STATE.IDLE;
		};

		DispOn();
		SetActive(true);
		// Set last, so Disp starts drawing only after every player and callback is wired.
		bInit = true;
	}

	public override void DispEnd()
	{
		// メインメニュー
		MainMenu.TEvParam("ReturnButton", false, false, false);
		MainMenu.TEvParam("GachaButton", true, false, true);

		DispOff();
		SetActive(false);
		bInit = false;
	}

	public override void UpdateStart()
	{
		IsActive = true;
		// Cleared to -1 here and in UpdateEnd. ReturnEnd sets 0 and ObservationComplete sets the
		// star-girl room.
		ChangeRoom = -1;
	}

	public override void UpdateEnd()
	{
		IsActive = false;
		ChangeRoom = -1;
	}

	public override void ReturnEnd()
	{
		// The back action leaves the room only when the universe screen is closed. Otherwise it
		// closes the universe and goes back to IDLE.
		if (!mUniverse.Flag)
		{
			IsActive = false;
			ChangeRoom = 0;
		}
		else
		{
			mUniverse.DispOff();
			DispOn();
			mState = STATE.IDLE;
		}
	}

	public void DispOff()
	{
		UniverseDisp = true;

		// Stops the base and all four dock players. The EFFECT player is left alone.
		mAe[(int)AEDATA.BASE].Stop();
		mAe[(int)AEDATA.DOCK1].Stop();
		mAe[(int)AEDATA.DOCK2].Stop();
		mAe[(int)AEDATA.DOCK3].Stop();
		mAe[(int)AEDATA.DOCK4].Stop();
	}

	public void DispOn()
	{
		UniverseDisp = false;

		// Picks each dock's clip from its current state: FREE plays "Empty", LOCK plays "Lock",
		// USE plays "Observation" and END plays "End".
		mAe[(int)AEDATA.BASE].Play();
		for (int i = 0; i < 4; i++)
		{
			switch(mObservatory[i].m_State)
			{
				case DOCK_STATE.FREE:
					mAe[(int)AEDATA.DOCK1 + i].Play("Empty");
					break;

				case DOCK_STATE.LOCK:
					mAe[(int)AEDATA.DOCK1 + i].Play("Lock");
					break;

				case DOCK_STATE.USE:
					mAe[(int)AEDATA.DOCK1 + i].Play("Observation");
					break;

				case DOCK_STATE.END:
					mAe[(int)AEDATA.DOCK1 + i].Play("End");
					break;
			}
		}
	}

	public void DispUpdate()
	{
		// While an Open animation plays, only its end is watched. DispOn then replays every dock
		// clip, and because mDockState was not updated, the next frame applies the new state's
		// layers. Example: dock 2 goes from LOCK to FREE, the flag clears at the end frame,
		// "Empty" plays, and next frame Main1 and Main2 are shown.
		for (int i = 0; i < 4; i++)
		{
			if (mDockOpenFlag[i])
			{
				if (mAe[(int)AEDATA.DOCK1 + i].EndFrame)
				{
					mDockOpenFlag[i] = false;
					DispOn();
				}
			}
			else if (mDockState[i] != mObservatory[i].m_State)
			{
				mDockState[i] = mObservatory[i].m_State;
				switch(mObservatory[i].m_State)
				{
					case DOCK_STATE.FREE:
						mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["Main1_Dock" + (i + 1)].Visible = true;
						mAe[(int)AEDATA.BASE]["Main2_Dock" + (i + 1)].Visible = true;
						break;

					case DOCK_STATE.LOCK:
						mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["Main1_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["Main2_Dock" + (i + 1)].Visible = false;
						break;

					case DOCK_STATE.USE:
						mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = true;
						mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = true;
						mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = true;
						break;

					case DOCK_STATE.END:
						// DispOn is not called for this change, so the dock's End clip is started
						// here and its ObservationFont layer is hidden.
						mAe[(int)AEDATA.DOCK1 + i]["ObservationFont"].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (i + 1)].Visible = false;
						mAe[(int)AEDATA.DOCK1 + i].Play("End");
						break;
				}
			}
		}
		
		TutorialObsFlag = mObservatory[0].m_State == DOCK_STATE.USE ? true : false;
	}

	public void Disp()
	{
		if (!bInit)
		{
			return;
		}
		// Draw order is base, the four docks, the universe, then the unlock effect on top once it
		// has been loaded. DispUpdate runs between these draws.
		Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
		mAe[(int)AEDATA.BASE].Disp();
		mObservatory[0].Disp();
		mObservatory[1].Disp();
		mObservatory[2].Disp();
		mObservatory[3].Disp();
		mUniverse.Disp();
		DispUpdate();
		if (mAe[(int)AEDATA.EFFECT] != null)
		{
			mAe[(int)AEDATA.EFFECT].Disp();
		}
	}

	//============================================================
	// 天文台
	//============================================================
	private void LoadObservatoryState(Action onEnd)
	{
		// 取得した天文台数
		int haveDock = UserData.Root.ObservatoryMax;

		// 天文台情報の初期化
		mObservatory = new CommonObservatory[4];
		// Docks below ObservatoryMax start FREE, and the rest keep CommonObservatory's initial
		// state. For example, ObservatoryMax 2 makes docks 0 and 1 FREE.
		for (int i = 0; i < mObservatory.Length; i++)
		{
			mObservatory[i] = new CommonObservatory();
			if (i < haveDock)
			{
				mObservatory[i].m_State = DOCK_STATE.FREE;
			}
		}

		WebAPI.Pilot.get_observe_state(delegate()
		{
			for (int i = 0; i < BaseAPI.Length; i++)
			{
				int dockNo = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_NO);
				// A server row applies only to an owned dock that is still FREE. Rows with dockNo
				// at or above ObservatoryMax are skipped, and a later row for the same dock
				// applies only if the dock is still FREE.
				if (dockNo < haveDock && mObservatory[dockNo].m_State == DOCK_STATE.FREE)
				{
					mObservatory[dockNo].m_State = (DOCK_STATE)BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_STATE);
					mObservatory[dockNo].m_GirlDBID = BaseAPI.getInt(i, BaseAPI.DATA.ID);
					mObservatory[dockNo].m_NowTime = BaseAPI.getString(i, BaseAPI.DATA.SERVER_AT).ToDateTime();
					mObservatory[dockNo].m_EndTime = BaseAPI.getString(i, BaseAPI.DATA.OBSERVE_AT).ToDateTime();
					// The server clock and end time are stored together with the local realtime
					// reading taken when the response arrived.
					mObservatory[dockNo].m_StartTime = Time.realtimeSinceStartup;
				}
			}
			onEnd();

		},
		delegate()
		{
			// On failure the room still loads, using only the local FREE states.
			onEnd();
		});
	}

	/// <summary>
	/// ドックを開く
	/// </summary>
	/// <param name="target">ターゲットオブジェクト</param>
	public void Lock(CommonObservatory target)
	{
		// The dock opened is the one at index ObservatoryMax, just past the owned ones. With 2
		// owned, this is mObservatory[2] and mAe[DOCK3].
		int target_no = UserData.Root.ObservatoryMax;
		mTargetObservatory = mObservatory[target_no];

		mState = STATE.NONE;
		// The callbacks are: purchase unlocks through UserData, the shop option switches to
		// StarBadgeShop, and cancel waits in MES_BOX.
		MessageBox.PlayBadgeDialog(OriginData.SysTexts["OBSERVATION_OBSERVATORY_UNLOCK"], "DOPEN_OBSERVE",
		delegate(Product product)
		{
			UserData.Root.UnlockObservatory(product,
			delegate()
			{
				mState = STATE.NONE;
				// The effect player is created on the first unlock and reused afterwards. Both
				// branches run the same steps, and Loop is false so EndFrame can end the UNLOCK
				// state.
				if (mAe[(int)AEDATA.EFFECT] == null)
				{
					Loader.AePlayer.CreateAsync("Ae/ObservationDockOpen", "Atlas/Observation", delegate(Garrimex.AePlayer ap)
					{
						mAe[(int)AEDATA.EFFECT] = ap;
						mAe[(int)AEDATA.EFFECT].Loop = false;
						mAe[(int)AEDATA.EFFECT].Play();
						SePlayer.Play("Se/sysse0020");
						mDockOpenFlag[target_no] = true;
						mAe[(int)AEDATA.DOCK1 + target_no].Play("Open");
						mTargetObservatory.Free();
						mState = STATE.UNLOCK;
					});
				}
				else
				{
					mAe[(int)AEDATA.EFFECT].Loop = false;
					mAe[(int)AEDATA.EFFECT].Play();
					SePlayer.Play("Se/sysse0020");
					mDockOpenFlag[target_no] = true;
					mAe[(int)AEDATA.DOCK1 + target_no].Play("Open");
					mTargetObservatory.Free();
					mState = STATE.UNLOCK;
				}
			});
		},
		delegate()
		{
			ChangeScene = "StarBadgeShop";
			IsActive = false;
		},
		delegate()
		{
			mState = STATE.MES_BOX;
		});
	}

	/// <summary>
	/// 航行を始める
	/// </summary>
	/// <param name="target">ターゲットオブジェクト</param>
	public void Free(CommonObservatory target)
	{
		// 使用中または完了しているが受取していないドックの数
		int useCount = 0;
		// Counts docks whose observation is running or finished but not yet received.
		for (int i = 0; i < mObservatory.Length; i++)
		{
			if (mObservatory[i].m_State == DOCK_STATE.USE
			 || mObservatory[i].m_State == DOCK_STATE.END)
			{
				useCount++;
			}
		}
		// Each counted dock is treated as one more held girl. With HOLDER_CNT 48, two busy docks
		// and HOLDER_MAX 50, 50 < 50 is false, so the full warning shows.
		bool bHolder = (UserData.Girls.HOLDER_CNT + useCount) < UserData.Girls.HOLDER_MAX;

		// 所持レベル娘人数が限界値
		if (!bHolder)
		{
			mState = STATE.NONE;
			MessageBox.PlayDialogOK(OriginData.SysTexts["OBSERVATION_WARNING_FULL_HOLDER"],
			delegate()
			{
				mState = STATE.MES_BOX;
			});
			return;
		}

		//--------------------------------------------------
		mTargetObservatory = target;
		mState = STATE.UNIVERSE;
		mUniverse.DispOn();
		DispOff();

	}

	/// <summary>
	/// 即日受け取り
	/// </summary>
	public void Use(CommonObservatory target)
	{
		mTargetObservatory = target;
		mState = STATE.NONE;

		// The callbacks are, in order: pay with item, pay with stars, go to shop, and decline.
		MessageBox.PlayItemBadgeDialog(OriginData.SysTexts["OBSERVATION_RAPID_CONFIRM"],
			"OBSERVE",
			delegate()	// Yes(Item)
			{
				// The dock is ended locally and its hurry-up layers are hidden at once. End runs
				// again once the request succeeds, after the item totals are refreshed.
				mState = STATE.MES_BOX;
				mTargetObservatory.End();
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;

				BaseAPI.AddQueue(delegate()
				{
					// The boolean argument is true for the item payment and false for the star
					// payment.
					WebAPI.Pilot.observe_rapid(mTargetObservatory.m_GirlDBID.ToString(), "0", mTargetObservatory.m_Index.ToString(), true, delegate()
					{
						UserData.Items.SetServerData(BaseAPI.getData(BaseAPI.DATA.ITEM));
						mTargetObservatory.End();
						mState = STATE.MES_BOX;
					},
					null);
				});

				// Queued after the rapid request, so the notice check reads the updated dock
				// states.
				CheckDockState();
			},
			delegate()	// Yes(Star)
			{
				// Same as the item branch, except the star totals are refreshed on success.
				mState = STATE.MES_BOX;
				mTargetObservatory.End();
				mAe[(int)AEDATA.BASE]["HurryupBtnEF_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtnFont_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;
				mAe[(int)AEDATA.BASE]["HurryupBtn_Dock" + (mTargetObservatory.m_Index + 1)].Visible = false;

				BaseAPI.AddQueue(delegate()
				{
					WebAPI.Pilot.observe_rapid(mTargetObservatory.m_GirlDBID.ToString(), "0", mTargetObservatory.m_Index.ToString(), false, delegate()
					{
						UserData.Root.SetServerData_StarBatch(BaseAPI.getData(BaseAPI.DATA.STAR));
						mTargetObservatory.End();
						mState = STATE.MES_BOX;
					},
					null);
				});

				CheckDockState();
			},
			delegate()	// Push(Shop)
			{
				ChangeScene = "StarBadgeShop";
				IsActive = false;
			},
			delegate()	// No
			{
				mState = STATE.MES_BOX;
			});
	}
	
	/// <summary>
	/// 即日受け取り
	/// </summary>
	public void Use_tutorial(CommonObservatory target)
	{
		mTargetObservatory = target;
		mState = STATE.NONE;

		// The tutorial version skips the dialog, uses the Tutorial endpoint and refreshes no item
		// or star totals.
		BaseAPI.AddQueue(delegate()
		{
			WebAPI.Tutorial.observe_rapid(mTargetObservatory.m_GirlDBID.ToString(), "0", mTargetObservatory.m_Index.ToString(), true, delegate()
			{
				mTargetObservatory.End();
				mState = STATE.MES_BOX;
			},
			null);
		});

		CheckDockState();
	}

	public void End(CommonObservatory target)
	{
		mTargetObservatory = target;
		mState = STATE.NONE;

		// Asks the server whether the dock has finished. A failed check is treated as finished and
		// goes straight to ObservationComplete.
		BaseAPI.AddQueue(delegate()
		{
			WebAPI.Pilot.observe_check(mTargetObservatory.m_GirlDBID.ToString(), "0", mTargetObservatory.m_Index.ToString(),
			delegate()
			{
				// 2 is the same state value that CheckDockState counts. Any other value puts the
				// dock back into USE with a later end time.
				if (BaseAPI.getInt(BaseAPI.DATA.OBSERVE_STATE) == 2)
				{
					ObservationComplete();
				}
				else
				{
					// 終了時間に5秒足しておく
					mTargetObservatory.m_EndTime = mTargetObservatory.m_EndTime.AddSeconds(5);
					mTargetObservatory.Use();
					mState = STATE.MES_BOX;
				}
				CheckDockState();
			},
			delegate()
			{
				ObservationComplete();
				CheckDockState();
			});
		});
	}

	//============================================================
	// 航行セット
	//============================================================
	public void ObservationStart()
	{
		// リソース消費値
		int[] val = new int[]
		{
			mUniverse.GetResource(RESOURCE_TYPE.GRAVITON),
			mUniverse.GetResource(RESOURCE_TYPE.RAREMETAL),
			mUniverse.GetResource(RESOURCE_TYPE.NANOMACHINE),
			mUniverse.GetResource(RESOURCE_TYPE.PHOTON)
		};

		// Resources are sent in the order GRAVITON, RAREMETAL, NANOMACHINE, PHOTON, together with
		// the dock index and the chosen direction.
		WebAPI.Pilot.observe("0", mTargetObservatory.m_Index.ToString(), mUniverse.GetDirection().ToString(),
								val[0].ToString(), val[1].ToString(), val[2].ToString(), val[3].ToString(),
		delegate()
		{
			// The response carries the new resource totals and the dock's new state and times,
			// which replace the local values.
			UserData.Resource[RESOURCE_TYPE.GRAVITON].Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_GRAVITY));
			UserData.Resource[RESOURCE_TYPE.RAREMETAL].Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_RAREMETAL));
			UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_NANOMACHINE));
			UserData.Resource[RESOURCE_TYPE.PHOTON].Set(BaseAPI.getInt(BaseAPI.DATA.RESOURCE_PHOTON));

			mTargetObservatory.m_State = (DOCK_STATE)BaseAPI.getInt(BaseAPI.DATA.OBSERVE_STATE);
			mTargetObservatory.m_GirlDBID = BaseAPI.getInt(BaseAPI.DATA.ID);
			mTargetObservatory.m_NowTime = BaseAPI.getString(BaseAPI.DATA.SERVER_AT).ToDateTime();
			mTargetObservatory.m_EndTime = BaseAPI.getString(BaseAPI.DATA.OBSERVE_AT).ToDateTime();
			mTargetObservatory.m_StartTime = Time.realtimeSinceStartup;

			// DispUpdate sees the new dock state here and sets its button layers before the view
			// returns to the docks.
			DispUpdate();
			mTargetObservatory.Use();
			mUniverse.DispOff();
			DispOn();
			mState = STATE.IDLE;
		},
		null);
	}

	//============================================================
	// 航行完了セット
	//============================================================
	private void ObservationComplete()
	{
		// On success the girl is built from the server data. On failure a local HoldGirl is built
		// from the dock's stored ids. Either way the room switches to GET_STARGIRL.
		mState = STATE.NONE;
		BaseAPI.AddQueue(delegate()
		{
			WebAPI.Pilot.observe_complete(mTargetObservatory.m_GirlDBID.ToString(), "0", mTargetObservatory.m_Index.ToString(),
			// 成功時
			delegate()
			{
				HoldGirl get_girl = new HoldGirl();
				get_girl.SetServerData(BaseAPI.MethodData);
				// isNew is read from the girls book before the girl is stored with Set.
				bool isNew = (UserData.ULog.GirlsBook[get_girl.GID].Flag & UserLog.FGET) == 0;
				UserData.Girls.Set(get_girl);
				IsActive = false;
				ChangeRoom = (int)Gacha.ROOM.GET_STARGIRL;
				GetStarGirlRoom.NextRoom = 1;
				GetStarGirlRoom.GetGirl = get_girl;
				GetStarGirlRoom.IsNew = isNew;
			},
			//　失敗時
			delegate()
			{
				bool isNew = (UserData.ULog.GirlsBook[mTargetObservatory.m_GirlID].Flag & UserLog.FGET) == 0;
				HoldGirl get_girl = new HoldGirl(mTargetObservatory.m_GirlDBID, mTargetObservatory.m_GirlID, 1);
				UserData.Girls.Set(get_girl);
				IsActive = false;
				ChangeRoom = (int)Gacha.ROOM.GET_STARGIRL;
				GetStarGirlRoom.NextRoom = 1;
				GetStarGirlRoom.GetGirl = get_girl;
				GetStarGirlRoom.IsNew = isNew;
			});
		});
		// Runs right away, before the queued completion request returns.
		MainMenu.CheckNotice();
	}

	//============================================================
	// ドック状態進捗
	//============================================================
	public void CheckDockState()
	{
		// The flag is captured by the closure and set if any owned dock reports state 2. A row for
		// a dock at or above ObservatoryMax is ignored.
		bool check = false;
		BaseAPI.AddQueue(delegate()
		{
			WebAPI.Pilot.get_observe_state(
			delegate()
			{
				for (int i = 0; i < BaseAPI.Length; i++)
				{
					int dockNo = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_NO);
					int state = BaseAPI.getInt(i, BaseAPI.DATA.OBSERVE_STATE);
					if (dockNo < UserData.Root.ObservatoryMax && state == 2)
					{
						check = true;
					}
				}
				MainMenu.TEvPush("GachaButton", check);
			},
			null);
		});
	}
}
