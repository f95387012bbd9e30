/*
 * Runs the options scene, where the player changes battle, staging, sound and push-notification
 * settings on four tabs. Start queues the animation players, the menus and a server read of the
 * push flags. UpdateMain then steps through a fixed state machine: wait for loading, initialise,
 * fade in, run the active tab, fade out, and load the next scene. Every setting is written
 * straight into UserData.Option. The static Setting value picks which pair of entries from
 * GameMain and GameDraw runs each frame. Leaving through the menu saves locally and queues a
 * server write of the push flags.
 */
using UnityEngine;

public class Option : Garrimex.BaseScene
{
    /// <summary>
    /// Tab ids. Each value indexes GameMain and GameDraw, and MAX sizes those arrays.
    /// </summary>
    public enum SETTING : int
    {
        BATTLE,
        STAGING,
        SOUND,
        PUSH,
        MAX
    }
    /// <summary>
    /// Static, so the chosen tab carries over to the next time this scene opens; Start only resets
    /// it when it is at or above MAX.
    /// </summary>
    public static SETTING Setting { get; set; }
    /// <summary>
    /// Records which volume was changed this frame (SoundSetting) or which gauge is being dragged
    /// (SoundSlider); NONE means neither.
    /// </summary>
    enum SOUND_SETTING : int
    {
        NONE,
        BGM,
        SE,
        VOICE
    }
    /// <summary>
    /// States of the UpdateMain state machine. The menu entries store STEP.END as an int, and
    /// UpdateMain casts it back.
    /// </summary>
    enum STEP : int
    {
        NONE,
        LOAD,
        INIT,
        FIN,
        GAME,
        END,
        FOUT,
        QUIT,
    }
    /// <summary>
    /// Index of each animation player in mAe; the three SLIDER entries are separate players loaded
    /// from the same asset.
    /// </summary>
    enum AEDATA : int
    {
        BG,
        BASE,
        STAGING,
        SOUND,
        PUSH,
        BATTLE,
        SLIDER_BGM,
        SLIDER_SE,
        SLIDER_VOI,
        MAX
    }

    /// <summary>
    /// Upper bound of a volume value, which is also the slider's animation frame. Volumes run 0 to
    /// 100 and are divided by 100f to give 0.0 to 1.0.
    /// </summary>
    const int MAX_ANIM_FRAME = 100;
    private delegate void SettingFunc();

