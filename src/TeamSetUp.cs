/*
 * Runs the team unit setup screen as a step machine driven once per frame by UpdateMain, working
 * on the unit at UserData.Teams[Team.TNO].Unit[Team.UNO]. ResourceLoad queues six animation
 * players and the atlases for what the unit holds now, and DispStart fills the girl, robot and two
 * arms panels from them. Picking a slot moves through LOAD, INIT and SET steps into LIST, where
 * ListDisp edits the team data directly. Each edit then passes through RELOAD, which queues
 * atlases, and DISPCHANGE, which redraws the panels. Dialogs park the machine in MESSAGE_BOX until
 * a callback sets MESSAGE_END, which restores mStepOld; team data is written to the server only on
 * DECIDE, and only after an edit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Garrimex;

public class TeamSetUp : BaseRoom {
    /// <summary>
    /// Steps of the UpdateMain switch. NONE has no case, so the machine idles on it; UpdateEnd and
    /// ShopJump set it, and so does a failed decide check. IDOL is the resting step that reads taps
    /// on the slot panels.
    /// </summary>
    private enum STEP {
        NONE				= -1,
        IDOL				= 0,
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
        SET_SAVE_SELECT,
        SET_LOAD_SELECT,
        RELOAD,
        DISPCHANGE,
        START,
        END
    }

    private enum RANK {
        GIRL		= 8,
        GEAR		= 8,
        ARMS		= 8
    }

    /// <summary>
    /// Indexes into mAe. ResourceLoad stores each loaded player at its member's slot, and MAX (6)
    /// sizes the array. Most other code indexes mAe with the literals 0 to 5, which match these
    /// members, so this order must stay as it is.
    /// </summary>
    private enum AEDATA {
        UNIT		= 0,
        GIRL		= 1,
        GEAR		= 2,
        WEAPON1		= 3,
        WEAPON2		= 4,
        SETSELECT   = 5,
        MAX
    }

    /// <summary>
    /// Which selection list is open; NONE means the slot panels are shown instead. ARMS1 and ARMS2
    /// are adjacent, so LIST_ARMS_SET can open either one as ARMS1 + mArmsPos.
    /// </summary>
    private enum DATALIST {
        NONE    = 0,
        GIRL    = 1,
        GEAR    = 2,
        ARMS1   = 3,
        ARMS2   = 4,
        MAX     = 5,
    }

    /// <summary>
    /// Records whether the unit was edited during this visit. DECIDE calls ServerWrite only when
    /// this is YES, and DispStart resets it to NO.
    /// </summary>
    private enum CHANGE{
        NO  = 0,
        YES = 1
    }

    /// <summary>
    /// Set only by SetEquipUpdate. Save is enabled when the unit has a girl and at least one of
    /// robot, main arms or sub arms. Load is enabled when that girl has at least one stored
    /// equipment set. IDOL ignores the save and load buttons while the matching flag is false.
    /// </summary>
    private bool        mSetSave;
    private bool        mSetLoad;

    /// <summary>
    /// The list currently open. DataListDisp returns at once when asked for the list already set
    /// here, so changing this field directly would make the next DataListDisp call skip its work.
    /// </summary>
    private DATALIST    mDataList;
    private CHANGE      ChangeItem;
	
	private Atlas		m_TeamAtlas;
	private Atlas		m_IconAtlas;

	/// <summary>
	/// mStepOld is the step MESSAGE_END jumps back to. Code saves mStepNow into it before entering
	/// MESSAGE_BOX, so a dialog callback only has to set MESSAGE_END to resume where the tap
	/// happened.
	/// </summary>
	private STEP		mStepNow    = STEP.NONE;
	private STEP		mStepOld    = STEP.NONE;

    /// <summary>
    /// True when a status view was opened by long-pressing a list cell, and false when it was
    /// opened from a slot panel. The STATUS steps use it to pick which Open*Status overload to
    /// call, and whether to go back to LIST or to IDOL when the view closes.
    /// </summary>
    private bool        mStatusDisp;
    /// <summary>
    /// False after DispStart and set true by DISPCHANGE or by breaking up the unit, so it marks an
    /// edit during this visit. While it is true, leaving through the menu or the return button asks
    /// for confirmation and calls Team.DataReset.
    /// </summary>
    private bool        mSetUpFlag;
    /// <summary>
    /// Mirrors whether the unit has no girl; ShutterUpdate sets it. While it is true, IDOL ignores
    /// taps on the robot and arms panels.
    /// </summary>
    private bool        mShutterFlag;

    /// <summary>
    /// Cleared in ResourceLoad and set in DispStart. UpdateMain draws players, lists and status
    /// views only while it is true, so nothing draws before the players are filled.
    /// </summary>
    private bool        mDispOn;
    /// <summary>
    /// Set when a new girl is placed in the slot. DISPCHANGE plays her voice once and then clears
    /// it.
    /// </summary>
    private bool        mGirlChange;

    /// <summary>
    /// Layer names of the four set buttons in the set select player. Index i lines up with
    /// mSelectTxtList[i] and with the girl's EquipList[i] in StartSetSelect and UpdateSetSelect.
    /// </summary>
    private string[]    mSelectBtnList = {
        "SetButton1",
        "SetButton2",
        "SetButton3",
        "SetButton4"
    };

    private string[]    mSelectTxtList = {
        "SetButtonFont1",
        "SetButtonFont2",
        "SetButtonFont3",
        "SetButtonFont4"
    };

    /// <summary>
    /// Six layers whose textures SetEquipDetail clears each time it shows a set.
    /// </summary>
    private string[]    mGirlsHexStr = {
        "GirlsHex1",
        "GirlsHex2",
        "GirlsHex3",
        "GirlsHex4",
        "GirlsHex5",
        "GirlsHex6"
    };

    /// <summary>
    /// One detail window per set button. SetEquipDetail hides all of them and then shows the one at
    /// the chosen set index.
    /// </summary>
    private string[]    mSetDetailWinStr = {
        "SetDetailWin1",
        "SetDetailWin2",
        "SetDetailWin3",
        "SetDetailWin4",
    };

    /// <summary>
    /// Set index picked in the set select view. StartSetSelect preselects one, taps on set buttons
    /// change it, and the apply button saves or loads it.
    /// </summary>
    private int         mSetNo;

    /// <summary>
    /// Checked before any long-press opens a status view; DispStart sets it true.
    /// </summary>
    public static bool sStatusDispEnable  { get; set; }
    /// <summary>
    /// Rewritten with the name of mStepNow on every active frame.
    /// </summary>
    public static string sSubSceneName { get; set; }

    /// <summary>
    /// The three selection lists are created lazily in the LIST_*_LOAD steps and kept until
    /// ResourceDelete. A null list means it was never opened, which the drawing code, RELOAD and
    /// DataListDisp(NONE) all check for.
    /// </summary>
    private CommonListGirl      mGirlsList;
    private GirlsStatus         mGirlsStatus;
    /// <summary>
    /// Cell that was long-pressed in a list. STATUS_*_SET reads its Index and ID so the status view
    /// opens on that entry.
    /// </summary>
    private CommonListGirl.GirlCell mGirlCell;

    private CommonListArms      mArmsList;
    private ArmsStatus          mArmsStatus;
    /// <summary>
    /// Equipped arms shown when the arms status view is opened from a slot panel. It is taken from
    /// Arms[0] or Arms[1], depending on which panel was long-pressed.
    /// </summary>
    private HoldArms            mArmsData;
    private CommonListArms.ArmsCell  mArmsCell;
    /// <summary>
    /// 0 for the main arms slot and 1 for the sub slot. IDOL sets it, and LIST_ARMS_SET opens
    /// DATALIST.ARMS1 + mArmsPos.
    /// </summary>
    private int                 mArmsPos;

    private CommonListGG        mRobotList;
    private GearStatus          mGearStatus;
    private CommonListGG.GGCell mGearCell;

    //---ビューオブジェクト---
    //アタッチパーツ
    [SerializeField]
    private ScrollView      m_ScrollView;

    /// <summary>
    /// Cached unit. Several methods read it again from UserData.Teams[Team.TNO].Unit[Team.UNO]
    /// before using it.
    /// </summary>
    private TeamUnit        mUnit;

	protected override void Init () {
    }

    protected override void Quit(){
    }

	/// <summary>
	/// Called every frame. While mDispOn it draws players 0 to 2 and any created lists and status
	/// views. While active, it handles a menu tap first and then dispatches on mStepNow, so a step
	/// handler in the same frame still sees the same tev.
	/// </summary>
	protected override void UpdateMain () {
        // Only players 0 to 2 are drawn here. DispStart attaches players 3 and 4 to player 0 as
        // layers, and UpdateSetSelect draws player 5 only while a set is being picked.
        if(mAe != null && mDispOn){
            if(mAe[0] != null) mAe[0].Disp();
            if(mAe[1] != null) mAe[1].Disp();
            if(mAe[2] != null) mAe[2].Disp();

            if(mGirlsList != null) mGirlsList.Disp();
            if(mArmsList != null) mArmsList.Disp();
            if(mRobotList != null) mRobotList.Disp();

            if(mGirlsStatus != null) mGirlsStatus.Disp();
            if(mArmsStatus != null) mArmsStatus.Disp();
            if(mGearStatus != null) mGearStatus.Disp();
        }
        
        if(IsActive){
            // Any menu tap other than ReturnButton leads away from this screen. ReturnButton is
            // left to the step switch below, which treats it by step.
            MainMenu.TEv tev = MainMenu.Tap();
            if(tev != null){
                if(tev.TouchLayer != "ReturnButton"){
                    // Sortie.sTmpData being non-null means a sortie is being prepared, so the
                    // sortie button asks a three-way question. Yes resets team data and leaves, No
                    // clears sTmpData and stays, and Ok only stays. The question text switches
                    // when the unit was edited.
                    if(tev.TouchLayer == "SortieButton" && Sortie.sTmpData != null){
                        string confirm_msg = "SORTIE_READY_CONFIRM";
                        if(mSetUpFlag){
                            confirm_msg = "TEAM_SORTIE_READY_TEXT";
                        }
                        // Saves the step so MESSAGE_END can restore it after any of the three
                        // answers.
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        MessageBox.PlayYesNoOk(OriginData.SysTexts[confirm_msg], (
                        ()=> {
                            DataListDisp(DATALIST.NONE);
                            Team.DataReset();
                            Team.NextScene = tev.SceneNext;
                            Team.mUseLoader = tev.UseLoader;
                            Team.Step = (Team.STEP)tev.Parameter;
                            Team.mRoom.UpdateEnd();
                        }), (
                        ()=> {
                            Sortie.sTmpData = null;
                            mStepNow = STEP.MESSAGE_END;
                        }), (
                        ()=> {
                            mStepNow = STEP.MESSAGE_END;
                        }) );
                        MessageBox.LabelYes = OriginData.SysTexts["SORTIE_READY_YES"];
                        MessageBox.LabelNo = OriginData.SysTexts["SORTIE_READY_NO"];
                        MessageBox.LabelOk = OriginData.SysTexts["SORTIE_READY_CANCEL"];
                    }
                    else if(mSetUpFlag == false && Sortie.sTmpData == null){
                        if (Team.CheckFlagShip() == false)  // 全データ揃っているかチェック
                        {
                            mStepOld = mStepNow;
                            mStepNow = STEP.MESSAGE_BOX;
                            string info_msg = "TEAM_ERROR_TEXT";
                            MessageBox.PlayDialogOK(OriginData.SysTexts[info_msg], (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                            }));
                            MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                        }
                        else   //すでに選択している状態にて作戦の準備に進む
                        {
                            // A tap whose event has no next scene does nothing.
                            if (tev.SceneNext != null)
                            {
                                DataListDisp(DATALIST.NONE);
                                Team.NextScene = tev.SceneNext;
                                Team.mUseLoader = tev.UseLoader;
                                Team.Step = (Team.STEP)tev.Parameter;
                                Team.mRoom.UpdateEnd();
                            }
                        }
                    }
                    else if(mSetUpFlag == true && Sortie.sTmpData == null){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        if (Team.TNO == 0 && Team.UNO == 0)
                        {
                            if (Team.CheckFlagShipOldData() == false)//すでに選択していたキャラと装備から変更せず作戦の準備に進もうとしていたらエラー
                            {
                                string info_msg = "TEAM_ERROR_TEXT";
                                MessageBox.PlayDialogOK(OriginData.SysTexts[info_msg], (
                                ()=> {
                                    mStepNow = STEP.MESSAGE_END;
                                }));
                                MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                            }
                            else
                            {//変更内容を破棄して移動するか確認
                                MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_RETURN_TEXT"], (
                                ()=> {
                                    Team.DataReset();
                                    DataListDisp(DATALIST.NONE);
                                    Team.NextScene = tev.SceneNext;
                                    Team.mUseLoader = tev.UseLoader;
                                    Team.Step = (Team.STEP)tev.Parameter;
                                    Team.mRoom.UpdateEnd();
                                }), (
                                ()=> {
                                    mStepNow = STEP.MESSAGE_END;
                                }));
                            }
                        }
                        else
                        {//変更内容を破棄して移動するか確認
                            MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_RETURN_TEXT"], (
                            ()=> {
                                Team.DataReset();
                                DataListDisp(DATALIST.NONE);
                                Team.NextScene = tev.SceneNext;
                                Team.mUseLoader = tev.UseLoader;
                                Team.Step = (Team.STEP)tev.Parameter;
                                Team.mRoom.UpdateEnd();
                            }), (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                            }));
                        }
                    }
                    else{
                        DataListDisp(DATALIST.NONE);
                        MessageBox.Delete(false);
                        Team.NextScene = tev.SceneNext;
                        Team.mUseLoader = tev.UseLoader;
                        Team.Step = (Team.STEP)tev.Parameter;
                        Team.mRoom.UpdateEnd();
                    }
                }
            }

            sSubSceneName = mStepNow.ToString();

            switch(mStepNow){
                case STEP.IDOL:
                    // Return while idle. If the unit was edited, Yes resets team data before
                    // ChangeRoom is set to 0, and No resumes IDOL. Without edits, ChangeRoom is
                    // set to 0 directly, the same value DECIDE sets when finishing.
                    if(tev != null && tev.TouchLayer == "ReturnButton"){
                        if(mSetUpFlag){
                            mStepOld = mStepNow;
                            mStepNow = STEP.MESSAGE_BOX;
                            MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_RETURN_TEXT"], (
                            ()=> {
                                Team.DataReset();
                                ChangeRoom = 0;
                            }), (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                            }));
                        }
                        else{
                            ChangeRoom = 0;
                        }
                    }
                    else if(mAe[0]["DecideBtnTapArea"].Tap){
                        mStepOld = mStepNow;
                        if (Team.CheckFlagShip() == false)  // 全データ揃っているかチェック
                        {
                            mStepNow = STEP.NONE;
                            string info_msg = "TEAM_ERROR_TEXT";
                            MessageBox.PlayDialogOK(OriginData.SysTexts[info_msg], (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                            }));
                            MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                        }
                        else
                        {
                            mStepNow = STEP.DECIDE;
                            TouchEffect.Se = "Se/sysse0002";
                        }
                    }
                    else if(mAe[0]["UnitSaveButton"].Tap){
                        if(mSetSave){
                            TouchEffect.Se = "Se/sysse0018";
                            StartSetSelect(true);
                            mStepNow = STEP.SET_SAVE_SELECT;
                        }
                    }
                    else if(mAe[0]["UnitLoadButton"].Tap){
                        if(mSetLoad){
                            mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
                            if(mUnit.Girl != null){
                                TouchEffect.Se = "Se/sysse0019";
                                StartSetSelect(false);
                                mStepNow = STEP.SET_LOAD_SELECT;
                                ChangeItem = CHANGE.YES;
                            }
                        }
                    }
                    else if(mAe[0]["UnitAutoButton"].Tap){
                        TouchEffect.Se = "Se/sysse0019";
                        if(AutoSetUp()){
                            ChangeItem = CHANGE.YES;
                            mStepNow = STEP.RELOAD;
                        }
                    }
                    else if(mAe[0]["BreakUpButton"].Tap){
                        TouchEffect.Se = "Se/sysse0017";
                        mSetUpFlag = true;
                        mStepNow = STEP.RELOAD;
                        ChangeItem = CHANGE.YES;
                        UserData.Teams[Team.TNO].DelRobot(Team.UNO);
                        UserData.Teams[Team.TNO].DelArms(Team.UNO, 0);
                        UserData.Teams[Team.TNO].DelArms(Team.UNO, 1);
                        if(Team.TNO == 0 && Team.UNO == 0) return;
                        UserData.Teams[Team.TNO].DelGirl(Team.UNO);
                    }
                    else if(mAe[1]["ChangeBtn"].Tap ||  // 少女
                        (mAe[1]["TapAreaGirls"].Tap) && UserData.Teams[Team.TNO].Unit[Team.UNO].Girl == null){
                        TouchEffect.Se = "Se/sysse0002";
                        mStepNow = STEP.LIST_GIRL_LOAD;
                    }
                    else if((mAe[2]["ChangeBtn"].Tap && mShutterFlag == false) ||   // GG
                        (mAe[2]["TapAreaGG"].Tap && UserData.Teams[Team.TNO].Unit[Team.UNO].Robot == null && mShutterFlag == false)){
                        TouchEffect.Se = "Se/sysse0002";
                        mStepNow = STEP.LIST_GEAR_LOAD;
                    }
                    else if((mAe[3]["ChangeBtn"].Visible == true && mAe[3]["ChangeBtn"].Tap && mShutterFlag == false) ||
                    (mAe[3]["TapAreaArms"].Tap && UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0] == null && mShutterFlag == false)){//Arms1
                        TouchEffect.Se = "Se/sysse0002";
                        mStepNow = STEP.LIST_ARMS_LOAD;
                        mArmsPos = 0;
                    }
                    else if((mAe[4]["ChangeBtn"].Visible == true && mAe[4]["ChangeBtn"].Tap && mShutterFlag == false) ||
                    (mAe[4]["TapAreaArms"].Tap && UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1] == null && mShutterFlag == false)){//Arms2
                        TouchEffect.Se = "Se/sysse0002";
                        mStepNow = STEP.LIST_ARMS_LOAD;
                        mArmsPos = 1;
                    }
                    else if(mAe[1]["TapAreaStatus"].LongTap && sStatusDispEnable){//Girls
                        if(UserData.Teams[Team.TNO].Unit[Team.UNO].Girl != null){
                            mStepOld = mStepNow;
                            mStepNow = STEP.STATUS_GIRL_LOAD;
                            mStatusDisp = false;
                        }
                    }
                    else if(mAe[2]["TapAreaStatus"].LongTap && sStatusDispEnable){//GG
                        if(UserData.Teams[Team.TNO].Unit[Team.UNO].Robot != null){
                            mStepOld = mStepNow;
                            mStepNow = STEP.STATUS_GEAR_LOAD;
                            mStatusDisp = false;
                        }
                    }
                    else if(mAe[3]["TapAreaStatus"].LongTap && sStatusDispEnable){//Arms1
                        if(UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0] != null){
                            mStepOld = mStepNow;
                            mStepNow = STEP.STATUS_ARMS_LOAD;
                            mArmsData = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0];
                            mStatusDisp = false;
                        }
                    }
                    else if(mAe[4]["TapAreaStatus"].LongTap && sStatusDispEnable && UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1] != null){//Arms2
                        mStepOld = mStepNow;
                        mStepNow = STEP.STATUS_ARMS_LOAD;
                        mArmsData = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1];
                        mStatusDisp = false;
                    }
                    break;

				// Writes team data to the server only if something changed, then finishes the room
				// and deactivates. END has no case, so nothing more runs for this room.
				case STEP.DECIDE:
                    if(ChangeItem == CHANGE.YES){
                        UserData.Teams.ServerWrite(null);
                    }
                    ChangeRoom = 0;
                    IsActive = false;
                    mStepNow = STEP.END;
                    break;

                // Return closes the list, but only while no dialog is showing. DataListDisp(NONE)
                // always leaves mDataList at NONE, so the step resumed through MESSAGE_END is
                // IDOL.
                case STEP.LIST:
                    if(tev != null && tev.TouchLayer == "ReturnButton" && MessageBox.DispOn == false){
						mStepNow = STEP.MESSAGE_END;
						DataListDisp(DATALIST.NONE);
						mStepOld = STEP.LIST;
						if(mDataList == DATALIST.NONE) mStepOld = STEP.IDOL;
                    }
                    // Runs on every LIST frame, including the frame the list was just closed.
                    // ListDisp has no NONE case, so it then does nothing.
                    ListDisp(mDataList);
                    break;

                // The first visit creates the list and passes through INIT. Later visits reuse the
                // list and go straight to SET.
                case STEP.LIST_GIRL_LOAD:
                    mStepNow = STEP.LIST_GIRL_SET;
                    if(mGirlsList == null){
                        mGirlsList = new CommonListGirl();
                        mStepNow = STEP.LIST_GIRL_INIT;
                    }
                    break;

                case STEP.LIST_GEAR_LOAD:
                    mStepNow = STEP.LIST_GEAR_SET;
                    if(mRobotList == null){
                        mRobotList = new CommonListGG();
                        mStepNow = STEP.LIST_GEAR_INIT;
                    }
                    break;

                case STEP.LIST_ARMS_LOAD:
                    mStepNow = STEP.LIST_ARMS_SET;
                    if(mArmsList == null){
                        mArmsList = new CommonListArms();
                        mStepNow = STEP.LIST_ARMS_INIT;
                    }
                    break;

                // Waits until the loader is idle, then completes it before initialising the list
                // with its layout name. The list's own decide and cancel buttons are hidden
                // because tapping a cell applies the choice directly.
                case STEP.LIST_GIRL_INIT:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();
                    mGirlsList.Init("GirlsSetUp");
                    mGirlsList.SetHintText(OriginData.SysTexts["HINT_TEAM_GIRL_LIST"]);
                    mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE,false);
                    mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL,false);
                    mStepNow = STEP.LIST_GIRL_SET;
                    break;

                // Same pattern as the girl list, for the robot list.
                case STEP.LIST_GEAR_INIT:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();
                    mRobotList.Init("RobotsSetUp");
                    mRobotList.SetHintText(OriginData.SysTexts["HINT_TEAM_GG_LIST"]);
                    mRobotList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE,false);
                    mRobotList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL,false);
					mStepNow = STEP.LIST_GEAR_SET;
                    break;

                // Same pattern as the girl list; the arms list also hides its weapon buttons.
                case STEP.LIST_ARMS_INIT:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();
                    mArmsList.Init("ArmsSetUp");
                    mArmsList.SetHintText(OriginData.SysTexts["HINT_TEAM_ARMS_LIST"]);
                    mArmsList.SetVisibleBottun(CommonListArms.BUTTON.DECIDE,false);
                    mArmsList.SetVisibleBottun(CommonListArms.BUTTON.CANCEL,false);
                    mArmsList.SetVisibleWeaponBottun(false);
					mStepNow = STEP.LIST_ARMS_SET;
                    break;

                case STEP.LIST_GIRL_SET:
                    DataListDisp(DATALIST.GIRL);
					mStepNow = STEP.LIST;
                    break;

                case STEP.LIST_GEAR_SET:
                    DataListDisp(DATALIST.GEAR);
					mStepNow = STEP.LIST;
                    break;

                case STEP.LIST_ARMS_SET:
                    // ARMS1 + 0 opens the main arms list and ARMS1 + 1 opens the sub arms list.
                    DataListDisp(DATALIST.ARMS1 + mArmsPos);
					mStepNow = STEP.LIST;
                    break;

                // A status view's resources load only once, while IsSetOk is false. The SET step
                // then waits for the loader before initialising and opening the view.
                case STEP.STATUS_GIRL_LOAD:
                    if(BaseLoader.IsBusy) return;
                    if(mGirlsStatus.IsSetOk == false) mGirlsStatus.Load();
                    mStepNow = STEP.STATUS_GIRL_SET;
                    break;

                case STEP.STATUS_GIRL_SET:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();

                    if(mGirlsStatus.IsSetOk == false) mGirlsStatus.Init();
                    // Opened from the slot, the view shows the unit's girl. Opened from a list
                    // cell, it shows that cell's girl and browses the whole list.
                    if(mStatusDisp == false){
                        OpenGirlStatus(UserData.Teams[Team.TNO].Unit[Team.UNO].Girl);
                    }
                    else{
                        OpenGirlStatus(mGirlCell.Index, mGirlCell.Girl.GID);
                    }
					mStepNow = STEP.STATUS_GIRL_DISP;
                    break;

                // Return closes the view, but only while it is not sliding. Once the view is
                // inactive, the step returns to LIST and restarts the list if the view came from
                // the list, or to IDOL and restarts the panels otherwise.
                case STEP.STATUS_GIRL_DISP:
                    mGirlsStatus.Main();
                    if(mGirlsStatus.IsSlide == false){
                        if(tev != null && tev.TouchLayer == "ReturnButton"){
                            mGirlsStatus.DispOff();
                        }
                    }
					if(mGirlsStatus.IsActive == false){
						mStepNow = STEP.IDOL;
						if(mStatusDisp){
                            // If any locks were changed or stamina was gained in the status view,
                            // the list is rebuilt before it is shown again.
                            if(mGirlsStatus.LockChangeGirl.Count > 0 || mGirlsStatus.StaminaGained){
                                mGirlsList.ResetList();
                            }
                            mGirlsList.Play();
							mStepNow = STEP.LIST;
						}
						else{
							DispOnOff(true);
						}
                        // Refreshes the girl panel's stamina chips after the view closes. With
                        // Stamina 3, chips 1 to 3 show and EnergyOut stays hidden; at 1 or less,
                        // EnergyOut shows.
                        if (mUnit.Girl != null)
                        {
                            for (int i = 1; i <= 5; i++)
                            {
                                mAe[1]["StaminaChip" + i].Visible = i <= mUnit.Girl.Stamina;
                            }
                            mAe[1]["EnergyOut"].Visible = mUnit.Girl.Stamina <= 1 ? true : false;
                        }
					}
                    break;

                case STEP.STATUS_GEAR_LOAD:
                    if(BaseLoader.IsBusy) return;
                    if(mGearStatus.IsSetOk == false) mGearStatus.Load();
                    mStepNow = STEP.STATUS_GEAR_SET;
                    break;

                case STEP.STATUS_GEAR_SET:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();

                    if(mGearStatus.IsSetOk == false) mGearStatus.Init();
                    if(mStatusDisp == false){
                        OpenRobotStatus(UserData.Teams[Team.TNO].Unit[Team.UNO].Robot);
                    }
                    else{
                        OpenRobotStatus(mGearCell.Index, mGearCell.Robot.RID);
                    }
					mStepNow = STEP.STATUS_GEAR_DISP;
                    break;

                // Same close handling as the girl view, without any list rebuild.
                case STEP.STATUS_GEAR_DISP:
                    mGearStatus.Main();
                    if(mGearStatus.IsSlide == false){
                        if(tev != null && tev.TouchLayer == "ReturnButton"){
                            mGearStatus.DispOff();
                        }
                    }
                    if(mGearStatus.IsActive == false){
                        mStepNow = STEP.IDOL;
                        if(mStatusDisp){
                            mRobotList.Play();
                            mStepNow = STEP.LIST;
                        }
						else{
							DispOnOff(true);
						}
                    }
                    break;

                case STEP.STATUS_ARMS_LOAD:
                    if(BaseLoader.IsBusy) return;                        
                    if(mArmsStatus.IsSetOk == false) mArmsStatus.Load();
                    mStepNow = STEP.STATUS_ARMS_SET;
                    break;

                case STEP.STATUS_ARMS_SET:
                    if(BaseLoader.IsBusy) return;
                    BaseLoader.Complete();

                    if(mArmsStatus.IsSetOk == false) mArmsStatus.Init();
                    if(mStatusDisp == false){
                        OpenArmsStatus(mArmsData);
                    }
                    else{
                        OpenArmsStatus(mArmsCell.Index, mArmsCell.Arms.AID);
                    }
					mStepNow = STEP.STATUS_ARMS_DISP;
                    break;

                // Same close handling as the girl view, without any list rebuild.
                case STEP.STATUS_ARMS_DISP:
                    mArmsStatus.Main();
                    if(mArmsStatus.IsSlide == false){
                        if(tev != null && tev.TouchLayer == "ReturnButton"){
                            mArmsStatus.DispOff();
                        }
                    }
                    if(mArmsStatus.IsActive == false){
                        mStepNow = STEP.IDOL;
                        if(mStatusDisp){
                            mArmsList.Play();
                            mStepNow = STEP.LIST;
                        }
						else{
							DispOnOff(true);
						}
                    }
                    break;

                // Idles while a dialog is up; the dialog's callbacks move the step on.
                case STEP.MESSAGE_BOX:
                    break;

                // Resumes the step that was saved before the dialog opened.
                case STEP.MESSAGE_END:
                    mStepNow = mStepOld;
                    break;

                // ShopJump sets this when CheckFlagShip fails. ERR1 only passes to ERR2, which
                // shows the error dialog. Its OK puts the girl status view back into its main
                // state and resumes STATUS_GIRL_DISP.
                case STEP.MESSAGE_ERR1:
                    mStepNow = STEP.MESSAGE_ERR2;
                    break;

                case STEP.MESSAGE_ERR2:
                    mStepNow = STEP.MESSAGE_BOX;
                    MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_ERROR_TEXT"], ()=>{
                        mGirlsStatus.ForceSetStateMain();
                        mStepNow = STEP.MESSAGE_END;
                        mStepOld = STEP.STATUS_GIRL_DISP;
                    });
                    MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                    break;

                // Once the loader is idle, clears pending list load tasks and queues atlases, plus
                // the girl's voices, for whatever mUnit now holds. DISPCHANGE then waits for these
                // loads before drawing from them.
                case STEP.RELOAD:
                    if(BaseLoader.IsBusy) return;
                    if(mGirlsList != null) mGirlsList.ClearLoadTask();
                    if(mArmsList != null) mArmsList.ClearLoadTask();
                    if(mRobotList != null) mRobotList.ClearLoadTask();

                    if(mUnit.Girl != null){
                        Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID), null, true, true);
                        DataVoices.LoadAsync(mUnit.Girl.GID);
                    }
                    if(mUnit.Robot != null){
                        Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mUnit.Robot.RID), null, true, true);
                        Loader.Atlas.CreateAsync(OriginData.RobotsToListAtlas(mUnit.Robot.RID), null, true, true);
                    }
                    if(mUnit.Arms[0] != null){
                        Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[0].AID, null, true, true);
                    }
                    if(mUnit.Arms[1] != null){
                        Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[1].AID, null, true, true);
                    }

                    mStepNow = STEP.DISPCHANGE;
                    break;

                // Redraws all four panels from the unit and updates shutters, cost totals and set
                // buttons. It then closes any open list and returns to IDOL. mSetUpFlag becomes
                // true, so leaving afterwards asks for confirmation.
                case STEP.DISPCHANGE:
                    if(BaseLoader.IsBusy) return;

                    TeamUnit unit = UserData.Teams[Team.TNO].Unit[Team.UNO];
                    AeSetGirl(unit.Girl, mAe[1], m_TeamAtlas);
                    AeSetGG(unit.Robot, mAe[2], m_TeamAtlas);
                    AeSetArms(unit.Arms[0], mAe[3], m_TeamAtlas, unit.FixdArms[0]);
                    AeSetArms(unit.Arms[1], mAe[4], m_TeamAtlas, unit.FixdArms[1]);

                    ShutterUpdate(unit.Girl);
                    CostUpDate();

                    DataListDisp(DATALIST.NONE);
					mSetUpFlag = true;
                    mStepNow = STEP.IDOL;

                    // Plays the new girl's voice once. Team.UNO 0 picks the ORG_FLAG key and any
                    // other unit picks ORG_SET.
                    if(mGirlChange && unit.Girl != null){
                        SoundUtil.PlayGirlsVoice(unit.Girl.GID, Team.UNO == 0 ? "ORG_FLAG" : "ORG_SET");
                    }
                    mGirlChange = false;

                    SetEquipUpdate();
                    break;

                // Return cancels without saving. The apply button stores the unit's current robot
                // and arms as set mSetNo and refreshes the save and load buttons. Otherwise, a tap
                // on a set button selects that set and shows its details.
                case STEP.SET_SAVE_SELECT:
                    if(tev != null && tev.TouchLayer == "ReturnButton"){
                        mStepNow = STEP.IDOL;
                    }
                    else if(mAe[5]["ApplicationBtn"].Tap){
                        SaveEquip(mSetNo);
                        SetEquipUpdate();
                        TouchEffect.Se = "Se/sysse0002";
                        mStepNow = STEP.IDOL;
                    }
                    else{
                        int setno = UpdateSetSelect(true);
                        if(setno >= 0){
                            TouchEffect.Se = "Se/sysse0002";
                            mSetNo = setno;
                            SetEquipDetail(mSetNo);
                        }
                    }
                    break;

                // Works like the save select, but only stored sets respond to taps. Applying
                // replaces the unit's equipment with the chosen set and goes through RELOAD to
                // redraw.
                case STEP.SET_LOAD_SELECT:
                    if(tev != null && tev.TouchLayer == "ReturnButton"){
                        mStepNow = STEP.IDOL;
                    }
                    else if(mAe[5]["ApplicationBtn"].Tap){
                        TouchEffect.Se = "Se/sysse0002";
                        LoadEquip(mSetNo);
                        SetEquipUpdate();
                        mStepNow = STEP.RELOAD;
                    }
                    else{
                        int setno = UpdateSetSelect(false);
                        if(setno >= 0){
                            TouchEffect.Se = "Se/sysse0002";
                            mSetNo = setno;
                            SetEquipDetail(mSetNo);
                        }
                    }
                    break;
            }
        }
	}

	/// <summary>
	/// Queues asynchronous creation of the six players and the weapon icon atlas. Each callback
	/// stores its result, so mAe entries stay null until they load. It also queues atlases for what
	/// the unit holds now, using the same paths that the AeSet methods later pass to
	/// Loader.Atlas.Create, and creates the three status views.
	/// </summary>
	public override void ResourceLoad()
    {
        mDispOn = false;
        mAe = new AePlayer[(int)AEDATA.MAX];
        // 通常画像読み込みと、Atlas作る
        Loader.AePlayer.CreateAsync("Ae/TeamUnit", "Atlas/Team",
            ap => mAe[(int)AEDATA.UNIT] = ap);
        Loader.AePlayer.CreateAsync("Ae/TeamUnitGirls", "Atlas/Team",
            ap => mAe[(int)AEDATA.GIRL] = ap);
        Loader.AePlayer.CreateAsync("Ae/TeamUnitGG", "Atlas/Team",
            ap => mAe[(int)AEDATA.GEAR] = ap);
        // Both arms panels use the same asset, loaded twice into separate players. That is why
        // ShutterUpdate uses the same layer names for both.
        Loader.AePlayer.CreateAsync("Ae/TeamUnitArms", "Atlas/Team",
            ap => mAe[(int)AEDATA.WEAPON1] = ap);
        Loader.AePlayer.CreateAsync("Ae/TeamUnitArms", "Atlas/Team",
            ap => mAe[(int)AEDATA.WEAPON2] = ap);
        Loader.AePlayer.CreateAsync("Ae/TeamSetSelect", "Atlas/Team",
            (AePlayer ap) => mAe[(int)AEDATA.SETSELECT] = ap);

        Loader.Atlas.CreateAsync("Atlas/CommonIcon/WeaponIcon", (Atlas atlas) => m_IconAtlas = atlas, true, true);
        mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
        if(mUnit.Girl != null){
            Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID), null, true, true);
        }
        if(mUnit.Robot != null){
            Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mUnit.Robot.RID), null, true, true);
            Loader.Atlas.CreateAsync(OriginData.RobotToGGListPath(mUnit.Robot.RID), null, true, true);
        }
        if(mUnit.Arms[0] != null){
            Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[0].AID, null, true, true);
        }
        if(mUnit.Arms[1] != null){
            Loader.Atlas.CreateAsync("Atlas/ArmsTeam/" + mUnit.Arms[1].AID, null, true, true);
        }

        mGirlsStatus = new GirlsStatus();
        mArmsStatus = new ArmsStatus();
        mGearStatus = new GearStatus();
    }

    /// <summary>
    /// Deletes the players, the icon atlas, the lists and the status views, and nulls the fields.
    /// m_TeamAtlas is only dropped, not deleted.
    /// </summary>
    public override void ResourceDelete()
    {
        if(mAe != null){
            for(int i=0;i < mAe.Length;i++){
                if(mAe[i] != null){
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        if(m_IconAtlas != null){
            m_IconAtlas.Delete();
            m_IconAtlas = null;
        }
        m_TeamAtlas = null;
        if(mGirlsList != null){
            mGirlsList.Destroy();
            mGirlsList = null;
        }
        if(mGirlsStatus != null){
            mGirlsStatus.Delete();
            mGirlsStatus = null;
        }
        if(mArmsList != null){
            mArmsList.Destroy();
            mArmsList = null;
        }

        if(mArmsStatus != null){
            mArmsStatus.Delete();
            mArmsStatus = null;
        }

        if(mRobotList != null){
            mRobotList.Destroy();
            mRobotList = null;
        }
        if(mGearStatus != null){
            mGearStatus.Delete();
        }        
    }
    
    /// <summary>
    /// Runs once the players exist. It resets the edit flags, gets the team atlas, fills the cost
    /// totals and all four panels from mUnit, and attaches the arms players to player 0. It then
    /// turns the set buttons into colour layers, updates shutters and set buttons, and starts
    /// playback and input.
    /// </summary>
    public override void DispStart (){
        ChangeItem = CHANGE.NO;
        mDispOn = true;
        sStatusDispEnable = true;
        mSetUpFlag = false;

        m_TeamAtlas = Loader.Atlas.Create("Atlas/Team");

        MainMenu.TEvParam("ReturnButton","Team", 5, true, true, true);
        MainMenu.TEvParam("TeamButton","Team", 5, true, true, true);

        // GetUseCost fills four totals, written to the Graviton, Photon, Raremetal and Nanomachine
        // layers in that order.
        int[] cost = new int[4];
        GameCalc.GetUseCost(mUnit, ref cost);
        mAe[0]["Graviton"].String = cost[0].ToString();
        mAe[0]["Photon"].String = cost[1].ToString();
        mAe[0]["Raremetal"].String = cost[2].ToString();
        mAe[0]["Nanomachine"].String = cost[3].ToString();

        AeSetGirl(mUnit.Girl, mAe[1], m_TeamAtlas);
        AeSetGG(mUnit.Robot, mAe[2], m_TeamAtlas);
        AeSetArms(mUnit.Arms[0], mAe[3], m_TeamAtlas, mUnit.FixdArms[0]);
        AeSetArms(mUnit.Arms[1], mAe[4], m_TeamAtlas, mUnit.FixdArms[1]);
        // Shows a 1-based unit number, so Team.UNO 2 shows "Unit3".
        mAe[0]["UnitNo"].String = "Unit" + (1 + Team.UNO);
		
		mAe[0]["HintText"].String = OriginData.SysTexts["HINT_TEAM_SETDATA_INFO"];
		
        // Players 3 and 4 are placed into player 0 as its MainArms and SubArms layers.
        mAe[0]["MainArms"] = new AeLayerAe(mAe[(int)AEDATA.WEAPON1]);
        mAe[0]["SubArms"] = new AeLayerAe(mAe[(int)AEDATA.WEAPON2]);

        // Replaces each set button and its text with a white colour layer, so StartSetSelect can
        // set textures and tint them.
        for(int i=0;i < mSelectBtnList.Length;i++){
            mAe[5][mSelectBtnList[i]] = new AeLayerColor(null, ColorEx.White);
            mAe[5][mSelectTxtList[i]] = new AeLayerColor(null, ColorEx.White);
        }

        ShutterUpdate(mUnit.Girl);
        DataListDisp(DATALIST.NONE);
        SetEquipUpdate();

        DispOnOff(true);
        SetActive(true);
    }

    /// <summary>
    /// Stops input and player 0, and closes any status view that is still open.
    /// </summary>
    public override void DispEnd (){
        SetActive(false);
        mAe[0].Stop();

        if(mGirlsStatus != null && mGirlsStatus.IsActive){
            mGirlsStatus.DispOff();
        }
        if(mArmsStatus != null && mArmsStatus.IsActive){
            mArmsStatus.DispOff();
        }
        if(mGearStatus != null && mGearStatus.IsActive){
            mGearStatus.DispOff();
        }
    }

    /// <summary>
    /// Starts input from the idle step. ChangeRoom -1 is also what UpdateEnd sets; the finishing
    /// paths set 0.
    /// </summary>
    public override void UpdateStart (){
		IsActive = true;
		mStepNow = STEP.IDOL;
        ChangeRoom = -1;
    }

    public override void UpdateEnd ()
    {
		IsActive = false;
        mStepNow = STEP.NONE;
        ChangeRoom = -1;
    }

    /// <summary>
    /// Plays or stops all six players together. It indexes 0 to 5 directly, so every player must
    /// have loaded first.
    /// </summary>
    private void DispOnOff(bool flag)
    {
        if (flag)
        {
            mAe[0].Play();
            mAe[1].Play();
            mAe[2].Play();
            mAe[3].Play();
            mAe[4].Play();
            mAe[5].Play();
        }
        else
        {
            mAe[0].Stop();
            mAe[1].Stop();
            mAe[2].Stop();
            mAe[3].Stop();
            mAe[4].Stop();
            mAe[5].Stop();
        }
    }

    // 共通リストから呼ばれる
    private void OpenGirlStatus(int index, string gid)
    {
        mGirlsStatus.Lock = false;
        mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
        mGirlsStatus.Index = index;
        mGirlsStatus.GirlLoadAsync(gid);
        mGirlsStatus.DispOn();
        mGirlsStatus.JumpToStarBadgeShop = ShopJump;
        mGirlsList.Stop();
    }

    // HoldGirlの装備チームの状態で呼ばれる
    private void OpenGirlStatus(HoldGirl girl)
    {
        mGirlsStatus.Lock = true;
        mGirlsStatus.Girls = UserData.Girls.GetHoldGirl(
            a => a != null && a.TeamNo == girl.TeamNo && a.TeamPos == girl.TeamPos).ToArray();
        mGirlsStatus.Index = 0;
        mGirlsStatus.GirlLoadAsync(girl.GID);
        mGirlsStatus.DispOn();
        mGirlsStatus.JumpToStarBadgeShop = ShopJump;
        DispOnOff(false);
    }

    /// <summary>
    /// Shop jump callback from the girl status view. If CheckFlagShip fails, it goes through
    /// MESSAGE_ERR1 to show an error. If it passes, it sets the shop as the next scene with
    /// Team.STEP.END and the loader, and mStepNow stays NONE.
    /// </summary>
    private void ShopJump()
    {
        mStepNow = STEP.NONE;
        if (Team.CheckFlagShip() == false)  // 全データ揃っているかチェック
        {
            mStepNow = STEP.MESSAGE_ERR1;
        }
        else
        {
            ChangeScene = "StarBadgeShop";
            Team.NextScene = ChangeScene;
            Team.Step = global::Team.STEP.END;
            Team.mUseLoader = true;
            IsActive = true;
        }
    }

    // 共通リストから呼ばれる
    private void OpenArmsStatus(int index, string aid)
    {
        mArmsStatus.Lock = false;
        mArmsStatus.Arms = mArmsList.GetArmsArray();
        mArmsStatus.Index = index;
        mArmsStatus.ArmsLoadAsync(aid);
        mArmsStatus.DispOn();
        mArmsList.Stop();
    }

    // HoldArmsの装備チームの状態で呼ばれる
    private void OpenArmsStatus(HoldArms arms)
    {
        mArmsStatus.Lock = true;
        mArmsStatus.Arms = new HoldArms[1];
        mArmsStatus.Arms[0] = arms;
        mArmsStatus.Index = 0;
        mArmsStatus.ArmsLoadAsync(arms.AID);
        mArmsStatus.DispOn();
        DispOnOff(false);
    }

    // 共通リストから呼ばれる
    private void OpenRobotStatus(int index, string rid)
    {
        mGearStatus.Lock = false;
        mGearStatus.Robot = mRobotList.GetGGArray();
        mGearStatus.Index = index;
        mGearStatus.RobotLoadAsync(rid);
        mGearStatus.DispOn();
        mRobotList.Stop();
    }

    // HoldRobotの装備チームの状態で呼ばれる
    private void OpenRobotStatus(HoldRobot robot)
    {
        mGearStatus.Lock = true;
        mGearStatus.Robot = UserData.Robots.GetHoldRobot(
            a => a != null && a.RID == robot.RID && a.TeamNo == robot.TeamNo && a.TeamPos == robot.TeamPos).ToArray();
        mGearStatus.Index = 0;
        mGearStatus.RobotLoadAsync(robot.RID);
        mGearStatus.DispOn();
        DispOnOff(false);
    }

    /// <summary>
    /// Switches which list is shown, doing nothing if that list is already open. Every switch
    /// registers the menu's Return and Team buttons again. Opening a list stops the panels, sets
    /// the list's base items and its Compare entry (the item now in the slot), then plays it. NONE
    /// stops every created list and plays the panels.
    /// </summary>
    private void DataListDisp(DATALIST list){
        if(mDataList == list) return;
        mDataList = list;
        MainMenu.TEvParam("ReturnButton","Return", 5, true, true, true);
        MainMenu.TEvParam("TeamButton","Team", 5, true, true, true);
        switch(mDataList)
        {
            case DATALIST.NONE:
                if(mGirlsList != null) mGirlsList.Stop();
                if(mArmsList != null) mArmsList.Stop();
                if(mRobotList != null) mRobotList.Stop();

                DispOnOff(true);
                break;

            case DATALIST.GIRL:
                DispOnOff(false);
                {
                    HoldGirl girl = UserData.Teams[Team.TNO].Unit[Team.UNO].Girl;
                    // The girl in the slot is never listed. Another girl is listed if she is in
                    // this team, or shares the slot girl's GID, EvBaseGID or EvNextGID. She is
                    // also listed if no unit in this team holds a girl whose GID equals her GID,
                    // EvBaseGID or EvNextGID. So with GID A in another unit and an empty slot, an
                    // outside girl with GID A is hidden.
                    mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(
                        a => 
                        {
                            if (a == null) return false;
                            if (girl != null && ReferenceEquals(a, girl)) return false;
                            return
                            (a.TeamNo == Team.TNO) ||
                            (girl != null && (a.GID == girl.GID || a.GID == girl.EvBaseGID || a.GID == girl.EvNextGID)) ||
                            Array.Exists(UserData.Teams[Team.TNO].Unit, unit => unit.Girl != null && (unit.Girl.GID == a.GID || unit.Girl.GID == a.EvBaseGID || unit.Girl.GID == a.EvNextGID)) == false;  // 編成にいない状態では、編成枠のみでチームと同形態のものは表示させない
                            
                        }));
                }
                mGirlsList.Compare = UserData.Teams[Team.TNO].Unit[Team.UNO].Girl;
                mGirlsList.Play();
                break;

            case DATALIST.GEAR:
                DispOnOff(false);
                // Robots are limited to the slot girl's RobotType, excluding the robot in the
                // slot. IDOL opens this list only when the unit has a girl.
                mRobotList.SetBaseList(UserData.Robots.GetHoldRobot(
                    a => a != null && a.RobotType == UserData.Teams[Team.TNO].Unit[Team.UNO].Girl.RobotType
                        && !ReferenceEquals(a, UserData.Teams[Team.TNO].Unit[Team.UNO].Robot)));
                mRobotList.Compare = UserData.Teams[Team.TNO].Unit[Team.UNO].Robot;
                mRobotList.Play();
                break;

            case DATALIST.ARMS1:
            case DATALIST.ARMS2:
                DispOnOff(false);
                {
                    HoldGirl girl = UserData.Teams[Team.TNO].Unit[Team.UNO].Girl;
                    // Arms must be able to go in the main slot for ARMS1, or the sub slot for
                    // ARMS2. Their RobotType bitmask must also contain the girl's type bit: type 2
                    // tests 1 << 2 = 4. Arms already in either slot are excluded.
                    mArmsList.SetBaseList(UserData.Arms.GetHoldArms(
                        a =>
                            a != null &&
                            ((mDataList == DATALIST.ARMS1 && a.IsEquipMain) ||
                             (mDataList == DATALIST.ARMS2 && a.IsEquipSub)) &&
                            ((a.RobotType & (1 << (int)girl.RobotType)) != 0) &&
                            !ReferenceEquals(a, UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0]) &&
                            !ReferenceEquals(a, UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1])));
                }
                if(mDataList == DATALIST.ARMS1){
                    mArmsList.Compare = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0];
                }
                else{
                    mArmsList.Compare = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1];
                }
                mArmsList.Play();
                break;
        }
    }

    /// <summary>
    /// Recomputes the four cost totals from mUnit after an edit, in the same layer order as
    /// DispStart.
    /// </summary>
    private void CostUpDate ()
    {
        int[] cost = new int[4];
        GameCalc.GetUseCost(mUnit, ref cost);
        mAe[0]["Graviton"].String = cost[0].ToString();
        mAe[0]["Photon"].String = cost[1].ToString();
        mAe[0]["Raremetal"].String = cost[2].ToString();
        mAe[0]["Nanomachine"].String = cost[3].ToString();
    }

    /// <summary>
    /// Deletes and nulls the players, then calls Loader.AePlayer.Clear.
    /// </summary>
    public virtual void Delete()
    {
        if(mAe != null){
            for(int i=0;i < mAe.Length;i++){
                if(mAe[i] != null){
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        Loader.AePlayer.Clear();
    }

    /// <summary>
    /// Fills a girl panel and the type layers on player 0; a null girl hides them and shows
    /// EmptyMark. The type index is RobotType + 1, so type 2 uses frames such as UnitTypeCell5_3.
    /// LeaderMark shows only for unit 0.
    /// </summary>
    public void AeSetGirl(HoldGirl girl, AePlayer aeplayer, Atlas atlas){
        if(Team.UNO == 0){
            aeplayer["LeaderMark"].Visible = true;
        }
        else{
            aeplayer["LeaderMark"].Visible = false;
        }

        // ステータス名
        Dictionary<string, string> key_to_lng_key = new Dictionary<string, string>(){
            {"Physical", "TEAM_STATUS_PHYSICAL"},
            {"Energy", "TEAM_STATUS_ENERGY"},
            {"Gravity", "TEAM_STATUS_GRAVITY"},
            {"Shoot", "TEAM_STATUS_SHOOT"},
            {"Melee", "TEAM_STATUS_MELEE"},
            {"Defense", "TEAM_STATUS_ARMOR"},
            {"Search", "TEAM_STATUS_SEARCH"},
            {"Elect", "TEAM_STATUS_ELECT"},
            {"Dexterity", "TEAM_STATUS_DEXTERITY"},
            {"Lucky", "TEAM_STATUS_LUCKY"}
        };
        
        // key_to_lng_key maps each status layer name to its label text key. Its keys also name the
        // label layers (key + "Font"), and the null branch hides both kinds of layer.
        if(girl != null){
            int type = (int)girl.RobotType + 1;
            aeplayer["EmptyMark"].Visible = false;

            aeplayer["GirlsTeam"] = Loader.Atlas.Create(OriginData.GirlsToTeamAtlas(mUnit.Girl.GID))[0];

            // 少女疲労満タン以外
            if (girl.Stamina <= 1) 
            {
                aeplayer["EnergyOut"].Visible = true;
            }
            else
            {
                aeplayer["EnergyOut"].Visible = false;
            }

            aeplayer["GirlsName"].Visible = true;
            aeplayer["GirlsName"].String = girl.Name;

            aeplayer["TypeFrameL"].Visible = true;
            aeplayer["TypeFrameL"].Texture = atlas["UnitTypeCell5_" + type];
            aeplayer["TypeFrameC"].Visible = true;
            aeplayer["TypeFrameC"].Texture = atlas["UnitTypeCell6_" + type];
            aeplayer["TypeFrameR"].Visible = true;
            aeplayer["TypeFrameR"].Texture = atlas["UnitTypeCell5_" + type];

            mAe[0]["TypeFont"].Visible = true;
            mAe[0]["TypeFont"].Texture = atlas["UnitTypeFont_" + type];
            mAe[0]["TypeBase"].Visible = true;
            mAe[0]["TypeBase"].Texture = atlas["UnitTypeCell4_" + type];

            mAe[0]["TypeCellL"].Visible = true;
            mAe[0]["TypeCellL"].Texture = atlas["UnitTypeCell3_" + type];
            mAe[0]["TypeCellC"].Visible = true;
            mAe[0]["TypeCellC"].Texture = atlas["UnitTypeCell2_" + type];
            mAe[0]["TypeCellR"].Visible = true;
            mAe[0]["TypeCellR"].Texture = atlas["UnitTypeCell1_" + type];
            // 旗艦
            if(Team.UNO == 0){
                aeplayer["LeaderMark"].Visible = true;
            }
            else{
                aeplayer["LeaderMark"].Visible = false;
            }
            aeplayer["SGLvFont"].Visible = true;
            // At maximum level the level font switches to TeamLvFont2, the number turns red and
            // SGLvMax shows.
            aeplayer["SGLvFont"].Texture = girl.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
            aeplayer["LvBase"].Visible = true;
            aeplayer["SGLV"].Visible = true;
            aeplayer["SGLV"].String = girl.Level.ToString();
            aeplayer["SGLV"].Color = (ColorEx)(girl.IsLevelMax ? UnityEngine.Color.red : UnityEngine.Color.white);
            aeplayer["SGLvMax"].Visible = girl.IsLevelMax ? true : false;
            // The experience gauge rate comes from OriginData.ExpGirls for the current level and
            // experience.
            aeplayer["ExpGage"] = new AeLayerGaugeMirror(atlas["ExpGage"]);
            (aeplayer["ExpGage"] as AeLayerGaugeMirror).Rate = OriginData.ExpGirls.GetPer(girl.Level, girl.Experience);
            aeplayer["ExpGageHoleR"].Visible = true;
            aeplayer["ExpGageHoleL"].Visible = true;
            aeplayer["ExpGageHoleC"].Visible = true;

            aeplayer["DraftCrown"].Visible = false;
            aeplayer["DraftNum"].Visible = false;
            // The find mark and count show only when Find is above 0.
            aeplayer["FindMark"].Visible = girl.Find > 0 ? true : false;
            aeplayer["FindNum"].Visible = girl.Find > 0 ? true : false;
            aeplayer["FindNum"].String = girl.Find > 0 ? girl.Find.ToString() : string.Empty;

            foreach (string op_key in key_to_lng_key.Keys)
            {
                aeplayer[op_key + "Font"].Visible = true;
                aeplayer[op_key + "Font"].String = OriginData.SysTexts[key_to_lng_key[op_key]];
            }

            // ★ステータス補正値計算★ 
            // ----------------
            string robotUserID = girl.CheckRobotUserID(); // セットされているGGのIDを取得する

            foreach (string oo_key in girl.DicStatus.Keys) // キー分繰り返し
            {
                // Each rank sums the base status, DicBonusStatus and a robot user bonus, which
                // applies only when CheckRobotUserID returns a non-empty ID. For example, base 50
                // with parameter 20 gives RoundToInt(50 * 20 * 0.01) = 10. GirlParameterRank then
                // maps the sum to a StaRank0 frame.
                int bonus = 0;
                if (!string.IsNullOrEmpty(robotUserID))
                {
                    // 少女の能力値 * 装備の倍率 * 0.01(%表記なので1は撥ねる)
                    bonus = Mathf.RoundToInt(girl.DicStatus[oo_key]() *
                                            OriginData.RobotsUsers[robotUserID].GetParam(oo_key) * 0.01f);
                }
                aeplayer[oo_key].Visible = true;
                aeplayer[oo_key].Texture = atlas["StaRank0" + GameCalc.GirlParameterRank(oo_key, girl.DicStatus[oo_key]() + girl.DicBonusStatus[oo_key]() + bonus)];
            }
            // Stars up to the girl's Rank show with ListRarityStar2. Later stars are given the
            // ListRarityStar1 texture but hidden, so Rank 3 shows three stars.
            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = i <= girl.Rank ? true : false;
                aeplayer["Rank" + i].Texture = i <= girl.Rank ? atlas["ListRarityStar2"] : atlas["ListRarityStar1"];
            }
            // Stamina chips 1 to 5 show up to the current Stamina value.
            for(int i=1;i <= 5;i++){
                aeplayer["StaminaChip" + i].Visible = i <= girl.Stamina;
            }
        }
        else{
            // Empty slot: hides every girl layer and the type layers on player 0, and shows
            // EmptyMark.
            aeplayer["LeaderMark"].Visible = false;
            aeplayer["EnergyOut"].Visible = false;
            aeplayer["EmptyMark"].Visible = true;
            aeplayer["GirlsTeam"].Visible = false;
            aeplayer["GirlsName"].Visible = false;
            aeplayer["LvBase"].Visible = false;

            aeplayer["TypeFrameL"].Visible = false;
            aeplayer["TypeFrameC"].Visible = false;
            aeplayer["TypeFrameR"].Visible = false;

            mAe[0]["TypeFont"].Visible = false;
            mAe[0]["TypeBase"].Visible = false;
            mAe[0]["TypeCellL"].Visible = false;
            mAe[0]["TypeCellC"].Visible = false;
            mAe[0]["TypeCellR"].Visible = false;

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

            
            foreach(string key in key_to_lng_key.Keys){
                aeplayer[key + "Font"].Visible = false;
                aeplayer[key].Visible = false;
            }

            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = false;
            }
            for(int i=1;i <= 5;i++){
                aeplayer["StaminaChip" + i].Visible = false;
            }
        }
    }
    /// <summary>
    /// Fills a robot panel; a null robot hides its detail layers. The block after the if/else sets
    /// the layers that both cases share, choosing each value from robot != null.
    /// </summary>
    public void AeSetGG(HoldRobot robot, AePlayer aeplayer, Atlas atlas){
        if(robot != null){
            int type = (int)robot.RobotType + 1;
            aeplayer["GGTeam"] = Loader.Atlas.Create(OriginData.RobotsToTeamAtlasId(robot.RID))[0];

            aeplayer["TypeFrameL"].Texture = atlas["UnitTypeCell5_" + type];
            aeplayer["TypeFrameC"].Texture = atlas["UnitTypeCell6_" + type];
            aeplayer["TypeFrameR"].Texture = atlas["UnitTypeCell5_" + type];
            aeplayer["GGLvFont"].Texture = robot.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
            aeplayer["GGLV"].Color = (ColorEx)(robot.IsLevelMax ? UnityEngine.Color.red : UnityEngine.Color.white);

            // The HP ratio uses float division. For example, 30 of 120 gives 0.25, which is both
            // the gauge rate and the input to GetHpState. The state number plus 1 names the bar
            // and base frames, so state 0 uses TeamHpBar_1, and the state also picks the number
            // colour.
            GameCalc.HP_STATE state = GameCalc.GetHpState((float)robot.HpNow / (float)robot.HpMax);
            AeLayerGauge gauge = new AeLayerGauge(atlas["TeamHpBar_" + (1 + (int)state)]);
            gauge.Rate = (float)robot.HpNow / (float)robot.HpMax;
            aeplayer["RobotHPBar"] = gauge;
            aeplayer["RobotHPBarBase"].Visible = true;
            aeplayer["RobotHPBarBase"].Texture = atlas["TeamHpBarBase_" + (1 + (int)state)];
            aeplayer["GGHp"].Color = OriginData.StateToHpColor(state);            
            aeplayer["GGHp"].Visible = true;
            aeplayer["GGHp"].String = robot.HpNow.ToString();
            aeplayer["GGMaxHp"].Color = OriginData.StateToHpColor(state);            
            aeplayer["GGMaxHp"].Visible = true;
            aeplayer["GGMaxHp"].String = robot.HpMax.ToString();

            // Broken shows only while the robot is not under repair.
            aeplayer["RepairGG"].Visible = robot.IsRepair ? true : false;
            aeplayer["BrokenGG"].Visible = !robot.IsRepair && robot.IsBroken ? true : false;

            // Stars above the model's RankMax are hidden, stars above the robot's Rank use Star1,
            // stars above RankMin use Star3, and the rest use Star2. Example: with RankMin 2, Rank
            // 4 and RankMax 6, stars 1 and 2 use Star2, stars 3 and 4 use Star3, stars 5 and 6 use
            // Star1, and stars 7 and 8 are hidden.
            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = true;
                if(OriginData.Robots[robot.RID].RankMax < i){
                    aeplayer["Rank" + i].Visible = false;
                }
                else if(robot.Rank < i){
                    aeplayer["Rank" + i] = atlas["ListRarityStar1"];
                }
                else if(OriginData.Robots[robot.RID].RankMin < i){
                    aeplayer["Rank" + i] = atlas["ListRarityStar3"];
                }
                else{
                    aeplayer["Rank" + i] = atlas["ListRarityStar2"];
                }
            }

            // GGが供給している所属チームIDを返す
            string robotUserID = robot.CheckRobotUserID();
            // Armor and Thruster gain a percentage from the robot user's parameter and turn green
            // when the bonus is positive. For example, Armor 200 with parameter 15 adds
            // RoundToInt(30) = 30 and shows 230. With no robot user ID, both bonuses stay 0 and
            // the numbers stay white.
            int add_armor = 0;
            int add_thruster = 0;
            aeplayer["Armor"].Color = ColorEx.White;
            aeplayer["Thruster"].Color = ColorEx.White;
            if (!string.IsNullOrEmpty(robotUserID))
            {
                add_armor = Mathf.RoundToInt(robot.Armor * OriginData.RobotsUsers[robotUserID].GetParam("Armor") * 0.01f);
                add_thruster = Mathf.RoundToInt(robot.Thruster * OriginData.RobotsUsers[robotUserID].GetParam("Thruster") * 0.01f);

                if (add_armor > 0)
				{
                    aeplayer["Armor"].Color = new ColorEx(0x00FF00FFu);
				}
                if (add_thruster > 0)
				{
                    aeplayer["Thruster"].Color = new ColorEx(0x00FF00FFu);
				}
            }

            aeplayer["ArmorFont"].Visible = true;
            aeplayer["ArmorFont"].String = OriginData.SysTexts["TEAM_STATUS_DEFENSE"];
            aeplayer["Armor"].Visible = true;
            aeplayer["Armor"].String = (robot.Armor + add_armor).ToString();
            aeplayer["ThrusterFont"].Visible = true;
            aeplayer["ThrusterFont"].String = OriginData.SysTexts["TEAM_STATUS_THRUSTER"];
            aeplayer["Thruster"].Visible = true;
            aeplayer["Thruster"].String = (robot.Thruster + add_thruster).ToString();

            // Three skill slots. A skill of "NONE" hides its slot and clears its text; any other
            // skill shows its name from OriginData.RobotSkills.
            for(int i=0;i < 3;i++){
                string skill = robot.GetSkill(i);
                aeplayer["GGSkill" + (1 + i)].Visible = skill != "NONE" ? true : false;
                aeplayer["GGSkill" + (1 + i)].String = skill != "NONE" ? OriginData.RobotSkills[skill].Name : string.Empty;
            }
        }
        else{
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
            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = false;
            }
            for(int i=0;i < 3;i++){
                aeplayer["GGSkill" + (1 + i)].Visible = false;
            }
        }
        aeplayer["GGTeam"].Visible = robot != null ? true : false;
        // Shows the model number and name separated by a full-width space, or an empty string when
        // there is no robot.
        aeplayer["GGName"].String = robot != null ? robot.ModelNo + "　" + robot.Name : string.Empty;
        aeplayer["EmptyGG"].Visible = robot != null ? false : true;
        aeplayer["TypeFrameL"].Visible = robot != null ? true : false;
        aeplayer["TypeFrameC"].Visible = robot != null ? true : false;
        aeplayer["TypeFrameR"].Visible = robot != null ? true : false;
        aeplayer["GGLvFont"].Visible = robot != null ? true : false;
        aeplayer["GGLV"].String = robot != null ? robot.Level.ToString() : string.Empty;
        aeplayer["GGLvBase"].Visible = robot != null ? true : false;
        aeplayer["GGLvMax"].Visible = robot != null && robot.IsLevelMax ? true : false;

        aeplayer["HPBaseL"].Visible = robot != null ? true : false;
        aeplayer["HPBaseC"].Visible = robot != null ? true : false;
        aeplayer["HPBaseR"].Visible = robot != null ? true : false;
        aeplayer["Nanomachine"].Visible = robot != null ? true : false;
        aeplayer["CostNum"].String = robot != null ? robot.Consumption.ToString() : string.Empty;

        // The robot panel always hides the Graviton, Photon and Raremetal icons. Only Nanomachine
        // can show, and only when a robot is present.
        aeplayer["Graviton"].Visible = false;
        aeplayer["Photon"].Visible = false;
        aeplayer["Raremetal"].Visible = false;
    }
    /// <summary>
    /// Fills an arms panel. A non-null fixed_arms switches the panel to its custom frames and
    /// labels and hides ChangeBtn, and IDOL checks that button before opening the arms list.
    /// </summary>
    public void AeSetArms(HoldArms arms, AePlayer aeplayer, Atlas atlas, HoldArms fixed_arms){
        if(arms != null && arms.AID != null){
            aeplayer["ArmsTeam"] = Loader.Atlas.Create("Atlas/ArmsTeam/" + arms.AID)[0];
            // A negative Element, RangeCrt or Maker leaves that icon untouched in this branch.
            // Otherwise the frame name uses value + 1.
            if(arms.Element >= 0){
                aeplayer["AttributeIcon"].Visible = true;
                aeplayer["AttributeIcon"].Texture = atlas["AttributeIcon_" + ((int)arms.Element + 1)];
            }
            if(arms.RangeCrt >= 0){
                aeplayer["RangeIcon"].Visible = true;
                aeplayer["RangeIcon"].Texture = atlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms.RangeCrt) + 1)];
            }

            DataArm data = OriginData.Arms[arms.AID];
            aeplayer["WeaponIcon"] = m_IconAtlas[OriginData.WeaponIconPath[data.Icon]];
            // Exactly one value label shows. Shield uses ShieldFont, device and interruption use
            // ElectronFont, and all other types use DpsFont. The range label and value are blank
            // for those three types.
            aeplayer["DpsFont"].Visible = aeplayer["ShieldFont"].Visible = aeplayer["ElectronFont"].Visible = false;
            if(data.Icon == WEAPON_ICON.SHIELD){
                aeplayer["ShieldFont"].Visible = true;
            }
            else if(data.Icon == WEAPON_ICON.DEVICE || data.Icon == WEAPON_ICON.INTERRUPTION){
                aeplayer["ElectronFont"].Visible = true;
            }
            else{
                aeplayer["DpsFont"].Visible = true;
            }
            aeplayer["RangeFont"].String = (data.Icon == WEAPON_ICON.SHIELD || data.Icon == WEAPON_ICON.DEVICE || data.Icon == WEAPON_ICON.INTERRUPTION) ? string.Empty : OriginData.SysTexts["TEAM_STATUS_RANGE"];
            aeplayer["RangeMax"].String = (data.Icon == WEAPON_ICON.SHIELD || data.Icon == WEAPON_ICON.DEVICE || data.Icon == WEAPON_ICON.INTERRUPTION) ? string.Empty : arms.RangeMax.ToString() + 'm';
            // The value shown under the label is GetArmsDps for the arms data and this arms'
            // Version.
            aeplayer["Dps"].String = GameCalc.GetArmsDps(data, arms.Version).ToString();
            aeplayer["CompanyLogo"].Visible = arms.Maker >= 0 ? true : false;
            if(arms.Maker >= 0){
                aeplayer["CompanyLogo"].Texture = atlas["CompanyLogo_" + ((int)arms.Maker + 1)];
            }

            // Uses the same star rule as the robot panel, with the rank limits taken from the arms
            // data.
            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = true;
                if(data.RankMax < i){
                    aeplayer["Rank" + i].Visible = false;
                }
                else if(data.Rank < i){
                    aeplayer["Rank" + i] = atlas["ListRarityStar1"];
                }
                else if(data.RankMin < i){
                    aeplayer["Rank" + i] = atlas["ListRarityStar3"];
                }
                else{
                    aeplayer["Rank" + i] = atlas["ListRarityStar2"];
                }
            }

            for(int i=0;i < 3;i++){
                string skill = OriginData.Arms[arms.AID].Skill[i];
                aeplayer["Skill" + (1 + i)].Visible = skill != null && skill != "NONE" ? true : false;
                if(skill != null && skill != "NONE"){
                    aeplayer["Skill" + (1 + i)].String = OriginData.ArmSkills[skill].Name;
                }
            }

            // Shows only the resource icon whose TYPE matches the arms' ResourceType, with
            // ResourceUse as the cost.
            foreach(string resource in UserData.Resource.Types){
                aeplayer[resource].Visible = UserData.Resource[resource].TYPE == data.ResourceType;
            }
            aeplayer["CostNum"].String = data.ResourceUse.ToString();
        }
        else{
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
            for(int i=1;i <= 8;i++){
                aeplayer["Rank" + i].Visible = false;
            }
            for(int i=0;i < 3;i++){
                aeplayer["Skill" + (1 + i)].Visible = false;
            }
            aeplayer["RangeFont"].String = string.Empty;
            aeplayer["RangeMax"].String = string.Empty;

        }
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

        aeplayer["CustomLabel1"].Visible = fixed_arms != null;
        aeplayer["CustomLabel2"].Visible = fixed_arms != null;
        aeplayer["CustomLabel3"].Visible = fixed_arms != null;
        aeplayer["CustomFrame1"].Visible = fixed_arms != null;
        aeplayer["CustomFrame2"].Visible = fixed_arms != null;
        aeplayer["CustomFrame3"].Visible = fixed_arms != null;
        aeplayer["CustomFrame4"].Visible = fixed_arms != null;
        aeplayer["CustomFrame5"].Visible = fixed_arms != null;
        aeplayer["ChangeBtn"].Visible = fixed_arms == null;
        aeplayer["Label1"].Visible = fixed_arms == null;
        aeplayer["Label2"].Visible = fixed_arms == null;
        aeplayer["Label3"].Visible = fixed_arms == null;
        aeplayer["Label4"].Visible = fixed_arms == null;
        aeplayer["Label5"].Visible = fixed_arms == null;
        aeplayer["Frame1"].Visible = fixed_arms == null;
        aeplayer["Frame2"].Visible = fixed_arms == null;
        aeplayer["Frame3"].Visible = fixed_arms == null;
        aeplayer["Frame4"].Visible = fixed_arms == null;
        aeplayer["Frame5"].Visible = fixed_arms == null;
    }

    /// <summary>
    /// Shutters cover the robot panel and both arms panels while the unit has no girl, and
    /// mShutterFlag records the same condition. Both arms players use the ShutterArms1 names
    /// because they load the same asset.
    /// </summary>
    private void ShutterUpdate(HoldGirl girl){
        if(mAe[2] != null){
            mAe[2]["ShutterGGT"].Visible = girl == null;
            mAe[2]["ShutterGGB"].Visible = girl == null;
        }
        if(mAe[3] != null){
            mAe[3]["ShutterArms1T"].Visible = girl == null;
            mAe[3]["ShutterArms1B"].Visible = girl == null;
        }
        if(mAe[4] != null){
            mAe[4]["ShutterArms1T"].Visible = girl == null;
            mAe[4]["ShutterArms1B"].Visible = girl == null;
        }
        mShutterFlag = false;
        if (girl == null)
        {
            mShutterFlag = true;
        }
    }

    /// <summary>
    /// Stores the unit's current robot and arms as set setno on the girl. Without a girl, nothing
    /// is saved.
    /// </summary>
    private void SaveEquip(int setno){
        mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
        if(mUnit.Girl == null) return;
        mUnit.Girl.SetEquip(mUnit.Robot, mUnit.Arms, setno);
    }

    /// <summary>
    /// For a stored set, removes the unit's robot and both arms, then sets each piece the set
    /// returns with its true argument. A piece that comes back null leaves its slot empty. A set
    /// that is not stored changes nothing.
    /// </summary>
    private void LoadEquip(int setno){
        mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
        if(mUnit.Girl == null) return;
        if(mUnit.Girl.EquipList[setno].IsSet){
            UserData.Teams[Team.TNO].DelRobot(Team.UNO);
            UserData.Teams[Team.TNO].DelArms(Team.UNO, 0);
            UserData.Teams[Team.TNO].DelArms(Team.UNO, 1);
            if(mUnit.Girl.GetEquipRobot(setno, true) != null) UserData.Teams[Team.TNO].SetRobot(Team.UNO, mUnit.Girl.GetEquipRobot(setno, true));
            if(mUnit.Girl.GetEquipArms(0, setno, true) != null) UserData.Teams[Team.TNO].SetArms(Team.UNO, 0, mUnit.Girl.GetEquipArms(0, setno, true));
            if(mUnit.Girl.GetEquipArms(1, setno, true) != null) UserData.Teams[Team.TNO].SetArms(Team.UNO, 1, mUnit.Girl.GetEquipArms(1, setno, true));
        }
    }

    /// <summary>
    /// Both buttons start disabled, with the _2 frames. Save is enabled when anything is equipped,
    /// and load is enabled as soon as any stored set is found.
    /// </summary>
    private void SetEquipUpdate(){
        mSetSave = mSetLoad = false;
        mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
        mAe[0]["UnitSaveButton"].Texture = m_TeamAtlas["SetSaveBtn_2"];
        mAe[0]["UnitLoadButton"].Texture = m_TeamAtlas["SetLoadBtn_2"];
        if(mUnit.Girl != null){
            if(mUnit.Robot != null || mUnit.Arms[0] != null || mUnit.Arms[1] != null){
                mAe[0]["UnitSaveButton"].Texture = m_TeamAtlas["SetSaveBtn_1"];
                mSetSave = true;
            }
            foreach(GirlsSet set in mUnit.Girl.EquipList){
                if(set.IsSet){
                    mAe[0]["UnitLoadButton"].Texture = m_TeamAtlas["SetLoadBtn_1"];
                    mSetLoad = true;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Set numbers outside the set list are ignored. The method shows that set's window and blanks
    /// every field, with TEAM_SET_NONE as the text. If the girl has this set stored, it then fills
    /// the labels, shows CostLine1 to CostLine15, and shows the stored names and icons.
    /// </summary>
    private void SetEquipDetail(int setno){
        if(setno >= UserData.TeamSets.TeamSetList.Length) return;
        if(setno < 0) return;

        AePlayer ae = mAe[5];
        if(ae == null) return;
        for(int i=0;i < mSetDetailWinStr.Length;i++){
            ae[mSetDetailWinStr[i]].Visible = false;
        }
        ae[mSetDetailWinStr[setno]].Visible = true;

        for(int i=0;i < mGirlsHexStr.Length;i++){
            ae[mGirlsHexStr[i]].Texture = null;
        }

        ae["GGFont"].String = string.Empty;
        ae["ArmsFont1"].String = string.Empty;
        ae["ArmsFont2"].String = string.Empty;
        ae["AttributeIcon1"].Visible = ae["RangeIcon1"].Visible = false;
        ae["AttributeIcon2"].Visible = ae["RangeIcon2"].Visible = false;
        ae["GGName"].String = string.Empty;
        ae["ArmsName1"].String = string.Empty;
        ae["ArmsName2"].String = string.Empty;
        for(int i=1;i < 16;i++){
            ae["CostLine" + i.ToString()].Visible = false;
        }
        ae["Nothing"].String = OriginData.SysTexts["TEAM_SET_NONE"];

        mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];

        if(mUnit.Girl == null) return;
        if(mUnit.Girl.EquipList[setno].IsSet){
            ae["GGFont"].String = OriginData.SysTexts["TEAM_SET_GG"];
            ae["ArmsFont1"].String = OriginData.SysTexts["TEAM_SET_ARM1"];
            ae["ArmsFont2"].String = OriginData.SysTexts["TEAM_SET_ARM2"];
            for(int i=1;i < 16;i++){
                ae["CostLine" + i.ToString()].Visible = true;
            }
            ae["Nothing"].String = string.Empty;

            HoldRobot robot = mUnit.Girl.GetEquipRobot(setno, false);
            HoldArms arms1 = mUnit.Girl.GetEquipArms(0, setno, false);
            HoldArms arms2 = mUnit.Girl.GetEquipArms(1, setno, false);
            if(robot != null){
                ae["GGName"].String = robot.Name;
            }
            if(arms1 != null){
                ae["AttributeIcon1"].Visible = ae["RangeIcon1"].Visible = true;
                ae["ArmsName1"].String = arms1.Name;
                ae["AttributeIcon1"].Texture = m_TeamAtlas["AttributeIcon_" + ((int)arms1.Element + 1)];
                ae["RangeIcon1"].Texture = m_TeamAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms1.RangeCrt) + 1)];
            }
            if(arms2 != null){
                ae["AttributeIcon2"].Visible = ae["RangeIcon2"].Visible = true;
                ae["ArmsName2"].String = arms2.Name;
                ae["AttributeIcon2"].Texture = m_TeamAtlas["AttributeIcon_" + ((int)arms2.Element + 1)];
                ae["RangeIcon2"].Texture = m_TeamAtlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(arms2.RangeCrt) + 1)];
            }
        }
    }

    /// <summary>
    /// The text frames come in pairs in the team atlas, starting at SetButtonFont1_1's index. Save
    /// uses base + 2i and load uses base + 1 + 2i, so a base of 40 gives 40, 42, 44, 46 for save
    /// and 41, 43, 45, 47 for load.
    /// </summary>
    private void StartSetSelect(bool save){
        AePlayer ae = mAe[5];

        int set_font1 = m_TeamAtlas.GetTextureNo("SetButtonFont1_1");

        if(save){
            ae["Text"].String = OriginData.SysTexts["TEAM_SET_SAVE"];
            for(int i=0;i < mSelectBtnList.Length;i++){
                ae[mSelectBtnList[i]].Texture = m_TeamAtlas["SetButton1"];
                ae[mSelectTxtList[i]].Texture = m_TeamAtlas[set_font1 + (i << 1)];
                ae[mSelectBtnList[i]].Color = ae[mSelectTxtList[i]].Color = ColorEx.White;
            }
            // Save preselects set 0 whether or not it is stored.
            SetEquipDetail(0);
            mSetNo = 0;
        }
        else{
            set_font1++;

            ae["Text"].String = OriginData.SysTexts["TEAM_SET_LOAD"];
            for(int i=0;i < mSelectBtnList.Length;i++){
                ae[mSelectBtnList[i]].Texture = m_TeamAtlas["SetButton2"];
                ae[mSelectTxtList[i]].Texture = m_TeamAtlas[set_font1 + (i << 1)];
                // Sets that are not stored are tinted grey (0x808080FF) in load mode.
                ae[mSelectBtnList[i]].Color = mUnit.Girl.EquipList[i].IsSet ? ColorEx.White : new ColorEx(0x808080FFu);
                ae[mSelectTxtList[i]].Color = mUnit.Girl.EquipList[i].IsSet ? ColorEx.White : new ColorEx(0x808080FFu);
            }
            // Load preselects the first stored set. Load is only reachable when mSetLoad found at
            // least one.
            mUnit = UserData.Teams[Team.TNO].Unit[Team.UNO];
            for(int i=0;i < mUnit.Girl.EquipList.Length;i++){
                if(mUnit.Girl.EquipList[i].IsSet){
                    SetEquipDetail(i);
                    mSetNo = i;
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Draws the set select player and returns the index of the first tapped button in order, or -1
    /// if none was tapped. In load mode, buttons for sets that are not stored are skipped.
    /// </summary>
    private int UpdateSetSelect(bool save){
        AePlayer ae = mAe[5];
        HoldGirl girl = mUnit.Girl;

        ae.Disp();
        for(int i=0;i < mSelectBtnList.Length;i++){
            if(save || girl.EquipList[i].IsSet){
                if(ae[mSelectBtnList[i]].Tap){
                    return i;
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Runs the open list each frame and handles a cell tap or long-press. A tap either applies the
    /// change to UserData.Teams and goes to RELOAD, asks first, or only warns. A long-press opens
    /// that cell's status view.
    /// </summary>
    private void ListDisp(DATALIST status){
        switch(status){

            case DATALIST.GIRL:
                mGirlsList.Main();
                // チーム同形態のキャラリストから選択
                if(mGirlsList.TapGirl() != null){
                    HoldGirl tmp = mGirlsList.TapGirl().Girl;

                    // Tapping the girl already in the slot only closes the list and goes back to
                    // IDOL.
                    if (UserData.Teams[Team.TNO].Unit[Team.UNO].Girl != null &&
                        tmp.DUID == UserData.Teams[Team.TNO].Unit[Team.UNO].Girl.DUID)
                    {   //すでに選択している同キャラと変更しようとしている
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.MESSAGE_END;
                        DataListDisp(DATALIST.NONE);
                        mStepOld = STEP.LIST;
                        if (mDataList == DATALIST.NONE) mStepOld = STEP.IDOL;
                    }
                    else if(tmp.IsTeam == false)
                    {
                        mGirlChange = true;
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.RELOAD;
                        ChangeItem = CHANGE.YES;
                        if(UserData.Teams[Team.TNO].Unit[Team.UNO].Girl != null){
                            UserData.Teams[Team.TNO].DelGirl(Team.UNO);
                        }
                        UserData.Teams[Team.TNO].SetGirl(Team.UNO, tmp);
                        UserData.Teams[tmp.TeamNo].DelArms(tmp.TeamPos, 0);
                        UserData.Teams[tmp.TeamNo].DelArms(tmp.TeamPos, 1);
                        UserData.Teams[tmp.TeamNo].DelRobot(tmp.TeamPos);
                        mGirlsList.StopMaking();
                        DataVoices.ClearAll();
                        LoadEquip(0);
                    }
                    // チーム外にも,旗艦チームのものは表示してるので
                    // 旗艦チーム内の少女は外せない旨を警告する
                    else if(tmp.TeamNo == 0 && tmp.TeamPos == 0){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_WARNING_TEXT2"], (
                        ()=> {
                            mStepNow = STEP.MESSAGE_END;
                        }));
                    }
                    // 現在チームと違うキャラを選んだら下記処理を行う
                    else if(tmp.TeamNo != Team.TNO || tmp.TeamPos != Team.UNO){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        mGirlsList.SetScrollEnable(false);
                        TeamData team = UserData.Teams[tmp.TeamNo];
                        // 選んだキャラの所属チームが探索中ならエラー
                        if(team.IsProbe){
                            MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_PROBE_TEXT1"], (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                                mGirlsList.SetScrollEnable(true);
                            }));
                        }
                        // 変更確認のあとに変更を行う
                        else{
                            MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_CHANGE_CONFIRM1"], (
                            ()=> {
                                mGirlChange = true;
                                TouchEffect.Se = "Se/sysse0016";
                                mStepNow = STEP.RELOAD;
                                ChangeItem = CHANGE.YES;
                                mGirlsList.SetScrollEnable(true);

                                UserData.Teams[tmp.TeamNo].DelArms(tmp.TeamPos, 0);
                                UserData.Teams[tmp.TeamNo].DelArms(tmp.TeamPos, 1);
                                UserData.Teams[tmp.TeamNo].DelRobot(tmp.TeamPos);
                                UserData.Teams[tmp.TeamNo].DelGirl(tmp.TeamPos);
                                UserData.Teams[Team.TNO].SetGirl(Team.UNO, tmp);
                                UserData.Teams[Team.TNO].DelArms(Team.UNO, 0);
                                UserData.Teams[Team.TNO].DelArms(Team.UNO, 1);
                                UserData.Teams[Team.TNO].DelRobot(Team.UNO);
                                mGirlsList.StopMaking();
                                DataVoices.ClearAll();
                                LoadEquip(0);
                            }), (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                                mGirlsList.SetScrollEnable(true);
                            }));
                        }
                    }
                }
                // チーム同形態のキャラリストから長押し
                else if(mGirlsList.LongTapGirl() != null && sStatusDispEnable){
                    mGirlCell = mGirlsList.LongTapGirl();
                    mStatusDisp = true;
                    mStepNow = STEP.STATUS_GIRL_LOAD;
                }
                break;

            case DATALIST.GEAR:
                mRobotList.Main();
                // GGリストから選択
                if(mRobotList.TapGG() != null)
                {
                    CommonListGG.GGCell cell = mRobotList.TapGG();
                    HoldRobot tmp = cell.Robot;

                    // 最初にすでに選択/着用しているものか判定する
                    if (UserData.Teams[Team.TNO].Unit[Team.UNO].Robot != null &&
                        tmp.DUID == UserData.Teams[Team.TNO].Unit[Team.UNO].Robot.DUID)
                    {
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.MESSAGE_END;
                        DataListDisp(DATALIST.NONE);
                        mStepOld = STEP.LIST;
                        if (mDataList == DATALIST.NONE) mStepOld = STEP.IDOL;
                    }
                    // 色々比較してOKだったら変更可能にする
                    else if (tmp.IsTeam == false)
                    {
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.RELOAD;
                        ChangeItem = CHANGE.YES;

                        UserData.Teams[Team.TNO].DelRobot(Team.UNO);    // GGをチームからはずす
                        UserData.Teams[Team.TNO].SetRobot(Team.UNO, tmp);   // 現在所属チームにGGをセットする
                        mRobotList.StopMaking();
                    }
                    // 旗艦チームの条件
                    else if(tmp.TeamNo == 0 && tmp.TeamPos == 0){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_WARNING_TEXT"], (
                        ()=> {
                            mStepNow = STEP.MESSAGE_END;
                        }));
                    }
                    // 現在チームと違うキャラを選んだら下記処理を行う
                    else if(tmp.TeamNo != Team.TNO || tmp.TeamPos != Team.UNO){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        mRobotList.SetScrollEnable(false);
                        TeamData team = UserData.Teams[tmp.TeamNo];
                        // 選んだGGの所属チームが探索中ならエラー
                        if(team.IsProbe){
                            MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_PROBE_TEXT2"], ()=>{
                                mStepNow = STEP.MESSAGE_END;
                                mRobotList.SetScrollEnable(true);
                            });
                        }
                        // 変更確認のあとに変更を行う
                        else{
                            MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_CHANGE_CONFIRM1"], ()=>{
                                TouchEffect.Se = "Se/sysse0016";
                                mStepNow = STEP.RELOAD;
                                ChangeItem = CHANGE.YES;
                                UserData.Teams[tmp.TeamNo].DelRobot(tmp.TeamPos);
                                UserData.Teams[Team.TNO].SetRobot(Team.UNO, tmp);
                                mRobotList.SetScrollEnable(true);
                                mRobotList.StopMaking();
                            }, ()=>{
                                mStepNow = STEP.MESSAGE_END;
                                mRobotList.SetScrollEnable(true);
                            });
                        }
                    }
                }
                // GGリストから長押し
                else if(mRobotList.LongTapGG() != null && sStatusDispEnable){
                    mStatusDisp = true;
                    mStepNow = STEP.STATUS_GEAR_LOAD;
                    mGearCell = mRobotList.LongTapGG();
                }
                break;

            case DATALIST.ARMS1:
            case DATALIST.ARMS2:
                mArmsList.Main();
                // 武器リストから選択
                if(mArmsList.TapArms() != null){
                    CommonListArms.ArmsCell cell = mArmsList.TapArms();
                    HoldArms tmp = cell.Arms;
                    // 0 for the main slot and 1 for the sub slot, taken from the open list.
                    int pos = (mDataList == DATALIST.ARMS1 ? 0 : 1);


                    if (UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[pos] != null &&
                        tmp.DUID == UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[pos].DUID)
                    {
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.MESSAGE_END;
                        DataListDisp(DATALIST.NONE);
                        mStepOld = STEP.LIST;
                        if (mDataList == DATALIST.NONE) mStepOld = STEP.IDOL;
                    }
                    // 旗艦チームの武器は変更させない
                    else if(tmp.TeamNo == 0 && tmp.TeamPos == 0){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_WARNING_TEXT"], ()=>{
                            mStepNow = STEP.MESSAGE_END;
                        });
                    }
                    // 他チームで装備中の武器を選んだら下記処理を行う
                    else if(tmp.IsTeam){
                        mStepOld = mStepNow;
                        mStepNow = STEP.MESSAGE_BOX;
                        mArmsList.SetScrollEnable(false);
                        TeamData team = UserData.Teams[tmp.TeamNo];
                        // 選んだ武器の所属チームが探索中ならエラー
                        if(team.IsProbe){
                            MessageBox.PlayDialogOK(OriginData.SysTexts["TEAM_PROBE_TEXT2"], (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                                mArmsList.SetScrollEnable(true);
                            }));
                        }
                        // 変更確認のあとに変更を行う
                        else{
                            MessageBox.PlayYesNo(OriginData.SysTexts["TEAM_CHANGE_CONFIRM1"], (
                            ()=> {
                                TouchEffect.Se = "Se/sysse0016";
                                mStepNow = STEP.RELOAD;
                                ChangeItem = CHANGE.YES;
                                UserData.Teams[tmp.TeamNo].DelArms(tmp.TeamPos, tmp.EquipPos);
                                UserData.Teams[Team.TNO].SetArms(Team.UNO, pos, tmp);
                                mArmsList.SetScrollEnable(true);
                            }), (
                            ()=> {
                                mStepNow = STEP.MESSAGE_END;
                                mArmsList.SetScrollEnable(true);
                            }));
                        }
                    }
                    else{
                        ChangeItem = CHANGE.YES;
                        TouchEffect.Se = "Se/sysse0016";
                        mStepNow = STEP.RELOAD;
                        UserData.Teams[Team.TNO].SetArms(Team.UNO, pos, tmp);
                        mArmsList.StopMaking();
                    }
                }
                // 武器リストから長押し
                else if(mArmsList.LongTapArms() != null && sStatusDispEnable){
                    mStatusDisp = true;
                    mStepNow = STEP.STATUS_ARMS_LOAD;
                    mArmsCell = mArmsList.LongTapArms();
                }
                break;
        }
    }
    /// <summary>
    /// Fills the unit automatically and returns true unless a needed girl cannot be found. An empty
    /// slot takes a girl who is in no team, dropping those with stamina 1 or less or whose GID this
    /// team already holds. Then TeamAutoFilter picks the robot and any arms slot that has no fixed
    /// arms. When it returns null, the previous piece goes back only if its TeamPos is -1 after
    /// removal.
    /// </summary>
    private bool AutoSetUp(){
        // 勝手に編成を埋める
        bool flag_girl = false;
        HoldRobot robot = null;
        HoldArms arms1 = null, arms2 = null;
        TeamUnit unit = UserData.Teams[Team.TNO].Unit[Team.UNO];
        if(unit.Girl == null){
            flag_girl = true;
            // Returning false at either count check leaves the unit unchanged.
            List<HoldGirl> girl = UserData.Girls.GetHoldGirl(a => !a.IsTeam);
            if(girl.Count <= 0){
                return false;
            }

            int j = 0;
            // j advances only when nothing was removed, because RemoveAt shifts the next girl into
            // index j.
            while(j < girl.Count){
                TeamData team = UserData.Teams[Team.TNO];
                // スタミナが残り少ないキャラは除外する
                if(girl[j].Stamina <= 1){
                    girl.RemoveAt(j);
                }
                // チームに同じキャラがいれば除外する
                else if(team.ContainGirls(girl[j].GID)){
                    girl.RemoveAt(j);
                }
                else{
                    j++;
                }
            }
            if(girl.Count <= 0){
                return false;
            }

            // Sorts by level, highest first: levels 30, 55 and 42 become 55, 42, 30, so the level
            // 55 girl is placed.
            girl.Sort((a, b) =>
            {
                return b.Level - a.Level;
            });
            UserData.Teams[Team.TNO].SetGirl(Team.UNO, girl[0]);
        }
        // 装備を探索でつける
        if(unit.Girl != null)
        {
            // A girl placed just now has no earlier pieces to fall back on. Otherwise the current
            // pieces are remembered before they are removed.
            if (flag_girl == false)
            {
                robot = UserData.Teams[Team.TNO].Unit[Team.UNO].Robot;
                arms1 = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[0];
                arms2 = UserData.Teams[Team.TNO].Unit[Team.UNO].Arms[1];
            }

            UserData.Teams[Team.TNO].DelRobot(Team.UNO);
            HoldRobot robot2 = TeamAutoFilter.RobotSet(unit.Girl);
            if(robot2 != null)
            {
                UserData.Teams[Team.TNO].SetRobot(Team.UNO, robot2);
            }
            else if(robot != null && robot.TeamPos == -1)
            {
                // 何もつけない、もしくはロストしたが以前と同じものくらいは。
                UserData.Teams[Team.TNO].SetRobot(Team.UNO, robot);
            }

            // An arms slot with fixed arms is left as it is.
            if(UserData.Teams[Team.TNO].Unit[Team.UNO].FixdArms[0] == null){
                UserData.Teams[Team.TNO].DelArms(Team.UNO, 0);
                HoldArms arms3 = TeamAutoFilter.MainArmsSet(unit.Girl, Team.UNO, true);
                if(arms3 != null){
                    UserData.Teams[Team.TNO].SetArms(Team.UNO, 0, arms3);
                }
                else if(arms1 != null && arms1.TeamPos == -1){
                    UserData.Teams[Team.TNO].SetArms(Team.UNO, 0, arms1);
                }
            }
            if(UserData.Teams[Team.TNO].Unit[Team.UNO].FixdArms[1] == null){
                UserData.Teams[Team.TNO].DelArms(Team.UNO, 1);
                HoldArms arms3 = TeamAutoFilter.SubArmsSet(unit.Girl, Team.UNO , false);
                if(arms3 != null){
                    UserData.Teams[Team.TNO].SetArms(Team.UNO, 1, arms3);
                }
                else if(arms2 != null && arms2.TeamPos == -1){
                    UserData.Teams[Team.TNO].SetArms(Team.UNO, 1, arms2);
                }
            }
        }
        return true;
    }
}
