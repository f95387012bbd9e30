/*
 * Runs a sort-selection panel for a friend list and applies the chosen sort to a list of
 * HoldFriend. The constructor loads an animation player asynchronously. Init wires six category
 * buttons and an order toggle, then restores the saved choice from a SortInfo in UserData. Each
 * frame, Main reads taps and edits the pending category and order. FilterChange keeps mFlag
 * one-hot, with one bit per SORT value, and SortValue reads that bit back. The choice is written
 * to the SortInfo only when the update button is tapped. Init needs the load callback to have set
 * mAe, and Main and Sort need Init to have run first.
 */
using System.Collections.Generic;
using System.Linq;
using Garrimex;

/// <summary>
/// フレンドの並び替えクラス
/// </summary>
public class FriendSort
{
    /// <summary>
    /// ソート種類
    /// </summary>
    public enum SORT
    {
        /// <summary>
        /// Each value is used as an index into mBtn, the mFlag bits and mSortText, so the order
        /// here must match those arrays; MAX is the count, 6.
        /// </summary>
        NAME = 0,
        LV,
        LAST_LOGIN,
        GIRL_ID,
        GIRL_NAME,
        GIRL_LV,
        MAX
    }
    
    private enum SORT_ORDER
    {
        ASCENDING = 0,
        DESCENDING,
        MAX
    }
    
    /// <summary>
    /// Holds one bit per SORT value; after Init, FilterChange leaves exactly one bit set.
    /// </summary>
    private Garrimex.Flag mFlag;
    private Garrimex.AePlayer mAe;
    private AeLayerRange[] mBtn;
    private AeLayerRange mOrderBtn;

    /// <summary>
    /// ソート種類
    /// </summary>
    public SORT SortValue
    {
        get
        {
            // Checks the bits in enum order and returns the first one that is set, so with bit 1
            // set the result is LV; if no bit is set, it falls back to GIRL_ID.
            return
                  mFlag.GetFlag(0) ? SORT.NAME :
                  mFlag.GetFlag(1) ? SORT.LV :
                  mFlag.GetFlag(2) ? SORT.LAST_LOGIN :
                  mFlag.GetFlag(3) ? SORT.GIRL_ID :
                  mFlag.GetFlag(4) ? SORT.GIRL_NAME :
                  mFlag.GetFlag(5) ? SORT.GIRL_LV :
                  SORT.GIRL_ID;
        }
    }

    /// <summary>
    /// ソート名称
    /// </summary>
    public string SortTextValue
    {
        get
        {
            // mSortText is built in SORT order, so LAST_LOGIN (2) picks the FRIEND_SORT_LAST_LOGIN
            // text.
            return mSortText[(int)SortValue];
        }
    }

    /// <summary>
    /// True from Start until Update or Cancel is tapped; Main and Disp do nothing while it is
    /// false.
    /// </summary>
    public bool IsActive
    {
        get;
        private set;
    }

    /// <summary>
    /// Set only when the panel closes through the cancel button, and cleared again by Start, so a
    /// caller can tell a cancel from an update.
    /// </summary>
    public bool Cancel
    {
        get;
        private set;
    }

