/*
 * Runs the fleet-selection step before a sortie. It loads the animation players and team UI, fills
 * in the mission text and team figures, then runs one per-frame handler at a time through
 * GameFunc. Start begins the asynchronous loads, and their callbacks fill mAtlas and mAe, so Init
 * and the later methods expect those loads to have finished. Once notices are handled, Game_Top
 * takes input each frame from the sortie button, team swipes, reserve drags and the main menu.
 * Every path that leaves the screen goes through GameEnd, which waits for the loader to be idle
 * before acting, and TeamChange refreshes costs, move count, drop bonus and the sortie button
 * whenever the team may have changed.
 */
using System;

public class FleetSelect : IFriendFleetSelect
{

    //----------------------------------AEセットまで

    Sortie mSortie;
    /// <summary>
    /// Owner of the sub-scenes. GameEnd reads page and friend data from its first scene as a
    /// FriendSelect, and the return button switches it back to scene 0.
    /// </summary>
    FriendFleetSelect mFriendFleetSelect;
    /// <summary>
    /// The single per-frame handler that Game calls. Null means no input is taken that frame.
    /// Game_Top, Game_UI, GameEnd and the dialog callbacks swap it as control moves between states.
    /// </summary>
    Action GameFunc;                        //ゲーム内容把握用
    /// <summary>
    /// Set on the first Init so the mission text and the Content layer wrapping are done only once,
    /// even when Init runs again after DispOff.
    /// </summary>
    bool mInit;
    /// <summary>
    /// Resource costs of the current team, filled by TeamChange. It is indexed both by
    /// RESOURCE_TYPE cast to int and by each resource's TNo, and it is passed to SortieCheck.
    /// </summary>
    int[] mCost;
    /// <summary>
    /// Last SortieCheck result. Game polls it for COST_NG, and TeamChange uses it to choose the
    /// sortie button look.
    /// </summary>
    TeamData.SORTIE_STATUS mTeamCondition;
    /// <summary>
    /// Filled asynchronously by Start. TeamChange takes the two sortie button images from it.
    /// </summary>
    Garrimex.Atlas mAtlas;                    //デフォルトリソースアトラス
    /// <summary>
    /// Last main-menu tap. The GameEnd action built in CheckMainMenuTap reads this field when it
    /// finally runs, not when the tap happened.
    /// </summary>
    MainMenu.TEv mtev;
    /// <summary>
    /// Result of the last holder check. Its mNextScene is read later, inside the dialog callback.
    /// </summary>
    UIHolderCheck mchk;

    enum AE
    {
        /// <summary>
        /// Indexes into mAe. MAX only sizes the array.
        /// </summary>
        MAIN,                   //ベース
        TOP,                    //トップ
        MAX,
    }
    Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[(int)AE.MAX];
    /// <summary>
    /// Team-selection UI. It is loaded in Start, started in Init, and it holds the team number
    /// every other method uses.
    /// </summary>
    SortieUI.UIFleetSelect mUIFleetSelect = new SortieUI.UIFleetSelect(true, true);


    /// <summary>
    /// Takes the team number from the saved temporary data first, then from the re-sortie data. If
    /// neither is set, the UI's own default team number stays.
    /// </summary>
    public FleetSelect(Sortie sortie, FriendFleetSelect ffs)
    {
        this.mSortie = sortie;
        this.mFriendFleetSelect = ffs;
        if(Sortie.sTmpData != null)
        {
            mUIFleetSelect.mTeamNo = Sortie.sTmpData.mTeamNo;
        }
        else if(Sortie.sReSortieData != null)
        {
            mUIFleetSelect.mTeamNo = Sortie.sReSortieData.mTeamNo;
        }
    }
    /// <summary>
    /// All four loads are asynchronous and finish in any order. Both players and the team UI draw
    /// from the same SortieBattle atlas.
    /// </summary>
    public void Start()
    {
        Loader.Atlas.CreateAsync("Atlas/SortieBattle", (Garrimex.Atlas atlas) => { mAtlas = atlas; }, true, true);
        Loader.AePlayer.CreateAsync("Ae/SortieBattleTop", "Atlas/SortieBattle", (Garrimex.AePlayer ae) => { this.mAe[(int)AE.TOP] = ae; });
        Loader.AePlayer.CreateAsync("Ae/SortieBattleMemberBase", "Atlas/SortieBattle", (Garrimex.AePlayer ae) =>
        {
            this.mAe[(int)AE.MAIN] = ae;
        });
        mUIFleetSelect.Load("Ae/SortieBattleMemberPos", "Atlas/SortieBattle");
    }

