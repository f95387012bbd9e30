/*
 * Runs a scene where the player picks one starting character from a comma-separated list, shown as
 * models on a ring that turns with swipes. Start queues asynchronous loads of the animation
 * players, atlases and models. UpdateMain draws the panels and runs two state machines. mStep
 * drives the scene's life: build the view once loading is idle, fade in, select, send the choice
 * to the web API, fade out and load the next scene. Inside the select step, mStatus drives touch,
 * fling, snap, info refresh and confirmation. The ring's position is the y Euler angle of this
 * transform, read against GirlsArea degrees per slot and indices into mGirlsList.
 */
using System.Collections.Generic;
using UnityEngine;
using Garrimex;
using Touch = Garrimex.Touch;

/// フラクトライト開始時の初心者セレクト回転
public class SelectGirls : BaseScene
{
    /// <summary>
    /// Atlas loaded in Start and turned into mAtlas in the SET step, where it is passed to
    /// GirlsStatus.StatusSet.
    /// </summary>
    private const string ATLAS = "Atlas/StartingGirls";

    /// <summary>
    /// Order matches the mAe slots filled in Start, so BG through TOP_TEXT are indices 0 to 4; MAX
    /// sizes the array.
    /// </summary>
    private enum AEDATA
    {
        BG,
        CHECK,
        STATUS,
        TOP,
        TOP_TEXT,
        NAME,
        MAX,
    }

    /// <summary>
    /// Scene steps in the order UpdateMain moves through them. While mStep is NONE, no case runs,
    /// so the scene idles until a callback or a later frame sets another step.
    /// </summary>
    private enum STEP
    {
        NONE = 0,
        FIN,
        SET,
        UPDATE,
        CREATE_CONNECT,
        LOGIN_CONNECT,
        END,
        FOUT,
        QUIT,
    }

    /// <summary>
    /// Sub-states of the UPDATE step: SELECT waits for buttons or a swipe, TOUCH follows the
    /// finger, ROLL coasts after a fling, ADJUST eases onto a slot, DECIDE_POS refreshes the info
    /// for the slot, WAIT and CHAR_DISP reload art and voice, and DECIDE_CHAR is the confirmation
    /// panel.
    /// </summary>
    private enum STATUS
    {
        SELECT = 0,
        TOUCH,
        ROLL,
        ADJUST,
        DECIDE_POS,
        LOAD,
        DELETE,
        CHAR_DISP,
        WAIT,
        DECIDE_CHAR
    }

    /// <summary>
    /// Direction the ring is turning. It picks whether ROLL and ADJUST round the target slot up
    /// (LEFT, angle grows) or down (RIGHT, angle shrinks).
    /// </summary>
    private enum ROLL
    {
        STAY = 0,   //ドキドキなし
        LEFT,       //左へ回転
        RIGHT,      //右へ回転 
    };

    /// <summary>
    /// Start reassigns this to 5, so the inspector value has no effect. It caps the per-frame fling
    /// speed when ROLL begins.
    /// </summary>
    [SerializeField]
    [Range(1.0f, 40.0f)]
    private float START_SPEED = 5;

    /// <summary>
    /// Speed in degrees per frame that ADJUST uses to glide to the target slot after a fling.
    /// </summary>
    [SerializeField]
    [Range(1.0f, 40.0f)]
    private float MAX_SPEED = 5;

    /// <summary>
    /// Speed below which ROLL stops coasting and hands over to ADJUST; also the glide speed for a
    /// slow release (ROLL.STAY).
    /// </summary>
    [Range(0.0f, 4.0f)]
    [SerializeField]
    private float MIN_SPEED = 4;

    /// <summary>
    /// Percentage kept per elapsed frame while coasting. With 57.5, a speed of 5 becomes 2.875
    /// after one frame.
    /// </summary>
    [SerializeField]
    [Range(95, 100)]
    private float DOWN_SPEED_RATE = 57.5f;
    /// <summary>
    /// Degrees of rotation per unit of Touch.DeltaX while dragging. For example, 100 units turns
    /// the ring by 4.25 degrees.
    /// </summary>
    [SerializeField]
    [Range(0.01f,0.125f)]
    private float TOUCH_ROTATE_RATE = 0.0425f;

    private STEP mStep = STEP.SET;
    /// <summary>
    /// Signed degrees per frame subtracted from the ring angle in ROLL, so a negative value turns
    /// it toward larger angles. ADJUST treats it as a magnitude and uses mRollStatus for the
    /// direction.
    /// </summary>
    private float mSpeed;

    private STATUS mStatus = STATUS.SELECT;
    private ROLL mRollStatus = ROLL.LEFT;