    private string AeName;
    private string AtlasName;
    /// <summary>
    /// mSortInfo is the stored object itself, while mNextSort and mSortOrder hold the pending edits
    /// until Update copies them back.
    /// </summary>
    private SortInfo mSortInfo;
    private SortInfo.ORDER mSortOrder;
    private SortInfo.CATEGORY mNextSort;
    private string[] mSortText;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public FriendSort(string ae, string atlas)
    {
        IsActive = false;

        AeName = ae;
        AtlasName = atlas;
        // mAe stays null until this callback runs; Init dereferences it, so Init must wait for the
        // load to finish.
        Loader.AePlayer.CreateAsync(AeName, AtlasName, (ap) => { mAe = ap; });

        // Must stay in SORT order because SortTextValue indexes it with the enum value.
        mSortText = new string[] {
            OriginData.SysTexts["FRIEND_SORT_NAME"],
            OriginData.SysTexts["FRIEND_SORT_LV"],
            OriginData.SysTexts["FRIEND_SORT_LAST_LOGIN"],
            OriginData.SysTexts["FRIEND_SORT_GIRL_SORTID"],
            OriginData.SysTexts["FRIEND_SORT_GIRL_NAME"],
            OriginData.SysTexts["FRIEND_SORT_GIRL_LV"]
        };
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init(string srot_id)
    {
        Garrimex.Atlas atlas = Loader.Atlas.Find(AtlasName);

        // Only the six category buttons go here; the order toggle is kept separately in mOrderBtn.
        mBtn = new AeLayerRange[(int)SORT.MAX];

        mAe.Play();
        mFlag = new Garrimex.Flag((int)SORT.MAX);

        // Range is later set to 0 or 1 on these layers to show the unselected or selected state.
        mAe["SortBtn1"] = new AeLayerRange(atlas, "SortBtnName", 2);
        mAe["SortBtn2"] = new AeLayerRange(atlas, "SortBtnUserLV", 2);
        mAe["SortBtn3"] = new AeLayerRange(atlas, "SortBtnLogin", 2);
        mAe["SortBtn4"] = new AeLayerRange(atlas, "SortBtnAideID", 2);
        mAe["SortBtn5"] = new AeLayerRange(atlas, "SortBtnAideName", 2);
        mAe["SortBtn6"] = new AeLayerRange(atlas, "SortBtnAideLV", 2);
        mAe["SortBtn7"] = new AeLayerRange(atlas, "SortSwitch2_", 2);

        // The slots are filled by SORT index, so the loop index in Main maps straight to the enum.
        mBtn[(int)SORT.NAME] = mAe["SortBtn1"] as AeLayerRange;
        mBtn[(int)SORT.LV] = mAe["SortBtn2"] as AeLayerRange;
        mBtn[(int)SORT.LAST_LOGIN] = mAe["SortBtn3"] as AeLayerRange;
        mBtn[(int)SORT.GIRL_ID] = mAe["SortBtn4"] as AeLayerRange;
        mBtn[(int)SORT.GIRL_NAME] = mAe["SortBtn5"] as AeLayerRange;
        mBtn[(int)SORT.GIRL_LV] = mAe["SortBtn6"] as AeLayerRange;
        mOrderBtn = mAe["SortBtn7"] as AeLayerRange;

        // The same SortInfo object is kept, and Main writes the selection back into it when
        // Update is tapped, so the user's choice persists under srot_id.
        mSortInfo = UserData.UserSort[srot_id];
        // The pending values start from the stored ones, so tapping Update without changes saves
        // the same choice.
        mNextSort = mSortInfo.Category;
        mSortOrder = mSortInfo.Order;

        // Lights the button for the stored category and sets the matching flag bit.
        FilterChange(mSortInfo.Category);
        mOrderBtn.Range = 1;
    }

    /// <summary>
    /// 削除
    /// </summary>
    public void Delete()
    {
        // The null check and reset let Delete be called more than once.
        if (mAe != null)
        {
            mAe.Delete();
            mAe = null;
        }
    }

    /// <summary>
    /// 開始
    /// </summary>
    public void Start()
    {
        // Clears a previous cancel so it is not reported again for this session.
        Cancel = false;
        IsActive = true;
    }
    
    /// <summary>
    /// ソートの切り替え
    /// </summary>
    private void FilterChange(SortInfo.CATEGORY target)
    {
        // Stays NAME if the category matches none of the six branches.
        FriendSort.SORT target_sort = FriendSort.SORT.NAME;

        mNextSort = target;

        if (mNextSort == SortInfo.CATEGORY.NAME)
        {
            target_sort = FriendSort.SORT.NAME;
        }
        else if (mNextSort == SortInfo.CATEGORY.LEVEL)
        {
            target_sort = FriendSort.SORT.LV;
        }
        else if (mNextSort == SortInfo.CATEGORY.LAST_LOGIN)
        {
            target_sort = FriendSort.SORT.LAST_LOGIN;
        }
        else if (mNextSort == SortInfo.CATEGORY.LEADER_ID)
        {
            target_sort = FriendSort.SORT.GIRL_ID;
        }
        else if (mNextSort == SortInfo.CATEGORY.LEADER_NAME)
        {
            target_sort = FriendSort.SORT.GIRL_NAME;
        }
        else if (mNextSort == SortInfo.CATEGORY.LEADER_LEVEL)
        {
            target_sort = FriendSort.SORT.GIRL_LV;
        }

        // Clearing every bit before setting one keeps the flag one-hot; for example, choosing
        // LEVEL sets bit 1, so mBtn[1].Range becomes 1 and the other five become 0.
        mFlag.SetFlagAll(false);
        mFlag.SetFlag((int)target_sort, true);
        for (int i = 0; i < (int)SORT.MAX; i++)
        {
            mBtn[i].Range = mFlag.GetFlag(i)? 1 : 0;
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Main()
    {
        if (!IsActive) 
        {
            return;
        }

        // ソート切替
        for (int i = 0;i < (int)SORT.MAX;i++)
        {
            // The break after the switch means only the first tapped button in index order is
            // handled in a frame.
            if (mBtn[i].Tap)
            {
                switch ((SORT)i)
                {
                case SORT.NAME:
                    FilterChange(SortInfo.CATEGORY.NAME);
                    break;

                case SORT.LV:
                    FilterChange(SortInfo.CATEGORY.LEVEL);
                    break;

                case SORT.LAST_LOGIN:
                    FilterChange(SortInfo.CATEGORY.LAST_LOGIN);
                    break;

                case SORT.GIRL_ID:
                    FilterChange(SortInfo.CATEGORY.LEADER_ID);
                    break;

                case SORT.GIRL_NAME:
                    FilterChange(SortInfo.CATEGORY.LEADER_NAME);
                    break;

                case SORT.GIRL_LV:
                    FilterChange(SortInfo.CATEGORY.LEADER_LEVEL);
                    break;
                }

                break;
            }
        }

        if (mOrderBtn.Tap)
        {
            // Flips the pending order; the button shows Range 1 for DESCEND and 0 for ASCEND.
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                mOrderBtn.Range = 1;
                mSortOrder = SortInfo.ORDER.DESCEND;
            }
            else
            {
                mOrderBtn.Range = 0;
                mSortOrder = SortInfo.ORDER.ASCEND;
            }
        }

        // Update, cancel and reset are exclusive within one frame; the choice is written to
        // mSortInfo only on Update, and Cancel puts the panel back to the saved choice.
        if (mAe["UpdateBtn"].Tap)
        {
            // Writes into the shared SortInfo object, so the choice is kept under the id passed to
            // Init.
            mSortInfo.Category = mNextSort;
            mSortInfo.Order = mSortOrder;
            IsActive = false;
        }
        else if (mAe["CancelBtn"].Tap)
        {
            // Puts the buttons and the pending values back to the stored choice before closing.
            FilterChange(mSortInfo.Category);
            mSortOrder = mSortInfo.Order;
            mOrderBtn.Range = mSortOrder == SortInfo.ORDER.DESCEND ? 1 : 0;
            Cancel = true;
            IsActive = false;
        }
        else if (mAe["ResetBtn"].Tap)
        {
            // Resets only the pending state to leader ID and descending; nothing is saved until
            // Update, and the panel stays open.
            FilterChange(SortInfo.CATEGORY.LEADER_ID);
            mSortOrder = SortInfo.ORDER.DESCEND;
            mOrderBtn.Range = 1;
        }
    }

    /// <summary>
    /// 表示
    /// </summary>
    public void Disp()
    {
        // Nothing is drawn while inactive, even if the player has loaded.
        if (!IsActive)
        {
            return;
        }

        if (mAe != null)
        {
            mAe.Disp();
        }
    }

    /// <summary>
    /// データソート
    /// </summary>
    public List<HoldFriend> Sort(List<HoldFriend> list)
    {
        // Uses the pending flag and order rather than mSortInfo, so a caller should sort after
        // Update has been tapped. Each branch returns a new list and leaves the input unchanged.
        // Entries with equal keys keep their input order.
        switch (SortValue)
        {
        case SORT.NAME:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                return list.OrderBy(a => a.Name).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.Name).ToList();
            }

        case SORT.LV:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                return list.OrderBy(a => a.Level).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.Level).ToList();
            }

        case SORT.LAST_LOGIN:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                return list.OrderBy(a => a.LastLoginTime).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.LastLoginTime).ToList();
            }

        case SORT.GIRL_ID:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                // The three leader sorts dereference a.Unit.Girl on every entry.
                return list.OrderBy(a => a.Unit.Girl.SortID).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.Unit.Girl.SortID).ToList();
            }

        case SORT.GIRL_NAME:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                return list.OrderBy(a => a.Unit.Girl.Name).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.Unit.Girl.Name).ToList();
            }

        case SORT.GIRL_LV:
            if (mSortOrder == SortInfo.ORDER.ASCEND)
            {
                return list.OrderBy(a => a.Unit.Girl.Level).ToList();
            }
            else
            {
                return list.OrderByDescending(a => a.Unit.Girl.Level).ToList();
            }
        }
        return null;
    }
}
