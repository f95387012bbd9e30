/*
 * Shows a seven-day event login stamp card and lets the player claim today's reward.
 * CheckLoginBonus fills the static Title, LoginStamp and Rewards from the server. ResourceLoad
 * creates the top screen, the get window, seven reward cells and seven stamp icons, and DispStart
 * fills them from Rewards, so it needs both of these to have finished. UpdateMain then steps
 * through LIST, WINDOW, EFFECT, UPDATE and END. After the last tap it asks
 * LoginBonus.CheckLoginBonus whether the regular bonus should follow, and sets ChangeRoom from the
 * answer.
 */
using UnityEngine;
using Garrimex;
using Touch = Garrimex.Touch;
using LitJson;

public class EventLoginBonus : BaseRoom
{
    /// <summary>
    /// Slots in mAe. CELL1..CELL7 and ICON1..ICON7 are each seven consecutive slots, so CELL1 + i
    /// and ICON1 + i address day i + 1, and MAX (16) sizes the array.
    /// </summary>
    enum AEDATA
    {
        CELL1 = 0, CELL2, CELL3, CELL4, CELL5, CELL6, CELL7,
        ICON1, ICON2, ICON3, ICON4, ICON5, ICON6, ICON7,
        TOP, WINDOW, MAX,
    };

    /// <summary>
    /// Progress of the claim sequence driven by UpdateMain. NONE matches no case and ignores input;
    /// END parks the room there after queuing its request.
    /// </summary>
    public enum STATE
    {
        NONE = 0,
        LIST,
        WINDOW,
        EFFECT,
        UPDATE,
        END,
    };

    STATE State = STATE.NONE;
    Atlas mAtlas;

    public static string[] RewardList;
    /// <summary>
    /// 1-based count of event logins reported by the server. DispStart compares each cell's day
    /// number against it.
    /// </summary>
    public static int LoginStamp;
    public static string Title;
    /// <summary>
    /// Zero-based index of today's cell in Rewards, or -1 when this card has nothing to claim.
    /// </summary>
    int         DayCount;
    /// <summary>
    /// Seconds left before LIST or UPDATE advances on its own; a tap skips the wait.
    /// </summary>
    float       WaitTime;
    static int Number;

    /// <summary>
    /// Rebuilt on each successful CheckLoginBonus and set to null by ResourceDelete, so a check
    /// must run again before the next DispStart, which reads seven entries from it.
    /// </summary>
    public static System.Collections.Generic.List<RewardItem> Rewards = null;

