/*
 * Fetches finished probe expeditions from the server and plays a result report for each one in
 * turn. CheckProbeReport fills the shared static TeamNo with teams whose probe completed and logs
 * the cancelled ones. An instance then needs Load to start async creation of its atlas and
 * animation players, and Init, once those callbacks have run, to wire the cells together and
 * request the first result. After that, Game and Disp run each frame. GameFunc holds the current
 * input step: Game_ResultTop waits for the window animation and a tap, and Game_ResultNext
 * advances to the next team or, when OnEnd is set, refreshes the flag and challenge lists and
 * fires OnEnd.
 */
using System.Collections.Generic;
using LitJson;
using Garrimex;
using UnityEngine;

public class UIProbeReport
{
    /// <summary>
    /// Holds team numbers whose probe finished without a cancel. It is shared by all instances and
    /// indexed by mIndex, so CheckProbeReport must fill it before Init.
    /// </summary>
    public static List<int> TeamNo = new List<int>();

    public static void CheckProbeReport(System.Action<bool> cb)
    {
        WebAPI.Unit.probe_check(() =>
        {
            TeamNo.Clear();
            if (BaseAPI.Length > 0)
            {
                for (int i = 0; i < BaseAPI.Length; i++)
                {
                    int no = BaseAPI.getInt(i, BaseAPI.DATA.NO);
                    int cancel = BaseAPI.getInt(i, BaseAPI.DATA.CANCEL);
                    // A cancel of 0 queues the team for the report. Any other value clears the
                    // team's probe data and adds a return message to CCC.mProbeReturn, showing the
                    // team number one-based (team 0 appears as 1).
                    if (cancel == 0)
                    {
                        TeamNo.Add(no);
                    }
                    else
                    {
                        UserData.Teams[no].mProbeData = null;
                        CCC.mProbeReturn.Add(string.Format(OriginData.SysTexts["CCC_LOG_PROBE_RETURN"], no + 1));
                    }
                }
            }
            // Reports true only when at least one team awaits a report. The failure callback
            // always reports false.
            cb?.Invoke(TeamNo.Count > 0);
        },
            () =>
            {
                cb?.Invoke(false);
            });
    }

    private bool mInit;

    // 偵査レポート
    private int mIndex;
    /// <summary>
    /// Result grade from the server: 0 is failure, 1 success, 2 great success. It also indexes
    /// mAeWin to pick the result window.
    /// </summary>
    private int mSuccess;
    private string mMissionID;
    /// <summary>
    /// Window players are stored in reverse of their asset numbers: Window3 at index 0 and Window1
    /// at index 2 (see Load).
    /// </summary>
    private AePlayer[] mAeWin = new AePlayer[3];
    private AePlayer[] mAeGirls = new AePlayer[6];
    private AePlayer[] mAeItems = new AePlayer[4];
    /// <summary>
    /// These colours are read from the first girl cell in Init and restored on cells whose girl is
    /// not at max level.
    /// </summary>
    private Color mDefaultLevelColor;
    private Color mDefaultExpColor;

    /// <summary>
    /// The step run by Game. It is null while a server request is pending and after the last
    /// report.
    /// </summary>
    private System.Action GameFunc;

    /// <summary>
    /// Paths of every atlas requested, kept without duplicates.
    /// </summary>
    private List<string> mAtlasList = new List<string>();

    private Garrimex.Sound.Player mJingle;
    private Atlas mAtlas;
    private AePlayer mAe;
    public System.Action OnEnd = null;

    public void Load()
    {
        // Every creation is asynchronous, and the fields are set only when their callbacks fire,
        // so Init must not run before all of them have.
        LoadAtlas("Atlas/ProbeResult", (atlas) => { mAtlas = atlas; });
        Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultDetail", "Atlas/ProbeResult", (ae) => { mAe = ae; });
        Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultWindow1", "Atlas/ProbeResult", (ae) => { mAeWin[2] = ae; });
        Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultWindow2", "Atlas/ProbeResult", (ae) => { mAeWin[1] = ae; });
        Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultWindow3", "Atlas/ProbeResult", (ae) => { mAeWin[0] = ae; });
        for (int i = 0; i < mAeGirls.Length; i++)
        {
            // A local copy lets each callback store into its own slot rather than the loop's final
            // value of i.
            int j = i;
            Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultCell_Girls", "Atlas/ProbeResult", (ae) => { mAeGirls[j] = ae; });
        }

        for (int i = 0; i < mAeItems.Length; i++)
        {
            int j = i;
            Loader.AePlayer.CreateAsync("Ae/CCC/ProbeResultCell_Item", "Atlas/ProbeResult", (ae) => { mAeItems[j] = ae; });
        }
    }

