/*
 * Lets the player edit a reserve unit of one girl, one robot and two arms slots. ResourceLoad
 * copies UserData.Reserve into the separate TeamUnit mUnit, the player swaps entries through pick
 * lists and status screens, and DECIDE writes mUnit back to the reserve and the server only when
 * Changed reports a difference. UpdateMain is a per-frame state machine keyed on mStepNow: IDOL
 * polls the five Ae players for taps, and the LIST_* steps build and show a list. ListDisp applies
 * a pick and jumps to RELOAD, and RELOAD and DISPCHANGE wait for atlases before redrawing the
 * panels through AeSetGirl, AeSetGG and AeSetArms. mStepOld records the step that MESSAGE_END
 * returns to after a dialog or list closes, and ResourceLoad must run before DispStart, which
 * fills the panels before UpdateStart enters IDOL.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Room that drives the reserve-unit editor; the BaseRoom hooks (ResourceLoad, DispStart,
/// UpdateStart, UpdateMain, DispEnd, ResourceDelete) call into it, and all editing happens on mUnit
/// until DECIDE.
/// </summary>
public class FriendSetUp : BaseRoom
{
	private enum RANK : int
	{
		GIRL = 8,
		GEAR = 8,
		ARMS = 8,
	}
	
	/// <summary>
	/// Index into mAe, one Ae player per panel; MAX sizes the array in ResourceLoad, and WEAPON1
	/// and WEAPON2 are both built from the same "Ae/TeamUnitArms" layout.
	/// </summary>
	private enum AEDATA : int
	{
		UNIT = 0,
		GIRL,
		GEAR,
		WEAPON1,
		WEAPON2,
		
		MAX,
	}
	
	/// <summary>
	/// Which pick list is on screen; NONE means no list and the unit panels are playing. ARMS1 and
	/// ARMS2 must stay adjacent because LIST_ARMS_SET computes ARMS1 + mArmsPos.
	/// </summary>
	private enum DATALIST : int
	{
		NONE = 0,
		GIRL,
		GEAR,
		ARMS1,
		ARMS2,
		
		MAX,
	}
	
	private enum SETDATA : int
	{
		NONE = 0,
		SAVE,
		LOAD,
	}
	
	/// <summary>
	/// Steps of the UpdateMain state machine; NONE matches no case, so the room idles while a
	/// dialog or server callback decides the next step.
	/// </summary>
	private enum STEP : int
	{
		NONE = -1,
		IDOL = 0,
		DECIDE,
		LIST,
		LIST_GIRL_LOAD,
		LIST_GIRL_INIT,
		LIST_GIRL_SET,
		LIST_GIRL_DISP,
		LIST_GEAR_LOAD,
		LIST_GEAR_INIT,
		LIST_GEAR_SET,
		LIST_GEAR_DISP,
		LIST_ARMS_LOAD,
		LIST_ARMS_INIT,
		LIST_ARMS_SET,
		LIST_ARMS_DISP,
		STATUS_GIRL_LOAD,
		STATUS_GIRL_SET,
		STATUS_GIRL_DISP,
		STATUS_GEAR_LOAD,
		STATUS_GEAR_SET,
		STATUS_GEAR_DISP,
		STATUS_ARMS_LOAD,
		STATUS_ARMS_SET,
		STATUS_ARMS_DISP,
		MESSAGE_BOX,
		MESSAGE_END,
		MESSAGE_END_LIST,
		MESSAGE_ERR1,
		MESSAGE_ERR2,
		RELOAD,
		DISPCHANGE,
		START,
		END,
	}
	
	/// <summary>
	/// Last list passed to DataListDisp; it also acts as that method's guard, so asking for the
	/// list already shown does nothing.
	/// </summary>
	private DATALIST mDataList;
	private STEP mStepNow = STEP.NONE;
	/// <summary>
	/// Step that MESSAGE_END restores, set before dialogs and when a list closes.
	/// </summary>
	private STEP mStepOld = STEP.NONE;
	
	private Garrimex.Atlas m_TeamAtlas;
	private Garrimex.Atlas m_IconAtlas;
	
	/// <summary>
	/// False when a status screen was opened from a unit panel (single locked item, panels
	/// stopped); true when opened by long tap in a list (browse the list's items, list stopped).
	/// </summary>
	private bool mStatusDisp;
	
	/// <summary>
	/// Shared gate for all long-tap status screens; DispStart sets it true each time the room is
	/// shown.
	/// </summary>
	public static bool sStatusDispEnable { get; set; }
	
	/// <summary>
	/// True while no girl is set; ShutterUpdate sets it and IDOL then refuses robot and arms
	/// selection, because those lists filter by the girl's robot type.
	/// </summary>
	private bool mShutterFlag;
	/// <summary>
	/// Gates the per-frame Disp calls; false from ResourceLoad until DispStart has filled the
	/// panels.
	/// </summary>
	private bool mDispOn;
	
	/// <summary>
	/// Working copy of the reserve unit; it is a separate TeamUnit so edits stay local until DECIDE
	/// copies them into UserData.Reserve.
	/// </summary>
	private TeamUnit mUnit = new TeamUnit(false, false, false);
	
	// リスト用
	private CommonListGirl mGirlsList;
	private GirlsStatus mGirlsStatus;
	private CommonListGirl.GirlCell mGirlCell;
	
	// 兵装リスト用
	private CommonListArms mArmsList;
	private ArmsStatus mArmsStatus;
	private HoldArms mArmsData;
	private CommonListArms.ArmsCell mArmsCell;
	
	/// <summary>
	/// Arms slot being edited from the list, 0 for main and 1 for sub.
	/// </summary>
	private int mArmsPos;
	
	// GG用
	private CommonListGG mRobotList;
	private GearStatus mGearStatus;
	private CommonListGG.GGCell mGearCell;
	
	[SerializeField] ScrollView m_ScrollView;
	
	/// <summary>
	/// Back request set by ReturnEnd; whichever step is current consumes and clears it.
	/// </summary>
	private bool mReturn = false;
	
	//--------------------------------------------

	//  初期化
	protected override void Init ()
	{
	}
	
	//  終了
	protected override void Quit()
	{
	}
	
	//--------------------------------------------
	
	//  ルーム固有処理
	protected override void UpdateMain ()
	{
		//--------------------
		// ディスプレイ
		//--------------------
		if(mAe != null && mDispOn == true)
		{
			// Drawing runs every frame before the IsActive check, so panels, lists and status
			// screens keep rendering while input is off or a dialog is open. The two weapon
			// players are not drawn here; DispStart attaches them to the unit player's MainArms
			// and SubArms layers.
			if(mAe[0] != null)
				mAe[0].Disp();
			if(mAe[1] != null)
				mAe[1].Disp();
			if(mAe[2] != null)
				mAe[2].Disp();
			if(mGirlsList != null)
				mGirlsList.Disp();
			if(mArmsList!= null)
				mArmsList.Disp();
			if(mRobotList != null)
				mRobotList.Disp();
			if(mGirlsStatus != null)
				mGirlsStatus.Disp();
			if(mArmsStatus != null)
				mArmsStatus.Disp();
			if(mGearStatus != null)
				mGearStatus.Disp();
		}
		
		// Everything below is input handling and step changes, skipped entirely while the room is
		// inactive.
		if(IsActive == false)
			return;
		
		//--------------------
		// ルーム固有処理
		//--------------------
		switch(mStepNow)
		{
		// 待機
		case STEP.IDOL:
			// Back from the panels: with unsaved changes a yes/no dialog asks first; "yes" leaves
			// without saving, "no" goes through MESSAGE_END back to IDOL. mStepNow is NONE while
			// the dialog is open so no step runs.
			if(mReturn == true)
			{
				mReturn = false;
				mStepNow = STEP.NONE;
				if(Changed)
				{
					mStepOld = STEP.IDOL;
					MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_RETURN_TEXT"], () =>
					{
						IsActive = false;
						ChangeRoom = 4;
						ChangeScene = null;
					}, () =>
					{
						mStepNow = STEP.MESSAGE_END;
					});
				}
				else
				{
					IsActive = false;
					ChangeRoom = 4;
					ChangeScene = null;
				}
			}
			else if(mAe[0]["DecideBtnTapArea"].Tap == true)
			{
				// A unit that fails CheckUnit cannot be saved; an OK dialog is shown and
				// MESSAGE_END returns to the IDOL step saved in mStepOld.
				if(mUnit.CheckUnit() == false)
				{
					mStepOld = mStepNow;
					mStepNow = STEP.NONE;
					MessageBox.PlayDialogOK(OriginData.SysTexts["FRIEND_RESERVE_ERR"], () =>
          			{
						mStepNow = STEP.MESSAGE_END;
					});
					// Set after PlayDialogOK so it relabels the button of the dialog just opened.
					MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
				}
				else
				{
					mStepNow = STEP.DECIDE;
					
					TouchEffect.Se = "Se/sysse0002";
				}
			}
			// 解除ボタンタップ
			else if(mAe[0]["BreakUpButton"].Tap == true)
			{
				// Clears all four slots at once; RELOAD then queues atlases for what is left,
				// nothing here, and DISPCHANGE redraws the empty panels.
				TouchEffect.Se = "Se/sysse0017";
				mStepNow = STEP.RELOAD;
				mUnit.DelGirl(false);
				mUnit.DelRobot(false);
				mUnit.DelArms(0, false);
				mUnit.DelArms(1, false);
			}
			// 女の子選択
			else if(mAe[1]["ChangeBtn"].Tap == true || (mAe[1]["TapAreaGirls"].Tap == true && mUnit.Girl == null))
			{
				// The girl list opens from the change button, or from a tap on the panel only
				// while the slot is empty.
				TouchEffect.Se = "Se/sysse0002";
				mStepNow = STEP.LIST_GIRL_LOAD;
			}
			// ロボット選択
			else if((mAe[2]["ChangeBtn"].Tap == true && mShutterFlag == false) || (mAe[2]["TapAreaGG"].Tap == true && mUnit.Robot == null && mShutterFlag == false))
			{
				// Robot selection is blocked while the shutter is down, that is while no girl is
				// set.
				TouchEffect.Se = "Se/sysse0002";
				mStepNow = STEP.LIST_GEAR_LOAD;
			}
			// 装備１選択
			else if((mAe[3]["ChangeBtn"].Visible == true && mAe[3]["ChangeBtn"].Tap == true && mShutterFlag == false) || (mAe[3]["TapAreaArms"].Tap == true && mUnit.Arms[0] == null && mShutterFlag == false))
			{
				// ChangeBtn is hidden by AeSetArms when the slot holds fixed arms, so the Visible
				// test keeps fixed arms from being swapped; mArmsPos tells the list which slot it
				// fills.
				TouchEffect.Se = "Se/sysse0002";
				mStepNow = STEP.LIST_ARMS_LOAD;
				mArmsPos = 0;
			}
			// 装備２選択
			else if((mAe[4]["ChangeBtn"].Visible == true && mAe[4]["ChangeBtn"].Tap == true && mShutterFlag == false) || (mAe[4]["TapAreaArms"].Tap == true && mUnit.Arms[1] == null && mShutterFlag == false))
			{
				TouchEffect.Se = "Se/sysse0002";
				mStepNow = STEP.LIST_ARMS_LOAD;
				mArmsPos = 1;
			}
			// 女の子ステータス
			else if(mAe[1]["TapAreaStatus"].LongTap == true && sStatusDispEnable == true)
			{
				// Long tap opens status only for a filled slot; mStatusDisp false selects the
				// single, locked panel mode in STATUS_GIRL_SET.
				if(mUnit.Girl != null)
				{
					mStepOld = mStepNow;
					mStepNow = STEP.STATUS_GIRL_LOAD;
					mStatusDisp = false;
				}
			}
			// GGステータス
			else if(mAe[2]["TapAreaStatus"].LongTap == true && sStatusDispEnable == true)
			{
				if(mUnit.Robot != null)
				{
					mStepOld = mStepNow;
					mStepNow = STEP.STATUS_GEAR_LOAD;
					mStatusDisp = false;
				}
			}
			// 兵装１ステータス
			else if(mAe[3]["TapAreaStatus"].LongTap == true && sStatusDispEnable == true)
			{
				if(mUnit.Arms[0] != null)
				{
					mStepOld = mStepNow;
					mStepNow = STEP.STATUS_ARMS_LOAD;
					// Remembers which slot's arms STATUS_ARMS_SET should show, since both slots
					// share one status screen.
					mArmsData = mUnit.Arms[0];
					mStatusDisp = false;
				}
			}
			// 兵装２ステータス
			else if(mAe[4]["TapAreaStatus"].LongTap == true && sStatusDispEnable == true)
			{
				if(mUnit.Arms[1] != null)
				{
					mStepOld = mStepNow;
					mStepNow = STEP.STATUS_ARMS_LOAD;
					mArmsData = mUnit.Arms[1];
					mStatusDisp = false;
				}
			}
		break;
		
		// 変更確認
		case STEP.DECIDE:
			// Copies every mUnit slot into the reserve and writes it to the server, leaving the
			// room only in the write callback; mStepNow is NONE meanwhile so DECIDE does not
			// repeat. With no change the room is left at once without a write.
			if (Changed)
			{
				mStepNow = STEP.NONE;
				var res = UserData.Reserve;
				res.SetGirl(mUnit.Girl);
				res.SetRobot(mUnit.Robot, false);
				res.SetArms(0, mUnit.Arms[0]);
				res.SetArms(1, mUnit.Arms[1]);
				UserData.ServerWrite_Reserve(() =>
				{
					ChangeRoom = 4;
					IsActive = false;
					mStepNow = STEP.END;
				});
			}
			else
			{
				ChangeRoom = 4;
				IsActive = false;
				mStepNow = STEP.END;
			}
		break;
		
		// リスト状態
		case STEP.LIST:
			// Back from a list waits until no message box is open. DataListDisp(NONE) always
			// leaves mDataList at NONE, so mStepOld ends as IDOL and MESSAGE_END returns to the
			// panels next frame.
			if(mReturn == true && MessageBox.DispOn == false)
			{
				mReturn = false;
				mStepNow = STEP.MESSAGE_END;
				DataListDisp(DATALIST.NONE);
				
				mStepOld = STEP.LIST;
				if(mDataList == DATALIST.NONE)
				{
					mStepOld = STEP.IDOL;
				}
			}
			// Runs the current list even on the frame back was handled; with mDataList now NONE it
			// matches no case.
			ListDisp(mDataList);
		break;
		
		// リスト読込
		case STEP.LIST_GIRL_LOAD:
			// Each list object is created once and kept; the first visit goes through INIT, later
			// visits skip straight to SET.
			mStepNow = STEP.LIST_GIRL_SET;
			if(mGirlsList == null)
			{
				mGirlsList = new CommonListGirl();
				mStepNow = STEP.LIST_GIRL_INIT;
			}
		break;
		
		case STEP.LIST_GEAR_LOAD:
			mStepNow = STEP.LIST_GEAR_SET;
			if(mRobotList == null)
			{
				mRobotList = new CommonListGG();
				mStepNow = STEP.LIST_GEAR_INIT;
			}
		break;
		
		case STEP.LIST_ARMS_LOAD:
			mStepNow = STEP.LIST_ARMS_SET;
			if(mArmsList == null)
			{
				mArmsList = new CommonListArms();
				mStepNow = STEP.LIST_ARMS_INIT;
			}
		break;
		
		// リスト初期化作成
		case STEP.LIST_GIRL_INIT:
			// Waits for pending loads before building the list; Init takes a layout name and the
			// decide and cancel buttons are hidden because a single tap in ListDisp picks an item.
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			mGirlsList.Init("GirlsSetUp");
			mGirlsList.SetHintText(OriginData.SysTexts["HINT_TEAM_GIRL_LIST"]);
			mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
			mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
			mStepNow = STEP.LIST_GIRL_SET;
		break;
		
		case STEP.LIST_GEAR_INIT:
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			mRobotList.Init("RobotsSetUp");
			mRobotList.SetHintText(OriginData.SysTexts["HINT_TEAM_GG_LIST"]);
			mRobotList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
			mRobotList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
			mStepNow = STEP.LIST_GEAR_SET;
		break;
		
		case STEP.LIST_ARMS_INIT:
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			mArmsList.Init("ArmsSetUp");
			mArmsList.SetHintText(OriginData.SysTexts["HINT_TEAM_ARMS_LIST"]);
			mArmsList.SetVisibleBottun(CommonListArms.BUTTON.DECIDE, false);
			mArmsList.SetVisibleBottun(CommonListArms.BUTTON.CANCEL, false);
			mArmsList.SetVisibleWeaponBottun(false);
			mStepNow = STEP.LIST_ARMS_SET;
		break;
		
		// リスト表示
		case STEP.LIST_GIRL_SET:
			// DataListDisp fills the list from UserData, stops the panels and plays the list; LIST
			// then handles input each frame.
			DataListDisp(FriendSetUp.DATALIST.GIRL);
			mStepNow = STEP.LIST;
		break;
		
		case STEP.LIST_GEAR_SET:
			DataListDisp(FriendSetUp.DATALIST.GEAR);
			mStepNow = STEP.LIST;
		break;
		
		case STEP.LIST_ARMS_SET:
			// Maps mArmsPos to the list kind, e.g. 0 gives ARMS1 and 1 gives ARMS2.
			DataListDisp((FriendSetUp.DATALIST)((FriendSetUp.DATALIST.ARMS1) + mArmsPos));
			mStepNow = STEP.LIST;
		break;
		
		// 女の子ステータス読込
		case STEP.STATUS_GIRL_LOAD:
			// The status screen's resources are loaded only once (IsSetOk); the next step waits on
			// the loader again before initialising.
			if(BaseLoader.IsBusy == true)
				break;
			
			if(mGirlsStatus.IsSetOk == false)
			{
				mGirlsStatus.Load();
			}
			mStepNow = STEP.STATUS_GIRL_SET;
		break;
		
		// 女の子ステータスセットアップ
		case STEP.STATUS_GIRL_SET:
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			if(mGirlsStatus.IsSetOk == false)
			{
				mGirlsStatus.Init();
			}
			
			// Panel mode shows just the unit's girl; list mode opens at the long-tapped cell's
			// index so the player can browse the whole list.
			if(mStatusDisp == false)
			{
				OpenGirlStatus(mUnit.Girl);
			}
			else
			{
				OpenGirlStatus(mGirlCell.Index, mGirlCell.Girl.GID);
			}
			mStepNow = FriendSetUp.STEP.STATUS_GIRL_DISP;
		break;
		
		// 女の子ステータス表示
		case STEP.STATUS_GIRL_DISP:
			// Main runs each frame; back only closes the screen once it has stopped sliding, and
			// the step ends when the screen reports inactive.
			mGirlsStatus.Main();
			
			if(mReturn == true && mGirlsStatus.IsSlide == false)
			{
				mReturn = false;
				mGirlsStatus.DispOff();
			}
			
			if(mGirlsStatus.IsActive == false)
			{
				mStepNow = STEP.IDOL;
				
				if(mStatusDisp == true)
				{
					// Rebuilds the list only when the status screen changed lock states or gained
					// stamina, otherwise it just resumes the existing list.
					if(mGirlsStatus.LockChangeGirl.Count > 0 || mGirlsStatus.StaminaGained == true)
					{
						mGirlsList.ResetList();
					}
					mGirlsList.Play();
					mStepNow = STEP.LIST;
				}
				else
				{
					DispOnOff(true);
				}
				// Refreshes the stamina chips after any status visit; e.g. Stamina 2 shows chips 1
				// and 2 with EnergyOut hidden, Stamina 1 shows chip 1 with EnergyOut shown.
				if(mUnit.Girl != null)
				{
					for(int i = 1; i <= 5; i++)
					{
						mAe[(int)AEDATA.GIRL]["StaminaChip" + i].Visible = i <= mUnit.Girl.Stamina ? true : false;
					}
					mAe[(int)AEDATA.GIRL]["EnergyOut"].Visible = mUnit.Girl.Stamina <= 1 ? true : false;
				}
			}
		break;
		
		// GGステータス読込
		case STEP.STATUS_GEAR_LOAD:
			if(BaseLoader.IsBusy == true)
				break;
			
			if(mGearStatus.IsSetOk == false)
			{
				mGearStatus.Load();
			}
			
			mStepNow = STEP.STATUS_GEAR_SET;
		break;
		
		// GGステータスセットアップ
		case STEP.STATUS_GEAR_SET:
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			if(mGearStatus.IsSetOk == false)
				mGearStatus.Init();
			
			if(mStatusDisp == false)
			{
				OpenRobotStatus(mUnit.Robot);
			}
			else
			{
				OpenRobotStatus(mGearCell.Index, mGearCell.Robot.RID);
			}
			
			mStepNow = FriendSetUp.STEP.STATUS_GEAR_DISP;
		break;
		
		// GGステータス表示
		case STEP.STATUS_GEAR_DISP:
			mGearStatus.Main();
			if(mReturn == true && mGearStatus.IsSlide == false)
			{
				mReturn = false;
				mGearStatus.DispOff();
			}
			
			// Same return rule as the girl screen: back to the list in list mode, otherwise
			// restart the panels.
			if(mGearStatus.IsActive == false)
			{
				mStepNow = STEP.IDOL;
				
				if(mStatusDisp == true)
				{
					mRobotList.Play();
					mStepNow = STEP.LIST;
				}
				else
				{
					DispOnOff(true);
				}
			}
		break;
		
		// 兵装ステータス読込
		case STEP.STATUS_ARMS_LOAD:
			if(BaseLoader.IsBusy == true)
				break;
			
			if(mArmsStatus.IsSetOk == false)
			{
				mArmsStatus.Load();
			}
			
			mStepNow = STEP.STATUS_ARMS_SET;
		break;
		
		// 兵装ステータスセットアップ
		case STEP.STATUS_ARMS_SET:
			if(BaseLoader.IsBusy == true)
				break;
			
			BaseLoader.Complete();
			if(mArmsStatus.IsSetOk == false)
				mArmsStatus.Init();
			
			if(mStatusDisp == false)
			{
				OpenArmsStatus(mArmsData);
			}
			else
			{
				OpenArmsStatus(mArmsCell.Index, mArmsCell.Arms.AID);
			}
			mStepNow = FriendSetUp.STEP.STATUS_ARMS_DISP;
		break;
		
		// 兵装ステータス表示
		case STEP.STATUS_ARMS_DISP:
			mArmsStatus.Main();
			if(mReturn == true && mArmsStatus.IsSlide == false)
			{
				mReturn = false;
				mArmsStatus.DispOff();
			}
			
			// Same return rule for arms: resume the arms list in list mode, otherwise replay the
			// panels.
			if(mArmsStatus.IsActive == false)
			{
				mStepNow = STEP.IDOL;
				
				if(mStatusDisp == true)
				{
					mArmsList.Play();
					mStepNow = STEP.LIST;
				}
				else
				{
					DispOnOff(true);
				}
			}
		break;
		
		// メッセージ
		case STEP.MESSAGE_BOX:
		// Idle while a dialog is up; its callback moves the step on.
		break;
		
		// メッセージ終了
		case STEP.MESSAGE_END:
			// One-frame hop that resumes the step stored before the dialog or list closed.
			mStepNow = mStepOld;
		break;
		
		// エラー１
		case STEP.MESSAGE_ERR1:
			// Reached from ShopJump; the extra step defers the dialog by one frame.
			mStepNow = STEP.MESSAGE_ERR2;
		break;
		
		// エラー２
		case STEP.MESSAGE_ERR2:
			mStepNow = STEP.MESSAGE_BOX;
			// After OK the callback sets both mStepNow and mStepOld, so the next frame's
			// MESSAGE_END returns to the girl status display, forced back into its main state.
			MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_ERROR_TEXT"], () =>
	        {
				mGirlsStatus.ForceSetStateMain();
				mStepNow = STEP.MESSAGE_END;
				mStepOld = STEP.STATUS_GIRL_DISP;
			});
			MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
		break;

		// リロード
		case STEP.RELOAD:
			// Drops any pending list loads, then queues the atlases for the unit's current
			// entries; DISPCHANGE waits for them because AeSetGirl, AeSetGG and AeSetArms create
			// those atlases synchronously.
			if (BaseLoader.IsBusy == true)
				break;

			if(mGirlsList != null)
			{
				mGirlsList.ClearLoadTask();
			}
			if(mArmsList != null)
			{
				mArmsList.ClearLoadTask();
			}
			if(mRobotList != null)
			{
				mRobotList.ClearLoadTask();
			}
			if(mUnit.Girl != null)
			{
				Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID));
			}
			if(mUnit.Robot != null)
			{
				Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mUnit.Robot.RID));
				Loader.Atlas.CreateAsync(OriginData.RobotsToListAtlas(mUnit.Robot.RID));
			}
			if(mUnit.Arms[0] != null)
			{
				Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[0].AID);
			}
			if(mUnit.Arms[1] != null)
			{
				Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[1].AID);
			}
			mStepNow = STEP.DISPCHANGE;
		break;
		
		// 表示変更
		case STEP.DISPCHANGE:
			// Redraws all four panels, shutters and costs from mUnit, then closes any list and
			// returns to IDOL.
			if(BaseLoader.IsBusy == true)
				break;
			
			TeamUnit mru = mUnit;
			AeSetGirl(mru.Girl, mAe[(int)AEDATA.GIRL], m_TeamAtlas);
			AeSetGG(mru.Robot, mAe[(int)AEDATA.GEAR], m_TeamAtlas);
			AeSetArms(mru.Arms[0], mAe[(int)AEDATA.WEAPON1], m_TeamAtlas, mru.FixdArms[0]);
			AeSetArms(mru.Arms[1], mAe[(int)AEDATA.WEAPON2], m_TeamAtlas, mru.FixdArms[1]);
			ShutterUpdate(mru.Girl);
			CostUpDate();
			DataListDisp(DATALIST.NONE);
			mStepNow = FriendSetUp.STEP.IDOL;
		break;
		}
	}
	
	//--------------------------------------------

	//  初期化
	public override void ResourceLoad()
	{
		// Panels stay undrawn until DispStart; the five players arrive through loader callbacks,
		// so mAe entries stay null until the loader finishes.
		mDispOn = false;
		mAe = new Garrimex.AePlayer[(int)FriendSetUp.AEDATA.MAX];
		
		Loader.AePlayer.CreateAsync("Ae/TeamUnit", "Atlas/Team", (ap) =>
		{
			mAe[(int)AEDATA.UNIT] = ap;
		});

		Loader.AePlayer.CreateAsync("Ae/TeamUnitGirls", "Atlas/Team", (ap) =>
		{
			mAe[(int)AEDATA.GIRL] = ap;
		});

		Loader.AePlayer.CreateAsync("Ae/TeamUnitGG", "Atlas/Team", (ap) =>
		{
			mAe[(int)AEDATA.GEAR] = ap;
		});

		Loader.AePlayer.CreateAsync("Ae/TeamUnitArms", "Atlas/Team", (ap) =>
		{
			mAe[(int)AEDATA.WEAPON1] = ap;
		});

		Loader.AePlayer.CreateAsync("Ae/TeamUnitArms", "Atlas/Team", (ap) =>
		{
			mAe[(int)AEDATA.WEAPON2] = ap;
		});
		
		Loader.Atlas.CreateAsync("Atlas/CommonIcon/WeaponIcon", atlas =>
		{
			m_IconAtlas = atlas;
		});

		// ロード開始
		TeamUnit mru = UserData.Reserve;
		// Copies each reserve entry into mUnit slot by slot, then queues the atlases those entries
		// need so DispStart can draw them.
		mUnit.SetGirl(mru.Girl);
		mUnit.SetRobot(mru.Robot, false);
		mUnit.SetArms(0, mru.Arms[0]);
		mUnit.SetArms(1, mru.Arms[1]);
		if(mUnit.Girl != null)
		{
			Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID));
		}
		if(mUnit.Robot != null)
		{
			Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mUnit.Robot.RID));
			Loader.Atlas.CreateAsync(OriginData.RobotToGGListPath(mUnit.Robot.RID));
		}
		if(mUnit.Arms[0] != null)
		{
			Loader.Atlas.CreateAsync("Atlas/ArmsTeam/"+ mUnit.Arms[0].AID);
		}
		if(mUnit.Arms[1] != null)
		{
			Loader.Atlas.CreateAsync("Atlas/ArmsTeam/"+ mUnit.Arms[1].AID);
		}
		
		mGirlsStatus = new GirlsStatus();
		mArmsStatus = new ArmsStatus();
		mGearStatus = new GearStatus();
		// The girl and robot status screens share mUnit, so they see the same working unit this
		// room edits.
		mGirlsStatus.ReserveUnit = mUnit;
		mGearStatus.ReserveUnit = mUnit;
	}
	
	//  終了
	public override void ResourceDelete()
	{
		// Releases every Ae player and the icon atlas; the team atlas reference is only dropped,
		// and each list and status screen that was created is destroyed.
		if(mAe != null)
		{
			for(int i = 0; i < mAe.Length; i++)
			{
				if(mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		
		if(m_IconAtlas != null)
		{
			m_IconAtlas.Delete();
			m_IconAtlas = null;
		}
		
		m_TeamAtlas = null;
		if(mGirlsList != null)
		{
			mGirlsList.Destroy();
			mGirlsList = null;
		}
		if(mGirlsStatus != null)
		{
			mGirlsStatus.Delete();
			mGirlsStatus = null;
		}
		if(mArmsList != null)
		{
			mArmsList.Destroy();
			mArmsList = null;
		}
		if(mArmsStatus != null)
		{
			mArmsStatus.Delete();
			mArmsStatus = null;
		}
		if(mRobotList != null)
		{
			mRobotList.Destroy();
			mRobotList = null;
		}
		if(mGearStatus != null)
		{
			mGearStatus.Delete();
		}
	}
	
	//------------------------
	// ルーム呼び出し
	//------------------------
	//  開始設定
	public override void DispStart()
	{
		// Must run after ResourceLoad's loads finish, since it indexes mAe directly; the team
		// atlas is created synchronously here.
		mDispOn = true;
		FriendSetUp.sStatusDispEnable = true;
		m_TeamAtlas = Loader.Atlas.Create("Atlas/Team", true);
		
		MainMenu.TEvParam("ReturnButton", "Team", 5, true, true, true);
	    MainMenu.TEvParam("TeamButton", "Team", 5, true, true, true);
		
		int[] iii = new int[4];
		// GetUseCost fills four totals for the unit, written to the four resource layers in index
		// order 0 to 3.
		GameCalc.GetUseCost(mUnit, ref iii);
		mAe[(int)AEDATA.UNIT]["Graviton"].String  = iii[0].ToString();
		mAe[(int)AEDATA.UNIT]["Photon"].String    = iii[1].ToString();
		mAe[(int)AEDATA.UNIT]["Raremetal"].String = iii[2].ToString();
		mAe[(int)AEDATA.UNIT]["Nanomachine"].String = iii[3].ToString();
		
		string[] tmp = new string[]{
			"UnitSaveButton",
			"UnitLoadButton",
			"UnitAutoButton",
			
			"HintFont",
			"HintLine1",
			"HintLine2",
			"HintLine3",
			"HintLine4",
			"HintLine5",
			};
		// Hides the save, load and auto buttons and the hint text that this reserve screen does
		// not use.
		foreach(var i in tmp)
			mAe[(int)AEDATA.UNIT][i].Visible = false;

		AeSetGirl(mUnit.Girl, mAe[(int)AEDATA.GIRL], m_TeamAtlas);
		AeSetGG(mUnit.Robot, mAe[(int)AEDATA.GEAR], m_TeamAtlas);
		AeSetArms(mUnit.Arms[0], mAe[(int)AEDATA.WEAPON1], m_TeamAtlas, mUnit.FixdArms[0]);
		AeSetArms(mUnit.Arms[1], mAe[(int)AEDATA.WEAPON2], m_TeamAtlas, mUnit.FixdArms[1]);
		
		mAe[(int)AEDATA.UNIT]["UnitNo"].String = "Reserve";
		// Nests the two weapon players inside the unit player, which is why UpdateMain never calls
		// Disp on them.
		mAe[(int)AEDATA.UNIT]["MainArms"] = new Garrimex.AeLayerAe(mAe[(int)FriendSetUp.AEDATA.WEAPON1]);
		mAe[(int)AEDATA.UNIT]["SubArms"] = new Garrimex.AeLayerAe(mAe[(int)FriendSetUp.AEDATA.WEAPON2]);
		
		ShutterUpdate(mUnit.Girl);
		DataListDisp(DATALIST.NONE);
		DispOnOff(true);
		base.SetActive( true );
		
	}
		
	//  終了設定
	public override void DispEnd()
	{
		// Turns input off first, then closes any status screen still open so it does not outlive
		// the room.
		base.SetActive( false );
		mAe[(int)AEDATA.UNIT].Stop();

		if (mGirlsStatus != null && mGirlsStatus.IsActive)
		{
			mGirlsStatus.DispOff();
		}
		if (mArmsStatus != null && mArmsStatus.IsActive)
		{
			mArmsStatus.DispOff();
		}
		if (mGearStatus != null && mGearStatus.IsActive == true)
		{
			mGearStatus.DispOff();
		}
	}
	
	//  更新開始設定
	public override void UpdateStart()
	{
		// Entering update always restarts at IDOL with no room change pending.
		IsActive = true;
		mStepNow = STEP.IDOL;
		ChangeRoom = -1;
	}
	
	//  更新終了設定
	public override void UpdateEnd()
	{
		IsActive = false;
		mStepNow = STEP.NONE;
		ChangeRoom = -1;
	}
	
	//------------------------
	// 報告関連
	//------------------------
	// 戻るボタン
	public override void ReturnEnd()
	{
		// Only raises a flag; the current step decides what back means.
		mReturn = true;
	}
	
	//------------------------
	// オンオフ関連
	//------------------------
	// ディスプレイ前開き非表示処理
	private void DispOnOff(bool flag)
	{
		// Starts or stops all five panel players together; lists and full-screen status screens
		// call it with false to clear the panels.
		if(flag == true)
		{
			mAe[(int)AEDATA.UNIT].Play();
			mAe[(int)AEDATA.GIRL].Play();
			mAe[(int)AEDATA.GEAR].Play();
			mAe[(int)AEDATA.WEAPON1].Play();
			mAe[(int)AEDATA.WEAPON2].Play();
		}
		else
		{
			mAe[(int)AEDATA.UNIT].Stop();
			mAe[(int)AEDATA.GIRL].Stop();
			mAe[(int)AEDATA.GEAR].Stop();
			mAe[(int)AEDATA.WEAPON1].Stop();
			mAe[(int)AEDATA.WEAPON2].Stop();
		}
	}
	
	//------------------------
	// リスト関連
	//------------------------
	// 女の子ステータス
	private void OpenGirlStatus(int index, string gid)
	{
		// List mode: unlocked so the screen can page through the list's array starting at index;
		// the list is paused instead of the panels, which are already stopped.
		mGirlsStatus.Lock = false;
		mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
		mGirlsStatus.Index = index;
		mGirlsStatus.GirlLoadAsync(gid);
		mGirlsStatus.DispOn();
		mGirlsStatus.JumpToStarBadgeShop = ShopJump;
		mGirlsList.Stop();
	}
	/// <summary>
	/// Panel mode: a one-item array, locked at index 0, and the panels are stopped while the screen
	/// is open.
	/// </summary>
	private void OpenGirlStatus(HoldGirl girl)
	{
		mGirlsStatus.Lock = true;
		mGirlsStatus.Girls = new HoldGirl[]{ girl };
		mGirlsStatus.Index = 0;
		mGirlsStatus.GirlLoadAsync(girl.GID);
		mGirlsStatus.DispOn();
		mGirlsStatus.JumpToStarBadgeShop = ShopJump;
		DispOnOff(false);
	}
	
	private void ShopJump()
	{
		// Called from the girl status screen. Without a flagship it routes to the MESSAGE_ERR1
		// dialog; otherwise it asks Team to end into the star badge shop scene, keeping the room
		// active so the change can proceed.
		mStepNow = FriendSetUp.STEP.NONE;
		
		if(Team.CheckFlagShip() == false)
		{
			mStepNow = FriendSetUp.STEP.MESSAGE_ERR1;
		}
		else
		{
			ChangeScene = "StarBadgeShop";
			Team.NextScene = ChangeScene;
			Team.Step = Team.STEP.END;
			Team.mUseLoader = true;
			IsActive = true;
		}
	}
	
	// 兵装ステータス
	private void OpenArmsStatus(int index, string aid)
	{
		// Arms list mode, mirroring the girl version: unlocked browsing over the list's array,
		// list paused.
		mArmsStatus.Lock = false;
		mArmsStatus.Arms = mArmsList.GetArmsArray();
		mArmsStatus.Index = index;
		mArmsStatus.ArmsLoadAsync(aid);
		mArmsStatus.DispOn();
		mArmsList.Stop();
	}
	private void OpenArmsStatus(HoldArms arms)
	{
		// Arms panel mode: one locked item built from the slot's arms, panels stopped.
		mArmsStatus.Lock = true;
		mArmsStatus.Arms = new HoldArms[1];
		mArmsStatus.Arms[0] = arms;
		mArmsStatus.Index = 0;
		mArmsStatus.ArmsLoadAsync(arms.AID);
		mArmsStatus.DispOn();
		DispOnOff(false);
	}
	
	// GG
	private void OpenRobotStatus(int index, string rid)
	{
		// Robot list mode: browses the list's robot array from the tapped index.
		mGearStatus.Lock = false;
		mGearStatus.Robot = mRobotList.GetGGArray();
		mGearStatus.Index = index;
		mGearStatus.RobotLoadAsync(rid);
		mGearStatus.DispOn();
		mRobotList.Stop();
	}
	
	private void OpenRobotStatus(HoldRobot robot)
	{
		mGearStatus.Lock = true;
		// Panel mode fetches held robots matching the RID, team number and position of the unit's
		// robot rather than using it directly; Index 0 assumes at least one match.
		mGearStatus.Robot = UserData.Robots.GetHoldRobot(a => a != null
							&& a.RID == robot.RID
							&& a.TeamNo == robot.TeamNo
							&& a.TeamPos == robot.TeamPos).ToArray();
		mGearStatus.Index = 0;
		mGearStatus.RobotLoadAsync(robot.RID);
		mGearStatus.DispOn();
		DispOnOff(false);
	}
	
	//  リスト表示セットアップ
	private void DataListDisp(DATALIST list)
	{		
		// Switching to the list already shown is a no-op, so the list is not rebuilt or replayed.
		if(mDataList == list)
			return;
		
		mDataList = list;

		MainMenu.TEvParam("ReturnButton", "Return", 5, true, true, true);
		MainMenu.TEvParam("TeamButton", "Team", 5, true, true, true);

		switch(mDataList)
		{
		case DATALIST.NONE:
			// Closing: pauses whichever lists exist and replays the panels.
			if(mGirlsList != null)
				mGirlsList.Stop();
			if(mArmsList != null)
				mArmsList.Stop();
			if(mRobotList != null)
				mRobotList.Stop();
			DispOnOff(true);
		break;
		
		case DATALIST.GIRL:
			DispOnOff(false);
			var g = mUnit.Girl;
			// The current girl is left out so the player can only pick a different one; a null
			// current girl lets every held girl through.
			mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(a => a != null && (g == null || a != g)));
			mGirlsList.Compare = mUnit.Girl;
			mGirlsList.Play();
		break;

		case DATALIST.GEAR:
			DispOnOff(false);
			// Only robots of the girl's robot type other than the current robot are offered; this
			// reads mUnit.Girl, which the shutter check in IDOL keeps set.
			mRobotList.SetBaseList(UserData.Robots.GetHoldRobot(a => a != null
					&& (uint)a.RobotType == (uint)(mUnit.Girl.RobotType) && a != mUnit.Robot));
			mRobotList.Compare = mUnit.Robot;
			mRobotList.Play();
		break;

		case DATALIST.ARMS1:
		case DATALIST.ARMS2:
			DispOnOff(false);
			{
				var g2 = mUnit.Girl;
				// Slot 1 wants main-equippable arms and slot 2 sub-equippable ones; arms RobotType
				// is a bitmask, e.g. girl type 2 tests bit 4, which arms mask 5 (binary 101)
				// passes. Arms already in either slot are excluded.
				mArmsList.SetBaseList(UserData.Arms.GetHoldArms(a => a != null
					&& (mDataList == DATALIST.ARMS1 ? a.IsEquipMain : a.IsEquipSub)
					&& (a.RobotType & (1 << (int)g2.RobotType)) != 0
					&& a != mUnit.Arms[0]
					&& a != mUnit.Arms[1]
					));
			}
			// Compare gets the arms in the slot being edited.
			if(mDataList == DATALIST.ARMS1)
				mArmsList.Compare = mUnit.Arms[0];
			else
				mArmsList.Compare = mUnit.Arms[1];
			mArmsList.Play();
		break;
		}
	}

	//------------------------
	// 各AeLayer処理系
	//------------------------
	private void CostUpDate()
	{
		// 使用コスト系
		int[] iii = new int[4];
		// Recomputes the four unit cost totals after any slot change.
		GameCalc.GetUseCost(mUnit, ref iii);
		mAe[(int)AEDATA.UNIT]["Graviton"].String = iii[0].ToString();
		mAe[(int)AEDATA.UNIT]["Photon"].String = iii[1].ToString();
		mAe[(int)AEDATA.UNIT]["Raremetal"].String = iii[2].ToString();
		mAe[(int)AEDATA.UNIT]["Nanomachine"].String = iii[3].ToString();
	}
	
	//  破棄
	public virtual void Delete()
	{
		// Deletes every Ae player and then clears the loader's Ae player store.
		if(mAe != null)
		{
			for(int i = 0; i < mAe.Length; i++)
			{
				if(mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		Loader.AePlayer.Clear();
	}
	
	#region AE反映

	public void AeSetGirl( HoldGirl girl, Garrimex.AePlayer aeplayer , Garrimex.Atlas atlas )
	{
		aeplayer["LeaderMark"].Visible = false;
		// Maps each status layer prefix to the system text key shown as its label.
		var type_name = new Dictionary<string, string>()
		{
			{ "Physical"	, "TEAM_STATUS_PHYSICAL" },
			{ "Energy"		, "TEAM_STATUS_ENERGY"   },
			{ "Gravity"		, "TEAM_STATUS_GRAVITY"  },
			{ "Shoot"		, "TEAM_STATUS_SHOOT"    },
			{ "Melee"		, "TEAM_STATUS_MELEE"    },
			{ "Defense"		, "TEAM_STATUS_ARMOR"    },
			{ "Search"		, "TEAM_STATUS_SEARCH"   },
			{ "Elect"		, "TEAM_STATUS_ELECT"    },
			{ "Dexterity"	, "TEAM_STATUS_DEXTERITY" },
			{ "Lucky"		, "TEAM_STATUS_LUCKY"     },
		};
		
		if(girl != null)
		{
			// Texture suffix is the robot type plus one, e.g. RobotType 0 picks "UnitTypeCell5_1".
			var type = (int)girl.RobotType + 1;
			aeplayer["EmptyMark"].Visible = false;
			aeplayer["GirlsTeam"] = Loader.Atlas.Create(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID), true)[0];
			aeplayer["EnergyOut"].Visible = girl.Stamina <= 1 ? true : false;
			aeplayer["GirlsName"].Visible = true;
			aeplayer["GirlsName"].String = girl.Name;
			aeplayer["TypeFrameL"].Visible = true;
			aeplayer["TypeFrameL"].Texture = atlas["UnitTypeCell5_" + type];
			aeplayer["TypeFrameC"].Visible = true;
			aeplayer["TypeFrameC"].Texture = atlas["UnitTypeCell6_" + type];
			aeplayer["TypeFrameR"].Visible = true;
			aeplayer["TypeFrameR"].Texture = atlas["UnitTypeCell5_" + type];
			// The type badge layers live on the unit player, not on the girl's own player.
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeFont"].Visible = true;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeFont"].Texture = atlas["UnitTypeFont_" + type];
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeBase"].Visible = true;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeBase"].Texture = atlas["UnitTypeCell4_" + type];
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellL"].Visible = true;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellL"].Texture = atlas["UnitTypeCell3_" + type];
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellC"].Visible = true;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellC"].Texture = atlas["UnitTypeCell2_" + type];
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellR"].Visible = true;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellR"].Texture = atlas["UnitTypeCell1_" + type];
			aeplayer["LeaderMark"].Visible = false;
			aeplayer["SGLvFont"].Visible = true;
			aeplayer["SGLvFont"].Texture = girl.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
			aeplayer["LvBase"].Visible = true;
			aeplayer["SGLV"].Visible = true;
			aeplayer["SGLV"].String = girl.Level.ToString();
			aeplayer["SGLV"].Color = girl.IsLevelMax ? UnityEngine.Color.red : UnityEngine.Color.white;
			aeplayer["SGLvMax"].Visible = girl.IsLevelMax ? true : false;
			// Replaces the layer with a mirrored gauge whose rate is the girl's progress through
			// her current level.
			aeplayer["ExpGage"] = new AeLayerGaugeMirror(atlas["ExpGage"]);
			(aeplayer["ExpGage"] as AeLayerGaugeMirror).Rate = OriginData.ExpGirls.GetPer(girl.Level, girl.Experience);
			aeplayer["ExpGageHoleR"].Visible = true;
			aeplayer["ExpGageHoleL"].Visible = true;
			aeplayer["ExpGageHoleC"].Visible = true;
			aeplayer["DraftCrown"].Visible = false;
			aeplayer["DraftNum"].Visible = false;
			aeplayer["FindMark"].Visible = girl.Find > 0 ? true : false;
			aeplayer["FindNum"].Visible = girl.Find > 0 ? true : false;
			aeplayer["FindNum"].String = girl.Find > 0 ? girl.Find.ToString() : string.Empty;
			foreach(var i in type_name.Keys)
			{
				aeplayer[i + "Font"].Visible = true;
				aeplayer[i + "Font"].String = OriginData.SysTexts[type_name[i]];
			}
			// With a non-empty master id each stat gains round(base × master param × 0.01), e.g.
			// base 40 with param 25 gives 10, before the sum is ranked into a "StaRank0" texture.
			var master = girl.CheckRobotUserID(mUnit);
			foreach(var i in girl.DicStatus.Keys)
			{
				var mplus = 0;
				if(string.IsNullOrEmpty(master) == false)
					mplus = Mathf.RoundToInt(girl.DicStatus[i]() * OriginData.RobotsUsers[master].GetParam(i) * 0.01f);
				aeplayer[i].Visible = true;
				aeplayer[i].Texture = atlas["StaRank0" + GameCalc.GirlParameterRank(i, girl.DicStatus[i]() + girl.DicBonusStatus[i]() + mplus)];
			}
			// Eight star slots; with Rank 3 slots 1 to 3 show the filled star and 4 to 8 are
			// hidden.
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = i <= girl.Rank ? true : false;
				aeplayer["Rank" + i].Texture = i <= girl.Rank ? atlas["ListRarityStar2"] : atlas["ListRarityStar1"];
			}
			for(int i = 1; i <= 5; i++)
			{
				aeplayer["StaminaChip" + i].Visible = i <= girl.Stamina;
			}
		}
		else
		{
			// Empty slot: shows the empty mark and hides every girl layer and the unit player's
			// type badge.
			aeplayer["LeaderMark"].Visible = false;
			aeplayer["EnergyOut"].Visible = false;
			aeplayer["EmptyMark"].Visible = true;
			aeplayer["GirlsTeam"].Visible = false;
			aeplayer["GirlsName"].Visible = false;
			aeplayer["LvBase"].Visible = false;
			aeplayer["TypeFrameL"].Visible = false;
			aeplayer["TypeFrameC"].Visible = false;
			aeplayer["TypeFrameR"].Visible = false;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeFont"].Visible = false;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeBase"].Visible = false;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellL"].Visible = false;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellC"].Visible = false;
			mAe[(int)FriendSetUp.AEDATA.UNIT]["TypeCellR"].Visible = false;
			aeplayer["SGLvFont"].Visible = false;
			aeplayer["SGLV"].Visible = false;
			aeplayer["SGLvMax"].Visible = false;
			aeplayer["ExpGage"].Visible = false;
			aeplayer["ExpGageHoleR"].Visible = false;
			aeplayer["ExpGageHoleL"].Visible = false;
			aeplayer["ExpGageHoleC"].Visible = false;
			aeplayer["DraftCrown"].Visible = false;
			aeplayer["DraftNum"].Visible = false;
			aeplayer["FindMark"].Visible = false;
			aeplayer["FindNum"].Visible = false;
			foreach(var i in type_name.Keys)
			{
				aeplayer[i + "Font"].Visible = false;
				aeplayer[i].Visible = false;
			}
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = false;
			}
			for(int i = 1; i <= 5; i++)
			{
				aeplayer["StaminaChip" + i].Visible = false;
			}
		}
	}
	public void AeSetGG( HoldRobot robot, Garrimex.AePlayer aeplayer, Garrimex.Atlas atlas )
	{
		if(robot != null)
		{
			int type = (int)(robot.RobotType) + 1;
			aeplayer["GGTeam"] = Loader.Atlas.Create(OriginData.RobotsToTeamAtlasId(robot.RID), true)[0];
			aeplayer["TypeFrameL"].Texture	= atlas["UnitTypeCell5_" + type];
			aeplayer["TypeFrameC"].Texture	= atlas["UnitTypeCell6_" + type];
			aeplayer["TypeFrameR"].Texture	= atlas["UnitTypeCell5_" + type];
			aeplayer["GGLvFont"].Texture	= robot.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
			aeplayer["GGLV"].Color			= robot.IsLevelMax ? UnityEngine.Color.red : UnityEngine.Color.white;
			AeLayerGauge gauge;
			// HP ratio picks the state; textures use state plus one and the gauge uses the same
			// float ratio, e.g. 30 of 120 HP gives 0.25.
			var hpstate					    = GameCalc.GetHpState((float)robot.HpNow / (float)robot.HpMax);
			gauge 							= new AeLayerGauge( atlas["TeamHpBar_" + (1 + (int)hpstate)] );
			gauge.Rate						= (float)(robot.HpNow / (float)robot.HpMax);
			aeplayer["RobotHPBar"] 			= gauge;
			aeplayer["RobotHPBarBase"].Visible	= true;
			aeplayer["RobotHPBarBase"].Texture	= atlas["TeamHpBarBase_"  + (1 + (int)hpstate)];
			aeplayer["GGHp"].Color = OriginData.StateToHpColor(hpstate);
			aeplayer["GGHp"].Visible		= true;
			aeplayer["GGHp"].String			= robot.HpNow.ToString();
			aeplayer["GGMaxHp"].Color = OriginData.StateToHpColor(hpstate);
			aeplayer["GGMaxHp"].Visible		= true;
			aeplayer["GGMaxHp"].String		= robot.HpMax.ToString();
			aeplayer["RepairGG"].Visible	= robot.IsRepair ? true : false;
			aeplayer["BrokenGG"].Visible	= !robot.IsRepair && robot.IsBroken ? true : false;
			// Stars above RankMax are hidden, above the current Rank use star 1, between RankMin
			// and Rank star 3, up to RankMin star 2; e.g. RankMin 2, Rank 4, RankMax 6 gives 2, 2,
			// 3, 3, 1, 1, hidden, hidden.
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = true;
				if(OriginData.Robots[robot.RID].RankMax < i) {
					aeplayer["Rank" + i].Visible = false;
				}
				else if(robot.Rank < i) {
					aeplayer["Rank" + i] = atlas["ListRarityStar1"];
				}
				else if(OriginData.Robots[robot.RID].RankMin < i) {
					aeplayer["Rank" + i] = atlas["ListRarityStar3"];
				}
				else {
					aeplayer["Rank" + i] = atlas["ListRarityStar2"];
				}
			}
			
			// A master id adds a percentage bonus to armor and thruster, and any positive bonus
			// recolours that value.
			var master = robot.CheckRobotUserID(mUnit);
			int ammoplus = 0;
			int thrustplus = 0;
			
			aeplayer["Armor"].Color    = Garrimex.ColorEx.White;
			aeplayer["Thruster"].Color = Garrimex.ColorEx.White;
			
			if(string.IsNullOrEmpty(master) == false)
			{
				ammoplus   = Mathf.RoundToInt(robot.Armor    * OriginData.RobotsUsers[master].GetParam("Armor"   ) * 0.01f);
				thrustplus = Mathf.RoundToInt(robot.Thruster * OriginData.RobotsUsers[master].GetParam("Thruster") * 0.01f);
				
				if(ammoplus > 0)
					aeplayer["Armor"].Color    = new Garrimex.ColorEx(0xFF00FFu);
				if(thrustplus > 0)
					aeplayer["Thruster"].Color = new Garrimex.ColorEx(0xFF00FFu);
			}
			
			aeplayer["ArmorFont"].Visible	 = true;
			aeplayer["ArmorFont"].String     = OriginData.SysTexts["TEAM_STATUS_DEFENSE"];
			aeplayer["Armor"].Visible	 	 = true;
			aeplayer["Armor"].String         = (robot.Armor    + ammoplus).ToString();
			
			aeplayer["ThrusterFont"].Visible = true;
			aeplayer["ThrusterFont"].String  = OriginData.SysTexts["TEAM_STATUS_THRUSTER"];
			aeplayer["Thruster"].Visible	 = true;
			aeplayer["Thruster"].String	     = (robot.Thruster + thrustplus).ToString();
			
			// Three skill slots; "NONE" hides the slot and clears its text.
			for(int i = 0; i < 3; i++) {
				string sk = robot.GetSkill(i);
				aeplayer["GGSkill" + (1 + i)].Visible = sk != "NONE" ? true : false;
				aeplayer["GGSkill" + (1 + i)].String  = sk != "NONE" ? OriginData.RobotSkills[sk].Name : string.Empty;
			}
		}
		else
		{
			aeplayer["RobotHPBarBase"].Visible = false;
			aeplayer["GGHp"].Visible = false;
			aeplayer["GGMaxHp"].Visible = false;
			aeplayer["RobotHPBarBase"].Visible = false;
			aeplayer["RobotHPBar"].Visible = false;
			aeplayer["BrokenGG"].Visible = false;
			aeplayer["RepairGG"].Visible = false;
			aeplayer["ArmorFont"].Visible = false;
			aeplayer["Armor"].Visible = false;
			aeplayer["ThrusterFont"].Visible = false;
			aeplayer["Thruster"].Visible = false;
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = false;
			}
			for(int i = 0; i < 3; i++)
			{
				aeplayer["GGSkill" + (1 + i)].Visible = false;
			}
		}
		// Layers that depend only on whether a robot is set are handled once for both branches;
		// the graviton, photon and raremetal icons are always hidden on this panel.
		aeplayer["GGTeam"].Visible = robot != null ? true : false;
		aeplayer["GGName"].String = robot != null ? robot.ModelNo + "　" + robot.Name : string.Empty;
		aeplayer["EmptyGG"].Visible = robot != null ? false : true;
		aeplayer["TypeFrameL"].Visible = robot != null ? true : false;
		aeplayer["TypeFrameC"].Visible = robot != null ? true : false;
		aeplayer["TypeFrameR"].Visible = robot != null ? true : false;
		aeplayer["GGLvFont"].Visible = robot != null ? true : false;
		aeplayer["GGLV"].String = robot != null ? robot.Level.ToString() : string.Empty;
		aeplayer["GGLvBase"].Visible = robot != null ? true : false;
		aeplayer["GGLvMax"].Visible = robot != null && robot.IsLevelMax == true ? true : false;
		aeplayer["HPBaseL"].Visible = robot != null ? true : false;
		aeplayer["HPBaseC"].Visible = robot != null ? true : false;
		aeplayer["HPBaseR"].Visible = robot != null ? true : false;
		aeplayer["Nanomachine"].Visible = robot != null ? true : false;
		aeplayer["CostNum"].String = robot != null ? robot.Consumption.ToString() : string.Empty;
		aeplayer["Graviton"].Visible = false;
		aeplayer["Photon"].Visible = false;
		aeplayer["Raremetal"].Visible = false;
	}
	
	public void AeSetArms( HoldArms arms, Garrimex.AePlayer aeplayer, Garrimex.Atlas atlas, HoldArms fixed_arms )
	{
		// A slot counts as filled only when the arms has an AID, since the atlas path and master
		// data lookup both use it.
		if(arms != null && arms.AID != null)
		{
			aeplayer["ArmsTeam"] = Loader.Atlas.Create("Atlas/ArmsTeam/" + arms.AID, true)[0];
			
			// Attribute and range icons are shown only for non-negative values, with textures
			// indexed from 1.
			if(arms.Element >= 0)
			{
				aeplayer["AttributeIcon"].Visible = true;
				aeplayer["AttributeIcon"].Texture = atlas["AttributeIcon_" + ((int)arms.Element + 1)];
			}
			if(arms.RangeCrt >= 0)
			{
				aeplayer["RangeIcon"].Visible = true;
				aeplayer["RangeIcon"].Texture = atlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms.RangeCrt) + 1)];
			}
			DataArm data_arms = OriginData.Arms[arms.AID];
			
			// The icon comes from the weapon icon atlas loaded in ResourceLoad; one of three value
			// labels is then shown by icon kind.
			aeplayer["WeaponIcon"] = m_IconAtlas[OriginData.WeaponIconPath[data_arms.Icon]];
			aeplayer["DpsFont"].Visible = aeplayer["ShieldFont"].Visible = aeplayer["ElectronFont"].Visible = false;
			if(data_arms.Icon == WEAPON_ICON.SHIELD)
			{
				aeplayer["ShieldFont"].Visible = true;
			}
			else if(data_arms.Icon == WEAPON_ICON.DEVICE || data_arms.Icon == WEAPON_ICON.INTERRUPTION)
			{
				aeplayer["ElectronFont"].Visible = true;
			}
			else
			{
				aeplayer["DpsFont"].Visible = true;
			}
			
			// Shields, devices and interruption arms show no range.
			aeplayer["RangeFont"].String = data_arms.Icon == WEAPON_ICON.SHIELD || data_arms.Icon == WEAPON_ICON.DEVICE || data_arms.Icon == WEAPON_ICON.INTERRUPTION 
			? string.Empty : OriginData.SysTexts["TEAM_STATUS_RANGE"];
			aeplayer["RangeMax"].String = data_arms.Icon == WEAPON_ICON.SHIELD || data_arms.Icon == WEAPON_ICON.DEVICE || data_arms.Icon == WEAPON_ICON.INTERRUPTION 
			? string.Empty : arms.RangeMax.ToString() + 'm';
			aeplayer["Dps"].String = GameCalc.GetArmsDps(data_arms, arms.Version).ToString();
			aeplayer["CompanyLogo"].Visible = arms.Maker >= 0 ? true : false;
			if(arms.Maker >= 0) {
				aeplayer["CompanyLogo"].Texture = atlas["CompanyLogo_" + ((int)arms.Maker + 1)];
			}
			// Same star rule as robots, using the master data's Rank instead of the held item's.
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = true;
				if(data_arms.RankMax < i) {
					aeplayer["Rank" + i].Visible = false;
				}
				else if(data_arms.Rank < i) {
					aeplayer["Rank" + i] = atlas["ListRarityStar1"];
				}
				else if(data_arms.RankMin < i) {
					aeplayer["Rank" + i] = atlas["ListRarityStar3"];
				}
				else {
					aeplayer["Rank" + i] = atlas["ListRarityStar2"];
				}
			}
			for(int i = 0; i < 3; i++)
			{
				string s = OriginData.Arms[arms.AID].Skill[i];
				aeplayer["Skill" + (1 + i)].Visible = s != null && s != "NONE" ? true : false;
				if(s != null && s != "NONE")
				{
					aeplayer["Skill" + (1 + i)].String = OriginData.ArmSkills[s].Name;
				}
			}
			// Shows only the resource icon whose type matches the arms' resource type.
			foreach(var type in UserData.Resource.Types)
			{
				aeplayer[type].Visible = UserData.Resource[type].TYPE == data_arms.ResourceType;
			}
			aeplayer["CostNum"].String = data_arms.ResourceUse.ToString();
		}
		else
		{
			aeplayer["Nanomachine"].Visible = false;
			aeplayer["Graviton"].Visible = false;
			aeplayer["Photon"].Visible = false;
			aeplayer["Raremetal"].Visible = false;
			aeplayer["CostNum"].String = string.Empty;
			aeplayer["DpsFont"].Visible = false;
			aeplayer["ShieldFont"].Visible = false;
			aeplayer["ElectronFont"].Visible = false;
			aeplayer["AttributeIcon"].Visible = false;
			aeplayer["RangeIcon"].Visible = false;
			aeplayer["CompanyLogo"].Visible = false;
			for(int i = 1; i <= 8; i++)
			{
				aeplayer["Rank" + i].Visible = false;
			}
			for(int i = 0; i < 3; i++)
			{
				aeplayer["Skill" + (1 + i)].Visible = false;
			}
			aeplayer["RangeFont"].String = string.Empty;
			aeplayer["RangeMax"].String = string.Empty;
		}
		// The fixed-arms flag swaps the regular labels and frames for custom ones and hides
		// ChangeBtn, which IDOL checks before opening the arms list.
		aeplayer["ArmsTeam"].Visible = arms != null ? true : false;
		aeplayer["ArmsName"].String = arms != null ? arms.Name : string.Empty;
		aeplayer["EmptyArms"].Visible = arms != null ? false : true;
		aeplayer["WeaponIcon"].Visible = arms != null ? true : false;
		aeplayer["Dps"].Visible = arms != null ? true : false;
		aeplayer["DpsCell1"].Visible = arms != null ? true : false;
		aeplayer["DpsCell2"].Visible = arms != null ? true : false;
		aeplayer["DpsCell3"].Visible = arms != null ? true : false;
		aeplayer["DpsCell4"].Visible = arms != null ? true : false;
		aeplayer["DpsCell5"].Visible = arms != null ? true : false;
		aeplayer["CustomLabel1"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomLabel2"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomLabel3"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomFrame1"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomFrame2"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomFrame3"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomFrame4"].Visible = fixed_arms != null ? true : false;
		aeplayer["CustomFrame5"].Visible = fixed_arms != null ? true : false;
		aeplayer["ChangeBtn"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Label1"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Label2"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Label3"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Label4"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Label5"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Frame1"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Frame2"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Frame3"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Frame4"].Visible = fixed_arms != null ? false : true ;
		aeplayer["Frame5"].Visible = fixed_arms != null ? false : true ;
	}

	private void ShutterUpdate(HoldGirl girl)
	{
		// Both weapon players come from the same layout, so both use the "ShutterArms1" layer
		// names.
		if(mAe[(int)AEDATA.GEAR] != null)
		{
			mAe[(int)AEDATA.GEAR]["ShutterGGT"].Visible = girl == null;
			mAe[(int)AEDATA.GEAR]["ShutterGGB"].Visible = girl == null;
		}
		if(mAe[(int)AEDATA.WEAPON1] != null)
		{
			mAe[(int)AEDATA.WEAPON1]["ShutterArms1T"].Visible = girl == null;
			mAe[(int)AEDATA.WEAPON1]["ShutterArms1B"].Visible = girl == null;
		}
		if(mAe[(int)AEDATA.WEAPON2] != null)
		{
			mAe[(int)AEDATA.WEAPON2]["ShutterArms1T"].Visible = girl == null;
			mAe[(int)AEDATA.WEAPON2]["ShutterArms1B"].Visible = girl == null;
		}
		// Shutter state follows the girl slot; IDOL reads this flag to block robot and arms picks.
		mShutterFlag = false;
		if(girl == null)
		{
			mShutterFlag = true;
		}
	}
	
	//  リスト処理
	private void ListDisp(DATALIST status)
	{
		// Handles taps on the list currently shown; cases match the DATALIST values set by
		// DataListDisp.
		switch(status)
		{
		case DATALIST.GIRL:
			mGirlsList.Main();
			if(mGirlsList.TapGirl() != null)
			{
				var cell = mGirlsList.TapGirl();
				var girl = cell.Girl;
				// Tapping the girl already in the unit just closes the list and returns to IDOL.
				if(mUnit.Girl != null && girl.DUID == mUnit.Girl.DUID)
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.MESSAGE_END;
					DataListDisp(DATALIST.NONE);
				
					mStepOld = STEP.LIST;
					if(mDataList == DATALIST.NONE)
					{
						mStepOld = STEP.IDOL;
					}
				}
				else
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.RELOAD;
					mGirlsList.StopMaking();
					// A new girl clears robot and both arms, then takes her equipment set 0 for
					// each slot it fills, and RELOAD redraws everything.
					mUnit.SetGirl(girl);
					mUnit.DelRobot(false);
					mUnit.DelArms(0, false);
					mUnit.DelArms(1, false);
					if(girl.Equip.IsSet == true)
					{
						var robot = mUnit.Girl.GetEquipRobot(0, false);
						if(robot != null)
							mUnit.SetRobot(robot, false);
						var arms = mUnit.Girl.GetEquipArms(0, 0, false);
						if(arms != null)
							mUnit.SetArms(0, arms);
						arms = mUnit.Girl.GetEquipArms(1, 0, false);
						if(arms != null)
							mUnit.SetArms(1, arms);
					}
				}
			}
			else if(mGirlsList.LongTapGirl() != null && sStatusDispEnable == true)
			{
				// Long tap stores the cell for STATUS_GIRL_SET and opens status in list mode.
				mGirlCell = mGirlsList.LongTapGirl();
				mStatusDisp = true;
				mStepNow = STEP.STATUS_GIRL_LOAD;
			}
		break;
		
		case DATALIST.GEAR:
			mRobotList.Main();
			if(mRobotList.TapGG() != null)
			{
				var cell = mRobotList.TapGG();
				var rbt = cell.Robot;
				// Picking the current robot closes the list; any other robot replaces it and
				// RELOAD redraws.
				if(mUnit.Robot != null && rbt.DUID == mUnit.Robot.DUID)
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.MESSAGE_END;
					DataListDisp(DATALIST.NONE);
				
					mStepOld = STEP.LIST;
					if(mDataList == DATALIST.NONE)
					{
						mStepOld = STEP.IDOL;
					}
				}
				else
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.RELOAD;
					mRobotList.StopMaking();
					mUnit.SetRobot(rbt, false);
				}
			}
			else if(mRobotList.LongTapGG() != null && sStatusDispEnable == true)
			{
				mStatusDisp = true;
				mStepNow = STEP.STATUS_GEAR_LOAD;
				mGearCell = mRobotList.LongTapGG();
			}
		break;
		
		case DATALIST.ARMS1:
		case DATALIST.ARMS2:
			mArmsList.Main();
			if(mArmsList.TapArms() != null)
			{
				var cell = mArmsList.TapArms();
				var arm = cell.Arms;
				// Slot follows the list kind; picking the arms already in that slot closes the
				// list instead of reloading.
				int pos = mDataList == DATALIST.ARMS1 ? 0 : 1;
				if(mUnit.Arms[pos] != null && arm.DUID == mUnit.Arms[pos].DUID)
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.MESSAGE_END;
					DataListDisp(DATALIST.NONE);
				
					mStepOld = STEP.LIST;
					if(mDataList == DATALIST.NONE)
					{
						mStepOld = STEP.IDOL;
					}
				}
				else
				{
					TouchEffect.Se = "Se/sysse0016";
					mStepNow = STEP.RELOAD;
					mArmsList.StopMaking();
					mUnit.SetArms(pos, arm);
				}
			}
			else if(mArmsList.LongTapArms() != null && sStatusDispEnable == true)
			{
				mStatusDisp = true;
				mStepNow = STEP.STATUS_ARMS_LOAD;
				mArmsCell = mArmsList.LongTapArms();
			}
		break;
		}
	}

	private bool Changed
	{
		get
		{
			// Reports a change at the first slot that differs by DUID, and a null on either side
			// also counts; e.g. a unit and reserve that both lack sub arms still read as changed,
			// so false needs all four slots set and matching.
			var reserve = UserData.Reserve;
			if(mUnit.Girl == null || reserve.Girl == null
				|| mUnit.Girl.DUID != reserve.Girl.DUID)
			{
				return true;
			}
			if(mUnit.Robot == null || reserve.Robot == null
				|| mUnit.Robot.DUID != reserve.Robot.DUID)
			{
				return true;
			}
			if(mUnit.Arms[0] == null || reserve.Arms[0] == null
				|| mUnit.Arms[0].DUID != reserve.Arms[0].DUID)
			{
				return true;
			}
			if(mUnit.Arms[1] == null || reserve.Arms[1] == null
				|| mUnit.Arms[1].DUID != reserve.Arms[1].DUID)
			{
				return true;
			}
			return false;
		}
	}
	#endregion
}