    /// <summary>
    /// Deletes each loaded player and clears its slot, then drops the array and the team UI. A
    /// second call finds the fields null and does nothing.
    /// </summary>
    public void OnDestroy()
    {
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
        if (mUIFleetSelect != null)
        {
            mUIFleetSelect.Delete();
            mUIFleetSelect = null;
        }
    }


    /// <summary>
    /// Can run more than once. Playback restarts every time, while the one-time text setup is
    /// guarded by mInit.
    /// </summary>
    public void Init()
    {
        Sortie.Bg.Play();
        // Sets the main menu's ReturnButton state for this screen.
        MainMenu.TEvParam("ReturnButton", false, true, true);

        // Indexes mAe directly, so the MAIN and TOP players must already be loaded when Init runs.
        mAe[(int)AE.MAIN].Play();
        mAe[(int)AE.TOP].Play();
        mUIFleetSelect.Play();


        if (mInit == false)
        {
            mInit = true;

            //ミッション情報
            DataMission dmission = OriginData.Missions[mSortie.mMissionID];
            // Top header shows area and mission name on two lines.
            mAe[(int)AE.TOP]["MissionText"].String = dmission.Area + "\n" + dmission.Mission;
            //文字列
            mAe[(int)AE.MAIN]["ReservePos"] = new Garrimex.AeLayerAe(null);
            // Wraps the existing Content text layer in AeLayerMsgTxt. Because the layer is
            // replaced in place, this must stay inside the mInit guard.
            mAe[(int)AE.MAIN]["Content"] = new AeLayerMsgTxt(mAe[(int)AE.MAIN]["Content"] as Garrimex.AeLayerText);
            // The wrapped message takes its end condition from CheckEnd, which reports a touch
            // edge.
            mAe[(int)AE.MAIN]["Content"].String = dmission.MissionInfo;
            (mAe[(int)AE.MAIN]["Content"] as AeLayerMsgTxt).CheckEnd = () => { return Garrimex.Touch.Edge(0); };
            mAe[(int)AE.MAIN]["HintFont1"].String = OriginData.SysTexts["HINT_SORTIE_BATTLE1"];
            mAe[(int)AE.MAIN]["HintFont2"].String = OriginData.SysTexts["HINT_SORTIE_BATTLE2"];
        }

        // Until notices are handled, GameFunc is not set to Game_Top here, so no screen input is
        // taken on a first entry.
        MainMenu.CheckNotice(() =>
        {
            //UIセット
            GameFunc = Game_Top;

            // Passes two callbacks to the team UI. The first goes to the StarBadgeShop scene with
            // the screen state saved. The second forwards a menu event, saving state unless the
            // event's layer is SortieButton.
            mUIFleetSelect.Init(mUIFleetSelect.mTeamNo, mAe[(int)AE.MAIN]["ReservePos"] as Garrimex.AeLayerAe,
                () =>
                {
                    GameEnd(() =>
                    {
                        mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "StarBadgeShop"; }));
                    }, true);
                },
                (tev) =>
                {
                    GameEnd(() =>
                        {
                            mSortie.MenuTap(tev);
                        }, tev.TouchLayer != "SortieButton");
                });

