/// <summary>
/// Repair dock room with four docks, each backed by a CommonDock and its own animation player set
/// as a layer of a base animation. Dock state is fetched from the server before any animation is
/// requested. After that, MainFunc works as a state machine over the Main_ handlers, and sSubName
/// holds the current handler's name. Server actions are queued with BaseAPI.AddQueue. While a reply
/// or dialog is pending, MainFunc is null, so no input is read; each callback then sets the next
/// handler. A looping sound plays while any dock is in use. CheckDockState refreshes dock data from
/// the server after a repair starts or completes.
/// </summary>
public class RepairDock : BaseRoom
{
    private const int DOCK_NUM = 4;

    private const int SC_INTERVAL = 144;

    /// <summary>
    /// Set by the first ResourceLoad that finds it empty, and cleared in ResourceDelete.
    /// </summary>
    public static RepairDock sRepairDock
    {
        get;
        private set;
    }

    [UnityEngine.SerializeField]
    private Factory mFactory;

    /// <summary>
    /// Per-frame handler run by UpdateMain. Null means the room is waiting on a dialog or server
    /// reply and reads no input.
    /// </summary>
    public System.Action MainFunc;

    private Garrimex.Atlas mAtlas;

    /// <summary>
    /// Indexed by dock number, as the server's REPAIR_NO is used to pick the entry. Entries at or
    /// past RepairDockMax are not set FREE by LoadDockState.
    /// </summary>
    public CommonDock[] mCommonDock;

    /// <summary>
    /// Server callbacks read this field when they run, not when they are queued. It must therefore
    /// still point at the same dock when a reply arrives.
    /// </summary>
    public CommonDock mTargetDock;

    private HoldRobot mTargetRobot;

    private bool mTapReturn;

    private CommonListGG mGGList;

    private GearStatus mGGStatus;

    /// <summary>
    /// Kept so Main_LoadStatus can open this robot once a newly created GearStatus finishes
    /// loading.
    /// </summary>
    private CommonListGG.GGCell mLongTapGG;

    /// <summary>
    /// Recomputed every active frame: true only while dock 0 is in USE state.
    /// </summary>
    public bool TutorialDockFlag
    {
        get;
        private set;
    }

    /// <summary>
    /// Name of the current MainFunc handler, or empty while waiting on a dialog or reply.
    /// </summary>
    public string sSubName
    {
        get;
        private set;
    }

    /// <summary>
    /// Handle of the looping in-use sound. Null means it is not playing, which UpdateMain checks
    /// before starting it again.
    /// </summary>
    private Garrimex.Sound.Player mSe;

    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    public override void ResourceLoad()
    {
        if (sRepairDock == null)
        {
            sRepairDock = this;
        }
        // Animations are requested only inside the dock-state callback, so mAe stays null until
        // the server replies.
        LoadDockState(delegate
        {
            // Six slots: base, four docks and the unlock effect. The effect slot is filled later,
            // by OpenUnlockConfirm.
            mAe = new Garrimex.AePlayer[6];
            Loader.Atlas.CreateAsync("Atlas/Factory/RepairDock", delegate (Garrimex.Atlas atlas)
            {
                mAtlas = atlas;
            }, true, true);
            Loader.AePlayer.CreateAsync("Ae/Factory/RepairDockBase", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
            {
                mAe[(int)AE.BASE] = ae;
            });
            // All four dock players load the same asset, one instance per dock.
            Loader.AePlayer.CreateAsync("Ae/Factory/RepairDock", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
            {
                mAe[(int)AE.DOCK1] = ae;
            });
            Loader.AePlayer.CreateAsync("Ae/Factory/RepairDock", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
            {
                mAe[(int)AE.DOCK2] = ae;
            });
            Loader.AePlayer.CreateAsync("Ae/Factory/RepairDock", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
            {
                mAe[(int)AE.DOCK3] = ae;
            });
            Loader.AePlayer.CreateAsync("Ae/Factory/RepairDock", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
            {
                mAe[(int)AE.DOCK4] = ae;
            });
        });
    }

