/*
 * Shows a cooking encyclopedia as two sliding pages. Load requests two copies of the same AE
 * animation and sets IsLoadComplete once both have arrived. Init then needs Cooking and Index to
 * be set. It wires the slide events to move Index with wrap-around, fill the incoming page through
 * SetCooking and request the dish image and food icons through CookingLoadAsync. SetCooking
 * records the food ids in mFIDList, and Main uses it to turn a tapped icon into TapIconMID. DispOn
 * and DispOff switch between the idle and MAIN states.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

public class CookingDictionary
{
    // AEデータ定義
    private enum AEDATA
    {
        BASE1 = 0,
        BASE2,
        MAX,
    }
    // ロードリスト
    private enum LOAD
    {
        AE_BASE1 = 0,
        AE_BASE2,
        Length,
    }
    // アセットステータス
    private enum STATE
    {
        NONE,
        MAIN,
    }

    /// <summary>
    /// Four ingredient slots, matching Food1..Food4, Quantity1..Quantity4 and the ItemIcon1..4
    /// layers.
    /// </summary>
    private const int FOOD_MAX = 4;
    public  List<BookCooking>   Cooking { get; set; }
    public int              Index { get; set; }
    public bool             IsActive { get; private set; }
    public bool             IsSetOk { get; private set; }
    public bool             IsLoadComplete { get; set; }
    public bool             Lock { get; set; }
    public bool             IsSlide
    {
        get
        {
            return mSlidePage != null && mSlidePage.IsSlide;
        }
    }
    public string           MainId { get; set; }
    public string           SubId { get; set; }
    public string           TapIconMID { get; private set; }
    private bool[]      mRecourceLoad;
    private STATE       mState;
    private AePlayer[]  mAe;
    private UISlidePage mSlidePage;
    private BookCooking mPrevCooking;

    /// <summary>
    /// Food ids of the page last filled by SetCooking; Main reads it by slot index.
    /// </summary>
    private string[] mFIDList;
    private int mPageIndex;

    /// <summary>
    /// Either callback can finish first; each sets its flag and reruns LoadCheck, so completion is
    /// reported only after both.
    /// </summary>
    public void Load()
    {
        IsLoadComplete  = false;
        BaseLoader.EnableGauge = false;
        mRecourceLoad   = new bool[(int)LOAD.Length];
        mAe             = new AePlayer[2];
        //  AE
        Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryCook", "Atlas/SubMenu/Dictionary",(_ae)=>
        {
            mAe[(int)AEDATA.BASE1] = _ae;
            mRecourceLoad[(int)LOAD.AE_BASE1] = true;
            LoadCheck();
        });
        Loader.AePlayer.CreateInsertAsync("Ae/SubMenu/DictionaryCook", "Atlas/SubMenu/Dictionary", (_ae) =>
        {
            mAe[(int)AEDATA.BASE2] = _ae;
            mRecourceLoad[(int)LOAD.AE_BASE2] = true;
            LoadCheck();
        });
        // Allocated here because Init reads its Length, so Load must come before Init.
        mFIDList = new string[FOOD_MAX];
    }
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
    /// A null ae falls back to the current page and needs Init first. The dish layer is blanked at
    /// once, then replaced by the first element of the loaded atlas.
    /// </summary>
    public void CookingLoadAsync(string cid, AePlayer ae = null)
    {
        if(ae == null)
        {
            ae = mSlidePage.Now;
        }
        BaseLoader.EnableGauge = false;
        ae["CookIcon"] = new AeLayer();
        Loader.Atlas.CreateInsertAsync(OriginData.CookToPath(cid), (_atlas) =>
        {
            ae["CookIcon"] = (AeLayer)_atlas[0];
        }, true, true);
        // cid must be a key in OriginData.Cookings.
        DataCooking     data    =   OriginData.Cookings[cid];
        string[]        foods   =   new[]{ data.Food1, data.Food2, data.Food3, data.Food4 };
        //  使用料理
        for (int i = 0; i < 4; i++)
        {
            // Every icon is hidden first; only slots whose food id is not "NONE" get a request,
            // and their callbacks make them visible again.
            ae["ItemIcon" + (i + 1)].Visible   = false;
            if (foods[i] != "NONE")
            {
                // A per-iteration copy, so each callback updates its own slot and not the final
                // loop value.
                int     index   =   i;
                Loader.Atlas.CreateInsertAsync(OriginData.FoodsToPath(foods[i]), (_atlas) =>
                {
                    ae["ItemIcon" + (index + 1)].Visible = true;
                    ae["ItemIcon" + (index + 1)] = (AeLayer)_atlas[0];
                }, true, true);
            }
        }
    }

    /// <summary>
    /// Disp checks for a null mAe, so it can run after this; Load is needed again before Init.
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
    /// Reads mAe and mFIDList from Load, and the handlers index Cooking with Index.
    /// </summary>
    public  void  Init(Transform parent)
    {
        IsSetOk = true;
        mPageIndex = 0;
        MainId = null;
        SubId = null;
        TapIconMID = null;
        for (int i = 0; i < mFIDList.Length; i++)
        {
            mFIDList[i] = null;
        }
        mSlidePage          = new UISlidePage(mAe[(int)AEDATA.BASE1], mAe[(int)AEDATA.BASE2]);
        mSlidePage.OnSlideLeft = () =>
        {
            mPrevCooking    = Cooking[Index];

            Index++;
            // Wraps forward: the last entry goes back to 0.
            if (Cooking.Count == Index)
            {
                Index = 0;
            }

            //  アセットののセットアップと破棄
            AePlayer _next  =   mSlidePage.Next;
            SetCooking(mSlidePage.Next, Cooking[Index]);
            CookingLoadAsync(Cooking[Index].CID, _next);
            //  スライド音
            SePlayer.Play("Se/sysse0009");
        };
        mSlidePage.OnSlideRight = () =>
        {
            mPrevCooking    = Cooking[Index];

            Index--;
            // Wraps backward: from 0 to Count - 1.
            if (Index < 0)
            {
                Index = Cooking.Count - 1;
            }

            //  アセットののセットアップと破棄
            AePlayer _next  =   mSlidePage.Next;
            SetCooking(mSlidePage.Next, Cooking[Index]);
            CookingLoadAsync(Cooking[Index].CID, _next);
            //  スライド音
            SePlayer.Play("Se/sysse0009");
        };
        // Unlike the arms view, this only blanks the Next page's dish layer; no atlas is unloaded.
        mSlidePage.OnSlideEnd = () =>
        {
            //  アセットののセットアップと破棄
            if (mPrevCooking != null)
            {
                mSlidePage.Next["CookIcon"] = new AeLayer();
            }
        };
        if (Cooking != null && Cooking[Index] != null)
        {
            CookingLoadAsync(Cooking[Index].CID, mAe[(int)AEDATA.BASE1]);
        }
    }

    private void SetCooking(AePlayer _ae, BookCooking _cooking)
    {
        DataCooking data = OriginData.Cookings[_cooking.CID];
        _ae["Name"].String          =   data.Name;
        // The label is looked up by type and then invoked, because the map holds a callable.
        _ae["Type"].String          =   OriginData.CookingTypeToLabel[data.Type]();
        _ae["DetailText"].String    =   data.DictionaryText;
        _ae["CookingEffect"].String    =   data.Text;
        // Duration is put into a localized minutes format string.
        _ae["CookingEffectTime"].String = string.Format(OriginData.SysTexts["DICTIONARY_COOK_MINUTE"], data.Duration);


        string[]    materials   =   new string[]{ data.Food1, data.Food2, data.Food3, data.Food4 };   
        // Food ids are copied so Main can map a tapped slot to its id; the "NONE" entries are
        // copied as well.
        for (int i = 0; i < FOOD_MAX; i++)
        {
            mFIDList[i] = materials[i];
        }
        int[]   quantitys   =   new int[]{ data.Quantity1, data.Quantity2, data.Quantity3, data.Quantity4 };
        // Only the frame and count are set here; the icon images come from CookingLoadAsync.
        for (int i = 0; i < FOOD_MAX; i++)
        {
            if (mFIDList[i] != "NONE")
            {
                _ae["ItemIconFrame" + (i + 1)].Visible  = true;
                _ae["Need_Num" + (i + 1)].String        = string.Format(OriginData.SysTexts["DICTIONARY_ICON_COUNT"], quantitys[i]);
            }
            else
            {
                _ae["ItemIconFrame" + (i + 1)].Visible = false;
                _ae["Need_Num" + (i + 1)].String = string.Empty;
            }
        }
        mPageIndex                  =   mPageIndex == 0 ? 1 : 0;
        // OR sets the FCONF bit and keeps the other flag bits.
        _cooking.Flag   |=   (int)UserLog.FCONF;
    }
    /// <summary>
    /// TapIconMID is cleared every call. A tap counts only when no slide is running and the icon is
    /// visible, so "NONE" slots never report.
    /// </summary>
    public  void  Main()
    {
        TapIconMID = null;
        switch (mState)
        {
            case STATE.NONE:
                break;
            case STATE.MAIN:
                mSlidePage.Lock = Lock;
                mSlidePage.Update();
                if (!mSlidePage.IsSlide)
                {
                    for (int i = 0; i < FOOD_MAX; i++)
                    {
                        if (mSlidePage.Now["ItemIcon" + (i + 1)].Tap)
                        {
                            if (mSlidePage.Now["ItemIcon" + (i + 1)].Visible)
                            {
                                TouchEffect.Se  =   "Se/sysse0002";
                                TapIconMID = mFIDList[i];
                            }
                        }
                    }
                }
                break;
        }
    }
    public  void  Disp()
    {
        if (mAe != null)
        {
            if (mAe[(int)AEDATA.BASE1] != null)
            {
                mAe[(int)AEDATA.BASE1].Disp();
            }
            if (mAe[(int)AEDATA.BASE2] != null)
            {
                mAe[(int)AEDATA.BASE2].Disp();
            }
        }
    }
    /// <summary>
    /// Needs Init first; fills and plays the current page, then enables Main.
    /// </summary>
    public void DispOn()
    {
        TouchEffect.Se    =   "Se/sysse0012";
        IsActive    =   true;
        SetCooking(mSlidePage.Now, Cooking[Index]);
        mSlidePage.Now.Play();
        mState      =   STATE.MAIN;
    }
    /// <summary>
    /// Stops both players and returns to the idle state; nothing is unloaded here.
    /// </summary>
    public void DispOff()
    {
        IsActive    =   false;
        mAe[(int)AEDATA.BASE1].Stop();
        mAe[(int)AEDATA.BASE2].Stop();
        mState      =   STATE.NONE;
    }
}
