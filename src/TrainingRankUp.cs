/*
 * Runs a lobby screen where the player picks a held girl below the maximum rank, checks her credit
 * and material cost for the next rank, asks the server to raise her rank, and then plays a
 * sequence of result animations. UpdateMain is a per-frame state machine over STATE, and
 * mTapReturn (set by ReturnEnd) is the only way the return button reaches it. The girl list,
 * status and drop-status sub-screens are created on first use, and a LOAD_ state polls each until
 * it has loaded. SetInfoToReadyAe fills the READY animation and sets mCanRankUp, which gates the
 * rank-up button. ConnectServer then writes the server's new rank, credits and materials back
 * before the effect states run.
 */
using System;
using System.Collections.Generic;
using ROOM = StarLobby.ROOM;

public class TrainingRankUp : BaseRoom {

    /// <summary>
    /// Read only inside the JumpToStarBadgeShop callback, where UseLoader is set before the scene
    /// changes to StarBadgeShop.
    /// </summary>
    [UnityEngine.SerializeField]
    private StarLobby mLobby;

    /// <summary>
    /// Indexes into mAe, and Length sizes that array. ResourceLoad puts the "GirlsRankUpResult"
    /// animation in the RANKUP slot and the "GirlsRankUpBG" animation in the RESULT slot, so the
    /// slot names and asset names differ.
    /// </summary>
    private enum AE : Int32 {
        TOP,
        READY,
        EFFECT,
        RANKUP,
        RESULT,
        STATUS,
        Length,
    }
    /// <summary>
    /// ReturnEnd sets mTapReturn only in TOP, LIST, STATUS, READY and DROP_STATUS. The states from
    /// START_SERVER to RESULT_FADE form the rank-up sequence, and NONE holds the machine still
    /// while the server request is pending.
    /// </summary>
    private enum STATE : Int32 {
        NONE,
        LOAD_LIST,
        LIST,
        LOAD_STATUS,
        STATUS,
        TOP,
        READY,
        LOAD_DROP_STATUS,
        DROP_STATUS,
        START_SERVER,
        EFFECT_FADE,
        EFFECT,
        RANKUP,
        TEXT,
        RESULT,
        RESULT_FADE,
    }

    /// <summary>
    /// Six icon slots are laid out, but SetInfoToReadyAe fills only the first three from the
    /// rank-up data (Item1 to Item3), so slots 3 to 5 always stay hidden.
    /// </summary>
    private const Int32 MAT_MAX = 6;
    /// <summary>
    /// Equals the length of mParamName, which the status loop walks.
    /// </summary>
    private const Int32 STATUS_NUM = 10;
    /// <summary>
    /// Girls are listed only while Rank is below this value. At this rank the READY screen shows
    /// RankMax and the rank-up button cannot be used.
    /// </summary>
    private const Int32 CUR_RANK_MAX = 6;
    /// <summary>
    /// Each name is used three ways: as a key into DicStatus and DicBonusStatus, as the name of the
    /// text layer that shows the value, and with "Rank" appended as the layer for its grade icon.
    /// </summary>
    private readonly String[] mParamName = new String[] {
        "Physical",
        "Energy",
        "Gravity",
        "Shoot",
        "Melee",
        "Defense",
        "Search",
        "Elect",
        "Dexterity",
        "Lucky"
    };
    /// <summary>
    /// Tap targets checked in READY. Index i here matches slot i in mMIDList.
    /// </summary>
    private readonly String[] mIconLayerNames = new String[] {
        "ItemIcon1",
        "ItemIcon2",
        "ItemIcon3",
        "ItemIcon4",
        "ItemIcon5",
        "ItemIcon6"
    };

    private Garrimex.Atlas mAtlas;
    /// <summary>
    /// Full-size art of the selected girl, loaded in SetInfoToReadyAe. It is shown in READY's
    /// SGFull layer and in RESULT's GirlsPos layer.
    /// </summary>
    private Garrimex.Atlas mAtlasSGFull;
    /// <summary>
    /// Created in EFFECT_FADE from the girl's rank-up line, and stepped in the TEXT state.
    /// </summary>
    private TextReader mTextReader;
    private CommonListGirl mGirlsList;
    private GirlsStatus mGirlsStatus;
    private CommonListGirl.GirlCell mLongTapGirl;
    private DropStatus mDropStatus;

    /// <summary>
    /// Keeps the tapped material's MID across LOAD_DROP_STATUS, so the drop screen can be opened
    /// once it has loaded.
    /// </summary>
    private String mTapMID;

    private STATE mState;
    /// <summary>
    /// The girl being ranked up. When it is non-null, READY holds her data, and LIST's return path
    /// goes back to READY rather than TOP.
    /// </summary>
    private HoldGirl mRankUpGirl;
    private Boolean mCanRankUp;
    private List<String> mMIDList;
    /// <summary>
    /// Required count per slot. It is recreated in DispStart, and only indices 0 to 2 are ever
    /// assigned.
    /// </summary>
    private Int32[] mUseMatCount;
    /// <summary>
    /// Maps each slot index to the held material that matches it. SetInfoToReadyAe clears and
    /// refills it for girls below the maximum rank.
    /// </summary>
    private Dictionary<Int32, HoldMaterial> mMatDic;

