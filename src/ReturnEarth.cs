/*
 * Plays a return-to-Earth sequence for up to five characters whose ids sit in the static GirlsGID.
 * ResourceLoad queues a text animation, an environment, and a face model and pod model for each
 * character, and builds three camera cinema players. DispStart resets counters and starts the
 * submarine cinema with the pods as actors. UpdateMain waits for loading, starts BGM and the
 * flagship voice, then calls MainFunc every frame. MainFunc steps from Submarine to Profile, once
 * per character, counting mNumber down and typing the text, then to Injection. Injection picks the
 * next room or scene from the current scene name and clears GirlsGID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Scene room that shows the sequence; UpdateMain drives it through MainFunc.
/// </summary>
public class ReturnEarth : BaseRoom
{
    #region 列挙体
    // シーン内の状態
    private enum STEP
    {
        /// <summary>
        /// INIT waits for loading and sets up audio, MAIN runs MainFunc each frame, and END idles.
        /// </summary>
        INIT,
        MAIN,
        END,
    }

    // 演出データ
    private enum CINEMADATA
    {
        /// <summary>
        /// Each value indexes mReturnEarthCinema, and MAX sets the array size.
        /// </summary>
        SUBMARINE,
        PROFILE,
        INJECTION,
        MAX,
    }
    private enum AEDATA
    {
        /// <summary>
        /// TEXT indexes mAe, and MAX sets its size.
        /// </summary>
        TEXT,
        MAX,
    }
    #endregion

    #region Field
    // 現在のステップ
    private STEP mStep;
    // メインの処理
    private Action MainFunc;
    // 可変オブジェクト
    private GameObject[] mGirlsFace;
    /// <summary>
    /// Both arrays are sized from mNumber after the cap to mMemberMax. Load callbacks fill their
    /// slots asynchronously.
    /// </summary>
    private GameObject[] mCapsule;
    private CinemaPlayer[] mReturnEarthCinema;
    // 共通オブジェクト
    private GameObject mCommonEnv;
    // 表示数
    private int mNumber;
    /// <summary>
    /// Number of characters of mText shown so far. TextSetting sets it back to 0 for each profile.
    /// </summary>
    private int mCount;
    private string mText;
    private float mInterval;
    /// <summary>
    /// Delay per typed character. 0.05 s gives about 20 characters per second, scaled by
    /// Time.deltaTime.
    /// </summary>
    private float mTime = 0.05f;

    private int mMemberMax = 5;
    /// <summary>
    /// Filled by other code before ResourceLoad. Both Injection and DispEnd clear it.
    /// </summary>
    public static List<string> GirlsGID = new List<string>();
    public static string FlagShipGID { get; set; }
    #endregion
    #region FlowControll

    protected override void Init() { }
    protected override void Quit() { }

    protected override void UpdateMain()
    {
        if (IsActive)
        {
            switch (mStep)
            {
                case STEP.INIT:
                    // リソースロード中は入らない
                    if (BaseLoader.IsBusy)
                    {
                        break;
                    }
                    // The sequence always starts with the submarine cinema.
                    MainFunc = Submarine;

                    BgmPlayer.Play("Bgm/bgm008", 0.5f, true);

                    // The flagship voice plays only when a flagship id has been set.
                    if (FlagShipGID != null)
                        SoundUtil.PlayGirlsVoice(FlagShipGID, "BTL_SPACEBURIAL");

                    mStep = STEP.MAIN;
                    break;

                case STEP.MAIN:
                    if (MainFunc != null)
                    {
                        MainFunc();
                    }
                    break;

                case STEP.END:
                    break;
            }
        }
    }

    #endregion

    #region リソース
    public override void ResourceLoad()
    {
        mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
        // The callback stores the player in its slot once loading completes.
        Loader.AePlayer.CreateAsync("Ae/ReturnEarthText", null, (Garrimex.AePlayer ap) =>
        {
            mAe[(int)AEDATA.TEXT] = ap;
        });
        Loader.Model.CreateAsync("Model/Env/ReturnEarthEnv", (AssetBundle ab) =>
        {
            mCommonEnv = Loader.Model.CreateInstance("Model/Env/ReturnEarthEnv");
        }, true);

        mReturnEarthCinema = new CinemaPlayer[(int)CINEMADATA.MAX];
        mReturnEarthCinema[(int)CINEMADATA.SUBMARINE] = new CinemaPlayer("Model/Camera/ReturnEarth_Submarine");
        mReturnEarthCinema[(int)CINEMADATA.PROFILE] = new CinemaPlayer("Model/Camera/ReturnEarth_Profile");
        mReturnEarthCinema[(int)CINEMADATA.INJECTION] = new CinemaPlayer("Model/Camera/ReturnEarth_Injection");

        // Capped at mMemberMax. With 7 ids, only the first 5 get faces and pods.
        mNumber = GirlsGID.Count;
        DataVoices.LoadAsync(FlagShipGID);

        if (GirlsGID.Count > 0)
        {
            if (mNumber > mMemberMax)
            {
                mNumber = mMemberMax;
            }
            mGirlsFace = new GameObject[mNumber];
            mCapsule = new GameObject[mNumber];
            for (int i = 0; i < mNumber; i++)
            {
                // The copy gives each callback its own index. The for variable i is shared across
                // iterations, so capturing it directly would leave every callback with the final
                // value.
                int j = i;
                var gid = GirlsGID[j];
                Loader.Model.CreateAsync("Model/ReturnEarth/" + gid, (AssetBundle a) =>
                {
                    mGirlsFace[j] = Loader.Model.CreateInstance("Model/ReturnEarth/" + gid);
                }, true);
                Loader.Model.CreateAsync("Model/Effect/Pod_low", (AssetBundle a) =>
                {
                    mCapsule[j] = Loader.Model.CreateInstance("Model/Effect/Pod_low");
                }, true);
            }
        }
    }

    public override void ResourceDelete()
    {
        if (mAe != null)
        {
            for (int a = 0; a < mAe.Length; a++)
            {
                // Each slot filled by ResourceLoad is deleted, then the array is released.
                mAe[a].Delete();
                mAe[a] = null;
            }
            mAe = null;
        }

        if (mReturnEarthCinema != null)
        {
            for (int a = 0; a < mReturnEarthCinema.Length; a++)
            {
                mReturnEarthCinema[a].Delete();
                mReturnEarthCinema[a] = null;
            }
            mReturnEarthCinema = null;
        }

        if (mGirlsFace != null)
        {
            for (int a = 0; a < mGirlsFace.Length; a++)
            {
                Garrimex.UnityEx.Delete(mGirlsFace[a]);
                mGirlsFace[a] = null;
            }
            mGirlsFace = null;
        }

        if (mCapsule != null)
        {
            for (int a = 0; a < mCapsule.Length; a++)
            {
                Garrimex.UnityEx.Delete(mCapsule[a]);
                mCapsule[a] = null;
            }
            mCapsule = null;
        }

        if (mCommonEnv != null)
        {
            GameObject.Destroy(mCommonEnv);
            mCommonEnv = null;
        }
    }
    #endregion

    #region Item使用
    // WipeIn_Black使用
    public override void DispStart()
    {
        // Resets the step and typing counter so the sequence can replay from INIT.
        mStep = STEP.INIT;
        IsActive = true;
        mCount = 0;
        for (int i = 0; i < mReturnEarthCinema.Length; i++)
        {
            mReturnEarthCinema[i].Init();
        }
        // Fades in from black and keeps the transition looping while the cinemas play.
        TransSingle.Trans.In(CinemaDirector.Transition.Mode.BLACK_FADE);
        TransSingle.Trans.Loop();
        mReturnEarthCinema[(int)CINEMADATA.SUBMARINE].Play();
        for (int i = 0; i < GirlsGID.Count && i < mCapsule.Length; i++)
        {
            // Pods are bound to actor slots Main0, Main1 and so on, up to the number of loaded
            // pods.
            mReturnEarthCinema[(int)CINEMADATA.SUBMARINE].RegistActor(string.Format("Main{0}", i), mCapsule[i]);
        }
    }

    // WipeOut_Black使用
    public override void DispEnd()
    {
        GirlsGID.Clear();
        SetActive(false);
        IsActive = false;
    }

    public override void UpdateStart()
    {
        SetActive(true);
        IsActive = true;
        ChangeRoom = -1;
        ChangeScene = null;
    }

    public override void UpdateEnd()
    {
        SetActive(false);
        IsActive = false;
        ChangeRoom = -1;
        ChangeScene = null;
    }
    #endregion
    #region 演出
    private void Submarine()
    {
        // Runs the first profile only after the submarine cinema has finished.
        if (!mReturnEarthCinema[(int)CINEMADATA.SUBMARINE].IsPlay)
        {
            // The decrement comes first so mNumber becomes a valid index. With 3 characters, the
            // profiles show indices 2, 1 and then 0, in reverse list order.
            mNumber--;
            mReturnEarthCinema[(int)CINEMADATA.SUBMARINE].Stop();
            mReturnEarthCinema[(int)CINEMADATA.PROFILE].Play();
            mReturnEarthCinema[(int)CINEMADATA.PROFILE].RegistActor("Main0", mGirlsFace[mNumber]);
            mText = TextSetting(mNumber);
            mAe[(int)AEDATA.TEXT].Play();
            MainFunc = Profile;
        }
    }
    private void Profile()
    {
        if (mAe != null)
        {
            // The text animation is drawn on the FRONT layer, then the layer goes back to MAIN.
            Garrimex.Graphic.SetLayer(Garrimex.Layer.FRONT);
            mAe[(int)AEDATA.TEXT].Disp();
            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
        }
        // Typewriter effect: each time mInterval runs out, one more character appears. mInterval
        // starts at 0, so the first character shows on the first frame, and a 10-character text is
        // complete after about 0.5 s.
        if (mText.Length > mCount)
        {
            mInterval -= Time.deltaTime;
            if (mInterval <= 0.0f)
            {
                mInterval = mTime;
                if (mText.Length <= mCount)
                {
                    mCount = mText.Length - 1;
                }

                // mCount 0 shows the first character, so the text stays one character ahead of the
                // count.
                string text = mText.Substring(0, mCount + 1);

                mAe[(int)AEDATA.TEXT]["Font"].Environment.EdgeCol = Color.white;
                mAe[(int)AEDATA.TEXT]["Font"].String = text;
                mCount++;
            }
        }
        if (!mReturnEarthCinema[(int)CINEMADATA.PROFILE].IsPlay)
        {
            // mNumber greater than 0 means characters remain. The next profile restarts the same
            // cinema with the next face and new text.
            if (mNumber > 0)
            {
                mNumber--;
                mAe[(int)AEDATA.TEXT].Stop();

                mReturnEarthCinema[(int)CINEMADATA.PROFILE].Stop();
                mReturnEarthCinema[(int)CINEMADATA.PROFILE].Play();
                mReturnEarthCinema[(int)CINEMADATA.PROFILE].RegistActor("Main0", mGirlsFace[mNumber]);

                mText = TextSetting(mNumber);
                mAe[(int)AEDATA.TEXT].Play();
            }
            else
            {
                mReturnEarthCinema[(int)CINEMADATA.SUBMARINE].Stop();
                mReturnEarthCinema[(int)CINEMADATA.INJECTION].Play();
                // Once the last profile ends, the pods are bound again, this time to the injection
                // cinema.
                for (int i = 0; i < GirlsGID.Count && i < mCapsule.Length; i++)
                {
                    mReturnEarthCinema[(int)CINEMADATA.INJECTION].RegistActor(string.Format("Main{0}", i), mCapsule[i]);
                }
                MainFunc = Injection;
            }
        }
    }
    private void Injection()
    {
        // Finishes the sequence once the injection cinema has stopped playing.
        if (!mReturnEarthCinema[(int)CINEMADATA.INJECTION].IsPlay)
        {
            mReturnEarthCinema[(int)CINEMADATA.INJECTION].Stop();
            mStep = STEP.END;

            // In MissionMap, ChangeRoom becomes 5 only after the server flag read calls back. In
            // CCC, ChangeScene is set. Any other scene gets neither.
            if (Garrimex.SceneManager.SceneName == "MissionMap")
            {
                UserData.UFlag.ServerRead(() =>
                  {
                      ChangeRoom = 5;
                  });
            }
            else if (Garrimex.SceneManager.SceneName == "CCC")
            {
                ChangeScene = "CCC";
            }

            // Clearing the ids means a later run needs a fresh list.
            GirlsGID.Clear();
        }
    }
    #endregion

    #region ヘルパー
    private string TextSetting(int number)
    {
        // Setting mCount to 0 makes each new profile start typing from its first character.
        mCount = 0;
        string name = string.Empty;
        string starSystem = string.Empty;
        string aeText = string.Empty;
        if (GirlsGID != null)
        {
            var gid = GirlsGID[number];
            name = OriginData.Girls[gid].Name;
            starSystem = OriginData.Girls[gid].StarSystem;
            aeText = OriginData.SysTexts["RETURN_EARTH_TEXT"];
        }
        // Builds "Name[StarSystem]", a line break, then the shared system text.
        return name + "[" + starSystem + "]" + "\n" + aeText;
    }
    #endregion
}
