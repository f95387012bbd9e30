/*
 * Runs the starting-girl selection scene: four girls sit on a 3D ring, and the user drags or
 * flicks it to rotate between them, then confirms one. Start queues the atlas, the animation
 * panels and the models. UpdateMain then drives a step machine: wait for loads (SET), fade in
 * (FIN), take input (UPDATE), create and log in the user with the chosen girl, and finally fade
 * out and load the next scene. Inside UPDATE a second state machine (mStatus) handles touch,
 * inertial roll, snapping to a slot and refreshing the panels. mSelectNext is the slot being
 * rotated toward, and mSelectNow is the slot whose data is shown.
 */
using Garrimex;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rotation is applied to this component's own transform, the parent of the ring model, so
/// transform.localEulerAngles.y encodes which girl faces the camera.
/// </summary>
public class StartGirls : BaseScene
{
    /// <summary>
    /// Indices into mAe. MAX follows NAME, so the array gets six slots; Start fills only BG through
    /// TOP_TEXT, and OnDestroy skips null slots.
    /// </summary>
    private enum AEDATA
    {
        BG = 0,
        CHECK = 1,
        STATUS = 2,
        TOP = 3,
        TOP_TEXT = 4,
        NAME = 5,
        MAX
    }

    /// <summary>
    /// Direction of the current roll; it also chooses how ADJUST moves the angle toward its target
    /// slot.
    /// </summary>
    private enum ROLL
    {
        STAY,
        LEFT,
        RIGHT
    }
    /// <summary>
    /// Sub-states of STEP.UPDATE, switched once per UpdateMain call.
    /// </summary>
    private enum STATUS { SELECT, TOUCH, ROLL, ADJUST, DECIDE_POS, LOAD, DELETE, CHAR_DISP, WAIT, DECIDE_CHAR }
    /// <summary>
    /// Top-level scene steps. NONE has no case in UpdateMain, so it idles until an async callback
    /// sets the next step.
    /// </summary>
    private enum STEP { NONE, FIN, SET, UPDATE,CREATE_CONNECT,LOGIN_CONNECT, END, FOUT, QUIT }
    private STEP mStep = STEP.SET;
    /// <summary>
    /// Caps the flick speed once a drag is released with enough velocity.
    /// </summary>
    [Range(1, 40)]
    [SerializeField]
    private float START_SPEED = 5f;
    /// <summary>
    /// Fixed per-frame step in degrees that ADJUST uses to move toward a slot after a roll has
    /// slowed down.
    /// </summary>
    [Range(1,40)]
    [SerializeField]
    private float MAX_SPEED = 5f;
    /// <summary>
    /// A roll keeps decelerating while |mSpeed| is above this value; at or below it, the target
    /// slot is chosen.
    /// </summary>
    [Range(0,4)]
    [SerializeField]
    private float MIN_SPEED = 4;
    /// <summary>
    /// Percentage kept per elapsed frame during a roll; 97 means the speed is multiplied by 0.97
    /// each frame.
    /// </summary>
    [SerializeField]
    [Range(95,100)]
    private float DOWN_SPEED_RATE = 57.5f;
    /// <summary>
    /// Converts horizontal touch movement into degrees of ring rotation while dragging.
    /// </summary>
    [SerializeField]
    [Range(0.01f,0.125f)]
    private float TOUCH_ROTATE_RATE = 0.0425f;
    /// <summary>
    /// Seconds to wait in WAIT after the ring settles before the next girl's assets are swapped in.
    /// </summary>
    private float WaitTime = 0.2f;
    /// <summary>
    /// Signed rotation per frame in degrees; the sign carries the roll direction during ROLL.
    /// </summary>
    private float mSpeed;
    private StartGirls.STATUS mStatus;
    //必要なADdata定義
    private Garrimex.AePlayer[] mAe;
    private Garrimex.Atlas mAtlas;
    private Garrimex.Atlas mAtlasGirl;
    /**配列確認用
     * 
     *  0 "SIRIUS"      シリウス
     *  1 "TERRA"       テレサ
     *  2 "SARGAS"      サーガス
     *  3 "VEGA"        ベガ
     */
    public Camera mCamera { get; private set; }

