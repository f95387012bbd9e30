/*
 * Drives the team-formation screen as a per-frame state machine: UpdateMain switches on the shared
 * static mStep, then draws the animation players held in mAe. The screen edits the unit slots of
 * team Team.TNO through UserData.Teams. It does this by dragging units to swap or release them, by
 * automatic formation through TeamAutoFilter, and by saving or loading four stored set slots.
 * Switching teams always runs END, then LOAD, then START, which rebuilds the display for the new
 * team. Dialogs park mStep at NONE until their callbacks pick the next step. Every edit that
 * changes a team is followed by a ServerWrite of the team or teams involved.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

/*==========================================================================*/
/*
        チーム編成画面
*/
/*==========================================================================*/
public class TeamUnitList : BaseRoom
{
    /// <summary>
    /// Bit values returned by LoadEquip and combined with |. For example, a set whose girl sits in
    /// a probe team while another slot's gear is missing returns 1 | 4 = 5.
    /// </summary>
    const int FLAG_OK =	0;
    const int FLAG_PROBE_ERR = 1;
    const int FLAG_LEADER_ERR = 2;
    const int FLAG_LEADER_SWAP_ERR = 4;
    /// <summary>
    /// Shared and public so other code can read or reset the screen's step. Init, Quit and
    /// UpdateEnd set it to NONE, which makes UpdateMain's switch do nothing until UpdateStart sets
    /// IDOL.
    /// </summary>
    public static STEP mStep = STEP.NONE;
    /// <summary>
    /// Step to enter after MESSAGE_BOX_NEXT has run for one frame. A dialog callback stores it
    /// here, and it is reset to NONE once it has been consumed.
    /// </summary>
    STEP mStepNext = STEP.NONE;
    /// <summary>
    /// Steps of UpdateMain. IDOL is the normal input state. LOAD, START and END form the reload
    /// cycle used on a team change. The STATUS_* triples load, build and show the girl or gear
    /// detail screens. NONE waits for a dialog callback.
    /// </summary>
    public enum STEP
    {
        NONE = -1,
        IDOL = 0,
        DRAG,
        AUTO_TEAM,
        STATUS_GIRL_LOAD,
        STATUS_GIRL_SET,
        STATUS_GIRL_DISP,
        STATUS_GEAR_LOAD,
        STATUS_GEAR_SET,
        STATUS_GEAR_DISP,
        MESSAGE_BOX_END,
        MESSAGE_ERR_BOX,
        MESSAGE_ERR_BOX2,
        MESSAGE_BOX_NEXT,
        SET_SAVE_SELECT,
        SET_LOAD_SELECT,
        SET_LOAD,
        LOAD,
        START,
        END,
    }

    /// <summary>
    /// Indices into mAe. UNIT0 to UNIT5 equal 1 to 6, so unit slot i is always drawn by mAe[1 + i].
    /// DRAG is a spare frame that follows the finger, and MAX sizes the array.
    /// </summary>
    enum AEDATA
    {
        TOP = 0,
        UNIT0,
        UNIT1,
        UNIT2,
        UNIT3,
        UNIT4,
        UNIT5,
        DRAG,
        ARROW,
        SETSELECT,
        MAX,
    }

    /// <summary>
    /// Holds the same array object as UserData.Teams[Team.TNO].Unit, assigned in ResourceLoad and
    /// LOAD. Edits made through UserData.Teams therefore show here at once.
    /// </summary>
    TeamUnit[] mTeam;               // 参照用：チームデータ
    /// <summary>
    /// Created in ResourceLoad. It is started from IDOL, advanced in AUTO_TEAM until it goes
    /// inactive, and drawn every frame.
    /// </summary>
    TeamAutoFilter mAFilter = null; // 自動編成実行用
    Garrimex.Atlas mAtlas;                // テクスチャページ
    /// <summary>
    /// Set by DispStart and cleared by ResourceLoad. Drawing at the end of UpdateMain happens only
    /// while it is true.
    /// </summary>
    bool DispFlag = false;          // 表示用
    /// <summary>
    /// Slot index chosen by a long tap. The STATUS_*_SET steps read the girl or robot from this
    /// slot of the current team.
    /// </summary>
    int  mTapPos = 0;               // タップ位置
    /// <summary>
    /// Copied from the current team's IsProbe in DispStart and START. While it is true, IDOL blocks
    /// auto formation, set save and set load, and AeSetUnit shows the ProbeUnit layer.
    /// </summary>
    bool mProbeFlag = false;        // プローブ中のチーム
    /// <summary>
    /// Set by SetEquipUpdate. IDOL only opens the save or load picker when the matching flag is
    /// true.
    /// </summary>
    bool mSetSave = false;          // 編成保存
    bool mSetLoad = false;          // 編成呼出

    /// <summary>
    /// Slot being dragged, or -1 when no drag is active. START uses a non-negative value to resume
    /// DRAG after a team change, and the display code uses it to decide whether to draw the drag
    /// frame.
    /// </summary>
    int mDragPos = -1;              // ドラッグユニット位置
    /// <summary>
    /// Set slot chosen in the picker. The async hex-image callbacks in SetEquipDetail compare
    /// against it to drop results for a slot that is no longer selected.
    /// </summary>
    int mSetNo = 0;					// 編成No.
    GirlsStatus mGirlsStatus;       // 女の子ステータス
    GearStatus mGearStatus;         // ギアステータス
    /// <summary>
    /// Team the drag began in. Because Team.TNO can change mid-drag, a drop may join this team with
    /// a different current team.
    /// </summary>
    int mDragTeamNo;                // ドラッグ元チーム番号
    /// <summary>
    /// Screen position of the unit frame when the drag began. The display code offsets it by the
    /// finger's travel.
    /// </summary>
    float mDragX, mDragY;           // ドラッグ時座標
    /// <summary>
    /// Atlas names whose auto-delete is turned off for the length of the drag and turned back on at
    /// the drop.
    /// </summary>
    string mDragAtlasNameG;         // ドラッグガールテクスチャ名
    string mDragAtlasNameR;         // ドラッグギアテクスチャ名
    /// <summary>
    /// Cooldown in seconds after a team switch during a drag. While it is positive, no further
    /// switch is taken.
    /// </summary>
    float mDragChange;              // ドラッグチーム変更用
    /// <summary>
    /// Whether the left or right page arrow shows during a drag. Each is true only when a team
    /// exists on that side.
    /// </summary>
    bool mArrowL, mArrowR;          // ドラッグ矢印表示用

    /// <summary>
    /// Layer names of the team tabs in the top player, indexed by team number.
    /// </summary>
    string[] mTabTapAreaStr = 
    {
        "TabTapArea1", "TabTapArea2", "TabTapArea3", "TabTapArea4"
    };

    string[] mArrowLStr =
    {
        "ArrowL1", "ArrowL2", "ArrowL3", "ArrowL4"
    };

    string[] mArrowRStr =
    {
        "ArrowR1", "ArrowR2", "ArrowR3", "ArrowR4"
    };

    /// <summary>
    /// Five stamina chip layers. The chip at index j - 1 shows when j is at most the girl's
    /// Stamina.
    /// </summary>
    string[] mStaminaStr =
    {
        "StaminaChip1", "StaminaChip2", "StaminaChip3", "StaminaChip4", 
        "StaminaChip5", 
    };

    /// <summary>
    /// Button and label layers of the four set slots, indexed by set number and kept parallel with
    /// mSelectTxtList.
    /// </summary>
    string[] mSelectBtnList = 
    {
        "SetButton1",
        "SetButton2",
        "SetButton3",
        "SetButton4",
    };

    string[] mSelectTxtList = 
    {
        "SetButtonFont1",
        "SetButtonFont2",
        "SetButtonFont3",
        "SetButtonFont4",
    };

    /// <summary>
    /// One hex-image layer per unit in a set's detail view. SetEquipDetail fills them as atlases
    /// finish loading.
    /// </summary>
    string[] mGirlsHexStr =
    {
        "GirlsHex1",
        "GirlsHex2",
        "GirlsHex3",
        "GirlsHex4",
        "GirlsHex5",
        "GirlsHex6",
    };

    /// <summary>
    /// Detail windows of the four sets. SetEquipDetail shows only the one for the selected set.
    /// </summary>
    string[] mSetDetailWinStr =
    {
        "SetDetailWin1",
        "SetDetailWin2",
        "SetDetailWin3",
        "SetDetailWin4",
    };

    protected override void Init()
    {
        mStep = STEP.NONE;
    }

    protected override void Quit()
    {
        mStep = STEP.NONE;
    }