    /// <summary>
    /// Seconds that WAIT holds on a slot before loading that character's art and voice, so quick
    /// swipes past a slot don't start loads.
    /// </summary>
    private float WaitTime = 0.2f;

    /// <summary>
    /// Camera built in the SET step and destroyed in OnDestroy.
    /// </summary>
    public Camera mCamera { get; private set;}

    /// <summary>
    /// Animation players indexed by AEDATA. Entries stay null until their async creation callbacks
    /// run, which is why nothing is drawn during STEP.SET.
    /// </summary>
    private AePlayer[] mAe;
    private Atlas mAtlas;
    private Atlas mAtlasGirl;

    /// <summary>
    /// Index of the character whose info is shown. It only catches up with mSelectNext at the end
    /// of DECIDE_POS, so until then it still names the old character, whose Type label must be
    /// cleared.
    /// </summary>
    private int mSelectNow = 0;
    /// <summary>
    /// Index of the slot the ring is heading to or resting on. It can briefly reach Count or -1
    /// while rounding near 0/360 degrees, before ADJUST or DECIDE_POS wraps it.
    /// </summary>
    private int mSelectNext = 0;
    private GameObject mgobj;
    private HoldGirl mGirlData = null;
    private bool mUseLoader = false;
    /// <summary>
    /// Countdown in seconds used by WAIT, reset from WaitTime in DECIDE_POS.
    /// </summary>
    private float Interval = 0;
    /// <summary>
    /// Degrees per slot, using integer division. With 4 characters this is 90; with 7 it is 51, so
    /// the slots cover 357 degrees and not the full circle.
    /// </summary>
    private int GirlsArea = 0;
    private string mModelName;
    private ROBOT_TYPE mRobotTypeNum;
    /// <summary>
    /// Character ids split from SystemEvent.Girls; list order gives the slot order on the ring.
    /// </summary>
    private List<string> mGirlsList;
    /// <summary>
    /// Per-slot visibility. Hidden slots are skipped by ADJUST and left out of the title count.
    /// Start sets every entry to true.
    /// </summary>
    private List<bool> mGirlsDispFlagList;

    //============================================================
    void Start()
    {
        // Loads are only queued here. UpdateMain's SET step waits for BaseLoader to be idle before
        // using any of them.
        Loader.Atlas.CreateAsync(ATLAS);

        // Each callback stores its player at a fixed index matching AEDATA's order.
        mAe = new AePlayer[(int)AEDATA.MAX];

        Loader.AePlayer.CreateAsync("Ae/GirlsSelectBG", ATLAS, r => mAe[0] = r);
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectCheck", ATLAS, r => mAe[1] = r);
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectStatus", ATLAS, r => mAe[2] = r);
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectTop", ATLAS, r => mAe[3] = r);
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectTopText", ATLAS, r => mAe[4] = r);

        // Split on commas with no trimming, so each piece must exactly match an id known to
        // OriginData and the model paths.
        string[] mGirlsArray = SystemEvent.Girls.Split(',');
        mGirlsList = new List<string>(mGirlsArray);
        mGirlsDispFlagList = new List<bool>();
        for (int i = 0; i < mGirlsList.Count; i++)
        {
            mGirlsDispFlagList.Add(true);
        }

        //生成モデルのロード
        mModelName = "Model/SelectGirls/SelectGirls_" + mGirlsList.Count;
        // The ring model is picked by character count, e.g. "SelectGirls_4" for four characters.
        // It must contain "GirlsNNRoot/GirlsNN" children for each slot, as RootName and FormatNum
        // build.
        Loader.Model.CreateAsync(mModelName);

        //表示用モデルのロード
        for (int i = 0; i < mGirlsList.Count; i++)
        {
            // Each character's display model is queued now so SET can instance them without
            // waiting.
            Loader.Model.CreateAsync("Model/SelectGirls/" + mGirlsList[i]);
        }

        mSelectNow = mSelectNext = 0;

        START_SPEED = 5;

        // Only the first character's full atlas is preloaded; the others are loaded in WAIT when
        // the ring stops on them.
        Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(mGirlsList[mSelectNow]));

        // An empty SystemEvent.Girls still gives one entry from Split, so Count is at least 1 and
        // this division cannot divide by zero.
        GirlsArea = (360 / mGirlsList.Count);