    public void Init(System.Action onInit)
    {
        mInit = true;
        mAe.Play();
        for (int i = 0; i < mAeGirls.Length; i++)
        {
            // Embeds each girl cell player into the detail player as layers ResultCell_Girls1 to
            // ResultCell_Girls6. Items become ItemCell1 to ItemCell4.
            mAe["ResultCell_Girls" + (i + 1)] = new AeLayerAe(mAeGirls[i]);
        }
        for (int i = 0; i < mAeItems.Length; i++)
        {
            mAe["ItemCell" + (i + 1)] = new AeLayerAe(mAeItems[i]);
        }
        mDefaultLevelColor = mAeGirls[0]["GirlsLevel"].Color;
        mDefaultExpColor = mAeGirls[0]["NextExp"].Color;

        // Cleared so no input step runs until the first probe_complete response arrives.
        GameFunc = null;
        // The combined delegate runs the Game_ResultTop assignment first and then onInit, both
        // after the first team's response.
        probe_complete((System.Action)(() => { GameFunc = Game_ResultTop; })
                       + onInit);
    }

    public void Delete()
    {
        if (mAe != null)
        {
            mAe.Delete();
            mAe = null;
        }
        if (mAeWin != null)
        {
            for (int i = 0; i < mAeWin.Length; i++)
            {
                mAeWin[i].Delete();
                mAeWin[i] = null;
            }
            mAeWin = null;
        }
        if (mAeGirls != null)
        {
            for (int i = 0; i < mAeGirls.Length; i++)
            {
                mAeGirls[i].Delete();
                mAeGirls[i] = null;
            }
            mAeGirls = null;
        }
        if (mAeItems != null)
        {
            for (int i = 0; i < mAeItems.Length; i++)
            {
                mAeItems[i].Delete();
                mAeItems[i] = null;
            }
            mAeItems = null;
        }
        if (mAtlasList != null)
        {
            mAtlasList.Clear();
            mAtlasList = null;
        }
    }

    public void Game()
    {
        GameFunc?.Invoke();
    }

    public void Disp()
    {
        if (mInit)
        {
            mAe.Disp();
            // The window shown is chosen by mSuccess, so it follows the latest response.
            mAeWin[mSuccess].Disp();
        }
    }