    /// <summary>
    /// Runs one frame: handles the current step, then draws the screen. Steps that open a dialog
    /// set mStep to NONE first, so nothing runs in later frames until a callback picks the next
    /// step.
    /// </summary>
    protected override void UpdateMain()
    {
        int i, j;
        
        switch(mStep)
        {
            /*-----------------*/
            case STEP.IDOL:
                // Refreshes each slot's stamina chips and warning layers every idle frame. A slot
                // is unready when stamina is at most 1 or SortieCheck reports no robot or no arms.
                // The repair and broken marks are only shown when the slot is not already marked
                // unready.
                if(mTeam != null)
                {
                    for(i = 0; i < mTeam.Length; ++i)
                    {
                        if(mTeam[i].Girl != null)
                        {
                            for(j = 1; j <= 5; ++j)
                            {
                                // For example, with Stamina 3 the chips for j = 1, 2 and 3 show,
                                // while chips 4 and 5 hide.
                                mAe[1 + i][mStaminaStr[j - 1]].Visible = (j <= mTeam[i].Girl.Stamina);
                            }
                            mAe[1 + i]["UnreadyUnit"].Visible = mTeam[i].Girl.Stamina <=1 ? true : false;
                            switch(mTeam[i].SortieCheck(0))
                            {
                                case TeamData.SORTIE_STATUS.NO_ROBOT:
                                case TeamData.SORTIE_STATUS.NO_ARMS:
                                    mAe[1 + i]["UnreadyUnit"].Visible = true;
                                    break;
                            }
                        }
                        if(mTeam[i].Robot != null)
                        {
                            HoldRobot hd = mTeam[i].Robot;
                            // Reads UnreadyUnit as just set above, so this must stay after the
                            // stamina and sortie checks.
                            mAe[1 + i]["RepairGG"].Visible = hd.IsRepair && !mAe[1 + i]["UnreadyUnit"].Visible? true : false;
                            mAe[1 + i]["BrokenGG"].Visible = !hd.IsRepair && hd.IsBroken && !mAe[1 + i]["UnreadyUnit"].Visible? true : false;
                        }
                    }
                }
                /*-----*/
                {
                    // Tap(false) reads a main-menu tap. When one arrives, no screen input is
                    // handled this frame.
                    MainMenu.TEv tev = MainMenu.Tap(false);
                    if(tev != null)
                    {
                        // Leaving the screen is refused while Team.CheckFlagShip fails. The OK
                        // callback returns to IDOL through MESSAGE_BOX_END.
                        if(Team.CheckFlagShip() == false)
                        {
                            mStep = STEP.NONE;
                            string msg_id = "TEAM_ERROR_TEXT";
		                    MessageBox.PlayDialogOK(
			                    OriginData.SysTexts[msg_id],
			                    ()=>
			                    {
				                    mStep = STEP.MESSAGE_BOX_END; 
			                    }
		                    );
		                    MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                        }
                        else if(tev.SceneNext != null)
                        {   // シーン移動
                            // 討伐依頼
                            if(tev.TouchLayer == "SortieButton" && Sortie.sTmpData != null)
                            {
                                mStep = STEP.NONE;
		                        MessageBox.PlayYesNoOk(
			                        OriginData.SysTexts["SORTIE_READY_CONFIRM"],
		                            () =>
			                        {
                                        Team.NextScene = tev.SceneNext;
                                        Team.mUseLoader = tev.UseLoader;
                                        Team.Step = (Team.STEP) tev.Parameter;
                                        Team.mRoom.UpdateEnd();
			                        },
			                        () =>
			                        {
				                        Sortie.sTmpData = null;
				                        mStep = STEP.MESSAGE_BOX_END;
			                        },
			                        () =>
			                        {
				                        mStep = STEP.MESSAGE_BOX_END; 
			                        }
		                        );
		                        MessageBox.LabelYes = OriginData.SysTexts["SORTIE_READY_YES"];
		                        MessageBox.LabelNo = OriginData.SysTexts["SORTIE_READY_NO"];
		                        MessageBox.LabelOk = OriginData.SysTexts["SORTIE_READY_CANCEL"];
                            }
                            else
                            {
                                // Leaving the screen hands the next scene, the loader choice and
                                // the step to Team, then ends this room.
                                Team.NextScene = tev.SceneNext;
                                Team.mUseLoader = tev.UseLoader;
                                Team.Step = (Team.STEP) tev.Parameter;
                                Team.mRoom.UpdateEnd();
                            }
                        }
                    }
                    else
                    {
                        // チームリストチェンジ
                        bool changeFlag = false;
                        // Tapping another team's tab reloads through ChangeTeam. changeFlag then
                        // keeps the other IDOL actions from running in the same frame.
                        for(i = 0; i < UserData.Root.TeamListMax; ++i)
                        {
                            if(Team.TNO != i && mAe[(int)AEDATA.TOP][mTabTapAreaStr[i]].Tap)
                            {
                                ChangeTeam(i);
                                changeFlag = true;
                                break;
                            }
                        }
                        // Auto formation, set save and set load are skipped while the shown team
                        // is marked probe.
                        if(changeFlag == false && mProbeFlag == false)
                        {  // 自動編成
                            // Starts the filter and moves to AUTO_TEAM, which advances it every
                            // frame until it reports inactive.
                            if(mAe[0]["TeamAutoTapArea"].Tap)
                            {
                                TouchEffect.Se = "Se/sysse0002";
                                mAFilter.Start();
                                mStep = STEP.AUTO_TEAM;
                            }
                            // Opens the set picker in save mode. ReturnButton is enabled so the
                            // picker can be cancelled from the main menu.
                            if(mAe[0]["TeamSaveButton"].Tap && mSetSave)
                            {  // 編成保存
                                TouchEffect.Se = "Se/sysse0018";
                                StartSetSelect(true);
                                MainMenu.TEvParam("ReturnButton", null, 5, true, true, true);
                                mAe[(int)AEDATA.SETSELECT].Play();
                                mStep = STEP.SET_SAVE_SELECT;
                            }
                            if(mAe[0]["TeamLoadButton"].Tap && mSetLoad)
                            {  // 編成呼出
                                TouchEffect.Se = "Se/sysse0019";
                                StartSetSelect(false);
                                MainMenu.TEvParam("ReturnButton", null, 5, true, true, true);
                                mAe[(int)AEDATA.SETSELECT].Play();
                                mStep = STEP.SET_LOAD_SELECT;
                            }
                            else
                            {   // ユニットリリース＆ドラッグ＆詳細
                                // Per-slot input. A short tap on TapArea2 hands the slot number to
                                // Team.UNO, sets ChangeRoom to 1 and deactivates this room. A drag
                                // on an occupied slot starts DRAG. A long tap opens the girl or
                                // gear status.
                                for(i = 0; i < mTeam.Length; ++i)
                                {
                                    if(mAe[1 + i]["TapArea2"].Tap)
                                    {
                                        TouchEffect.Se = "Se/sysse0002";
                                        ChangeRoom = 1;
                                        Team.UNO = i;
                                        IsActive = false;
                                        break;
                                    }
                                    TeamUnit unit = mTeam[i];
                                    if(unit == null)
                                    {
                                        continue;
                                    }
                                    /*-----*/
                                    else if(mAe[1 + i]["TapArea2"].Drag && unit.Girl != null)
                                    {   // ドラッグ開始
                                        // Hides the slot's own frame and copies the unit into the
                                        // DRAG player at the same position. The display code then
                                        // moves that copy with the finger.
                                        mDragPos = i;
                                        mDragX = mAe[1 + i].X;
                                        mDragY = mAe[1 + i].Y;
                                        mAe[1 + i].Stop();
                                        AeSetUnit(i, mAe[(int)AEDATA.DRAG]);
                                        mAe[(int)AEDATA.DRAG].Play();
                                        mAe[(int)AEDATA.DRAG].X = mDragX;
                                        mAe[(int)AEDATA.DRAG].Y = mDragY;
                                        mDragAtlasNameG = OriginData.GirlsToTeamAtlas(mTeam[mDragPos].Girl.GID);
                                        // The dragged unit's atlases stay out of auto-deletion
                                        // until the drop branch of DRAG switches it back on.
                                        Loader.Atlas.SetAutoDelete(mDragAtlasNameG, false);
                                        if(mTeam[mDragPos].Robot != null)
                                        {
                                            mDragAtlasNameR = OriginData.RobotsToTeamAtlasId(mTeam[mDragPos].Robot.RID);
                                            Loader.Atlas.SetAutoDelete(mDragAtlasNameR, false);
                                        }
                                        else
                                        {
                                            mDragAtlasNameR = null;
                                        }
                                        mDragTeamNo = Team.TNO;
                                        mDragChange = 0f;
                                        mStep = STEP.DRAG;
                                        // Team 0's slot 0 cannot be released, so the release
                                        // target is hidden when that unit is the one being
                                        // dragged.
                                        if(mDragTeamNo == 0 && mDragPos == 0)
                                        {
                                            mAe[(int)AEDATA.ARROW]["UnitRelease"].Visible = false;
                                            mAe[(int)AEDATA.ARROW]["UnitReleaseBase"].Visible = false;
                                        }
                                        else
                                        {
                                            mAe[(int)AEDATA.ARROW]["UnitRelease"].Visible = true;
                                            mAe[(int)AEDATA.ARROW]["UnitReleaseBase"].Visible = true;
                                        }
                                        break;
                                    }
                                    else if(mAe[1 + i]["GirlsTeam"].LongTap && unit.Girl != null)
                                    {   // ガール
                                        mTapPos = i;
                                        mStep = STEP.STATUS_GIRL_LOAD;
                                        break;
                                    }
                                    else if(mAe[1 + i]["GGTeam"].LongTap && unit.Robot != null)
                                    {   // ギア
                                        mTapPos = i;
                                        mStep = STEP.STATUS_GEAR_LOAD;
                                        break;
                                    }
                                }
                            }
                        }
						
                    }
                }
                break;
            /*-----------------*/
            case STEP.DRAG:
                // Touch released: the drop is resolved at the finger's last position. A drop on
                // the release area empties the unit. A drop on a slot of the shown team swaps the
                // two slots when every rule allows it. Otherwise the drop does nothing.
                if(Garrimex.Touch.Push(0) == false)
                {   // ドロップ
                    bool swapFlag = false;
                    bool releasedFlag = false;
                    // リリース
                    if(mAe[(int)AEDATA.ARROW]["UnitReleaseBase"].CheckHit(Garrimex.Touch.X(0), Garrimex.Touch.Y(0)))
                    {
                        // Releasing team 0's slot 0 is refused even when it is dropped on the
                        // release area.
                        if(mDragTeamNo != 0 || mDragPos != 0)
                        {
                            ReleaseUnit(mDragTeamNo, mDragPos);
                            // The source slot is only redrawn when its team is the one on screen.
                            // After a tab switch the dragged unit may belong to a team that is not
                            // shown.
                            if(mDragTeamNo == Team.TNO)
                            {
                                AeSetUnit(mDragPos, mAe[1 + mDragPos]);
                            }
                            UserData.Teams[mDragTeamNo].ServerWrite(null);
                            UpdateTeamTotal();
                            releasedFlag = true;
                        }
                    }
                    // スワップ
                    else
                    {
                        // Finds the slot frame under the finger. Each refusal below breaks out of
                        // the loop, which leaves swapFlag false and plays the no-action sound.
                        for(i = 0; i < mTeam.Length; ++i)
                        {
                            Garrimex.AePlayer ae = mAe[1 + i];
                            if(ae["TapArea2"].CheckHit(Garrimex.Touch.X(0), Garrimex.Touch.Y(0)))
                            {
                                int drag_tno = mDragTeamNo;
                                int drag_pos = mDragPos;
                                int tap_tno = Team.TNO;
                                int tap_pos = i;
                                if(drag_tno == tap_tno && drag_pos == tap_pos)
                                {
                                    break;
                                }
                                TeamUnit dunit = UserData.Teams[drag_tno].Unit[drag_pos];
                                TeamUnit tunit = UserData.Teams[tap_tno].Unit[tap_pos];
                                // Team 0's slot 0 may only trade with a unit that passes
                                // CheckUnit, in either direction.
                                if(drag_tno == 0 && drag_pos == 0 && tunit.CheckUnit() == false)
                                {
                                    break;
                                }
                                else if(tap_tno == 0 && tap_pos == 0 && dunit.CheckUnit() == false)
                                {
                                    break;
                                }
                                /*-----*/
                                else if(drag_tno != tap_tno)
                                {   // チーム異なる場合、スワップ相手に被っている場合はダメ
                                    bool existFlag = false;
                                    TeamUnit[] unit = UserData.Teams[tap_tno].Unit;
                                    for(j = 0; j < unit.Length; ++j)
                                    {
                                        if(j != tap_pos 
                                            && unit[j].Girl != null
                                            && dunit.Girl != null
                                        )
                                        {
                                            if(unit[j].Girl.GID == dunit.Girl.GID
                                                || unit[j].Girl.GID == dunit.Girl.EvBaseGID
                                                || unit[j].Girl.GID == dunit.Girl.EvNextGID
                                            )
                                            {
                                                existFlag = true;
                                                break;
                                            }
                                        }
                                    }
                                    if(existFlag == true)
                                    {
                                        break;
                                    }
                                    unit = UserData.Teams[drag_tno].Unit;
                                    for(j = 0; j < unit.Length; ++j)
                                    {
                                        if(j != drag_pos 
                                            && unit[j].Girl != null
                                            && tunit.Girl != null
                                        )
                                        {
                                            if(unit[j].Girl.GID == tunit.Girl.GID
                                                || unit[j].Girl.GID == tunit.Girl.EvBaseGID
                                                || unit[j].Girl.GID == tunit.Girl.EvNextGID
                                            )
                                            {
                                                existFlag = true;
                                                break;
                                            }
                                        }
                                    }
                                    if(existFlag == true)
                                    {
                                        break;
                                    }
                                }
                                /*-----*/
                                if(UserData.Teams[drag_tno].IsProbe == true ||
                                   UserData.Teams[tap_tno].IsProbe == true)
                                {
                                    break;
                                }

                                // スワップ
                                SwapUnit(drag_tno, drag_pos, tap_tno, tap_pos);
                                swapFlag = true;
                                AeSetUnit(i, ae);
                                // A swap inside one team saves only that team and redraws both
                                // slots. A swap across teams saves the whole team list.
                                if(drag_tno == tap_tno)
                                {
                                    UserData.Teams[drag_tno].ServerWrite(null);
                                    AeSetUnit(drag_pos, mAe[1 + drag_pos]);
                                }
                                else
                                {

                                    UserData.Teams.ServerWrite(null);
                                }
                                UpdateTeamTotal();
                                break;
                            }
                        }
                    }
                    // Sound chosen by the result: swap, then release, then the no-action sound.
                    TouchEffect.Se = swapFlag ? "Se/sysse0002" :
                                     releasedFlag ? "Se/sysse0017" : "Se/sysse0004";
                    Loader.Atlas.SetAutoDelete(mDragAtlasNameG, true);
                    if(mDragAtlasNameR != null)
                    {
                        Loader.Atlas.SetAutoDelete(mDragAtlasNameR, true);
                    }
                    mDragAtlasNameG = null;
                    mDragAtlasNameR = null;
                    // Restarts every slot frame, including the one stopped at drag start, and
                    // clears mDragPos so the drag frame stops drawing.
                    for(i = 0; i < mTeam.Length; ++i)
                    {
                        mAe[1 + i].Play();
                    }
                    mAe[(int)AEDATA.DRAG].Stop();
                    SetEquipUpdate();
                    mDragPos = -1;
                    mStep = STEP.IDOL;
                }
                else
                {
                    // While the finger is held, holding it past an x of plus or minus 846 on the
                    // side where an arrow shows, or over a tab, switches teams. The 0.5 s cooldown
                    // counts down by Time.deltaTime, so at 60 frames per second about 30 frames
                    // pass before another switch.
                    mArrowL = Team.TNO > 0;
                    mArrowR = Team.TNO < UserData.Root.TeamListMax - 1;
                    // チーム変更
                    if(mDragChange > 0f)
                    {
                        mDragChange -= Time.deltaTime;
                    }
                    else if(Garrimex.Touch.X(0) < -846f && mArrowL)
                    {
                        mDragChange = 0.5f;
                        // ChangeTeam goes to END and then to LOAD. START then resumes DRAG because
                        // mDragPos is still set.
                        ChangeTeam(Team.TNO - 1);
                    }
                    else if(Garrimex.Touch.X(0) > 846f && mArrowR)
                    {
                        mDragChange = 0.5f;
                        ChangeTeam(Team.TNO + 1);
                    }
                    else
                    {
                        for(i = 0; i < UserData.Root.TeamListMax; ++i)
                        {
                            if(Team.TNO != i && mAe[(int)AEDATA.TOP][mTabTapAreaStr[i]].Push)
                            {
                                mDragChange = 0.5f;
                                ChangeTeam(i);
                                break;
                            }
                        }
                    }
                }
                break;
            /*-----------------*/
            case STEP.MESSAGE_BOX_END:
                // Dialog callbacks land here, and the next frame resumes IDOL.
                mStep = STEP.IDOL;
                break;
            /*-----------------*/
            case STEP.MESSAGE_BOX_NEXT:
                // The one-frame hop lets the dialog close before the stored step runs.
                mStep = mStepNext;
                mStepNext = STEP.NONE;
                break;
            /*-----------------*/
            case STEP.MESSAGE_ERR_BOX:
                // One frame passes before the error dialog opens. Its OK callback returns to the
                // girl status view and calls ForceSetStateMain on mGirlsStatus.
                mStep = STEP.MESSAGE_ERR_BOX2;
                break;
            /*-----------------*/
            case STEP.MESSAGE_ERR_BOX2:
                mStep = STEP.NONE;
		        MessageBox.PlayDialogOK(
                    OriginData.SysTexts["TEAM_ERROR_TEXT"],
		            () =>
			        {
				        mStep = STEP.STATUS_GIRL_DISP;
                        mGirlsStatus.ForceSetStateMain();
		            }
		        );
		        MessageBox.LabelOk = OriginData.SysTexts["DIALOG_ITEM_USE_NO"];
                break;
            /*-----------------*/
            case STEP.SET_SAVE_SELECT:
                /*-----*/
                {
                    // Save picker. ReturnButton cancels. ApplicationBtn stores the current team
                    // into mSetNo and refreshes the buttons. A tap on a set button changes the
                    // selection and its detail view.
                    MainMenu.TEv tev = MainMenu.Tap(false);
                    if(tev != null && tev.TouchLayer == "ReturnButton")
                    {
                        // キャンセル
                        mStep = STEP.IDOL;
                        MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                        mAe[(int)AEDATA.SETSELECT].Stop();
                    }
                    else if(mAe[(int)AEDATA.SETSELECT]["ApplicationBtn"].Tap)
                    {   // 編成登録
                        TouchEffect.Se = "Se/sysse0002";
                        MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                        mAe[(int)AEDATA.SETSELECT].Stop();
                        SaveEquip(mSetNo);
                        SetEquipUpdate();
                        mStep = STEP.IDOL;
                        mSetNo = 0;
                    }
                    else
                    {   // セット選択
                        int selno = UpdateSetSelect(true);
                        if(selno >= 0)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            mSetNo = selno;
                            SetEquipDetail(mSetNo);
                        }
                    }
                }
                break;
            /*-----------------*/
            case STEP.SET_LOAD_SELECT:
                /*-----*/
                {
                    // Load picker. If any part of the chosen set belongs to another team,
                    // LoadEquipCheck returns true and a Yes/No dialog is shown first. Yes
                    // continues to SET_LOAD through MESSAGE_BOX_NEXT, while No returns to the
                    // picker.
                    MainMenu.TEv tev = MainMenu.Tap(false);
                    if(tev != null && tev.TouchLayer == "ReturnButton")
                    {
                        // キャンセル
                        mStep = STEP.IDOL;
                        MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                        mAe[(int)AEDATA.SETSELECT].Stop();
                    }
                    else if(mAe[(int)AEDATA.SETSELECT]["ApplicationBtn"].Tap)
                    {   // 呼び出し
                        TouchEffect.Se = "Se/sysse0002";
                        if(LoadEquipCheck(mSetNo) == true)
                        {
                            mStep = STEP.NONE;
                            MessageBox.PlayYesNo(
                                OriginData.SysTexts["TEAM_CHANGE_CONFIRM1"],
                                () =>
                                {
                                    mStep = STEP.MESSAGE_BOX_NEXT;
                                    mStepNext = STEP.SET_LOAD;
                                },
                                () =>
                                {
                                    mStep = STEP.SET_LOAD_SELECT;
                                }
                            );
                        }
                        else
                        {
                            mStep = STEP.MESSAGE_BOX_NEXT;
                            mStepNext = STEP.SET_LOAD;
                        }
                    }
                    else
                    {   // セット選択
                        // In load mode, UpdateSetSelect ignores buttons of empty sets.
                        int selno = UpdateSetSelect(false);
                        if(selno >= 0)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            mSetNo = selno;
                            SetEquipDetail(mSetNo);
                        }
                    }
                }

