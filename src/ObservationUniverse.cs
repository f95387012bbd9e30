/*
 * Drives the observation map screen. Load starts the async loads: two models, the atlas, two AE
 * players and the drum. Init must run after those loads finish; it reads the stored resource
 * amounts into the base AE's text fields, builds the universe with its star markers, and shows the
 * right ascension. DispOn and DispOff switch the screen on and off, and Disp draws it on the front
 * layer. Main is a per-frame state machine: IDLE refreshes the clock and compass and reacts to the
 * resource buttons (opening the drum) or the main button (opening a yes/no box). The text fields
 * store the chosen amounts, which GetResource and the drum read back by parsing.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObservationUniverse
{
    /// <summary>
    /// MIN and MAX clamp the amount picked on the drum. DEFAULT_RESOURCE is the starting amount in
    /// the OK callback and also a stock threshold for red colouring.
    /// </summary>
    public const int DEFAULT_RESOURCE = 100;
    public const int MIN_RESOURCE = 100;
    public const int MAX_RESOURCE = 1000;

    /// <summary>
    /// Indexes into mAe, and MAX gives its length of two.
    /// </summary>
    private enum AEDATA : int
    {
        BASE = 0,
        COMPASS,
        MAX,
    }

    /// <summary>
    /// 状態定義
    /// </summary>
    private enum STATE
    {
        /// <summary>
        /// NONE makes Main do nothing and is held while a message box is open or the screen is off.
        /// MES_BOX is a one-frame step back to IDLE, and DRUM forwards updates to the drum.
        /// </summary>
        NONE,
        IDLE,
        MES_BOX,
        DRUM,
    }

    // Observation時の処理
    public System.Action OnObservation;
    // 戻る時の処理
    public System.Action OnReturn;
    // アトラス
    Garrimex.Atlas mAtlas;
    // エフェクト
    Garrimex.AePlayer[] mAe;
    // 状態
    STATE mState;
    // ユニバースオブジェクト
    Universe mUniverse;
    // ドラム
    UIDrumroll mDrum;
    // 時分秒
    int[] mHms;
    // 色
    Color mDefaultCol;
    // 星名称
    Transform[] mStarNameObj;
    // 環境
    Garrimex.Text.Environment mEnv;
    // 星名表示X
    float STARNAME_DISP_X = 320f;
    // 星登録オフセット値
    Vector2 STARNAME_OFFSET = new Vector2(-800f, 300f);

    // リソースリスト
    Dictionary<string, RESOURCE_TYPE> ResourceList = new Dictionary<string, RESOURCE_TYPE>(4)
    {
        {"Raremetal", RESOURCE_TYPE.RAREMETAL},
        {"Photon", RESOURCE_TYPE.PHOTON},
        {"Graviton", RESOURCE_TYPE.GRAVITON},
        {"Nanomachine", RESOURCE_TYPE.NANOMACHINE}
    };

    /// <summary>
    /// Creates the drum and the text environment that DispStarName uses. Load later replaces this
    /// drum with a fresh one before loading it.
    /// </summary>
    public ObservationUniverse()
    {
        // 各種初期化
        mDrum = new UIDrumroll();
        mEnv = new Garrimex.Text.Environment(32, TextAlignment.Left, -1f, -1f, 0.8f);
    }

    /// <summary>
    /// 表示状態
    /// </summary>
    public bool Flag { get; set; }

    /// <summary>
    /// ロード
    /// </summary>
    public void Load()
    {
        // Slots stay null until their async callbacks fire, so Init, DispOn, DispOff and Disp all
        // need both players loaded.
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];

        // Init instantiates these two models by the same paths.
        Loader.Model.CreateAsync("Model/UniverseMap/universe");
        Loader.Model.CreateAsync("Model/UniverseMap/ObservationPointSet");

        Loader.Atlas.CreateAsync(
            "Atlas/Observation",
            (Garrimex.Atlas at) => { mAtlas = at; }
        );

        // Both AE players draw from the Observation atlas, and each callback fills its slot by
        // AEDATA index.
        Loader.AePlayer.CreateAsync(
            "Ae/ObservationBase", "Atlas/Observation",
            (Garrimex.AePlayer ae) => { mAe[(int)AEDATA.BASE] = ae; }
        );
        Loader.AePlayer.CreateAsync(
            "Ae/ObservationCompass", "Atlas/Observation",
            (Garrimex.AePlayer ae) => { mAe[(int)AEDATA.COMPASS] = ae; }
        );

        // ドラム初期化
        mDrum = new UIDrumroll();
        mDrum.Load();
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // 状態初期化
        mState = STATE.IDLE;

        // ドラム初期化
        mDrum.Init();

        // リソースの量初期化
        mAe[(int)AEDATA.BASE]["Raremetal"].String = UserData.UserOvservation.Raremetal.ToString();
        // The named text fields of the base AE hold the chosen amount for each resource.
        mAe[(int)AEDATA.BASE]["Photon"].String = UserData.UserOvservation.Photon.ToString();
        mAe[(int)AEDATA.BASE]["Graviton"].String = UserData.UserOvservation.Graviton.ToString();
        mAe[(int)AEDATA.BASE]["Nanomachine"].String = UserData.UserOvservation.Nanomachine.ToString();
        // DispOn and the drum OK callback fall back to this white when the stock is sufficient.
        mDefaultCol = Color.white;

        // ユニバースインスタンス生成
        mUniverse = Loader.Model.CreateInstance("Model/UniverseMap/universe").AddComponent<Universe>();
        // The universe starts disabled, and DispOn enables it.
        mUniverse.Enable = false;
        // 指定星名称生成
        GameObject SetStarObj = Loader.Model.CreateInstance("Model/UniverseMap/ObservationPointSet");
        // Parenting the point set under the universe makes the markers turn with it, so
        // DispStarName reads their rotated world positions.
        SetStarObj.transform.SetParent(mUniverse.transform);
        // GetComponentsInChildren also returns the set's own root transform, so that object is
        // iterated in DispStarName too.
        mStarNameObj = SetStarObj.GetComponentsInChildren<Transform>();

        // The stored direction becomes the universe's Y rotation, which drives Deg and the clock
        // below.
        mUniverse.gameObject.transform.localEulerAngles = new Vector3(0f, UserData.UserOvservation.Direction, 0f);

        // 時分秒の取得
        GameCalc.DegreeToRightAscension(mUniverse.Deg, out mHms);
        // 時分秒表示
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "H", mAtlas, "Observation", 2, mHms[0], true, true);
        // Hours, minutes and seconds go into the H, M and S fields as two-digit numbers.
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "M", mAtlas, "Observation", 2, mHms[1], true, true);
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "S", mAtlas, "Observation", 2, mHms[2], true, true);
    }

    /// <summary>
    /// 破棄
    /// </summary>
    public void Delete()
    {
        // Callbacks are dropped first so nothing reaches the owner during teardown.
        OnObservation = null;
        OnReturn = null;

        if (mDrum != null)
        {
            mDrum.Delete();
            mDrum = null;
        }
        // The null checks let Delete run even if Load never finished, or run a second time.
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }

        if (mUniverse != null)
        {
            Garrimex.UnityEx.Delete(mUniverse.gameObject);
            mUniverse = null;
        }

        // Closes any yes/no box that Main may have left open.
        MessageBox.Delete(false);
    }

    /// <summary>
    /// Obsマップ表示をON
    /// </summary>
    public void DispOn()
    {
        // Observation状態表示
        Flag = true;

        // 時分秒の取得
        GameCalc.DegreeToRightAscension(mUniverse.Deg, out mHms);
        // 時分秒表示
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "H", mAtlas, "Observation", 2, mHms[0], true, true);
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "M", mAtlas, "Observation", 2, mHms[1], true, true);
        AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "S", mAtlas, "Observation", 2, mHms[2], true, true);

        // The compass is paused, and its frame is set from the whole degrees of Deg, so Deg 90.7
        // shows frame 90.
        mAe[(int)AEDATA.COMPASS].Play();
        mAe[(int)AEDATA.COMPASS].Pause = true;
        mAe[(int)AEDATA.COMPASS].Frame = (int)mUniverse.Deg;

        mAe[(int)AEDATA.BASE].Play();

        mUniverse.DispOn();
        mUniverse.Enable = true;

        mState = STATE.IDLE;

        // Each resource field is refreshed from the saved amount and turns red when stock Now is
        // below it. For example, a stock of 80 against a chosen 100 shows red.
        foreach (string resource in ResourceList.Keys)
        {
            Color col = mDefaultCol;

            switch (resource)
            {
                case "Raremetal":
                    mAe[(int)AEDATA.BASE][resource].String = UserData.UserOvservation.Raremetal.ToString();
                    if (UserData.Resource[ResourceList[resource]].Now < UserData.UserOvservation.Raremetal)
                    {
                        col = Color.red;
                    }
                    break;
                case "Photon":
                    mAe[(int)AEDATA.BASE][resource].String = UserData.UserOvservation.Photon.ToString();
                    if (UserData.Resource[ResourceList[resource]].Now < UserData.UserOvservation.Photon)
                    {
                        col = Color.red;
                    }
                    break;
                case "Graviton":
                    mAe[(int)AEDATA.BASE][resource].String = UserData.UserOvservation.Graviton.ToString();
                    if (UserData.Resource[ResourceList[resource]].Now < UserData.UserOvservation.Graviton)
                    {
                        col = Color.red;
                    }
                    break;
                case "Nanomachine":
                    mAe[(int)AEDATA.BASE][resource].String = UserData.UserOvservation.Nanomachine.ToString();
                    if (UserData.Resource[ResourceList[resource]].Now < UserData.UserOvservation.Nanomachine)
                    {
                        col = Color.red;
                    }
                    break;
            }

            // The colour is written on every pass, so a field that was red goes back to white once
            // stock suffices.
            mAe[(int)AEDATA.BASE][resource].Color = col;
        }
    }

    /// <summary>
    /// Obsマップ表示をOFF
    /// </summary>
    public void DispOff()
    {
        // Obsv状態フラグ
        Flag = false;

        // エフェクトの停止
        mAe[(int)AEDATA.BASE].Stop();
        // Stopping both players and disabling the universe also hides the star names, because
        // DispStarName returns early.
        mAe[(int)AEDATA.COMPASS].Stop();

        // Unierseを非表示にする
        mUniverse.DispOff();
        mUniverse.Enable = false;

        // ステータスデフォルト設定
        mState = STATE.NONE;
    }

    /// <summary>
    /// 使用するリソースの量取得
    /// </summary>
    public int GetResource(RESOURCE_TYPE type)
    {
        // Maps the enum to the text-field key used throughout the class.
        string name = string.Empty;
        switch (type)
        {
            case RESOURCE_TYPE.GRAVITON:
                name = "Graviton";
                break;
            case RESOURCE_TYPE.PHOTON:
                name = "Photon";
                break;
            case RESOURCE_TYPE.RAREMETAL:
                name = "Raremetal";
                break;
            case RESOURCE_TYPE.NANOMACHINE:
                name = "Nanomachine";
                break;
        }

        int no;
        // If the text is not a number, TryParse leaves no at 0, so the amount counts as zero.
        int.TryParse(mAe[(int)AEDATA.BASE][name].String, out no);
        return no;
    }

    /// <summary>
    /// 方位計算
    /// </summary>
    /// <returns>方位番号</returns>
    public int GetDirection()
    {
        // マップのY回転角度を方位に変換
        float mapAngle = mUniverse.Deg + 15;
        // The +15 shift centres each 30-degree sector on a multiple of 30. For example, Deg 44
        // gives 59 and sector 1, and Deg 350 gives 365, then 5, then sector 0.
        if (mapAngle > 360.0f)
        {
            mapAngle -= 360;
        }
        int direction = (int)(mapAngle / 30.0f);

        return direction;
    }

    /// <summary>
    /// 描画
    /// </summary>
    public void Disp()
    {
        // レイヤー変更
        Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);

        // Drawn in this order so the drum ends up on top of the star labels, then the layer goes
        // back to MAIN.
        mAe[(int)AEDATA.BASE].Disp();
        mAe[(int)AEDATA.COMPASS].Disp();
        DispStarName();
        mDrum.Disp();

        // レイヤー変更
        Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
    }

    /// <summary>
    /// 星テキスト表示
    /// </summary>
    void DispStarName()
    {
        // 有効時
        if (mUniverse.Enable == false || mStarNameObj == null)
        {
            // While the universe is disabled (drum or message box open), no labels are drawn.
            return;
        }

        // 星テキストは既に何個表示されているか
        int star_text_count = 0;
        foreach (Transform s in mStarNameObj)
        {
            // 裏にある星は表示しない
            if (s.position.z <= 0)
            {
                // Markers at world z of 0 or less are skipped.
                continue;
            }

            // ワールド座標をスクリーン座標に変換
            Vector2 fStarPos = (Vector2)mUniverse.mCamera.WorldToScreenPoint(s.position);
            // スクリーン座標をSX座標に変換
            Vector2 sStarPos = Dalrenex.Utility.UnityToSxPosition(fStarPos);

            // X座標が-320~320の範囲外は表示しない
            if (sStarPos.x <= -STARNAME_DISP_X || STARNAME_DISP_X <= sStarPos.x)
            {
                // Only stars whose converted x lies strictly between -320 and 320 get a label.
                continue;
            }

            // 文字を描きたい箇所を算出
            Vector2 textPos = new Vector2(STARNAME_OFFSET.x, STARNAME_OFFSET.y - star_text_count++ * 48);

            // 線1箇所目
            Vector2 linePos1 = new Vector2(sStarPos.x - 100, textPos.y);

            // Labels stack from (-800, 300), moving 48 down for each star already labelled, so the
            // third labelled star sits at y 204. The leader line runs horizontally to 100 left of
            // the star, then diagonally to it.
            Garrimex.Fig.Line.Disp(textPos.x, textPos.y, linePos1.x, linePos1.y, Color.white);
            Garrimex.Fig.Line.Disp(linePos1.x, linePos1.y, sStarPos.x, sStarPos.y, Color.white);
            // The label text is looked up in SysTexts by the marker object's name and raised 2
            // above the line.
            Garrimex.Text.Disp(OriginData.SysTexts[s.name], textPos.x, textPos.y + 2, mEnv);
        }

    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Main()
    {
        // State transitions here and in the callbacks decide which input is live each frame.
        switch (mState)
        {
            case STATE.NONE:
                break;

            // Reached after a "no" in the message box: the universe is re-enabled and the state
            // returns to IDLE.
            case STATE.MES_BOX:
                //Universeを有効にする
                mUniverse.Enable = true;
                mState = STATE.IDLE;
                break;

            // 待機
            case STATE.IDLE:
                // 時分秒の取得
                int[] hms;
                // Compares with the cached mHms so only changed digits are redrawn.
                GameCalc.DegreeToRightAscension(mUniverse.Deg, out hms);
                if (hms[0] != mHms[0])
                {
                    // 時表示
                    AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "H", mAtlas, "Observation", 2, hms[0], true, true);
                }
                if (hms[1] != mHms[1])
                {
                    // 分表示
                    AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "M", mAtlas, "Observation", 2, hms[1], true, true);
                }
                if (hms[2] != mHms[2])
                {
                    // 秒表示
                    AeNumberUtils.SetAeNumber(mAe[(int)AEDATA.BASE], "S", mAtlas, "Observation", 2, hms[2], true, true);
                }

                mHms = hms;
                // 方位の更新
                mAe[(int)AEDATA.COMPASS].Frame = (int)mUniverse.Deg;

                // リソースボタンがタップされたか
                foreach (string resource in ResourceList.Keys)
                {
                    // Each resource button is the resource key plus "Btn".
                    if (mAe[(int)AEDATA.BASE][resource + "Btn"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        int num;
                        // The drum opens preset to the amount currently shown, and its maximum is
                        // read live from stock each time MaxNum is called.
                        int.TryParse(mAe[(int)AEDATA.BASE][resource].String, out num);
                        mDrum.SetNumberAll(num);
                        mDrum.MaxNum = () => { return UserData.Resource[ResourceList[resource]].Now; };
                        mDrum.Play();

                        // The return button is switched off while the drum is open, and both drum
                        // callbacks switch it back on.
                        MainMenu.TEvParam("ReturnButton", false, false, false);

                        mDrum.OnTapOK = () =>
                        {
                            int amount = DEFAULT_RESOURCE;

                            MainMenu.TEvParam("ReturnButton", true, true, true);
                            mDrum.Stop();
                            mState = STATE.IDLE;

                            // 数値変更
                            Color col = mDefaultCol;
                            // The colour is judged on the unclamped number. With a stock of 250
                            // and a pick of 300 the field turns red, and 300 is still saved.
                            if (mDrum.GetNumber() > mDrum.MaxNum() || mDrum.MaxNum() < DEFAULT_RESOURCE)
                            {
                                col = Color.red;
                            }

                            mAe[(int)AEDATA.BASE][resource].Color = col;

                            // 使用するリソース量を上下限に収める
                            if (mDrum.GetNumber() < MIN_RESOURCE)
                            {
                                amount = MIN_RESOURCE;
                            }
                            else if (mDrum.GetNumber() > MAX_RESOURCE)
                            {
                                amount = MAX_RESOURCE;
                            }
                            else
                            {
                                amount = mDrum.GetNumber();
                            }

                            // The clamped amount is shown and saved to UserOvservation. For
                            // example, 50 becomes 100, 1500 becomes 1000, and 420 stays 420.
                            mAe[(int)AEDATA.BASE][resource].String = amount.ToString();

                            mUniverse.Enable = true;

                            switch (resource)
                            {
                                case "Graviton":
                                    UserData.UserOvservation.Graviton = amount;
                                    break;
                                case "Photon":
                                    UserData.UserOvservation.Photon = amount;
                                    break;
                                case "Raremetal":
                                    UserData.UserOvservation.Raremetal = amount;
                                    break;
                                case "Nanomachine":
                                    UserData.UserOvservation.Nanomachine = amount;
                                    break;
                            }
                        };
                        // Cancel closes the drum and leaves both the field and the saved amount
                        // unchanged.
                        mDrum.OnTapCancel = () =>
                        {
                            MainMenu.TEvParam("ReturnButton", true, true, true);
                            mDrum.Stop();
                            mState = STATE.IDLE;

                            // Universeを有効にする
                            mUniverse.Enable = true;
                        };

                        // DRUM holds until one of the callbacks sets IDLE, and disabling the
                        // universe hides the star labels meanwhile.
                        mState = STATE.DRUM;

                        //Universeを無効にする
                        mUniverse.Enable = false;
                        // The break leaves the resource loop only, so the main-button check below
                        // still runs in this frame.
                        break;
                    }
                }

                // メインボタンがタップされたか
                if (mAe[(int)AEDATA.BASE]["ObservationMainButton"].Tap)
                {
                    TouchEffect.Se = "Se/sysse0002";

                    // Universe無効
                    mUniverse.Enable = false;

                    // 足りないリソースがあるかチェック
                    if (UserData.Resource[RESOURCE_TYPE.GRAVITON].Now < GetResource(RESOURCE_TYPE.GRAVITON)
                        || UserData.Resource[RESOURCE_TYPE.PHOTON].Now < GetResource(RESOURCE_TYPE.PHOTON)
                        || UserData.Resource[RESOURCE_TYPE.RAREMETAL].Now < GetResource(RESOURCE_TYPE.RAREMETAL)
                        || UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Now < GetResource(RESOURCE_TYPE.NANOMACHINE)
                        )
                    {
                        // Any shortfall between stock and a parsed field amount shows a warning.
                        // "Yes" moves the parent Observation to SHOP, and "no" re-enables the
                        // universe and returns through MES_BOX.
                        mState = STATE.NONE;
                        MessageBox.PlayYesNo(
                            OriginData.SysTexts["OBSERVATION_WARNING_OVER_RES"],
                            () =>
                            {
                                mUniverse.Enable = false;
                                Observation.sObservation.mState = Observation.STATE.SHOP;
                            },
                            () =>
                            {
                                mUniverse.Enable = true;
                                mState = STATE.MES_BOX;
                            }
                        );
                    }
                    else
                    {
                        // NONE freezes Main while the confirm box is open. "Yes" calls
                        // OnObservation if it is set and stays in NONE, while "no" goes through
                        // MES_BOX, which re-enables the universe on the next Main.
                        mState = STATE.NONE;
                        MessageBox.PlayYesNo(
                            OriginData.SysTexts["OBSERVATION_CONFIRM"],
                            () =>
                            {
                                if (OnObservation != null)
                                {
                                    OnObservation();
                                }

                                mUniverse.Enable = false;

                                mState = STATE.NONE;
                            },
                            () =>
                            {
                                mUniverse.Enable = false;
                                mState = STATE.MES_BOX;
                            }
                        );
                    }
                }

                break;

            // 数量変更
            case STATE.DRUM:
                // While in DRUM, all input goes to the drum until its OK or Cancel callback runs.
                mDrum.Main();
                break;

        }
    }
}
