/*
 * Shows the regular login bonus as a 5-by-5 stamp grid of 25 days and lets the player claim
 * today's reward. Each row holds four common reward cells and one point reward cell at the end,
 * and all of them are nested into five row animations under the top screen. CheckLoginBonus stores
 * LoginStamp from the server. ResourceLoad then reads today's entry in OriginData.LoginBonus to
 * fill the get window and creates every animation asynchronously, and DispStart fills the grid and
 * records where today's stamp sits. UpdateMain shows the window, plays the stamp effect at that
 * spot and sets ChangeRoom = 0 on a final tap.
 */
using UnityEngine;
using Garrimex;
using Touch = Garrimex.Touch;
using LitJson;

public class LoginBonus : BaseRoom
{
    /// <summary>
    /// The kind of reward the get window describes. ResourceLoad picks REWARD when a reward id is
    /// set, otherwise CREDIT when Credit &gt; 0, otherwise VOTE_TICKET.
    /// </summary>
    public enum BONUS_TYPE
    {
        REWARD = 0,
        CREDIT,
        VOTE_TICKET,
    };

    /// <summary>
    /// Slots in mAe. LINE1..LINE5 are the five row animations and GET_ICON1..GET_ICON5 the stamp
    /// icons for each row's point cell, addressed as base + row.
    /// </summary>
    public enum AEDATA
    {
        TOP = 0, WINDOW, LINE1, LINE2, LINE3, LINE4, LINE5,
        GET_ICON1, GET_ICON2, GET_ICON3, GET_ICON4, GET_ICON5,
        CELL, POINT, MAX,
    };

    public enum STATE
    {
        NON = 0,    // 何もない
        LIST,       // リスト表示
        GET_WINDOW, // 報酬獲得ウィンドウ
        GET_EFFECT, // 報酬獲得処理
        UPDATE,     // ログインボーナス更新
        END,        // 終了
    };
    /// <summary>
    /// Current step of UpdateMain. NON matches no case, so the room stops reacting once UPDATE sets
    /// it.
    /// </summary>
    STATE State_;

    /// <summary>
    /// Today's stamp number, 1-based. It is also the key into OriginData.LoginBonus.
    /// </summary>
    public static int LoginStamp;

    /// <summary>
    /// Five columns per row: columns 0 to 3 are common cells and column 4 is the point cell. LineY
    /// is the row count and also serves as the five-column count in several loops.
    /// </summary>
    const int LineX = 5;
    const int LineY = 5;
    /// <summary>
    /// Common reward cells, indexed [row, column 0..3].
    /// </summary>
    AePlayer[,] mAeCell;
    AePlayer[] mAePoint;
    /// <summary>
    /// Check icons, indexed [row, column 0..4]; column 4 serves each row's point cell.
    /// </summary>
    AePlayer[,] mAeCheckIcon;
    Atlas mAtlas;
    float WaitTime_;
    /// <summary>
    /// Grid position of today's stamp, set in DispStart; pos_x 4 means the point cell.
    /// </summary>
    int pos_x;
    int pos_y;
    /// <summary>
    /// Set to true when DispStart finds a day equal to LoginStamp. While it is false, GET_EFFECT
    /// skips straight back to LIST.
    /// </summary>
    bool Effect;
    /// <summary>
    /// False until the get window is confirmed, so the second pass through LIST goes to UPDATE
    /// instead of reopening the window.
    /// </summary>
    bool ListDispFlag;
    /// <summary>
    /// Number of digit layers on a point cell: Reward_1, Reward_10, Reward_100 and Reward_1000.
    /// </summary>
    const int DigitMax = 4;