    /// <summary>
    /// Degrees per girl: 360 / 4 = 90 via integer division, so slot n sits at y = 90 * n.
    /// </summary>
    int GirlsArea;
    string[] mGirlsArray = new string[] { "SIRIUS", "TERRA", "SARGAS", "VEGA" };
    /// <summary>
    /// Parallel to mGirlsArray; a false entry hides that girl's ring root and makes ADJUST step
    /// past her slot.
    /// </summary>
    bool[] mGirlsDispFlagArray = new bool[] { true, true, true, true };
    /// <summary>
    /// mSelectNext is the slot being aimed at during rotation; DECIDE_POS copies it into mSelectNow
    /// once the panels show that girl.
    /// </summary>
    int mSelectNow, mSelectNext;
    GameObject mgobj;
    /// <summary>
    /// Initial value LEFT is overwritten before it is read, because TOUCH sets it on release.
    /// </summary>
    ROLL mRollStatus = ROLL.LEFT;
    HoldGirl mGirlData;
    bool mUseLoader = false;
    float Interval;
    string mModelName;
    ROBOT_TYPE mRobotTypeNum;

    /// <summary>
    /// Queues every asset load asynchronously and resets the selection to slot 0; UpdateMain's SET
    /// step waits on BaseLoader.IsBusy before using any of them.
    /// </summary>
    void Start()
    {
        Loader.Atlas.CreateAsync("Atlas/StartingGirls");//アトラス読み込み
        //Aeデータ読み込み
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
        // Each callback stores its player into a fixed slot, so the order in which the loads
        // finish does not matter.
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectBG", "Atlas/StartingGirls", (ae) => { mAe[(int)AEDATA.BG] = ae; });
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectCheck", "Atlas/StartingGirls", (ae) => { mAe[(int)AEDATA.CHECK] = ae; });
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectStatus", "Atlas/StartingGirls", (ae) => { mAe[(int)AEDATA.STATUS] = ae; });
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectTop", "Atlas/StartingGirls", (ae) => { mAe[(int)AEDATA.TOP] = ae; });
        Loader.AePlayer.CreateAsync("Ae/GirlsSelectTopText", "Atlas/StartingGirls", (ae) => { mAe[(int)AEDATA.TOP_TEXT] = ae; });
        //3Dモデルデータ読み込み
        mModelName = "Model/SelectGirls/SelectGirls_4";
        Loader.Model.CreateAsync(mModelName);
        //初期カーソル
        mSelectNow = mSelectNext = 0;
        // The START_SPEED value from the Inspector is overwritten here, so flick speed is always
        // capped at 5.
        START_SPEED = 5f;
        //ガールズデータ読み込み
        for (int i = 0; i < mGirlsArray.Length; i++)
        {
            Loader.Model.CreateAsync("Model/SelectGirls/" + mGirlsArray[i]);
        }
        //現在選択列のフルアトラスをメモリに読み込み
        Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(mGirlsArray[mSelectNow]));
        //画像一枚の角度の大きさ
        GirlsArea = (360 / mGirlsArray.Length);
        mStep = StartGirls.STEP.SET;
        mStatus = StartGirls.STATUS.SELECT;
        mUseLoader = false;
    }

    /// <summary>
    /// Called each frame; the panels are drawn only after SET, because until then the mAe slots may
    /// still be null.
    /// </summary>
    public override void UpdateMain()
    {
        //描画レイヤー設定
        if (mStep != STEP.SET)
        {
            // BG goes on the back layer, and the remaining panels go on the main layer above it.
            Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK);
            mAe[(int)AEDATA.BG].Disp();
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            mAe[(int)AEDATA.TOP_TEXT].Disp();
            mAe[(int)AEDATA.TOP].Disp();
            mAe[(int)AEDATA.CHECK].Disp();
            mAe[(int)AEDATA.STATUS].Disp();
        }
        //ステップ処理分割
        switch (mStep)
        {
            case STEP.SET:
                // Leave and retry next frame until all loads queued in Start have finished.
                if (BaseLoader.IsBusy)
                {
                    break;
                }
                // From here on, synchronous Create calls can return the already-loaded atlases and
                // models.
                BaseLoader.Complete();
                mAtlas = Loader.Atlas.Create("Atlas/StartingGirls", true);
                //ステータスバー表示
                mAe[(int)AEDATA.BG].Play();
                //テロップ再生
                mAe[(int)AEDATA.TOP_TEXT].Play();
                //選べるガールズ数確認
                int disp = 0;
                // Counts the selectable girls for the header text; with every flag true, 4 is
                // formatted into the template.
                for (int i = 0; i < mGirlsArray.Length; i++)
                {
                    if (mGirlsDispFlagArray[i])
                    {
                        disp++;
                    }
                }
                mAe[(int)AEDATA.TOP_TEXT]["GirlsSelectText"].String = string.Format(OriginData.SysTexts["GAME_START_GIRLS_SELECT"], disp);

                //データ再生
                mAe[(int)AEDATA.TOP]["GirlsPosMain"] = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(mGirlsArray[mSelectNext]), true)[0];
                // TOP shows the current girl's full-atlas image, voice actor, class label and
                // name.
                mAe[(int)AEDATA.TOP]["CVName"].String = OriginData.Girls[mGirlsArray[mSelectNow]].CV;
                mRobotTypeNum = OriginData.Girls[mGirlsArray[mSelectNow]].RobotType;

                // The label layer is chosen by robot type, shifted by one: a type value of 0
                // writes to layer "Type1", 2 writes to "Type3".
                string type = (((int)mRobotTypeNum) + 1).ToString();

                mAe[(int)AEDATA.TOP]["Type" + type].String = OriginData.GirlsClass[OriginData.Girls[mGirlsArray[mSelectNow]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum);
                mAe[(int)AEDATA.TOP]["GirlsName"].String = OriginData.Girls[mGirlsArray[mSelectNow]].Name;
                //ウィンドウ
                mAe[(int)AEDATA.CHECK]["Type" + type].String = OriginData.GirlsClass[OriginData.Girls[mGirlsArray[mSelectNow]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum);
                mAe[(int)AEDATA.CHECK]["GirlsName"].String = OriginData.Girls[mGirlsArray[mSelectNow]].Name;
                if (mGirlData != null)
                {
                    mGirlData = null;
                }
                // HoldGirl provides per-stat getters; both DicStatus and DicMaxStatus are
                // dictionaries of delegates that are invoked for each key.
                mGirlData = new HoldGirl(mGirlsArray[mSelectNow], 1);
                // Each stat key is first initialised on the STATUS panel, then filled with the
                // maximum, current, 0 and maximum values. DECIDE_POS later repeats only the
                // StatusSet part.
                foreach (string key in mGirlData.DicStatus.Keys)
                {
                    GirlsStatus.StatusInit(mAe[(int)AEDATA.STATUS], key);
                    GirlsStatus.StatusSet(mAe[(int)AEDATA.STATUS], mAtlas, key
                                            , mGirlData.DicMaxStatus[key](), mGirlData.DicStatus[key]()
                                            , 0, mGirlData.DicMaxStatus[key]());
                }

                // A dedicated camera renders the 3D ring for this scene; OnDestroy deletes its
                // GameObject.
                GameObject sentakuObj = new GameObject("StartGirlsCamera");
                mCamera = sentakuObj.AddComponent<Camera>();
                // Depth-only clearing keeps what is already on screen and draws the ring over it.
                mCamera.clearFlags = CameraClearFlags.Depth;
                mCamera.tag = "billboard";
                sentakuObj.transform.position = new Vector3(0, 0.2f, -3);
                mCamera.fieldOfView = 65;

                //　*カメラの設定ここまで*

                //３Dモデル生成 *生成*
                mgobj = Loader.Model.CreateInstance(mModelName);
                // The ring is parented to this transform, so rotating this transform turns the
                // whole ring.
                mgobj.transform.SetParent(transform);

                //モデル表示設定
                if (mgobj.transform.FindChild(RootName(mSelectNow)) != null)
                {
                    //オブジェクト非表示化
                    mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                    //Rootゲームオブジェクト回転角度
                    Vector3 rot = transform.localEulerAngles;
                    // Turns to the start slot; with mSelectNext = 0, y becomes 0.
                    rot.y = GirlsArea * mSelectNext;
                    transform.localEulerAngles = rot;
                    //表示OFFのRootのものを非表示化
                    for (int i = 0; i < mGirlsArray.Length; i++)
                    {
                        //Rootオブジェクト取得
                        GameObject rootObj = mgobj.transform.FindChild(RootName(i)).gameObject;
                        //GirlsObjオブジェクト取得
                        GameObject girlsObj = rootObj.transform.FindChild("Girls" + FormatNum(i + 1)).gameObject;

                        // For slot i, the girl's own model is placed under "Girls0{i+1}" inside
                        // root "Girls0{i+1}Root", e.g. i = 0 gives "Girls01" under "Girls01Root".
                        // The selected girl's root stays hidden while TOP shows her image.
                        GameObject aaa = Loader.Model.CreateInstance("Model/SelectGirls/" + mGirlsArray[i]);
                        aaa.transform.SetParent(girlsObj.transform, false);
                        //非表示状態をチェック
                        if (!mGirlsDispFlagArray[i])
                        {
                            //オブジェクト非表示化
                            mgobj.transform.FindChild(RootName(i)).gameObject.SetActive(false);
                        }
                    }
                }
                // Play is guarded by Active so a panel that is already running is not restarted.
                if (!mAe[(int)AEDATA.TOP].Active)
                {
                    mAe[(int)AEDATA.TOP].Play();
                }
                if (!mAe[(int)AEDATA.STATUS].Active)
                {
                    mAe[(int)AEDATA.STATUS].Play();
                }
                //ガールズボイスを読み込み
                DataVoices.LoadAsync(mGirlsArray[mSelectNow]);
                //描画開始
                if (!Loader.Screen.IsBusy)
                {
                    // Fade in only when the loading screen is not busy; FIN then waits for both
                    // the fade and the loading screen.
                    Garrimex.Fade.In(0.5f);
                }
                // SET runs only once; every later frame goes through FIN and then UPDATE.
                mStep = STEP.FIN;
                break;
            case STEP.FIN:
                //ロード処理含むロードが終わった段階で進捗表示オフ
                if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
                {
                    // The loading screen is turned off only after the fade has completed and the
                    // screen is no longer waiting.
                    Loader.Screen.Off();
                    mStep = STEP.UPDATE;
                }
                break;
            case STEP.UPDATE:
                switch (mStatus)
                {
                    case STATUS.SELECT:
                        // Input is ignored while the asset loads started by WAIT are still
                        // running.
                        if (BaseLoader.IsBusy)
                        {
                            return;
                        }
                        //モデル表示設定
                        if (mgobj.transform.FindChild(RootName(mSelectNow)) != null)
                        {
                            //オブジェクト非表示化
                            mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                        }
                        // Of the taps, only the first match in this if/else chain is handled in a
                        // frame: confirm, voice, then swipe.
                        if (mAe[(int)AEDATA.TOP]["ButtonPos"].Tap)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            mAe[(int)AEDATA.TOP].Stop();
                            mAe[(int)AEDATA.CHECK]["GirlsPosMain"] = Loader.Atlas.Create(OriginData.GirlsToFullAtlasId(mGirlsArray[mSelectNext]), true)[0];
                            mAe[(int)AEDATA.CHECK]["CVName"].String = OriginData.Girls[mGirlsArray[mSelectNow]].CV;
                            // The comment text and the voice come from DataVoices for mSelectNext,
                            // so that girl's voices must already be loaded by SET or WAIT.
                            mAe[(int)AEDATA.CHECK]["Comment"].String = DataVoices.List[mGirlsArray[mSelectNext]]["CCC_LOGIN"].Text;
                            SoundUtil.PlayGirlsVoice(mGirlsArray[mSelectNext], "CCC_LOGIN");
                            if (!mAe[(int)AEDATA.CHECK].Active)
                            {
                                mAe[(int)AEDATA.CHECK].Play();
                            }
                            if (!mAe[(int)AEDATA.STATUS].Active)
                            {
                                mAe[(int)AEDATA.STATUS].Play();
                            }
                            // Selection now waits on the CHECK window's buttons.
                            mStatus = STATUS.DECIDE_CHAR;
                        }
                        else if (mAe[(int)AEDATA.TOP]["VoiceButton"].Tap)
                        {
                            SoundUtil.PlayGirlsVoice(mGirlsArray[mSelectNext], "STAT_CHK");
                        }
                        else if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Push)
                        {
                            // When a swipe starts, the panels stop, and the ring first snaps to
                            // the nearest slot so the drag begins aligned: y = 100 gives 100 / 90
                            // + 0.5 = 1.61, truncated to 1, so y becomes 90.
                            mAe[(int)AEDATA.TOP].Stop();
                            mAe[(int)AEDATA.STATUS].Stop();
                            Vector3 rot = transform.localEulerAngles;
                            int Angle_area = 360 / mGirlsArray.Length;
                            mSelectNext = (int)(rot.y / Angle_area + 0.5);
                            rot.y = GirlsArea * mSelectNext;
                            transform.localEulerAngles = rot;
                            mStatus = STATUS.TOUCH;
                        }
                        break;
                    case STATUS.TOUCH:
                        //ドラッグによる回転処理
                        Vector3 angle = transform.localEulerAngles;
                        // Moving the finger right turns the ring toward lower angles.
                        angle.y -= Garrimex.Touch.DeltaX(0) * TOUCH_ROTATE_RATE;
                        transform.localEulerAngles = angle;
                        //タッチ中の表示モデル制御
                        UnityEngine.Transform tr = null;
                        // While dragging, every selectable root is shown, including the currently
                        // selected one that SELECT hides.
                        for (int i = 0; i < mGirlsArray.Length; i++)
                        {
                            tr = mgobj.transform.FindChild(RootName(i));
                            if (tr != null && mGirlsDispFlagArray[i])
                            {
                                mgobj.transform.FindChild(RootName(i)).gameObject.SetActive(true);
                            }
                        }
                        //タッチ終了を確認
                        if (Garrimex.Touch.End(0))
                        {
                            //回転方向とスピードを決定
                            //隣のガールズへの処理継続を判定
                            float temp = Garrimex.Touch.DeltaX(0);
                            // The last frame's delta decides the release: a negative delta means
                            // LEFT, a positive one RIGHT, and zero STAY.
                            mSpeed = Mathf.Abs(temp);
                            mRollStatus = (temp < 0f ? ROLL.LEFT : ROLL.RIGHT);
                            if(temp==0f)
                            {
                                mRollStatus = ROLL.STAY;
                            }
                            bool isTrue = false;
                            // Only a release moving faster than 30 counts as a flick; anything
                            // slower goes to ADJUST with STAY, which snaps back to the nearest
                            // slot.
                            if (mSpeed > 30f)
                            {
                                isTrue = true;
                            }
                            //ドラッグをしていなかったら現在の表示画像位置まで戻す
                            if (!isTrue)
                            {
                                mRollStatus = ROLL.STAY;
                                mStatus = STATUS.ADJUST;
                            }
                            //ドラッグをしていたら隣の画像へ移動
                            else
                            {
                                //速度上限指定
                                if (mRollStatus == ROLL.RIGHT && mSpeed > START_SPEED)
                                {
                                    mSpeed = START_SPEED;
                                }
                                // mSpeed is non-negative at this point, so a left roll always ends
                                // with mSpeed = -START_SPEED, while a right roll is capped at
                                // START_SPEED; the sign then sets the direction of each later
                                // subtraction.
                                if (mRollStatus == ROLL.LEFT && mSpeed > -START_SPEED)
                                {
                                    mSpeed = -START_SPEED;
                                }
                                // This applies the first rolling frame at once, using the angle
                                // captured before the release.
                                angle.y -= mSpeed;
                                transform.localEulerAngles = angle;
                                mStatus = STATUS.ROLL;
                            }
                        }
                        break;
                    case STATUS.ROLL:
                        // A new touch on the swipe area interrupts the roll and returns to
                        // dragging. ADJUST, DECIDE_POS, WAIT and CHAR_DISP check for it the same
                        // way.
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        //通常体制へ移る為の処理
                        else if (Mathf.Abs(mSpeed) > MIN_SPEED)
                        {
                            //減速
                            for (int i = 0; i < Garrimex.Sys.DeltaFrame; i++)
                            {
                                // The decay is applied once per elapsed frame, so the slowdown
                                // stays consistent at low frame rates; with a rate of 97 and 2
                                // frames, 5 becomes 5 × 0.97 × 0.97 ≈ 4.70.
                                mSpeed *= DOWN_SPEED_RATE / 100f;
                            }
                            //回転
                            Vector3 rot = transform.localEulerAngles;
                            rot.y -= mSpeed;
                            transform.localEulerAngles = rot;
                        }
                        //座標確定処理へ移る為の処理
                        else
                        {
                            // Once the roll is slow enough, switch to a constant positive step of
                            // MAX_SPEED and pick the slot that ADJUST will move toward.
                            mStatus = STATUS.ADJUST;
                            int Angle_area = 360 / mGirlsArray.Length;
                            Vector3 rot = transform.localEulerAngles;

                            //移動先座標を決定
                            mSpeed = MAX_SPEED;
                            switch (mRollStatus)
                            {
                                case ROLL.LEFT:
                                    // For a left roll, the target is the slot at or above the
                                    // current angle, since ADJUST LEFT increases y: 100 / 90 + 0.8
                                    // = 1.91, truncated to 1, and 90 < 100, so the target becomes
                                    // slot 2 (y 180).
                                    mSelectNext = (int)((rot.y / Angle_area + 0.8));
                                    if (GirlsArea * mSelectNext < rot.y)
                                    {
                                        mSelectNext++;
                                    }
                                    break;
                                case ROLL.RIGHT:
                                    // For a right roll, the target is the slot at or below the
                                    // angle: 100 / 90 + 0.2 = 1.31, truncated to 1, and 90 is not
                                    // above 100, so the target is slot 1 (y 90).
                                    mSelectNext = (int)(rot.y / Angle_area + 0.2);
                                    if (GirlsArea * mSelectNext > rot.y)
                                    {
                                        mSelectNext--;
                                    }
                                    break;
                            }
                        }
                        break;
                    case STATUS.ADJUST:
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        //画像が整列されているかチェック
                        else
                        {
                            Vector3 adjust = transform.localEulerAngles;
                            switch (mRollStatus)
                            {
                                //右移動で来たら決められた座標分エリア回転
                                case ROLL.LEFT:
                                    // The angle moves up by mSpeed each frame until it reaches the
                                    // target slot's angle, then is clamped exactly onto it.
                                    adjust.y += mSpeed;
                                    if (GirlsArea * mSelectNext <= adjust.y)
                                    {
                                        adjust.y = GirlsArea * mSelectNext;
                                        // Slot 4 lies at y = 360, the same position as slot 0, so
                                        // the index wraps after the clamp.
                                        if (mSelectNext >= mGirlsArray.Length)
                                        {
                                            mSelectNext = 0;
                                        }
                                        // A hidden girl's slot is passed over: the target moves
                                        // one slot further, and rotation continues next frame
                                        // instead of finishing.
                                        if (!mGirlsDispFlagArray[mSelectNext])
                                        {
                                            mSelectNext++;
                                        }
                                        else
                                        {
                                            mStatus = STATUS.DECIDE_POS;
                                        }
                                    }
                                    transform.localEulerAngles = adjust;
                                    break;
                                //左移動で来たら決められた座標分エリア回転
                                case ROLL.RIGHT:
                                    // Mirror of the LEFT case: the angle decreases until it
                                    // reaches the target angle.
                                    adjust.y -= mSpeed;
                                    if (GirlsArea * mSelectNext >= adjust.y)
                                    {
                                        adjust.y = GirlsArea * mSelectNext;
                                        // Slot -1 wraps to the last girl, keeping the index valid
                                        // for the flag check.
                                        if (mSelectNext < 0)
                                        {
                                            mSelectNext = mGirlsArray.Length - 1;
                                        }
                                        if (!mGirlsDispFlagArray[mSelectNext])
                                        {
                                            mSelectNext--;
                                        }
                                        else
                                        {
                                            mStatus = STATUS.DECIDE_POS;
                                        }
                                    }
                                    transform.localEulerAngles = adjust;
                                    break;
                                //移動していない状態の座標を整列
                                case ROLL.STAY:
                                    // With no roll direction, the target is the nearest slot, and
                                    // the direction is set toward it so the LEFT or RIGHT case
                                    // moves there on later frames at MIN_SPEED.
                                    mSpeed = MIN_SPEED;
                                    int Angle_area = 360 / mGirlsArray.Length;
                                    // Example: y = 130 gives 130 / 90 + 0.5 = 1.94, truncated to
                                    // 1, so keisan = 90; y > 90 sets RIGHT, which decreases y to
                                    // 90.
                                    mSelectNext = (int)(adjust.y / Angle_area + 0.5);
                                    float keisan = mSelectNext * Angle_area;
                                    if (adjust.y > keisan)
                                    {
                                        mRollStatus = ROLL.RIGHT;
                                    }
                                    if (adjust.y < keisan)
                                    {
                                        mRollStatus = ROLL.LEFT;
                                    }
                                    if (adjust.y == keisan)
                                    {
                                        mStatus = STATUS.DECIDE_POS;
                                    }
                                    break;
                            }
                        }
                        break;
                    case STATUS.DECIDE_POS:
                        // If the user touches again before the panels refresh, loading is disabled
                        // while anything is still pending, and control returns to dragging.
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            // BaseLoader.Enable is set to false only while a load is in progress.
                            if (BaseLoader.IsBusy)
                            {
                                BaseLoader.Enable = false;
                            }
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            //領域が360°に行くまでに指定の数に当てはめる
                            Vector3 rot = transform.localEulerAngles;
                            UnityEngine.Transform trDecide = null;
                            int Angle_area = 360 / mGirlsArray.Length;
                            //移動先座標を決定
                            mSelectNext = (int)(rot.y / Angle_area + 0.5);
                            // The angle is re-snapped to an exact slot multiple. Unity reports
                            // euler angles in [0, 360), so y = 350 rounds to slot 4, giving y =
                            // 360, which is then wrapped to index 0.
                            rot.y = mSelectNext * Angle_area;
                            transform.localEulerAngles = rot;
                            Interval = WaitTime;

                            //画像数以上になったら0に戻す
                            if (mSelectNext >= mGirlsArray.Length)
                            {
                                mSelectNext = 0;
                            }

                            // The old girl's label layer is looked up from mSelectNow so it can be
                            // blanked; girls of different robot types write to different "Type"
                            // layers, and the old text would otherwise stay visible.
                            mRobotTypeNum = OriginData.Girls[mGirlsArray[mSelectNow]].RobotType;

                            type = (((int)mRobotTypeNum) + 1).ToString();

                            //文字を一旦クリア
                            mAe[(int)AEDATA.TOP]["Type" + type].String = string.Empty;
                            // Blanks the old label in the CHECK window too, since it also holds
                            // the previous girl's text.
                            mAe[(int)AEDATA.CHECK]["Type" + type].String = string.Empty;
                            //文字を設定


                            mRobotTypeNum = OriginData.Girls[mGirlsArray[mSelectNext]].RobotType;

                            type = (((int)mRobotTypeNum) + 1).ToString();

                            mAe[(int)AEDATA.TOP]["Type" + type].String = OriginData.GirlsClass[OriginData.Girls[mGirlsArray[mSelectNext]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum);
                            mAe[(int)AEDATA.TOP]["GirlsName"].String = OriginData.Girls[mGirlsArray[mSelectNext]].Name;
                            mAe[(int)AEDATA.TOP]["CVName"].String = OriginData.Girls[mGirlsArray[mSelectNext]].CV;
                            //ウィンドウ
                            mAe[(int)AEDATA.CHECK]["Type" + type].String = OriginData.GirlsClass[OriginData.Girls[mGirlsArray[mSelectNext]].StarClass].Name + OriginData.RobotTypeLabelName(mRobotTypeNum);
                            mAe[(int)AEDATA.CHECK]["GirlsName"].String = OriginData.Girls[mGirlsArray[mSelectNext]].Name;
                            if (mGirlData != null)
                            {
                                mGirlData = null;
                            }
                            // The STATUS panel gets the new girl's values; unlike SET, StatusInit
                            // is not called again here.
                            mGirlData = new HoldGirl(mGirlsArray[mSelectNext], 1);
                            foreach (string key in mGirlData.DicStatus.Keys)
                            {
                                GirlsStatus.StatusSet(mAe[(int)AEDATA.STATUS], mAtlas, key
                                                        , mGirlData.DicMaxStatus[key](), mGirlData.DicStatus[key](), 0
                                                        , mGirlData.DicMaxStatus[key]());
                            }

                            //タッチ終了後の表示モデル制御
                            for (int i = 0; i < mGirlsArray.Length; i++)
                            {
                                trDecide = mgobj.transform.FindChild(RootName(i));
                                if (trDecide != null && mGirlsDispFlagArray[i])
                                {
                                    mgobj.transform.FindChild(RootName(i)).gameObject.SetActive(true);
                                }
                            }
                            //ロードオブジェクトの終了
                            if (BaseLoader.IsBusy)
                            {
                                BaseLoader.Enable = false;
                            }
                            // From here on, the panels and mSelectNow both describe the girl now
                            // facing the camera.
                            mSelectNow = mSelectNext;
                            mStatus = STATUS.WAIT;
                        }
                        break;
                    case STATUS.WAIT:

                        // Waiting pauses while loads are busy, and the countdown does not advance
                        // during that time.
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
                            // Counts down WaitTime in real seconds, so there is a 0.2 s pause
                            // after settling before any assets are swapped.
                            Interval -= Time.deltaTime;
                            if (Interval <= 0f)
                            {
                                //回転完了時の処理
                                GirlDeleteSelect(mGirlsArray[mSelectNext]);
                                //アトラス読み込み
                                Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(mGirlsArray[mSelectNext]), (atlas) =>
                                {
                                    mAe[(int)AEDATA.TOP]["GirlsPosMain"].Texture = atlas[0];
                                });
                                //キャラボイスを読み込み
                                DataVoices.LoadAsync(mGirlsArray[mSelectNext]);
                                // The atlas and the voices load asynchronously; the callback
                                // places the new girl's image in TOP once the atlas arrives, and
                                // CHAR_DISP waits for the loader.
                                mStatus = STATUS.CHAR_DISP;
                            }
                        }
                        break;
                    case STATUS.CHAR_DISP:
                        if (mAe[(int)AEDATA.TOP_TEXT]["SwipeArea"].Edge)
                        {
                            mStatus = STATUS.TOUCH;
                        }
                        else
                        {
                            if (BaseLoader.IsBusy)
                            {
                                return;
                            }
                            // The panels are restarted only after the new assets have finished
                            // loading, and then control returns to SELECT for input.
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
                        // Buttons are handled only after loading has settled.
                        if (BaseLoader.IsBusy)
                        {
                            return;
                        }
                        //モデル表示設定
                        UnityEngine.Transform tr1 = null;
                        // Keeps the selected girl's root hidden while the CHECK window is open.
                        tr1 = mgobj.transform.FindChild(RootName(mSelectNow));
                        if (tr1 != null)
                        {
                            //オブジェクト非表示化
                            mgobj.transform.FindChild(RootName(mSelectNow)).gameObject.SetActive(false);
                        }
                        // The left button confirms the girl: it starts account creation, hides the
                        // selection prompt layers on TOP, and releases the loaded voices.
                        if (mAe[(int)AEDATA.CHECK]["ButtonLeftPos"].Tap)
                        {
                            TouchEffect.Se = "Se/sysse0002";
                            mStep = STEP.CREATE_CONNECT;
                            mAe[(int)AEDATA.CHECK].Stop();
                            mAe[(int)AEDATA.TOP].Play();
                            mAe[(int)AEDATA.TOP]["CelectFont"].Visible = false;
                            mAe[(int)AEDATA.TOP]["ButtonCenterL"].Visible = false;
                            mAe[(int)AEDATA.TOP]["ButtonCenterR"].Visible = false;
                            DataVoices.ClearAll(false);
                        }
                        else if (mAe[(int)AEDATA.CHECK]["ButtonRightPos"].Tap)
                        {
                            TouchEffect.Se = "Se/sysse0003";
                            mAe[(int)AEDATA.CHECK].Stop();
                            mAe[(int)AEDATA.TOP].Play();
                            // The right button closes the window and returns to browsing without
                            // changing the selection.
                            mStatus = STATUS.SELECT;
                        }
                        else if (mAe[(int)AEDATA.CHECK]["VoiceButton"].Tap)
                        {
                            SoundUtil.PlayGirlsVoice(mGirlsArray[mSelectNext], "STAT_CHK");
                        }
                        break;
                }
                break;
            case STEP.CREATE_CONNECT:
                // The step is set to NONE before the request so the call is made only once. The
                // callback then advances to login, and the login callback in turn advances to END.
                mStep = STEP.NONE;
                UserData.Root.Create(UserData.Root.UserName, mGirlsArray[mSelectNow],
                    () => { mStep = STEP.LOGIN_CONNECT; });
                break;
            case STEP.LOGIN_CONNECT:
                mStep = STEP.NONE;
                UserData.Root.Login(
                () => { mStep = STEP.END; });
                break;
            case STEP.END:
                // mUseLoader is only assigned false (in Start), so this path stops the BGM and
                // fades out over 0.5 s.
                if (!mUseLoader)
                {
                    BgmPlayer.Stop(0.5f);
                    Garrimex.Fade.Out(0.5f);
                }
                mStep = STEP.FOUT;
                break;
            case STEP.FOUT:
                if (!Garrimex.Fade.Check())
                {
                    // Waits for the fade, then restores the BGM volume from the user option as a
                    // percentage; for example, 80 becomes 0.8.
                    Garrimex.Bgm.Volume = UserData.Option.BgmVolume / 100f;
                    if (mUseLoader)
                    {
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }
                    mStep = STEP.QUIT;
                }
                break;
            case STEP.QUIT:
                // The step is set to NONE right after the scene load is requested, so the request
                // is not repeated on later frames.
                Garrimex.SceneManager.LoadScene("CCC");
                mStep = STEP.NONE;
                break;
        }
    }

    /// <summary>
    /// Releases the animation players, the scene camera and the girl data, then clears all loader
    /// connections before the base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        //ガールズAE破棄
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
        //カメラの破棄
        if (mCamera != null)
        {
            Garrimex.UnityEx.Delete(mCamera.gameObject);
            mCamera = null;
        }

        //ガールズデータ破棄
        if (mGirlData != null)
        {
            mGirlData = null;
        }
        //コネクション破棄
        BaseLoader.ClearAll(true);

        base.OnDestroy();
    }

    /// <summary>
    /// Frees one girl's full atlas, then clears the graphic and memory caches.
    /// </summary>
    void GirlDelete(string gid)
    {
        //アトラス破棄
        Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(gid));
        Garrimex.Graphic.Clear();
        Garrimex.Memory.Clear();
    }

    /// <summary>
    /// Keeps only gid's full atlas and voices loaded, and releases those of every other girl before
    /// clearing the caches.
    /// </summary>
    void GirlDeleteSelect(string gid)
    {
        for (int i = 0; i < mGirlsArray.Length; i++)
        {
            if (mGirlsArray[i] != gid)
            {
                Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mGirlsArray[i]));
                DataVoices.Clear(mGirlsArray[i]);
            }
        }

        Garrimex.Graphic.Clear();
        Garrimex.Memory.Clear();
    }

    /// <summary>
    /// Pads to two digits: 1 gives "01", and 12 gives "12".
    /// </summary>
    private string FormatNum(int num)
    {
        return string.Format("{0:D2}", num);
    }
    /// <summary>
    /// Maps a 0-based slot to its root node name in the ring model, e.g. 0 gives "Girls01Root".
    /// </summary>
    private string RootName(int num)
    {
        return "Girls" + FormatNum(num + 1) + "Root";
    }
}
