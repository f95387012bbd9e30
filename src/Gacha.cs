/*
 * Controls the gacha scene, which holds several rooms set in the inspector and runs one of them at
 * a time. Start loads the top and side menus, registers their touch events and begins loading the
 * background. UpdateMain then steps through INIT, LOAD, FIN, GAME, END and FOUT, and from FOUT
 * either goes back to INIT for another room or to QUIT to load a different scene. The static
 * NextRoom, NextScene and Step carry these choices between frames and across scene loads: a caller
 * may set NextRoom before the scene starts, and the active room asks to move on through ChangeRoom
 * and ChangeScene. The background player is drawn every frame at any step.
 */
using UnityEngine;
using System.IO;
using UnityEngine.Events;
using Garrimex;
using LitJson;

public class Gacha : BaseScene
{
    #region scene

    public static ROOM NextRoom;
    public static string NextScene;
    /// <summary>
    /// Each entry ties a menu layer to the scene it leads to and the step to jump to when tapped.
    /// ReturnButton has no scene and is handled separately in GAME, where it calls the room's
    /// ReturnEnd.
    /// </summary>
    private static MainMenu.TEv[] sTouchEv =
    {
        new MainMenu.TEv(MainMenu.TYPE.TOP,"ReturnButton",null,(int)STEP.NONE,false,false,false),
        new MainMenu.TEv(MainMenu.TYPE.TOP,"CccButton",  "CCC",     (int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP,"MenuButton",  "SubMenu",(int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP,"MenuMessage", "Mail",(int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP,"ResourceButton","Shop",(int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP,"StarBadgeButton","StarBadgeShop",(int)STEP.END,true, true, true),

        new MainMenu.TEv(MainMenu.TYPE.MAIN,"ShopButton",   "Shop",  (int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"SortieButton", "Sortie",(int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"TeamButton",   "Team",  (int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"FactoryButton","Factory",(int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"StarLobbyButton","StarLobby", (int)STEP.END,true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"GachaButton",  "Gacha", (int)STEP.END,true, false, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN,"QuestButton",  "Quest", (int)STEP.END,true, true, true),

    };

    /// <summary>
    /// NONE means no room change is pending. A room's ChangeRoom integer is cast to this enum, so
    /// these values must match what the rooms return.
    /// </summary>
    public enum ROOM
    {
        NONE = -1,
        TOP,
        OBSERVATION,
        GET_STARGIRL,
        GG_TOP,
        GG_RESULT,
        MATERIAL_TOP,
        MATERIAL_RESULT,
        EVENT_TOP,
        EVENT_RESULT,
        GACHA_CINEMA,
    };

    [SerializeField] private GachaTop mTop;
    [SerializeField] private Observation mObservation;
    [SerializeField] private GetStarGirlRoom mGetStarGirl;
    [SerializeField] private GachaTopGG mTopGG;
    [SerializeField] private GachaResultGG mResultGG;
    [SerializeField] private GachaTopMaterial mTopMaterial;
    [SerializeField] private GachaResultMaterial mResultMaterial;
    [SerializeField] private GachaTopEv mTopEv;
    [SerializeField] private GachaResultEvent mResultEvent;
    [SerializeField] private GachaCinemaRoom mGachaCinema;

    //ルーム
    //仕分け
    public bool UseLoader;
    /// <summary>
    /// The room now running. It is chosen from NextRoom at each INIT and drives the Open,
    /// DispStart, UpdateStart, UpdateEnd, DispEnd and Close calls.
    /// </summary>
    private BaseRoom mRoom;

    public static STEP Step { get; private set; }
    public static string sSubSceneName { get; private set; }

    // 初期化
    private void Start()
    {
        Step = STEP.INIT;
        NextScene = null;
        UseLoader = true;
        this.mRoom = null;

        // NextRoom is static and keeps its value across scene loads, so a caller can choose the
        // entry room. If no room was requested, the scene opens the top room.
        if (NextRoom == ROOM.NONE)
        {
            NextRoom = ROOM.TOP;
        }

        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
        MainMenu.TEvSet(Gacha.sTouchEv);
        MainMenu.TEvParam("ReturnButton", false, false, false);
        MainMenu.TEvParam("GachaButton", true, false, true);

        Loader.Atlas.CreateAsync("Atlas/Menu_Bg", null);
        // The background player is created asynchronously, so mAeBg stays null until the callback
        // runs. The per-frame draw at the end of UpdateMain checks for null because of this.
        Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg",
            (ap) =>
            {
                this.mAeBg = ap;
            });

        // Banner images are fetched from a remote base path and cached in the temporary data
        // folder.
        mBunnerManager = new BannerTextureManager("https://cdn.banner-host.example/production/banner/", Garrimex.File.TempDataPath);
    }
    public enum STEP
    {
        NONE = 0,
        INIT,
        LOAD,
        FIN,
        GAME,
        END,
        FOUT,
        QUIT,
    };

    #endregion

    #region back
    // 背景用
    private Garrimex.AePlayer mAeBg;
    #endregion

    #region ガチャ

    BannerTextureManager mBunnerManager;


    /// <summary>
    /// Releases the banner cache, the background atlas and player, and then every loader cache
    /// before the base teardown.
    /// </summary>
    public override void OnDestroy()
    {
        if (mBunnerManager != null)
        {
            mBunnerManager.Delete();
            mBunnerManager = null;
        }

        Loader.Atlas.Clear("Atlas/Menu_Bg");
        if (mAeBg != null)
        {
            mAeBg.Delete();
        }
        this.mAeBg = null;

        BaseLoader.ClearAll();
        base.OnDestroy();
    }

    public override void UpdateMain()
    {

        switch (Step)
        {
            case STEP.INIT:
                MainMenu.Enable = true;
                switch (NextRoom)
                {
                    case ROOM.TOP: this.mRoom = this.mTop; break;
                    case ROOM.OBSERVATION: this.mRoom = this.mObservation; break;
                    // The star girl room and the cinema room run with the side menu disabled.
                    // Every other room turns it back on at the start of INIT.
                    case ROOM.GET_STARGIRL: this.mRoom = this.mGetStarGirl; MainMenu.Enable = false; break;
                    case ROOM.GG_TOP: this.mRoom = this.mTopGG; break;
                    case ROOM.GG_RESULT: this.mRoom = this.mResultGG; break;
                    case ROOM.MATERIAL_TOP: this.mRoom = this.mTopMaterial; break;
                    case ROOM.MATERIAL_RESULT: this.mRoom = this.mResultMaterial; break;
                    case ROOM.EVENT_TOP: this.mRoom = this.mTopEv; break;
                    case ROOM.EVENT_RESULT: this.mRoom = this.mResultEvent; break;
                    case ROOM.GACHA_CINEMA: this.mRoom = this.mGachaCinema; MainMenu.Enable = false; break;
                    default: break;
                }
                sSubSceneName = NextRoom.ToString();
                // NextRoom is cleared once it has been used, so in GAME a value other than NONE
                // only means a new request from the room.
                NextRoom = ROOM.NONE;
                this.mRoom.Open();

                MainMenu.CheckNotice(null);
                Step = STEP.LOAD;
                break;
            case STEP.LOAD:
                //待機
                if (BaseAPI.IsBusy == false &&
                    !BaseLoader.IsBusy &&
                    !ConnectingIcon.IsActive)

                {
                    // LOAD waits until the API, the loader and the connecting icon are all idle.
                    // It then shows the menus and the background and starts the room's display.
                    BaseLoader.Complete();
                    MainMenu.Play(MainMenu.TYPE.TOP, Layer.FRONT);
                    MainMenu.Play(MainMenu.TYPE.MAIN, Layer.FRONT);

                    if (this.mAeBg.Active == false)
                    {
                        this.mAeBg.Play();
                    }
                    this.mRoom.DispStart();
                    // The cached Ae binaries and players are cleared only after the room has
                    // started displaying.
                    Loader.AeBinary.Clear(true);
                    Loader.AePlayer.Clear();
                    // A false UseLoader means the last exit faded the screen out instead of
                    // showing the loading screen, so the screen is faded back in here.
                    if (UseLoader == false)
                    {
                        Garrimex.Fade.In(0.5f);
                    }
                    Step = STEP.FIN;
                }
                break;
            case STEP.FIN:
                // The room's update starts only after both the fade and the loading screen have
                // finished.
                if (Garrimex.Fade.Check() == false &&
                    Loader.Screen.IsWait == false)
                {
                    Loader.Screen.Off();
                    this.mRoom.UpdateStart();
                    Step = STEP.GAME;
                }
                break;
            case STEP.GAME:
                if (BaseAPI.IsBusy == false)
                {
                    if (!BaseLoader.IsBusy)
                    {
                        // A menu tap takes priority over any request from the room in the same
                        // frame. Every entry except ReturnButton gives STEP.END as its parameter.
                        MainMenu.TEv ev = MainMenu.Tap(true);
                        if (ev != null)
                        {
                            if (ev.TouchLayer == "ReturnButton")
                            {
                                this.mRoom.ReturnEnd();
                            }
                            else
                            {
                                NextScene = ev.SceneNext;
                                UseLoader = ev.UseLoader;
                                Step = (STEP)ev.Parameter;
                                this.mRoom.UpdateEnd();
                            }
                        }
                        else
                        {
                            // With no menu tap, the room's requests are checked every frame. A
                            // room change is checked before a scene change, and both first choose
                            // the loading screen.
                            NextScene = this.mRoom.ChangeScene;
                            NextRoom = (ROOM)this.mRoom.ChangeRoom;

                            if (NextRoom != ROOM.NONE)
                            {
                                UseLoader = true;
                                this.mRoom.UpdateEnd();
                                Step = STEP.END;
                            }
                            else if (string.IsNullOrEmpty(NextScene) == false)
                            {
                                UseLoader = true;
                                this.mRoom.UpdateEnd();
                                Step = STEP.END;
                            }
                        }
                    }
                }
                break;
            case STEP.END:
                //次シーンが決定していたらロード
                if (NextScene != null)
                {
                    if (UseLoader)
                    {
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }
                    else
                    {
                        Garrimex.Fade.Out(0.5f);
                    }
                }
                //ルームの変更をチェック
                else if (
                    NextRoom == ROOM.GET_STARGIRL || this.mRoom == this.mGetStarGirl ||
                    NextRoom == ROOM.GACHA_CINEMA || this.mRoom == this.mGachaCinema ||
                    (this.mRoom == this.mTopEv && NextRoom == ROOM.EVENT_RESULT)
                    )
                {
                    UseLoader = false;
                    Garrimex.Fade.Out(0.5f);
                }
                // END always moves on to FOUT in the same frame, after starting whatever
                // transition it chose.
                Step = STEP.FOUT;
                break;
            case STEP.FOUT:
                if (Garrimex.Fade.Check() == false)
                {
                    // FOUT keeps waiting while the loader is busy, even after the fade has
                    // finished.
                    if (BaseLoader.IsBusy == true) break;
                    // 完全クローズ
                    // シーン終了
                    this.mRoom.DispEnd();
                    // Leaving the scene removes the menu touch events and stops both menus before
                    // the room closes. A room change closes only the room and runs INIT again.
                    if (NextScene != null)
                    {
                        MainMenu.TEvClear();
                        MainMenu.Stop(MainMenu.TYPE.TOP);
                        MainMenu.Stop(MainMenu.TYPE.MAIN);
                        this.mRoom.Close();
                        Step = STEP.QUIT;
                    }
                    // ルーム変更
                    else if (NextRoom != ROOM.NONE)
                    {
                        this.mRoom.Close();
                        Step = STEP.INIT;
                    }
                }
                break;
            case STEP.QUIT:
                SceneManager.LoadScene(NextScene);
                // Step is set to NONE so that no case runs until the next scene's Start resets it.
                Step = STEP.NONE;
                break;
        }

        // The background is drawn on the back layer, and the layer is then set back to MAIN for
        // later drawing.
        if (this.mAeBg != null) { Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK); this.mAeBg.Disp(); Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN); }
    }
    #endregion
}