    /// <summary>
    /// Raised by ReturnEnd and reset to false by whichever state consumes it, so one press is
    /// handled only once.
    /// </summary>
    private Boolean mTapReturn;

    protected override void Init() {

    }

    protected override void Quit() {

    }

    /// <summary>
    /// Starts every load asynchronously, and the callbacks fill the mAe slots later. DispStart and
    /// DispEnd index mAe entries without null checks, so those callbacks must have run before
    /// either is called.
    /// </summary>
    public override void ResourceLoad() {
        mMatDic = new Dictionary<Int32, HoldMaterial>();
        mAe = new Garrimex.AePlayer[(Int32)AE.Length];
        Loader.Atlas.CreateAsync("Atlas/GirlsRankUp", (Garrimex.Atlas atlas) => {
            mAtlas = atlas;
        }, true, true);
        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpTopBefore", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.TOP] = ae;
        });
        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpTopAfter", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.READY] = ae;
        });

        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpEffect", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.EFFECT] = ae;
        });

        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpResult", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.RANKUP] = ae;
        });

        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpBG", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.RESULT] = ae;
        });
        
        Loader.AePlayer.CreateAsync("Ae/GirlsRankUpStatus", "Atlas/GirlsRankUp", (Garrimex.AePlayer ae) => {
            mAe[(Int32)AE.STATUS] = ae;
        });
        
        mMIDList = new List<String>();
        mMIDList.Clear();

    }

    /// <summary>
    /// Hides the return button, deletes every animation player and sub-screen, releases the
    /// selected girl's full-art atlas and voices, then clears the loader caches.
    /// </summary>
    public override void ResourceDelete() {
        MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);
        if(mAe != null) {
            for(Int32 i = 0; i < mAe.Length; i++) {
                if(mAe[i] != null) {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }

        if(mGirlsList != null) {
            mGirlsList.Destroy();
            mGirlsList = null;
        }

        if(mGirlsStatus != null) {
            mGirlsStatus.Delete();
            mGirlsStatus = null;
        }

        if(mDropStatus != null) {
            mDropStatus.Delete();
            mDropStatus = null;
        }

        if(mMIDList != null) {
            mMIDList.Clear();
            mMIDList = null;
        }

        if(mMatDic != null)
        {
            mMatDic.Clear();
            mMatDic = null;
        }

        // The full-art atlas was inserted by id in SetInfoToReadyAe, so it is released here by the
        // same id.
        if(mRankUpGirl != null) {
            Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mRankUpGirl.GID));
            DataVoices.Clear(mRankUpGirl.GID);
            Garrimex.Graphic.Clear();
            Garrimex.Memory.Clear();
            mRankUpGirl = null;
        }

        MessageBox.Delete(false);

        mAtlas = null;
        mAtlasSGFull = null;
        mTextReader = null;
        mLongTapGirl = null;
        mTapMID = null;
        mUseMatCount = null;
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        Loader.Atlas.Clear(true);
    }

    /// <summary>
    /// Fills the hint and label texts of the TOP and READY animations, drops any previous selection
    /// and enters TOP.
    /// </summary>
    public override void DispStart() {
        SetActive(true);
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear(true);
        MainMenu.TEvParam("StarLobbyButton", "StarLobby", 0, true, true, true);
        MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);
        mAe[(Int32)AE.TOP]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_RANKUP_TOP"];
        mAe[(Int32)AE.TOP]["HintFont2"].String = OriginData.SysTexts["HINT_TRAINING_RANKUP_MATERIAL_ICON"];
        mAe[(Int32)AE.TOP]["CreditsText"].String = OriginData.SysTexts["CREDIT"];
        mAe[(Int32)AE.TOP]["ItemText"].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];
        mAe[(Int32)AE.READY]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_RANKUP_TOP_READY"];
        mAe[(Int32)AE.READY]["HintFont2"].String = OriginData.SysTexts["HINT_TRAINING_RANKUP_MATERIAL_ICON"];
        mAe[(Int32)AE.READY]["CreditsText"].String = OriginData.SysTexts["CREDIT"];
        mAe[(Int32)AE.READY]["ItemText"].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

        mState = STATE.NONE;
        mRankUpGirl = null;
        mLongTapGirl = null;
        mCanRankUp = false;
        // A fresh array per display. Slots 3 to 5 stay 0, because only three counts come from the
        // rank-up data.
        mUseMatCount = new Int32[MAT_MAX];

        mState = STATE.TOP;
        mAe[(Int32)AE.TOP].Play();
    }

    /// <summary>
    /// State logic runs only while IsActive. The drawing at the end runs every frame, so
    /// sub-screens stay visible during room transitions.
    /// </summary>
    protected override void UpdateMain() {
        if(IsActive) {
            switch(mState) {
            case STATE.TOP:
                if(mTapReturn) {
                    mTapReturn = false;
                    IsActive = false;
                    ChangeRoom = (Int32)ROOM.LOUNGE;
                } else if (mAe[(Int32)AE.TOP]["BaseSelectBtn"].Tap) {
                    TouchEffect.Se = "Se/sysse0002";
                    if(mGirlsList != null) {
                        mState = STATE.LIST;
                        mAe[(Int32)AE.TOP].Stop();
                        mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(delegate(HoldGirl a) {
                            // Lists girls that are non-null, alive, not in a team whose IsProbe is
                            // set, and below CUR_RANK_MAX. The same predicate appears again in
                            // LOAD_LIST, STATUS, READY and EFFECT_FADE, so all copies must be
                            // changed together.
                            return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < (UInt32)CUR_RANK_MAX;
                        }));
                        mGirlsList.Compare = null;
                        mGirlsList.Play();

                    } else {
                        BaseLoader.EnableGauge = false;
                        mGirlsList = new CommonListGirl();
                        mState = STATE.LOAD_LIST;
                    }
                }
                break;
            case STATE.LOAD_LIST:
                // Init, the hidden buttons and GrayOut are set only here, once, when the list is
                // first loaded.
                if(mGirlsList.IsLoadComplete) {
                    mGirlsList.Init("GirlsRankUp");
                    mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
                    mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
                    mGirlsList.SetHintText(OriginData.SysTexts["HINT_TRAINING_RANKUP_LIST"]);
                    mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(delegate(HoldGirl a) {
                        return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < (UInt32)CUR_RANK_MAX;
                    }));
                    mGirlsList.Compare = null;
                    mGirlsList.GrayOut = true;
                    mState = STATE.LIST;
                    mAe[(Int32)AE.TOP].Stop();
                    mGirlsList.Play();
                }
                break;
            // The list runs its own Main each frame. Return is checked first, then long tap, then
            // tap, so a long tap opens the status screen instead of selecting the girl.
            case STATE.LIST:
                mGirlsList.Main();
                if(mTapReturn) {
                    mTapReturn = false;
                    mGirlsList.Stop();
                    if(mRankUpGirl == null) {
                        mState = STATE.TOP;
                        mAe[(Int32)AE.TOP].Play();
                    } else {
                        mState = STATE.READY;
                        mAe[(Int32)AE.READY].Play();
                    }
                } else if(mGirlsList.LongTapGirl() != null) {
                    mLongTapGirl = mGirlsList.LongTapGirl();
                    if(mGirlsStatus != null) {
                        mState = STATE.STATUS;
                        mGirlsList.Stop();
                        mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
                        mGirlsStatus.Index = (Int32)mLongTapGirl.Index;
                        mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID, null);
                        mGirlsStatus.DispOn();
                    } else {
                        // The first long tap creates the status screen, and LOAD_STATUS opens it
                        // for mLongTapGirl once it has loaded.
                        mGirlsStatus = new GirlsStatus();
                        mGirlsStatus.Load();
                        mState = STATE.LOAD_STATUS;
                    }
                } else if(mGirlsList.TapGirl() != null) {
                    TouchEffect.Se = "Se/sysse0008";
                    mState = STATE.READY;
                    mGirlsList.Stop();
                    mAe[(Int32)AE.READY].Play();
                    // Selects the tapped girl. SetInfoToReadyAe reloads her art only when her DUID
                    // differs from the current mRankUpGirl.
                    SetInfoToReadyAe(mGirlsList.TapGirl().Girl);
                }
                break;
            case STATE.LOAD_STATUS:
                if(mGirlsStatus.IsLoadComplete) {
                    mState = STATE.STATUS;
                    mGirlsList.Stop();
                    mGirlsStatus.Init();
                    mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
                    mGirlsStatus.Index = (Int32)mLongTapGirl.Index;
                    mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID, null);
                    mGirlsStatus.DispOn();
                    // Set once, when the status screen is first loaded, and kept for later reuse.
                    mGirlsStatus.JumpToStarBadgeShop = () => {
                        ChangeScene = "StarBadgeShop";
                        mLobby.UseLoader = true;
                    };
                }
                break;
            case STATE.STATUS:
                mGirlsStatus.Main();
                // Return is ignored while the status screen is sliding. The list is rebuilt only
                // when the status screen reports lock changes or stamina gained; otherwise the
                // existing list is replayed.
                if(!mGirlsStatus.IsSlide && mTapReturn) {
                    mTapReturn = false;
                    mGirlsStatus.DispOff();
                    if(mGirlsStatus.LockChangeGirl.Count > 0 || mGirlsStatus.StaminaGained) {
                        mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(delegate(HoldGirl a) {
                            return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < (UInt32)CUR_RANK_MAX;
                        }));
                    }
                    mGirlsList.Play();
                    mState = STATE.LIST;
                }
                break;
            // Return clears the selection and goes to TOP. BaseChangeBtn reopens the list.
            // RankUpBtn acts only when mCanRankUp is true. Otherwise the material icons are
            // checked for taps.
            case STATE.READY:
                if(mTapReturn) {
                    mTapReturn = false;
                    mRankUpGirl = null;
                    mState = STATE.TOP;
                    mAe[(Int32)AE.TOP].Play();
                    mAe[(Int32)AE.READY].Stop();
                } else if(mAe[(Int32)AE.READY]["BaseChangeBtn"].Tap) {
                    TouchEffect.Se = "Se/sysse0002";
                    mAe[(Int32)AE.READY].Stop();
                    mState = STATE.LIST;
                    mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(delegate(HoldGirl a) {
                        // Adds one condition to the shared predicate: the current girl is left
                        // out. Compare is then set to her so the list can be shown against her.
                        return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < (UInt32)CUR_RANK_MAX && a.DUID != mRankUpGirl.DUID;
                    }));
                    mGirlsList.Compare = mRankUpGirl;
                    mGirlsList.Play();
                } else if(mAe[(Int32)AE.READY]["RankUpBtn"].Tap && mCanRankUp) {
                    TouchEffect.Se = "Se/sysse0002";
                    // Main-menu taps stay disabled through the whole rank-up sequence and are
                    // enabled again in RESULT_FADE.
                    MainMenu.EnableTap = false;
                    mGirlsList.StopMaking();
                    mState = STATE.START_SERVER;
                } else {
                    for(Int32 i = 0; i < MAT_MAX; i++) {
                        // Visible is required as well as Tap, because empty slots keep their
                        // layers hidden, and a slot's icon becomes visible only after its icon
                        // atlas has loaded.
                        if(mAe[(Int32)AE.READY][mIconLayerNames[i]].Tap && mAe[(Int32)AE.READY][mIconLayerNames[i]].Visible) {
                            TouchEffect.Se = "Se/sysse0002";
                            if(mGirlsList != null)
                            {
                                mGirlsList.StopMaking();
                            }
                            // The slot index is used to read mMIDList, which holds one MID per
                            // slot.
                            mTapMID = mMIDList[i];
                            if(mDropStatus != null) {
                                mState = STATE.DROP_STATUS;
                                mAe[(Int32)AE.READY].Stop();
                                mDropStatus.DispOn(DropStatus.TYPE.MATERIAL, mTapMID);
                            } else {
                                // The first icon tap creates the drop-status screen, and
                                // LOAD_DROP_STATUS opens it for mTapMID once it has loaded.
                                mDropStatus = new DropStatus();
                                mDropStatus.Load();
                                mState = STATE.LOAD_DROP_STATUS;
                            }
                        }
                    }
                }
                break;
            case STATE.LOAD_DROP_STATUS:
                if(mDropStatus.IsLoadComplete) {
                    mState = STATE.DROP_STATUS;
                    mAe[(Int32)AE.READY].Stop();
                    mDropStatus.Init();
                    mDropStatus.DispOn(DropStatus.TYPE.MATERIAL, mTapMID);
                    // Set once, on first load, and kept for later reuse of the drop-status screen.
                    mDropStatus.OnChangeToSortie = ()=>{
                        StarLobby.Instance.ChangeScene("Sortie", true);
                    };
                }
                break;
            case STATE.DROP_STATUS:
                mDropStatus.Main();
                if(mTapReturn) {
                    mTapReturn = false;
                    mDropStatus.DispOff();
                    mState = STATE.READY;
                    mAe[(Int32)AE.READY].Play();
                }
                break;
            case STATE.START_SERVER:
                // Waits for the loader to be idle before the list's load tasks are cleared and the
                // request is sent.
                if(!BaseLoader.IsBusy) {
                    // リストのため読み込んでいたタスクをキャンセル（進化後のSGalsAtlasは読み込まないため）
                    mGirlsList.ClearLoadTask();
                    // NONE keeps this state from running again while the request is pending; only
                    // the ConnectServer callback moves the state on.
                    mState = STATE.NONE;
                    // Runs before ConnectServer changes Rank, so the status animation keeps the
                    // values from before the rank-up.
                    SetInfoToStatusAe(mRankUpGirl);
                    ConnectServer(() => {
                        BaseLoader.EnableGauge = false;
                        DataVoices.LoadAsync(mRankUpGirl.GID);
                        mState = STATE.EFFECT_FADE;
                        Garrimex.Fade.Out(0.3f);
                    });
                }
                break;
            case STATE.EFFECT_FADE:
                // Waits for the fade-out to finish and the loader to go idle, so the voice data
                // loaded in the callback exists before DataVoices.List is read.
                if(!Garrimex.Fade.Check() && !BaseLoader.IsBusy) {
                    Loader.Param.Clear(true);
                    Garrimex.Fade.In(0.3f);
                    mAe[(Int32)AE.RESULT]["Name"].String = mRankUpGirl.Name;
                    mAe[(Int32)AE.RESULT]["GirlsPos"] = mAtlasSGFull[0];
                    mTextReader = new TextReader(DataVoices.List[mRankUpGirl.GID]["RBY_SG_EVOL"].Text, 10, mAe[(Int32)AE.RESULT]["Text"] as Garrimex.AeLayerText);
                    // With PowerUpSkip on, the EFFECT animation is skipped and the sequence starts
                    // at RANKUP.
                    if(UserData.Option.PowerUpSkip) {
                        mState = STATE.RANKUP;
                        mAe[(Int32)AE.RANKUP].Play();
                    } else {
                        mState = STATE.EFFECT;
                        mAe[(Int32)AE.EFFECT].Play();
                    }
                    mAe[(Int32)AE.RESULT].Play(0, 0);
                    mAe[(Int32)AE.RESULT].Loop = false;
                    MainMenu.Enable = false;
                    // A girl who has just reached CUR_RANK_MAX fails the Rank filter, so the list
                    // is rebuilt to drop her.
                    if(mRankUpGirl.Rank == CUR_RANK_MAX) {
                        mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(delegate(HoldGirl a) {
                            return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.Rank < (UInt32)CUR_RANK_MAX;
                        }));
                    }
                    SePlayer.Play("Se/sysse0054", 128, 1f, false);
                }
                break;
            case STATE.EFFECT:
                // Moves on when a touch ends or the effect animation reaches its end frame,
                // whichever comes first.
                if(Garrimex.Touch.End(0) || mAe[(Int32)AE.EFFECT].EndFrame) {
                    mState = STATE.RANKUP;
                    mAe[(Int32)AE.EFFECT].Stop();
                    mAe[(Int32)AE.RANKUP].Play();
                }
                break;
            case STATE.RANKUP:
                // Same rule as EFFECT. This step also starts the RESULT and STATUS animations and
                // plays the voice that goes with the text.
                if(Garrimex.Touch.End(0) || mAe[(Int32)AE.RANKUP].EndFrame) {
                    mState = STATE.TEXT;
                    mAe[(Int32)AE.RANKUP].Stop();
                    mAe[(Int32)AE.RESULT].Play();
                    mAe[(Int32)AE.STATUS].Play();
                    VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mRankUpGirl.GID]["RBY_SG_EVOL"].Voice, mRankUpGirl.GID), 0);
                }
                break;
            case STATE.TEXT:
                mTextReader.Update();
                // A touch during typing shows the full text at once. RESULT then waits for one
                // more touch.
                if(Garrimex.Touch.End(0) || mTextReader.IsEnd) {
                    mTextReader.Skip();
                    mState = STATE.RESULT;
                }
                break;
            case STATE.RESULT:
                if(Garrimex.Touch.End(0)) {
                    mState = STATE.RESULT_FADE;
                    Garrimex.Fade.Out(0.3f);
                }
                break;
            case STATE.RESULT_FADE:
                // Once the fade-out ends, this goes back to READY and refreshes it with the new
                // rank. The girl's DUID is unchanged, so her art is not reloaded.
                if(!Garrimex.Fade.Check()) {
                    mState = STATE.EFFECT;
                    Garrimex.Fade.In(0.3f);
                    mState = STATE.READY;
                    mAe[(Int32)AE.STATUS].Stop();
                    mAe[(Int32)AE.RESULT].Stop();
                    mAe[(Int32)AE.READY].Play();
                    SetInfoToReadyAe(mRankUpGirl);
                    MainMenu.Enable = true;
                    MainMenu.EnableTap = true;
                }
                break;
            }
        }
        // Drawn every frame whatever the state. The null checks cover players whose async load has
        // not yet finished.
        if(mAe != null) {
            if(mAe[(Int32)AE.TOP] != null) {
                mAe[(Int32)AE.TOP].Disp();
            }
            if(mAe[(Int32)AE.READY] != null) {
                mAe[(Int32)AE.READY].Disp();
            }
            if(mAe[(Int32)AE.RESULT] != null) {
                mAe[(Int32)AE.RESULT].Disp();
            }
            if(mAe[(Int32)AE.STATUS] != null) {
                mAe[(Int32)AE.STATUS].Disp();
            }
            if(mAe[(Int32)AE.EFFECT] != null) {
                mAe[(Int32)AE.EFFECT].Disp();
            }
            if(mAe[(Int32)AE.RANKUP] != null) {
                mAe[(Int32)AE.RANKUP].Disp();
            }
        }
        if(mGirlsList != null) {
            mGirlsList.Disp();
        }
        if(mGirlsStatus != null) {
            mGirlsStatus.Disp();
        }
        if(mDropStatus != null) {
            mDropStatus.Disp();
        }
    }

    public override void UpdateStart() {
        IsActive = true;
        ChangeRoom = (Int32)ROOM.NONE;
    }

    /// <summary>
    /// Stops the girl list and clears any pending room change when this room stops updating.
    /// </summary>
    public override void UpdateEnd() {
        if(mGirlsList != null) {
            mGirlsList.Stop();
        }
        IsActive = false;
        ChangeRoom = (Int32)ROOM.NONE;
    }

    /// <summary>
    /// In the load states and the rank-up sequence, a return press is dropped rather than queued.
    /// </summary>
    public override void ReturnEnd() {
        switch(mState) {
        case STATE.TOP:
            mTapReturn = true;
            break;
        case STATE.LIST:
            mTapReturn = true;
            break;
        case STATE.STATUS:
            mTapReturn = true;
            break;
        case STATE.READY:
            mTapReturn = true;
            break;
        case STATE.DROP_STATUS:
            mTapReturn = true;
            break;
        }
    }

    /// <summary>
    /// Queues the rankup request. On success, it writes the returned rank to the girl, the credits
    /// through CreditLimit to the user, and each returned material into UserData.Materials, then
    /// calls _cb. With no selected girl, nothing is queued and _cb is not called.
    /// </summary>
    private void ConnectServer(Action _cb) {
        if(mRankUpGirl != null) {
            MainMenu.EnableTap = false;
            BaseAPI.AddQueue(() => {
                WebAPI.Pilot.rankup(mRankUpGirl.DUID, () => {
                    Int32 newRank = BaseAPI.getInt(BaseAPI.DATA.RANK);
                    Int32 newCredits = BaseAPI.getInt(BaseAPI.DATA.CREDIT);
                    mRankUpGirl.Rank = newRank;
                    UserData.Root.Credit = UserData.Root.CreditLimit(newCredits);
                    LitJson.JsonData items = BaseAPI.getData(BaseAPI.DATA.MATERIALS);
                    if(items != null) {
                        for(Int32 i = 0; i < items.Count; i++) {
                            HoldMaterial material = new HoldMaterial();
                            material.SetServerData(items[i]);
                            UserData.Materials.Set(material);
                        }
                    }
                    if(_cb != null) {
                        _cb();
                    }
                }, null);
            });
            // Called right after the request is queued, not after the server's response.
            MainMenu.CheckNotice(null);
        } else {

        }
    }

    /// <summary>
    /// Stops every animation player and closes any open sub-screen.
    /// </summary>
    public override void DispEnd() {
        SetActive(false);

        for(Int32 i = 0; i < mAe.Length; i++) {
            mAe[i].Stop();
        }

        if(mGirlsList != null) {
            mGirlsList.Stop();
        }
		if (mGirlsStatus != null) {
            mGirlsStatus.DispOff();
        }
		if (mDropStatus != null) {
            mDropStatus.DispOff();
        }
    }

    /// <summary>
    /// Fills READY for _girl and sets mCanRankUp. isRank5 is true when Rank is below CUR_RANK_MAX.
    /// Example, Rank 3: pips Rank1 to Rank3 and RankNext1 to RankNext4 are shown, Lv is cap[3],
    /// LvNext is cap[4], and costs come from RankUpData[2]. Example, Rank 6: RankMax is shown,
    /// LvNextR is cap[6], costs are blank, and mCanRankUp is false.
    /// </summary>
    private void SetInfoToReadyAe(HoldGirl _girl) {
        Garrimex.AePlayer ae = mAe[(Int32)AE.READY];
        Boolean isRank5 = false;
        Boolean isMatEnoughAndCreditEnough = false;

        // For a new girl, the previous girl's art and voices are released before the new art is
        // inserted. SGFull is cleared first and filled only when the insert callback runs.
        if(mRankUpGirl == null || mRankUpGirl.DUID != _girl.DUID) {
            if(mRankUpGirl != null) {
                mAe[(Int32)AE.READY]["SGFull"] = new Garrimex.AeLayer();
                Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mRankUpGirl.GID));
                DataVoices.Clear(mRankUpGirl.GID);
                Garrimex.Graphic.Clear();
                Garrimex.Memory.Clear();
            }
            mRankUpGirl = _girl;
            BaseLoader.EnableGauge = false;
            Loader.Atlas.CreateInsertAsync(OriginData.GirlsToFullAtlasId(mRankUpGirl.GID), (Garrimex.Atlas atlas) => {
                mAtlasSGFull = atlas;
                mAe[(Int32)AE.READY]["SGFull"] = mAtlasSGFull[0];
            }, true, true);
        }
        // No.1.1 上限解放済みくんのすてー
        for(Int32 i = 1; i <= 8; i++) {
            ae["Rank" + i].Visible = (i <= mRankUpGirl.Rank);
            if(mRankUpGirl.Rank >= (UInt32)CUR_RANK_MAX) {
                ae["RankNext" + i].Visible = false;
            } else {
                ae["RankNext" + i].Visible = (i <= mRankUpGirl.Rank + 1);
            }
        }
        ae["RankMax"].Visible = mRankUpGirl.Rank >= (UInt32)CUR_RANK_MAX;
        isRank5 = mRankUpGirl.Rank < (UInt32)CUR_RANK_MAX;

        // No.1.2 ステの現在値設定
        ae["Lv"].String = OriginData.GirlsLevelCaps[(Int32)mRankUpGirl.Rank].LevelCap.ToString();
        if(isRank5) {
            ae["LvNext"].String = OriginData.GirlsLevelCaps[(Int32)mRankUpGirl.Rank + 1].LevelCap.ToString();
            ae["LvNextR"].String = String.Empty;
        } else {
            ae["LvNext"].String = String.Empty;
            ae["LvNextR"].String = OriginData.GirlsLevelCaps[(Int32)mRankUpGirl.Rank].LevelCap.ToString();
        }

        // No.3.3 経験値
        ae["EXP"].String = mRankUpGirl.Experience.ToString();

        // No.1.2 ステの現在値設定
        for(Int32 i = 0; i < STATUS_NUM; i++) {
            // The value shown is base plus bonus. For example, a grade of 3 from GirlParameterRank
            // selects the "StaRank03" sprite.
            Int32 temp = mRankUpGirl.DicStatus[mParamName[i]]() + mRankUpGirl.DicBonusStatus[mParamName[i]]();
            ae[mParamName[i]].String = temp.ToString();
            ae[mParamName[i] + "Rank"] = mAtlas["StaRank" + GameCalc.GirlParameterRank(mParamName[i], temp).ToString("00")];
        }

        // No.3.5 名前
        ae["SGName"].String = mRankUpGirl.Name;

        // Starts true, and any shortfall in credits or materials clears it.
        isMatEnoughAndCreditEnough = true;
        if(isRank5) {
            DataGirl girl = OriginData.Girls[mRankUpGirl.GID];
            // Indexed by Rank - 1, so a Rank 1 girl uses entry 0.
            GirlRankUpData rankup = girl.RankUpData[mRankUpGirl.Rank - 1];
            ae["Credits"].String = rankup.Price.ToString();
            ae["Credits"].Color = UnityEngine.Color.white;
            if(UserData.Root.Credit < rankup.Price) {
                ae["Credits"].Color = UnityEngine.Color.red;
                isMatEnoughAndCreditEnough = false;
            }

            mMatDic.Clear();
            // Only materials with a count above 0 are returned, so a required material the user
            // has none of leaves its holdMat slot null.
            List<HoldMaterial> holdMatList = UserData.Materials.GetHoldMaterials(delegate(HoldMaterial a) {
                return (a != null && a.Count > 0);
            });
            HoldMaterial[] holdMat = new HoldMaterial[MAT_MAX];
            for(Int32 i = 0; i < holdMatList.Count; i++) {
                if(!String.IsNullOrEmpty(rankup.Item1) && holdMatList[i].MID == rankup.Item1) {
                    holdMat[0] = holdMatList[i];
                    mMatDic.Add(0, holdMatList[i]);
                }
                if(!String.IsNullOrEmpty(rankup.Item2) && holdMatList[i].MID == rankup.Item2) {
                    holdMat[1] = holdMatList[i];
                    mMatDic.Add(1, holdMatList[i]);
                }
                if(!String.IsNullOrEmpty(rankup.Item3) && holdMatList[i].MID == rankup.Item3) {
                    holdMat[2] = holdMatList[i];
                    mMatDic.Add(2, holdMatList[i]);
                }
            }

            // mMIDList holds each slot's MID, empty ones included, because the icon tap handler
            // reads it by slot index.
            mMIDList.Clear();

            // Slots 3 to 5 stay null. A slot gets a display name only when its MID is non-empty
            // and not "NONE"; slots without a name are hidden below.
            String[] matMID = new String[MAT_MAX];
            String[] mats = new String[MAT_MAX];
            matMID[0] = rankup.Item1;
            matMID[1] = rankup.Item2;
            matMID[2] = rankup.Item3;
            for(Int32 i = 0; i < MAT_MAX; i++) {
                mMIDList.Add(matMID[i]);
                if(!String.IsNullOrEmpty(matMID[i]) && matMID[i] != "NONE") {
                    mats[i] = OriginData.Materials[matMID[i]].Name;
                }
            }

            mUseMatCount[0] = rankup.ItemNum1;
            mUseMatCount[1] = rankup.ItemNum2;
            mUseMatCount[2] = rankup.ItemNum3;
            for(Int32 i = 0; i < MAT_MAX; i++) {
                if(!String.IsNullOrEmpty(mats[i])) {
                    Int32 tempIdx = i; // クロージャ内から参照できないので変数にいれる
                    // Icon and frame are shown only in the load callback, which also keeps an
                    // unloaded slot from being tapped.
                    ae["ItemIcon" + (i + 1).ToString()].Visible = false;
                    ae["ItemIconFrame" + (i + 1).ToString()].Visible = false;
                    BaseLoader.EnableGauge = false;
                    Loader.Atlas.CreateAsync(OriginData.MaterialToIconPath(matMID[tempIdx]), (Garrimex.Atlas _icon) => {
                        ae["ItemIcon" + (tempIdx + 1).ToString()] = _icon[0];
                        ae["ItemIcon" + (tempIdx + 1).ToString()].Visible = true;
                        ae["ItemIconFrame" + (tempIdx + 1).ToString()].Visible = true;
                    }, true, true);
                    ae["SlashMark" + (i + 1).ToString()].Visible = true;
                    ae["Need_Num" + (i + 1)].String = mUseMatCount[i].ToString();
                    // Three cases: not held shows "0" in red; held but short shows the held count
                    // in red; enough shows the count in white. Example: need 5, hold 3 shows "3"
                    // in red and blocks the rank-up.
                    if(holdMat[i] == null) {
                        ae["Possess_Num" + (i + 1)].String = "0";
                        ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.red;
                        isMatEnoughAndCreditEnough = false;
                    } else if(holdMat[i].Count < mUseMatCount[i]) {
                        ae["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString();
                        ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.red;
                        isMatEnoughAndCreditEnough = false;
                    } else {
                        ae["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString();
                        ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.white;
                    }
                } else {
                    ae["ItemIconFrame" + (i + 1).ToString()].Visible = false;
                    ae["ItemIcon" + (i + 1).ToString()].Visible = false;
                    ae["SlashMark" + (i + 1).ToString()].Visible = false;
                    ae["Need_Num" + (i + 1)].String = String.Empty;
                    ae["Possess_Num" + (i + 1)].String = String.Empty;
                }
            }
        } else {
            ae["Credits"].String = String.Empty;
            ae["CreditsR"].String = String.Empty;
            for(Int32 i = 0; i < MAT_MAX; i++) {
                ae["ItemIconFrame" + (i + 1).ToString()].Visible = false;
                ae["ItemIcon" + (i + 1).ToString()].Visible = false;
                ae["SlashMark" + (i + 1).ToString()].Visible = false;
                ae["Need_Num" + (i + 1)].String = String.Empty;
                ae["Possess_Num" + (i + 1)].String = String.Empty;
            }
        }

        // Button art follows three cases: at maximum rank Font05 with the _2 sprites, short of
        // credits or materials Font04 with the _2 sprites, and able to rank up Font01 with the _1
        // sprites.
        mCanRankUp = (isRank5 && isMatEnoughAndCreditEnough);
        if(!isRank5) {
            ae["RankUpBtnFont"] = mAtlas["RankUpBtnFont05"];
            ae["RankUpBtn1"] = mAtlas["RankUpBtn1_2"];
            ae["RankUpBtn2"] = mAtlas["RankUpBtn2_2"];
            ae["RankUpBtn3"] = mAtlas["RankUpBtn1_2"];
        } else if(!isMatEnoughAndCreditEnough) {
            ae["RankUpBtnFont"] = mAtlas["RankUpBtnFont04"];
            ae["RankUpBtn1"] = mAtlas["RankUpBtn1_2"];
            ae["RankUpBtn2"] = mAtlas["RankUpBtn2_2"];
            ae["RankUpBtn3"] = mAtlas["RankUpBtn1_2"];
        } else {
            ae["RankUpBtnFont"] = mAtlas["RankUpBtnFont01"];
            ae["RankUpBtn1"] = mAtlas["RankUpBtn1_1"];
            ae["RankUpBtn2"] = mAtlas["RankUpBtn2_1"];
            ae["RankUpBtn3"] = mAtlas["RankUpBtn1_1"];
        }
    }

    /// <summary>
    /// Fills the STATUS animation from mRankUpGirl's current rank. Example, Rank 2: pips Rank1 and
    /// Rank2 and RankNext1 to RankNext3 are shown, Lv is cap[2] and LvNext is cap[3].
    /// </summary>
    private void SetInfoToStatusAe(HoldGirl _girl) {
        Garrimex.AePlayer ae = mAe[(Int32)AE.STATUS];

        // No.1.1 上限解放済みくんのすてー
        for(Int32 i = 1; i <= 8; i++) {
            ae["Rank" + i].Visible = (i <= mRankUpGirl.Rank);
            if(mRankUpGirl.Rank >= (UInt32)CUR_RANK_MAX) {
                ae["RankNext" + i].Visible = false;
            } else {
                ae["RankNext" + i].Visible = (i <= mRankUpGirl.Rank + 1);
            }
        }
        // RankMax is always hidden on this animation, unlike on READY.
        ae["RankMax"].Visible = false;

        // No.1.2 ステの現在値設定
        ae["Lv"].String = OriginData.GirlsLevelCaps[(Int32)mRankUpGirl.Rank].LevelCap.ToString();
        ae["LvNext"].String = OriginData.GirlsLevelCaps[(Int32)mRankUpGirl.Rank + 1].LevelCap.ToString();
    }
}