    private void LoadDockState(System.Action onEnd)
    {
        // The docks are rebuilt on every load, and only owned ones become FREE. With RepairDockMax
        // 2, docks 0 and 1 are FREE and docks 2 and 3 keep their constructed state.
        mCommonDock = new CommonDock[4];
        int _haveDock = UserData.Root.RepairDockMax;
        for (int i = 0; i < 4; i++)
        {
            mCommonDock[i] = new CommonDock(i, this);
            if (i < _haveDock)
            {
                mCommonDock[i].mState = DOCK_STATE.FREE;
            }
        }
        BaseAPI.AddQueue(delegate
        {
            WebAPI.Robot.get_repair_state(delegate
            {
                for (int j = 0; j < BaseAPI.Length; j++)
                {
                    // Rows are matched to docks by their REPAIR_NO field, not by row order.
                    int dockNum = BaseAPI.getInt(j, BaseAPI.DATA.REPAIR_NO);
                    // Only an owned dock still FREE is filled from a row.
                    if ((dockNum < _haveDock) && (mCommonDock[dockNum].mState == DOCK_STATE.FREE))
                    {
                        // The server time, the repair end time and the local realtime clock at the
                        // moment of the reply are stored together on the dock.
                        mCommonDock[dockNum].mState = (DOCK_STATE)BaseAPI.getInt(j, BaseAPI.DATA.REPAIR_STATE);
                        mCommonDock[dockNum].mRobotID = BaseAPI.getString(j, BaseAPI.DATA.TYPE);
                        mCommonDock[dockNum].mRobotDUID = BaseAPI.getInt(j, BaseAPI.DATA.ID);
                        mCommonDock[dockNum].mNowTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(j, BaseAPI.DATA.SERVER_AT));
                        mCommonDock[dockNum].m_EndTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(j, BaseAPI.DATA.REPAIR_AT));
                        mCommonDock[dockNum].mStartTime = UnityEngine.Time.realtimeSinceStartup;
                    }
                }
                // onEnd runs only from the success callback, so if the request fails no animations
                // are loaded.
                onEnd();
            }, null);
        });
    }

    public override void ResourceDelete()
    {
        if (mGGList != null)
        {
            mGGList.Destroy();
            mGGList = null;
        }
        if (mGGStatus != null)
        {
            mGGStatus.Delete();
            mGGStatus = null;
        }
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        if (mCommonDock != null)
        {
            for (int j = 0; j < mCommonDock.Length; j++)
            {
                if (mCommonDock[j] != null)
                {
                    mCommonDock[j] = null;
                }
            }
            mCommonDock = null;
        }
        if (mSe != null)
        {
            mSe.Stop(0f);
            mSe = null;
        }
        mAtlas = null;
        // Clearing the static lets the next ResourceLoad register its own instance.
        sRepairDock = null;
        mLongTapGG = null;
        MainFunc = null;
        sSubName = null;
        mTargetDock = null;
        mTargetRobot = null;
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
    }

    public override void DispStart()
    {
        SetActive(true);
        MainMenu.TEvParam("FactoryButton", "Factory", 0, true, true, true);
        MainMenu.TEvParam("ReturnButton", true, true, true);
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        MainFunc = Main_Top;
        sSubName = "Main_Top";
        for (int i = 0; i < 4; i++)
        {
            // Base layers Dock1 to Dock4 are bound to mAe[1] to mAe[4]. This relies on DOCK1 to
            // DOCK4 being 1 to 4 in AE.
            mAe[(int)AE.BASE]["Dock" + (i + 1)] = new Garrimex.AeLayerAe(mAe[i + 1]);
            mCommonDock[i].Init(mAe[i + 1], mAtlas);
        }
        mAe[(int)AE.BASE].Play();
        for (int j = 0; j < 4; j++)
        {
            // The loop stops at the first dock in use, so only one looping sound is started.
            if (mCommonDock[j].mState == DOCK_STATE.USE)
            {
                mSe = SePlayer.Play("Se/sysse0022", 1, 1f, true);
                break;
            }
        }
    }

    public override void DispEnd()
    {
        SetActive(false);
        if (mGGList != null)
        {
            mGGList.Stop();
        }
        if (mGGStatus != null)
        {
            mGGStatus.DispOff();
        }
        MainMenu.TEvParam("ReturnButton", false, false, false);
        for (int i = 0; i < mAe.Length; i++)
        {
            // The effect slot may still be null, since it is only loaded after an unlock.
            if (mAe[i] != null)
            {
                mAe[i].Stop();
            }
        }
        if (mSe != null)
        {
            mSe.Stop(0f);
            mSe = null;
        }
    }

    public void Disp()
    {
        if (gameObject.activeSelf)
        {
            mAe[(int)AE.BASE].Disp();
            mCommonDock[0].Disp();
            mCommonDock[1].Disp();
            mCommonDock[2].Disp();
            mCommonDock[3].Disp();
            if (mGGList != null)
            {
                mGGList.Disp();
            }
            if (mGGStatus != null)
            {
                mGGStatus.Disp();
            }
            // The unlock effect is drawn only once it has been loaded.
            if (mAe[(int)AE.EFFECT] != null)
            {
                mAe[(int)AE.EFFECT].Disp();
            }
        }
    }

    protected override void UpdateMain()
    {
        if (IsActive)
        {
            if (MainFunc != null)
            {
                // The current handler runs before drawing, so state changes it makes show in the
                // same frame.
                MainFunc();
            }
            Disp();
            if (mCommonDock != null)
            {
                for (int i = 0; i < 4; i++)
                {
                    // Any dock in USE ensures the sound plays and ends the scan. Only when the
                    // scan reaches dock 3 without finding one is the sound stopped. States FREE,
                    // USE, FREE, FREE break at i = 1; if no dock is in use, the sound is stopped
                    // at i = 3.
                    if ((mCommonDock[i] != null) && (mCommonDock[i].mState == DOCK_STATE.USE))
                    {
                        if (mSe == null)
                        {
                            mSe = SePlayer.Play("Se/sysse0022", 1, 1f, true);
                        }
                        break;
                    }
                    if ((i == 3) && (mSe != null))
                    {
                        mSe.Stop(0f);
                        mSe = null;
                    }
                }
            }
            TutorialDockFlag = (mCommonDock[0].mState == DOCK_STATE.USE) ? true : false;
        }
    }

    public override void UpdateStart()
    {
        IsActive = true;
        ChangeRoom = -1;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;
    }

    public override void ReturnEnd()
    {
        mTapReturn = true;
    }

    private void Main_Top()
    {
        // Return from the top view leaves the room with ChangeRoom 0. Otherwise every dock is
        // updated.
        if (mTapReturn)
        {
            mTapReturn = false;
            ChangeRoom = 0;
            IsActive = false;
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                mCommonDock[i].Main();
            }
        }
    }

    private void Main_LoadList()
    {
        // Polled each frame until the newly created list finishes loading, then set up once.
        if (mGGList.IsLoadComplete)
        {
            mGGList.Init("RobotsRepair");
            mGGList.SetVisibleBottun(CommonListGG.BUTTON.DECIDE, false);
            mGGList.SetVisibleBottun(CommonListGG.BUTTON.CANCEL, false);
            mGGList.SetHintText(OriginData.SysTexts["HINT_ROBOT_REPAIR_LIST"]);
            mAe[(int)AE.BASE].Stop();
            // Listed robots must be non-null, not already repairing, damaged (HpNow below HpMax)
            // and not in a team whose IsProbe is set. A robot at 80 of 100 HP that is not
            // repairing and not in a probe team is listed.
            mGGList.SetBaseList(UserData.Robots.GetHoldRobot((a) => (a != null) && (!a.IsRepair) && (a.HpNow < a.HpMax) && (!(a.IsTeam && (UserData.Teams[a.TeamNo].IsProbe)))));
            mGGList.Play();
            MainFunc = Main_List;
            sSubName = "Main_List";
        }
    }

    private void Main_List()
    {
        // Scrolling is turned off during the tutorial.
        mGGList.SetScrollEnable(!UserData.Root.IsTutorial);
        mGGList.Main();
        if (mTapReturn)
        {
            mTapReturn = false;
            mGGList.Stop();
            mAe[(int)AE.BASE].Play();
            MainFunc = Main_Top;
            sSubName = "Main_Top";
        }
        else if (mGGList.LongTapGG() != null)
        {
            mLongTapGG = mGGList.LongTapGG();
            // GearStatus is created on the first long tap and reused afterwards. On the first long
            // tap, Main_LoadStatus waits for it to load.
            if (mGGStatus != null)
            {
                MainFunc = Main_Status;
                mGGList.Stop();
                mGGStatus.Robot = mGGList.GetGGArray();
                mGGStatus.Index = mLongTapGG.Index;
                mGGStatus.RobotLoadAsync(mLongTapGG.Robot.RID, null);
                mGGStatus.DispOn();
            }
            else
            {
                mGGStatus = new GearStatus();
                mGGStatus.Load();
                MainFunc = Main_LoadStatus;
            }
        }
        else if (mGGList.TapGG() != null)
        {
            // A plain tap sends the repair request for the tapped robot straight to the target
            // dock.
            mTargetRobot = mGGList.TapGG().Robot;
            OpenRepairConfirm(mTargetRobot);
        }
    }

    private void Main_LoadStatus()
    {
        // Polls until loading ends. Init and the first-team robot registration run only on this
        // first path, not on reuse.
        if (mGGStatus.IsLoadComplete)
        {
            MainFunc = Main_Status;
            mGGList.Stop();
            mGGStatus.Init();
            if (UserData.Teams[0].Unit[0].Robot != null)
            {
                mGGStatus.DontClearRID.Add(UserData.Teams[0].Unit[0].Robot.RID);
            }
            mGGStatus.Robot = mGGList.GetGGArray();
            mGGStatus.Index = mLongTapGG.Index;
            mGGStatus.RobotLoadAsync(mLongTapGG.Robot.RID, null);
            mGGStatus.DispOn();
        }
    }

    private void Main_Status()
    {
        mGGStatus.Main();
        // Return is ignored while the status view reports IsSlide, so the pending flag waits for
        // the slide to finish.
        if ((!mGGStatus.IsSlide) && mTapReturn)
        {
            mTapReturn = false;
            mGGStatus.DispOff();
            mGGList.Play();
            MainFunc = Main_List;
        }
    }

    private void Main_Msg()
    {
        // Used as the landing handler after dialogs and replies. It returns to the top view on the
        // next frame.
        MainFunc = Main_Top;
        sSubName = "Main_Top";
    }

    private void Main_LoadEffect()
    {
        // Waits until BaseLoader is idle, which covers the effect player load, before playing the
        // sound and effect.
        if (!BaseLoader.IsBusy)
        {
            SePlayer.Play("Se/sysse0020", 128, 1f, false);
            mAe[(int)AE.EFFECT].Play();
            MainFunc = Main_Effect;
            sSubName = "Main_Effect";
        }
    }

    private void Main_Effect()
    {
        // Ends when the effect reaches its last frame or when touch 0 ends, whichever comes first.
        if (mAe[(int)AE.EFFECT].EndFrame || Garrimex.Touch.End(0))
        {
            mAe[(int)AE.EFFECT].Stop();
            MainFunc = Main_Top;
            sSubName = "Main_Top";
        }
    }

    public void OpenUnlockConfirm()
    {
        // Owned docks are 0 to RepairDockMax - 1, so the next dock to unlock is at index
        // RepairDockMax. With RepairDockMax 2, dock 2 is targeted.
        mTargetDock = mCommonDock[UserData.Root.RepairDockMax];
        MainFunc = null;
        sSubName = string.Empty;
        // Three callbacks. The first runs UnlockRepairDock with the chosen product. The second
        // switches to the StarBadgeShop scene. The third returns through Main_Msg.
        MessageBox.PlayBadgeDialog(OriginData.SysTexts["DOCK_UNLOCK"], "DOPEN_REPAIR", delegate (Shop.Product _product)
        {
            UserData.Root.UnlockRepairDock(_product, delegate
            {
                mTargetDock.Unlock();
                // The open effect is loaded on the first unlock and replayed directly on later
                // ones.
                if (mAe[(int)AE.EFFECT] == null)
                {
                    BaseLoader.EnableGauge = false;
                    Loader.AePlayer.CreateAsync("Ae/Factory/RepairDockOpen", "Atlas/Factory/RepairDock", delegate (Garrimex.AePlayer ae)
                    {
                        mAe[(int)AE.EFFECT] = ae;
                    });
                    MainFunc = Main_LoadEffect;
                    sSubName = "Main_LoadEffect";
                }
                else
                {
                    SePlayer.Play("Se/sysse0020", 128, 1f, false);
                    mAe[(int)AE.EFFECT].Play();
                    MainFunc = Main_Effect;
                    sSubName = "Main_Effect";
                }
            });
        }, delegate
        {
            ChangeScene = "StarBadgeShop";
            mFactory.UseLoader = true;
        }, delegate
        {
            MainFunc = Main_Msg;
            sSubName = "Main_Msg";
        });
    }

    public void OpenGGList(CommonDock dock)
    {
        mTargetDock = dock;
        // An existing list is refilled with the current filter and shown. Otherwise a new list is
        // created and Main_LoadList sets it up once it has loaded.
        if (mGGList != null)
        {
            mAe[(int)AE.BASE].Stop();
            mGGList.SetBaseList(UserData.Robots.GetHoldRobot((a) => (a != null) && (!a.IsRepair) && (a.HpNow < a.HpMax) && (!(a.IsTeam && (UserData.Teams[a.TeamNo].IsProbe)))));
            mGGList.Play();
            MainFunc = Main_List;
            sSubName = "Main_List";
        }
        else
        {
            BaseLoader.EnableGauge = false;
            mGGList = new CommonListGG();
            MainFunc = Main_LoadList;
            sSubName = "Main_LoadList";
        }
    }

    private void OpenRepairConfirm(HoldRobot _robot)
    {
        // With no robot, an OK dialog is shown, and the top view is reached through Main_Msg after
        // it closes.
        if (_robot == null)
        {
            MainFunc = null;
            sSubName = string.Empty;
            MessageBox.PlayDialogOK(OriginData.SysTexts["ROBOT_REPAIR_WARNING_NO_SELECT"], delegate
            {
                MainFunc = Main_Msg;
            });
        }
        else
        {
            MainFunc = null;
            sSubName = string.Empty;
            BaseAPI.AddQueue(delegate
            {
                // The request sends the robot's DUID, the target dock index and the robot's saved
                // skills.
                WebAPI.Robot.repair(_robot.DUID.ToString(), mTargetDock.mIndex.ToString(), GGearSkills.SaveRepair(_robot), delegate
                {
                    // On success the dock takes the robot and the times from the reply. IsRepair
                    // is set so the list filter leaves this robot out afterwards.
                    mTargetDock.mRobotID = _robot.RID;
                    mTargetDock.mRobotDUID = _robot.DUID;
                    mTargetDock.mNowTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(BaseAPI.DATA.SERVER_AT));
                    mTargetDock.m_EndTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(BaseAPI.DATA.REPAIR_AT));
                    mTargetDock.mStartTime = UnityEngine.Time.realtimeSinceStartup;
                    mTargetDock.Use();
                    _robot.IsRepair = true;
                    MainFunc = Main_Top;
                    sSubName = "Main_Top";
                    mGGList.Stop();
                    mAe[(int)AE.BASE].Play();
                    SePlayer.Play("Se/sysse0021", 128, 1f, false);
                    // A server resync follows so the other docks match server data.
                    CheckDockState();
                }, null, false);
            });
        }
    }

    public void OpenHurryupConfirm(CommonDock dock)
    {
        mTargetDock = dock;
        MainFunc = null;
        sSubName = string.Empty;
        // Four callbacks. The first sends repair_rapid with true and refreshes items from the ITEM
        // data. The second sends false and refreshes stars from the STAR data. The third opens the
        // StarBadgeShop scene. The fourth cancels through Main_Msg.
        MessageBox.PlayItemBadgeDialog(OriginData.SysTexts["ROBOT_REPAIR_RAPID_CONFIRM"], "REPAIR", delegate
        {
            BaseAPI.AddQueue(delegate
            {
                WebAPI.Robot.repair_rapid(mTargetDock.mRobotDUID.ToString(), "0", mTargetDock.mIndex.ToString(), true, delegate
                {
                    LitJson.JsonData _item = BaseAPI.getData(BaseAPI.DATA.ITEM);
                    if (_item != null)
                    {
                        UserData.Items.SetServerData(_item);
                    }
                    // The dock is ended locally only after the server accepts the request.
                    mTargetDock.End();
                    MainFunc = Main_Msg;
                    sSubName = "Main_Msg";
                }, null, false);
            });
        }, delegate
        {
            BaseAPI.AddQueue(delegate
            {
                WebAPI.Robot.repair_rapid(mTargetDock.mRobotDUID.ToString(), "0", mTargetDock.mIndex.ToString(), false, delegate
                {
                    LitJson.JsonData _star = BaseAPI.getData(BaseAPI.DATA.STAR);
                    if (_star != null)
                    {
                        UserData.Root.SetServerData_StarBatch(_star);
                    }
                    mTargetDock.End();
                    MainFunc = Main_Msg;
                    sSubName = "Main_Msg";
                }, null, false);
            });
        }, delegate
        {
            ChangeScene = "StarBadgeShop";
            mFactory.UseLoader = true;
        }, delegate
        {
            MainFunc = Main_Msg;
            sSubName = "Main_Msg";
        });
    }

    public void ReceiveRobot(CommonDock dock)
    {
        mTargetDock = dock;
        MainFunc = null;
        sSubName = string.Empty;
        BaseAPI.AddQueue(delegate
        {
            WebAPI.Robot.repair_check(mTargetDock.mRobotDUID.ToString(), "0", mTargetDock.mIndex.ToString(), delegate
            {
                // State 2 from repair_check leads to repair_complete. Any other state pushes the
                // end time back 5 seconds and puts the dock back in Use; an end time of T becomes
                // T + 5 s.
                if (BaseAPI.getInt(BaseAPI.DATA.REPAIR_STATE) == 2)
                {
                    repair_complete();
                }
                else
                {
                    mTargetDock.m_EndTime = mTargetDock.m_EndTime.AddSeconds(5.0);
                    mTargetDock.Use();
                    MainFunc = Main_Top;
                    sSubName = "Main_Top";
                }
            }, null, false);
        });
    }

    private void repair_complete()
    {
        MainFunc = null;
        sSubName = string.Empty;
        BaseAPI.AddQueue(delegate
        {
            WebAPI.Robot.repair_complete(mTargetDock.mRobotDUID.ToString(), "0", mTargetDock.mIndex.ToString(), delegate
            {
                // The robot is looked up by the dock's DUID, its HP is set to HpMax and its repair
                // flag is cleared before the dock is freed and resynced.
                HoldRobot _robot = UserData.Robots[mTargetDock.mRobotDUID];
                _robot.Repair(_robot.HpMax);
                _robot.IsRepair = false;
                mTargetDock.Free();
                MainFunc = Main_Top;
                sSubName = "Main_Top";
                CheckDockState();
            }, null, false);
        });
        // This runs right away when the request is queued, not after the completion reply.
        MainMenu.CheckNotice(null);
    }

    public void Use_Tutorial(CommonDock dock)
    {
        mTargetDock = dock;
        MainFunc = null;
        sSubName = string.Empty;
        BaseAPI.AddQueue(delegate
        {
            // Uses the tutorial endpoint, and neither item nor star data is refreshed afterwards.
            WebAPI.Tutorial.repair_rapid(mTargetDock.mRobotDUID.ToString(), "0", mTargetDock.mIndex.ToString(), false, delegate
            {
                mTargetDock.End();
                MainFunc = Main_Msg;
                sSubName = "Main_Msg";
            }, null);
        });
    }

    public void CheckDockState()
    {
        BaseAPI.AddQueue(delegate
        {
            WebAPI.Robot.get_repair_state(delegate
            {
                // With rows present, only owned docks still FREE are filled from them. A filled
                // dock whose robot is not marked IsRepair locally is freed again. With no rows at
                // all, every owned dock is freed.
                if (BaseAPI.Length > 0)
                {
                    for (int i = 0; i < BaseAPI.Length; i++)
                    {
                        int dockNum = BaseAPI.getInt(i, BaseAPI.DATA.REPAIR_NO);
                        // Only docks still FREE are filled, so docks already in use keep their
                        // local state.
                        if ((dockNum < UserData.Root.RepairDockMax) && (mCommonDock[dockNum].mState == DOCK_STATE.FREE))
                        {
                            mCommonDock[dockNum].mState = (DOCK_STATE)BaseAPI.getInt(i, BaseAPI.DATA.REPAIR_STATE);
                            mCommonDock[dockNum].mRobotID = BaseAPI.getString(i, BaseAPI.DATA.TYPE);
                            mCommonDock[dockNum].mRobotDUID = BaseAPI.getInt(i, BaseAPI.DATA.ID);
                            mCommonDock[dockNum].mNowTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(i, BaseAPI.DATA.SERVER_AT));
                            mCommonDock[dockNum].m_EndTime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(i, BaseAPI.DATA.REPAIR_AT));
                            mCommonDock[dockNum].mStartTime = UnityEngine.Time.realtimeSinceStartup;
                            if (!UserData.Robots[mCommonDock[dockNum].mRobotDUID].IsRepair)
                            {
                                mCommonDock[dockNum].Free();
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < UserData.Root.RepairDockMax; j++)
                    {
                        mCommonDock[j].Free();
                    }
                }
            }, null);
        });
    }

    public void LocalCheckDockState()
    {
        bool _flag = false;
        if (mCommonDock.Length <= 0)
        {
            MainMenu.TEvPush("FactoryButton", false);
        }
        else
        {
            // The flag is true if any dock is in USE, and it is pushed to the factory button.
            for (int i = 0; i < mCommonDock.Length; i++)
            {
                if (mCommonDock[i].mState == DOCK_STATE.USE)
                {
                    _flag = true;
                }
            }
        }
        MainMenu.TEvPush("FactoryButton", _flag);
    }

    /// <summary>
    /// The order matters: DispStart maps DOCK1 to DOCK4 to mAe[1] to mAe[4] and to the base layers
    /// Dock1 to Dock4.
    /// </summary>
    private enum AE
    {
        BASE,
        DOCK1,
        DOCK2,
        DOCK3,
        DOCK4,
        EFFECT,
        Length
    }
}