    /// <summary>
    /// Requests the event login board. cb receives true only when the server reports SUCCESS == 1,
    /// and false on an unsuccessful reply or when the failure callback runs. An unsuccessful reply
    /// leaves the static fields at their previous values. A null cb is allowed.
    /// </summary>
    public static void CheckLoginBonus(System.Action<bool> cb)
    {
        WebAPI.Event_login_board.check(() => 
        {
            bool ret = BaseAPI.getInt(BaseAPI.DATA.SUCCESS) == 1;
            if(ret == true)
            {
                Title = BaseAPI.getString(BaseAPI.DATA.EVENT_TITLE);
                LoginStamp  = BaseAPI.getInt(BaseAPI.DATA.LOGIN_COUNT);
                // Credit and vote tickets are clamped through CreditLimit before they are stored.
                UserData.Root.Credit = UserData.Root.CreditLimit(BaseAPI.getInt(BaseAPI.DATA.CREDIT));
                UserData.Root.VoteTicket = UserData.Root.CreditLimit(BaseAPI.getInt(BaseAPI.DATA.POINT));

                JsonData reward_data = BaseAPI.getData(BaseAPI.DATA.REWARD);
                JsonData acceptance_data = BaseAPI.getData(reward_data, BaseAPI.DATA.RECEIVE);
                int acceptance_num = BaseAPI.getInt(reward_data, BaseAPI.DATA.RECEIVE_NUM);
                // Rewards already received are handed to Acceptance together with their count.
                Dalrenex.Utility.Acceptance(acceptance_num, acceptance_data);

                // A fresh list replaces the old one and entries are added in the server's array
                // order; an empty array leaves the list empty.
                Rewards = new System.Collections.Generic.List<RewardItem>();
                JsonData login_data = BaseAPI.getData(BaseAPI.DATA.EVENT_LOGIN_BONUS);
                if(login_data.Count > 0)
                {
                    for (int i = 0; i < login_data.Count; i++)
                    {
                        REWORD reward = (REWORD)BaseAPI.getInt(login_data, i, BaseAPI.DATA.TYPE);
                        int num = BaseAPI.getInt(login_data, i, BaseAPI.DATA.NUM);
                        string reward_id = BaseAPI.getString(login_data, i, BaseAPI.DATA.ID);
                        string icon_path = BaseAPI.getString(login_data, i, BaseAPI.DATA.ICON);
                        RewardItem item = new RewardItem(reward, reward_id, num);
                        item.IconPath = icon_path;
                        Rewards.Add(item);
                    }
                }
            }
            if (cb != null)
            {
                cb(ret);
            }
        },()=>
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
        // Sized by AEDATA.MAX. Each slot stays null until its CreateAsync callback stores the
        // player.
        mAe = new AePlayer[(int)AEDATA.MAX];

        Loader.AePlayer.CreateAsync("Ae/EventLoginBonusTop", "Atlas/EventLoginBonus", (ae) => 
        {
            mAe[(int)AEDATA.TOP] = ae;
        });
        Loader.AePlayer.CreateAsync("Ae/EventLoginBonusGetWindow", "Atlas/EventLoginBonus", (ae) =>
        {
            mAe[(int)AEDATA.WINDOW] = ae;
        });

        for(int i = 0; i <= 6; i++)
        {
            // Copies i so that each async callback writes its own slot. In a for loop the lambdas
            // would otherwise share the loop variable and all see its final value, 7.
            int index = i;
            Loader.AePlayer.CreateAsync("Ae/EventLoginBonusRewardCell", "Atlas/EventLoginBonus", (ae) =>
            {
                mAe[(int)AEDATA.CELL1 + index] = ae;
            });
            Loader.AePlayer.CreateAsync("Ae/EventLoginBonusGetIcon", "Atlas/EventLoginBonus", (ae) =>
            {
                mAe[(int)AEDATA.ICON1 + index] = ae;
            });
        }
        // mAtlas supplies the cell textures that DispStart and UpdateMain swap in by name.
        Loader.Atlas.CreateAsync("Atlas/EventLoginBonus", (atlas) =>
        {
            mAtlas = atlas;
        }, 
        true, true);
    }

    /// <summary>
    /// Aeリソース開放
    /// </summary>
    public override void ResourceDelete()
    {
        if (mAtlas != null)
        {
            mAtlas.Delete();
            mAtlas = null;
        }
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
        // Rewards is static, so clearing it here also drops the data that CheckLoginBonus fetched.
        if (Rewards != null)
        {
            Rewards.Clear();
            Rewards = null;
        }
    }

    override public void DispStart()
    {
        IsActive    = true;
        ChangeRoom  = -1;

        // LIST advances on its own after one second.
        WaitTime = 1.0f;

        State = STATE.LIST;
        MainMenu.Enable = false;
        int count = 1;

        // Example: LoginStamp 3 gives DayCount 2, the third cell. LoginStamp 8 or more gives -1,
        // and so does 0, so in both cases no window opens.
        DayCount = LoginStamp - 1;
        if(LoginStamp >= 8)
        {
            DayCount = -1;
        }

        bool pass_flag = false;

        // デイリーログインボーナス品
        for (int i = 0; i <= 6; i++)
        {
            int t = i;
            // Assumes Rewards holds at least seven entries.
            RewardItem reward = Rewards[t];
            Loader.Atlas.CreateAsync(reward.IconPath, (Atlas atlas) => 
            {
                mAe[(int)AEDATA.CELL1 + t]["PointRewardIcon"] = atlas[0];
            }, true, true);

            mAe[(int)AEDATA.CELL1 + t]["PointRewardName"].String = reward.Name;
            mAe[(int)AEDATA.CELL1 + t]["RewardItemNum"].String = "×" + reward.Num;

            // Days before LoginStamp count as already claimed. Example with LoginStamp 3: cells 1
            // and 2 are passed (loop icon, _1 textures, gray number). Cell 3 plays circle with _2
            // textures and a white number. Cells 4 to 7 get _2 textures and white numbers.
            pass_flag = count < LoginStamp;

            mAe[(int)AEDATA.ICON1 + i].Loop = false;

            // The stamp icon is nested into its cell, and the cell into the top screen's
            // RewardCell1..7 layer. UpdateMain calls Disp only on TOP and WINDOW.
            mAe[(int)AEDATA.CELL1 + i]["CheckIcon"] = new AeLayerAe(mAe[(int)AEDATA.ICON1 + i]);
            mAe[(int)AEDATA.TOP]["RewardCell" + (1 + i)] = new AeLayerAe(mAe[(int)AEDATA.CELL1 + i]);

            // アイコン演出
            if (count == LoginStamp)
            {
                mAe[(int)AEDATA.ICON1 + i].Play("circle");
            }
            if (pass_flag)
            {
                mAe[(int)AEDATA.ICON1 + i].Play("loop");
            }

            // テクスチャ変更
            mAe[(int)AEDATA.CELL1 + i]["PointRewardCell1"].Texture =
                ((pass_flag == false || count == LoginStamp) ? mAtlas["EventCell1_2"] : mAtlas["EventCell1_1"]);
            mAe[(int)AEDATA.CELL1 + i]["PointRewardCell2"].Texture =
               ((pass_flag == false || count == LoginStamp) ? mAtlas["EventCell2_2"] : mAtlas["EventCell2_1"]);
            mAe[(int)AEDATA.CELL1 + i]["PointRewardCell3"].Texture =
                 ((pass_flag == false || count == LoginStamp) ? mAtlas["EventCell3_2"] : mAtlas["EventCell3_1"]);
            mAe[(int)AEDATA.CELL1 + i]["RewardCellNum"].String = count.ToString();
            mAe[(int)AEDATA.CELL1 + i]["RewardCellNum"].Color = pass_flag == false ? Color.white : Color.gray;
            mAe[(int)AEDATA.CELL1 + i].Play();

            count++;
        }

        // テキスト(今日の演出)
        if(DayCount != -1)
        {
            // An item named NONE leaves the window's texts and icon unset.
            RewardItem item = Rewards[DayCount];
            if (item.Name != "NONE")
            {
                mAe[(int)AEDATA.WINDOW]["ItemText"].String = Dalrenex.Utility.GetRewardName(item.Type, item.Reward);
                mAe[(int)AEDATA.WINDOW]["DetailText"].String = Dalrenex.Utility.GetRewardText(item.Type, item.Reward);
                mAe[(int)AEDATA.WINDOW]["ItemCount"].String = string.Format(OriginData.SysTexts["QUEST_ITEM_NUM"], item.Num);
                Loader.Atlas.CreateAsync(item.IconPath, (Atlas atlas) =>
                {
                    mAe[(int)AEDATA.WINDOW]["ItemIcon"] = atlas[0];
                },
                   true, true);
            }
        }

        mAe[(int)AEDATA.WINDOW]["BtnFont"].String = OriginData.SysTexts["MAIL_DIALOG_TEXT_GET"];
        mAe[(int)AEDATA.TOP]["Title"].String = Title;
        mAe[(int)AEDATA.TOP]["HintFont1"].String = OriginData.SysTexts["HINT_EVENT_LOGIN_BONUS1"];
        mAe[(int)AEDATA.TOP]["HintFont2"].String = OriginData.SysTexts["HINT_EVENT_LOGIN_BONUS2"];
        mAe[(int)AEDATA.TOP].Play();
    }

    override public void DispEnd()
    {
        SetActive(false);
        IsActive = false;
    }

    override protected void UpdateMain()
    {
        if (IsActive)
        {
            switch (State)
            {
                case STATE.LIST:
                    // The countdown does not run while BaseLoader reports busy.
                    if (BaseLoader.IsBusy == true)
                        break;

                    WaitTime -= Time.deltaTime;
                    if (WaitTime <= 0.0f || Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        if(0 <= DayCount)
                        {
                            mAe[(int)AEDATA.WINDOW].Play();
                        }
                        // With no stamp today, the card goes straight to END.
                        State = (0 <= DayCount) ? STATE.WINDOW : STATE.END;
                    }
                    break;

                case STATE.WINDOW:
                    if (mAe[(int)AEDATA.WINDOW]["ButtonOk"].Tap == true)
                    {
                        SePlayer.Play("Se/sysse0002");
                        State = STATE.EFFECT;
                        mAe[(int)AEDATA.WINDOW].Stop();
                        // DayCount is at least 0 here, because WINDOW is entered only when it is.
                        mAe[(int)AEDATA.ICON1 + DayCount].Play("get1");
                    }
                    break;

                case STATE.EFFECT:
                    if (mAe[(int)AEDATA.ICON1 + DayCount].EndFrame ||
                        Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        WaitTime = 2.0f;
                        State = STATE.UPDATE;
                        mAe[(int)AEDATA.ICON1 + DayCount].Play("get2");
                        // Switches today's cell to the passed look that DispStart gives earlier
                        // days.
                        mAe[(int)AEDATA.CELL1 + DayCount]["PointRewardCell1"].Texture = mAtlas["EventCell1_1"];
                        mAe[(int)AEDATA.CELL1 + DayCount]["PointRewardCell2"].Texture = mAtlas["EventCell2_1"];
                        mAe[(int)AEDATA.CELL1 + DayCount]["PointRewardCell3"].Texture = mAtlas["EventCell3_1"];
                        mAe[(int)AEDATA.CELL1 + DayCount]["RewardCellNum"].Color = Color.gray;
                    }
                    break;

                case STATE.UPDATE:
                    WaitTime -= Time.deltaTime;
                    if (WaitTime <= 0.0f || Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        State = STATE.END;
                    }
                    break;

                case STATE.END:
                    if (Touch.CheckTap(0, 0, 1920, 1080, 0))
                    {
                        SePlayer.Play("Se/sysse0002");
                        // Moving to NONE first stops further taps from queuing another request
                        // while the check is pending.
                        State = STATE.NONE;

                        BaseAPI.AddQueue(() =>
                        {
                            LoginBonus.CheckLoginBonus((check) =>
                            {
                                // ChangeRoom becomes 1 when the regular login bonus check succeeds
                                // and 0 otherwise; UpdateStart and DispStart had reset it to -1.
                                ChangeRoom = check ? 1 : 0;
                            });
                        });
                    }
                    break;
            }

            // TOP and WINDOW may still be null while their loads are pending, hence the checks.
            if (mAe[(int)AEDATA.TOP] != null)
            {
                mAe[(int)AEDATA.TOP].Disp();
            }
            if (mAe[(int)AEDATA.WINDOW] != null)
            {
                mAe[(int)AEDATA.WINDOW].Disp();
            }
        }
    }
}
