/*
 * Runs a cooking room screen as a per-frame state machine driven by mState. ResourceLoad reads
 * food and recipe data from the server, then in the recipe callback picks the character to show
 * and starts async loads of the animation players, character art, voices and the list of enabled,
 * non-failed recipes; DispStart nests those players inside each other and builds the scroll list
 * cell by cell. UpdateMain then branches on mState for recipe choice, ingredient details,
 * character swapping and the confirm dialog, while ReturnEnd only raises mTapReturn for UpdateMain
 * to consume. A confirmed cook goes through ServerCookingStart, whose callback updates local food,
 * fatigue and cooking data before SetCookingComplete picks the result screen. ResourceDelete
 * releases players, sub-screens and loader caches.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

using LitJson;
using Garrimex;

public class Galley : BaseRoom
{
    /// <summary>
    /// Number of ingredient slots a recipe has; it matches the four Food/Quantity fields of
    /// DataCooking, the four CookFood players and the four names in mFoodLayerNames, and the
    /// ingredient loops in UpdateMain and SetUpFoodIcon run to it.
    /// </summary>
    private const int FOOD_MAX = 4;

    [SerializeField] private StarLobby mLobby;            /**< スターロビーへのポインタ */
    [SerializeField] private ScrollView mScrollView;      /**< スクロールビューへのポインタ */
    [SerializeField] private Canvas mCanvas;              /**< Canvasへのポインタ */

    /// <summary>
    /// Indices into mAe; MAX sizes the array in ResourceLoad. CookFood1 to CookFood4 must stay
    /// consecutive and in this order, because SetUpFoodIcon, ChangeCookingAuto and DispStart walk
    /// from CookFood1 to CookFood4 and pair each with a slot by its offset (CookFood3 is slot 2).
    /// </summary>
    private enum AEDATA
    {
        CookTop = 0,		// 料理室
        CookListBase,		// 料理室レシピリスト画面
        CookComplete,		// 料理室調理完了
        CookCompleteEF,		// 料理室調理完了演出
        CookNewRecipe,      // 料理室新レシピ
        CookFood1,          // 食材アイコン１
        CookFood2,          // 食材アイコン２
        CookFood3,          // 食材アイコン３
        CookFood4,          // 食材アイコン４
        GIRLBL,             // 立ち絵キャラ
        MAX,
    };

    /// <summary>
    /// Values UpdateMain switches on. NONE matches no case, so it holds the screen idle while a
    /// server request or a character reload is pending. Each LOAD_ state polls IsLoadComplete of a
    /// lazily created sub-screen before moving to the state that shows it. DELETE is set only by
    /// ChangeGirl's task and returns to TOP on the next pass.
    /// </summary>
    private enum STATE
    {
        NONE = -1,          // なし
        TOP,                // トップ
        CONF,               // 確認待ち
        CAUTION,            // 食材数不足確認
        LOAD_LIST,          // リストロード
        LIST,               // リスト
        LOAD_STATUS,        // ステータスロード
        STATUS,             // ステータス
        LOAD_DROP_STATUS,   // ドロップステータスロード
        DROP_STATUS,   // ドロップステータス
        COMPLETE,           // 完成
        NEW_RECIPE,         // 新レシピ開放
        DELETE,             // リソース削除

        MAX,
    }

    /// <summary>
    /// Stays NONE until UpdateStart sets TOP, so UpdateMain handles no input before then.
    /// </summary>
    private STATE mState = STATE.NONE;                  /**< 状態 */

    private HoldGirl mSelectGirl;                          /**< 出撃キャラのポインタ */
    /// <summary>
    /// DUID of the character whose art, voices and lip sync are loaded at present. ChangeGirl
    /// compares it with mSelectGirl.DUID to skip a reload when the list pick did not change the
    /// character, and its task updates it only after the new art is attached.
    /// </summary>
    private int mSelectGirlDUID = -1;   /**< 現在出撃指定しているキャラのDUID */
    private CommonListGirl mGirlsList;                          /**< リストポインタ */
    private GirlsStatus mGirlsStatus;                        /**< キャラステータス表示ポインタ */
    private CommonListGirl.GirlCell mLongTapGirl;               /**< 詳細表示キャラ */
    private DropStatus mDropStatus;                        /**< ドロップステータス表示ポインタ */
    /// <summary>
    /// Ingredient ID of the tapped icon, kept so LOAD_DROP_STATUS can open the drop details for it
    /// once DropStatus finishes loading.
    /// </summary>
    private string mTapFID = null; /**< タップした食材ID */

    /// <summary>
    /// One CookCell per enabled recipe whose type is not CT_FAILED, in OriginData.Cookings key
    /// order. MakeCookCell adds scroll contents in that same order, so an index into mCook also
    /// indexes mScrollView.m_ScrollContents.
    /// </summary>
    private List<CookCell> mCook = null;                      /**< 料理 */
    /// <summary>
    /// Ingredient IDs shown in the food slots, filled by SetUpFoodIcon in slot order with "NONE"
    /// slots skipped, and emptied by ChangeCookingAuto; async icon callbacks look here to drop an
    /// icon whose ingredient is no longer shown.
    /// </summary>
    private List<string> mFID = null;                        /**< 表示中の食材ID */

    /// <summary>
    /// Names of the layers that take the four food players in CookTop, CookComplete and
    /// CookNewRecipe; in TOP they are also the tap targets that open ingredient details.
    /// </summary>
    private readonly string[] mFoodLayerNames = { "FoodsIconPos1", "FoodsIconPos2", "FoodsIconPos3", "FoodsIconPos4" };

    private Atlas mCookAtlas;                           /**< 料理室Aeアトラス */
    /// <summary>
    /// -1 means no recipe is picked in the list; CONF then sends an empty ID with is_rely true
    /// instead of mCook[mSelectCookIndex].CookId with is_rely false.
    /// </summary>
    private int mSelectCookIndex;                       /**< 選択中の料理がどのScrollContentに属しているかのIndex */
    /// <summary>
    /// True while nothing is picked or the picked recipe lacks some ingredient. UpdateMain shows
    /// the blue or the gray confirm layers from it each frame and ignores confirm taps while it is
    /// true. DispStart and ChangeCookingAuto set it true; ChangeCooking sets it from SetUpFoodIcon.
    /// </summary>
    private bool mIsFoodNone;                           /**< 食材が不足しているかどうか */

    private string mTryCookId;       //作ろうとした料理（成功するとは限らない）
    private string mResultCookId;	//実際に作られた料理

    /// <summary>
    /// Set by ReturnEnd in TOP, LIST, STATUS and DROP_STATUS, and cleared by UpdateMain in that
    /// same state when it acts on it.
    /// </summary>
    private bool mTapReturn;                            /**< 戻るボタンを押したかどうか */
    /// <summary>
    /// Lip-sync display for the shown character; UpdateMain moves it to the GIRLBL player's
    /// position each frame before drawing it.
    /// </summary>
    private GirlsLipSync mLip;

    //-------------------------------------------------------------//
    // メソッド
    //-------------------------------------------------------------//
    protected override void Init() {
    }

    protected override void Quit() {
    }

    /// <summary>
    /// Two halves: state handling runs only while IsActive, but drawing runs whenever the
    /// GameObject is active, so the players keep drawing after IsActive is cleared. Drawing order
    /// is the new recipe screen, the complete effect, the complete screen, CookTop, lip sync, then
    /// the character list, status and drop screens.
    /// </summary>
    protected override void UpdateMain()
    {
        if (IsActive)
        {
            switch (mState)
            {
                // The blue and gray confirm layers are set from mIsFoodNone on every TOP frame, so
                // exactly one set shows; taps on return, character change, confirm, auto, list and
                // food icons are then checked in that order.
                case STATE.TOP:		// 料理室
                    // button
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtn"].Visible       = (!(mIsFoodNone));       // 青
                    mAe[(int)AEDATA.CookTop]["CookConfirmFont"].Visible      = (!(mIsFoodNone));
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtn1"].Visible      = (!(mIsFoodNone));
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtn2"].Visible      = (!(mIsFoodNone));
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtn3"].Visible      = (!(mIsFoodNone));
                    mAe[(int)AEDATA.CookTop]["CookConfirmFontGray"].Visible  = (mIsFoodNone);          // 灰
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray1"].Visible  = (mIsFoodNone);
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray2"].Visible  = (mIsFoodNone);
                    mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray3"].Visible  = (mIsFoodNone);

                    // Leaving for the lounge sets ChangeRoom and clears IsActive, so no state case
                    // runs from the next frame on.
                    if (mTapReturn)
                    {
                        BaseLoader.Enable = false;
                        mTapReturn = false;
                        ChangeRoom = (int)StarLobby.ROOM.LOUNGE;
                        IsActive = false;
                    }
                    else if (mAe[(int)AEDATA.CookTop]["CookGirlsChangeBtn"].Tap)	// ユニット変更
                    {
                        TouchEffect.Se = "Se/sysse0002";

                        if (mGirlsList != null)
                        {
                            mState = STATE.LIST;
                            mAe[(int)AEDATA.CookTop].Stop();
                            if (mLip != null)
                            {
                                mLip.Stop();
                            }
                            CloseScrollView();
                            // Candidates are non-null, alive characters that are not in a team
                            // whose IsProbe is set and are not the current pick; e.g. with A
                            // current, B dead and C in a probing team, D is the only entry.
                            mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(a => a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && (mSelectGirl == null || mSelectGirl.DUID != a.DUID)));    // 初期化時にNULLチェックをするので必ず呼んでいい
                            mGirlsList.Compare = mSelectGirl;
                            mGirlsList.Play();
                        }
                        else
                        {
                            BaseLoader.EnableGauge = false;
                            mGirlsList = new CommonListGirl();
                            mState = STATE.LOAD_LIST;
                        }
                    }

                    // Confirm counts only while every ingredient is held. The dialog opens only if
                    // no message box is already shown, yet CONF is entered either way and reads
                    // the answer there.
                    if (!(mIsFoodNone) && mAe[(int)AEDATA.CookTop]["CookConfirmBtn"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";

                        CloseScrollView();
                        if (!(MessageBox.DispOn))
                        {
                            MessageBox.PlayYesNo(OriginData.SysTexts["COOK_STARTCHECK_TEXT"],null,null);
                            MessageBox.LabelYes = OriginData.SysTexts["YES"];
                            MessageBox.LabelNo = OriginData.SysTexts["NO"];
                        }
                        mState = STATE.CONF;
                    }

                    // 自動ボタン
                    if (mAe[(int)AEDATA.CookListBase]["CookPickBtn"].Tap)	// 料理自動
                    {
                        TouchEffect.Se = "Se/sysse0002";

                        bool cook_able = false;

                        foreach (var item in OriginData.Cookings.List.Keys)
                        {
                            DataCooking data = OriginData.Cookings[item];
                            if (!(UserData.Receip[item].Enable))
                            {
                                continue;
                            }

                            if (data.Type == COOKING_TYPE.CT_FAILED)
                            {
                                continue;
                            }

                            string[] Food = {   data.Food1,
                                            data.Food2,
                                            data.Food3,
                                            data.Food4 };
                            int[] FoodNum = {   data.Quantity1,
                                            data.Quantity2,
                                            data.Quantity3,
                                            data.Quantity4 };

                            // Reset to true per recipe and cleared on the first short ingredient.
                            // The outer loop breaks only while it is true, so after the loop it is
                            // true exactly when some recipe can be made. Example: a recipe needs 3
                            // of a food and 2 are held, so it turns false and the next recipe is
                            // tried. With no enabled recipe it keeps its initial false.
                            cook_able = true;
                            for (int i = 0; i < FOOD_MAX; ++i)
                            {
                                if (Food[i] == "NONE")
                                {
                                    continue;
                                }

                                if (UserData.Foods[Food[i]] == null || FoodNum[i] > UserData.Foods[Food[i]].Count)
                                {
                                    cook_able = false;
                                    break;
                                }
                            }

                            if (cook_able)
                            {
                                break;
                            }
                        }

                        // 料理が作成できるか
                        if (cook_able)
                        {
                            CloseScrollView();
                            if (!(MessageBox.DispOn))
                            {
                                MessageBox.PlayYesNo(OriginData.SysTexts["COOK_STARTCHECK_TEXT"],null,null);
                                MessageBox.LabelYes = OriginData.SysTexts["YES"];
                                MessageBox.LabelNo = OriginData.SysTexts["NO"];
                            }
                            // Clears the manual pick so mSelectCookIndex is -1 when CONF sends the
                            // request, which makes it pass an empty ID with is_rely true.
                            ChangeCookingAuto();
                            mState = STATE.CONF;
                        }
                        else
                        {
                            // No recipe can be made, so an OK dialog is shown and CAUTION waits
                            // for it.
                            CloseScrollView();
                            if (!(MessageBox.DispOn))
                            {
                                MessageBox.PlayDialogOK(	OriginData.SysTexts["COOK_CANTSTART_TEXT"],null);
                                MessageBox.LabelOk = OriginData.SysTexts["DIALOG_LABEL_BACK"];
                            }
                            mState = STATE.CAUTION;
                        }
                    }

                    // CookingSelect is the scroll rect layer. Only displayed contents are tested,
                    // and the first whose CellTapArea was tapped is picked. Food icon taps are
                    // checked in the else branch, so a list tap in the same frame suppresses them.
                    if (mAe[(int)AEDATA.CookListBase]["CookingSelect"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        for (int i = 0; i < mScrollView.m_ScrollContents.Count; ++i)
                        {
                            if (mScrollView.m_ScrollContents[i].IsDisp)
                            {
                                if (mScrollView.m_ScrollContents[i].m_Ae["CellTapArea"].Tap)
                                {
                                    ChangeCooking(i);
                                    break;
                                }
                            }
                        }
                    }
                    // 食材の詳細表示処理
                    else
                    {
                        for (int i = 0; i < FOOD_MAX; ++i)
                        {
                            // A slot counts only when it holds an ingredient (i < mFID.Count).
                            // DropStatus is created and loaded on first use; LOAD_DROP_STATUS then
                            // opens it with mTapFID.
                            if (mAe[(int)AEDATA.CookTop][mFoodLayerNames[i]].Tap && i < mFID.Count)
                            {
                                TouchEffect.Se = "Se/sysse0002";

                                if (mGirlsList != null)
                                {
                                    mGirlsList.StopMaking();
                                }

                                mTapFID = mFID[i];
                                if (mDropStatus != null)
                                {
                                    mState = STATE.DROP_STATUS;
                                    mAe[(int)AEDATA.CookTop].Stop();
                                    if (mLip != null)
                                    {
                                        mLip.Stop();
                                    }
                                    CloseScrollView();
                                    mDropStatus.DispOn(DropStatus.TYPE.FOOD, mTapFID);
                                }
                                else
                                {
                                    mDropStatus = new DropStatus();
                                    mDropStatus.Load();
                                    mState = STATE.LOAD_DROP_STATUS;
                                }
                            }
                        }
                    }

                    break;
                // Runs once DropStatus has loaded: Init and the sortie handler are set only here,
                // so later openings from TOP reuse them and call DispOn directly.
                case STATE.LOAD_DROP_STATUS:
                    if (mDropStatus.IsLoadComplete)
                    {
                        mState = STATE.DROP_STATUS;
                        mAe[(int)AEDATA.CookTop].Stop();
                        if (mLip != null)
                        {
                            mLip.Stop();
                        }
                        CloseScrollView();
                        mDropStatus.Init();
                        mDropStatus.DispOn(DropStatus.TYPE.FOOD, mTapFID);
                        mDropStatus.OnChangeToSortie = () => {
                            StarLobby.Instance.ChangeScene("Sortie", true);
                        };
                    }
                    break;
                // DropStatus.Main runs each frame until return, which hides it and brings back
                // CookTop and the scroll list.
                case STATE.DROP_STATUS:
                    mDropStatus.Main();
                    if (mTapReturn)
                    {
                        mTapReturn = false;
                        mDropStatus.DispOff();
                        mState = STATE.TOP;
                        mAe[(int)AEDATA.CookTop].Play();
                        OpenScrollView();
                    }
                    break;
                // YES locks the screen: CookTop and the list stop and mState becomes NONE, so no
                // case runs until the request callback sets COMPLETE or NEW_RECIPE through
                // SetCookingComplete. The two ReturnButton calls differ only in their last
                // argument and bracket the request.
                case STATE.CONF:
                    if (MessageBox.Tap == MessageBox.TAP.YES)
                    {
                        // これ以降、画面を捌けるまで戻すことは出来ないようにする
                        mAe[(int)AEDATA.CookTop].Stop();
                        if (mLip != null)
                        {
                            mLip.Stop();
                        }
						mAe[(int)AEDATA.CookListBase].Stop();

                        mState = STATE.NONE;

                        MainMenu.TEvParam ("ReturnButton", null, 0, false, false, true);

                        // A list pick sends its recipe ID with is_rely false; the auto path sends
                        // an empty ID with is_rely true. In both callbacks the food icons show the
                        // attempted recipe (mTryCookId), the result screen shows the recipe made
                        // (mResultCookId), and the sound effect depends on whether the result is
                        // CT_FAILED. Both pass mSelectGirl.DUID, so a character must be picked.
                        if (mSelectCookIndex >= 0)
                        {
                            ServerCookingStart(	mCook[mSelectCookIndex].CookId,
                                                mSelectGirl.DUID,
                                                false,
                                                () => 
                                                {
					                                SetUpFoodIcon(OriginData.Cookings[mTryCookId]);
                                                    SetCookingComplete(mResultCookId, mTryCookId);
                                                    if( OriginData.Cookings[mResultCookId].Type != COOKING_TYPE.CT_FAILED )
                                                        SePlayer.Play("Se/sysse0049", 128, 1.0f, false);
                                                    else	
                                                        SePlayer.Play("Se/sysse0050", 128, 1.0f, false);

                                                    MainMenu.TEvParam ("ReturnButton", null, 0, false, false, false);
                                                });
                        }
                        else
                        {
                            ServerCookingStart(	string.Empty,
                                                mSelectGirl.DUID,
                                                true,
                                                () => 
                                                {
					                                SetUpFoodIcon(OriginData.Cookings[mTryCookId]);
                                                    SetCookingComplete(mResultCookId, mTryCookId);
                                                    if( OriginData.Cookings[mResultCookId].Type != COOKING_TYPE.CT_FAILED )
                                                        SePlayer.Play("Se/sysse0049", 128, 1.0f, false);
                                                    else	
                                                        SePlayer.Play("Se/sysse0050", 128, 1.0f, false);

                                                    MainMenu.TEvParam ("ReturnButton", null, 0, false, false, false);
                                                });
                        }

                    }
                    else if (MessageBox.Tap == MessageBox.TAP.NO)
                    {
                        // NO returns to TOP; any other answer, or none yet, keeps waiting in CONF.
                        OpenScrollView();
                        mState = STATE.TOP;
                    }

                    break;
                case STATE.CAUTION:
                    if (MessageBox.Tap ==  MessageBox.TAP.OK)
                    {
                        OpenScrollView();
                        mState = STATE.TOP;
                    }
                    break;
                // One-time setup of the character list after its first load. The decide and cancel
                // buttons are hidden because a tap or long tap in LIST acts directly.
                case STATE.LOAD_LIST:
                    if (mGirlsList.IsLoadComplete)
                    {
                        mGirlsList.Init("GirlsKitchen");
                        mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
                        mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
                        mGirlsList.SetHintText(OriginData.SysTexts["HINT_COOK_LIST"]);
                        mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(a => a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && (mSelectGirl == null || mSelectGirl.DUID != a.DUID)));    // 初期化時にNULLチェックをするので必ず呼んでいい
                        mGirlsList.Compare = mSelectGirl;
                        mState = STATE.LIST;
                        mAe[(int)AEDATA.CookTop].Stop();
                        if (mLip != null)
                        {
                            mLip.Stop();
                        }
                        CloseScrollView();
                        mGirlsList.Play();
                    }
                    break;
                // Long tap is checked before tap, so a long press opens the status screen instead
                // of picking. Return and tap both set NONE and call ChangeGirl, which either
                // returns to TOP at once or leaves NONE until its reload task sets DELETE.
                case STATE.LIST:
                    mGirlsList.Main();

                    if (mTapReturn)
                    {
                        mTapReturn = false;
                        mState = STATE.NONE;
                        mGirlsList.Stop();
                        mAe[(int)AEDATA.CookTop].Play();
                        OpenScrollView();
                        ChangeGirl();
                    }
                    else if (mGirlsList.LongTapGirl() != null)
                    {
                        // GirlsStatus gets the list's array and the tapped index, then loads the
                        // tapped character by GID; on first use it is created instead, and
                        // LOAD_STATUS finishes this setup.
                        mLongTapGirl = mGirlsList.LongTapGirl();
                        if (mGirlsStatus != null)
                        {
                            mState = STATE.STATUS;
                            mGirlsList.Stop();
                            mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
                            mGirlsStatus.Index = mLongTapGirl.Index;
                            mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID);
                            mGirlsStatus.DispOn();
                        }
                        else
                        {
                            mGirlsStatus = new GirlsStatus();
                            mGirlsStatus.Load();
                            mState = STATE.LOAD_STATUS;
                        }
                    }
                    else if (mGirlsList.TapGirl() != null)
                    {
                        TouchEffect.Se = "Se/sysse0008";
                        mState = STATE.NONE;
                        mGirlsList.Stop();
                        mAe[(int)AEDATA.CookTop].Play();
                        OpenScrollView();
                        mSelectGirl = mGirlsList.TapGirl().Girl;
                        ChangeGirl();
                    }
                    break;
                case STATE.LOAD_STATUS:
                    if (mGirlsStatus.IsLoadComplete)
                    {
                        mState = STATE.STATUS;
                        mGirlsList.Stop();
                        mGirlsStatus.Init();
                        mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
                        mGirlsStatus.Index = mLongTapGirl.Index;
                        mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID);
                        mGirlsStatus.DispOn();
                        // Set only on first load; jumping to the badge shop sets ChangeScene and
                        // turns on the lobby's UseLoader.
                        mGirlsStatus.JumpToStarBadgeShop = () =>
                        {
                            ChangeScene = "StarBadgeShop";
                            mLobby.UseLoader = true;
                        };
                    }
                    break;
                case STATE.STATUS:
                    mGirlsStatus.Main();
                    // Return is ignored while the status screen is sliding. The list is rebuilt
                    // only if the status screen reports lock changes or stamina gained; otherwise
                    // it is replayed as it was.
                    if (!mGirlsStatus.IsSlide && mTapReturn)
                    {
                        mTapReturn = false;
                        mGirlsStatus.DispOff();

                        if (mGirlsStatus.LockChangeGirl.Count > 0 || mGirlsStatus.StaminaGained)
                        {
                            mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(a => a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && (mSelectGirl == null || mSelectGirl.DUID != a.DUID)));
                        }
                        mGirlsList.Play();
                        mState = STATE.LIST;
                    }

                    break;
                // When the one-shot intro reaches its end frame, the result player and its effect
                // player each switch to the "loop" segment with looping on. OK leaves for the
                // lounge.
                case STATE.COMPLETE:
                    // ループ切り替え
                    if (mAe[(int)AEDATA.CookComplete].EndFrame)
                    {
                        mAe[(int)AEDATA.CookComplete].Loop = true;
                        mAe[(int)AEDATA.CookComplete].Play( "loop" );
                    }

                    // ループ切り替え
                    if (mAe[(int)AEDATA.CookCompleteEF].EndFrame)
                    {
                        mAe[(int)AEDATA.CookCompleteEF].Loop = true;
                        mAe[(int)AEDATA.CookCompleteEF].Play( "loop" );
                    }

                    if (mAe[(int)AEDATA.CookComplete]["CompleteOkBtn"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        ChangeRoom = (int)StarLobby.ROOM.LOUNGE;
                        IsActive = false;
                    }

                    break;

                // Same handling as COMPLETE for the new recipe screen, which has no separate
                // effect player.
                case STATE.NEW_RECIPE:
                    // ループ切り替え
                    if (mAe[(int)AEDATA.CookNewRecipe].EndFrame)
                    {
                        mAe[(int)AEDATA.CookNewRecipe].Loop = true;
                        mAe[(int)AEDATA.CookNewRecipe].Play( "loop" );
                    }

                    if (mAe[(int)AEDATA.CookNewRecipe]["CompleteOkBtn"].Tap)
                    {
                        TouchEffect.Se = "Se/sysse0002";
                        ChangeRoom = (int)StarLobby.ROOM.LOUNGE;
                        IsActive = false;
                    }

                    break;
                // Entered for one pass after ChangeGirl's task attaches the new character;
                // graphics and memory are cleared, then TOP resumes.
                case STATE.DELETE:
                    Graphic.Clear();
                    Memory.Clear();
                    mState = STATE.TOP;
                    break;
            }
        }

        if (gameObject.activeSelf)
        {
            Graphic.SetLayer(Layer.BACK);
            Graphic.SetLayer(Layer.MAIN);
            mAe[(int)AEDATA.CookNewRecipe].Disp();
            mAe[(int)AEDATA.CookCompleteEF].Disp();
            mAe[(int)AEDATA.CookComplete].Disp();
            mAe[(int)AEDATA.CookTop].Disp();

            // GIRLBL is null while ChangeGirl reloads the character, so lip sync is not drawn
            // until the new player arrives.
            if (mLip != null)
            {
                if (mAe[(int)AEDATA.GIRLBL] != null)
                {
                    mLip.X = mAe[(int)AEDATA.GIRLBL].X;
                    mLip.Y = mAe[(int)AEDATA.GIRLBL].Y;

                    mLip.Disp();
                }
            }

            if (mGirlsList != null)
            {
                mGirlsList.Disp();
            }
            if (mGirlsStatus != null)
            {
                mGirlsStatus.Disp();
            }
            if (mDropStatus != null)
            {
                mDropStatus.Disp();
            }
        }
    }

    /// <summary>
    /// Food data is read with no callback, while the rest of setup waits for the recipe read's
    /// callback. The shown character is the saved CookingGirlDUID if it exists, is alive and is not
    /// in a team with IsProbe set; otherwise the top team character when it is not in a probing
    /// team; otherwise a random character not in a probing team.
    /// </summary>
    public override void ResourceLoad()
    {
        UserData.Foods.ServerRead(null);
        UserData.Receip.ServerRead( () =>
        {
            // キャラ選択
            if ((UserData.Girls.Keys.Contains(UserData.Root.CookingGirlDUID))	// 存在するかチェック
                && (!UserData.Girls[UserData.Root.CookingGirlDUID].IsDead) 	// 死んでいるかどうかチェック
                && ((!UserData.Girls[UserData.Root.CookingGirlDUID].IsTeam) ||	// チームに属しているかチェック
                    (!UserData.Teams[UserData.Girls[UserData.Root.CookingGirlDUID].TeamNo].IsProbe)))
            {
                mSelectGirl = UserData.Girls[UserData.Root.CookingGirlDUID];
                mSelectGirlDUID = mSelectGirl.DUID;
            }
            else
            {
                // 防衛隊に入っているかチェック
                if (!UserData.Teams.GetTopGirl().IsTeam || !UserData.Teams[UserData.Teams.GetTopGirl().TeamNo].IsProbe)
                {
                    mSelectGirl = UserData.Teams.GetTopGirl();
                    mSelectGirlDUID = mSelectGirl.DUID;
                }
                else
                {
                    // リストの中からランダムで取ってくる
                    List<HoldGirl> list = UserData.Girls.GetHoldGirl(a => a != null && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe));
                    // UnityEngine.Random.Range with int arguments excludes the upper bound, so
                    // with 5 candidates the index is 0 to 4.
                    int index = UnityEngine.Random.Range(0, list.Count);
                    mSelectGirl = list[index];
                    mSelectGirlDUID = mSelectGirl.DUID;
                }

            }

            Loader.Atlas.CreateAsync("Atlas/Cook", (atlas) => { mCookAtlas = atlas; });
            // Slots start null and each is filled when its async load finishes. DispStart and
            // DispEnd index them without null checks, so they expect every load to be done.
            mAe = new AePlayer[(int)AEDATA.MAX];
            for (int i = 0; i < mAe.Length; i++)
            {
                mAe[i] = null;
            }
            // 料理室
            Loader.AePlayer.CreateAsync("Ae/CookTop","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookTop] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookListBase","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookListBase] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookComplete","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookComplete] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookCompleteEF","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookCompleteEF] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookNewRecipe","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookNewRecipe] = ap;
            });
            // The four food slots load the same asset through four separate calls, one per
            // CookFood slot.
            Loader.AePlayer.CreateAsync("Ae/CookFoods","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookFood1] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookFoods","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookFood2] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookFoods","Atlas/Cook", (AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookFood3] = ap;
            });
            Loader.AePlayer.CreateAsync("Ae/CookFoods","Atlas/Cook",(AePlayer ap) =>
            {
                mAe[(int)AEDATA.CookFood4] = ap;
            });
            // The character art, voices and lip sync all follow the GID of the character picked
            // above.
            Loader.AePlayer.CreateAsync(OriginData.GirlsToAe(mSelectGirl.GID,"GirlsFullBL","FACE01"),OriginData.GirlsToAtlas(mSelectGirl.GID,"GirlsFullBL"),(AePlayer ap) =>
            {
                mAe[(int)AEDATA.GIRLBL] = ap;
            });
            DataVoices.LoadAsync(mSelectGirl.GID);

            mLip = new GirlsLipSync();
            mLip.Load(mSelectGirl.GID);

            // Recipes that are not enabled or have type CT_FAILED are left out, so the list never
            // offers a failed result.
            mCook = new List<CookCell>();

            foreach (var item in OriginData.Cookings.List.Keys)
            {
                if (!(UserData.Receip[item].Enable))
                {
                    continue;
                }
                DataCooking data = OriginData.Cookings[item];
                if (data.Type == COOKING_TYPE.CT_FAILED)
                {
                    continue;
                }
                string Id = item;
                mCook.Add(new CookCell(null,Id));
            }

            mFID = new List<string>();
            mFID.Clear();

        });
    }

    /// <summary>
    /// Instance objects are null-checked before release, so ones never created, such as a
    /// sub-screen never opened, are skipped; fields are nulled afterwards.
    /// </summary>
    public override void ResourceDelete()
    {
        if (mSelectGirl != null)
        {
            DataVoices.Clear(mSelectGirl.GID);
        }

        MessageBox.Delete();

        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; i++)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
        if (mFID != null)
        {
            mFID.Clear();
            mFID = null;
        }
        if (mCook != null)
        {
            // Each cell's player is deleted before the list is dropped.
            for (int i = 0; i < mCook.Count; ++i)
            {
                mCook[i].Delete();
            }
            mCook = null;
        }

        // スクロールビュー削除
        if (mScrollView != null)
        {
            mScrollView.DeleteAllContent();
        }

        if (mGirlsList != null)
        {
            mGirlsList.Destroy();
            mGirlsList = null;
        }
        if (mGirlsStatus != null)
        {
            mGirlsStatus.Delete();
            mGirlsStatus = null;
        }
        if (mDropStatus != null)
        {
            mDropStatus.Delete();
            mDropStatus = null;
        }
        if (mLip != null)
        {
            mLip.Delete();
            mLip = null;
        }
        mSelectGirl = null;
        mLongTapGirl = null;
        mTapFID = null;
        mCookAtlas = null;
        mTryCookId = null;
        mResultCookId = null;

        // Loader caches are cleared last, after the players that were built from them have been
        // deleted.
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear();
        Loader.Atlas.Clear();
    }

    /// <summary>
    /// Expects ResourceLoad's async loads to have finished, since it indexes mAe, DataVoices and
    /// mLip directly. It nests players as layers: GIRLBL into GirlsPos of CookTop, CookComplete and
    /// CookNewRecipe; CookListBase into CookTop's CookSelectWindow; the scroll rect and bar into
    /// CookListBase; and each food player into the matching layer of all three screens.
    /// </summary>
    public override void DispStart()
    {
        Loader.AePlayer.Clear();
        Loader.AeBinary.Clear();

        // ヘッダーをONに
        MainMenu.TEvParam ("StarLobbyButton", "StarLobby", 0, true, true, true);
        MainMenu.TEvParam ("ReturnButton", null, 0, true, true, true);

        // ここでスクロールビューをONにする
        mScrollView.gameObject.SetActive (true);
        Dalrenex.Utility.SetLayerAll(mScrollView.gameObject, LayerMask.NameToLayer("UI"));

        // No recipe is picked, and the confirm shows gray until ChangeCooking finds enough
        // ingredients.
        mSelectCookIndex = -1;
        mIsFoodNone = true;

        // 料理室立ち絵初期化
        mAe[(int)AEDATA.CookTop]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
        mAe[(int)AEDATA.CookTop]["Comment"].String = DataVoices.List[mSelectGirl.GID]["COOK_IDLE"].Text;
        VoicePlayer.Play(OriginData.GetVoicePath( DataVoices.List[mSelectGirl.GID]["COOK_IDLE"].Voice, mSelectGirl.GID));

        mAe[(int)AEDATA.CookTop]["HintFont"].String = OriginData.SysTexts["HINT_COOK_FOOD"];


        // 料理リスト初期化
        mAe[(int)AEDATA.CookTop]["CookSelectWindow"] = new AeLayerAe(mAe[(int)AEDATA.CookListBase]);
        mAe[(int)AEDATA.CookListBase]["CookingSelect"] = new ScrollView.AeLayer(mScrollView.DispScrollRect);
        mAe[(int)AEDATA.CookListBase]["Scroll"] = new ScrollView.AeLayer(mScrollView.DispScrollbar);

        // 料理完成コメントの立ち絵情報
        mAe[(int)AEDATA.CookComplete]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
        mAe[(int)AEDATA.CookNewRecipe]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);

        // i walks CookFood1 to CookFood4 while j walks 0 to 3, so CookFood1 goes into
        // FoodsIconPos1, CookFood2 into FoodsIconPos2, and so on.
        for (int i = (int)AEDATA.CookFood1, j = 0; i <= (int)AEDATA.CookFood4; i++, j++)
        {
            mAe[(int)AEDATA.CookTop][mFoodLayerNames[j]] = new AeLayerAe(mAe[i]);
            mAe[(int)AEDATA.CookComplete][mFoodLayerNames[j]] = new AeLayerAe(mAe[i]);
            mAe[(int)AEDATA.CookNewRecipe][mFoodLayerNames[j]] = new AeLayerAe(mAe[i]);
        }

        mAe[(int)AEDATA.CookTop].Play();
        mAe[(int)AEDATA.GIRLBL].Play();
        mAe[(int)AEDATA.CookListBase].Play();

        mLip.Play();

        SetActive(true);

        // NewFlagRead runs before the cells are built; SetUpCookCell reads IsNew when each cell's
        // loads finish.
        UserData.Receip.NewFlagRead();

        // ScrollViewの作製開始
        StartMakeSC();

        mLongTapGirl = null;
    }

    /// <summary>
    /// Stops every mAe slot, so all of them must be non-null here; the sub-screens are only hidden,
    /// not released.
    /// </summary>
    public override void DispEnd()
    {
        SetActive(false);

        // ここでスクロールビューをOFFにする
        CloseScrollView();

        // AE停止
        for (int i = 0; i < (int)AEDATA.MAX; ++i)
        {
            mAe[i].Stop();
        }
        if (mGirlsList != null)
        {
            mGirlsList.Stop();
        }
        if (mGirlsStatus != null)
        {
            mGirlsStatus.DispOff();
        }
        if (mDropStatus != null)
        {
            mDropStatus.DispOff();
        }
    }

    /// <summary>
    /// Only the four states that read mTapReturn set it; in CONF, CAUTION, the result states and
    /// the load states a return press is dropped, so it cannot interrupt a request or a result
    /// screen.
    /// </summary>
    public override void ReturnEnd()
    {
        switch (mState)
        {
            case STATE.TOP:
                mTapReturn = true;
                break;
            case STATE.LIST:
                mTapReturn = true;
                break;
            case STATE.STATUS:
                mTapReturn = true;
                break;
            case STATE.DROP_STATUS:
                mTapReturn = true;
                break;
        }
    }

    // 料理リスト生成
    private void MakeCookCell(int _index, int _max)
    {
        // Builds the cell for _index and recurses to _index + 1 until _max, so the depth equals
        // the recipe count. Each cell needs two async loads, its player and its icon atlas; both
        // callbacks call SetUpCookCell with the captured locals, which acts only when both are
        // set, so whichever load finishes second does the setup. CookCell is a struct, so the
        // entry is copied, changed and written back.
        ScrollContent sc = mScrollView.AddContent(140);
        sc.name = "Cook_Cell" + _index.ToString();

        string cook_id = mCook[_index].CookId;
        DataCooking cook_data = OriginData.Cookings[cook_id];

        AePlayer ae = null;
        Atlas atlas = null;

        Loader.AePlayer.CreateAsync("Ae/CookCell", "Atlas/Cook", (AePlayer cellAe) =>
        {
            ae = cellAe;
            sc.m_Ae = ae;
            CookCell temp = mCook[_index];
            temp.Ae = ae;
            mCook[_index] = temp;
            SetUpCookCell(ae, atlas, cook_data);
        });

        Loader.Atlas.CreateAsync(OriginData.CookToPath(cook_id), (Atlas cellAtlas) =>
        {
            atlas = cellAtlas;
            SetUpCookCell(ae, atlas, cook_data);
        });

        if (_index + 1 < _max)
        {
            MakeCookCell(_index + 1, _max);
        }
    }

    /// <summary>
    /// Shows a recipe's name and effect text with the three selection frames hidden, the new mark
    /// from the recipe's IsNew and the first texture of its icon atlas, then plays the cell; with
    /// either argument null it does nothing.
    /// </summary>
    private void SetUpCookCell(AePlayer _ae , Atlas _atlas , DataCooking _cook )
    {
        if (( _ae != null ) && ( _atlas !=null ))
        {
            _ae["CookingName"].String = _cook.Name;
            _ae["CookingEffect"].String = _cook.Text;
            _ae["Selectcell01"].Visible = false;
            _ae["Selectcell02"].Visible = false;
            _ae["Selectcell03"].Visible = false;
            _ae["ListNewMark"].Visible = UserData.Receip[_cook.ID].IsNew;
            _ae["CookingIcon"].Texture = _atlas[0];
            _ae.Play();
        }
    }

    // リスト生成開始
    private void StartMakeSC()
    {
        // Resets the scroll to the top (a vertical normalized position of 1 is the top in a Unity
        // ScrollRect) and sets the bar to match before building cells from index 0.
        mScrollView.gameObject.SetActive (true);
        mCanvas.enabled = true;
        mScrollView.m_ScrollRect.enabled = true;
        mScrollView.m_Scrollbar.gameObject.SetActive(true);

        mScrollView.m_ScrollRect.verticalNormalizedPosition = 1.0f;
        mScrollView.Stop();
        mScrollView.m_Scrollbar.value = 1.0f;

        // 作成開始
        MakeCookCell(0,mCook.Count);
    }
    /// <summary>
    /// Turns the canvas, scroll rect and bar back on and resumes the scroll view, undoing
    /// CloseScrollView.
    /// </summary>
    private void OpenScrollView()
    {
        mCanvas.enabled = true;
        mScrollView.m_ScrollRect.enabled = true;
        mScrollView.m_Scrollbar.gameObject.SetActive(true);
        mScrollView.Play();
    }

    /// <summary>
    /// Velocity is zeroed so a fling still in motion stops instead of carrying on when the view is
    /// reopened.
    /// </summary>
    private void CloseScrollView()
    {
        if (mScrollView != null)
        {
            mScrollView.m_Scrollbar.gameObject.SetActive(false);
            mScrollView.Stop();
            mCanvas.enabled = false;
            mScrollView.m_ScrollRect.velocity = Vector2.zero;
        }
    }

    /// <summary>
    /// With an unchanged pick it only returns to TOP. Otherwise it saves the new DUID, detaches and
    /// deletes the old art, clears cached atlas and voice data for the new GID, starts fresh loads,
    /// and leaves a task to reattach everything once loading ends; mState stays NONE meanwhile, so
    /// no input is handled.
    /// </summary>
    private void ChangeGirl()
    {
        if (mSelectGirlDUID == mSelectGirl.DUID)
        {
            mState = STATE.TOP;
            return;
        }
        UserData.Root.CookingGirlDUID = mSelectGirl.DUID;

        // GirlsPos gets an empty layer before GIRLBL is deleted, so CookTop no longer points at
        // the deleted player; CookComplete and CookNewRecipe keep their old layers until the task
        // replaces them.
        mAe[(int)AEDATA.CookTop]["GirlsPos"] = new AeLayer();
        mAe[(int)AEDATA.CookTop]["Comment"].String = string.Empty;
        mAe[(int)AEDATA.GIRLBL].Delete();
        mAe[(int)AEDATA.GIRLBL] = null;
        Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mSelectGirl.GID));
        DataVoices.Clear(mSelectGirl.GID);

        BaseLoader.EnableGauge = false;
        Loader.AePlayer.CreateAsync(OriginData.GirlsToAe(mSelectGirl.GID,"GirlsFullBL","FACE01"),OriginData.GirlsToAtlas(mSelectGirl.GID,"GirlsFullBL"),(AePlayer ap) =>
        {
            mAe[(int)AEDATA.GIRLBL] = ap;
        });
        DataVoices.LoadAsync(mSelectGirl.GID);

        if (mLip != null)
        {
            mLip.Delete();
            mLip.Load(mSelectGirl.GID);
        }

        // The task body returns early while BaseLoader.IsBusy; once loading is idle it attaches
        // the new player to all three screens, resets the comments and idle voice, records
        // mSelectGirlDUID, sets DELETE and calls Task.ClearSelf.
        new Garrimex.Task(() =>
        {
            if (BaseLoader.IsBusy)
            {
                return;
            }

            Loader.AeBinary.Clear();
            Loader.Param.Clear();

            mAe[(int)AEDATA.GIRLBL].Play();

            mAe[(int)AEDATA.CookTop]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
            mAe[(int)AEDATA.CookComplete]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
            mAe[(int)AEDATA.CookNewRecipe]["GirlsPos"] = new AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
            mAe[(int)AEDATA.CookTop]["Comment"].String = DataVoices.List[mSelectGirl.GID]["COOK_IDLE"].Text;
            VoicePlayer.Play(OriginData.GetVoicePath( DataVoices.List[mSelectGirl.GID]["COOK_IDLE"].Voice, mSelectGirl.GID));
            mAe[(int)AEDATA.CookComplete]["CookCompleteComment"].String = DataVoices.List[mSelectGirl.GID]["COOK_OK"].Text;
            mAe[(int)AEDATA.CookNewRecipe]["CookCompleteComment"].String = DataVoices.List[mSelectGirl.GID]["COOK_OK"].Text;

            mLip.Play();

            mSelectGirlDUID = mSelectGirl.DUID;
            mState = STATE.DELETE;
            Task.ClearSelf();
        }, Priority.USER_SCENE_MAIN);

    }

    /// <summary>
    /// Moves the three selection frames from the previous cell to the new one, skipping cells whose
    /// player has not loaded, then refreshes the food slots; mIsFoodNone becomes the inverse of
    /// whether every ingredient is held.
    /// </summary>
    private void ChangeCooking(int select_index)
    {
        if (mSelectCookIndex >= 0 )
        {
            if (mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae != null)
            {
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell01"].Visible = false;
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell02"].Visible = false;
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell03"].Visible = false;
            }
        }

        if (mScrollView.m_ScrollContents[select_index].m_Ae != null)
        {
            mScrollView.m_ScrollContents[select_index].m_Ae["Selectcell01"].Visible = true;
            mScrollView.m_ScrollContents[select_index].m_Ae["Selectcell02"].Visible = true;
            mScrollView.m_ScrollContents[select_index].m_Ae["Selectcell03"].Visible = true;
        }

        mIsFoodNone = !SetUpFoodIcon(OriginData.Cookings[mCook[select_index].CookId]);

        mSelectCookIndex = select_index;
    }

    // 必要食材のアイコンを入れる
    private bool SetUpFoodIcon( DataCooking _data )
    {
        // Resets the four food players, refills mFID and fills each slot from the recipe,
        // returning false when any ingredient is short. Example: a slot needing 2 with 1 held
        // shows the black frame and the red count format with 1 and 2, and the result is false. A
        // recipe whose slots are all "NONE" returns true with every slot stopped.
        bool CookAble = true;

        AePlayer[] FoodAe = new AePlayer[FOOD_MAX];
        string[] Food = {   _data.Food1,
                            _data.Food2,
                            _data.Food3,
                            _data.Food4 };
        int[] FoodNum = {   _data.Quantity1,
                            _data.Quantity2,
                            _data.Quantity3,
                            _data.Quantity4 };


        // AEを初期化
        for (int i = (int)AEDATA.CookFood1, j = 0; i <= (int)AEDATA.CookFood4; ++i, ++j )
        {
            mAe[i].Play();
            mAe[i]["FoodsIconPos"].Visible = true;
            mAe[i]["Question"].Visible = false;
            mAe[i]["CookIconNum"].Visible = true;
            FoodAe[j] = mAe[i];
        }

        mFID.Clear();
        BaseLoader.EnableGauge = false;
        for (int i = 0; i < FOOD_MAX; ++i)
        {
            if (Food[i] != "NONE")
            {
                mFID.Add(Food[i]);

                // The slot's icon layer stays hidden until its atlas arrives. The callback
                // installs the icon only if the ingredient is still in mFID, so a late load from
                // an earlier pick does not fill a slot that ChangeCookingAuto has emptied.
                FoodAe[i]["FoodsIconPos"] = new AeLayer();
                FoodAe[i]["FoodsIconPos"].Visible = false;
                int index = i;
                var fid_now = Food[i];
                Loader.Atlas.CreateInsertAsync(OriginData.FoodsToPath(Food[i]), (atlas) =>
                    {
                        if (mFID.FindIndex((a) => { return a == fid_now; }) >= 0)
                        {
                            FoodAe[index]["FoodsIconPos"] = (AeLayer)atlas[0];
                        }
                    });

                FoodAe[i]["IconFrameBlack"].Visible = false;
                // The shortfall test compares Count with the needed quantity, while the count text
                // shows DispCount.
                FoodAe[i]["IconFrameBlack"].Visible = (UserData.Foods[Food[i]].Count < FoodNum[i]);
                FoodAe[i]["IconCountFrame"].Visible = true;
                if (UserData.Foods[Food[i]].Count < FoodNum[i])
                {
                    FoodAe[i]["CookIconNum"].String = string.Format(OriginData.SysTexts["COOK_FOOD_NUM_RED"],
                                                                        UserData.Foods[Food[i]].DispCount,
                                                                        FoodNum[i]);

                    CookAble = false;
                }
                else
                {
                    FoodAe[i]["CookIconNum"].String = string.Format(OriginData.SysTexts["COOK_FOOD_NUM_WHITE"],
                                                                        UserData.Foods[Food[i]].DispCount,
                                                                        FoodNum[i]);
                }
            }
            else
            {
                // Slots without an ingredient stop their player.
                FoodAe[i].Stop();
            }
        }

        return CookAble;
    }

    // 自動で調理するための処理
    private void ChangeCookingAuto()
    {
        // Used by the auto path: it clears the pick so CONF sends no recipe ID, sets the gray
        // confirm layers at once, and shows a question mark with the count hidden in each food
        // slot.
        mFID.Clear();

        // 料理リストの青枠を消す
        if (mSelectCookIndex >= 0 )
        {
            if (mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae != null)
            {
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell01"].Visible = false;
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell02"].Visible = false;
                mScrollView.m_ScrollContents[mSelectCookIndex].m_Ae["Selectcell03"].Visible = false;
            }
        }

        mSelectCookIndex = -1;
        mIsFoodNone = true;

        mAe[(int)AEDATA.CookTop]["CookConfirmBtn"].Visible       = false;       // 青
        mAe[(int)AEDATA.CookTop]["CookConfirmFont"].Visible      = false;
        mAe[(int)AEDATA.CookTop]["CookConfirmBtn1"].Visible      = false;
        mAe[(int)AEDATA.CookTop]["CookConfirmBtn2"].Visible      = false;
        mAe[(int)AEDATA.CookTop]["CookConfirmBtn3"].Visible      = false;
        mAe[(int)AEDATA.CookTop]["CookConfirmFontGray"].Visible  = true;        // 灰
        mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray1"].Visible  = true;
        mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray2"].Visible  = true;
        mAe[(int)AEDATA.CookTop]["CookConfirmBtnGray3"].Visible  = true;

        int j = 1;
        for (int i = (int)AEDATA.CookFood1; i <= (int)AEDATA.CookFood4; ++i, ++j )
        {
            mAe[i].Play();
            mAe[i]["FoodsIconPos"].Visible = false;
            mAe[i]["Question"].Visible = true;
            mAe[i]["CookIconNum"].Visible = false;
            mAe[i]["IconFrameBlack"].Visible = true;
            mAe[i]["IconCountFrame"].Visible = false;
        }
    }

    // 作った料理の画面設定
    private void SetCookingComplete( string _cook_id, string _try_id )
    {
        // is_new is computed before Receip.Get, so it reflects whether the recipe was enabled
        // before this cook; a new success unlocks the recipe and uses the new recipe screen, and
        // anything else uses the normal result screen. Example: attempt X, server returns failed
        // recipe F: the name shows X, the effect text and icon show F, and the failure textures
        // and NG voice are used.
        DataCooking data = OriginData.Cookings[_cook_id];
        bool is_new = ( data.Type != COOKING_TYPE.CT_FAILED ) && (UserData.Receip[_cook_id].Enable == false);
        
        // 新レシピ適用可能なら
        AePlayer ae = null;
        if( is_new )
        {
            ae = mAe[(int)AEDATA.CookNewRecipe];
            UserData.Receip.Get(_cook_id);		// 適用
            mState = STATE.NEW_RECIPE;
        }
        else
        {
            ae = mAe[(int)AEDATA.CookComplete];
            mState = STATE.COMPLETE;
        }

        // FGET is set in the cooking book for the result recipe, failures included.
        UserData.ULog.CookingsBook[_cook_id].Flag |= UserLog.FGET;

        ae.Play();
        ae.Loop = false;
        // The name comes from the attempted recipe, but the effect text and icon come from the
        // result.
        ae["CookCompleteName"].String = OriginData.Cookings[_try_id].Name;
        ae["CookCompleteEffect"].String = data.Text;

        BaseLoader.EnableGauge = false;
        Loader.Atlas.CreateInsertAsync(OriginData.CookToPath(_cook_id), (atlas) =>
        {
            ae["CookingIcon"] = (AeLayer)atlas[0];
        });

        // The effect player runs only for a success that is not new; the new recipe screen shows
        // its CookNew layer instead.
        if (data.Type != COOKING_TYPE.CT_FAILED)
        {
            if( !is_new )
            {
                mAe[(int)AEDATA.CookCompleteEF].Play();
                mAe[(int)AEDATA.CookCompleteEF].Loop = false;
            }

            ae["CookCompleteComment"].String = DataVoices.List[mSelectGirl.GID]["COOK_OK"].Text;
            VoicePlayer.Play(OriginData.GetVoicePath( DataVoices.List[mSelectGirl.GID]["COOK_OK"].Voice, mSelectGirl.GID));
            ae["CookNew"].Visible = is_new;
        }
        else
        {
            // 料理失敗用の処理
            ae["CookCompleteA01"] = mCookAtlas["CookCompleteA02"];
            // A failure swaps three layers for their "02" variants from the cook atlas and hides
            // the shine and new layers before playing the NG voice.
            ae["CookCompleteB01"] = mCookAtlas["CookCompleteB02"];
            ae["CookCompleteC01"] = mCookAtlas["CookCompleteC02"];

            ae["Shine1"].Visible = false;
            ae["Shine2"].Visible = false;
            ae["Shine3"].Visible = false;
            ae["Shine4"].Visible = false;
            ae["Shine5"].Visible = false;
            ae["CookNew"].Visible = false;
            ae["CookCompleteComment"].String = DataVoices.List[mSelectGirl.GID]["COOK_NG"].Text;
            VoicePlayer.Play(OriginData.GetVoicePath( DataVoices.List[mSelectGirl.GID]["COOK_NG"].Voice, mSelectGirl.GID));

        }


    }

    /// <summary>
    /// Starts state handling from TOP and clears any pending room change.
    /// </summary>
    public override void UpdateStart()
    {
        IsActive = true;
        mState = STATE.TOP;
        ChangeRoom = (int)StarLobby.ROOM.NONE;
    }
    /// <summary>
    /// Stops state handling, hides the scroll view and character list, and clears ChangeRoom.
    /// </summary>
    public override void UpdateEnd()
    {
        CloseScrollView();
        if (mGirlsList != null)
        {
            mGirlsList.Stop();
        }
        IsActive = false;
        mState = STATE.NONE;
        ChangeRoom = (int)StarLobby.ROOM.NONE;
    }

    /// <summary>
    /// Queues the cook request. The response callback copies the attempted and actual recipe IDs
    /// into the fields SetCookingComplete reads, records the actual recipe with server and end
    /// times in CookingActive, sets the character's fatigue and applies each USE_FOOD entry to the
    /// food data, then calls cb. CheckNotice is called right after queuing, not after the response.
    /// </summary>
    private void ServerCookingStart(string cook_id, int girl_duid, bool is_rely ,System.Action cb )
    {
        BaseAPI.AddQueue(() =>
        {
            WebAPI.Cook.start_cook(cook_id, girl_duid, is_rely, () =>
            {
                mTryCookId = BaseAPI.getString(BaseAPI.DATA.TARGET_COOK_ID);    //作ろうとした料理
                mResultCookId = BaseAPI.getString(BaseAPI.DATA.COOK_ID);	    //実際に作られた料理

                var timestamp = Dalrenex.Utility.ToDateTime(BaseAPI.getString(BaseAPI.DATA.SERVER_AT));
                var endtime = Dalrenex.Utility.ToDateTime(BaseAPI.getString(BaseAPI.DATA.END_AT));
                UserData.Root.CookingActive.Set(mResultCookId, timestamp, endtime);     //実際に作られた料理

                HoldGirl girls = UserData.Girls[girl_duid];
                girls.Fatigue = BaseAPI.getInt(BaseAPI.DATA.FATIGUE);

                //食材データの更新
                JsonData data = BaseAPI.getData(BaseAPI.DATA.USE_FOOD);
                for (int i = 0; i < data.Count; ++i)
                {
                    UserData.Foods.SetServerData(data[i]);
                }

                if (cb != null)
                {
                    cb();
                }
            } );
        });

        MainMenu.CheckNotice(null);
    }

    // ScrollView作製時に1セル事に必要なデータセット
    private struct CookCell
    {
        /// <summary>
        /// Mutable struct: a copy read from mCook must be written back for field changes to stick,
        /// as MakeCookCell does.
        /// </summary>
        public AePlayer Ae;
        public string CookId;
        public CookCell(AePlayer ae, string id)
        {
            Ae = ae;
            CookId = id;
        }
        /// <summary>
        /// Deletes the cell's player and clears both fields of this copy.
        /// </summary>
        public void Delete()
        {
            if (Ae != null)
            {
                Ae.Delete();
                Ae = null;
            }
            if (CookId != null)
            {
                CookId = null;
            }
        }
    }
}
