/*
 * Shows the missions of one sortie area and lets the player open them, using one of two behaviours
 * chosen by area type. StarMap forwards Init, Disp, Game and OnDestroy to the IStarMap it builds
 * in Start: MainMission for ordinary areas and ProbeMission for PROVE_AREA areas. Start only
 * queues asynchronous loads whose callbacks fill the shared animation fields. Init dereferences
 * those fields, so it must run only after the loads have finished. Game runs whatever delegate
 * GameFunc holds, and each handler moves to the next state by replacing GameFunc. ProbeArea keeps
 * the team, countdown and state of one probe mission slot.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Dalrenex;
using FlagState = UserFlagData.STATE;

//全体統括マップ
public class StarMap : ISortie
{
	public StarMap()
	{
	}

	/// <summary>
	/// mIStarMap is created only here, and Init, Disp and Game use it without a null check, so
	/// Start must run before any of them. Every area type other than PROVE_AREA gets the ordinary
	/// mission behaviour.
	/// </summary>
	protected override void Start()
	{
		base.Start();

		if (mSortie.AreaData.AreaType != AREA_TYPE.PROVE_AREA)
		{
			mIStarMap = new MainMission(this);
		}
		else
		{
			mIStarMap = new ProbeMission(this);
		}

		mIStarMap.Start();
	}

	public override void Init()
	{
		mIStarMap.Init();

		MainMenu.TEvParam("ReturnButton", false, true, true);
		MainMenu.TEvParam("SortieButton", true, true, true);
	}

	public override void Disp()
	{
		mIStarMap.Disp();
	}

	public override void Game()
	{
		mIStarMap.Game();
	}

	protected override void OnDestroy()
	{
		// Setting the reference to null after teardown means a second OnDestroy call does nothing.
		if (mIStarMap != null)
		{
			mIStarMap.OnDestroy();
			mIStarMap = null;
		}
	}

	private IStarMap mIStarMap;
	#region StarMapの挙動クラス
	/// <summary>
	/// Shared base for both behaviours: it owns the loaded players, the mission ID list and
	/// GameFunc, the per-frame handler that Game invokes.
	/// </summary>
	abstract class IStarMap
	{
		protected readonly StarMap mStarMap;

		/// <summary>
		/// When this is null, Game does nothing; this is how input is paused during scene changes,
		/// dialogs and loader waits.
		/// </summary>
		protected System.Action GameFunc;

		protected Garrimex.Atlas mAtlas;
		protected Garrimex.AePlayer mAeBase;
		protected Garrimex.AePlayer mAeNameWnd;
		protected Garrimex.AePlayer[] mAeMission;

		protected MainMenu.TEv mtev;

		/// <summary>
		/// The index in this list is the slot index used for mAeMission, the "AreaN" layers and, in
		/// the probe behaviour, mProbeArea.
		/// </summary>
		protected List<string> mMissionList = new List<string>();
		protected Dictionary<string, bool> mMissionEnabled = new Dictionary<string, bool>();

		protected IStarMap(StarMap starMap)
		{
			mStarMap = starMap;
		}

		public virtual void Start()
		{
			var path = "Ae/AreaMap/" + mStarMap.mSortie.mAreaID;
			// Each callback only stores its result, so these fields stay null until the matching
			// load completes.
			Loader.Atlas.CreateAsync("Atlas/AreaMapCommon", (Garrimex.Atlas atlas) => { mAtlas = atlas; }, true, true);
			Loader.AePlayer.CreateAsync(path, null, (Garrimex.AePlayer ae) => { mAeBase = ae; });
			Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapNameWindow", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) => { mAeNameWnd = ae; });
		}

		public virtual void Init()
		{
			mAeBase.Play();

			mAeNameWnd["AreaName"].String = mStarMap.mSortie.AreaData.Name;
			// Only areas with an event-time entry show a remaining time after the name.
			// UpdateRemainTime runs first so the text that gets appended is current.
			if (mStarMap.mSortie.mEventTime.ContainsKey(mStarMap.mSortie.AreaData.ID))
			{
				mStarMap.mSortie.mEventTime[mStarMap.mSortie.AreaData.ID].UpdateRemainTime();
				mAeNameWnd["AreaName"].String += "　" + mStarMap.mSortie.mEventTime[mStarMap.mSortie.AreaData.ID].mRemainTimeText;
			}

			mAeNameWnd.Play();
		}

		/// <summary>
		/// Derived overrides call this first and then free their own players; each field is checked
		/// because it may never have been set.
		/// </summary>
		public virtual void OnDestroy()
		{
			MainMenu.TEvParam("ReturnButton", false, false, false);

			MessageBox.Delete(false);

			if (mAeBase != null)
			{
				mAeBase.Delete();
				mAeBase = null;
			}
			if (mAeNameWnd != null)
			{
				mAeNameWnd.Delete();
				mAeNameWnd = null;
			}
			if (mAeMission != null)
			{
				for (int i = 0; i < mAeMission.Length; i++)
				{
					if (mAeMission[i] != null)
					{
						mAeMission[i].Delete();
						mAeMission[i] = null;
					}
				}
				mAeMission = null;
			}
			if (mMissionList != null)
			{
				mMissionList.Clear();
				mMissionList = null;
			}
			if (mMissionEnabled != null)
			{
				mMissionEnabled.Clear();
				mMissionEnabled = null;
			}
		}

		public void Game()
		{
			if (GameFunc != null)
			{
				GameFunc();
			}
		}

		public abstract void Disp();

		/// <summary>
		/// The return and sortie buttons both go back to the universe map, flagged as coming from
		/// this map. GameFunc is cleared so no further input is read while the scene changes. Other
		/// layers are handled by the sortie.
		/// </summary>
		protected void MenuTap(MainMenu.TEv tev)
		{
			switch (tev.TouchLayer)
			{
				case "ReturnButton":
				case "SortieButton":
					BaseLoader.EnableGauge = false;
					mStarMap.mSortie.mUniverseMapField.FromStarMap = true;
					mStarMap.mSortie.SubSceneChange<UniverseMap>(Sortie.LOADER_MODE.MINI);
					GameFunc = null;
					break;

				default:
					mStarMap.mSortie.MenuTap(tev);
					break;
			}
		}
	}

	#region 通常の出撃マップ
	sealed class MainMission : IStarMap
	{
		public MainMission(StarMap starMap)
			: base(starMap)
		{
			// Panels for the two drop-list assets: slot 0 receives AreaMapDropListL and slot 1
			// receives AreaMapDropListR.
			mAeDropList = new Garrimex.AePlayer[2];

			// Drop-list cells look up their icon with this indexer, so every reward type that
			// appears in a drop log must be a key here.
			mDropIconTex = new Dictionary<REWORD, string>
			{
				{ REWORD.REWARD_GIRL, "DropIcon_SG" },
				{ REWORD.REWARD_GGEAR, "DropIcon_GG" },
				{ REWORD.REWARD_MATERIAL, "DropIcon_Material" },
				{ REWORD.REWARD_FOOD, "DropIcon_Food" },
				{ REWORD.REWARD_ITEM, "DropIcon_Item" },
			};
		}

		public override void Start()
		{
			base.Start();

			// A mission is playable when its control flag state is at least 1. The IDs are then
			// sorted as strings, so "M10" comes before "M2".
			foreach (DataMission mission in OriginData.Missions.GetByArea(mStarMap.mSortie.mAreaID))
			{
				mMissionList.Add(mission.ID);
				//開放フラグが１（開放済み）以上なら冒険可能
				mMissionEnabled.Add(mission.ID, (int)UserData.UFlag[OriginData.Missions[mission.ID].ControlFlag].State >= 1);
			}
			mMissionList.Sort(string.Compare);

			mAeMission = new Garrimex.AePlayer[mMissionList.Count];//クエスト囲み
			for (int i = 0; i < mAeMission.Length; i++)
			{
				// A copy of i is captured so each callback writes its own slot; capturing the loop
				// variable would leave every callback pointing at the final value.
				int loadIndex = i;

				Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapArea", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) =>
				{
					mAeMission[loadIndex] = ae;
				});
			}

			//報酬一覧
			Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapDropListL", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) =>
			{
				mAeDropList[0] = ae;
			});
			Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapDropListR", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) =>
			{
				mAeDropList[1] = ae;
			});
		}

		public override void Init()
		{
			base.Init();

			// While the warp-in animation is still active, input starts only when its out
			// animation ends.
			if (mStarMap.mSortie.mUIWarpIn.mAe.Active)
			{
				mStarMap.mSortie.mUIWarpIn.OnEndOut = () => {
					GameFunc = Game_Top;
				};
			}
			else
			{
				GameFunc = Game_Top;
			}

			for (int i = 0; i < mAeMission.Length; i++)
			{
				// Sorted slot i is placed in base layer "Area{i+1}", so the first ID in sort order
				// fills "Area1".
				mAeBase["Area" + (i + 1)] = new Garrimex.AeLayerAe(mAeMission[i]);
				var mission = OriginData.Missions[mMissionList[i]];
				var uFlagData = UserData.UFlag[mission.ControlFlag];

				mAeMission[i].Play();

				//以下フラグが未クリアなら「NEW」を表示
				var aeNew1 = mAeMission[i]["AreaMapNew1"];
				var aeNew2 = mAeMission[i]["AreaMapNew2"];
				// NEW shows only for a flag still marked new that has not reached CLEAR.
				var isNew = uFlagData.IsNew && uFlagData.State < FlagState.CLEAR;
				aeNew1.Visible = aeNew2.Visible = isNew;

				//以下フラグが未クリアならターゲットアイコンを表示
				var aeTarget1_1 = mAeMission[i]["AreaMapTarget1_1"];
				var aeTarget2_1 = mAeMission[i]["AreaMapTarget2_1"];
				var isClear = uFlagData.State >= FlagState.CLEAR;
				aeTarget1_1.Visible = !isClear;
				aeTarget2_1.Visible = !isClear;

				//以下フラグがクリア済みならクリアアイコンとターゲットアイコンを表示
				var aeClear1 = mAeMission[i]["AreaMapClear1"];
				var aeClear2 = mAeMission[i]["AreaMapClear2"];
				var aeClear3 = mAeMission[i]["AreaMapClear3"];
				var aeClear4 = mAeMission[i]["AreaMapClear4"];
				var aeTarget1_2 = mAeMission[i]["AreaMapTarget1_2"];
				var aeTarget2_2 = mAeMission[i]["AreaMapTarget2_2"];
				aeTarget1_2.Visible = aeTarget2_2.Visible = aeClear4.Visible = aeClear3.Visible = aeClear2.Visible = aeClear1.Visible = isClear;

				//以下フラグが未開放なら背景を灰色にする
				var aeBlack = mAeMission[i]["Black"];
				// The slot is greyed out below DISP. This is independent of mMissionEnabled, which
				// tests state >= 1.
				aeBlack.Visible = uFlagData.State < FlagState.DISP;

				mAeMission[i]["StageID"].String = mission.ID;
				mAeMission[i]["StageName"].String = mission.Area;
				mAeMission[i]["StageNameSub"].String = mission.Mission;
				// The shown level adds the sortie's per-mission level to ProperLv; for example, 10
				// plus 3 is formatted as 13.
				mAeMission[i]["AreaLv"].String = string.Format(OriginData.SysTexts["UNIVERSEMAP_MISSION_LEVEL"], mission.ProperLv + mStarMap.mSortie.mGirlLevel[mission.ID]);

				//Sランクアイコン表示
				mAeMission[i]["SRank"].Visible = mStarMap.mSortie.mSRankCheck[mission.ID];
			}

			mAeDropList[0]["ItemNameEmpty"].String = mAeDropList[1]["ItemNameEmpty"].String = OriginData.SysTexts["STARMAP_DROPLIST_NODATA"];

			// Both panels draw into the same scroll view rectangle, so only one list can hold
			// content at a time.
			mAeDropList[0]["DropListArea"] = new ScrollView.AeLayer(scrollView.DispScrollRect);
			mAeDropList[1]["DropListArea"] = new ScrollView.AeLayer(scrollView.DispScrollRect);

			mAeDropList[0].Play("loop");
			scrollView.m_Scrollbar.gameObject.SetActive(false);
			mAeDropList[0].Stop();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			// The scroll view belongs to the universe map field and is not deleted here. It is
			// reactivated and emptied for its owner.
			if (scrollView != null)
			{
				scrollView.gameObject.SetActive(true);
				scrollView.Clear();
			}
			if (mAeDropList != null)
			{
				for (int i = 0; i < mAeDropList.Length; i++)
				{
					if (mAeDropList[i] != null)
					{
						mAeDropList[i].Delete();
						mAeDropList[i] = null;
					}
				}
				mAeDropList = null;
			}
		}

		public override void Disp()
		{
			mAeNameWnd.Disp();
			mAeBase.Disp();
			mAeDropList[0].Disp();
			mAeDropList[1].Disp();
		}

		private void Game_Top()
		{
			// A menu tap wins over mission taps. The menu action runs only after LoaderStop has
			// waited for the loader to go idle.
			mtev = MainMenu.Tap(true);
			if (mtev != null)
			{
				LoaderStop(()=> { MenuTap(mtev); });
				return;
			}

			for (int i = 0; i < mAeMission.Length; i++)
			{
				// The first tapped button in slot order is handled and ends the frame, even when
				// its mission is disabled.
				if (mAeMission[i]["AreaMapDropLogButton"].Tap)
				{
					if (mMissionEnabled[mMissionList[i]])
					{
						Utility.PlayTapSe("Se/sysse0007");

						//報酬ログ一覧
						mDropListNo = mAeMission[i].X < 0 ? 1 : 0;
						if (UserData.DropList.ContainsKey(mMissionList[i]))
						{
							mAeDropList[mDropListNo]["ItemNameEmpty"].Visible = false;
							scrollView.gameObject.SetActive(true);
							// The list is copied so sorting does not reorder the user's stored
							// drop log. Items are sorted in ascending order of their RewordSortDic
							// rank.
							List<DropItem> dropItems = new List<DropItem>(UserData.DropList[mMissionList[i]]);
							dropItems.Sort((DropItem a, DropItem b) => {
								return GameCalc.RewordSortDic[a.Reword] - GameCalc.RewordSortDic[b.Reword];
							});

							for (int count = 0; count < dropItems.Count; count++)
							{
								// A new reward is created in each iteration, so each load callback
								// keeps its own item; cells are appended to the scroll view, 48
								// units high each, as their loads complete.
								var reward = new RewardItem(dropItems[count].Reword, dropItems[count].Drop, 0);

								Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapDropList_Cell", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) =>
								{
									ae.Play();

									scrollView.AddContent(48.0f, ae);
									ae["DropIcon"].Texture = mAtlas[mDropIconTex[reward.Type]];
									ae["ItemName05"].String = reward.Name;
								});
							}
						}
						else
						{
							mAeDropList[mDropListNo]["ItemNameEmpty"].Visible = true;
						}

						mAeDropList[mDropListNo].Play("in");

						// The panel waits for the "in" animation to finish, then loops and hands
						// input to Game_DropList.
						GameFunc = () =>
						{
							if (mAeDropList[mDropListNo].EndFrame)
							{
								mAeDropList[mDropListNo].Play("loop");
								GameFunc = Game_DropList;
							}
						};

						//選択したクエスト以外を暗くする
						for (int j = 0; j < mAeMission.Length; j++)
						{
							// Every enabled mission except the tapped one is dimmed. Disabled
							// missions keep the state Init gave them.
							if (mMissionEnabled[mMissionList[j]]) mAeMission[j]["Black"].Visible = !(j == i);
						}
					}
					return;
				}

				if (mAeMission[i]["AreaMapMiniWindow"].Tap)
				{
					if (mMissionEnabled[mMissionList[i]])
					{
						Utility.PlayTapSe("Se/sysse0007");

						mStarMap.mSortie.mMissionID = mMissionList[i];
						mStarMap.mSortie.SubSceneChange<FriendFleetSelect>(Sortie.LOADER_MODE.MINI);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Order of checks: a menu tap first, then a list scroll, and only then a tap on the map to
		/// close the panel.
		/// </summary>
		private void Game_DropList()
		{
			mtev = MainMenu.Tap(true);
			if (mtev != null)
			{
				LoaderStop(() => { MenuTap(mtev); });
				return;
			}

			//報酬一覧がスクロールしているならスキップ
			if (mAeDropList[mDropListNo]["AreaMapDropList"].Edge)
			{
				// While the list reports Edge, input is held until the touch ends, so a scroll
				// drag is never read as a closing tap.
				GameFunc = () => { if (Garrimex.Touch.End()) GameFunc = Game_DropList; };
				return;
			}

			if (mAeBase["AreaMap"].Tap)
			{
				Utility.PlayTapSe("Se/sysse0007");

				// The close sequence plays "out", waits for its last frame and stops the panel.
				// After the loader idles, it clears the cells and undims the enabled missions.
				mAeDropList[mDropListNo].Play("out");
				GameFunc = () =>
				{
					if (mAeDropList[mDropListNo].EndFrame)
					{
						mAeDropList[mDropListNo].Stop();
						LoaderStop(() =>
						{
							GameFunc = Game_Top;

							//クエストの暗転を解除
							scrollView.Clear();
							for (int i = 0; i < mAeMission.Length; i++)
							{
								if (mMissionEnabled[mMissionList[i]]) mAeMission[i]["Black"].Visible = false;
							}
						});
					}
				};
			}
		}

		/// <summary>
		/// The handler disables the loader and polls each frame until it is no longer busy, then
		/// clears the AePlayer loader and runs onStop once. GameFunc is set to null before onStop,
		/// so onStop can install the next handler.
		/// </summary>
		void LoaderStop(Action onStop)
		{
			BaseLoader.Enable = false;
			GameFunc = () =>
			{
				if (!BaseLoader.IsBusy)
				{
					GameFunc = null;
					Loader.AePlayer.Clear();
					if (null != onStop)
					{
						onStop();
						onStop = null;
					}
				}
			};
		}

		private ScrollView scrollView { get { return mStarMap.mSortie.mUniverseMapField.mScrollView; } }
		private int mDropListNo;
		private Garrimex.AePlayer[] mAeDropList;

		private Dictionary<REWORD, string> mDropIconTex;
	}
	#endregion
	#region 惑星計画の出撃マップ
	/// <summary>
	/// 惑星計画用出撃場所
	/// </summary>
	sealed class ProbeMission : IStarMap
	{
		/// <summary>
		/// Filled in the same order as mMissionList, without sorting, so index i always refers to
		/// the same mission in both lists.
		/// </summary>
		private List<ProbeArea> mProbeArea = new List<ProbeArea>();

		public ProbeMission(StarMap starMap)
			: base(starMap)
		{
		}

		public override void Start()
		{
			base.Start();

			foreach (DataProveMission mission in OriginData.Proves.GetByArea(mStarMap.mSortie.mAreaID))
			{
				mMissionList.Add(mission.ID);
				//開放フラグが１（開放済み）以上なら冒険可能
				mMissionEnabled.Add(mission.ID, (int)UserData.UFlag[OriginData.Proves[mission.ID].ControlFlag].State >= 1);
				mProbeArea.Add(new ProbeArea(mission.ID));
			}

			mAeMission = new Garrimex.AePlayer[mMissionList.Count];//クエスト囲み
			// Each probing team is attached to the slot whose mission ID matches its probe data;
			// teams with no matching slot are skipped. The girl hex atlas load started here is the
			// one ProbeArea.Init later requests.
			for (int i = 0; i < UserData.Root.TeamListMax; i++)
			{
				if (UserData.Teams[i].IsProbe)
				{
					var pa = mProbeArea.Find(a => a.mMissionID == UserData.Teams[i].mProbeData.MissionID);
					if (pa != null)
					{
						pa.mTeamData = UserData.Teams[i];
						var gid = pa.mTeamData.Unit[0].Girl.GID;
						Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(gid), null, true, true);
					}
				}
			}
			for (int i = 0; i < mAeMission.Length; i++)
			{
				int loadIndex = i;

				Loader.AePlayer.CreateAsync("Ae/AreaMap/AreaMapArea_Probe", "Atlas/AreaMapCommon", (Garrimex.AePlayer ae) =>
				{
					mAeMission[loadIndex] = ae;
				});
			}
		}

		public override void Init()
		{
			base.Init();

			if (mStarMap.mSortie.mUIWarpIn.mAe.Active)
			{
				mStarMap.mSortie.mUIWarpIn.OnEndOut = () => {
					GameFunc = Game_Top;
				};
			}
			else
			{
				GameFunc = Game_Top;
			}

			for (int i = 0; i < mAeMission.Length; i++)
			{
				mAeBase["Area" + (i + 1)] = new Garrimex.AeLayerAe(mAeMission[i]);

				mAeMission[i].Play();
				// Init runs after Play and fills the slot from the team state found in Start.
				mProbeArea[i].Init(mAeMission[i], mAtlas);
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();

			if (mProbeArea != null)
			{
				mProbeArea.Clear();
				mProbeArea = null;
			}
		}

		public override void Disp()
		{
			// Countdowns and state changes are updated before the frame is drawn.
			for (int i = 0; i < mProbeArea.Count; i++)
			{
				mProbeArea[i].Update();
			}

			mAeNameWnd.Disp();
			mAeBase.Disp();
		}

		private void Game_Top()
		{
			mtev = MainMenu.Tap(true);
			if (mtev != null)
			{
				MenuTap(mtev);
				return;
			}

			for (int i = 0; i < mAeMission.Length; i++)
			{
				// Only visible buttons count, so slots whose return button Init or Update has
				// hidden ignore taps.
				if (mAeMission[i]["ProbeReturnButton"].Visible && mAeMission[i]["ProbeReturnButton"].Tap)
				{
					//惑星計画の帰還
					if (mMissionEnabled[mMissionList[i]])
					{
						Utility.PlayTapSe("Se/sysse0007");

						// Input stops while the confirmation is open. "Yes" returns to Game_Top
						// after the cancel is queued; "No" returns one frame later.
						GameFunc = null;
						//確認アラート
						var pa = mProbeArea[i];
						MessageBox.PlayYesNo(
							OriginData.SysTexts["PROBE_CANCEL"],
							//はい
							() =>
							{
								pa.Return(()=>
								{
									GameFunc = Game_Top;
								});
							},
							//いいえ
							() =>
							{
								GameFunc = () => { GameFunc = Game_Top; };
							});
					}
					return;
				}

				if (mAeMission[i]["AreaMapMiniWindow"].Visible && mAeMission[i]["AreaMapMiniWindow"].Tap)
				{
					//惑星創造への出撃部隊選択へ
					if (mMissionEnabled[mMissionList[i]] == false) return;
					// A slot that already has a team cannot start another probe.
					if (mProbeArea[i].mTeamData != null) return;
					Utility.PlayTapSe("Se/sysse0007");

					mStarMap.mSortie.mMissionID = mMissionList[i];
					mStarMap.mSortie.SubSceneChange<FleetSelect_Probe>(Sortie.LOADER_MODE.FULL);
					return;
				}
			}
		}
	}

	public class ProbeArea
	{
		//編成データ
		public TeamData mTeamData;

		private SITUATION mSituation = SITUATION.NONE;
		private Garrimex.AePlayer mAe;
		private Garrimex.Atlas mAtlas;
		private Utility.TimeStringSec mTimeString = new Utility.TimeStringSec("HH:mm:ss");
		// 画像(atlas)で別違いにしてるので対象ファイルを変化させてる
		private Dictionary<SITUATION, string> mSituationTex = new Dictionary<SITUATION, string>()
		{
			{ SITUATION.PROVE, "ProbeSituation1" },
			{ SITUATION.END, "ProbeSituation4" },
			{ SITUATION.RETURN, "ProbeSituation2" },
			{ SITUATION.ARRIVED, "ProbeSituation3" },
		};
		public string mMissionID;
		//状況
		public enum SITUATION
		{
			NONE = 0,
			PROVE = 1,
			END = 2,
			RETURN = 3,
			ARRIVED = 4,
		}
		public ProbeArea(string missionId)
		{
			this.mMissionID = missionId;
		}

		//開放確認フラグ
		private bool IsOpen
		{
			// The slot counts as open from DISP upward; closed slots without a team are greyed
			// out.
			get { return UserData.UFlag[OriginData.Proves[mMissionID].ControlFlag].State >= FlagState.DISP; }
		}

		//計画遂行からの経過時間
		private float ElapsedTime
		{
			// Seconds measured on Unity's realtimeSinceStartup clock, so StartTime must be
			// recorded on that same clock.
			get { return Time.realtimeSinceStartup - mTeamData.mProbeData.StartTime; }
		}

		//帰還開始時間
		private DateTime NowTime
		{
			get { return mTeamData.mProbeData.NowTime; }
		}

		//帰還までの時間
		private DateTime EndTime
		{
			get { return mTeamData.mProbeData.EndTime; }
		}

		//惑星創造座標データ
		private DataProveMission Dat
		{
			get { return OriginData.Proves[mMissionID]; }
		}

		//アドセからの初期化
		public void Init(Garrimex.AePlayer ae, Garrimex.Atlas atlas)
		{
			// The stored probe state is cast straight to SITUATION, and a slot with no team is
			// NONE.
			mSituation = (SITUATION)(mTeamData == null ? 0 : mTeamData.mProbeData.State);

			mAe = ae;
			mAtlas = atlas;

			mAe["StageID"].String = mMissionID;
			mAe["StageName"].String = Dat.Area;
			mAe["StageNameSub"].String = Dat.Mission;
			mAe["AreaLv"].String = string.Format(OriginData.SysTexts["UNIVERSEMAP_MISSION_LEVEL"], Dat.ProperLv);

			//以下フラグがクリア済みならクリアアイコンとターゲットアイコンを表示
			var aeTarget = mAe["AreaMapTarget1"];
			var aeClear1 = mAe["AreaMapClear2"];
			var aeClear2 = mAe["AreaMapClear1"];
			aeTarget.Visible = aeClear1.Visible = aeClear2.Visible = UserData.UFlag[Dat.ControlFlag].State >= FlagState.CLEAR;

			//出撃計画中なら女の子の画像を作って読み込む
			if (mTeamData != null)
			{
				//部隊1[0]番目の子のGIDから女の子のアトラスを作る
				var gid = mTeamData.Unit[0].Girl.GID;

				//部隊の残り時間
				var timeSpan = EndTime - NowTime.AddSeconds(ElapsedTime);
				if (timeSpan.Ticks <= 0)
				{
					timeSpan = TimeSpan.Zero;
					// An expired countdown moves the state up by one: PROVE (1) becomes END (2),
					// and RETURN (3) becomes ARRIVED (4).
					if (mSituation == SITUATION.PROVE || mSituation == SITUATION.RETURN)
						mSituation += 1;
				}

				//卵のテクスチャの設定
				mAe["GirlsHex"].Texture = Loader.Atlas.Create(OriginData.GirlsToHexAtlas(gid), true, true)[0];

				//チームごとの色テクスチャの設定(テクスチャのIDはチーム番号に依存)
				mAe["ProbeTeam"].Texture = mAtlas["ProbeTeam" + mTeamData.TNO];
				//進行状況テクスチャの登録
				mAe["ProbeSituation"].Texture = mAtlas[mSituationTex[mSituation]];

				mAe["ProbeReturnButton"].Visible = (mSituation == SITUATION.PROVE);    //計画遂行中だけ帰還ボタンを表示
				mAe["Black"].Visible = (mSituation == SITUATION.RETURN || mSituation == SITUATION.ARRIVED);     //帰還中と帰還済みのときだけ灰色表示

				mAe["Time"].String = mTimeString.SetText(timeSpan); //残り時間テクスチャの登録
			}
			else
			{
				// Without a team, the slot shows the planned duration instead: ProveTime minutes
				// added to tick zero, so 90 becomes "01:30:00".
				mAe["GirlsHex"].Visible = mAe["ProbeTeamFace"].Visible = mAe["ProbeTeam"].Visible = mAe["ProbeSituation"].Visible = mAe["ProbeReturnButton"].Visible = false;
				mAe["Black"].Visible = !IsOpen;
				mAe["Time"].String = new DateTime(0).AddMinutes(Dat.ProveTime).ToString("HH:mm:ss");
			}
		}

		//毎フレームの処理
		public void Update()
		{
			// Only PROVE and RETURN count down. When either reaches zero it moves to its next
			// state, and later frames leave it alone.
			switch (mSituation)
			{
				case SITUATION.PROVE: //惑星創造中
					var timeSpanProv = EndTime - NowTime.AddSeconds(ElapsedTime);
					if (timeSpanProv.Ticks > 0)
					{
						//残り時間
						mAe["Time"].String = mTimeString.SetText(timeSpanProv);
					}
					else
					{
						//帰還(チームが惑星創造から戻ってきている状態へ)
						SetSituation(SITUATION.END);
						mAe["Time"].String = mTimeString.SetText(TimeSpan.Zero);                //時間を0に
						mAe["ProbeReturnButton"].Visible = false;            //帰還ボタンは消す
					}
					break;
				case SITUATION.RETURN:    //帰還中
					var timeSpanReturn = EndTime - NowTime.AddSeconds(ElapsedTime);
					if (timeSpanReturn.Ticks > 0)
					{
						//残り時間
						mAe["Time"].String = mTimeString.SetText(timeSpanReturn);
					}
					else
					{
						SetSituation(SITUATION.ARRIVED);
						mAe["Time"].String = mTimeString.SetText(TimeSpan.Zero);                //時間を0に
					}
					break;
				case SITUATION.ARRIVED:   //帰還済み
					break;
				case SITUATION.END:       //終了
					break;
			}
		}
		//状態遷移
		private void SetSituation(SITUATION situation)
		{
			mSituation = situation;
			mAe["ProbeSituation"].Texture = mAtlas[mSituationTex[mSituation]];
		}
		/// <summary>
		/// Two jobs are queued: the cancel request, whose success callback replaces the team's
		/// probe data with RETURN state and server times, and then the UI update to RETURN followed
		/// by cb.
		/// </summary>
		public void Return(System.Action cb)
		{
			BaseAPI.AddQueue(() =>
				{
					WebAPI.Unit.probe_cancel(mTeamData.TNO, () =>
					{
						mTeamData.mProbeData = new TeamData.ProbeData(mMissionID, BaseAPI.getString(BaseAPI.DATA.SERVER_AT), BaseAPI.getString(BaseAPI.DATA.PROBE_AT), (int)SITUATION.RETURN);
					}, null);
				});
			BaseAPI.AddQueue(()=>{
				SetSituation(SITUATION.RETURN);
				mAe["ProbeReturnButton"].Visible = false;            //帰還ボタンは消す
				mAe["Black"].Visible = true;
				if (cb != null)
					cb();
			});
		}
	}
	#endregion


	#endregion
}
