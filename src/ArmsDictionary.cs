/*
 * Shows an arms encyclopedia as two pages that slide horizontally. Load requests one atlas and two
 * copies of the same AE animation asynchronously, and IsLoadComplete turns true once all three
 * have arrived. Init then needs Arms and Index to be set. It builds a UISlidePage over the two
 * players and wires the slide events to move Index, fill the incoming page and stream arms card
 * images in and out. DispOn fills the current page and enters MAIN, where Main advances the slide
 * page each frame and reports tapped material ids in TapIconMID. DispOff stops both players and
 * can unload the shown card.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class ArmsDictionary{
    /// <summary>
    /// Indexes into mAe; Init loads the first card image into BASE1.
    /// </summary>
    private enum AE
    {
        BASE1 = 0,
        BASE2 = 1,
        MAX,
    }
    // ロードリスト
    private enum LOAD
    {
        ATLAS,
        AE_BASE1,
        AE_BASE2,
        Length,
    }
    /// <summary>
    /// Main only does work in MAIN, which DispOn sets and DispOff clears.
    /// </summary>
    private enum STATE{
        NONE,
        MAIN,
    }
    /// <summary>
    /// Six material slots, matching the ItemIcon1..6, ItemIconFrame and Need_Num layers and the
    /// six-entry "NONE" fallback in SetArms.
    /// </summary>
    private const int MAT_MAX = 6;
    public  List<BookArms>  Arms { get; set; }
    public int              Index { get; set; }
    public bool             IsActive { get; private set; }
    public bool             IsSetOk { get; private set; }
    public bool             IsLoadComplete { get; set; }
    public bool             Lock { get; set; }
    /// <summary>
    /// False before Init and after Delete, because mSlidePage is null then.
    /// </summary>
    public bool             IsSlide
    {
        get
        {
            return mSlidePage != null && mSlidePage.IsSlide;
        }
    }
    public string           MainId { get; set; }
    public string           SubId { get; set; }
    /// <summary>
    /// Cleared at the start of every Main call, so it only holds an id during the frame in which
    /// the tap happened.
    /// </summary>
    public string           TapIconMID { get; private set; }
    private bool[] mRecourceLoad;
    private STATE   mState;
    private Atlas       mAtlas;
    private AePlayer[]  mAe;
    private UISlidePage mSlidePage;
    private BookArms mPrevArms;
    /// <summary>
    /// Material ids written by the latest SetArms call; Main reads it by slot index to turn an icon
    /// tap into an id.
    /// </summary>
    private string[] mMIDList;
    private int mPageIndex;

    /// <summary>
    /// The three callbacks can finish in any order, so each sets its own flag and reruns LoadCheck.
    /// IsLoadComplete becomes true only after the last one.
    /// </summary>
    public void Load()
    {
        IsLoadComplete  = false;
        BaseLoader.EnableGauge = false;
        mRecourceLoad   = new bool[(int)LOAD.Length];
        mAe             = new AePlayer[2];
        Loader.Atlas.CreateInsertAsync("Atlas/SubMenu/Dictionary", (_atlas)=>
        {
            mAtlas = _atlas;
            mRecourceLoad[(int)LOAD.ATLAS] = true;
            LoadCheck();
        }, true, true);
        //  AE
        Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryArms", "Atlas/SubMenu/Dictionary",(_ae)=>
        {
            mAe[(int)AE.BASE1] = _ae;
            mRecourceLoad[(int)LOAD.AE_BASE1] = true;
            LoadCheck();
        });
        // Second copy of the same animation, so the slide page has two identical pages to swap
        // between.
        Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryArms", "Atlas/SubMenu/Dictionary", (_ae) =>
        {
            mAe[(int)AE.BASE2] = _ae;
            mRecourceLoad[(int)LOAD.AE_BASE2] = true;
            LoadCheck();
        });
        // Allocated here because Init reads its Length, so Load has to run before Init.
        mMIDList = new string[MAT_MAX];
    }
    /// <summary>
    /// Example: ATLAS and AE_BASE1 are loaded but AE_BASE2 is pending, so loadCheck stays false and
    /// IsLoadComplete stays false.
    /// </summary>
    private void LoadCheck()
    {
        bool    loadCheck   =   true;
        for (int i = 0; i < (int)LOAD.Length; i++)
        {
            if (!mRecourceLoad[i])
            {
                loadCheck = false;
            }
        }
        IsLoadComplete = loadCheck;
    }

    /// <summary>
    /// A null ae falls back to the current page, which needs Init to have run first. The Arms layer
    /// is blanked at once, so the old card is not shown while the new atlas loads. The callback
    /// then puts in the atlas's first element.
    /// </summary>
    public void ArmsLoadAsync(string aid, AePlayer ae = null)
    {
        if(ae == null)
        {
            ae = mSlidePage.Now;
        }
        BaseLoader.EnableGauge = false;
        ae["Arms"] = new AeLayer();
        Loader.Atlas.CreateInsertAsync("Atlas/ArmsCard/" + aid, (_atlas) =>
        {
            ae["Arms"] = (AeLayer)_atlas[0];
        }, true, true);
    }
    /// <summary>
    /// Unloads only an atlas that is found and already loaded, then clears the Graphic and Memory
    /// caches.
    /// </summary>
    public void ArmsDelete(string aid)
    {
        string  path    = "Atlas/ArmsCard/" + aid;
        Loader.Atlas    atlas   = Loader.Atlas.FindData(path);
        if (atlas != null && atlas.IsLoaded)
        {
            Loader.Atlas.Clear(path);
            Graphic.Clear();
            Memory.Clear();
        }
    }

    /// <summary>
    /// Disp checks for a null mAe, so it can still run after this; Load must run again before Init.
    /// </summary>
    public  void  Delete()
    {
        if(mAe != null)
        {
            for (int i = 0; i < mAe.Length; i++)
            {
                if(mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        if(mSlidePage != null)
        {
            mSlidePage = null;
        }
        IsLoadComplete = false;
    }
    /// <summary>
    /// Reads mAe and mMIDList from Load, and the slide handlers index Arms with Index.
    /// </summary>
    public  void  Init(Transform parent)
    {
        IsSetOk = true;
        mPageIndex = 0;
        MainId = null;
        SubId = null;
        TapIconMID = null;
        for (int i = 0; i < mMIDList.Length; i++)
        {
            mMIDList[i] = null;
        }

        mSlidePage          = new UISlidePage(mAe[(int)AE.BASE1], mAe[(int)AE.BASE2]);
        mSlidePage.OnSlideLeft = () =>
        {
            // Remembers the outgoing entry so OnSlideEnd can decide whether to unload its card
            // image.
            mPrevArms   = Arms[Index];

            // Wraps forward: with three entries, Index 2 becomes 3, which equals Count, so it
            // resets to 0.
            Index++;
            if (Arms.Count == Index)
            {
                Index = 0;
            }

            //  アセットののセットアップと破棄
            AePlayer _next  =   mSlidePage.Next;
            // Text and icons are filled in before the card image request starts for the same
            // incoming page.
            SetArms(mSlidePage.Next, Arms[Index]);
            ArmsLoadAsync(Arms[Index].AID, _next);
            //  スライド音
            SePlayer.Play("Se/sysse0009");
        };
        mSlidePage.OnSlideRight = () =>
        {
            mPrevArms   = Arms[Index];

            // Wraps backward: Index 0 becomes -1 and resets to Count - 1, e.g. 2 for three
            // entries.
            Index--;
            if (Index < 0)
            {
                Index = Arms.Count - 1;
            }

            //  アセットののセットアップと破棄
            AePlayer _next  =   mSlidePage.Next;
            SetArms(mSlidePage.Next, Arms[Index]);
            ArmsLoadAsync(Arms[Index].AID, _next);
            //  スライド音
            SePlayer.Play("Se/sysse0009");
        };
        mSlidePage.OnSlideEnd = () =>
        {
            //  アセットののセットアップと破棄
            if (mPrevArms != null)
            {
                // Blanks the card layer of the page held as Next once the slide has finished.
                mSlidePage.Next["Arms"] = new AeLayer();
                //  ロードしてある画像を全て破棄

                bool    b1  = mPrevArms.AID != Arms[Index].AID;
                bool    b2  = MainId != mPrevArms.AID;
                bool    b3  = SubId != mPrevArms.AID;
                if (b1&&b2&&b3)
                {
                    ArmsDelete(mPrevArms.AID);
                }
            }
        };
        if(Arms != null && Arms[Index] != null)
        {
            ArmsLoadAsync(Arms[Index].AID, mAe[(int)AE.BASE1]);
        }
    }
    /// <summary>
    /// Looks up master data by AID and writes it into the given page. A DOUBLE weapon type shows
    /// both the main and sub markers.
    /// </summary>
    private void SetArms(AePlayer _ae, BookArms _arms)
    {
        DataArm     data    =   OriginData.Arms[_arms.AID];
        _ae["ArmsName"].String  = data.Name;
        _ae["ArmsMain"].Visible = data.WeaponType == WEAPON_TYPE.MAIN || data.WeaponType == WEAPON_TYPE.DOUBLE;
        _ae["ArmsSub"].Visible  = data.WeaponType == WEAPON_TYPE.SUB  || data.WeaponType == WEAPON_TYPE.DOUBLE;
        //  装備レア度
        for (int i = 1; i <= 8; i++)
        {
            // Visibility is reset first because the page is reused, and an earlier entry may have
            // hidden this star.
            _ae["Rank" + i].Visible     = true;
            if(data.RankMax < i)
            {
                //  存在しないツメ
                _ae["Rank" + i].Visible = false;
            }
            else if(data.Rank < i)
            {
                //  未取得
                _ae["Rank" + i]         = (AeLayer)mAtlas["ListRarityStar1"];
            }
            else if(data.RankMin < i)
            {
                //  取得済みだが１回も強化してない
                _ae["Rank" + i] = (AeLayer)mAtlas["ListRarityStar3"];
            }
            else
            {
                //  強化済み
                _ae["Rank" + i] = (AeLayer)mAtlas["ListRarityStar2"];
            }
        }
        //  製作メーカー
        if (data.Maker >= 0)
        {
            _ae["CompanyLogo"].Visible = true;
            // Maker 0 maps to "CompanyLogo1"; a negative Maker hides the logo.
            _ae["CompanyLogo"].Texture = mAtlas["CompanyLogo" + (int)(data.Maker + 1)];
        }
        else
        {
            //  不明
            _ae["CompanyLogo"].Visible = false;
        }

        //  素材武器
        _ae["MaterialArms"].String  = data.BaseWeapon == "NONE" ? OriginData.SysTexts["DICTIONARY_ARMS_NOTHING"] : OriginData.Arms[data.BaseWeapon].Name;
        // At base rank (Rank equals RankMin) the build recipe is used; otherwise the base weapon's
        // rank-up recipe is used.
        string  recipeID    =   data.Rank == data.RankMin ? data.BuildRecipe : OriginData.Arms[data.BaseWeapon].RankUpRecipe;
        //  マテリアル
        DataArmsRecipe? recipe  =   recipeID != "NONE" ? OriginData.ArmsRecipes[recipeID] : null;
        // With no recipe, six "NONE" ids and zero quantities make every slot take the hidden
        // branch below.
        mMIDList    = recipe == null ? new[]{ "NONE","NONE","NONE","NONE","NONE","NONE" } : recipe.Value.Materials;
        int[]   quantitys   =   recipe == null ? new int[MAT_MAX] : recipe.Value.Quantitys;
        for (int i = 0; i < MAT_MAX; i++)
        {
            if (mMIDList[i] != "NONE")
            {
                // A per-iteration copy, so each async callback writes to its own slot and not to
                // the shared loop variable.
                int     index   =   i;
                // Icon and frame stay hidden until the icon atlas arrives; the callback then swaps
                // in the layer and shows both.
                _ae["ItemIcon" + (i + 1)].Visible           = false;
                _ae["ItemIconFrame" + (i + 1)].Visible      = false;
                BaseLoader.EnableGauge                      = false;
                Loader.Atlas.CreateInsertAsync(OriginData.MaterialToIconPath(mMIDList[index]), (_icon) =>
                {
                    _ae["ItemIcon" + (index + 1)]       = (AeLayer)_icon[0];
                    _ae["ItemIcon" + (index + 1)].Visible = true;
                    _ae["ItemIconFrame" + (index + 1)].Visible = true;
                }, true, true);
                _ae["Need_Num" + (i + 1)].String            = string.Format(OriginData.SysTexts["DICTIONARY_ICON_COUNT"], quantitys[i]);
            }
            else
            {
                _ae["ItemIconFrame" + (i + 1)].Visible = false;
                _ae["ItemIcon" + (i + 1)].Visible = false;
                _ae["Need_Num" + (i + 1)].String = string.Empty;
            }
        }
        _ae["RotationIcon"].Visible                 = false;
        _ae["DetailText"].String                    = data.Text;
        mPageIndex                                  = mPageIndex == 0 ? 1 : 0;
        // OR sets the FCONF bit on each display and keeps the other flag bits.
        _arms.Flag |= (int)UserLog.FCONF;
    }
    /// <summary>
    /// Taps are checked only while no slide is in progress. A slot reports only if it is both
    /// tapped and visible, so empty or still-loading slots stay silent.
    /// </summary>
    public  void  Main()
    {
        TapIconMID = null;
        switch (mState)
        {
            case STATE.NONE:
                break;
            case STATE.MAIN:
                // Lock is passed to the slide page every frame before it updates.
                mSlidePage.Lock = Lock;
                mSlidePage.Update();
                if (!mSlidePage.IsSlide)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        if (mSlidePage.Now["ItemIcon" + (i + 1)].Tap)
                        {
                            if (mSlidePage.Now["ItemIcon" + (i + 1)].Visible)
                            {
                                TouchEffect.Se  =   "Se/sysse0002";
                                TapIconMID = mMIDList[i];
                            }
                        }
                    }
                }
                break;
        }
    }
    public void    Disp()
    {
        if (mAe != null)
        {
            if (mAe[(int)AE.BASE1] != null)
            {
                mAe[(int)AE.BASE1].Disp();
            }
            if (mAe[(int)AE.BASE2] != null)
            {
                mAe[(int)AE.BASE2].Disp();
            }
        }
    }

    /// <summary>
    /// Needs Init to have run; fills and plays the current page, then enables Main.
    /// </summary>
    public  void  DispOn()
    {
        TouchEffect.Se    =   "Se/sysse0012";
        IsActive    =   true;
        SetArms(mSlidePage.Now, Arms[Index]);
        mSlidePage.Now.Play();
        mState      =   STATE.MAIN;
    }

    public void DispOff(bool _delete)
    {
        IsActive = false;
        mAe[(int)AE.BASE1].Stop();
        mAe[(int)AE.BASE2].Stop();
        mState = STATE.NONE;
        // With _delete, the current card's atlas is unloaded as the view closes.
        if (_delete && Arms != null && Arms[Index] != null)
        {
            ArmsDelete(Arms[Index].AID);
        }
    }
}