    /// <summary>
    /// Requests the login board and passes SUCCESS == 1 to cb, or false when the request fails.
    /// LoginStamp is stored from every reply, even an unsuccessful one, because it is read before
    /// the success check. Credit, vote tickets and reward data are updated only on success.
    /// </summary>
    public static void CheckLoginBonus(System.Action<bool> cb)
    {
        WebAPI.Board.check(() =>
        {
            bool ret = BaseAPI.getInt(BaseAPI.DATA.SUCCESS) == 1;
            LoginStamp = BaseAPI.getInt(BaseAPI.DATA.LOGIN_COUNT);
            if (ret == true)
            {
                UserData.Root.Credit = UserData.Root.CreditLimit(BaseAPI.getInt(BaseAPI.DATA.CREDIT));
                UserData.Root.VoteTicket = UserData.Root.CreditLimit(BaseAPI.getInt(BaseAPI.DATA.POINT));

                JsonData reward_data = BaseAPI.getData(BaseAPI.DATA.REWARD);
                if (reward_data != null)
                {
                    // Reward data is forwarded only when the reply contains it.
                    Dalrenex.Utility.SetRewardData(reward_data);
                }
            }
            if (cb != null)
            {
                cb(ret);
            }
        }, () =>
        {
            if (cb != null)
            {
                cb(false);
            }
        });
    }

    override protected void Init()
    {
    }

    override protected void Quit()
    {
    }

    /// <summary>
    /// 更新処理初期化
    /// </summary>
    public override void UpdateStart()
    {
        IsActive = true;
        ChangeRoom = -1;

        ChangeScene = null;
    }

    /// <summary>
    /// 更新処理停止
    /// </summary>
    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = -1;