            //初回セット
            TeamChange(mUIFleetSelect.mTeamNo);
        });

    }

    /// <summary>
    /// Stops the players and UI without deleting them, so a later Init can play them again.
    /// </summary>
    public void DispOff()
    {
        mAe[(int)AE.MAIN].Stop();
        mAe[(int)AE.TOP].Stop();
        mUIFleetSelect.Stop();
    }

    /// <summary>
    /// Draws only while mAe exists, which stops once OnDestroy has cleared it.
    /// </summary>
    public void Disp()
    {
        if (mAe != null)
        {
            mAe[(int)AE.MAIN].Disp();
            mAe[(int)AE.TOP].Disp();
            mUIFleetSelect.Disp();
        }
    }

    //********************************
    //ゲーム
    //********************************

    public void Game()
    {
        //リソース不足
        if (mTeamCondition == TeamData.SORTIE_STATUS.COST_NG)
        {
            // While the team is short of resources, this re-checks each frame. Once every one of
            // the four stocks reaches its cost (equal counts), TeamChange reruns SortieCheck and
            // updates the button. Example: graviton cost 100 with 80 held stays COST_NG, and at
            // 100 held the screen refreshes.
            if (UserData.Resource[RESOURCE_TYPE.GRAVITON].Now >= mCost[(int)RESOURCE_TYPE.GRAVITON] &&
                UserData.Resource[RESOURCE_TYPE.PHOTON].Now >= mCost[(int)RESOURCE_TYPE.PHOTON] &&
                UserData.Resource[RESOURCE_TYPE.RAREMETAL].Now >= mCost[(int)RESOURCE_TYPE.RAREMETAL] &&
                UserData.Resource[RESOURCE_TYPE.NANOMACHINE].Now >= mCost[(int)RESOURCE_TYPE.NANOMACHINE])
            {
                TeamChange(mUIFleetSelect.mTeamNo);
            }
        }
        // Null while a dialog is open or GameEnd has finished, so the frame does nothing.
        if (GameFunc != null)
        {
            GameFunc();
        }
    }

    /// <summary>
    /// Main input handler. Checks run in order: loader busy, main menu tap, sortie button, team
    /// swipe, reserve drag, then the team UI update.
    /// </summary>
    void Game_Top()
    {
        if (BaseLoader.IsBusy)
            return;

        // A menu tap consumes the frame and hands control to GameEnd.
        if (CheckMainMenuTap())
            return;

        if (mAe[(int)AE.MAIN]["SortieButton"].Tap)
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            // Clears the handler so no input is taken while a dialog or GameEnd decides what comes
            // next. Each branch that stays on this screen restores Game_Top.
            GameFunc = null;
            //出撃コスト計算しリソースチェック
            DataMission mission = OriginData.Missions[mSortie.mMissionID];
            // Checks against the mission's own restrictions. TeamChange checks with "NONE", so the
            // restriction statuses below can only appear here, on tap.
            mTeamCondition = UserData.Teams[mUIFleetSelect.mTeamNo].SortieCheck(mCost,0,mission.Restrict,mission.RestrictOpt);
            switch (mTeamCondition)
            {
                //出撃
                case TeamData.SORTIE_STATUS.OK:
                    //ホルダーチェック
                    if (CheckHolder() == false)
                    {
                        // CheckHolder returning false means no holder dialog opened. Returning
                        // true means it installed its own handler, so this branch does nothing
                        // more.
                        Dalrenex.Utility.PlayTapSe("Se/sysse0005");
                        //ミッション開始
                        GameEnd(GotoBattle);
                    }
                    break;
                //HPが危険-出撃確認
                case TeamData.SORTIE_STATUS.HP_DANGER:
                // HP_DANGER and HP_WARNING share one confirmation. Yes starts the mission, and No
                // returns to Game_Top.
                case TeamData.SORTIE_STATUS.HP_WARNING:
                    //ホルダーチェック
                    if (CheckHolder() == false)
                    {
                        MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_HP_WARNING"],
                            //処理
                            () =>
                            {
                                Dalrenex.Utility.PlayTapSe("Se/sysse0005");
                                //ミッション開始
                                GameEnd(GotoBattle);
                            },
                            //キャンセル
                            () =>
                            {
                                GameFunc = Game_Top;
                            }
                        );
                    }
                    break;
                //疲労が危険-出撃確認
                case TeamData.SORTIE_STATUS.WARNING:
                    //ホルダーチェック
                    if (CheckHolder() == false)
                    {
                        // Fatigue warning works like the HP warning: confirm to start, cancel to
                        // stay.
                        MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_FATIGUE_WARNING"],
                            //処理
                            () =>
                            {
                                Dalrenex.Utility.PlayTapSe("Se/sysse0005");
                                //ミッション開始
                                GameEnd(GotoBattle);
                            },
                            //キャンセル
                            () =>
                            {
                                GameFunc = Game_Top;
                            }
                        );
                    }
                    break;
                //ロボが破損している
                case TeamData.SORTIE_STATUS.ROBOT_BREAK:
                    // Yes leaves for the Factory scene with the screen state saved. No stays on
                    // this screen. The holder check is not run for this or any later status.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_ROBOT_BREAK"], 
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Factory"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;
                //リーダーがいない
                case TeamData.SORTIE_STATUS.NO_LEADER:
                    // Yes leaves for the Team scene so a leader can be set.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NO_LEADER"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;


                //ロボがいない
                case TeamData.SORTIE_STATUS.NO_ROBOT:
                //武装がいない
                case TeamData.SORTIE_STATUS.NO_ARMS:
                //ロボが修復中
                case TeamData.SORTIE_STATUS.ROBOT_REPAIR:
                //疲労回復中
                case TeamData.SORTIE_STATUS.FATIGUE_ERROR:

                    // Four unready-team statuses share one message, and Yes leaves for the Team
                    // scene.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_NG"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                //リソースが不足
                case TeamData.SORTIE_STATUS.COST_NG:
                    // Yes leaves for the Shop scene. While COST_NG stays set, Game keeps checking
                    // whether resources have recovered.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_COST_NG"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Shop"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;
                //出撃ロボ数が足りない
                //出撃ロボ数が多すぎる
                case TeamData.SORTIE_STATUS.EV_NUM_ERROR:
                    // Both too few and too many sortie robots map to this status.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_EV_NUM_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                //ミッションにふさわしくない編成
                case TeamData.SORTIE_STATUS.TYPE_ERROR:
                    // Each formation error from here through LEVEL_ERROR has its own message. All
                    // of them offer to leave for the Team scene.
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_TYPE_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                //ミッションにふさわしくない編成
                case TeamData.SORTIE_STATUS.GIRL_ERROR:
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_GIRL_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;
                //ミッションにふさわしくない編成
                case TeamData.SORTIE_STATUS.COUNT_ERROR:
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_COUNT_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                //ミッションにふさわしくない編成
                case TeamData.SORTIE_STATUS.ARMS_ERROR:
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_ARMS_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                //ミッションにふさわしくない編成
                case TeamData.SORTIE_STATUS.LEVEL_ERROR:
                    MessageBox.PlayYesNo(OriginData.SysTexts["SORTIE_LEVEL_ERROR"],
                        //はい
                        () =>
                        {
                            GameEnd(() =>
                                {
                                    mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "Team"; }));
                                }, true);
                        },
                        //いいえ
                        () => { GameFunc = Game_Top; }
                    );
                    break;

                case TeamData.SORTIE_STATUS.FLAG_ERROR:
                    // Only an OK dialog. Control always returns to Game_Top, with no scene change.
                    MessageBox.PlayDialogOK(OriginData.SysTexts["SORTIE_FLAG_ERROR"],
                        //はい
                        () =>
                        {
                            GameFunc = Game_Top;
                        }
                    );
                    break;
                default:
                    // Any status not listed above keeps the player on this screen and plays a
                    // sound instead of a dialog.
                    GameFunc = Game_Top;
                    Dalrenex.Utility.PlayTapSe("Se/sysse0004");
                    break;
            }

        }
        else if (mAe[(int)AE.MAIN]["TeamSwipeArea"].Edge && BaseLoader.IsBusy == false)
        {
            // A swipe hands input to Game_UI until the UI's end callback returns control to
            // Game_Top and refreshes the figures for whichever team is then selected.
            GameFunc = Game_UI;
            mUIFleetSelect.Start(
                //終了時
                () =>
                {
                    GameFunc = Game_Top;
                    TeamChange(mUIFleetSelect.mTeamNo);
                },
                //交替時処理
                null
                ,
                //処理無し
                null
                );
        }
        else if (mAe[(int)AE.MAIN]["ReservePos"].Edge)
        {
            // Reserve drags follow the same pattern as swipes: Game_UI drives input until the end
            // callback restores Game_Top and runs TeamChange.
            GameFunc = Game_UI;

            mUIFleetSelect.StartReserveDrag(
                //終了時
                () =>
                {
                    GameFunc = Game_Top;
                    TeamChange(mUIFleetSelect.mTeamNo);
                },
                //交替時処理
                null
                ,
                //処理無し
                null
                );

        }
        else
        {
            // When no button or area was hit, the team UI still gets its frame update.
            mUIFleetSelect.Update();
        }





    }

    /// <summary>
    /// Menu taps are accepted only while the team UI is idle. The UI is updated every frame
    /// regardless.
    /// </summary>
    void Game_UI()
    {
        //UIがビジーかどうか
        if (mUIFleetSelect.IsBusy == false)
        {
            if (CheckMainMenuTap())
            {
                return;
            }
        }
        mUIFleetSelect.Update();
    }

    /// <summary>
    /// Disables the loader and installs a handler that waits for it to go idle. The handler then
    /// clears GameFunc before running onGameEnd, so the action runs exactly once and no handler
    /// runs afterward.
    /// </summary>
    void GameEnd(Action onGameEnd, bool tmp_save=false)
    {
        BaseLoader.Enable = false;
        GameFunc = () =>
        {
            if (BaseLoader.IsBusy)
                return;

            GameFunc = null;
            if (onGameEnd != null)
            {
                onGameEnd();
                onGameEnd = null;
            }
        };

        //引き継ぎデータをクリア
        Sortie.sTmpData = null;
        // With tmp_save, the re-sortie data is dropped and area, mission, friend page, friend data
        // and team number are stored so a return can restore this screen. Without it, no temporary
        // data survives.
        if (tmp_save == true)
        {
            Sortie.sReSortieData = null;
            Sortie.sTmpData = new Sortie.TmpData(false,mSortie.mAreaID,mSortie.mMissionID,((mFriendFleetSelect.mScene[0] as FriendSelect).mPageNo),(mFriendFleetSelect.mScene[0] as FriendSelect).mFriendData,mUIFleetSelect.mTeamNo);
        }
    }



    /// <summary>
    /// Sends the sortie request and enters battle only from that request's callback.
    /// </summary>
    void GotoBattle()
    {
        // Outside the tutorial, records a tracking event. Its description joins star system ID and
        // mission ID with an underscore: system 3 and mission 12 give "3_12".
        if (UserData.Root.IsTutorial == false)
        {
            TrackEvent.Open("af_achievement_unlocked");
            TrackEvent.Add("af_content_type", "Sortie");
            TrackEvent.Add("af_description", OriginData.Missions[mSortie.mMissionID].StarSystemID.ToString()+"_"+OriginData.Missions[mSortie.mMissionID].ID.ToString());
            TrackEvent.Push();
        }
        // Sends mission, star system, team TNO and the UI's member order. Battle starts only when
        // the callback fires.
        UserData.Strategy.StrategySortie
            (OriginData.Missions [mSortie.mMissionID].ID,
             OriginData.Missions [mSortie.mMissionID].StarSystemID,
             UserData.Teams [mUIFleetSelect.mTeamNo].TNO,
             mUIFleetSelect.GetTeamSorting (),
			() =>               {
                mSortie.GoToBattle();
            });
    }

    /// <summary>
    /// Returns true when a main-menu tap was taken and GameEnd was scheduled, so the caller must
    /// stop handling input for that frame.
    /// </summary>
    bool CheckMainMenuTap()
    {
        //"ReturnButton"は必ず押せるようにするので引数はtrue

        mtev = MainMenu.Tap(true);
        if(mtev != null)
        {
            // ReturnButton goes back to scene 0 of the friend/fleet selection. Any other layer is
            // forwarded to the sortie menu. State is saved unless the layer is ReturnButton or
            // SortieButton.
            GameEnd(()=>
                {
                    if (mtev.TouchLayer == "ReturnButton")
                    {
                        mFriendFleetSelect.SceneChange(0);
                    }
                    else
                    {
                        mSortie.MenuTap(mtev);
                    }
                },mtev.TouchLayer != "ReturnButton" && mtev.TouchLayer != "SortieButton");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns true when a holder dialog opened and took over GameFunc. Returns false when the
    /// sortie may go ahead.
    /// </summary>
    bool CheckHolder()
    {
        // The callback passed here leaves for the StarBadgeShop scene with the screen state saved.
        mchk = UIHolderCheck.Check(true, true, true, true,
            () =>
            {
                GameEnd(() =>
                    {
                        mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == "StarBadgeShop"; }));
                    }, true);
            }
        );
        if (mchk != null)
        {
            // OpenMsgBox returns the handler that drives its dialog. Its first and third callbacks
            // come back to Game_Top, and the second leaves for the scene the check names, with
            // state saved.
            GameFunc = mchk.OpenMsgBox(
               //イベントデータBEを使用した場合終了
               () => { GameFunc = Game_Top; },
               () =>
               {
                   GameEnd(() =>
                       {
                           mSortie.MenuTap(System.Array.Find(Sortie.sTouchEv, (a) => { return a.SceneNext == mchk.mNextScene; }));
                       }, true);
               },
               () =>
               {
                   GameFunc = Game_Top;
               }
            );
            return true;
        }
        return false;
    }

    void TeamChange(int teamNo)
    {
        // The team name shows TNO plus one, so TNO 0 is displayed as team 1.
        TeamData team = UserData.Teams[teamNo];

        //チーム名
        mAe[(int)AE.MAIN]["TeamName"].String = string.Format(OriginData.SysTexts["PROBE_TEAM"], team.TNO + 1);
        // Clears the name layer's edge table after setting the text.
        mAe[(int)AE.MAIN]["TeamName"].Environment.EdgeTable = null;
        //念のためロボ交替の時は同じチームのはずなのに最大数なくなる可能性があるので、MutableにしてGetUseCostしないようにしておく
        mCost = team.GetUseCost(1,true);

        //移動可能距離
        mAe[(int)AE.MAIN]["MoveCount"].String = GameCalc.AdvancePossibleRouteNumber(team).ToString();

        //消費コストのチェック
        foreach (string key in UserData.Resource.Types)
        {
            // Enough stock puts the cost in the "_1" layer and clears "_2". A shortfall does the
            // reverse. Example: holding 50 against a cost of 80 shows "80" only in "_2".
            if (UserData.Resource[key].Now >= mCost[UserData.Resource[key].TNo])
            {
                mAe[(int)AE.MAIN][key + "_1"].String = mCost[UserData.Resource[key].TNo].ToString();
                mAe[(int)AE.MAIN][key + "_2"].String = string.Empty;
            }
            else
            {
                mAe[(int)AE.MAIN][key + "_1"].String = string.Empty;
                mAe[(int)AE.MAIN][key + "_2"].String = mCost[UserData.Resource[key].TNo].ToString();
            }
        }

        //ドロップ数
        int find_num = mUIFleetSelect.GetTotalFind();
        // The drop bonus text is derived from the UI's total find value, and the raw total is
        // shown beside it.
        mAe[(int)AE.MAIN]["FindText"].String = string.Format(OriginData.SysTexts["SORTIE_DROP_BONUS"], GameCalc.CalcDropBonus(find_num));
        mAe[(int)AE.MAIN]["FindNum"].String = find_num.ToString();

        //出撃可能かどうかチェック
        mTeamCondition = team.SortieCheck(mCost,0,"NONE",string.Empty);
        // Only an OK result shows the SortieButton_2 image. Every other status shows
        // SortieButton_1.
        switch (mTeamCondition)
        {
            case TeamData.SORTIE_STATUS.OK:
                mAe[(int)AE.MAIN]["SortieButton"] = mAtlas["SortieButton_2"];
                break;
            default:
                mAe[(int)AE.MAIN]["SortieButton"] = mAtlas["SortieButton_1"];
                break;
        }
        // The button effect shows for any status declared at or after COST_NG in the status enum's
        // order.
        mAe[(int)AE.MAIN]["SortieButtonEf"].Visible = mTeamCondition >= TeamData.SORTIE_STATUS.COST_NG;
    }

}
