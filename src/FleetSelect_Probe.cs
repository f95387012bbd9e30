/*
 * Runs the team-selection screen for a probe mission. It loads two animation players and a fleet
 * selector, fills mission, reward, time and cost text, and lets the player swipe between teams or
 * start the probe. Game runs whatever GameFunc holds: Game_Top for normal input, Game_UI while a
 * swipe animates, null while a message box waits, and a loader-polling closure once GameEnd starts
 * leaving. TeamChange recomputes success, stars, cost and status for the shown team, so it runs
 * whenever the team changes.
 */
using Dalrenex;
using SortieUI;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class FleetSelect_Probe : ISortie
{
	private enum AE
	{
		MEMBERBASE,
		TOP,
		Length
	}

	/// <summary>
	/// Cost per resource, indexed by each resource's TNo; Game compares entries 0 to 3 with
	/// GRAVITON, PHOTON, RAREMETAL and NANOMACHINE stock.
	/// </summary>
	private int[] mCost = new int[4];

	/// <summary>
	/// Slot 0 gets the member-base player and slot 1 the top player once their asynchronous loads
	/// finish.
	/// </summary>
	private Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[2];

	private UIFleetSelect mUIFleetSelect = new UIFleetSelect(false, false);

	private Action GameFunc;

	private TeamData.SORTIE_STATUS mTeamCondition;

	private int mSuccess;

	private MainMenu.TEv mtev;

	private UIHolderCheck mchk;

	public FleetSelect_Probe()
	{
	}

	protected override void Start()
	{
		base.Start();
		// Both loads complete through callbacks, and Init reads both slots directly, so it relies
		// on them being filled by then.
		Loader.AePlayer.CreateAsync("Ae/SortieProbeMemberBase", "Atlas/SortieProbe", (Garrimex.AePlayer ae) => 
		{
			this.mAe[0] = ae;
		});
		Loader.AePlayer.CreateAsync("Ae/SortieProbeTop", "Atlas/SortieProbe", (Garrimex.AePlayer ae) => 
		{
			this.mAe[1] = ae;
		});
		this.mUIFleetSelect.Load("Ae/SortieProbeMemberPos", "Atlas/SortieProbe");
		// Defaults to team 1; saved temporary data overrides it and is then cleared, so the
		// restored team applies only once.
		this.mUIFleetSelect.mTeamNo = 1;
		if (Sortie.sTmpData != null)
		{
			this.mUIFleetSelect.mTeamNo = Sortie.sTmpData.mTeamNo;
			Sortie.sTmpData = null;
		}
	}

	protected override void OnDestroy()
	{
		if (Sortie.Bg != null)
		{
			Sortie.Bg.Stop();
		}
		if (this.mAe != null)
		{
			for (int i = 0; i < (int)this.mAe.Length; i++)
			{
				if (this.mAe[i] != null)
				{
					this.mAe[i].Delete();
					this.mAe[i] = null;
				}
			}
			this.mAe = null;
		}
		if (this.mUIFleetSelect != null)
		{
			this.mUIFleetSelect.Delete();
			this.mUIFleetSelect = null;
		}
	}

	public override void Init()
	{
		Sortie.Bg.Play();
		MainMenu.TEvParam("ReturnButton", false, true, true);
		this.mAe[0].Play();
		this.mAe[1].Play();
		this.mUIFleetSelect.Play();
		DataProveMission item = OriginData.Proves[this.mSortie.mMissionID];
		this.mAe[1]["MissionText"].String = string.Concat(OriginData.Areas[item.StarSystemID].Name, "\n", item.Mission);
		this.mAe[0]["GetItemName"].String = (item.Reward == "NONE" ? string.Empty : OriginData.Rewards[item.Reward].Name);
		// Counts minutes from tick zero and formats the time of day, so 90 minutes shows
		// "01:30:00"; a day or more wraps, as 1500 minutes gives "01:00:00".
		this.mAe[0]["ProbeTime"].String = (new DateTime((long)0)).AddMinutes((double)item.ProveTime).ToString("HH:mm:ss");
		// The content text layer is wrapped before its text is set, so the wrapper receives both
		// the mission info and the CheckEnd test.
		this.mAe[0]["Content"] = new AeLayerMsgTxt(this.mAe[0]["Content"] as Garrimex.AeLayerText);
		this.mAe[0]["Content"].String = item.MissionInfo;
		(this.mAe[0]["Content"] as AeLayerMsgTxt).CheckEnd = () => Garrimex.Touch.Edge(0);
		this.mAe[0]["Graviton_Plus"].String = item.RewardG.ToString();
		this.mAe[0]["Photon_Plus"].String = item.RewardP.ToString();
		this.mAe[0]["Raremetal_Plus"].String = item.RewardR.ToString();
		this.mAe[0]["Nanomachine_Plus"].String = item.RewardN.ToString();
		this.mAe[0]["HintFont"].String = OriginData.SysTexts["HINT_SORTIE_BATTLE2"];
		// Input starts at once unless the warp-in animation is still active; in that case Game_Top
		// is installed only when its out animation ends.
		if (!this.mSortie.mUIWarpIn.mAe.Active)
		{
			this.GameFunc = new Action(this.Game_Top);
		}
		else
		{
			this.mSortie.mUIWarpIn.OnEndOut = (Action)(() => this.GameFunc = new Action(this.Game_Top));
		}
		// Star badge shop requests leave with the team saved; other menu taps from the selector
		// save it unless they come from the sortie button.
		this.mUIFleetSelect.Init(this.mUIFleetSelect.mTeamNo, null, () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "StarBadgeShop")), true), (MainMenu.TEv tev) => this.GameEnd(() => this.mSortie.MenuTap(tev), (tev.TouchLayer == "SortieButton" ? false : true)));
		this.TeamChange(this.mUIFleetSelect.mTeamNo);
	}

	public override void Disp()
	{
		this.mAe[0].Disp();
		this.mAe[1].Disp();
		this.mUIFleetSelect.Disp();
	}

	public override void Game()
	{
		// A team blocked by COST_NG is re-evaluated as soon as stock covers every cost entry, so
		// the panel and status refresh without input.
		if (this.mTeamCondition == TeamData.SORTIE_STATUS.COST_NG && UserData.Resource[RESOURCE_TYPE.GRAVITON].Now >= this.mCost[0] && UserData.Resource[RESOURCE_TYPE.PHOTON].Now >= this.mCost[1] && UserData.Resource[RESOURCE_TYPE.RAREMETAL].Now >= this.mCost[2] && UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Now >= this.mCost[3])
		{
			this.TeamChange(this.mUIFleetSelect.mTeamNo);
		}
		if (this.GameFunc != null)
		{
			this.GameFunc();
		}
	}

	private void Game_Top()
	{
		if (this.CheckMainMenuTap())
		{
			return;
		}
		if (BaseLoader.IsBusy)
		{
			return;
		}
		if (this.mAe[0]["ProbeButtonArea"].Tap)
		{
			Utility.PlayTapSe("Se/sysse0007");
			// Clearing GameFunc freezes input. Each branch then hands control on: to GoToProbe, to
			// a holder message, to a message box whose No callback restores Game_Top, or straight
			// back to Game_Top.
			this.GameFunc = null;
			// When Utility.CheckProbeTeam is true for this mission, the team is not checked and
			// the status is forced to ERROR. That status reaches the default branch, which plays a
			// different sound.
			if (!Utility.CheckProbeTeam(this.mSortie.mMissionID))
			{
				this.mTeamCondition = UserData.Teams[this.mUIFleetSelect.mTeamNo].SortieCheck(this.mCost, 0, "NONE", string.Empty);
			}
			else
			{
				this.mTeamCondition = TeamData.SORTIE_STATUS.ERROR;
			}
			switch (this.mTeamCondition)
			{
				case TeamData.SORTIE_STATUS.OK:
				{
					if (!this.CheckHolder())
					{
						this.GoToProbe();
					}
					break;
				}
				// The fatigue confirmation leaves through GameEnd before starting the probe, while
				// the HP confirmations below call GoToProbe directly.
				case TeamData.SORTIE_STATUS.WARNING:
				{
					if (!this.CheckHolder())
					{
						MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_FATIGUE_WARNING"], () => this.GameEnd(new Action(this.GoToProbe), false), () => this.GameFunc = new Action(this.Game_Top));
					}
					break;
				}
				case TeamData.SORTIE_STATUS.HP_WARNING:
				{
					if (!this.CheckHolder())
					{
						MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_HP_WARNING"], () => this.GoToProbe(), () => this.GameFunc = new Action(this.Game_Top));
					}
					break;
				}
				case TeamData.SORTIE_STATUS.HP_DANGER:
				{
					if (!this.CheckHolder())
					{
						MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_HP_WARNING"], () => this.GoToProbe(), () => this.GameFunc = new Action(this.Game_Top));
					}
					break;
				}
				// Refusals offer a jump to the matching scene (team, shop or factory), each saving
				// the selection so Start can restore it.
				case TeamData.SORTIE_STATUS.NO_ROBOT:
				case TeamData.SORTIE_STATUS.NO_ARMS:
				case TeamData.SORTIE_STATUS.ROBOT_REPAIR:
				case TeamData.SORTIE_STATUS.FATIGUE_ERROR:
				{
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NG"], () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "Team")), true), () => this.GameFunc = new Action(this.Game_Top));
					break;
				}
				case TeamData.SORTIE_STATUS.COST_NG:
				{
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_COST_NG"], () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "Shop")), true), () => this.GameFunc = new Action(this.Game_Top));
					break;
				}
				case TeamData.SORTIE_STATUS.NO_LEADER:
				{
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NO_LEADER"], () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "Team")), true), () => this.GameFunc = new Action(this.Game_Top));
					break;
				}
				case TeamData.SORTIE_STATUS.ROBOT_BREAK:
				{
					MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_ROBOT_BREAK"], () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "Factory")), true), () => this.GameFunc = new Action(this.Game_Top));
					break;
				}
				default:
				{
					this.GameFunc = new Action(this.Game_Top);
					Utility.PlayTapSe("Se/sysse0004");
					break;
				}
			}
		}
		else if (!this.mAe[0]["TeamSwipeArea"].Edge)
		{
			this.mUIFleetSelect.Update();
		}
		else
		{
			this.GameFunc = new Action(this.Game_UI);
			this.mUIFleetSelect.Start(() => {
				this.GameFunc = new Action(this.Game_Top);
				this.TeamChange(this.mUIFleetSelect.mTeamNo);
			}, null, null);
		}
	}

	private void Game_UI()
	{
		// Menu taps are taken only while the selector is not animating, so a swipe finishes before
		// the screen can be left.
		if (!this.mUIFleetSelect.IsBusy && this.CheckMainMenuTap())
		{
			return;
		}
		this.mUIFleetSelect.Update();
	}

	/// <summary>
	/// Disables the loader and replaces GameFunc with a poller that waits until BaseLoader is idle,
	/// then clears itself and runs onGameEnd once. With tmp_save it stores area, mission and team
	/// for the next screen; otherwise any saved data is discarded.
	/// </summary>
	private void GameEnd(Action onGameEnd, bool tmp_save = false)
	{
		BaseLoader.Enable = false;
		this.GameFunc = () => {
			if (!BaseLoader.IsBusy)
			{
				this.GameFunc = null;
				if (onGameEnd != null)
				{
					onGameEnd();
					onGameEnd = null;
				}
			}
		};
		Sortie.sTmpData = null;
		if (tmp_save)
		{
			Sortie.sTmpData = new Sortie.TmpData(true, this.mSortie.mAreaID, this.mSortie.mMissionID, 0, null, this.mUIFleetSelect.mTeamNo);
		}
	}

	private void GoToProbe()
	{
		Utility.PlayTapSe("Se/sysse0005");
		this.mSortie.mProbeTeamNo = this.mUIFleetSelect.mTeamNo;
		// The request sends team, mission, success and cost. Its response updates resources and
		// gives the team probe data holding the server and probe times.
		BaseAPI.AddQueue(() => WebAPI.Unit.probe(this.mUIFleetSelect.mTeamNo, this.mSortie.mMissionID, this.mSuccess, this.mCost, () => {
			UserData.Resource.SetServerData(BaseAPI.getData(BaseAPI.DATA.RESOURCE));
			UserData.Teams[this.mUIFleetSelect.mTeamNo].mProbeData = new TeamData.ProbeData(this.mSortie.mMissionID, BaseAPI.getString(BaseAPI.DATA.SERVER_AT), BaseAPI.getString(BaseAPI.DATA.PROBE_AT), 1);
		}, null));
		// Queued after the request: stops music, records mission history, clears the control
		// flag's new mark, then leaves for ProbeStart without saving the selection.
		BaseAPI.AddQueue(() => {
			BgmPlayer.Stop(1f);
			UserData.UniverseMapData.SetProveMissionHistory(this.mSortie.mMissionID);
			UserData.UFlag[OriginData.Proves[this.mSortie.mMissionID].ControlFlag].IsNew = false;
			this.GameEnd(() => this.mSortie.SubSceneChange<ProbeStart>(Sortie.LOADER_MODE.FULL), false);
		});
	}

	/// <summary>
	/// Returns true once a main-menu tap has started the exit. The return button goes to the star
	/// map and other taps go through MenuTap; the selection is saved except for the return and
	/// sortie buttons.
	/// </summary>
	private bool CheckMainMenuTap()
	{
		this.mtev = MainMenu.Tap(true);
		if (this.mtev == null)
		{
			return false;
		}
		this.GameEnd(() => {
			if (this.mtev.TouchLayer != "ReturnButton")
			{
				this.mSortie.MenuTap(this.mtev);
			}
			else
			{
				this.mSortie.SubSceneChange<StarMap>(Sortie.LOADER_MODE.FULL);
			}
		}, (this.mtev.TouchLayer == "ReturnButton" || this.mtev.TouchLayer == "SortieButton" ? false : true));
		return true;
	}

	/// <summary>
	/// Returns false when UIHolderCheck reports nothing. Otherwise GameFunc becomes the message
	/// box's handler, whose callbacks either return to Game_Top or leave for mNextScene with the
	/// selection saved.
	/// </summary>
	private bool CheckHolder()
	{
		this.mchk = UIHolderCheck.Check(false, false, true, false, () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == "StarBadgeShop")), true));
		if (this.mchk == null)
		{
			return false;
		}
		this.GameFunc = this.mchk.OpenMsgBox(() => this.GameFunc = new Action(this.Game_Top), () => this.GameEnd(() => this.mSortie.MenuTap(Array.Find<MainMenu.TEv>(Sortie.sTouchEv, (MainMenu.TEv a) => a.SceneNext == this.mchk.mNextScene)), true), () => this.GameFunc = new Action(this.Game_Top));
		return true;
	}

	private void TeamChange(int teamNo)
	{
		TeamData item = UserData.Teams[teamNo];
		DataProveMission dataProveMission = OriginData.Proves[this.mSortie.mMissionID];
		// Rating feeds the success value, which feeds the star count; mSuccess is kept for the
		// probe request.
		int sTotalRating = GameCalc.CalcProbeTeamRating(item, dataProveMission);
		this.mSuccess = GameCalc.CalcProbeSuccess(sTotalRating, dataProveMission.SuccessPtMin, dataProveMission.SuccessPtMax);
		int sHope = GameCalc.CalcProbeHope(this.mSuccess);
		int[] useCost = item.GetUseCost(dataProveMission.ProveCost, true);
		for (int i = 0; i < (int)this.mCost.Length; i++)
		{
			this.mCost[i] = useCost[i];
		}
		// A resource that stock cannot cover shows its cost in the _2 layer with _1 empty,
		// otherwise in _1. With 50 stock and cost 80, _1 is empty and _2 reads "80".
		foreach (string str in UserData.Resource.Types)
		{
			if (UserData.Resource[str].Now < this.mCost[UserData.Resource[str].TNo])
			{
				this.mAe[0][str + "_1"].String = string.Empty;
				this.mAe[0][str + "_2"].String = this.mCost[UserData.Resource[str].TNo].ToString();
			}
			else
			{
				this.mAe[0][str + "_1"].String = this.mCost[UserData.Resource[str].TNo].ToString();
				this.mAe[0][str + "_2"].String = string.Empty;
			}
		}
		// TNO is zero-based, so TNO 0 is shown as team 1.
		this.mAe[0]["TeamName"].String = string.Format(OriginData.SysTexts["PROBE_TEAM"], item.TNO + 1);
		this.mAe[0]["TeamName"].Environment.EdgeTable = null;
		// Stars accumulate: sHope 3 shows stars 1 to 3 and hides 4 and 5.
		this.mAe[0]["ProbeStar5"].Visible = sHope >= 5;
		this.mAe[0]["ProbeStar4"].Visible = sHope >= 4;
		this.mAe[0]["ProbeStar3"].Visible = sHope >= 3;
		this.mAe[0]["ProbeStar2"].Visible = sHope >= 2;
		this.mAe[0]["ProbeStar1"].Visible = sHope >= 1;
		if (!Utility.CheckProbeTeam(this.mSortie.mMissionID))
		{
			this.mTeamCondition = item.SortieCheck(this.mCost, 0, "NONE", string.Empty);
		}
		else
		{
			this.mTeamCondition = TeamData.SORTIE_STATUS.ERROR;
		}
		// All status layers are hidden first. Then ERROR shows the sortieing text with black
		// buttons, and any other status shows the probe start text with orange buttons.
		this.mAe[0]["FaultFont"].Visible = false;
		this.mAe[0]["CostLackFont"].Visible = false;
		this.mAe[0]["GrayButton1"].Visible = false;
		this.mAe[0]["GrayButton2"].Visible = false;
		this.mAe[0]["GrayButton3"].Visible = false;
		this.mAe[0]["SortieingFont"].Visible = false;
		this.mAe[0]["BlackButton1"].Visible = false;
		this.mAe[0]["BlackButton2"].Visible = false;
		this.mAe[0]["BlackButton3"].Visible = false;
		this.mAe[0]["ProbeStartFont"].Visible = false;
		this.mAe[0]["OrangeButton1"].Visible = false;
		this.mAe[0]["OrangeButton2"].Visible = false;
		this.mAe[0]["OrangeButton3"].Visible = false;
		TeamData.SORTIE_STATUS sORTIESTATU = this.mTeamCondition;
		switch (sORTIESTATU)
		{
			case TeamData.SORTIE_STATUS.ERROR:
			{
				this.mAe[0]["SortieingFont"].Visible = true;
				this.mAe[0]["BlackButton1"].Visible = true;
				this.mAe[0]["BlackButton2"].Visible = true;
				this.mAe[0]["BlackButton3"].Visible = true;
				return;
			}
			default:
			{
				this.mAe[0]["ProbeStartFont"].Visible = true;
				this.mAe[0]["OrangeButton1"].Visible = true;
				this.mAe[0]["OrangeButton2"].Visible = true;
				this.mAe[0]["OrangeButton3"].Visible = true;
				return;
			}
		}
	}
}