    void Game_ResultTop()
    {
        // Advances only once the window animation has reached its end frame, no loader is busy,
        // and Garrimex.Touch.End() returns true.
        if (mAeWin[mSuccess].EndFrame && !BaseLoader.IsBusy && Garrimex.Touch.End())
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            mAeWin[mSuccess].Stop();
            GameFunc = Game_ResultNext;
        }
    }

    void Game_ResultNext()
    {
        if (Garrimex.Touch.End())
        {
            Dalrenex.Utility.PlayTapSe("Se/sysse0007");
            mIndex++;
            // Example: with two teams in TeamNo, the first tap here moves mIndex from 0 to 1 and
            // requests TeamNo[1]. The next pass moves it to 2, which ends the report.
            if (mIndex < TeamNo.Count)
            {
                GameFunc = null;
                probe_complete(() => { GameFunc = Game_ResultTop; });
            }
            else
            {
                GameFunc = null;
                // The flag refresh and OnEnd run only when a handler is set. Clearing OnEnd
                // afterwards makes this run once.
                if (OnEnd != null)
                {
                    GetFlagList();
                    OnEnd?.Invoke();
                    OnEnd = null;
                }
            }
        }
    }

    void probe_complete(System.Action cb)
    {
        // Both the request and the callback read TeamNo[mIndex], so mIndex must stay unchanged
        // until the callback has run.
        WebAPI.Unit.probe_complete(TeamNo[mIndex], () =>
        {
            UserData.Teams[TeamNo[mIndex]].mProbeData = null;

            // The mission is looked up by the probe area ID in the response. Its StarSystemID then
            // selects the area name shown below.
            DataProveMission mp = OriginData.Proves[BaseAPI.getString(BaseAPI.DATA.PROBE_AREA_ID)];

            mSuccess = BaseAPI.getInt(BaseAPI.DATA.SUCCESS);

            int[] rewards = null;
            JsonData[] rewardp = null;
            int[] rewardn = null;
            // Up to four reward slots arrive as parallel TYPE, PARAM and NUM fields. With no
            // reward object, all three arrays stay null and the reward section is skipped.
            JsonData probe_reward = BaseAPI.getData(BaseAPI.DATA.REWARD);
            if (probe_reward != null)
            {
                rewards = new int[]
                {
                    BaseAPI.getInt(probe_reward, BaseAPI.DATA.TYPE1), BaseAPI.getInt(probe_reward, BaseAPI.DATA.TYPE2),
                    BaseAPI.getInt(probe_reward, BaseAPI.DATA.TYPE3), BaseAPI.getInt(probe_reward, BaseAPI.DATA.TYPE4)
                };
                rewardp = new JsonData[]
                {
                    BaseAPI.getData(probe_reward, BaseAPI.DATA.PARAM1), BaseAPI.getData(probe_reward, BaseAPI.DATA.PARAM2),
                    BaseAPI.getData(probe_reward, BaseAPI.DATA.PARAM3), BaseAPI.getData(probe_reward, BaseAPI.DATA.PARAM4)
                };
                rewardn = new int[]
                {
                    BaseAPI.getInt(probe_reward, BaseAPI.DATA.NUM1), BaseAPI.getInt(probe_reward, BaseAPI.DATA.NUM2),
                    BaseAPI.getInt(probe_reward, BaseAPI.DATA.NUM3), BaseAPI.getInt(probe_reward, BaseAPI.DATA.NUM4)
                };
            }

            JsonData probe_resource = BaseAPI.getData(BaseAPI.DATA.RESOURCE_ADD);
            // Resource gains stay zero when the response has no RESOURCE_ADD entry.
            int[] resource = new int[4];
            if (probe_resource != null)
            {
                resource[0] = BaseAPI.getInt(probe_resource, BaseAPI.DATA.RESOURCE_GRAVITY);
                resource[1] = BaseAPI.getInt(probe_resource, BaseAPI.DATA.RESOURCE_PHOTON);
                resource[2] = BaseAPI.getInt(probe_resource, BaseAPI.DATA.RESOURCE_RAREMETAL);
                resource[3] = BaseAPI.getInt(probe_resource, BaseAPI.DATA.RESOURCE_NANOMACHINE);
            }
            JsonData probe_res = BaseAPI.getData(BaseAPI.DATA.RESOURCE);
            if (probe_res != null)
            {
                // When sent, the full resource totals replace the local ones, separately from the
                // gains displayed above.
                UserData.Resource.SetServerData(probe_res);
            }

            JsonData ps = BaseAPI.getData(BaseAPI.DATA.PILOT_ARRAY);
            JsonData experience = BaseAPI.getData(BaseAPI.DATA.USER_EXP);
            if (experience != null)
            {
                // Credit is passed through from current data; only level, experience and the
                // friend limit come from the response.
                UserData.Root.SetResult(BaseAPI.getInt(experience, BaseAPI.DATA.LV),
                    BaseAPI.getInt(experience, BaseAPI.DATA.EXP),
                    UserData.Root.Credit,
                    BaseAPI.getInt(experience, BaseAPI.DATA.HOLDER_MAX_FRIEND));
            }

            // Stops any jingle still playing from the previous team before the new one starts.
            if (mJingle != null)
            {
                mJingle.Stop();
            }
            // Failure (0) plays jingle0002, and any other grade plays jingle0001.
            mJingle = SePlayer.Play(mSuccess == 0 ? "Se/jingle0002" : "Se/jingle0001", 128);
            mAeWin[mSuccess].Play();
            mAeWin[mSuccess].Loop = false;
            mAeWin[mSuccess]["ProbeName"].String = mp.Mission;

            DataMissionArea sa = OriginData.Areas[mp.StarSystemID];
            mAe["QuestCategory"].String = sa.Name;
            mAe["QuestTitle"].String = mp.Mission;
            // Grades other than 0, 1 and 2 show an empty result line.
            mAe["Result"].String = mSuccess == 0
                ? OriginData.SysTexts["PROBE_REPORT_FAILED"]
                : mSuccess == 1
                    ? OriginData.SysTexts["PROBE_REPORT_SUCCESS"]
                    : mSuccess == 2
                        ? OriginData.SysTexts["PROBE_REPORT_GREAT_SUCCESS"]
                        : string.Empty;

            // The team sprite is chosen by team number, so team 2 uses ProbeTeam2.
            mAe["ProbeTeam"].Texture = mAtlas["ProbeTeam" + TeamNo[mIndex]];
            mAe["UserName"].String = UserData.Root.UserName;
            mAe["UserLevel"].String = string.Format(OriginData.SysTexts["PROBE_REPORT_USER_LV"], UserData.Root.UserLevel);
            // Experience gained is current minus last experience, read after SetResult above has
            // applied the response.
            mAe["GetEXp"].String = string.Format(OriginData.SysTexts["PROBE_REPORT_GETVALUE"], UserData.Root.UserExperience - UserData.Root.UserExperienceLast);
            mAe["NextExp"].String = UserData.Root.GetNextExp().ToString();

            for (int i = 0; i < 4; i++)
            {
                mAe["Resource" + (i + 1)].String = string.Format(OriginData.SysTexts["PROBE_REPORT_GETVALUE"], resource[i]);
            }

            // All item cells are stopped first, so cells used by a previous team are not left
            // playing when this team has fewer rewards.
            foreach (var item in mAeItems)
            {
                item.Stop();
            }

            // ii counts filled item cells separately from the slot index i, so skipped slots leave
            // no gap. For example, types {3, -1, 5, -1} fill cells 0 and 1.
            int ii = 0;
            if (rewards != null)
            {
                for (int i = 0; i < 4; ++i)
                {
                    if (rewards[i] >= 0)
                    {
                        // Converts the slot's params into a held-data object through the converter
                        // table keyed by reward type.
                        var serverData = Dalrenex.Utility.SetServerData[(REWORD)rewards[i]](rewardp[i]);

                        if (ii < mAeItems.Length)
                        {
                            AePlayer ae = mAeItems[ii];
                            int rank = 0;
                            string path = null;
                            // Each case picks a rank and icon path and records the drop against
                            // the mission ID. Types not listed keep rank 0 and no icon.
                            switch (rewards[i])
                            {
                                case (int)REWORD.REWARD_GIRL:
                                    rank = (serverData as HoldGirl).Rank;
                                    path = OriginData.RewardGirlToIconPath();
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldGirl).GID);
                                    break;
                                case (int)REWORD.REWARD_GGEAR:
                                    rank = (serverData as HoldRobot).Rank;
                                    path = OriginData.RewardGGToIconPath();
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldRobot).RID);
                                    break;
                                case (int)REWORD.REWARD_ITEM:
                                    rank = 0;
                                    path = OriginData.ItemToIconPath((serverData as HoldItem).IID);
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldItem).IID);
                                    break;
                                case (int)REWORD.REWARD_MATERIAL:
                                    var ms = serverData as HoldMaterial;
                                    DataMaterial material = OriginData.Materials[ms.MID];
                                    rank = (int)material.Rank;
                                    path = OriginData.MaterialToIconPath(ms.MID);
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldMaterial).MID);
                                    break;
                                case (int)REWORD.REWARD_FOOD:
                                    rank = 0;
                                    path = OriginData.FoodsToPath((serverData as HoldFood).FID);
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldFood).FID);
                                    break;
                                case (int)REWORD.REWARD_STAR:
                                    rank = 0;
                                    path = OriginData.StarBadgeItemIconPath();
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], ((REWORD)rewards[i]).ToString());
                                    break;
                                case (int)REWORD.REWARD_WEAPON:
                                    var ws = serverData as HoldArms;
                                    DataArm weapone = OriginData.Arms[ws.AID];
                                    rank = weapone.Rank;
                                    path = OriginData.RewardArmsToIconPath();
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], (serverData as HoldArms).AID);
                                    break;
                                case (int)REWORD.REWARD_CREDIT:
                                    rank = 0;
                                    path = OriginData.CreditIconPath();
                                    UserData.DropList.Set(mp.ID, (REWORD)rewards[i], ((REWORD)rewards[i]).ToString());
                                    break;
                            }
                            // Rank is capped at 6 for the RankStar sprite, and 0 shows no star.
                            // For example, rank 8 uses RankStar6.
                            rank = Mathf.Min(rank, 6);
                            ae.Play();
                            ae["RankStar"].Texture = rank == 0 ? null : mAtlas["RankStar" + rank];
                            ae["ItemIcon"].Texture = null;
                            if (!string.IsNullOrEmpty(path))
                            {
                                // The icon is set asynchronously from the atlas's first sprite and
                                // stays empty until that load finishes.
                                LoadAtlas(path, (atlas) => { ae["ItemIcon"].Texture = atlas[0]; });
                            }
                            // The count label is set only for positive amounts.
                            if (rewardn[i] > 0)
                            {
                                ae["ItemCount"].String = string.Format(OriginData.SysTexts["QUEST_ITEM_NUM"], rewardn[i]);
                            }
                            ii++;
                        }
                    }
                }
            }

            foreach (AePlayer item in mAeGirls)
            {
                item.Stop();
            }
            // Without a pilot array, the team's own six unit slots are shown. Otherwise there is
            // one entry per returned pilot, with that girl's new experience, level and fatigue
            // applied first.
            int n = ps == null ? mAeGirls.Length : ps.Count;
            HoldGirl hg;
            // j counts filled girl cells, so slots with a null girl leave no gap.
            for (int i = 0, j = 0; i < n; i++)
            {
                hg = null;
                if (ps == null)
                {
                    hg = UserData.Teams[TeamNo[mIndex]].Unit[i].Girl;
                }
                else
                {
                    hg = UserData.Girls[BaseAPI.getInt(ps, i, BaseAPI.DATA.ID)];
                    hg.SetResult(BaseAPI.getInt(ps, i, BaseAPI.DATA.EXP),
                                 BaseAPI.getInt(ps, i, BaseAPI.DATA.LV),
                                 BaseAPI.getInt(ps, i, BaseAPI.DATA.FATIGUE));
                }
                if (hg != null)
                {
                    AePlayer ae = mAeGirls[j];
                    string path = OriginData.GirlsToHexAtlas(hg.GID);

                    ae.Play();
                    ae["GirlsHex"].Texture = null;
                    LoadAtlas(path, (atlas) => { ae["GirlsHex"].Texture = atlas[0]; });
                    if (!mAtlasList.Contains(path)) mAtlasList.Add(path);
                    ae["GirlsName"].String = hg.Name;
                    ae["GirlsLevel"].String = hg.Level.ToString();
                    ae["GetExp"].String = string.Format(OriginData.SysTexts["PROBE_REPORT_GETVALUE"], (hg.Experience - hg.LastExperience));
                    // Max-level girls get the second font set, a red level and a next-exp of 0.
                    // Other girls get the first set and the default colours saved in Init.
                    if (hg.IsLevelMax)
                    {
                        ae["LvFont"] = (AeLayer)mAtlas["FontLv2"];
                        ae["GirlsLevel"].Color = Color.red;
                        ae["LvMax"].Visible = true;
                        ae["NextFont"] = (AeLayer)mAtlas["ExpFontNext2"];
                        ae["NextExp"].String = "0";
                        ae["NextExp"].Color = Color.red;
                    }
                    else
                    {
                        ae["LvFont"] = (AeLayer)mAtlas["FontLv1"];
                        ae["GirlsLevel"].Color = mDefaultLevelColor;
                        ae["LvMax"].Visible = false;
                        ae["NextFont"] = (AeLayer)mAtlas["ExpFontNext1"];
                        ae["NextExp"].String = hg.GetNextExp().ToString();
                        ae["NextExp"].Color = mDefaultExpColor;
                    }
                    j++;
                }
            }

            // Runs only after every label is set, so the next step starts on a complete report.
            cb?.Invoke();
        });
    }

    /// <summary>
    /// Starts the async load and records the path, skipping paths already listed.
    /// </summary>
    void LoadAtlas(string path, System.Action<Atlas> cb)
    {
        Loader.Atlas.CreateAsync(path, cb);
        if (!mAtlasList.Contains(path)) mAtlasList.Add(path);
    }

    void GetFlagList()
    {
        // Queued through BaseAPI. The batch sends Flag get_list and Challenge check_challenge_list
        // in one call, then passes each result, keyed as model_method, to the matching user data
        // reader.
        BaseAPI.AddQueue(() =>
        {
            List<JsonData> mSendData = new List<JsonData>();
            JsonData mData = new JsonData();
            mData = new JsonData();
            mData["model"] = "Flag";
            mData["method"] = "get_list";
            mSendData.Add(mData);

            mData = new JsonData();
            mData["model"] = "Challenge";
            mData["method"] = "check_challenge_list";
            mSendData.Add(mData);

            WebAPI.Connection_bind.abs_call_apis(mSendData.ToArray(), () =>
            {
                UserData.UFlag.ServerRead_Recv(BaseAPI.MethodData["Flag_get_list"]);
                UserData.Quest.ServerRead_Recv(BaseAPI.MethodData["Challenge_check_challenge_list"]);
            }, null);
        });
    }
}
