/*
 * Drives a swipeable status page for a list of girls. Load starts eight asynchronous atlas and Ae
 * player loads, and each callback flags itself in mRecourceLoad until LoadCheck sets
 * IsLoadComplete. Init must then run to pair the MAIN and NEXT players in a UISlidePage and nest
 * the stamina and card players inside them. DispOn fills the current page from Girls[Index], and
 * after that Main is polled each frame to run the slide, toggle lock and army choices and open
 * stamina recovery dialogs, while Disp draws both pages. The slide callbacks move Index with
 * wrap-around, fill the incoming page and, when the slide ends, load the new girl's card atlas and
 * free the previous one. mState gates Main: it goes to NONE while a dialog or server request is
 * open and back to MAIN from their callbacks.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GirlsStatus
{
    /// <summary>
    /// Main only handles input in MAIN; NONE suspends it while a dialog or recovery request is open
    /// or the page is hidden.
    /// </summary>
    enum STATE
    {
        NONE,
        MAIN,
    }

    /// <summary>
    /// Indexes into mAe. MAIN and NEXT are the two slide pages, and each _N player is the nested
    /// copy for the NEXT page, so the two pages never share a child player. MAX sizes the array.
    /// </summary>
    enum AE
    {
        MAIN,
        NEXT,
        STAMINA,
        STAMINA_N,
        GIRL,
        GIRL_N,

        MAX
    }

    /// <summary>
    /// One flag per asynchronous load started in Load. Length sizes mRecourceLoad and bounds
    /// LoadCheck's loop, so a new load needs a member placed before Length.
    /// </summary>
    enum LOAD
    {
        ATLAS_BASE,
        ATLAS_CARD,
        AE_BASE1,
        AE_BASE2,
        AE_STAMINA1,
        AE_STAMINA2,
        AE_CARD1,
        AE_CARD2,
        Length,
    }

    /// <summary>
    /// Girls being browsed. Index selects the one shown and must stay in 0..Length-1, which the
    /// slide callbacks keep by wrapping.
    /// </summary>
    public HoldGirl[] Girls { get; set; }
    public int Index { get; set; }
    public bool IsActive { get; private set; }
    public bool IsSetOk { get; private set; }
    public bool IsLoadComplete { get; set; }
    /// <summary>
    /// Completion flag per LOAD entry, each set by its own load callback. Every Load call
    /// reallocates it and Delete nulls it.
    /// </summary>
    private bool[] mRecourceLoad;
    /// <summary>
    /// Girls whose lock was toggled since DispOn. Toggling the same girl again removes her, so an
    /// even number of toggles leaves her out of the list.
    /// </summary>
    public List<HoldGirl> LockChangeGirl;
    /// <summary>
    /// Set by a successful recovery response and reset by DispOn.
    /// </summary>
    public bool StaminaGained = false;
    /// <summary>
    /// Load installs a default that only returns mState to MAIN. It runs when the shop option of
    /// the recovery dialog is chosen.
    /// </summary>
    public Action JumpToStarBadgeShop;
    /// <summary>
    /// Passed through SetGirl into StatusSet, where it goes to the girl's CheckRobotUserID for the
    /// reserve bonus.
    /// </summary>
    public TeamUnit ReserveUnit = null;

    private STATE mState;
    private Garrimex.Atlas mAtlas;
    private Garrimex.Atlas mCardAtlas;

    /// <summary>
    /// Child layers of the stamina player. Layer i is visible when i+1 &lt;= stamina, so a stamina
    /// of 3 shows the first three icons and 0 shows none.
    /// </summary>
    private readonly string[] mStaminaLayerNames = new[]
    {
        "Stamina1",
        "Stamina2",
        "Stamina3",
        "Stamina4",
        "Stamina5",
    };
    private Garrimex.AePlayer[] mAe;

    private UISlidePage mSlidePage;

    /// <summary>
    /// Girl shown before the latest slide began. OnSlideEnd uses it to clear her card texture and
    /// free her atlas.
    /// </summary>
    private HoldGirl mPrevGirl = null;

    /// <summary>
    /// Set at the end of Init; Disp draws nothing before then.
    /// </summary>
    private bool bInit;

    /// <summary>
    /// Copied into mSlidePage.Lock on every Main frame in the MAIN state.
    /// </summary>
    public bool Lock { get; set; }

    public bool IsSlide
    {
        get { return mSlidePage != null && mSlidePage.IsSlide; }
    }

    public void ForceSetStateMain()
    {
        mState = STATE.MAIN;
    }

    #region 読み込み関係
    // 読み込み.
    public void Load()
    {
        // Cleared first so anyone polling IsLoadComplete waits for this round of loads.
        IsLoadComplete = false;

        BaseLoader.EnableGauge = false;

        // Allocated before the first CreateAsync call so each callback has an array to write into,
        // whatever order the loads finish in.
        mRecourceLoad = new bool[(int)LOAD.Length];

        mAe = new Garrimex.AePlayer[(int)AE.MAX];
        Loader.Atlas.CreateAsync("Atlas/Status/GirlsStatus", (atlas) =>
        {
            mAtlas = atlas;
            mRecourceLoad[(int)LOAD.ATLAS_BASE] = true;
            LoadCheck();
        }, false, false);
        Loader.Atlas.CreateAsync("Atlas/GirlsCardAE", (atlas) =>
        {
            mCardAtlas = atlas;
            mRecourceLoad[(int)LOAD.ATLAS_CARD] = true;
            LoadCheck();
        }, false, false);
        // The status Ae is loaded twice to get two independent players, one per slide page. The
        // stamina and card Ae below are duplicated for the same reason.
        Loader.AePlayer.CreateAsync("Ae/Status/GirlsStatus", "Atlas/Status/GirlsStatus", (ap) =>
        {
            mAe[(int)AE.MAIN] = ap;
            mRecourceLoad[(int)LOAD.AE_BASE1] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateAsync("Ae/Status/GirlsStatus", "Atlas/Status/GirlsStatus", (ap) =>
        {
            mAe[(int)AE.NEXT] = ap;
            mRecourceLoad[(int)LOAD.AE_BASE2] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateAsync("Ae/Status/GirlsStamina", "Atlas/Status/GirlsStatus", (ap) =>
        {
            mAe[(int)AE.STAMINA] = ap;
            mRecourceLoad[(int)LOAD.AE_STAMINA1] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateAsync("Ae/Status/GirlsStamina", "Atlas/Status/GirlsStatus", (ap) =>
        {
            mAe[(int)AE.STAMINA_N] = ap;
            mRecourceLoad[(int)LOAD.AE_STAMINA2] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateAsync("Ae/GirlsCardAE", "Atlas/GirlsCardAE", (ap) =>
        {
            mAe[(int)AE.GIRL] = ap;
            mRecourceLoad[(int)LOAD.AE_CARD1] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateAsync("Ae/GirlsCardAE", "Atlas/GirlsCardAE", (ap) =>
        {
            mAe[(int)AE.GIRL_N] = ap;
            mRecourceLoad[(int)LOAD.AE_CARD2] = true;
            LoadCheck();
        });

        // Created by Load and nulled by Delete, so DispOn and Main need Load to run again after a
        // Delete.
        LockChangeGirl = new List<HoldGirl>();
        JumpToStarBadgeShop = () => {
            mState = STATE.MAIN;
        };
    }

    /// <summary>
    /// Called from every load callback. It rescans all flags instead of counting, so a repeated
    /// callback cannot finish the load early, and IsLoadComplete turns true only once all eight are
    /// set.
    /// </summary>
    void LoadCheck()
    {
        bool check = true;
        for (int i = 0; i < (int)LOAD.Length; ++i)
        {
            if (!mRecourceLoad[i])
            {
                check = false;
            }
        }
        IsLoadComplete = check;
    }

    /// <summary>
    /// Fills the card frame, background and rarity from the shared card atlas at once. It then
    /// loads the girl's own card atlas and puts its first sprite on the nested GirlsCard layer when
    /// that atlas arrives. ae defaults to the current page. The callback reveals mSlidePage.Now's
    /// card, so mSlidePage must exist.
    /// </summary>
    public void GirlLoadAsync(string gid, Garrimex.AePlayer ae = null)
    {
        if (ae == null)
        {
            ae = mSlidePage.Now;
        }

        SetGirlsCard(Girls[Index], (ae["GirlsCard"] as Garrimex.AeLayerAe).Ae, mCardAtlas);

        BaseLoader.EnableGauge = false;
        
        Loader.Atlas.CreateInsertAsync(OriginData.GirlsToCardAtlasId(gid), (atlas) =>
        {
            (ae["GirlsCard"] as Garrimex.AeLayerAe).Ae["GirlsCard"].Texture = atlas[0];
            mSlidePage.Now["GirlsCard"].Visible = true;
        },
        true,
        true);
    }

    /// <summary>
    /// Frees a girl's card atlas only if it is registered and finished loading, so a load still in
    /// flight is left alone. After clearing it, the shared graphic and memory caches are cleared
    /// too.
    /// </summary>
    public void GirlDelete(string gid)
    {
        var atlasId = OriginData.GirlsToCardAtlasId(gid);
        var atlasItem = Loader.Atlas.FindData(atlasId);
        
        if (atlasItem != null && atlasItem.IsLoaded == true)
        {
            Loader.Atlas.Clear(atlasId);
            Garrimex.Graphic.Clear();
            Garrimex.Memory.Clear();
        }
    }

    /// <summary>
    /// Undoes Load and Init: every player is deleted and nulled, the slide page and lock list are
    /// released, and both shared atlases are cleared by path. A second call finds these null and
    /// skips them. Load must run again before reuse.
    /// </summary>
    public void Delete()
    {
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i )
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
        }

        if (mSlidePage != null)
        {
            mSlidePage.Delete();
            mSlidePage = null;
        }

        if (LockChangeGirl != null)
        {
            LockChangeGirl.Clear();
            LockChangeGirl = null;
        }

        Girls = null;
        mRecourceLoad = null;
        JumpToStarBadgeShop = null;

        mAtlas = null;
        mCardAtlas = null;

        mPrevGirl = null;
        
        Loader.Atlas.Clear("Atlas/Status/GirlsStatus");
        Loader.Atlas.Clear("Atlas/GirlsCardAE");
        IsLoadComplete = false;
        IsSetOk = false;
    }
    #endregion

    /// <summary>
    /// Must run after IsLoadComplete, because it reads all six players. It builds the slide page
    /// over MAIN and NEXT and wires its callbacks. It then replaces layers in both pages:
    /// GirlsStamina and GirlsCard wrap the nested players, and ExpBar and each status's GrowBar and
    /// PlusBar become gauges, which SetGirl and StatusSet later cast back.
    /// </summary>
    public void Init()
    {
        IsSetOk = true;

        mSlidePage = new UISlidePage(mAe[(int)AE.MAIN], mAe[(int)AE.NEXT], null, 30.0f, 0.7f);
        // Moves to the next girl with wrap-around. With 4 girls, Index 3 becomes 4, which equals
        // Length and resets to 0. The incoming page is filled before it slides into view.
        mSlidePage.OnSlideLeft = () =>
        {
            mPrevGirl = Girls[Index];

            Index = Index + 1;
            if (Girls.Length == Index)
            {
                Index = 0;
            }
            SetGirl(mSlidePage.Next, Girls[Index]);
            SetGirlsCard(Girls[Index], (mSlidePage.Next["GirlsCard"] as Garrimex.AeLayerAe).Ae, mCardAtlas);
            SePlayer.Play("Se/sysse0009", 128, 1f, false);
        };
        // Mirror of the left slide: Index 0 wraps to Length-1.
        mSlidePage.OnSlideRight = () =>
        {
            mPrevGirl = Girls[Index];

            Index = Index - 1;
            if (Index < 0)
            {
                Index = Girls.Length - 1;
            }
            SetGirl(mSlidePage.Next, Girls[Index]);
            SetGirlsCard(Girls[Index], (mSlidePage.Next["GirlsCard"] as Garrimex.AeLayerAe).Ae, mCardAtlas);
            SePlayer.Play("Se/sysse0009", 128, 1f, false);
        };
        // Loads the now-current girl's card onto the visible page, then clears the texture on the
        // page that slid away. The previous girl's atlas is freed only if she is a different girl;
        // with one girl in the list the slide wraps back onto her and her atlas is kept.
        mSlidePage.OnSlideEnd = () =>
        {
            this.GirlLoadAsync(Girls[Index].GID, mSlidePage.Now);

            if (mPrevGirl != null)
            {
                mSlidePage.Next["GirlsCard"].AePlayer["GirlsCard"].Texture = null;

                if (mPrevGirl.GID != Girls[Index].GID)
                {
                    GirlDelete(mPrevGirl.GID);
                }
            }
        };

        // Nested players are started and then wrapped, and each page gets its own stamina and card
        // player.
        mAe[(int)AE.STAMINA].Play();
        mAe[(int)AE.STAMINA_N].Play();
        mAe[(int)AE.MAIN]["GirlsStamina"] = new Garrimex.AeLayerAe(mAe[(int)AE.STAMINA]);
        mAe[(int)AE.NEXT]["GirlsStamina"] = new Garrimex.AeLayerAe(mAe[(int)AE.STAMINA_N]);

        // ExpBar is wrapped around its existing layer so SetGirl's cast to AeLayerGauge succeeds.
        mAe[(int)AE.MAIN]["ExpBar"] = new AeLayerGauge(mAe[(int)AE.MAIN]["ExpBar"]);
        mAe[(int)AE.NEXT]["ExpBar"] = new AeLayerGauge(mAe[(int)AE.NEXT]["ExpBar"]);

        mAe[(int)AE.GIRL].Play();
        mAe[(int)AE.GIRL_N].Play();
        mAe[(int)AE.MAIN]["GirlsCard"] = new Garrimex.AeLayerAe(mAe[(int)AE.GIRL]);
        mAe[(int)AE.NEXT]["GirlsCard"] = new Garrimex.AeLayerAe(mAe[(int)AE.GIRL_N]);
        // The card stays hidden until GirlLoadAsync's callback shows it.
        mAe[(int)AE.MAIN]["GirlsCard"].Visible = false;

        // Gauge layers are made for the top team girl's status keys. SetGirl later casts the same
        // layers for each shown girl's keys, so those key sets must match.
        HoldGirl holdGirl = UserData.Teams.GetTopGirl();
        int counter = 0;
        foreach (var key in holdGirl.DicStatus.Keys)
        {
            StatusInit(mAe[(int)AE.MAIN], key);
            StatusInit(mAe[(int)AE.NEXT], key);
            counter++;
        }

        bInit = true;
    }

    /// <summary>
    /// Writes one status row. The shown value is now + upper + bonus. A bonus exists only when the
    /// girl yields a robot user id for the reserve unit; it is now times that entry's parameter
    /// percent, rounded. Example: now 200 and param 15 give bonus 30 and a tinted value, and with
    /// upper 20 the text reads 250. The rank sprite uses rank + upper + bonus. The grow bar uses
    /// now/max and the plus bar (now+upper)/max, so the bonus never moves the bars.
    /// </summary>
    public static void StatusSet(
        Garrimex.AePlayer ae,
        Garrimex.Atlas atlas,
        string name,
        int rank,
        int now,
        int upper,
        int max,
        HoldGirl girl = null,
        TeamUnit reserve = null)
    {
        // The colour is reset first so a row reused for a girl with no bonus loses an earlier
        // tint.
        ae[name].Color = Garrimex.ColorEx.White;
        int reserveBonus = 0;
        var usrRblId = girl != null ? girl.CheckRobotUserID(reserve) : string.Empty;
        if (girl != null && !string.IsNullOrEmpty(usrRblId))
        {
            reserveBonus = Mathf.RoundToInt(now * OriginData.RobotsUsers[usrRblId].GetParam(name) * 0.01f);
            if (reserveBonus > 0)
            {
                ae[name].Color = new Garrimex.ColorEx(16711935u);
            }
        }

        // The rank sprite name is StaRank0 followed by whatever GirlParameterRank returns for this
        // status.
        ae[name + "_Rank"] = atlas["StaRank0" + GameCalc.GirlParameterRank(name, rank + upper + reserveBonus)];
        ae[name].String = (now + upper + reserveBonus).ToString();
        ae[name + "_Max"].String = max.ToString();
        (ae[name + "GrowBar"] as AeLayerGauge).Rate = (float)now / (float)max;
        (ae[name + "PlusBar"] as AeLayerGauge).Rate = (float)(now + upper) / (float)max;
    }

    /// <summary>
    /// Must run once per key before StatusSet, which casts these two layers to AeLayerGauge.
    /// </summary>
    public static void StatusInit(Garrimex.AePlayer _ae, string index_name)
    {
        _ae[index_name + "GrowBar"] = new AeLayerGauge(_ae[index_name + "GrowBar"]);
        _ae[index_name + "PlusBar"] = new AeLayerGauge(_ae[index_name + "PlusBar"]);
    }

    /// <summary>
    /// スタミナの見た目更新
    /// </summary>
    /// <param name="_girl">娘データ</param>
    void StaminaUpdate(Garrimex.AePlayer _ae, HoldGirl _girl)
    {
        Garrimex.AePlayer aePlayer = (_ae["GirlsStamina"] as Garrimex.AeLayerAe).Ae;
        for (int i = 0; i < mStaminaLayerNames.Length; i++)
        {
            aePlayer[mStaminaLayerNames[i]].Visible = i + 1 <= _girl.Stamina;
        }
    }

    // 娘データから、エフェクトの情報を変更する.
    void SetGirl(Garrimex.AePlayer _ae, HoldGirl _girl)
    {
        _ae["Name"].String = _girl.Name;

        DataGirlsClasses temp1 = OriginData.GirlsClass;
        DataGirl temp1_1 = OriginData.Girls[_girl.GID];
        // The class name is found through the girl's master-data StarClass and joined with her
        // robot type label.
        DataGirlsClass temp2 = temp1[temp1_1.StarClass];
        _ae["Class"].String = temp2.Name + " " + OriginData.RobotTypeLabelName(_girl.RobotType);

        int i;
        // Eight rank icons; icon i+1 shows when i < Rank, so rank 3 lights the first three.
        for (i = 0; i < 8; ++i)
        {
            _ae["Rank" + (i + 1)].Visible = i < _girl.Rank;
        }

        _ae["DraftNum"].Visible = false;
        _ae["DraftCrown"].Visible = false;

        _ae["Lock"] = _girl.Lock ? mAtlas["StatusKey2"] : mAtlas["StatusKey1"];

        int army = Girls[Index].Army;
        // Army 1 to 3 highlights the matching selector. Any other value, including the 0 set by
        // deselecting, highlights none. The value is read from Girls[Index], which the slide
        // callbacks update before calling here.
        switch (army)
        {
            case 1:
                _ae["Select1"] = mAtlas["StatSelect1_2"];
                _ae["Select2"] = mAtlas["StatSelect2_1"];
                _ae["Select3"] = mAtlas["StatSelect3_1"];
                break;
            case 2:
                _ae["Select1"] = mAtlas["StatSelect1_1"];
                _ae["Select2"] = mAtlas["StatSelect2_2"];
                _ae["Select3"] = mAtlas["StatSelect3_1"];
                break;
            case 3:
                _ae["Select1"] = mAtlas["StatSelect1_1"];
                _ae["Select2"] = mAtlas["StatSelect2_1"];
                _ae["Select3"] = mAtlas["StatSelect3_2"];
                break;
            default:
                _ae["Select1"] = mAtlas["StatSelect1_1"];
                _ae["Select2"] = mAtlas["StatSelect2_1"];
                _ae["Select3"] = mAtlas["StatSelect3_1"];
                break;
        }

        for (i = 0; i < mStaminaLayerNames.Length; i++)
        {
            (_ae["GirlsStamina"] as Garrimex.AeLayerAe).Ae[mStaminaLayerNames[i]].Visible = i + 1 <= _girl.Stamina;
        }

        _ae["LvNumber"].String = _girl.Level.ToString();
        _ae["LvNumber"].Color = _girl.IsLevelMax ? Color.red : Color.white;
        _ae["LvFont"] = _girl.IsLevelMax ? mAtlas["LvFont2"] : mAtlas["LvFont1"];
        _ae["NextFont"] = _girl.IsLevelMax ? mAtlas["NextFont2"] : mAtlas["NextFont1"];

        // The bar shows progress within the current level. Example: threshold 100, next 250 and
        // experience 160 give (160-100)/(250-100) = 0.4 and an ExpNext of 90. At max level the bar
        // is left untouched and ExpNext shows a red 0.
        if (_girl.IsLevelMax == false)
        {
            float now_exp = OriginData.ExpGirls[_girl.Level];
            float next_exp = OriginData.ExpGirls.GetNextExp(_girl.Level);
            float rate = (_girl.Experience - now_exp) / (next_exp - now_exp);
            (_ae["ExpBar"] as AeLayerGauge).Rate = rate;
            _ae["ExpNext"].String = (next_exp - _girl.Experience).ToString();
            _ae["ExpNext"].Color = Color.white;
        }
        else
        {
            _ae["ExpNext"].String = "0";
            _ae["ExpNext"].Color = Color.red;
        }

        _ae["Special"].String = OriginData.StarWeapons[_girl.SpArms].Name;
        _ae["SpecialInfo"].String = OriginData.StarWeapons[_girl.SpArms].FactorText;

        // Each row passes the current value as both rank and now, the bonus as upper, and the max.
        int counter = 0;
        foreach (string key in _girl.DicStatus.Keys)
        {
            StatusSet(
                _ae,
                mAtlas,
                key,
                _girl.DicStatus[key](), _girl.DicStatus[key](), _girl.DicBonusStatus[key](), _girl.DicMaxStatus[key](),
                _girl,
                ReserveUnit);
            counter++;
        }

        // The find count and mark appear only when Find is positive.
        _ae["FindNum"].String = _girl.Find > 0 ? "" + _girl.Find : string.Empty;
        _ae["FindMark"].Visible = _girl.Find > 0;

        (_ae["GirlsCard"] as Garrimex.AeLayerAe).Ae.Play();
    }

    // 更新.
    public void Main()
    {
        // Does nothing unless mState is MAIN. While a slide is moving only the slide page updates.
        // Once it stops, the stamina icons are refreshed from the current girl and at most one tap
        // is handled per frame, checked in this order: lock, the three army selectors, then
        // stamina.
        switch (mState)
        {
            case STATE.MAIN:

                mSlidePage.Lock = this.Lock;

                mSlidePage.Update();

                if (mSlidePage.IsSlide == false)
                {
                    for (int i = 0; i < mStaminaLayerNames.Length; i++)
                    {
                        (mSlidePage.Now["GirlsStamina"] as Garrimex.AeLayerAe).Ae[mStaminaLayerNames[i]].Visible = i + 1 <= Girls[Index].Stamina;
                    }

                    // Flips the lock, swaps the key sprite and toggles the girl's entry in
                    // LockChangeGirl.
                    if (mSlidePage.Now["Lock"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        Girls[Index].Lock = !Girls[Index].Lock;
                        mSlidePage.Now["Lock"] = Girls[Index].Lock ? mAtlas["StatusKey2"] : mAtlas["StatusKey1"];
                        
                        if (LockChangeGirl.Contains(Girls[Index]) == false)
                        {
                            LockChangeGirl.Add(Girls[Index]);
                        }
                        else
                        {
                            LockChangeGirl.Remove(Girls[Index]);
                        }
                    }
                    else if (mSlidePage.Now["Select1"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        // Tapping the army already chosen clears it to 0. Tapping another one
                        // selects it and resets the other two sprites; the same pattern repeats
                        // for selectors 2 and 3.
                        if(Girls[Index].Army == 1)
                        {
                            Girls[Index].Army = 0;
                            mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                        }
                        else
                        {
                            Girls[Index].Army = 1;
                            mSlidePage.Now["Select1"] = mAtlas["StatSelect1_2"];
                            mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                            mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                        }
                    }
                    else if (mSlidePage.Now["Select2"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        if (Girls[Index].Army == 2)
                        {
                            Girls[Index].Army = 0;
                            mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                        }
                        else
                        {
                            Girls[Index].Army = 2;
                            mSlidePage.Now["Select2"] = mAtlas["StatSelect2_2"];
                            mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                            mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                        }
                    }
                    else if (mSlidePage.Now["Select3"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        if (Girls[Index].Army == 3)
                        {
                            Girls[Index].Army = 0;
                            mSlidePage.Now["Select3"] = mAtlas["StatSelect3_1"];
                        }
                        else
                        {
                            Girls[Index].Army = 3;
                            mSlidePage.Now["Select3"] = mAtlas["StatSelect3_2"];
                            mSlidePage.Now["Select1"] = mAtlas["StatSelect1_1"];
                            mSlidePage.Now["Select2"] = mAtlas["StatSelect2_1"];
                        }
                    }
                    else if ((mSlidePage.Now["GirlsStamina"] as Garrimex.AeLayerAe).Ae["StaminaBtn"].Tap)
                    {
                        // Input stays off until a dialog or response callback sets MAIN again.
                        mState = STATE.NONE;

                        // A girl on a team that is probing, or one already at stamina 5, gets only
                        // an OK dialog.
                        if (Girls[Index].IsTeam && UserData.Teams[Girls[Index].TeamNo].IsProbe)
                        {   //探索中
                            MessageBox.PlayDialogOK(OriginData.SysTexts["DIALOG_STAMINA_PROBE"], () => { mState = STATE.MAIN; });
                        }
                        else if (Girls[Index].Stamina >= 5)
                        {   //スタミナ最大
                            MessageBox.PlayDialogOK(OriginData.SysTexts["DIALOG_STAMINA_MAX"], () => { mState = STATE.MAIN; });
                        }
                        else
                        {   //それ以外
                            // Offers four choices in order: recovery with the flag true, recovery
                            // with it false, the shop jump, and cancel.
                            MessageBox.PlayItemBadgeDialog(OriginData.SysTexts["GIRLS_STATUS_FATIGUE_RECOVER"],
                                //回復する
                                "RECOVER", () =>
                                {
                                    // The girl and the page are captured before the request is
                                    // queued, so the response updates the ones chosen here.
                                    var girl = Girls[Index];
                                    var ae = mSlidePage.Now;

                                    //回復する
                                    BaseAPI.AddQueue(() =>
                                    {
                                        // On success the server's fatigue value is applied, the
                                        // captured page's stamina icons are redrawn, item data is
                                        // refreshed if the response carries any, and input is
                                        // turned back on.
                                        WebAPI.Pilot.recovery(girl.DUID, true,
                                            () =>
                                            {
                                                //回復成功
                                                StaminaGained = true;
                                                //スタミナ更新
                                                var fati = BaseAPI.getInt(BaseAPI.DATA.FATIGUE);
                                                girl.SetFatigue(fati);
                                                StaminaUpdate(ae, girl);
                                                //アイテム更新
                                                var item = BaseAPI.getData(BaseAPI.DATA.ITEM);
                                                if (item != null)
                                                {
                                                    UserData.Items.SetServerData(item);
                                                }
                                                mState = STATE.MAIN;
                                            },
                                            null);
                                    });
                                },
                                //fpiで回復する
                                () =>
                                {
                                    var girl = Girls[Index];
                                    var ae = mSlidePage.Now;

                                    //fpi回復する
                                    BaseAPI.AddQueue(() =>
                                    {
                                        // Same as the first recovery, except that star data is
                                        // refreshed instead of items.
                                        WebAPI.Pilot.recovery(girl.DUID, false,
                                            () =>
                                            {
                                                //回復成功
                                                StaminaGained = true;
                                                //スタミナ更新
                                                var fati = BaseAPI.getInt(BaseAPI.DATA.FATIGUE);
                                                girl.SetFatigue(fati);
                                                StaminaUpdate(ae, girl);
                                                //fpi更新
                                                UserData.Root.SetServerData_StarBatch(BaseAPI.getData(BaseAPI.DATA.STAR));

                                                mState = STATE.MAIN;
                                            },
                                            null);
                                    });
                                },
                                //スタバ買いに行く
                                () =>
                                {
                                    // The default handler from Load just returns mState to MAIN.
                                    if (JumpToStarBadgeShop != null)
                                    {
                                        JumpToStarBadgeShop();
                                    }
                                },
                                //キャンセル
                                () =>
                                {
                                    mState = STATE.MAIN;
                                });
                        }
                    }
                }
                break;
        }
    }

    // 描画.
    public void Disp()
    {
        // Draws both pages once Init has run, skipping any player that is missing.
        if (bInit == true)
        {
            if (mAe[(int)AE.MAIN] != null)
            {
                mAe[(int)AE.MAIN].Disp();
            }
            if (mAe[(int)AE.NEXT] != null)
            {
                mAe[(int)AE.NEXT].Disp();
            }
        }
    }

    /// <summary>
    /// Shows the page: fills and starts the current page from Girls[Index], enables Main, and
    /// resets LockChangeGirl and StaminaGained for this visit. It needs Init to have created
    /// mSlidePage.
    /// </summary>
    public void DispOn()
    {
        TouchEffect.Se = "Se/sysse0012";

        IsActive = true;
        this.SetGirl(mSlidePage.Now, Girls[Index]);
        mSlidePage.Now.Play();
        mState = STATE.MAIN;

        LockChangeGirl.Clear();
        this.StaminaGained = false;
    }

    /// <summary>
    /// Stops both pages, hides the card, disables Main and frees the shown girl's card atlas.
    /// </summary>
    public void DispOff()
    {
        IsActive = false;
        mAe[(int)AE.MAIN].Stop();
        mAe[(int)AE.NEXT].Stop();

        mSlidePage.Now["GirlsCard"].Visible = false;

        mState = STATE.NONE;

        if (Girls != null && Girls[Index] != null)
        {
            GirlDelete(Girls[Index].GID);
        }
    }

    /// <summary>
    /// Builds sprite names from master data. The robot type is offset by 1. The frame tier is
    /// (Rank-1)/2+1, so ranks 1 and 2 use tier 1 and ranks 3 and 4 use tier 2. Rarity uses
    /// Rearity+1. Example: robot type 0 and rank 5 give GirlsCardFrame1_3.
    /// </summary>
    public void SetGirlsCard(HoldGirl girl, Garrimex.AePlayer ae, Garrimex.Atlas atlas)
    {
        ae["GirlsName"].String = girl.Name;
        ae["GirlsCardFrame"] = atlas["GirlsCardFrame" + ((int)OriginData.Girls[girl.GID].RobotType + 1) + "_" + ((girl.Rank - 1) / 2 + 1)];
        ae["GirlsCardBg"] = atlas["GirlsCardBg" + ((int)OriginData.Girls[girl.GID].RobotType + 1)];
        ae["Rarity"] = atlas["Rarity" + ((int)OriginData.Girls[girl.GID].RobotType + 1) + "_" + (OriginData.Girls[girl.GID].Rearity + 1)];
    }
}