        mStep = STEP.SET;
        mStatus = STATUS.SELECT;
        mUseLoader = false;
    }

    //============================================================
    public override void UpdateMain()
    {
        // Panels are drawn every frame except during SET, when the mAe entries may not exist yet.
        // BG goes on the back layer and the rest on the main layer.
        if ( mStep != STEP.SET )
        {
            Graphic.SetLayer(Layer.BACK);
            mAe[(int)AEDATA.BG].Disp();
            Graphic.SetLayer(Layer.MAIN);

            mAe[(int)AEDATA.TOP_TEXT].Disp();
            mAe[(int)AEDATA.TOP].Disp();
            mAe[(int)AEDATA.CHECK].Disp();
            mAe[(int)AEDATA.STATUS].Disp();
        }

        switch ( mStep )
        {
            //生成
            case STEP.SET:
                // Building the view needs every queued asset. Breaking here retries next frame
                // until BaseLoader is idle.
                if (BaseLoader.IsBusy)
                {
                    break;
                }
                BaseLoader.Complete();

                mAtlas = Loader.Atlas.Create(ATLAS);

                //BGplay
                mAe[(int)AEDATA.BG].Play();
                //上のテキストplay
                mAe[(int)AEDATA.TOP_TEXT].Play();

                // Counts visible characters to fill the number in the title text from
                // SYSTEM_EVENT_SELECT_GIRL.
                int ACount = 0;
                for (int i = 0 ;i < mGirlsList.Count; i++)
                {
                    if(mGirlsDispFlagList[i])
                    {
                        ACount++;
                    }
                }

                mAe[(int)AEDATA.TOP_TEXT]["GirlsSelectText"].String = string.Format(OriginData.SysTexts["SYSTEM_EVENT_SELECT_GIRL"], ACount);

                //キャラ絵のセット
                mAe[(int)AEDATA.TOP]["GirlsPosMain"] = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(mGirlsList[mSelectNext]))[0];
                //声優名
                mAe[(int)AEDATA.TOP]["CVName"].String = OriginData.Girls[mGirlsList[mSelectNow]].CV;

                //タイプ変更
                mRobotTypeNum = OriginData.Girls[mGirlsList[mSelectNow]].RobotType;
                // Labels are named Type1, Type2 and so on, one per robot type, so the label index
                // is the enum value plus one.
                string TypeNum = ((int)mRobotTypeNum + 1).ToString();

                mAe[(int)AEDATA.TOP]["Type" + TypeNum].String = OriginData.GirlsClass[OriginData.Girls[mGirlsList[mSelectNow]].StarClass].Name +OriginData.RobotTypeLabelName(mRobotTypeNum);

                //キャラの名前
                mAe[(int)AEDATA.TOP]["GirlsName"].String = OriginData.Girls[mGirlsList[mSelectNow]].Name;

                //成約画面
                mAe[(int)AEDATA.CHECK]["Type" + TypeNum].String = OriginData.GirlsClass[OriginData.Girls[mGirlsList[mSelectNow]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum); 
                mAe[(int)AEDATA.CHECK]["GirlsName"].String = OriginData.Girls[mGirlsList[mSelectNow]].Name;

                if (mGirlData != null)
                {
                    mGirlData = null;
                }
                // HoldGirl is built at level 1 only to read the stat values. DicStatus and
                // DicMaxStatus hold delegates, which are called to get each number for the status
                // panel.
                mGirlData = new HoldGirl(mGirlsList[mSelectNow], 1);

                foreach (string key in mGirlData.DicStatus.Keys)
                {
                    GirlsStatus.StatusInit(mAe[(int)AEDATA.STATUS], key);
                    GirlsStatus.StatusSet(mAe[(int)AEDATA.STATUS], mAtlas, key,
                        mGirlData.DicMaxStatus[key](), mGirlData.DicStatus[key](), 0, mGirlData.DicMaxStatus[key]());
                }

                // Clearing only depth lets this camera draw the 3D ring over what earlier cameras
                // drew.
                GameObject camObj = new GameObject("StartGirlsCamera");
                mCamera = camObj.AddComponent<Camera>();
                mCamera.clearFlags = CameraClearFlags.Depth;
                mCamera.tag = "billboard";
                camObj.transform.position = new Vector3(0.0f, 0.2f, -3.0f);
                mCamera.fieldOfView = 65;

                mgobj = Loader.Model.CreateInstance(mModelName);
                // Parenting the ring to this transform means every change to this.transform's
                // Euler y below turns the whole ring.
                mgobj.transform.SetParent(this.transform);


                // If the ring model lacks the first root, the character models are never instanced
                // and the angle is not set. Later steps still call FindChild and check for null
                // where they touch roots.
                if (mgobj.transform.FindChild(RootName(mSelectNow)) != null)
                {
                    // The slot facing front has its model hidden while the 2D art in the TOP panel
                    // is shown. TOUCH and DECIDE_POS turn it back on.
                    mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                    
                    Vector3 temp;
                    temp = this.transform.localEulerAngles;
                    // Faces slot mSelectNext, which is 0 here, so the angle starts at 0.
                    temp.y = GirlsArea * mSelectNext;
                    this.transform.localEulerAngles = temp;

                    for (int i=0;i< mGirlsList.Count; i++)
                    {
                        //生成する子キャラ
                        GameObject rootobj = mgobj.transform.FindChild(RootName(i)).gameObject;
                        // Each character model goes under the slot's inner "GirlsNN" node.
                        // SetParent with false keeps the model's local pose relative to that node.
                        GameObject obj = rootobj.transform.FindChild("Girls" + FormatNum(i + 1)).gameObject;
                        GameObject girlsobj = Loader.Model.CreateInstance("Model/SelectGirls/" + mGirlsList[i]);
                        girlsobj.transform.SetParent(obj.transform, false);

                        if (!mGirlsDispFlagList[i])
                        {
                            mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                        }

                    }
                }


                if (!mAe[(int)AEDATA.TOP].Active)
                {
                    mAe[(int)AEDATA.TOP].Play();
                }

                if (!mAe[(int)AEDATA.STATUS].Active)
                {
                    mAe[(int)AEDATA.STATUS].Play();
                }
                // Starts loading the front character's voice lines so the decide button can show
                // and play CCC_LOGIN.
                DataVoices.LoadAsync(mGirlsList[mSelectNow]);

                // The fade-in is skipped if the loading screen is still busy. FIN then waits for
                // both the fade and the screen before switching the screen off.
                if (!Loader.Screen.IsBusy)
                {
                    Fade.In(0.5f);
                }
                mStep = STEP.FIN;
                break;

            //待機
            case STEP.FIN:
                if (!Fade.Check() &&
                 !Loader.Screen.IsWait)
                {
                    Loader.Screen.Off();
                    mStep = STEP.UPDATE;
                }
                break;

            //画面更新
            case STEP.UPDATE:

                switch (mStatus)
                {
                    case STATUS.SELECT:     //通常
                        // return exits UpdateMain for this frame, not just the switch. The panels
                        // were already drawn above, so only input handling pauses until loads
                        // finish.
                        if (BaseLoader.IsBusy)
                        {
                            return;
                        }

                        if (mgobj.transform.FindChild(RootName(mSelectNow)) != null)
                        {
                            mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                        }

                        //決定ボタン
                        if (mAe[(int)AEDATA.TOP]["ButtonPos"].Tap)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            // TOP is swapped for the CHECK panel, which gets the same art,
                            // voice-actor name and a login voice line, then DECIDE_CHAR waits for
                            // confirm or cancel.
                            mAe[(int)AEDATA.TOP].Stop();
                            
                            //キャラ絵のセット
                            mAe[(int)AEDATA.CHECK]["GirlsPosMain"] = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(mGirlsList[mSelectNext]))[0];

                            //声優名
                            mAe[(int)AEDATA.CHECK]["CVName"].String = OriginData.Girls[mGirlsList[mSelectNow]].CV;

                            //キャラのチャット
                            mAe[(int)AEDATA.CHECK]["Comment"].String = DataVoices.List[mGirlsList[mSelectNext]]["CCC_LOGIN"].Text;
                            SoundUtil.PlayGirlsVoice(mGirlsList[mSelectNext], "CCC_LOGIN", 0);

                            if (!mAe[(int)AEDATA.CHECK].Active)
                            {
                                mAe[(int)AEDATA.CHECK].Play();
                            }

                            if (!mAe[(int)AEDATA.STATUS].Active)
                            {
                                mAe[(int)AEDATA.STATUS].Play();
                            }

                            mStatus = STATUS.DECIDE_CHAR;
                        }
                        else if (mAe[(int)AEDATA.TOP]["VoiceButton"].Tap)
                        {
                            SoundUtil.PlayGirlsVoice(mGirlsList[mSelectNext], "STAT_CHK", 0);
                        }
                        else if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Push)
                        {
                            // A new press hides the info panels and snaps the ring to the nearest
                            // slot before dragging. For example, angle 130 with 90 per slot gives
                            // (int)(1.44 + 0.5) = 1, so the ring snaps to 90.
                            mAe[(int)AEDATA.TOP].Stop();
                            mAe[(int)AEDATA.STATUS].Stop();

                            Vector3 temp;
                            temp = this.transform.localEulerAngles;

                            int RotateArea = (360 / mGirlsList.Count);

                            mSelectNext = (int)((temp.y / RotateArea) + 0.5);
                            
                            temp.y = (GirlsArea * (float)mSelectNext);
                            this.transform.localEulerAngles = temp;
                            mStatus = STATUS.TOUCH;
                        }

                        break;

                    case STATUS.TOUCH:      //タッチ時のステータス変化


                        Vector3 temp1;
                        temp1 = this.transform.localEulerAngles;
                        // The angle drops as DeltaX rises, so dragging right lowers the angle. All
                        // visible models are shown every frame while dragging.
                        temp1.y -= Touch.DeltaX() * TOUCH_ROTATE_RATE;
                        this.transform.localEulerAngles = temp1;

                        Transform focus1 = null;
                        for (int i = 0; i < mGirlsList.Count; i++)
                        {
                            focus1 = mgobj.transform.FindChild(RootName(i));
                            if (focus1 != null)
                            {
                                if (mGirlsDispFlagList[i])
                                {
                                    mgobj.transform.FindChild(RootName(i)).gameObject.SetActive(true);
                                }
                            }
                        }

                        if (Touch.End())
                        {
                            // On release, the last frame's DeltaX decides the outcome. Only a
                            // magnitude over 30 counts as a fling into ROLL; anything smaller
                            // eases to the nearest slot through ADJUST with STAY.
                            float ngl = Touch.DeltaX();

                            mSpeed = Mathf.Abs(ngl);
                            mRollStatus = ngl < 0 ? ROLL.LEFT : ROLL.RIGHT;
                            if (ngl == 0)
                            {
                                mRollStatus = ROLL.STAY;
                            }

                            bool Flag = false;

                            if (mSpeed > 30)
                            {
                                Flag = true;
                            }

                            if (Flag)
                            {
                                // A rightward fling is capped at START_SPEED and stays positive,
                                // so ROLL lowers the angle.
                                if (mRollStatus == ROLL.RIGHT)
                                {
                                    if (mSpeed > START_SPEED)
                                    {
                                        mSpeed = START_SPEED;
                                    }
                                }
                                // mSpeed is over 30 here, so this test always passes and a
                                // leftward fling becomes -START_SPEED, which makes ROLL raise the
                                // angle.
                                if (mRollStatus == ROLL.LEFT)
                                {
                                    if (mSpeed > -START_SPEED)
                                    {
                                        mSpeed = -START_SPEED;
                                    }
                                }
                                temp1.y -= mSpeed;
                                this.transform.localEulerAngles = temp1;

                                mStatus = STATUS.ROLL;
                            }
                            else
                            {
                                mRollStatus = ROLL.STAY;
                                mStatus = STATUS.ADJUST;
                            }

                        }
                        break;

                    case STATUS.ROLL:       //回転
                        // Edge on the swipe area is a new press; it interrupts coasting and goes
                        // straight back to dragging. ADJUST, DECIDE_POS, WAIT and CHAR_DISP check
                        // it the same way.
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }

                        else if (Mathf.Abs(mSpeed) > MIN_SPEED)
                        {
                            // Decay is applied once per elapsed frame in Sys.DeltaFrame, so the
                            // slowdown keeps pace when frames are dropped. With rate 57.5 and
                            // speed -5, one frame leaves -2.875, which is under MIN_SPEED 4, so
                            // the next frame picks a target.
                            for (int i = 0; i < Sys.DeltaFrame; ++i)
                            {
                                mSpeed *= DOWN_SPEED_RATE / 100f;
                            }

                            Vector3 temp;
                            temp = this.transform.localEulerAngles;
                            temp.y -= mSpeed;
                            this.transform.localEulerAngles = temp;
                        }
                        else
                        {
                            mStatus = STATUS.ADJUST;

                            int RotateArea = (360 / mGirlsList.Count);

                            Vector3 temp = this.transform.localEulerAngles;


                            // From here on ADJUST glides at MAX_SPEED in the direction stored in
                            // mRollStatus.
                            mSpeed = MAX_SPEED;
                            switch (mRollStatus)
                            {
                                case ROLL.LEFT:
                                    // LEFT rounds the target up to the first slot at or above the
                                    // angle. For example, angle 100 with 90 per slot gives
                                    // (int)(1.11 + 0.8) = 1; 90 is below 100, so the target
                                    // becomes 2 (180 degrees).
                                    mSelectNext = (int)((temp.y / RotateArea) + 0.8);
                                    if (GirlsArea * mSelectNext < temp.y)
                                    {
                                        mSelectNext++;
                                    }
                                    break;
                                case ROLL.RIGHT:
                                    // RIGHT rounds down to the slot at or below. For example,
                                    // angle 170 gives (int)(1.89 + 0.2) = 2; 180 is above 170, so
                                    // the target becomes 1 (90 degrees).
                                    mSelectNext = (int)((temp.y / RotateArea) + 0.2);
                                    if (GirlsArea * mSelectNext > temp.y)
                                    {
                                        mSelectNext--;
                                    }
                                    break;
                            }
                        }
                        break;

                    case STATUS.ADJUST:     //調整
                        Vector3 temp2;
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            temp2 = transform.localEulerAngles;
                            switch (mRollStatus)
                            {
                                case ROLL.LEFT:
                                    temp2.y += mSpeed;
                                    // Once the angle reaches or passes the target slot it is
                                    // clamped there. A target equal to Count means 360 degrees, so
                                    // the index wraps to 0.
                                    if (GirlsArea * mSelectNext <= temp2.y)
                                    {
                                        temp2.y = GirlsArea * mSelectNext;

                                        if (mSelectNext >= mGirlsList.Count)
                                        {
                                            mSelectNext = 0;
                                        }
                                        // A hidden slot is not a valid stop; the target moves one
                                        // slot further and gliding continues next frame.
                                        if (!mGirlsDispFlagList[mSelectNext])
                                        {
                                            
                                            mSelectNext++;
                                        }
                                        else
                                        {
                                            mStatus = STATUS.DECIDE_POS;
                                        }
                                    }
                                    this.transform.localEulerAngles = temp2;
                                    break;
                                case ROLL.RIGHT:
                                    temp2.y -= mSpeed;
                                    if (GirlsArea * mSelectNext >= temp2.y)
                                    {
                                        temp2.y = GirlsArea * mSelectNext;

                                        // Rounding down below slot 0 gives -1, which wraps to the
                                        // last slot. The angle was already clamped using the
                                        // unwrapped index.
                                        if (mSelectNext < 0)
                                        {
                                            mSelectNext = mGirlsList.Count-1;
                                        }
                                        if (!mGirlsDispFlagList[mSelectNext])
                                        {

                                            mSelectNext--;
                                        }
                                        else
                                        {
                                            mStatus = STATUS.DECIDE_POS;
                                        }

                                        
                                    }
                                    this.transform.localEulerAngles = temp2;
                                    break;
                                case ROLL.STAY:
                                    // A slow release glides at MIN_SPEED toward the nearest slot.
                                    // For example, angle 100 gives slot 1 at 90; the angle is
                                    // above it, so RIGHT lowers it 96, 92, then 88, which is
                                    // clamped to 90.
                                    mSpeed = MIN_SPEED;

                                    int RotateArea = (360 / mGirlsList.Count);

                                    // Unity reports localEulerAngles.y in 0 to 360, so an angle
                                    // near 360 rounds to Count. The LEFT branch above then wraps
                                    // the index.
                                    mSelectNext = (int)((temp2.y / RotateArea) + 0.5);
                                    float now = mSelectNext * RotateArea;

                                    if (temp2.y > now)
                                    {
                                        mRollStatus = ROLL.RIGHT;
                                    }

                                    if (temp2.y < now)
                                    {
                                        mRollStatus = ROLL.LEFT;
                                    }

                                    if (temp2.y == now)
                                    {
                                        mStatus = STATUS.DECIDE_POS;
                                    }

                                    break;
                            }
                        }


                        break;

                    case STATUS.DECIDE_POS: //キャラの更新
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            // BaseLoader.Enable is set to false if a load is still running when
                            // the player grabs the ring again. The same happens after the refresh
                            // below.
                            if (BaseLoader.IsBusy)
                            {
                                BaseLoader.Enable = false;
                            }
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            Transform focus = null;

                            //カメラの動き
                            Vector3 temp3;
                            temp3 = this.transform.localEulerAngles;

                            int RotateArea = (360 / mGirlsList.Count);

                            // Re-snaps the angle to an exact multiple of the slot size, then wraps
                            // an index of Count back to 0.
                            mSelectNext = (int)((temp3.y / RotateArea) + 0.5);
                            temp3.y = mSelectNext * (RotateArea);
                            this.transform.localEulerAngles = temp3;

                            Interval = WaitTime;
                            if (mSelectNext >= mGirlsList.Count)
                            {
                                mSelectNext = 0;
                            }

                            //キャラの成約部分消去
                            mRobotTypeNum = OriginData.Girls[mGirlsList[mSelectNow]].RobotType;
                            TypeNum = ((int)mRobotTypeNum + 1).ToString();

                            // Each robot type has its own label, so the old character's label
                            // (still indexed by mSelectNow) must be blanked, or two type labels
                            // would show at once.
                            mAe[(int)AEDATA.TOP]["Type" + TypeNum].String = string.Empty;
                            mAe[(int)AEDATA.CHECK]["Type" + TypeNum].String = string.Empty;

                            //タイプ変更
                            mRobotTypeNum = OriginData.Girls[mGirlsList[mSelectNext]].RobotType;
                            TypeNum = ((int)mRobotTypeNum + 1).ToString();

                            mAe[(int)AEDATA.TOP]["Type" + TypeNum].String = OriginData.GirlsClass[OriginData.Girls[mGirlsList[mSelectNext]].StarClass].Name +OriginData.RobotTypeLabelName(mRobotTypeNum);
                            //キャラの名前
                            mAe[(int)AEDATA.TOP]["GirlsName"].String = OriginData.Girls[mGirlsList[mSelectNext]].Name;

                            //声優の変数
                            mAe[(int)AEDATA.TOP]["CVName"].String = OriginData.Girls[mGirlsList[mSelectNext]].CV;

                            //成約画面
                            mAe[(int)AEDATA.CHECK]["Type" + TypeNum].String = OriginData.GirlsClass[OriginData.Girls[mGirlsList[mSelectNext]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum); 
                            mAe[(int)AEDATA.CHECK]["GirlsName"].String = OriginData.Girls[mGirlsList[mSelectNext]].Name;

                            if (mGirlData != null)
                            {
                                mGirlData = null;
                            }
                            mGirlData = new HoldGirl(mGirlsList[mSelectNext], 1);

                            foreach (string key in mGirlData.DicStatus.Keys)
                            {
                                // Only StatusSet is called here; StatusInit ran once per key in
                                // SET.
                                GirlsStatus.StatusSet(mAe[(int)AEDATA.STATUS], mAtlas, key,
                                    mGirlData.DicMaxStatus[key](), mGirlData.DicStatus[key](), 0, mGirlData.DicMaxStatus[key]());
                            }

                            // Every visible model is shown again, including the one SELECT hid,
                            // while the ring is not facing its final character.
                            for (int i = 0; i < mGirlsList.Count; i++)
                            {
                                focus = mgobj.transform.FindChild(RootName(i));
                                if (focus != null)
                                {
                                    if (mGirlsDispFlagList[i])
                                    {
                                        mgobj.transform.FindChild(RootName(i)).gameObject.SetActive(true);
                                    }
                                }
                            }

                            if (BaseLoader.IsBusy)
                            {
                                BaseLoader.Enable = false;
                            }
                            // The info panels now describe mSelectNext; WAIT starts the WaitTime
                            // countdown before heavier loads.
                            mSelectNow = mSelectNext;
                            mStatus = STATUS.WAIT;
                        }
                        break;

                    case STATUS.WAIT:
                        if (BaseLoader.IsBusy)
                        {
                            return;
                        }
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            Interval -= Time.deltaTime;

                            if (Interval <= 0)          //WaitTimeの秒数待ってから次のキャラのデータロードへ
                            {
                                // Atlases and voice data of every other character are released
                                // before the new one's full art and voices are requested. The art
                                // is set on the TOP panel through the load callback.
                                GirlDeleteSelect(mGirlsList[mSelectNext]);
                                Loader.Atlas.CreateAsync(
                                    OriginData.GirlsToFullAtlasId(mGirlsList[mSelectNext]),
                                    atlas => mAe[(int)AEDATA.TOP]["GirlsPosMain"].Texture = atlas[0]);
                                DataVoices.LoadAsync(mGirlsList[mSelectNext]);
                                mStatus = STATUS.CHAR_DISP;
                            }
                        }
                        break;

                    case STATUS.CHAR_DISP:  //最終確認で数秒後  キャラクターデータの更新 
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            // Waits for the art and voices from WAIT before bringing the TOP and
                            // STATUS panels back and returning to SELECT.
                            if (BaseLoader.IsBusy)
                            {
                                return;
                            }
                            if (!mAe[(int)AEDATA.TOP].Active)
                            {
                                mAe[(int)AEDATA.TOP].Play();
                            }

                            if (!mAe[(int)AEDATA.STATUS].Active)
                            {
                                mAe[(int)AEDATA.STATUS].Play();
                            }
                            mStatus = STATUS.SELECT;
                        }
                        break;

                    case STATUS.DECIDE_CHAR:
                        if(BaseLoader.IsBusy)
                        {
                            return;
                        }

                        // Keeps the front slot's model hidden while the confirmation panel is up.
                        if (mgobj.transform.FindChild(RootName(mSelectNow)) != null)
                        {
                            mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                        }

                        //決定ボタン
                        if (mAe[(int)AEDATA.CHECK]["ButtonLeftPos"].Tap)
                        {

                            TouchEffect.Se = "Se/sysse0002";
                            // The left button confirms: the scene leaves the UPDATE step, TOP
                            // plays again without its select text and center buttons, and all
                            // loaded voice data is dropped.
                            mStep = STEP.CREATE_CONNECT;
                            mAe[(int)AEDATA.CHECK].Stop();

                            mAe[(int)AEDATA.TOP].Play();
                            mAe[(int)AEDATA.TOP]["CelectFont"].Visible = false;
                            mAe[(int)AEDATA.TOP]["ButtonCenterL"].Visible = false;
                            mAe[(int)AEDATA.TOP]["ButtonCenterR"].Visible = false;

                            DataVoices.ClearAll();
                        }
                        else if (mAe[(int)AEDATA.CHECK]["ButtonRightPos"].Tap)
                        {
                            // The right button cancels back to SELECT with the TOP panel replayed.
                            TouchEffect.Se = "Se/sysse0003";
                            mAe[(int)AEDATA.CHECK].Stop();
                            mAe[(int)AEDATA.TOP].Play();
                            mStatus = STATUS.SELECT;
                        }
                        else if (mAe[(int)AEDATA.CHECK]["VoiceButton"].Tap)
                        {
                            SoundUtil.PlayGirlsVoice(mGirlsList[mSelectNext], "STAT_CHK", 0);
                        }
                        break;
                }
                break;

            //女の子作成とロード
            case STEP.CREATE_CONNECT:
                // NONE holds the scene still until the entry call's callback moves it to
                // LOGIN_CONNECT.
                mStep = STEP.NONE;

                //リモート用処理チェック
                WebAPI.System_event.entry(SystemEvent.Prefix, mGirlsList[mSelectNext], () => mStep = STEP.LOGIN_CONNECT);
                break;

            //新規ログイン
            case STEP.LOGIN_CONNECT:
                // Waits until no web API call is still busy before going on to close the scene.
                if (BaseAPI.IsBusy)
                {
                    break;
                }

                mStep = STEP.END;
                break;

            //終了待機
            case STEP.END:
                // mUseLoader is false as set in Start, so BGM stops and a 0.5 second fade-out
                // runs.
                if (mUseLoader == false)
                {
                    BgmPlayer.Stop();
                    Fade.Out(0.5f);
                }
                mStep = STEP.FOUT;
                break;

            //フェード終了
            case STEP.FOUT:
                if (!Fade.Check())
                {
                    // The BGM volume is set again from the user option (a 0 to 100 value) once the
                    // fade ends, before the scene changes.
                    Bgm.Volume = UserData.Option.BgmVolume / 100f;
                    if (mUseLoader == true)
                    {
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }
                    mStep = STEP.QUIT;

                }
                break;

            //シーン移行
            case STEP.QUIT:
                MainMenu.Enable = true;
                SceneManager.LoadScene("SystemEvent");
                // NONE stops LoadScene from being called again on later frames while the switch is
                // in progress.
                mStep = STEP.NONE;
                break;
        }
    }

    /// <summary>
    /// Releases one character's full atlas, then clears Graphic and Memory.
    /// </summary>
    private void GirlDelete(string gid)
    {
        Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(gid));
        Graphic.Clear();
        Memory.Clear();
    }

    /// <summary>
    /// Keeps only gid's full atlas and voice data loaded and releases those of every other entry in
    /// the list. Duplicate ids in the list are all kept.
    /// </summary>
    private void GirlDeleteSelect(string gid)
    {
        for (int i = 0; i < mGirlsList.Count; i++)
        {
            if (mGirlsList[i] != gid)
            {
                Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mGirlsList[i]));
                DataVoices.Clear(mGirlsList[i]);
            }
        }
        Graphic.Clear();
        Memory.Clear();
    }
    /// <summary>
    /// Two-digit, zero-padded number, e.g. 3 gives "03"; values of 100 and over print all their
    /// digits.
    /// </summary>
    private string FormatNum(int num)
    {
        return string.Format("{0:D2}", num);
    }

    /// <summary>
    /// Slot index to ring child name, counting from 1: 0 gives "Girls01Root".
    /// </summary>
    private string RootName(int num)
    {
        return "Girls" + FormatNum(num + 1) + "Root";
    }

    public override void OnDestroy()
    {
        // Players are deleted one by one because Start's callbacks may not have filled every slot;
        // null entries are skipped.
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
        if (mCamera != null)
        {
            UnityEx.Delete(mCamera.gameObject);
            mCamera = null;
        }
        if(mGirlData != null)
        {
            mGirlData = null;
        }
        // Clears everything BaseLoader holds, including the ring and character models and any
        // atlases still loaded for this scene.
        BaseLoader.ClearAll();

        base.OnDestroy();
    }
}