    /// <summary>
    /// Menu buttons that leave this scene. UpdateMain reads SceneNext, Parameter and UseLoader from
    /// the entry that was tapped; every Parameter here is STEP.END.
    /// </summary>
    static MainMenu.TEv[] sTouchEv = new MainMenu.TEv[]
    {
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ReturnButton",       "SubMenu",      (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "CccButton",          "CCC",          (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuButton",         "SubMenu",      (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "MenuMessage",        "Mail",         (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "ResourceButton",     "Shop",         (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.TOP, "StarBadgeButton",    "StarBadgeShop",(int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "ShopButton",        "Shop",         (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "SortieButton",      "Sortie",       (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "TeamButton",        "Team",         (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "FactoryButton",     "Factory",      (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "StarLobbyButton",   "StarLobby",    (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "GachaButton",       "Gacha",        (int)STEP.END, true, true, true),
        new MainMenu.TEv(MainMenu.TYPE.MAIN, "QuestButton",       "Quest",        (int)STEP.END, true, true, true),
    };

    /// <summary>
    /// Filled asynchronously by the loader callbacks in Start. An entry can be null until STEP.LOAD
    /// finishes, so nothing indexes it before STEP.INIT.
    /// </summary>
    private Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
    /// <summary>
    /// Per-tab update and draw handlers, indexed by SETTING. They are assigned in SettingInit and
    /// called only after it has run.
    /// </summary>
    private SettingFunc[] GameMain = new SettingFunc[(int)SETTING.MAX];
    private SettingFunc[] GameDraw = new SettingFunc[(int)SETTING.MAX];

    /// <summary>
    /// Taken from the first unit of the first team in Start; its GID plays the voice preview when
    /// the voice volume changes.
    /// </summary>
    private HoldGirl mGirlVoice;
    /// <summary>
    /// Set while a gauge is held down, so the final value can be taken from the touch position on
    /// the frame the press ends.
    /// </summary>
    private SOUND_SETTING SoundSlider = SOUND_SETTING.NONE;
    /// <summary>
    /// Cleared at the end of every SettingSoundMain call, so it only carries a change to the
    /// preview step in that same call.
    /// </summary>
    private SOUND_SETTING SoundSetting = SOUND_SETTING.NONE;
    /// <summary>
    /// Working copies of the three volumes; SettingSoundMain writes them back to UserData.Option
    /// and to the slider frames.
    /// </summary>
    private int BgmFrame = 0;
    private int SeFrame = 0;
    private int VoiFrame = 0;
    /// <summary>
    /// Set to 376 in SettingInit. (GageSize - GageBase) is the touch span mapped onto 0 to 100.
    /// </summary>
    private int GageSize;
    /// <summary>
    /// Touch X that maps to volume 0; touch positions are measured from here.
    /// </summary>
    private int GageBase = 74;
    private Garrimex.Atlas mAtlas;

    /// <summary>
    /// LOAD is the entry state; Start sets it again explicitly.
    /// </summary>
    private STEP mStep = STEP.LOAD;
    private string mNextScene;
    /// <summary>
    /// True when the chosen menu entry asks for the loading screen; then END skips its fade-out and
    /// FOUT shows tips.
    /// </summary>
    private bool mUseLoader = false;
    /// <summary>
    /// Guards the draw block in UpdateMain until SettingInit has run, so Disp is never called on
    /// unloaded players.
    /// </summary>
    private bool mDraw = false;

    /// <summary>
    /// Runs once in STEP.INIT after every player has loaded. It binds the handlers, starts the tab
    /// players, loads the saved volumes into the sliders and fills the labels from SysTexts.
    /// Nothing in this class calls it a second time.
    /// </summary>
    private void SettingInit()
    {
        //メインセッティングを初期化
        GameMain[(int)SETTING.STAGING] = SettingStagingMain;
        GameDraw[(int)SETTING.STAGING] = SettingStagingDraw;
        GameMain[(int)SETTING.SOUND] = SettingSoundMain;
        GameDraw[(int)SETTING.SOUND] = SettingSoundDraw;
        GameMain[(int)SETTING.PUSH] = SettingPushMain;
        GameDraw[(int)SETTING.PUSH] = SettingPushDraw;
        GameMain[(int)SETTING.BATTLE] = SettingBattleMain;
        GameDraw[(int)SETTING.BATTLE] = SettingBattleDraw;

        //レイヤー設定
        mAe[(int)AEDATA.SOUND]["BGM"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.SLIDER_BGM]);
        mAe[(int)AEDATA.SOUND]["SE"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.SLIDER_SE]);
        mAe[(int)AEDATA.SOUND]["Voice"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.SLIDER_VOI]);

        mAe[(int)AEDATA.SOUND].Play();

        mAe[(int)AEDATA.STAGING].Play();

        mAe[(int)AEDATA.PUSH].Play();

        mAe[(int)AEDATA.BATTLE].Play();

        SoundSlider = SOUND_SETTING.NONE;
        SoundSetting = SOUND_SETTING.NONE;
        BgmFrame = UserData.Option.BgmVolume;
        // Pause is set before Play and Frame after it, so each slider rests on the frame equal to
        // its volume instead of animating. For example, a saved BgmVolume of 60 shows frame 60.
        mAe[(int)AEDATA.SLIDER_BGM].Pause = true;
        mAe[(int)AEDATA.SLIDER_BGM].Play();
        mAe[(int)AEDATA.SLIDER_BGM].Frame = BgmFrame;
        SeFrame = UserData.Option.SeVolume;
        mAe[(int)AEDATA.SLIDER_SE].Pause = true;
        mAe[(int)AEDATA.SLIDER_SE].Play();
        mAe[(int)AEDATA.SLIDER_SE].Frame = SeFrame;
        VoiFrame = UserData.Option.VoiceVolume;
        mAe[(int)AEDATA.SLIDER_VOI].Pause = true;
        mAe[(int)AEDATA.SLIDER_VOI].Play();
        mAe[(int)AEDATA.SLIDER_VOI].Frame = VoiFrame;
        // Gauge end used by the touch-to-volume mapping. With GageBase 74 the span is 302, and
        // integer division by 100 gives 3.
        GageSize = 376;

        mAe[(int)AEDATA.BATTLE]["BattleCinemaText"].String = OriginData.SysTexts["OPTION_BATTLE_CINEMA_TEXT"];
        mAe[(int)AEDATA.BATTLE]["BattleCinemaUIText"].String = OriginData.SysTexts["OPTION_BATTLE_CINEMAUI_TEXT"];
        mAe[(int)AEDATA.BATTLE]["SPRepeatText"].String = OriginData.SysTexts["OPTION_BATTLE_STARWEAPON_TEXT"];
        mAe[(int)AEDATA.BATTLE]["SpeedCinemaText"].String = OriginData.SysTexts["OPTION_BATTLE_SPEED_TEXT"];

        mAe[(int)AEDATA.STAGING]["GachaText"].String = OriginData.SysTexts["OPTION_PERFORMANCE_GACHA_TEXT"];
        mAe[(int)AEDATA.STAGING]["PowerUpText"].String = OriginData.SysTexts["OPTION_PERFORMANCE_REINFORCE_TEXT"];
        mAe[(int)AEDATA.STAGING]["QualityText"].String = OriginData.SysTexts["OPTION_PERFORMANCE_QUALITY_TEXT"];
        mAe[(int)AEDATA.STAGING]["BloomText"].String = OriginData.SysTexts["OPTION_PERFORMANCE_BLOOM_TEXT1"];
        mAe[(int)AEDATA.STAGING]["HintText"].String = OriginData.SysTexts["OPTION_PERFORMANCE_BLOOM_TEXT2"];

        mAe[(int)AEDATA.SOUND]["BGMText"].String = OriginData.SysTexts["OPTION_SOUND_BGM_TEXT"];
        mAe[(int)AEDATA.SOUND]["SEText"].String = OriginData.SysTexts["OPTION_SOUND_SE_TEXT"];
        mAe[(int)AEDATA.SOUND]["VoiceText"].String = OriginData.SysTexts["OPTION_SOUND_VOICE_TEXT"];

        mAe[(int)AEDATA.PUSH]["AnnounceText"].String = OriginData.SysTexts["OPTION_PUSH_OPERATION_TEXT"];
        mAe[(int)AEDATA.PUSH]["EventText"].String = OriginData.SysTexts["OPTION_PUSH_EVENT_TEXT"];
        mAe[(int)AEDATA.PUSH]["InstantText"].String = OriginData.SysTexts["OPTION_PUSH_LIMITED_TEXT"];
        mAe[(int)AEDATA.PUSH]["GachaText"].String = OriginData.SysTexts["OPTION_PUSH_GACHA_TEXT"];
        mAe[(int)AEDATA.PUSH]["ProbeEndText"].String = OriginData.SysTexts["OPTION_PUSH_PROBE_TEXT"];
        mAe[(int)AEDATA.PUSH]["GGRepairEndText"].String = OriginData.SysTexts["OPTION_PUSH_REPAIR_TEXT"];
        mAe[(int)AEDATA.PUSH]["ObservationEndText"].String = OriginData.SysTexts["OPTION_PUSH_OBSERVE_TEXT"];
        mAe[(int)AEDATA.PUSH]["ArenaRecoverText"].String = OriginData.SysTexts["OPTION_PUSH_ARENA_TEXT"];

        // Kept in mAtlas because SettingBattleMain swaps the SPRepeatOff layer between this atlas
        // image and an AeLayerMono wrapper of it.
        mAtlas = Loader.Atlas.Create("Atlas/SubMenu/Option", true, true);
        // Starts the SPRepeatOff layer in its mono form when CinemaUIDisp is already true,
        // matching what tapping BattleCinemaUIOffBtn does later.
        if(UserData.Option.CinemaUIDisp)
        {
            mAe[(int)AEDATA.BATTLE]["SPRepeatOff"] = new AeLayerMono(mAtlas["OptionSpRptOffBtn"]);
        }
    }




    /* 全般設定[戦闘設定] */
    private void SettingBattleMain()
    {
        // The else-if chain handles at most one button per frame; the first tapped button in this
        // order wins.
        Garrimex.AePlayer ap = mAe[(int)AEDATA.BATTLE];

        if (ap["BattleCinemaOnBtn"].Tap)
        {
            UserData.Option.CinemaSkip = false;
        }
        else if (ap["BattleCinemaOffBtn"].Tap)
        {
            UserData.Option.CinemaSkip = true;
        }
        else if (ap["BattleCinemaUIOnBtn"].Tap)
        {
            // Turning CinemaUIDisp off puts back the plain atlas image on SPRepeatOff, so
            // continuous SP repeat can be chosen again.
            UserData.Option.CinemaUIDisp = false;
            mAe[(int)AEDATA.BATTLE]["SPRepeatOff"] = mAtlas["OptionSpRptOffBtn"];
        }
        else if (ap["BattleCinemaUIOffBtn"].Tap)
        {
            // Turning CinemaUIDisp on switches SPRepeatOff to its mono form and forces SPRepeat
            // back to ONCE, so the two settings never end up as CinemaUIDisp true with CONTINUITY.
            UserData.Option.CinemaUIDisp = true;
            mAe[(int)AEDATA.BATTLE]["SPRepeatOff"] = new AeLayerMono(mAtlas["OptionSpRptOffBtn"]);
            UserData.Option.SPRepeat = UserOption.SPRESERVATION.ONCE;
        }
        else if (ap["SPRepeatOnBtn"].Tap)
        {
            // Tapping SPRepeatOnBtn only gives CONTINUITY while CinemaUIDisp is false; otherwise
            // it leaves SPRepeat at ONCE.
            if(!UserData.Option.CinemaUIDisp)
            {
                UserData.Option.SPRepeat = UserOption.SPRESERVATION.CONTINUITY;
            }
            else
            {
                UserData.Option.SPRepeat = UserOption.SPRESERVATION.ONCE;
            }
        }
        else if (ap["SPRepeatOffBtn"].Tap)
        {
            UserData.Option.SPRepeat = UserOption.SPRESERVATION.ONCE;
        }
        else if (ap["SpeedLowOnBtn"].Tap)
        {
            UserData.Option.BattleSpeedLow = UserOption.SPEED.NORMAL;
        }
        else if (ap["SpeedLowOffBtn"].Tap)
        {
            UserData.Option.BattleSpeedLow = UserOption.SPEED.FAST;
        }
        else if (ap["SpeedHighOnBtn"].Tap)
        {
            UserData.Option.BattleSpeedHigh = UserOption.SPEED.NORMAL;
        }
        else if (ap["SpeedHighOffBtn"].Tap)
        {
            UserData.Option.BattleSpeedHigh = UserOption.SPEED.FAST;
        }

    }
    /// <summary>
    /// Mirrors each setting into a pair of On and Off layers, where exactly one is shown for each
    /// boolean. It then draws the tab and sets the shared hint text on the base player.
    /// </summary>
    private void SettingBattleDraw()
    {
        Garrimex.AePlayer ap = mAe[(int)AEDATA.BATTLE];

        if (ap != null)
        {
            ap["BattleCinemaOn"].Visible = !UserData.Option.CinemaSkip;
            ap["BattleCinemaOff"].Visible = UserData.Option.CinemaSkip;

            ap["BattleCinemaUIOn"].Visible = !UserData.Option.CinemaUIDisp;
            ap["BattleCinemaUIOff"].Visible = UserData.Option.CinemaUIDisp;

            // SPRepeat is compared against both values, so any other SPRESERVATION value would
            // hide both layers.
            ap["SPRepeatOn"].Visible = ( UserData.Option.SPRepeat == UserOption.SPRESERVATION.CONTINUITY );
            ap["SPRepeatOff"].Visible = ( UserData.Option.SPRepeat == UserOption.SPRESERVATION.ONCE );
            
            ap["SpeedLowOn"].Visible = (UserData.Option.BattleSpeedLow == UserOption.SPEED.NORMAL);
            ap["SpeedLowOff"].Visible = (UserData.Option.BattleSpeedLow == UserOption.SPEED.FAST);

            ap["SpeedHighOn"].Visible = (UserData.Option.BattleSpeedHigh == UserOption.SPEED.NORMAL);
            ap["SpeedHighOff"].Visible = (UserData.Option.BattleSpeedHigh == UserOption.SPEED.FAST);

            ap.Disp();
        }

        // Every draw handler rewrites HintText each frame, so the hint always matches the tab that
        // is showing.
        mAe[(int)AEDATA.BASE]["HintText"].String = OriginData.SysTexts["HINT_OPTION_BATTLE"];
    }


    /* 全般設定 */
    private void SettingStagingMain()
    {
        // Gacha, power-up and bloom settings take effect at once. Resolution goes through a
        // restart dialog in the final else branch.
        Garrimex.AePlayer ap = mAe[(int)AEDATA.STAGING];

        if (ap["GachaOnBtn"].Tap)
        {
            UserData.Option.GachaSkip = false;
        }
        else if (ap["GachaOffBtn"].Tap)
        {
            UserData.Option.GachaSkip = true;
        }
        else if (ap["PowerUpOnBtn"].Tap)
        {
            UserData.Option.PowerUpSkip = false;
        }
        else if (ap["PowerUpOffBtn"].Tap)
        {
            UserData.Option.PowerUpSkip = true;
        }
        else if (ap["BloomOnBtn"].Tap)
        {
            UserData.Option.BloomOff = false;
        }
        else if (ap["BloomOffBtn"].Tap)
        {
            UserData.Option.BloomOff = true;
        }
        else
        {
            // The old resolution is saved before the quality buttons are checked, so a change can
            // be detected and undone.
            var temp_value = UserData.Option.ResolutionLevel;
            if (ap["QualityOnBtn"].Tap)
            {
                UserData.Option.ResolutionLevel = UserOption.RESOLUTION.HIGH;
            }
            else if (ap["QualityOffBtn"].Tap)
            {
                UserData.Option.ResolutionLevel = UserOption.RESOLUTION.NORMAL;
            }
            // The setting is already changed while the dialog is open, so the draw shows the new
            // choice until the player answers. Tapping the button that is already active leaves
            // the value unchanged, and no dialog appears.
            if (temp_value != UserData.Option.ResolutionLevel)
            {
                // Yes: sets up a restart through STEP.END with no loader screen, saves locally,
                // fades out the BGM over 0.5 seconds and queues the server write. No: restores the
                // saved resolution.
                PlayResolutionChangeDialog(()=> {
                    mNextScene = "Restart";
                    mStep = STEP.END;
                    mUseLoader = false;
                    UserData.Save();
                    BgmPlayer.Stop(0.5f);
                    ServerWrite_UserSetting();
                },()=> {
                    UserData.Option.ResolutionLevel = temp_value;
                });

            }

        }
    }
    /// <summary>
    /// Same On/Off pattern as the battle tab. The layer name QualitylOn is used exactly as it
    /// appears in the asset lookup.
    /// </summary>
    private void SettingStagingDraw()
    {
        Garrimex.AePlayer ap = mAe[(int)AEDATA.STAGING];

        if (ap != null)
        {
            ap["GachaOn"].Visible = !UserData.Option.GachaSkip;
            ap["GachaOff"].Visible = UserData.Option.GachaSkip;
            ap["PowerUpOn"].Visible = !UserData.Option.PowerUpSkip;
            ap["PowerUpOff"].Visible = UserData.Option.PowerUpSkip;
            ap["QualitylOn"].Visible = (UserData.Option.ResolutionLevel == UserOption.RESOLUTION.HIGH);
            ap["QualityOff"].Visible = (UserData.Option.ResolutionLevel == UserOption.RESOLUTION.NORMAL);
            ap["BloomOn"].Visible = !UserData.Option.BloomOff;
            ap["BloomOff"].Visible = UserData.Option.BloomOff;

            ap.Disp();
        }

        mAe[(int)AEDATA.BASE]["HintText"].String = OriginData.SysTexts["HINT_OPTION_PRODUCTION"];
    }

    /// <summary>
    /// Each of the three volumes can change by a 10-step arrow or by touching its gauge. A held
    /// gauge keeps tracking the touch, and the value is settled when the press ends. Afterwards the
    /// preview sound runs if needed, and all three slider frames are synced.
    /// </summary>
    private void SettingSoundMain()
    {
        Garrimex.AePlayer apBgm = mAe[(int)AEDATA.SLIDER_BGM];
        Garrimex.AePlayer apSe = mAe[(int)AEDATA.SLIDER_SE];
        Garrimex.AePlayer apVoice = mAe[(int)AEDATA.SLIDER_VOI];

        // If any slider player is missing, the whole update is skipped, including the frame sync
        // at the end.
        if (apBgm != null &&
            apSe != null &&
            apVoice != null)
        {
            if (apBgm["ArrowUp"].Tap)
            {
                // Rounds down to a multiple of 10, then adds 10, so up always lands on the next
                // multiple. For example, 37 becomes 30 and then 40, and 100 becomes 110, which is
                // clamped to 100.
                BgmFrame = BgmFrame / 10 * 10;
                BgmFrame += 10;
                if (BgmFrame > MAX_ANIM_FRAME)
                {
                    BgmFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.BgmVolume = BgmFrame;
                Garrimex.Bgm.Volume = BgmFrame / 100f;
                SoundSetting = SOUND_SETTING.BGM;
            }
            else if (apBgm["ArrowDown"].Tap)
            {
                // Down rounds to a multiple of 10 and subtracts 10 only if the value was already
                // on one. For example, 37 becomes 30, and 40 becomes 30. From 0 the value drops to
                // -10 and is clamped to 0.
                var temp_bgm = BgmFrame;
                BgmFrame = BgmFrame / 10 * 10;
                if(temp_bgm == BgmFrame)
                {
                    BgmFrame -= 10;
                }

                if (BgmFrame < 0)
                {
                    BgmFrame = 0;
                }

                UserData.Option.BgmVolume = BgmFrame;
                Garrimex.Bgm.Volume = BgmFrame / 100f;
                SoundSetting = SOUND_SETTING.BGM;
            }
            else if (apBgm["Gage"].Push)
            {
                // Maps touch X to a volume. gc is (376-74)/100, which is 3 in integer division, so
                // the divisor is 3.5. A touch at X=249 gives (249-74)/3.5 = 50. Anything left of
                // 74 gives 0, and anything past X=424 gives 100.
                float gagetouch = Garrimex.Touch.X(0) - GageBase;
                float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                BgmFrame = (int)(gagetouch / (gc + 0.5));
                if (BgmFrame < 0)
                {
                    BgmFrame = 0;
                }

                if (BgmFrame > MAX_ANIM_FRAME)
                {
                    BgmFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.BgmVolume = BgmFrame;
                Garrimex.Bgm.Volume = BgmFrame / 100f;
                SoundSetting = SOUND_SETTING.BGM;
                SoundSlider = SOUND_SETTING.BGM;
            }
            else if (apSe["ArrowUp"].Tap)
            {
                // Same stepping rule as the BGM arrows, applied to the SE volume and the Se
                // channel.
                SeFrame = SeFrame / 10 * 10;
                SeFrame += 10;
                if (SeFrame > MAX_ANIM_FRAME)
                {
                    SeFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.SeVolume = SeFrame;
                Garrimex.Se.Volume = SeFrame / 100f;
                SoundSetting = SOUND_SETTING.SE;
            }
            else if (apSe["ArrowDown"].Tap)
            {
                // Same rounding-down rule as BGM: 25 becomes 20, and 20 becomes 10.
                var temp_se = SeFrame;
                SeFrame = SeFrame / 10 * 10;
                if (temp_se == SeFrame)
                {
                    SeFrame -= 10;
                }

                if (SeFrame < 0)
                {
                    SeFrame = 0;
                }

                UserData.Option.SeVolume = SeFrame;
                Garrimex.Se.Volume = SeFrame / 100f;
                SoundSetting = SOUND_SETTING.SE;
            }
            else if (apSe["Gage"].Push)
            {
                // Same touch mapping as the BGM gauge. SoundSlider records SE so the value can be
                // settled when the press ends.
                float gagetouch = Garrimex.Touch.X(0) - GageBase;
                float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                SeFrame = (int)(gagetouch / (gc + 0.5));
                if (SeFrame < 0)
                {
                    SeFrame = 0;
                }

                if (SeFrame > MAX_ANIM_FRAME)
                {
                    SeFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.SeVolume = SeFrame;
                Garrimex.Se.Volume = SeFrame / 100f;
                SoundSetting = SOUND_SETTING.SE;
                SoundSlider = SOUND_SETTING.SE;
            }
            else if (apVoice["ArrowUp"].Tap)
            {
                // Same stepping rule, applied to the voice volume and the Voice channel.
                VoiFrame = VoiFrame / 10 * 10;
                VoiFrame += 10;
                if (VoiFrame > MAX_ANIM_FRAME)
                {
                    VoiFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.VoiceVolume = VoiFrame;
                Garrimex.Voice.Volume = VoiFrame / 100f;
                SoundSetting = SOUND_SETTING.VOICE;
            }
            else if (apVoice["ArrowDown"].Tap)
            {
                var temp_voi = VoiFrame;
                VoiFrame = VoiFrame / 10 * 10;
                if (temp_voi == VoiFrame)
                {
                    VoiFrame -= 10;
                }

                if (VoiFrame < 0)
                {
                    VoiFrame = 0;
                }

                UserData.Option.VoiceVolume = VoiFrame;
                Garrimex.Voice.Volume = VoiFrame / 100f;
                SoundSetting = SOUND_SETTING.VOICE;
            }
            else if (apVoice["Gage"].Push)
            {
                // Same touch mapping as the other gauges, for the voice slider.
                float gagetouch = Garrimex.Touch.X(0) - GageBase;
                float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                VoiFrame = (int)(gagetouch / (gc + 0.5));
                if (VoiFrame < 0)
                {
                    VoiFrame = 0;
                }

                if (VoiFrame > MAX_ANIM_FRAME)
                {
                    VoiFrame = MAX_ANIM_FRAME;
                }

                UserData.Option.VoiceVolume = VoiFrame;
                Garrimex.Voice.Volume = VoiFrame / 100f;
                SoundSetting = SOUND_SETTING.VOICE;
                SoundSlider = SOUND_SETTING.VOICE;
            }

            // Runs after the input chain. On the frame a gauge press starts, Push is still true,
            // so nothing happens here. On the first frame Push is false, the volume is taken once
            // more from the last touch X and the drag state is cleared.
            switch (SoundSlider)
            {
                case SOUND_SETTING.BGM:
                    // Uses Garrimex.Touch.X(0) after the press has ended, so the final value is
                    // wherever touch 0 was last reported.
                    if (!apBgm["Gage"].Push)
                    {
                        float gagetouch = Garrimex.Touch.X(0) - GageBase;
                        float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                        BgmFrame = (int)(gagetouch / (gc + 0.5));
                        if (BgmFrame < 0)
                        {
                            BgmFrame = 0;
                        }

                        if (BgmFrame > MAX_ANIM_FRAME)
                        {
                            BgmFrame = MAX_ANIM_FRAME;
                        }
                        UserData.Option.BgmVolume = BgmFrame;
                        Garrimex.Bgm.Volume = BgmFrame / 100f;
                        SoundSlider = SOUND_SETTING.NONE;
                    }
                    break;

                case SOUND_SETTING.SE:
                    if (!apSe["Gage"].Push)
                    {
                        float gagetouch = Garrimex.Touch.X(0) - GageBase;
                        float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                        SeFrame = (int)(gagetouch / (gc + 0.5));
                        if (SeFrame < 0)
                        {
                            SeFrame = 0;
                        }

                        if (SeFrame > MAX_ANIM_FRAME)
                        {
                            SeFrame = MAX_ANIM_FRAME;
                        }
                        UserData.Option.SeVolume = SeFrame;
                        Garrimex.Se.Volume = SeFrame / 100f;
                        SoundSlider = SOUND_SETTING.NONE;
                    }
                    break;

                case SOUND_SETTING.VOICE:
                    if (!apVoice["Gage"].Push)
                    {
                        float gagetouch = Garrimex.Touch.X(0) - GageBase;
                        float gc = (GageSize - GageBase) / MAX_ANIM_FRAME;
                        VoiFrame = (int)(gagetouch / (gc + 0.5));
                        if (VoiFrame < 0)
                        {
                            VoiFrame = 0;
                        }

                        if (VoiFrame > MAX_ANIM_FRAME)
                        {
                            VoiFrame = MAX_ANIM_FRAME;
                        }
                        UserData.Option.VoiceVolume = VoiFrame;
                        Garrimex.Voice.Volume = VoiFrame / 100f;
                        SoundSlider = SOUND_SETTING.NONE;
                    }
                    break;
            }

            // Runs the preview for this frame's change and then clears it. BGM has nothing to
            // preview, since Bgm.Volume already changed what is playing.
            switch (SoundSetting)
            {
                case SOUND_SETTING.BGM:
                    SoundSetting = SOUND_SETTING.NONE;
                    break;

                case SOUND_SETTING.SE:
                    // Plays the system SE through TouchEffect, but only if touch 0 ends on the
                    // same frame as the change.
                    if (Garrimex.Touch.End(0))
                    {
                        TouchEffect.Se = "Se/sysse0002";
                    }

                    SoundSetting = SOUND_SETTING.NONE;
                    break;

                // Plays the login voice of the team leader loaded in Start as a preview of the new
                // voice volume, again only when touch 0 ends in this frame.
                case SOUND_SETTING.VOICE:
                    if (Garrimex.Touch.End(0))
                    {
                        SoundUtil.PlayGirlsVoice(mGirlVoice.GID, "CCC_LOGIN", 0);
                    }
                    SoundSetting = SOUND_SETTING.NONE;
                    break;
            }

            // Keeps each slider's frame equal to its volume, so the gauge graphic follows both
            // arrow and drag changes.
            apBgm.Frame = BgmFrame;
            apSe.Frame = SeFrame;
            apVoice.Frame = VoiFrame;
        }
    }
    /// <summary>
    /// Shows the stored volumes as numbers and draws the sound tab. The three sliders are drawn as
    /// embedded layers of that player.
    /// </summary>
    private void SettingSoundDraw()
    {
        Garrimex.AePlayer ap = mAe[(int)AEDATA.SOUND];

        if (ap != null)
        {
            // Reads UserData.Option rather than the frame fields, so the numbers show what was
            // actually saved.
            ap["BGM_Num"].String = UserData.Option.BgmVolume.ToString();
            ap["SE_Num"].String = UserData.Option.SeVolume.ToString();
            ap["Voice_Num"].String = UserData.Option.VoiceVolume.ToString();

            ap.Disp();
        }

        mAe[(int)AEDATA.BASE]["HintText"].String = OriginData.SysTexts["HINT_OPTION_SOUND"];
    }

    /// <summary>
    /// Only changes the local flags. They reach the server through ServerWrite_UserSetting when the
    /// scene is left through the menu.
    /// </summary>
    private void SettingPushMain()
    {
        Garrimex.AePlayer ap = mAe[(int)AEDATA.PUSH];

        if (ap["AnnounceOnBtn"].Tap)
        {
            UserData.Option.NoticePush = true;
        }
        else if (ap["AnnounceOffBtn"].Tap)
        {
            UserData.Option.NoticePush = false;
        }
        else if (ap["EventOnBtn"].Tap)
        {
            UserData.Option.EventMissionPush = true;
        }
        else if (ap["EventOffBtn"].Tap)
        {
            UserData.Option.EventMissionPush = false;
        }
        else if (ap["InstantOnBtn"].Tap)
        {
            UserData.Option.InstantMissionPush = true;
        }
        else if (ap["InstantOffBtn"].Tap)
        {
            UserData.Option.InstantMissionPush = false;
        }
        else if (ap["GachaOnBtn"].Tap)
        {
            UserData.Option.GachaEventPush = true;
        }
        else if (ap["GachaOffBtn"].Tap)
        {
            UserData.Option.GachaEventPush = false;
        }
        else if (ap["ProbeEndOnBtn"].Tap)
        {
            UserData.Option.ProbePush = true;
        }
        else if (ap["ProbeEndOffBtn"].Tap)
        {
            UserData.Option.ProbePush = false;
        }
        else if (ap["GGRepairEndOnBtn"].Tap)
        {
            UserData.Option.RepairPush = true;
        }
        else if (ap["GGRepairEndOffBtn"].Tap)
        {
            UserData.Option.RepairPush = false;
        }
        else if (ap["ObservationEndOnBtn"].Tap)
        {
            UserData.Option.ObservationPush = true;
        }
        else if (ap["ObservationEndOffBtn"].Tap)
        {
            UserData.Option.ObservationPush = false;
        }
        else if (ap["ArenaRecoverOnBtn"].Tap)
        {
            UserData.Option.BattlePointPush = true;
        }
        else if (ap["ArenaRecoverOffBtn"].Tap)
        {
            UserData.Option.BattlePointPush = false;
        }
    }
    /// <summary>
    /// The On layer follows each flag directly and the Off layer its negation, in the same order as
    /// SettingPushMain.
    /// </summary>
    private void SettingPushDraw()
    {
        Garrimex.AePlayer ap = mAe[(int)AEDATA.PUSH];

        if (ap != null)
        {
            ap["AnnounceOn"].Visible = UserData.Option.NoticePush;
            ap["AnnounceOff"].Visible = !UserData.Option.NoticePush;
            ap["EventOn"].Visible = UserData.Option.EventMissionPush;
            ap["EventOff"].Visible = !UserData.Option.EventMissionPush;
            ap["InstantOn"].Visible = UserData.Option.InstantMissionPush;
            ap["InstantOff"].Visible = !UserData.Option.InstantMissionPush;
            ap["GachaOn"].Visible = UserData.Option.GachaEventPush;
            ap["GachaOff"].Visible = !UserData.Option.GachaEventPush;
            ap["ProbeEndOn"].Visible = UserData.Option.ProbePush;
            ap["ProbeEndOff"].Visible = !UserData.Option.ProbePush;
            ap["GGRepairEndOn"].Visible = UserData.Option.RepairPush;
            ap["GGRepairEndOff"].Visible = !UserData.Option.RepairPush;
            ap["ObservationEndOn"].Visible = UserData.Option.ObservationPush;
            ap["ObservationEndOff"].Visible = !UserData.Option.ObservationPush;
            ap["ArenaRecoverOn"].Visible = UserData.Option.BattlePointPush;
            ap["ArenaRecoverOff"].Visible = !UserData.Option.BattlePointPush;


            ap.Disp();
        }

        mAe[(int)AEDATA.BASE]["HintText"].String = OriginData.SysTexts["HINT_OPTION_PUSH"];
    }



    /// <summary>
    /// Resets the scene state and starts every asynchronous load. STEP.LOAD waits for these loads,
    /// plus the queued server read, to finish before anything is used.
    /// </summary>
    private void Start()
    {
        mStep = STEP.LOAD;
        mNextScene = null;
        mUseLoader = false;
        mDraw = false;

        // Brings an out-of-range tab back to STAGING before it is used as an index into GameMain
        // and GameDraw.
        if(Setting >= SETTING.MAX)
        {
            Setting = SETTING.STAGING;
        }

        // Each callback stores its player in the matching mAe slot; the order in which they finish
        // does not matter.
        Loader.AePlayer.CreateAsync("Ae/Menu_Bg", "Atlas/Menu_Bg", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.BG] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionBase", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.BASE] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionBattleSetting", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.BATTLE] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionStagingSetting", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.STAGING] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionSoundSetting", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.SOUND] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionPushSetting", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.PUSH] = ap;
        });
        // The same slider asset is loaded three times, so BGM, SE and voice each get their own
        // player and their own frame.
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionSoundSlider", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.SLIDER_BGM] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionSoundSlider", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.SLIDER_SE] = ap;
        });
        Loader.AePlayer.CreateAsync("Ae/SubMenu/OptionSoundSlider", "Atlas/SubMenu/Option", (Garrimex.AePlayer ap) => {
            mAe[(int)AEDATA.SLIDER_VOI] = ap;
        });

        Loader.Atlas.CreateAsync("Atlas/SubMenu/Option");

        MainMenu.Load(MainMenu.TYPE.TOP, "Ae/Menu_Top", "Atlas/Menu_Top");
        MainMenu.Load(MainMenu.TYPE.MAIN, "Ae/Menu_Side", "Atlas/Menu_Side");
        // Registers the exit buttons; UpdateMain's STEP.GAME reads taps on them through
        // MainMenu.Tap.
        MainMenu.TEvSet(sTouchEv);

        // Takes the voice owner from the first unit of the first team, so Teams[0] and its Unit[0]
        // must exist when this scene starts.
        mGirlVoice = UserData.Teams[0].Unit[0].Girl;
        DataVoices.LoadAsync(mGirlVoice.GID);

        // Queues the push-flag read, so the push tab shows server values. STEP.LOAD also waits on
        // BaseAPI.IsBusy.
        ServerRead_UserSetting();
    }

    /// <summary>
    /// Deletes every loaded player and nulls the array, then clears all loader and voice data
    /// before the base cleanup.
    /// </summary>
    public override void OnDestroy()
    {
        if (mAe != null)
        {
            for (int idx = 0; idx < mAe.Length; idx++)
            {
                if (mAe[idx] != null)
                {
                    mAe[idx].Delete();
                    mAe[idx] = null;
                }
            }
            mAe = null;
        }

        // Clears the loaders for every resource type, including the atlases and menus this scene
        // created.
        BaseLoader.ClearAll();
        DataVoices.ClearAll(false);

        base.OnDestroy();
    }

    /// <summary>
    /// Runs one state-machine step per frame and then, once initialised, draws the background, the
    /// base and the active tab.
    /// </summary>
    public override void UpdateMain()
    {
        #region StepProcess

        switch (mStep)
        {
            // Waits until both asset loading and the queued server read are idle, then finalises
            // and clears the loader caches.
            case STEP.LOAD:
                if (!BaseLoader.IsBusy && !BaseAPI.IsBusy)
                {
                    BaseLoader.Complete();
                    Loader.AeBinary.Clear();
                    Loader.AePlayer.Clear();
                    mStep = STEP.INIT;
                }
                break;

            // Starts the menus, background and base, runs SettingInit, and turns on drawing in a
            // single frame.
            case STEP.INIT:
                MainMenu.Play(MainMenu.TYPE.TOP, Garrimex.Layer.FRONT);
                MainMenu.Play(MainMenu.TYPE.MAIN, Garrimex.Layer.FRONT);

                mAe[(int)AEDATA.BG].Play();
                mAe[(int)AEDATA.BASE].Play();
                SettingInit();
                mDraw = true;

                BgmPlayer.Play("Bgm/bgm001", 0.5f);

                // Fades in here only when no loading screen is busy; otherwise FIN waits for the
                // loading screen.
                if(!Loader.Screen.IsBusy)
                {
                    Garrimex.Fade.In(0.5f);
                }
                mStep = STEP.FIN;
                break;

            // Moves to GAME once the fade has finished and the loading screen is no longer
            // waiting, and hides the loading screen.
            case STEP.FIN:
                if (!Garrimex.Fade.Check() && !Loader.Screen.IsWait)
                {
                    Loader.Screen.Off();
                    mStep = STEP.GAME;
                }
                break;

            // A menu tap has priority. On that frame the tabs and the active tab's handler are not
            // run.
            case STEP.GAME:
                MainMenu.TEv menuTouch = MainMenu.Tap(true);
                if (menuTouch != null)
                {
                    mNextScene = menuTouch.SceneNext;
                    // Parameter is STEP.END for every entry in sTouchEv, so a menu tap always
                    // begins the exit sequence.
                    mStep = (STEP)menuTouch.Parameter;
                    mUseLoader = menuTouch.UseLoader;
                    UserData.Save();
                    ServerWrite_UserSetting();
                }
                else
                {
                    //切り替えボタンチェック
                    if ( mAe[(int)AEDATA.BASE]["BattleTab"].Tap )
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        Setting = SETTING.BATTLE;
                    }
                    else if (mAe[(int)AEDATA.BASE]["StagingTab"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        Setting = SETTING.STAGING;
                    }
                    else if (mAe[(int)AEDATA.BASE]["SoundTab"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        Setting = SETTING.SOUND;
                    }
                    else if (mAe[(int)AEDATA.BASE]["PushTab"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        Setting = SETTING.PUSH;
                    }
                    // Runs the handler of the tab that is active after this frame's tab switch, so
                    // a new tab handles input in the same frame it is chosen.
                    GameMain[(int)Setting]();
                }
                break;

            // Waits for queued API calls, such as the server write made on exit, before fading or
            // leaving.
            case STEP.END:
                if (BaseAPI.IsBusy) break;
                //扉じゃない場合は画面を抜けるタイミングで画面全体をフェードアウトさせ、終了直前にLoading画面の呼び出し
                if (!mUseLoader)
                {
                    Garrimex.Fade.Out(0.5f);
                }
                mStep = STEP.FOUT;
                break;

            // Fade.Check is false straight away when no fade was started, so the loader path goes
            // on in the next frame.
            case STEP.FOUT:
                if (!Garrimex.Fade.Check())
                {
                    if (mUseLoader)
                    {
                        // Shows the loading screen with a tip before the scene switch when the
                        // menu entry asks for it.
                        Loader.Screen.OnTips(OriginData.GetTips());
                    }

                    MainMenu.TEvClear();
                    MainMenu.Stop(MainMenu.TYPE.TOP);
                    MainMenu.Stop(MainMenu.TYPE.MAIN);
                    mStep = STEP.QUIT;
                }
                break;

            // Loads the chosen scene once. Setting the step to NONE makes later frames match no
            // case.
            case STEP.QUIT:
                Garrimex.SceneManager.LoadScene(mNextScene);
                // Moving to NONE stops the state machine from running again, so no further step
                // changes happen.
                mStep = STEP.NONE;
                break;
        }

        #endregion


        // Draws the background on the back layer, then the base and the active tab on the main
        // layer; the tab draw also updates the hint text.
        if (mDraw)
        {
            Garrimex.Graphic.SetLayer(Garrimex.Layer.BACK);
            mAe[(int)AEDATA.BG].Disp();

            Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);
            mAe[(int)AEDATA.BASE].Disp();
            // Draws the tab that Setting names after this frame's update, which may have just
            // switched it.
            GameDraw[(int)Setting]();
        }
    }
    /// <summary>
    /// Shows a yes/no restart prompt. The answer plays a confirm or cancel SE, removes the box and
    /// runs the matching callback. A null callback is skipped.
    /// </summary>
    public void PlayResolutionChangeDialog(System.Action yes_cb,System.Action no_cb)
    {
        MessageBox.Create(MessageBox.STYLE.TEXT_YESNO,true);
        MessageBox.Text = OriginData.SysTexts[ "RESTART_RESOLUTION_CHANGE" ];
        MessageBox.Disp(true);
        // Only YES and NO are handled; any other tap value leaves the box open.
        MessageBox.TapAction = (MessageBox.TAP tap) =>
        {
            if (tap == MessageBox.TAP.YES)
            {
                SePlayer.Play("Se/sysse0002", 128, 1f, false);
                MessageBox.Delete(false);
                yes_cb?.Invoke();
            }
            else if (tap == MessageBox.TAP.NO)
            {
                SePlayer.Play("Se/sysse0003", 128, 1f, false);
                MessageBox.Delete(false);
                no_cb?.Invoke();
            }
        };
    }
    /// <summary>
    /// Queues the user-setting read. When it returns, the eight push flags are overwritten from the
    /// response strings, and then cb is called if given.
    /// </summary>
    private void ServerRead_UserSetting(System.Action cb = null)
    {
        BaseAPI.AddQueue(() => {
            WebAPI.User_setting.get(() => {
                // Each flag is parsed from its own response field with BaseAPI.strToBool; the
                // order of fields matches the write below.
                UserData.Option.NoticePush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_ANNOUNCE));
                UserData.Option.EventMissionPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_EVENT_MISSION_ANNOUNCE));
                UserData.Option.InstantMissionPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_INSTANT_MISSION_ANNOUNCE));
                UserData.Option.GachaEventPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_GACHA_EVENT_ANNOUNCE));
                UserData.Option.ProbePush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_EXPLORATION_COMPLETE));
                UserData.Option.RepairPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_GGEAR_REPAIR_END));
                UserData.Option.ObservationPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_OBSERV_END));
                UserData.Option.BattlePointPush = BaseAPI.strToBool(BaseAPI.getString(BaseAPI.DATA.NOTIFICATION_BATTLE_POINT_RECOVER));

                cb?.Invoke();
            });
        });
    }
    /// <summary>
    /// Queues a write of the eight push flags as strings and passes cb on as the completion
    /// callback.
    /// </summary>
    private void ServerWrite_UserSetting(System.Action cb = null)
    {
        BaseAPI.AddQueue(() => {
            // The argument order must match the parameter order of User_setting.set; it follows
            // the same flag order as the read.
            WebAPI.User_setting.set(
                BaseAPI.boolToStr(UserData.Option.NoticePush),
                BaseAPI.boolToStr(UserData.Option.EventMissionPush),
                BaseAPI.boolToStr(UserData.Option.InstantMissionPush),
                BaseAPI.boolToStr(UserData.Option.GachaEventPush),
                BaseAPI.boolToStr(UserData.Option.ProbePush),
                BaseAPI.boolToStr(UserData.Option.RepairPush),
                BaseAPI.boolToStr(UserData.Option.ObservationPush),
                BaseAPI.boolToStr(UserData.Option.BattlePointPush),
                cb);
        });
    }
}