        ChangeScene = null;
    }

    /// <summary>
    /// Aeリソース読み込み
    /// </summary>
	public override void ResourceLoad()
	{
        // LoginStamp must be a valid key here, so CheckLoginBonus has to run first.
        DataLoginBonus bonus = OriginData.LoginBonus[LoginStamp];
        // Example: a reward id of NONE with Credit 0 selects VOTE_TICKET.
        BONUS_TYPE bonus_type
            = (bonus.Reward != "NONE") ? BONUS_TYPE.REWARD :
                (bonus.Credit > 0) ? BONUS_TYPE.CREDIT : BONUS_TYPE.VOTE_TICKET;

        // mAtlas supplies the digit and cell textures that DispStart and UpdateMain pick by name.
        Loader.Atlas.CreateAsync("Atlas/LoginBonus", (atlas) => 
        {
            mAtlas = atlas;
        }, true, true);

        mAe = new AePlayer[(int)AEDATA.MAX];
        Loader.AePlayer.CreateAsync("Ae/LoginBonusTop", "Atlas/LoginBonus", (ae) => 
        {
            mAe[(int)AEDATA.TOP] = ae;
        });
        Loader.AePlayer.CreateAsync("Ae/LoginBonusGetWindow", "Atlas/LoginBonus", (ae) =>
        {
            mAe[(int)AEDATA.WINDOW] = ae;
            // The window text is filled inside the load callback, where the player first exists;
            // bonus and bonus_type come from the enclosing method.
            switch (bonus_type)
            {
                case BONUS_TYPE.REWARD:
                    {
                        DataReward reward = OriginData.Rewards[bonus.Reward];
                        // Only the first item of the reward set is described.
                        ae["ItemText"].String = reward.RewardItems[0].Name + "×" + reward.RewardItems[0].Num;
                        // Reward types other than item and star leave DetailText untouched.
                        if (reward.RewardItems[0].Type == REWORD.REWARD_ITEM)
                        {
                            ae["DetailText"].String = OriginData.Items[reward.RewardItems[0].Reward].Text;
                        }
                        else if (reward.RewardItems[0].Type == REWORD.REWARD_STAR)
                        {
                            ae["DetailText"].String = OriginData.Items["STARBADGE"].Text;
                        }

                        Loader.Atlas.CreateAsync(reward.RewardItems[0].IconPath, (atlas) =>
                        {
                            ae["ItemIcon"] = atlas[0];
                        }, 
                        true, true);
                    }
                    break;
                case BONUS_TYPE.CREDIT:
                    ae["ItemText"].String =
                        OriginData.SysTexts["CREDIT"] + "×" + bonus.Credit;
                    ae["DetailText"].String = OriginData.SysTexts["LOGIN_BONUS_CREDIT"];
                    break;
                case BONUS_TYPE.VOTE_TICKET:
                    ae["ItemText"].String =
                        OriginData.SysTexts["VOTE_TICKET"] + "×" + bonus.Ticket;
                    ae["DetailText"].String = OriginData.SysTexts["LOGIN_BONUS_VOTE_TICKET"];
                    break;
            }
        });

        for (int i = 0; i < 5; i++)
        {
            // Copies of the loop variables let each callback fill its own slot. A lambda capturing
            // i, x or y directly would see the values left after the loop.
            int num = i;
            Loader.AePlayer.CreateAsync("Ae/LoginBonusRewardLine", "Atlas/LoginBonus", (ae) =>
            {
                mAe[(int)AEDATA.LINE1 + num] = ae;
            });
            Loader.AePlayer.CreateAsync("Ae/LoginBonusGetIcon", "Atlas/LoginBonus", (ae) =>
            {
                mAe[(int)AEDATA.GET_ICON1 + num] = ae;
            });
        }
        // Loads 20 common cells (5 rows × 4 columns) and 25 check icons (5 × 5); the point cells
        // get their own five players below.
        mAeCell = new AePlayer[LineY, LineX - 1];
        mAeCheckIcon = new AePlayer[LineY, LineY];
        for (int y = 0; y < LineY; y++)
        {
            int LoopY = y;
            for (int x = 0; x < LineX - 1; x++)
            {
                int LoopX = x;
                Loader.AePlayer.CreateAsync("Ae/LoginBonusRewardCell_Common", "Atlas/LoginBonus", (ae) =>
                {
                    mAeCell[LoopY, LoopX] = ae;
                });
            }
            for (int x = 0; x < LineY; x++)
            {
                int LoopX = x;
                Loader.AePlayer.CreateAsync("Ae/LoginBonusCheckIcon", "Atlas/LoginBonus", (ae) =>
                {
                    mAeCheckIcon[LoopY, LoopX] = ae;
                });
            }
        }
        // One point reward cell per row, used for column 4 of the grid.
        mAePoint = new AePlayer[LineY];
        for (int y = 0; y < LineY; y++)
        {
            int LoopY = y;
            Loader.AePlayer.CreateAsync("Ae/LoginBonusRewardCell_Point", "Atlas/LoginBonus", (ae) =>
            {
                mAePoint[LoopY] = ae;
            });
        }
	}

    /// <summary>
    /// 描画を開始する
    /// </summary>
    public override void DispStart()
    {
        IsActive = true;
        ChangeRoom = -1;

        State_ = STATE.LIST;
        WaitTime_ = 2.0f;

        MainMenu.Enable = false;


        // Two digit textures show the stamp count. Example: LoginStamp 23 uses LoginPointNum3 for
        // the ones place and LoginPointNum2 for the tens.
        mAe[(int)AEDATA.TOP]["TotalPoint_1"].Texture = mAtlas["LoginPointNum" + (LoginStamp % 10)];
        mAe[(int)AEDATA.TOP]["TotalPoint_10"].Texture = mAtlas["LoginPointNum" + ((LoginStamp / 10) % 10)];

        mAe[(int)AEDATA.TOP]["HintFont1"].String = OriginData.SysTexts["HINT_LOGIN_BONUS1"];
        mAe[(int)AEDATA.TOP]["HintFont2"].String = OriginData.SysTexts["HINT_LOGIN_BONUS2"];

        mAe[(int)AEDATA.WINDOW]["BtnFont"].String = OriginData.SysTexts["MAIL_DIALOG_TEXT_GET"];

        ListDispFlag = false;

        // Digit buffer filled by Number.Analysis for each point cell, with one entry per digit
        // layer.
        int[] strNum = new int[DigitMax];
        int count = 1;
        bool pass_flag = false;
        DataLoginBonus bonus;
        RewardItem item;
        string RewardName;
        bool ClearStart;
        int i;

        // count walks 1..25 row by row, so day count sits at y = (count - 1) / 5, x = (count - 1)
        // % 5. Example: LoginStamp 13 lands on y 2, x 2, and 15 on y 2, x 4, the point cell.
        for (int y = 0; y < 5; y++)
        {
            mAe[(int)AEDATA.LINE1 + y].Play();

            for (int x = 0; x < LineY; x++)
            {
                // Days before LoginStamp are passed and show the gray number (RewardCellNumG).
                // Today and later days show the bright one.
                pass_flag = count < LoginStamp;

                if (x < LineY - 1)  // 共通報酬
                {
                    int _y = y;
                    int _x = x;

                    bonus = OriginData.LoginBonus[count];
                    // Both branches load the reward icon only when the day has a reward id other
                    // than NONE.
                    if (bonus.Credit > 0)
                    {
                        if (OriginData.LoginBonus[count].Reward != "NONE")
                        {
                            DataReward reward = OriginData.Rewards[OriginData.LoginBonus[count].Reward];
                            RewardItem item1 = reward.RewardItems[0];

                            Loader.Atlas.CreateAsync(item1.IconPath, (atlas) =>
                            {
                                mAeCell[_y, _x]["CommonRewardIcon"] = atlas[0];
                            }, true, true);
                        }
                    }
                    else
                    {
                        if (OriginData.LoginBonus[count].Reward != "NONE")
                        {
                            DataReward reward = OriginData.Rewards[OriginData.LoginBonus[count].Reward];
                            RewardItem item1 = reward.RewardItems[0];
                            Loader.Atlas.CreateAsync(item1.IconPath, (atlas) =>
                            {
                                mAeCell[_y, _x]["CommonRewardIcon"] = atlas[0];
                            }, true, true);
                        }
                    }
                    mAeCell[y, x]["RewardCellNumOff"].Texture = mAtlas["RewardCellNumG" + count];
                    mAeCell[y, x]["RewardCellNumOn"].Texture = mAtlas["RewardCellNum" + count];
                    mAeCell[y, x]["RewardCellNumOff"].Visible = pass_flag;
                    mAeCell[y, x]["RewardCellNumOn"].Visible = !pass_flag;
                    // Cells not yet claimed, today included, use CommonRewardCell_2. GET_EFFECT
                    // later switches today's cell to CommonRewardCell_1.
                    if (!pass_flag)
                    {
                        mAeCell[y, x]["CommonRewardCell"].Texture = mAtlas["CommonRewardCell_2"];
                    }

                    // Every day up to today gets a check icon. Past days play loop, and today
                    // plays circle and is recorded in pos_x, pos_y and Effect for the claim
                    // animation.
                    if (count <= LoginStamp)
                    {
                        mAeCheckIcon[y, x].Loop = false;
                        if (count == LoginStamp)
                        {
                            Effect = true;

                            pos_y = y;
                            pos_x = x;

                            mAeCheckIcon[y, x].Play("circle");
                        }
                        else
                        {
                            mAeCheckIcon[y, x].Play("loop");
                        }
                        mAeCell[y, x]["CheckIcon"] = new AeLayerAe(mAeCheckIcon[y, x]);
                    }
                    mAeCell[y, x].Play();

                    // Nested into the row's CommonRewardCell1..4 layer; each row is then nested
                    // into TOP's RewardLine1..5.
                    mAe[(int)AEDATA.LINE1 + y]["CommonRewardCell" + (1 + x)] = new AeLayerAe(mAeCell[y, x]);
                }
                else    // ポイントボーナス
                {
                    bonus = OriginData.LoginBonus[count];
                    if (bonus.Reward != "NONE")
                    {
                        item = OriginData.Rewards[OriginData.LoginBonus[count].Reward].RewardItems[0];
                        int _y = y;
                        Loader.Atlas.CreateAsync(item.IconPath, (atlas) =>
                        {
                            mAePoint[_y]["PointRewardIcon"] = atlas[0];
                        }, true, true);

                        // Digit i drives the layer Reward_1 followed by i zeros, because the loop
                        // trims RewardName from 000 down to an empty string. Leading zero digits
                        // stay hidden until the first nonzero digit or index 0. Example: with
                        // strNum[3] and strNum[2] zero and strNum[1] 4, Reward_1000 and Reward_100
                        // are hidden and Reward_10 and Reward_1 are shown.
                        Number.Analysis(item.Num, ref strNum);

                        RewardName = "000";

                        ClearStart = false;
                        for (i = DigitMax - 1; i >= 0; i--)
                        {
                            RewardName = RewardName.Substring(0, i);

                            mAePoint[y]["Reward_1" + RewardName].Texture
                                 = mAtlas["RewardNum" + strNum[i]];

                            if (strNum[i] > 0 || i == 0)
                            {
                                ClearStart = true;
                            }
                            if (!ClearStart)
                            {
                                mAePoint[y]["Reward_1" + RewardName].Visible = false;
                            }
                        }
                        mAePoint[y]["PointRewardName"].String = item.Name;
                    }
                    else
                    {
                        // Without a reward, all four digit layers are hidden.
                        mAePoint[y]["Reward_1000"].Visible = false;
                        mAePoint[y]["Reward_100"].Visible = false;
                        mAePoint[y]["Reward_10"].Visible = false;
                        mAePoint[y]["Reward_1"].Visible = false;
                    }
                    mAePoint[y].Play();
                    mAe[(int)AEDATA.LINE1 + y]["PointRewardCell"] = new AeLayerAe(mAePoint[y]);
                    mAePoint[y]["RewardCellNumOff"].Texture = mAtlas["RewardCellNumG" + count];
                    mAePoint[y]["RewardCellNumOn"].Texture = mAtlas["RewardCellNum" + count];

                    mAePoint[y]["RewardCellNumOff"].Visible = pass_flag;
                    mAePoint[y]["RewardCellNumOn"].Visible = !pass_flag;

                    // Today's point cell uses the row's GET_ICON stamp, nested into TOP's GetIcon
                    // layer rather than into the cell, and keeps its default cell textures.
                    if (count == LoginStamp)
                    {
                        Effect = true;

                        pos_y = y;
                        pos_x = x;

                        mAe[(int)AEDATA.GET_ICON1 + pos_y].Loop = false;
                        mAe[(int)AEDATA.GET_ICON1 + pos_y].Play("circle");
                        mAe[(int)AEDATA.TOP]["GetIcon" + (1 + pos_y)] = new AeLayerAe(mAe[(int)AEDATA.GET_ICON1 + pos_y]);
                    }
                    else
                    {
                        if (!pass_flag)
                        {
                            mAePoint[y]["PointRewardCell1"].Texture = mAtlas["PointRewardCell1_2"];
                            mAePoint[y]["PointRewardCell2"].Texture = mAtlas["PointRewardCell2_2"];
                            mAePoint[y]["PointRewardCell3"].Texture = mAtlas["PointRewardCell3_2"];
                        }
                        else
                        {
                            // Passed point cells reuse the check icon in column 4 of mAeCheckIcon.
                            mAeCheckIcon[y, x].Loop = false;
                            mAeCheckIcon[y, x].Play("loop");
                            mAePoint[y]["CheckIcon"] = new AeLayerAe(mAeCheckIcon[y, x]);
                        }
                    }
                }
                count++;
            }
            mAe[(int)AEDATA.TOP]["RewardLine" + (1 + y)] = new AeLayerAe(mAe[(int)AEDATA.LINE1 + y]);
        }
        mAe[(int)AEDATA.TOP].Play();
        SoundUtil.PlaySysVoice("LOGIN_BONUS");
    }

    /// <summary>
    /// 描画を止める
    /// </summary>
    override public void DispEnd()
    {
        SetActive(false);
        IsActive = false;
    }

    /// <summary>
    /// ゲームメインループ
    /// </summary>
    override protected void UpdateMain()
    {
        if (IsActive)
        {
            switch (State_)
            {
                case STATE.LIST:
                    // The first timeout or tap opens the get window. After the claim, LIST runs
                    // again with a one-second wait and then moves to UPDATE.
                    WaitTime_ -= Time.deltaTime;
                    if (WaitTime_ <= 0.0f || Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        if (!ListDispFlag)
                        {
                            SePlayer.Play("Se/sysse0033");
                            mAe[(int)AEDATA.WINDOW].Play();
                            State_ = STATE.GET_WINDOW;
                        }
                        else
                        {
                            State_ = STATE.UPDATE;
                        }
                    }
                    break;

                case STATE.GET_WINDOW:
                    if (mAe[(int)AEDATA.WINDOW]["ButtonOk"].Tap == true)
                    {
                        // Restarts the LIST countdown at one second for the pass after the effect.
                        WaitTime_ = 1.0f;
                        ListDispFlag = true;
                        State_ = STATE.GET_EFFECT;
                        mAe[(int)AEDATA.WINDOW].Stop();
                        TouchEffect.Se = "Se/sysse0002";

                        if (Effect)
                        {
                            // A pos_x below 4 is a common cell, animated through its check icon; 4
                            // is the point cell, animated through the row's GET_ICON.
                            if (pos_x < 4)
                            {
                                mAeCheckIcon[pos_y, pos_x].Loop = false;
                                mAeCheckIcon[pos_y, pos_x].Play("check1");
                            }
                            else
                            {
                                mAe[(int)AEDATA.GET_ICON1 + pos_y].Loop = false;
                                mAe[(int)AEDATA.GET_ICON1 + pos_y].Play("get1");
                            }
                        }
                    }
                    break;

                case STATE.GET_EFFECT:
                    if (Effect)
                    {
                        if (pos_x < 4)
                        {
                            // Waits for the first phase to end, or for a tap, then plays the
                            // second phase and gives today's cell the passed look.
                            if (mAeCheckIcon[pos_y, pos_x].EndFrame
                                || Touch.CheckTap(0, 0, 1920, 1080, 0))
                            {
                                mAeCheckIcon[pos_y, pos_x].Play("check2");
                                mAeCell[pos_y, pos_x]["CommonRewardCell"].Texture = mAtlas["CommonRewardCell_1"];
                                mAeCell[pos_y, pos_x]["RewardCellNumOn"].Visible = false;
                                mAeCell[pos_y, pos_x]["RewardCellNumOff"].Visible = true;
                                State_ = STATE.LIST;
                            }
                        }
                        else
                        {
                            if (mAe[(int)AEDATA.GET_ICON1 + pos_y].EndFrame
                                || Touch.CheckTap(0, 0, 1920, 1080, 0))
                            {
                                mAe[(int)AEDATA.GET_ICON1 + pos_y].Play("get2");
                                mAePoint[pos_y]["RewardCellNumOn"].Visible = false;
                                mAePoint[pos_y]["RewardCellNumOff"].Visible = true;
                                mAePoint[pos_y]["PointRewardCell1"].Texture = mAtlas["PointRewardCell1_1"];
                                mAePoint[pos_y]["PointRewardCell2"].Texture = mAtlas["PointRewardCell2_1"];
                                mAePoint[pos_y]["PointRewardCell3"].Texture = mAtlas["PointRewardCell3_1"];
                                State_ = STATE.LIST;
                            }
                        }
                    }
                    else
                    {
                        // With no stamp on the grid there is nothing to animate.
                        State_ = STATE.LIST;
                    }
                    break;

                case STATE.UPDATE:
                    // Only a tap leaves UPDATE; no timeout applies here.
                    if (Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        State_ = STATE.NON;
                        ChangeRoom = 0;
                    }
                    break;
            }

            // TOP and WINDOW are displayed without null checks, so both must exist whenever
            // IsActive is true.
            mAe[(int)AEDATA.TOP].Disp();
            mAe[(int)AEDATA.WINDOW].Disp();
        }
    }

    /// <summary>
    /// Aeリソース開放
    /// </summary>
    public override void ResourceDelete()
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
        if (mAePoint != null)
        {
            for (int i = 0; i < mAePoint.Length; ++i)
            {
                if (mAePoint[i] != null)
                {
                    mAePoint[i].Delete();
                    mAePoint[i] = null;
                }
            }
            mAePoint = null;
        }
        // These grids call Delete on every slot without a null check, so each slot must hold a
        // player when this runs.
        if (mAeCell != null)
        {
            for (int y = 0; y < LineY; ++y)
            {
                for (int x = 0; x < LineX - 1; ++x)
                {
                    mAeCell[y, x].Delete();
                    mAeCell[y, x] = null;
                }
            }
            mAeCell = null;
        }
        if (mAeCheckIcon != null)
        {
            for (int y = 0; y < LineY; ++y)
            {
                for (int x = 0; x < LineY; ++x)
                {
                    mAeCheckIcon[y, x].Delete();
                    mAeCheckIcon[y, x] = null;
                }
            }
            mAeCheckIcon = null;
        }
    }
}