				break;
            /*-----------------*/
            case STEP.SET_LOAD:      
                MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
                mAe[(int)AEDATA.SETSELECT].Stop();
                // On a zero result the team is reloaded through END and saved at once. Any
                // non-zero bit first shows an error dialog whose OK does the same.
                int flag = LoadEquip(mSetNo);
                if(flag == 0)
                {
	                IsActive = false; 
                    mStep = STEP.END;
                    UserData.Teams.ServerWrite(null);
	            }
                else
                {
                    mStep = STEP.NONE;
                    MessageBox.PlayDialogOK(
                        OriginData.SysTexts["TEAM_LOAD_ERROR"],
                        () =>
                        {
	                        IsActive = false; 
                            mStep = STEP.END;
                            UserData.Teams.ServerWrite(null);
                        }
                    );
                }
                mSetNo = 0;
                SetEquipUpdate();
                break;
            /*-----------------*/
            case STEP.AUTO_TEAM:
                // Advances the filter until it reports inactive, then applies its setting state.
                // AUTO_SORTIE and AUTO_EXISTING call AutoTeamSetUp, and the team is only reloaded
                // and saved when that returns true. BREAKUP empties every slot except team 0's
                // slot 0 and always reloads and saves. NONE returns to IDOL.
                mAFilter.Main();
                if(mAFilter.IsActive == false)
                {
                    mStep = STEP.IDOL;
                    switch(mAFilter.IsSettingState)
                    {
                        case TeamAutoFilter.SETTING_STATE.NONE:
                            mStep = STEP.IDOL;
                            break;
                        case TeamAutoFilter.SETTING_STATE.AUTO_SORTIE:
                        case TeamAutoFilter.SETTING_STATE.AUTO_EXISTING:
                            mStep = STEP.IDOL;
                            // Only AUTO_SORTIE passes true, which first clears units that are not
                            // ready to sortie.
                            bool set = (mAFilter.IsSettingState == TeamAutoFilter.SETTING_STATE.AUTO_SORTIE) ? true : false;
                            if(AutoTeamSetUp(set))
                            {
                                TouchEffect.Se = "Se/sysse0016";
                                IsActive = false; 
                                mStep = STEP.END;
                                Team.TempSave();
                                UserData.Teams[Team.TNO].ServerWrite(null);
                            }
                            break;
                        case TeamAutoFilter.SETTING_STATE.BREAKUP:
                            TouchEffect.Se = "Se/sysse0017";
                            TeamBreakUp();
                            IsActive = false; 
                            mStep = STEP.END;
                            UserData.Teams[Team.TNO].ServerWrite(null);
                            break;
                    }
                }
                break;
            /*-----------------*/
            case STEP.LOAD:
                // Re-points mTeam at the current team's slots and queues their girl and robot
                // atlases. START waits for these loads.
                BaseLoader.EnableGauge = false;
                mTeam = UserData.Teams[Team.TNO].Unit;
                for(i = 0; i < mTeam.Length; ++i)
                {
                    if(mTeam[i] != null)
                    {
                        if(mTeam[i].Girl != null)
                        {
                            Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mTeam[i].Girl.GID));
                        }
                        if(mTeam[i].Robot != null)
                        {
                            Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mTeam[i].Robot.RID));
                        }
                    }
                }
                mStep = STEP.START;
                break;
            /*-----------------*/
            case STEP.START:
                // Waits until the loader, the connecting icon and the API are all idle before
                // filling the slots. mStep goes to DRAG rather than IDOL when a drag survived the
                // team change.
                if(BaseLoader.IsBusy == false
                    && ConnectingIcon.IsActive == false
                    && BaseAPI.IsBusy == false
                )
                {
                    BaseLoader.Complete();
                    Loader.Screen.Off();
                    UpdateTeamTotal();
                    // チームユニットセット
                    if(mTeam != null)
                    {
                        mProbeFlag = UserData.Teams[Team.TNO].IsProbe;
                        for(i = 0; i < mTeam.Length; ++i)
                        {
                            Garrimex.AePlayer ae = mAe[1 + i];
                            AeSetUnit(i, ae);
                            // The slot whose unit is still being dragged keeps its frame stopped,
                            // so the unit only appears under the finger.
                            if(mDragPos == i && mDragTeamNo == Team.TNO)
                            {
                                ae.Stop();
                            }
                            else
                            {
                                ae.Play();
                            }
                        }
                    }
                    SetEquipUpdate();
                    mStep = mDragPos >= 0 ? STEP.DRAG : STEP.IDOL;
                }
                break;
            /*-----------------*/
            case STEP.END:
                // Tears down the current team's view once the loader is idle. It blanks every
                // slot, redraws the tabs for the new Team.TNO, clears textures, graphics and
                // memory, and replaces both status objects with new instances. It then goes to
                // LOAD.
                if(BaseLoader.IsBusy == false)
                {
                    // ユニットクリア
                    for(i = 0; i < mTeam.Length; ++i)
                    {
                        AeSetGirl(null, mAe[1 + i], mAtlas);
                        AeSetGG(null, mAe[1 + i], mAtlas);
                        AeSetArms(null, mAe[1 + i], mAtlas);
                        mAe[1 + i]["UnreadyUnit"].Visible = false;
                        mAe[1 + i]["ProbeUnit"].Visible = false;
                        mAe[1 + i]["CustomMatch"].Visible = false;
                    }
                    // チームタブクリア
                    for(i = 0; i < UserData.Root.TeamListMax; ++i)
                    {
                        // Only tabs below Teams.LIST_MAX are shown. The selected tab uses the _1
                        // texture and the others use _2.
                        if(i < UserData.Teams.LIST_MAX)
                        {
                            mAe[0]["TeamTab" + (i + 1)].Visible = Team.TNO == i;
                            mAe[0]["TeamSelect" + (i + 1)].Visible = true;
                            string no = (Team.TNO == i) ? "_1" : "_2";
                            mAe[0]["TeamSelect" + (i + 1)].Texture = mAtlas["TeamSelect" + (i + 1) + no];
                        }
                    }
                    mArrowL = mArrowR = false;
                    // リソースを削除（テクスチャのみ）
                    Loader.Atlas.Clear(true);
                    Garrimex.Graphic.Clear();
                    Garrimex.Memory.Clear();
                    mStep = STEP.LOAD;
                    // ゲームデータステータスチェック
                    if(mGirlsStatus != null)
                    {
                        mGirlsStatus.Delete();
                        mGirlsStatus = null;
                    }
                    if(mGearStatus != null)
                    {
                        mGearStatus.Delete();
                        mGearStatus = null;
                    }
                    mGirlsStatus = new GirlsStatus();
                    mGearStatus = new GearStatus();
                }
                break;
            /*--------*/
            /* STATUS */
            /*--------*/
            case STEP.STATUS_GIRL_LOAD:     // ガールズステータス
                // Loads status resources once. IsSetOk keeps a second visit from loading and
                // initialising again.
                if(BaseLoader.IsBusy == false)
                {
	                if(mGirlsStatus.IsSetOk == false)
	                {
                        mGirlsStatus.Load();
	                }
                    mStep = STEP.STATUS_GIRL_SET;
                }
                break;
            /*-----------------*/
            case STEP.STATUS_GIRL_SET:      // ガールズステータス
                if(BaseLoader.IsBusy == false)
                {
                    BaseLoader.Complete();
                    if(mGirlsStatus.IsSetOk == false)
                    {
                        mGirlsStatus.Init();
                    }
                    // Shows the status of the long-tapped girl. The list holds girls whose TeamNo
                    // and TeamPos match hers, and the view starts at index 0.
                    HoldGirl selgirl = UserData.Teams[Team.TNO].Unit[mTapPos].Girl;
                    mGirlsStatus.Lock = true;
                    mGirlsStatus.Girls = UserData.Girls.GetHoldGirl(
                        (HoldGirl a) =>
                        {
                            return a != null && a.TeamNo == selgirl.TeamNo && a.TeamPos == selgirl.TeamPos;
                        }
                    ).ToArray();
                    mGirlsStatus.GirlLoadAsync(selgirl.GID);
                    mGirlsStatus.Index = 0;
                    mGirlsStatus.DispOn();
                    // Callback for the star badge shop. If Team.CheckFlagShipOldData fails it
                    // shows the error through MESSAGE_ERR_BOX. Otherwise it hands StarBadgeShop to
                    // Team as the next scene with the loader on.
                    mGirlsStatus.JumpToStarBadgeShop = ()=>   // 星バッジ
                    {
                        mStep = STEP.NONE;
                        if(Team.CheckFlagShipOldData() == false)
                        {
                            mStep = STEP.MESSAGE_ERR_BOX;
                            return;
                        }
                        ChangeScene = "StarBadgeShop";
                        Team.NextScene = ChangeScene;
	                    Team.Step = Team.STEP.END;
                        Team.mUseLoader = true;
                        IsActive = true;
			        };
                    mStep = STEP.STATUS_GIRL_DISP;
                    // The top player stops while the status view is shown, and the ReturnButton is
                    // enabled to close it.
                    mAe[0].Stop();
                    MainMenu.TEvParam("ReturnButton", "Return", 0, true, true, true);
                }
                break;
            /*-----------------*/
            case STEP.STATUS_GIRL_DISP:     // ガールズステータス
                mGirlsStatus.Main();
                /*-----*/
                {
                    MainMenu.TEv tev = MainMenu.Tap();
                    if(tev != null)
                    {
                        // Return or Team taps ask the view to close. The step goes back to IDOL
                        // once the view reports inactive, which may be on a later frame.
                        if(tev.TouchLayer == "ReturnButton" ||
                           tev.TouchLayer == "TeamButton")
                        {
                            mGirlsStatus.DispOff();
                        }
                        else if(tev.SceneNext != null)
                        {   // シーン移動
                            Team.NextScene = tev.SceneNext;
                            Team.mUseLoader = tev.UseLoader;
                            Team.Step = (Team.STEP) tev.Parameter;
                            Team.mRoom.UpdateEnd();
                            break;
                        }
                    }
                }
                /*-----*/
                if(mGirlsStatus.IsActive == false)
                {
                    mStep = STEP.IDOL;
                    MainMenu.TEvParam("ReturnButton", "Return", 0, false, false, false);
                    mAe[0].Play();
                }
                break;
            /*-----------------*/
            case STEP.STATUS_GEAR_LOAD:             // ギアステータス
                if(BaseLoader.IsBusy == false)
                {
	                if(mGearStatus.IsSetOk == false)
	                {
                        mGearStatus.Load();
	                }
                    mStep = STEP.STATUS_GEAR_SET;
                }
                break;
            /*-----------------*/
            case STEP.STATUS_GEAR_SET:              // ギアステータス
                if(BaseLoader.IsBusy == false)
                {
                    BaseLoader.Complete();
                    if(mGearStatus.IsSetOk == false)
                    {
                        mGearStatus.Init();
                    }
                    // Same flow as the girl status. The list matches the selected robot by RID and
                    // by team slot.
                    HoldRobot selrobot = UserData.Teams[Team.TNO].Unit[mTapPos].Robot;
                    mGearStatus.Lock = true;
                    mGearStatus.Robot = UserData.Robots.GetHoldRobot(
                        (HoldRobot a) =>
                        {
                            return a != null && a.RID == selrobot.RID && a.TeamNo == selrobot.TeamNo && a.TeamPos == selrobot.TeamPos;
                        }
                    ).ToArray();
                    mGearStatus.RobotLoadAsync(selrobot.RID);
                    mGearStatus.Index = 0;
                    mGearStatus.DispOn();
                    mStep = STEP.STATUS_GEAR_DISP;
                    mAe[0].Stop();
                    MainMenu.TEvParam("ReturnButton", "Return", 0, true, true, true);
                }
                break;
            /*-----------------*/
            case STEP.STATUS_GEAR_DISP:             // ギアステータス
                mGearStatus.Main();
                /*-----*/
                {
                    MainMenu.TEv tev = MainMenu.Tap();
                    if(tev != null)
                    {
                        if(tev.TouchLayer == "ReturnButton" ||
                           tev.TouchLayer == "TeamButton")
                        {
                            mGearStatus.DispOff();
                        }
                        else if(tev.SceneNext != null)
                        {   // シーン移動
                            Team.NextScene = tev.SceneNext;
                            Team.mUseLoader = tev.UseLoader;
                            Team.Step = (Team.STEP) tev.Parameter;
                            Team.mRoom.UpdateEnd();
                            break;
                        }
                    }
                }
                /*-----*/
                if(mGearStatus.IsActive == false)
                {
                    mStep = STEP.IDOL;
                    MainMenu.TEvParam("ReturnButton", "Return", 0, false, false, false);
                    mAe[0].Play();
                }
                break;
        }	
        // ディスプレイ
        if(mAe != null && DispFlag)
        {    // 編成
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            mAe[0].Disp();
            if(mGirlsStatus != null)
            {
                mGirlsStatus.Disp();
            }
            if(mGearStatus != null)
            {
                mGearStatus.Disp();
            }
            // ドラッグ
            if(mDragPos >= 0)
            {
                // The frame keeps the offset it had from the finger at the start. For example,
                // mDragX 100 with the touch starting at 120 and now at 300 gives X = 280.
                mAe[(int)AEDATA.DRAG].X = mDragX - Garrimex.Touch.StartX(0) + Garrimex.Touch.X(0);
                mAe[(int)AEDATA.DRAG].Y = mDragY - Garrimex.Touch.StartY(0) + Garrimex.Touch.Y(0);
                mAe[(int)AEDATA.DRAG].Disp();
                for(i = 0; i < 3; ++i)
                {
                    mAe[(int)AEDATA.ARROW][mArrowLStr[i]].Visible = mArrowL;
                    mAe[(int)AEDATA.ARROW][mArrowRStr[i]].Visible = mArrowR;
                }
                mAe[(int)AEDATA.ARROW].Disp();
            }
            // 編成選択
            mAe[(int)AEDATA.SETSELECT].Disp();
            // 自動編成フィルター
            mAFilter.Disp();
        }
    }

    /// <summary>
    /// Allocates MAX player slots and queues every player load. Each callback stores the player
    /// into its own index. All six slot frames and the drag frame load the same TeamFrame
    /// animation. It also queues the team atlas and the current team's girl and robot atlases.
    /// </summary>
    public override void ResourceLoad()
    {
        DispFlag = false;
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
        Loader.AePlayer.CreateAsync("Ae/TeamTop",       "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.TOP      ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT0    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT1    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT2    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT3    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT4    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.UNIT5    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamFrame",     "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.DRAG     ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamPageArrow", "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.ARROW    ] = ap; });
        Loader.AePlayer.CreateAsync("Ae/TeamSetSelect", "Atlas/Team", (Garrimex.AePlayer ap) => { mAe[(int)AEDATA.SETSELECT] = ap; });
        Loader.Atlas.CreateAsync("Atlas/Team");
        mAFilter = new TeamAutoFilter();
        mTeam = UserData.Teams[Team.TNO].Unit;
        for(int i = 0; i < mTeam.Length; ++i)
        {
            if(mTeam[i] != null)
            {
                if(mTeam[i].Girl != null)
                {
                    Loader.Atlas.CreateAsync(OriginData.GirlsToTeamAtlas(mTeam[i].Girl.GID));
                }
                if(mTeam[i].Robot != null)
                {
                    Loader.Atlas.CreateAsync(OriginData.RobotsToTeamAtlasId(mTeam[i].Robot.RID));
                }
            }
        }
    }

    /// <summary>
    /// Deletes every loaded player, the auto filter and both status objects, then clears the player
    /// loader.
    /// </summary>
    public override void ResourceDelete()
    {
        // Ae
        if(mAe != null)
        {
            for(int i = 0; i < mAe.Length; ++i)
            {
                if(mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        // 自動編成フィルター
        if(mAFilter != null)
        { 
            mAFilter.Delete();
        }
		// ゲームデータステータスチェック
		if(mGirlsStatus != null)
		{
			mGirlsStatus.Delete();
			mGirlsStatus = null;
		}
		if(mGearStatus != null)
		{
			mGearStatus.Delete();
			mGearStatus = null;
		}
        // アトラス
        Loader.AePlayer.Clear();
    }

    /// <summary>
    /// Runs once the queued resources exist. It fills texts and tabs and draws every slot of the
    /// current team. It also registers each slot player as the TeamFrame layer of the top player,
    /// so the slots are drawn through mAe[0].
    /// </summary>
    public override void DispStart()
    {
        DispFlag = true;
        MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
        MainMenu.TEvParam("TeamButton", null, 0, true, true, true);
        mAtlas = Loader.Atlas.Create("Atlas/Team");
        mAe[0]["TeamAutoText"].String = OriginData.SysTexts["TEAM_AUTO_FORM"];
        // チームリストクリア
        mAe[0].Play();
        // Hides all four tab layers first. Teams from TeamListMax up to four then stay hidden even
        // if the loop below never reaches them.
        for(int i = 0; i < 4; ++ i)
        {
            mAe[0]["TeamSelect" + (i + 1)].Visible = false;
            mAe[0]["TeamTab" + (i + 1)].Visible = false;
        }
        for(int i = 0; i < UserData.Root.TeamListMax; ++i)
        {
            mAe[0]["TeamSelect" + (i + 1)].Visible = false;
            mAe[0]["TeamTab" + (i + 1)].Visible = false;
            if(i < UserData.Teams.LIST_MAX)
            {
                mAe[0]["TeamTab" + (i + 1)].Visible = Team.TNO == i;
                mAe[0]["TeamSelect" + (i + 1)].Visible = true;
                string no = (Team.TNO == i) ? "_1" : "_2";
                mAe[0]["TeamSelect" + (i + 1)].Texture = mAtlas["TeamSelect" + (i + 1) + no];
            }
            else
            {
                mAe[0]["TeamTab" + (i + 1)].Visible = false;
                mAe[0]["TeamSelect" + (i + 1)].Visible = false;
            }
        }
        UpdateTeamTotal();
        // 矢印演出もスタート
        mAe[(int)AEDATA.ARROW].Play();
        mArrowL = mArrowR = false;
        // チームユニット表示
        if(mTeam != null)
        {
            mProbeFlag = UserData.Teams[Team.TNO].IsProbe;
            for(int i = 0; i < mTeam.Length; ++i)
            {
                Garrimex.AePlayer ae = mAe[1 + i];
                AeSetUnit(i, ae);
                mAe[0]["TeamFrame" + (i + 1)] = new Garrimex.AeLayerAe(ae);
                ae.Play();
            }
        }
		// ゲームデータステータスチェック
		mGirlsStatus = new GirlsStatus();
		mGearStatus = new GearStatus();
        // Replaces the set buttons and labels with white colour layers. StartSetSelect sets their
        // textures and colours later.
        for(int i = 0; i < mSelectBtnList.Length; ++i)
        {
            mAe[(int)AEDATA.SETSELECT][mSelectBtnList[i]] = new AeLayerColor(null, Garrimex.ColorEx.White);
            mAe[(int)AEDATA.SETSELECT][mSelectTxtList[i]] = new AeLayerColor(null, Garrimex.ColorEx.White);
        }
        SetEquipUpdate();
        SetActive(true);
    }

    /// <summary>
    /// Stops the players started in DispStart and in the set picker.
    /// </summary>
    public override void DispEnd()
    {
        SetActive(false);
        mAe[(int)AEDATA.TOP].Stop();
        mAe[(int)AEDATA.ARROW].Stop();
        mAe[(int)AEDATA.SETSELECT].Stop();
    }

    public override void UpdateStart()
    {
        IsActive = true;
        mStep = STEP.IDOL;
        ChangeRoom = -1;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        mStep = STEP.NONE;
        ChangeRoom = -1;
    }

    /// <summary>
    /// Changing Team.TNO alone does not redraw anything. Moving to END drives the reload cycle, and
    /// IsActive stays false until then.
    /// </summary>
    void ChangeTeam(int no)
    {
        TouchEffect.Se = "Se/sysse0002";
        IsActive = false;
        mStep = STEP.END;
        Team.TNO = no;
    }

    /*----------------------------------------------------------------------*/
    /*  ユニットを引数のAePlayerにセットする
    /*----------------------------------------------------------------------*/
    void AeSetUnit(int no, Garrimex.AePlayer ae)
    {
        string[] unitstr = 
        {
            "Unit1", "Unit2", "Unit3", "Unit4", "Unit5", "Unit6"
        };
        ae["UnitNo"].String = unitstr[no];
        ae["LeaderMark"].Visible = (no == 0) ? true : false;
        ae["ProbeUnit"].Visible = mProbeFlag;
        if(mTeam[no].Girl != null && mTeam[no].Girl.Stamina <= 1)
        {
            ae["UnreadyUnit"].Visible = true;
        }
        else
        {
            switch(mTeam[no].SortieCheck(0))
            {
                case TeamData.SORTIE_STATUS.NO_ROBOT:
                case TeamData.SORTIE_STATUS.NO_ARMS:
                    ae["UnreadyUnit"].Visible = true;
                    break;
                default:
                    ae["UnreadyUnit"].Visible = false;
                    break;
            }
        }
        ae["CustomMatch"].Visible = false;
        if(mTeam[no].Girl != null)
        {
            // CustomMatch shows when CheckRobotUserID returns a non-empty string.
            string use_user_id = mTeam[no].Girl.CheckRobotUserID();
            ae["CustomMatch"].Visible = (string.IsNullOrEmpty(use_user_id) == false) ? true : false;
        }
        AeSetGirl(mTeam[no], ae, mAtlas);
        AeSetGG(mTeam[no], ae, mAtlas);
        AeSetArms(mTeam[no], ae, mAtlas);
    }
    /*----------------------------------------------------------------------*/
    /*  ガールズデータを引数のAePlayerにセットする
    /*----------------------------------------------------------------------*/
    public bool AeSetGirl(TeamUnit unit, Garrimex.AePlayer aeplayer, Garrimex.Atlas atlas)
    {
        string[] array1 = 
        {
            "GirlsTeam", "UnitTypeFont",
            "UnitTypeCellL", "UnitTypeCellC", "UnitTypeCellR",
            "TeamTypeFrameL", "TeamTypeFrameC", "TeamTypeFrameR"
        };
        string[] array2 =
        {
            "SGLvFont", "LvBase", "SGLV", "SGLvMax"
        };
        string[] array3 = 
        { 
            "StaminaChip", "TeamStaminaCell", 
        };
        string[] array4 = 
        {
            "ExpGage", "ExpGageHoleR", "ExpGageHoleL", "ExpGageHoleC"
        };        
        string[] array5 = 
        {
            "DraftCrown", "DraftNum"
        };
        string[] array6 = 
        {
            "FindMark", "FindNum"
        };
        if(unit != null && unit.Girl != null)
        {
            // Texture names carry the RobotType value plus one. RobotType 0, for example, selects
            // UnitTypeFont_1 and UnitTypeCell3_1.
            int type = ((int)unit.Girl.RobotType) + 1;
            // Replaces the portrait layer with texture 0 of the girl's team atlas. ResourceLoad
            // and LOAD queue this atlas.
            aeplayer[array1[0]] = Loader.Atlas.Create(OriginData.GirlsToTeamAtlas(unit.Girl.GID))[0];
            aeplayer[array1[1]].Texture = atlas["UnitTypeFont_" + type];
            aeplayer[array1[2]].Texture = atlas["UnitTypeCell3_" + type];
            aeplayer[array1[3]].Texture = atlas["UnitTypeCell2_" + type];
            aeplayer[array1[4]].Texture = atlas["UnitTypeCell1_" + type];
            aeplayer[array1[5]].Texture = atlas["UnitTypeCell5_" + type];
            aeplayer[array1[6]].Texture = atlas["UnitTypeCell6_" + type];
            aeplayer[array1[7]].Texture = atlas["UnitTypeCell5_" + type];
            for(int i = 0; i < array1.Length; ++i)
            {
                aeplayer[array1[i]].Visible = true;
            }
            aeplayer[array2[0]].Visible = true;
            // A girl at maximum level gets the second level font, a red number and the Max layer.
            aeplayer[array2[0]].Texture = 
                unit.Girl.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
            aeplayer[array2[1]].Visible = true;
            aeplayer[array2[2]].Visible = true;
            aeplayer[array2[2]].String = unit.Girl.Level.ToString();
            aeplayer[array2[2]].Color = 
                unit.Girl.IsLevelMax ? Color.red : Color.white;
            aeplayer[array2[3]].Visible = unit.Girl.IsLevelMax ? true : false;
            for(int i = 1; i <= 5; ++i)
            {
                aeplayer[array3[0] + i].Visible = (i <= unit.Girl.Stamina);
                aeplayer[array3[1] + i].Visible = true;
            }
            aeplayer["StaminaBase"].Visible = true;
            // A new mirrored gauge layer is built each call. Its fill comes from ExpGirls.GetPer
            // for the girl's level and experience.
            aeplayer[array4[0]] = new AeLayerGaugeMirror(atlas["ExpGage"]);
            (aeplayer[array4[0]] as AeLayerGaugeMirror).Rate = 
                OriginData.ExpGirls.GetPer(unit.Girl.Level, unit.Girl.Experience);
            aeplayer[array4[1]].Visible = true;
            aeplayer[array4[2]].Visible = true;
            aeplayer[array4[3]].Visible = true;
            aeplayer[array5[0]].Visible = false;
            aeplayer[array5[1]].Visible = false;
            // The find mark and number only show for a positive Find value. Otherwise the number
            // text is emptied.
            aeplayer[array6[0]].Visible = (unit.Girl.Find > 0) ? true : false;
            aeplayer[array6[1]].Visible = (unit.Girl.Find > 0) ? true : false;
            aeplayer[array6[1]].String = (unit.Girl.Find > 0) ? unit.Girl.Find.ToString() : string.Empty;
            return true;
        }
        for(int i = 0; i < array1.Length; ++i)
        {
            aeplayer[array1[i]].Visible = false;
        }
        for(int i = 0; i < array2.Length; ++i)
        {
            aeplayer[array2[i]].Visible = false;
        }
        for(int i = 1; i <= 5; ++i)
        {
            aeplayer[array3[0] + i].Visible = false;
            aeplayer[array3[1] + i].Visible = false;
        }
        aeplayer["StaminaBase"].Visible = false;
        for(int i = 0; i < array4.Length; ++i)
        {
            aeplayer[array4[i]].Visible = false;
        }
        for(int i = 0; i < array5.Length; ++i)
        {
            aeplayer[array5[i]].Visible = false;
        }
        for(int i = 0; i < array6.Length; ++i)
        {
            aeplayer[array6[i]].Visible = false;
        }
        return false;
    }
    /*----------------------------------------------------------------------*/
    /*  ギアデータを引数のAePlayerにセットする
    /*----------------------------------------------------------------------*/
    public bool AeSetGG(TeamUnit unit, Garrimex.AePlayer aeplayer, Garrimex.Atlas atlas)
    {
        if(unit != null && unit.Girl != null && unit.Robot != null && 
           unit.Girl.RobotType == unit.Robot.RobotType)
        {
            aeplayer["GGTeam"] = Loader.Atlas.Create(OriginData.RobotsToTeamAtlasId(unit.Robot.RID))[0];
            // Lv
            aeplayer["GGLvBase"].Visible = true;
            aeplayer["GGLvFont"].Visible = true;
            aeplayer["GGLvFont"].Texture = unit.Robot.IsLevelMax ? atlas["TeamLvFont2"] : atlas["TeamLvFont1"];
            aeplayer["GGLV"].Visible = true;
            aeplayer["GGLV"].Color = unit.Robot.IsLevelMax ? Color.red : Color.white;
            aeplayer["GGLV"].String = unit.Robot.Level.ToString();
            aeplayer["GGLvMax"].Visible = unit.Robot.IsLevelMax ? true : false;
            // ゲージ
            GameCalc.HP_STATE hpState = GameCalc.GetHpState(unit.Robot.HpNow / (float)unit.Robot.HpMax);
            var gauge = new AeLayerGauge(atlas["TeamHpBar_" + (1 + (int)hpState)]);
            gauge.Rate = unit.Robot.HpNow / (float)unit.Robot.HpMax;
            aeplayer["RobotHPBar"] = gauge;
            aeplayer["RobotHPBarBase"].Visible = true;
            aeplayer["RobotHPBarBase"].Texture = atlas["TeamHpBarBase_" + (1 + (int)hpState)];
            // HP
            aeplayer["GGHp"].Color = OriginData.StateToHpColor(hpState);
            aeplayer["GGHp"].Visible = true;
            aeplayer["GGHp"].String = unit.Robot.HpNow.ToString();
            aeplayer["GGMaxHp"].Color = OriginData.StateToHpColor(hpState);
            aeplayer["GGMaxHp"].Visible = true;
            aeplayer["GGMaxHp"].String = unit.Robot.HpMax.ToString();
            // HPベース
            aeplayer["HPBaseL"].Visible = true;
            aeplayer["HPBaseC"].Visible = true;
            aeplayer["HPBaseR"].Visible = true;
            // 修理・破壊
            aeplayer["RepairGG"].Visible = unit.Robot.IsRepair && !aeplayer["UnreadyUnit"].Visible? true : false;
            aeplayer["BrokenGG"].Visible = !unit.Robot.IsRepair && unit.Robot.IsBroken && !aeplayer["UnreadyUnit"].Visible? true : false;
            return true;            
        }
        aeplayer["GGTeam"].Visible = false;
        // Lv
        aeplayer["GGLvBase"].Visible = false;
        aeplayer["GGLvFont"].Visible = false;
        aeplayer["GGLV"].Visible = false;
        aeplayer["GGLvMax"].Visible = false;
        // ゲージ
        aeplayer["RobotHPBarBase"].Visible = false;
        // HP
        aeplayer["GGHp"].Visible = false;
        aeplayer["GGMaxHp"].Visible = false;
        // ゲージ
        aeplayer["RobotHPBarBase"].Visible = false;
        aeplayer["RobotHPBar"].Visible = false;
        // HPベース
        aeplayer["HPBaseL"].Visible = false;
        aeplayer["HPBaseC"].Visible = false;
        aeplayer["HPBaseR"].Visible = false;
        // 修理・破壊
        aeplayer["RepairGG"].Visible = false;
        aeplayer["BrokenGG"].Visible = false;
        return false;
    }
    /*----------------------------------------------------------------------*/
    /*  武器データを引数のAePlayerにセットする
    /*----------------------------------------------------------------------*/
    public bool AeSetArms(TeamUnit unit, Garrimex.AePlayer aeplayer, Garrimex.Atlas atlas)
    {
        string[] array1 = 
        {
            "AttributeIcon", "RangeIcon", "ArmsInfo1_"
        };
        if(unit != null && unit.Girl != null)
        {
            // 装備データの一致確認
            for(int i = 0; i < 2; ++i)
            {
                // FixdArms entries are copied over Arms on the unit before drawing. This changes
                // the unit, not just the display.
                if(unit.FixdArms[i] != null)
                {
                    unit.Arms[i] = unit.FixdArms[i];
                }
                if(unit.Arms[i] != null)
                {
                    // The icon numbers are the Element value plus one, and GetArmsRangeType on
                    // RangeCrt plus one. Negative values leave the icon as it was.
                    if((int)unit.Arms[i].Element >= 0)
                    {
                        aeplayer[array1[0] + (i + 1)].Visible = true;
                        aeplayer[array1[0] + (i + 1)].Texture = atlas["AttributeIcon_" + ((int) unit.Arms[i].Element + 1)];
                    }
                    if(unit.Arms[i].RangeCrt >= 0)
                    {
                        aeplayer[array1[1] + (i + 1)].Visible = true;
                        aeplayer[array1[1] + (i + 1)].Texture = atlas["RangeIcon_" + ((int)GameCalc.GetArmsRangeType(unit.Arms[i].RangeCrt) +1)];
                    }
                    aeplayer[array1[2] + (i + 1)].Visible = true;
                    aeplayer[array1[2] + (i + 1)].String = unit.Arms[i].Name;
                }
                else
                {
                    aeplayer[array1[0] + (i + 1)].Visible = false;
                    aeplayer[array1[1] + (i + 1)].Visible = false;
                    aeplayer[array1[2] + (i + 1)].Visible = false;
                }
            }
            if(unit.Arms[0] != null && unit.Arms[1] != null)
            {
                return true;
            }
        }
        else
        {
            for(int i = 0; i < 2; ++i)
            {
                aeplayer[array1[0] + (i + 1)].Visible = false;
                aeplayer[array1[1] + (i + 1)].Visible = false;
                aeplayer[array1[2] + (i + 1)].Visible = false;
            }
        }
        return false;
    }
    /*----------------------------------------------------------------------*/
    /*  チーム自動編成
    /*----------------------------------------------------------------------*/
    bool AutoTeamSetUp(bool set)
    {  
        bool retFlag = false;
        // パラメータ保持
        bool[] girlFlag = new bool[6];
        bool[] robotFlag = new bool[6];
        bool[] arms0Flag = new bool[6];
        bool[] arms1Flag = new bool[6];
        HoldRobot[] hologrobot = new HoldRobot[6];
        
        if(mTeam != null)
        {
            // チーム情報初期化(装備データの削除)
            if(set)
            {
                bool probeflag = false;
                for(int i = 0; i < mTeam.Length; ++i)
                {
                    TeamUnit item = UserData.Teams[Team.TNO].Unit[i];
                    if(item.Robot != null)
                    {
                        if(item.Robot.IsRepair || item.Robot.IsBroken)
                        {
			                UserData.Teams[Team.TNO].DelRobot(i);
                        }
                    }
                    if(item.Girl != null && item.Girl.Stamina <= 1)
                    {
                        UserData.Teams[Team.TNO].DelRobot(i);
                        UserData.Teams[Team.TNO].DelArms(i, 0);
                        UserData.Teams[Team.TNO].DelArms(i, 1);
                        if(Team.TNO == 0 && i == 0)
                        {
                            continue;
                        }
                        UserData.Teams[Team.TNO].DelGirl(i);
                    }
                    if(probeflag || item.Girl == null || item.Robot == null
                     || item.Arms[0] == null || item.Arms[1] == null)
                    {
                        UserData.Teams[Team.TNO].DelRobot(i);
                        UserData.Teams[Team.TNO].DelArms(i, 0);
                        UserData.Teams[Team.TNO].DelArms(i, 1);
                        if(Team.TNO == 0 && i == 0)
                        {
                            probeflag = true;
                        }
                        else
                        {
                            UserData.Teams[Team.TNO].DelGirl(i);
                        }
                    }
                }
            }
            else
            {
                for(int i = 0; i < mTeam.Length; ++i)
                {
                    TeamUnit item = UserData.Teams[Team.TNO].Unit[i];
                    if(item.Girl != null)
                    {
                        girlFlag[i] = true;
                    }
                    if(item.Robot != null)
                    {
                        robotFlag[i] = true;
                    }
                    if(item.Arms[0] != null)
                    {
                        arms0Flag[i] = true;
                    }
                    if(item.Arms[1] != null)
                    {
                        arms1Flag[i] = true;
                    }
                }
            }
            // ガール検索
            for(int i = 0; i < mTeam.Length; ++i)
            {
                if(mTeam[i].Girl == null)
                {
                    // Candidates are girls in no team with stamina above 1. A girl is also
                    // excluded when the team already holds her GID, her EvBaseGID or her
                    // EvNextGID. The list is then narrowed by GetGirisArmy.
                    List<HoldGirl> girllist = UserData.Girls.GetHoldGirl((HoldGirl a) => { return !a.IsTeam; });
                    int it = 0;
                    for(; it < girllist.Count; /*none*/)
                    {
                        TeamData team = UserData.Teams[Team.TNO];
                        if(girllist[it].Stamina <= 1)
                        {
                            girllist.RemoveAt(it);
                        }
                        else if(team.ContainGirls(girllist[it].GID) ||
                           team.ContainGirls(girllist[it].EvBaseGID) ||
                           team.ContainGirls(girllist[it].EvNextGID)
                        )
                        {
                            girllist.RemoveAt(it);
                        }
                        else
                        {
                            it++;
                        }
                    }
                    if(girllist.Count == 0)
                    {
                        continue;
                    }
                    // ギアによるジャッジ
                    girllist = mAFilter.GetGirisArmy(girllist);
                    if(girllist.Count == 0)
                    {
                        continue;
                    }

                    // フィルター
                    girllist.Sort((HoldGirl a, HoldGirl b) => { return b.Level - a.Level; });
                    UserData.Teams[Team.TNO].SetGirl(i, girllist[0]);
                    retFlag = true;
                }
            }
            // ロボット検索
            for(int i = 0; i < mTeam.Length; ++i)
            {
                // For each slot with a girl, records in hologrobot[i] a free, working robot whose
                // RID is paired with the girl's GID in RobotsUsers. Robots whose User is NONE are
                // skipped. A later match in the level-sorted list replaces an earlier one.
                List<HoldRobot> robotlist = UserData.Robots.GetHoldRobot((HoldRobot a) => { return a != null && !a.IsTeam && !a.IsBroken && !a.IsRepair; });
                if(robotlist.Count == 0)
                {
                    continue;
                }
                if(mTeam[i].Girl == null)
                {
                    continue;
                }
                robotlist.Sort((HoldRobot a, HoldRobot b) => { return b .Level - a.Level; });
                for(int j = 0; j < robotlist.Count; j++)
                {
                    if(robotlist[j].User == "NONE")
                    {
                        continue;
                    }

                    foreach(var robotuser in OriginData.RobotsUsers.List.Values)
                    {
                        if(robotuser.Girl == mTeam[i].Girl.GID && robotuser.Robot == robotlist[j].RID)
                        {
                            hologrobot[i] = robotlist[j];
                        }
                    }
                }
            }
            // ガンナー・セイバー検索
            for(int i = 0; i < mTeam.Length; ++i)
            {
                if(mTeam[i].Robot == null && mTeam[i].Girl != null)
                {
                    HoldRobot robot = null;
                    HoldRobot rankRobot = null;
                    HoldRobot userRobot = null;
                    // Candidates are free, working robots of the girl's RobotType that pass
                    // GetRobotArmy and are not IsForExp, sorted by level, highest first. The first
                    // is the default pick.
                    List<HoldRobot> robotlist = UserData.Robots.GetHoldRobot((HoldRobot a) => { return a != null && !a.IsTeam && !a.IsBroken && !a.IsRepair && a.RobotType == mTeam[i].Girl.RobotType; });

                    // 武器を持たないロボットの場合
                    robotlist = mAFilter.GetRobotArmy(robotlist);
                    if(robotlist.Count <= 0)
                    {
                        continue;
                    }
                    // 経験値ロボット排除
                    int it = 0;
                    for(; it < robotlist.Count; /*none*/)
                    {
                        if(OriginData.Robots[robotlist[it].RID].IsForExp)
                        {
                            robotlist.RemoveAt(it);
                        }
                        else
                        {
                            it++;
                        }
                    }
                    if(robotlist.Count <= 0)
                    {
                        continue;
                    }

                    robotlist.Sort((HoldRobot a, HoldRobot b) => { return b.Level - a.Level; });
                    robot = robotlist[0];

                    // ロボットユーザーリストと一致する場合は保存しておく
                    if(hologrobot[i] != null && robotlist[0].Level == hologrobot[i].Level)
                    {
                        userRobot = hologrobot[i];
                    }

                    // 同じレベルで複数検索した場合、優先度指定で判断する
                    if(robotlist.Count > 1)
                    {
                        // ロボットオーナールール
                        if(userRobot == null)
                        {
                            userRobot = robotlist[0];
                            for(int j = 1; j < robotlist.Count; j++)
                            {
                                if(userRobot.Level == robotlist[j].Level)
                                {
                                    if(robotlist[j].User == "NONE")
                                    {
                                        continue;
                                    }

                                    for(int hid = 0; hid < hologrobot.Length; hid++)
                                    {
                                        if(hologrobot[hid] == robotlist[j])
                                        {
                                            continue;
                                        }
                                    }

                                    userRobot = robotlist[j];
                                }
                            }
                        }

                        // ランクのルール
                        rankRobot = robotlist[0];
                        for(int j = 1; j < robotlist.Count; j++)
                        {
                            if(rankRobot.Level == robotlist[j].Level)
                            {
                                for(int hid = 0; hid < hologrobot.Length; hid++)
                                {
                                    if(hologrobot[hid] == robotlist[j])
                                    {
                                        continue;
                                    }
                                }

                                if(rankRobot.Rank < robotlist[j].Rank)
                                {
                                    rankRobot = robotlist[j];
                                }
                            }
                        }
                    }
                    if(robotlist.Count <= 0)
                    {
                        continue;
                    }
                    // Precedence: a differing userRobot overrides a differing rankRobot, which
                    // overrides the top of the list.
                    if(rankRobot != null && robotlist[0] != rankRobot)
                    {
                        robot = rankRobot;
                    }
                    if(userRobot != null && robotlist[0] != userRobot)
                    {
                        robot = userRobot;
                    }
                    if(robot == null)
                    {
                        continue;
                    }
                    UserData.Teams[Team.TNO].SetRobot(i, robot);
                    retFlag = true;
                }
              
                // TeamAutoFilter picks the main arm for slot 0 and the sub arm for slot 1. Either
                // may return null, which leaves the slot empty.
                if(mTeam[i].Arms[0] == null && mTeam[i].Girl != null)
                {
                    HoldArms subject = TeamAutoFilter.MainArmsSet(mTeam[i].Girl, i, true);
                    if(subject != null)
                    {
                        retFlag = true;
                        UserData.Teams[Team.TNO].SetArms(i, 0, subject);
                    }
                }
                if(mTeam[i].Arms[1] == null && mTeam[i].Girl != null)
                {
                    HoldArms subject = TeamAutoFilter.SubArmsSet(mTeam[i].Girl, i, false);
                    if(subject != null)
                    {
                        retFlag = true;
                        UserData.Teams[Team.TNO].SetArms(i, 1, subject);
                    }
                }
            }
            // ↑逆ルートに賭けるもや・・・
            for(int i = 0; i < 6; ++i)
            {
                TeamUnit unit = UserData.Teams[Team.TNO].Unit[i];
                if(unit.Girl == null || unit.Robot == null || unit.Arms[0] == null || unit.Arms[1] == null)
                {
                    retFlag = true;
                    if(set)
                    {
                        UserData.Teams[Team.TNO].DelRobot(i);
                        UserData.Teams[Team.TNO].DelArms(i, 0);
                        UserData.Teams[Team.TNO].DelArms(i, 1);
                        if(Team.TNO == 0 && i == 0)
                        {   // プローブチームの場合
                            for(int j = 1; j < 6; ++j)
                            {   // 他を削除しつつ、ガールを入れ替える
                                TeamUnit tunit = UserData.Teams[Team.TNO].Unit[j];
                                if(tunit.Girl != null && tunit.Robot != null && tunit.Arms[0] != null && tunit.Arms[1] != null)
                                {
                                    UserData.Teams[Team.TNO].DelGirl(i);
                                    UserData.Teams[Team.TNO].SetGirl(i, tunit.Girl);
                                    UserData.Teams[Team.TNO].SetRobot(i, tunit.Robot);
                                    UserData.Teams[Team.TNO].SetArms(i, 0, tunit.Arms[0]);
                                    UserData.Teams[Team.TNO].SetArms(i, 1, tunit.Arms[1]);
                                    UserData.Teams[Team.TNO].DelArms(j, 0);
                                    UserData.Teams[Team.TNO].DelArms(j, 1);
                                    UserData.Teams[Team.TNO].DelRobot(j);
                                    UserData.Teams[Team.TNO].DelGirl(j);
                                }
                            }
                        }
                        else
                        {
                            UserData.Teams[Team.TNO].DelGirl(i);
                        }
                    }
                    else
                    {
                        if(!robotFlag[i])
                        {
                            UserData.Teams[Team.TNO].DelRobot(i);
                        }
                        if(!arms0Flag[i])
                        {
                            UserData.Teams[Team.TNO].DelArms(i, 0);
                        }
                        if(!arms1Flag[i])
                        {
                            UserData.Teams[Team.TNO].DelArms(i, 1);
                        }                      
                        // Team 0's slot 0 keeps its girl here too, even when she was added by this
                        // run.
                        if(Team.TNO == 0 && i == 0)
                        {
                            continue;
                        }
                        if(!girlFlag[i])
                        {
                            UserData.Teams[Team.TNO].DelGirl(i);
                        }
                    }
                }
            }
            // ざっくり左に詰める
            int n = 0;
            for(int i = 0; i < 5; ++i)
            {
                TeamUnit unit = UserData.Teams[Team.TNO].Unit[i];
                if(unit.Girl == null)
                {
                    for(n = i + 1; n < 6; ++n)
                    {
                        TeamUnit next = UserData.Teams[Team.TNO].Unit[n];
                        if(next.Girl != null && !girlFlag[n])
                        {
                            HoldGirl gitem = next.Girl;
                            HoldRobot ritem = next.Robot;
                            HoldArms atem0 = next.Arms[0];
                            HoldArms atem1 = next.Arms[1];
                            UserData.Teams[Team.TNO].DelRobot(next.Girl.TeamPos);
                            UserData.Teams[Team.TNO].DelArms(next.Girl.TeamPos, 0);
                            UserData.Teams[Team.TNO].DelArms(next.Girl.TeamPos, 1);
                            UserData.Teams[Team.TNO].DelGirl(next.Girl.TeamPos);
                            UserData.Teams[Team.TNO].SetGirl(i, gitem);
                            UserData.Teams[Team.TNO].SetRobot(i, ritem);
                            UserData.Teams[Team.TNO].SetArms(i, 0, atem0);
                            UserData.Teams[Team.TNO].SetArms(i, 1, atem1);
                            n++;
                            break;
                        }
                    }
                }
            }
        }
        return retFlag;
    }

    /*----------------------------------------------------------------------*/
    /*  強制解体(リーダーは除く)
    /*----------------------------------------------------------------------*/
    void TeamBreakUp()
    {
        for(int i = 0; i < 6; ++i)
        {
            TeamUnit unit = UserData.Teams[Team.TNO].Unit[i];
            if(Team.TNO == 0 && i == 0)
            {   // プローブチームのリーダーはとる
                continue;
            }
            if(unit.Robot != null)
            {
			    UserData.Teams[Team.TNO].DelRobot(i);
            }
            if(unit.Arms[0] != null)
            {
                UserData.Teams[Team.TNO].DelArms(i, 0);
            }
            if(unit.Arms[1] != null)
            {
                UserData.Teams[Team.TNO].DelArms(i, 1);
            }
            if(unit.Girl != null)
            {
                UserData.Teams[Team.TNO].DelGirl(i);
            }
        }
    }

    /*----------------------------------------------------------------------*/
    /*  スワップ
    /*----------------------------------------------------------------------*/
    void SwapUnit(int a_tno, int a_uno, int b_tno, int b_uno)
    {
        TeamUnit a_unit = UserData.Teams[a_tno].Unit[a_uno];
        TeamUnit b_unit = UserData.Teams[b_tno].Unit[b_uno];
        // もう面倒
        HoldGirl agit = a_unit.Girl;
        HoldRobot argit = a_unit.Robot;
        HoldArms aatm1 = a_unit.Arms[0];
        HoldArms aatm2 = a_unit.Arms[1];
        HoldGirl bgit = b_unit.Girl;
        HoldRobot brgit = b_unit.Robot;
        HoldArms batm1 = b_unit.Arms[0];
        HoldArms batm2 = b_unit.Arms[1];
        UserData.Teams[a_tno].DelGirl(a_uno);
        UserData.Teams[a_tno].DelRobot(a_uno);
        UserData.Teams[a_tno].DelArms(a_uno, 0);
        UserData.Teams[a_tno].DelArms(a_uno, 1);
        UserData.Teams[b_tno].DelGirl(b_uno);
        UserData.Teams[b_tno].DelRobot(b_uno);
        UserData.Teams[b_tno].DelArms(b_uno, 0);
        UserData.Teams[b_tno].DelArms(b_uno, 1);
        UserData.Teams[a_tno].SetGirl(a_uno, bgit);
        UserData.Teams[a_tno].SetRobot(a_uno, brgit);
        UserData.Teams[a_tno].SetArms(a_uno, 0, batm1);
        UserData.Teams[a_tno].SetArms(a_uno, 1, batm2);
        UserData.Teams[b_tno].SetGirl(b_uno, agit);
        UserData.Teams[b_tno].SetRobot(b_uno, argit);
        UserData.Teams[b_tno].SetArms(b_uno, 0, aatm1);
        UserData.Teams[b_tno].SetArms(b_uno, 1, aatm2);
    }

    /*----------------------------------------------------------------------*/
    /*  リリース
    /*----------------------------------------------------------------------*/
    void ReleaseUnit(int tno, int uno)
    {
        // もう面倒
        TeamUnit unit = UserData.Teams[tno].Unit[uno];
        if(unit.Robot != null)
        {
            UserData.Teams[tno].DelRobot(uno);
        }
        if(unit.Arms[0] != null)
        {
            UserData.Teams[tno].DelArms(uno, 0);
        }
        if(unit.Arms[1] != null)
        {
            UserData.Teams[tno].DelArms(uno, 1);
        }
        if(unit.Girl != null)
        {
            UserData.Teams[tno].DelGirl(uno);
        }
    }

    /*----------------------------------------------------------------------*/
    /*  コストアップダウン用
    /*----------------------------------------------------------------------*/
    void UpdateTeamTotal()
    {
        int[] unitCost = UserData.Teams[Team.TNO].GetUseCost(1);
        mAe[0]["Graviton"  ].String = unitCost[0].ToString();
        mAe[0]["Photon"    ].String = unitCost[1].ToString();
        mAe[0]["Raremetal" ].String = unitCost[2].ToString();
        mAe[0]["Nanomachine"].String = unitCost[3].ToString();
        int totalFind = UserData.Teams[Team.TNO].GetTotalFind();
        mAe[0]["FindNum"  ].String = (totalFind > 0) ? totalFind.ToString() : string.Empty;
        mAe[0]["FindMark" ].Visible = (totalFind > 0);
        mAe[0]["FindTotal"].Visible = (totalFind > 0);
    }

    /*----------------------------------------------------------------------*/
    /* セット選択
    /*----------------------------------------------------------------------*/
    void StartSetSelect(bool save)
    {
        Garrimex.AePlayer ae = mAe[(int)AEDATA.SETSELECT];
        // ステータス表示はクリア
        ae["AttributeIcon1"].Visible = false;
        ae["AttributeIcon2"].Visible = false;
        ae["RangeIcon1"].Visible = false;
        ae["RangeIcon2"].Visible = false;
        ae["GGFont"].Visible = false;
        ae["ArmsFont1"].Visible = false;
        ae["ArmsFont2"].Visible = false;
        ae["GGName"].Visible = false;
        ae["ArmsName1"].Visible = false;
        ae["ArmsName2"].Visible = false;
        for(int i = 1; i < 16; ++i)
        {
		    ae["CostLine" + i.ToString()].Visible = false;
        }
        int no = mAtlas.GetTextureNo("SetButtonFont1_1");
        if(save)
        {
            ae["Text"].String = OriginData.SysTexts["TEAM_SET_SAVE"];
            for(int i = 0; i < mSelectBtnList.Length; ++i)
            {   // ボタンイメージ
                ae[mSelectBtnList[i]].Texture = mAtlas["SetButton1"];
                ae[mSelectTxtList[i]].Texture = mAtlas[no + (i * 2)];
                ae[mSelectBtnList[i]].Color = 
				ae[mSelectTxtList[i]].Color = Garrimex.ColorEx.White;
            }
            // Saving always starts on set 0, because any set may be overwritten.
            mSetNo = 0;
            SetEquipDetail(0);
        }
        else
        {
            no += 1;
            ae["Text"].String = OriginData.SysTexts["TEAM_SET_LOAD"];
            for(int i = 0; i < mSelectBtnList.Length; ++i)
            {   // ボタンイメージ
                ae[mSelectBtnList[i]].Texture = mAtlas["SetButton2"];
                ae[mSelectTxtList[i]].Texture = mAtlas[no + (i * 2)];
                // Empty sets are drawn in the non-white colour when loading. The first stored set
                // is selected, so with no stored set mSetNo keeps its earlier value.
                ae[mSelectBtnList[i]].Color = 
				ae[mSelectTxtList[i]].Color = 
				UserData.TeamSets.TeamSetList[i].IsSet ? Garrimex.ColorEx.White : new Garrimex.ColorEx(0x808080FF);
            }
            for(int j = 0; j < UserData.TeamSets.TeamSetList.Length; ++j)
            {
                if(UserData.TeamSets.TeamSetList[j].IsSet)
                {
                    mSetNo = j;
                    SetEquipDetail(j);
                    break;
                }
            }
        }
    }
    // return -1 なし
    int UpdateSetSelect(bool save)
    {
        Garrimex.AePlayer ae = mAe[(int)AEDATA.SETSELECT];
        for(int i = 0; i < mSelectBtnList.Length; ++i)
        {
            if(save || UserData.TeamSets.TeamSetList[i].IsSet)
            {
                if(ae[mSelectBtnList[i]].Tap)
                {
                    return i;
                }
            }
        }
        return -1;
    }

    /*----------------------------------------------------------------------*/
    /* 編成保存
    /*----------------------------------------------------------------------*/
    void SaveEquip(int setno)
    {
        if(setno >= UserData.TeamSets.TeamSetList.Length)
        {
            return;
        }
        UserData.TeamSets.TeamSetList[setno].Set(UserData.Teams[Team.TNO]);
        UserData.Save();
    }

    /*----------------------------------------------------------------------*/
    /* 編成読込 戻り値のbitフラグ切り替えました
    0	OK
    1	プローブチーム
    2	ガールズリーダーに異常がある
    4	ガールズリーダー入れ替えが発生した
    /*----------------------------------------------------------------------*/
    int LoadEquip(int setno)
    {
        if(setno >= UserData.TeamSets.TeamSetList.Length)
        {
            return FLAG_OK;
        }
        TeamDataSet item = UserData.TeamSets.TeamSetList[setno];
        if(item == null)
        {
            return FLAG_OK;
        }
        // チームをクリア
        int flag = 0;
        if(item.IsSet)
        {
            TeamBreakUp();	// リーダーは含めない
			// For team 0, FLAG_LEADER_ERR is set and the current leader kept. The leader is
			// replaced only when the set's slot 0 has a robot and both arms. In that case the flag
			// is cleared and slot 0 is emptied.
			if(Team.TNO == 0)
			{	// プローブチーム
                flag |= FLAG_LEADER_ERR;
                if(item.UnitSet[0].IsSet && item.UnitSet[0].GetEquipRobot() != null &&
                    item.UnitSet[0].GetEquipArms(0) != null && item.UnitSet[0].GetEquipArms(1) != null)
                {   // リーダー情報を削除してセットのリーダーを使う
                    flag &= ~FLAG_LEADER_ERR;
                    TeamUnit unit = UserData.Teams[0].Unit[0];
                    if(unit.Robot != null)
                    {
                        UserData.Teams[0].DelRobot(0);
                    }
                    if(unit.Arms[0] != null)
                    {
                        UserData.Teams[0].DelArms(0, 0);
                    }
                    if(unit.Arms[1] != null)
                    {
                        UserData.Teams[0].DelArms(0, 1);
                    }
                    if(unit.Girl != null)
                    {
                        UserData.Teams[0].DelGirl(0);
                    }
                }
			}
            // 残りを処理
            for(int i = 0; i < item.UnitSet.Length; ++i)
            {
                // With the flag still set, team 0's slot 0 is left to the kept leader.
                if((flag & FLAG_LEADER_ERR) != 0 && Team.TNO == 0 && i == 0)
                {   // フラグ付きのプローブチームのリーダー
                    continue;
                }
                HoldGirl selgirl = null;
                // Girls no longer owned are skipped without any flag.
                if(UserData.Girls.ContainsKey(item.UnitSet[i].GIRL_DUID))
                {
                    selgirl = UserData.Girls[item.UnitSet[i].GIRL_DUID];
                }
                if(selgirl != null)
                {
                    // 現在所持していたらdelクリアにより変化
                    if(selgirl.IsTeam)
                    {
                        TeamData team = UserData.Teams[selgirl.TeamNo];
                        TeamUnit tnunit = UserData.Teams[selgirl.TeamNo].Unit[selgirl.TeamPos];
                        if(team.IsProbe)
                        {
                            flag |= 1;
                            continue;
                        }
                        else if(Team.TNO != 0 && selgirl.IsTeamLeader)
                        {
                            flag |= 4;
                            continue;
                        }
                        else if(Team.TNO == 0 && selgirl.IsTeamLeader && i != 0)
                        {
                            flag |= 4;
                            continue;
                        }
                        if(tnunit.Robot != null)
                        {
                            UserData.Teams[selgirl.TeamNo].DelRobot(selgirl.TeamPos);
                        }
                        if(tnunit.Arms[0] != null)
                        {
                            UserData.Teams[selgirl.TeamNo].DelArms(selgirl.TeamPos, 0);
                        }
                        if(tnunit.Arms[1] != null)
                        {
                            UserData.Teams[selgirl.TeamNo].DelArms(selgirl.TeamPos, 1);
                        }
                        UserData.Teams[selgirl.TeamNo].DelGirl(selgirl.TeamPos);
                    }
                    // セット
                    UserData.Teams[Team.TNO].SetGirl(i, selgirl);
                    HoldRobot robot = item.UnitSet[i].GetEquipRobot();
                    HoldArms arms0 = item.UnitSet[i].GetEquipArms(0);
                    HoldArms arms1 = item.UnitSet[i].GetEquipArms(1);
                    if(robot != null)
                    {
                        if(robot.IsTeamLeader)
                        {
                            flag |= 4;
                        }
                        else
                        {
                            UserData.Teams[Team.TNO].SetRobot(i, robot);
                        }
                    }
                    else
                    {
                        flag |= 4;
                    }
                    if(arms0 != null)
                    {
                        if(arms0.IsTeamLeader)
                        {
                            flag |= 4;
                        }
                        else
                        {
                            UserData.Teams[Team.TNO].SetArms(i, 0, arms0);
                        }
                    }
                    else
                    {
                        flag |= 4;
                    }
                    if(arms1 != null)
                    {
                        if(arms1.IsTeamLeader)
                        {
                            flag |= 4;
                        }
                        else
                        {
                            UserData.Teams[Team.TNO].SetArms(i, 1, arms1);
                        }
                    }
                    else
                    {
                        flag |= 4;
                    }
                }
            }
        }
        return flag;
    }

    /*----------------------------------------------------------------------*/
    /* 編成呼出確認
    注意…常にプローブ情報は破棄されるの確認
    現在編成しているチーム以外のキャラを含むと警告を出すので、その判定必要
    /*----------------------------------------------------------------------*/
    bool LoadEquipCheck(int setno)
    {
        TeamDataSet item = UserData.TeamSets.TeamSetList[setno];
        if(item == null)
        {
            return false;
        }
        // 残りを処理
        for(int i = 0; i < item.UnitSet.Length; ++i)
        {
            if(UserData.Girls.ContainsKey(item.UnitSet[i].GIRL_DUID))
            {
                HoldGirl selgirl = UserData.Girls[item.UnitSet[i].GIRL_DUID];
                HoldRobot robot = item.UnitSet[i].GetEquipRobot();
                HoldArms arms0 = item.UnitSet[i].GetEquipArms(0);
                HoldArms arms1 = item.UnitSet[i].GetEquipArms(1);
                if(selgirl.IsTeam && selgirl.TeamNo != Team.TNO)
                {
                    return true;
                }
                if(robot != null && robot.IsTeam && robot.TeamNo != Team.TNO)
                {
                    return true;
                }
                if(arms0 != null && arms0.IsTeam && arms0.TeamNo != Team.TNO)
                {
                    return true;
                }
                if(arms1 != null && arms1.IsTeam && arms1.TeamNo != Team.TNO)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Refreshes the save and load button textures and flags. Both stay disabled while the team is
    /// probe. Save needs a non-empty team, and load needs at least one stored set.
    /// </summary>
    void SetEquipUpdate()
    {
        mSetSave = mSetLoad = false;
        mAe[0]["TeamSaveButton"].Texture = mAtlas["SetSaveBtn_2"];
        mAe[0]["TeamLoadButton"].Texture = mAtlas["SetLoadBtn_2"];
        if(	!mProbeFlag)
        {
            if( UserData.Teams[Team.TNO].IsEmpty == false)
            {	// 編成あり登録可能
                mAe[0]["TeamSaveButton"].Texture = mAtlas["SetSaveBtn_1"];
                mSetSave = true;
            }
            if(UserData.TeamSets.IsSet)
            {	// 編成あり呼出可能
                mAe[0]["TeamLoadButton"].Texture = mAtlas["SetLoadBtn_1"];
                mSetLoad = true;
            }
        }
    }

    /// <summary>
    /// Shows the detail window of one set and clears the six hex images. For a stored set it queues
    /// each owned girl's hex atlas. Indices outside 0 to 3 of the list are ignored.
    /// </summary>
    void SetEquipDetail(int setno)
    {
        if(setno >= UserData.TeamSets.TeamSetList.Length)
        {
            return;
        }
        else if(setno < 0)
        {
            return;
        }
        Garrimex.AePlayer ae = mAe[(int)AEDATA.SETSELECT];
        if(ae == null)
        {
            return;
        }
        for(int i = 0; i < mSetDetailWinStr.Length; ++i)
        {
            ae[mSetDetailWinStr[i]].Visible = false;
        }
        ae[mSetDetailWinStr[setno]].Visible = true;

        for(int i = 0; i < mGirlsHexStr.Length; ++i)
        {
            ae[mGirlsHexStr[i]].Texture = null;
        }
        ae["Nothing"].String = OriginData.SysTexts["TEAM_SET_NONE"];
        TeamDataSet item = UserData.TeamSets.TeamSetList[setno];
        if(item == null)
        {
            return;
        }
        if(item.IsSet)
        {
            ae["Nothing"].String = string.Empty;
            for(int i = 0; i < item.UnitSet.Length; ++i)
            {
                // cno copies i because the lambda below runs later, and all iterations share the
                // one loop variable i.
                int cno = i;
                HoldGirl selgirl = null;
                if(UserData.Girls.ContainsKey(item.UnitSet[i].GIRL_DUID))
                {
                    selgirl = UserData.Girls[item.UnitSet[i].GIRL_DUID];
                }
                if(selgirl != null)
                {
                    BaseLoader.EnableGauge = false;
                    Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(selgirl.GID),
                        (Garrimex.Atlas atlas) =>
                        {
                            // A load that finishes after another set was chosen is dropped, so it
                            // cannot draw into the wrong set.
                            if(mSetNo == setno)
                            {
                                ae[mGirlsHexStr[cno]].Texture = atlas[0];
                            }
                        }
                    );
                }
            }
        }
    }
}
