/*
 * Runs a power-up training screen as a state machine: the player picks one base girl, picks up to
 * RESOURCE_MAX resource girls to consume, sends the choice to the server and then watches a result
 * sequence with the raised status values. ResourceLoad starts asynchronous loads of atlases and
 * layouts, DispStart wires the nine resource frames into the TOP and READY layouts, and UpdateMain
 * dispatches on mState on each update before drawing every loaded layout, the list and the status
 * panel. The back button never acts directly: ReturnEnd only raises mTapReturn, which the current
 * state consumes on its next update. Selections live in two lists: mResourceGirl holds the
 * committed choice and mResourceGirlBuf the copy being edited. ConnectServer turns the server's
 * reply into per-status increases for the result screen.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


/// <summary>
/// Members overridden from BaseRoom are driven from outside in a lifecycle of ResourceLoad,
/// DispStart, UpdateStart, repeated UpdateMain, ReturnEnd on back, then UpdateEnd, DispEnd and
/// ResourceDelete. mAe is indexed throughout by the AE enum.
/// </summary>
public class TrainingPowerUp : BaseRoom
{
	//==============================================================================
	// 定数定義
	//==============================================================================
	private const int RESOURCE_MAX = 9;
	/// <summary>
	/// Must equal the length of mParamName and the number of PARAM values, because loops index
	/// mStatusUp, mParamName and maxStatus with the same counter.
	/// </summary>
	private const int STATUS_NUM = 10;
	//==============================================================================
	// プロパティ
	//==============================================================================
	[SerializeField] private StarLobby mLobby;	// ロビー

	/// <summary>
	/// One list cell per resource slot. Each cell is nested into both the TOP and READY layouts as
	/// layer GirlsFrame1 to GirlsFrame9, so a single setup shows in both screens.
	/// </summary>
	private Garrimex.AePlayer[] mAeResFrame;	// リソース枠AEレイアウト
	private Garrimex.Atlas mAtlas;	// アトラス
	private Garrimex.Atlas mAtlasList;	// アトラス リスト
	private Garrimex.Atlas mAtlasSGFull;	// アトラス 立ち絵

	/// <summary>
	/// Outcome code returned by the server. 0 (SUCCESS.NORMAL) plays the normal result animation
	/// and any other value plays the great one.
	/// </summary>
	private int mSuccess;	// 成功判定
	/// <summary>
	/// Resource count captured when the request is sent. The reply clears mResourceGirl, so
	/// SetInfoToEffectAe reads this value to size the effect.
	/// </summary>
	private int mResCount;	// リソース数
	private TextReader mTextReader;
	private CommonListGirl mGirlsList;	// 娘リスト
	private GirlsStatus mGirlsStatus;	// 娘ステータス
	/// <summary>
	/// Cell last long-tapped; its Index and its girl's GID feed the status panel.
	/// </summary>
	private CommonListGirl.GirlCell mLongTapGirl;

	/// <summary>
	/// State to resume when the status panel closes; only SELECT_BASE and SELECT_RES are ever
	/// stored here.
	/// </summary>
	private STATE mBackState;	// 1つ前の状態
	private STATE mState;	// 状態
	private HoldGirl mPowerUpGirl;	// 強化する娘
	/// <summary>
	/// Committed resources, shown in the nine slots and sent to the server; cleared after a
	/// successful request.
	/// </summary>
	private List<HoldGirl> mResourceGirl;	// リソース娘リスト
	/// <summary>
	/// Working copy edited in the resource list. It is seeded from mResourceGirl on entry and
	/// copied back only when Decide is tapped.
	/// </summary>
	private List<HoldGirl> mResourceGirlBuf;	// リソース娘リストバッファ
	/// <summary>
	/// Per-status increase indexed by PARAM. SetStatusUp fills it with a preview, and the server
	/// reply overwrites it with the actual deltas shown on the result screen.
	/// </summary>
	private int[] mStatusUp;	// 能力上昇値
	private int mStatusUp_Find;	// 捜索指数上昇値
	/// <summary>
	/// Raised by ReturnEnd and cleared by whichever state handles it, so one back press is acted on
	/// once.
	/// </summary>
	private bool mTapReturn;	// 戻るフラグ

	/// <summary>
	/// Keys into the girl's status dictionaries and prefixes of the status layer names; the order
	/// must match PARAM so index i means the same status everywhere.
	/// </summary>
	private readonly string[] mParamName = {
		"Physical",
		"Energy",
		"Gravity",
		"Shoot",
		"Melee",
		"Defense",
		"Search",
		"Elect",
		"Dexterity",
		"Lucky",
	};

	//==============================================================================
	// 列挙定義
	//==============================================================================
	private enum AE : int
	{
		/// <summary>
		/// Indexes mAe; Length sizes the array in ResourceLoad.
		/// </summary>
		TOP = 0,
		READY,
		EFFECT,
		NORMAL_SUCCESS,
		GREAT_SUCCESS,
		STATUS,
		RESULT,
		Length
	}

	private enum SUCCESS : int
	{
		NORMAL = 0,
		GREAT,
		Length
	}

	/// <summary>
	/// MSG_BOX is a waiting state used while a dialog or server request is pending. UpdateMain does
	/// nothing in it, and the dialog or request callback sets the next state.
	/// </summary>
	private enum STATE : int
	{
		NONE = 0,
		MSG_BOX,
		LOAD_LIST,
		SELECT_BASE,
		SELECT_RES,
		LOAD_STATUS,
		STATUS,
		TOP,
		READY,
		START_SERVER,
		EFFECT_FADE,
		EFFECT,
		SUCCESS,
		TEXT,
		RESULT,
		RESULT_FADE,
	}

	/// <summary>
	/// Index order for mStatusUp and maxStatus, matching mParamName entry for entry.
	/// </summary>
	private enum PARAM : int
	{
		PHYSICAL = 0,         // 体力
		ENERGY,     // 氣力
		GRAVITY,     // 重力
		SHOOT,      // 射撃
		MELEE,      // 格闘
		DEFENSE,     // 防御
		SEARCH,     // 捜索
		ELECT,      // 電子
		DEXTERITY,  // 器用
		LUCKY,      // 運
	};

	//==============================================================================
	// ベースクラス仮想関数
	//==============================================================================
	//-----------------------------------------------------------------------------
	// 初期化
	//-----------------------------------------------------------------------------
	protected override void Init()
	{
	}

	//-----------------------------------------------------------------------------
	// 開放
	//-----------------------------------------------------------------------------
	protected override void Quit()
	{
	}

	//------------------------------------------------------------------------------
	// リソースロード
	//------------------------------------------------------------------------------
	public override void ResourceLoad()
	{
		// リスト定義
		mResourceGirl = new List<HoldGirl>();
		// Both lists are created before anything else, because ResourceGirlReset and
		// SetResourceGirl read them as soon as the screen runs.
		mResourceGirlBuf = new List<HoldGirl>();

		// AEレイアウト生成
		mAe = new Garrimex.AePlayer[(int)AE.Length];
		// Each slot is filled only when its asynchronous load completes. DispStart indexes these
		// arrays without null checks, so it must run after loading has finished.
		mAeResFrame = new Garrimex.AePlayer[RESOURCE_MAX];
		mStatusUp = new int[STATUS_NUM];

		// アトラス読み込み
		Loader.Atlas.CreateAsync("Atlas/GirlsPowerUp", (Garrimex.Atlas atlas) => mAtlas = atlas);
		Loader.Atlas.CreateAsync("Atlas/CommonList", (Garrimex.Atlas atlas) => mAtlasList = atlas);

		// 非同期でAEレイアウトを生成
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpSelectBefore", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.TOP] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpSelectAfter", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.READY] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpEffect", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.EFFECT] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpResult1", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.NORMAL_SUCCESS] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpResult2", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.GREAT_SUCCESS] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpStatus", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.STATUS] = ae);
		Loader.AePlayer.CreateAsync("Ae/GirlsPowerUpBG", "Atlas/GirlsPowerUp", (Garrimex.AePlayer ae) => mAe[(int)AE.RESULT] = ae);
		for (int i=0; i<RESOURCE_MAX; i++)
		{
			// A for loop declares i once for all iterations, so a lambda capturing i would see its
			// final value 9 and write out of range. The per-iteration copy gives each callback its
			// own slot.
			int index = i;
			Loader.AePlayer.CreateAsync("Ae/CommonListCell_Girls", "Atlas/CommonList", (Garrimex.AePlayer ae) => mAeResFrame[index] = ae);
		}
	}

	//------------------------------------------------------------------------------
	// リソース削除
	//------------------------------------------------------------------------------
	public override void ResourceDelete()
	{
		// メインメニューのタップ通知削除
		MainMenu.TEvParam("ReturnButton", null, 0, false, false, false);

		// Each layout is deleted and its slot nulled, and the array dropped, so a repeated call
		// finds nothing to delete.
		if (mAe != null)
		{
			for (int i=0; i<(int)AE.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if (mAeResFrame != null)
		{
			for (int i=0; i<RESOURCE_MAX; i++)
			{
				if (mAeResFrame[i] != null)
				{
					mAeResFrame[i].Delete();
					mAeResFrame[i] = null;
				}
			}
			mAeResFrame = null;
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
		if (mResourceGirl != null)
		{
			mResourceGirl.Clear();
			mResourceGirl = null;
		}
		if (mResourceGirlBuf != null)
		{
			mResourceGirlBuf.Clear();
			mResourceGirlBuf = null;
		}
		MessageBox.Delete(false);
		mTextReader = null;
		// The base girl's full-size atlas and voices were loaded on demand by SetInfoToReadyAe, so
		// they are released by her GID before the reference is dropped.
		if (mPowerUpGirl != null)
		{
			Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mPowerUpGirl.GID));
			DataVoices.Clear(mPowerUpGirl.GID);
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
			mPowerUpGirl = null;
		}
		mAtlas = null;
		mAtlasList = null;
		mAtlasSGFull = null;
		mTextReader = null;
		mLongTapGirl = null;
		mStatusUp = null;

		// Loader caches are cleared last, after every holder of their assets has been released.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
	}

	//------------------------------------------------------------------------------
	// 表示開始
	//------------------------------------------------------------------------------
	public override void DispStart()
	{
		SetActive(true);

		// Clears loader caches each time the screen is shown; the layouts already held in mAe and
		// mAeResFrame stay in use.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);

		// メインメニューのタップ通知設定
		MainMenu.TEvParam("StarLobbyButton", "StarLobby", 0, true, true, true);
		MainMenu.TEvParam("ReturnButton", null, 0, true, true, true);

		// 初期化
		mSuccess = 0;
		mResCount = 0;
		mPowerUpGirl = null;
		mLongTapGirl = null;

		// AE操作
		mAe[(int)AE.TOP]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_POWERUP_TOP"];
		for (int i=0; i<RESOURCE_MAX; i++)
		{
			// Index 0 is AE.TOP and index 1 is AE.READY, so the same nine cells appear in both
			// layouts, empty until SetResourceGirl fills them.
			mAe[0]["GirlsFrame" + (i+1)] = new Garrimex.AeLayerAe(mAeResFrame[i]);
			mAe[1]["GirlsFrame" + (i+1)] = new Garrimex.AeLayerAe(mAeResFrame[i]);
			CommonCellUtils.EmptyGirlCell_Setup(mAeResFrame[i], mAtlasList);
			mAeResFrame[i].Play();
		}

		// 状態初期化
		mState = STATE.TOP;
		mBackState = STATE.NONE;

		// AE再生
		mAe[(int)AE.TOP].Play();
	}

	//------------------------------------------------------------------------------
	// メイン
	//------------------------------------------------------------------------------
	protected override void UpdateMain()
	{
		// Nothing runs or draws until UpdateStart sets IsActive, and nothing after UpdateEnd
		// clears it.
		if (IsActive)
		{
			// 状態別処理
			switch (mState)
			{
				// --------------------
				// メッセージボックス
				// --------------------
				case STATE.MSG_BOX:
					// Waits while a MessageBox or server request is pending; their callbacks move
					// the state on.
					break;

				// --------------------
				// トップ
				// --------------------
				case STATE.TOP:
					// Back on the top screen leaves the room by setting ChangeRoom to 0 and
					// deactivating.
					if (mTapReturn)
					{
						mTapReturn = false;
						IsActive = false;
						ChangeRoom = 0;
					}
					else if (mAe[(int)AE.TOP]["BaseSelectBtn"].Tap)
					{
						// タッチSE再生
						TouchEffect.Se = "Se/sysse0002";
						// 本走者リスト未生成
						if (mGirlsList == null)
						{
							// ゲージ表示OFF
							BaseLoader.EnableGauge = false;
							// 娘リスト生成
							mGirlsList = new CommonListGirl();
							// The list is created on the first tap only. LOAD_LIST waits for it,
							// and later taps reuse it and go straight to SELECT_BASE.
							mState = STATE.LOAD_LIST;
						}
						// 本走者リスト生成済み
						else
						{
							// リスト再生
							mState = STATE.SELECT_BASE;
							mAe[(int)AE.TOP].Stop();
							PlayBaseList();
						}
					}
					break;

				// --------------------
				// リストロード
				// --------------------
				case STATE.LOAD_LIST:
					// Init runs once, on the first frame the list reports its load complete.
					if (mGirlsList.IsLoadComplete)
					{
						// 初期化
						mGirlsList.Init("GirlsPowerUp");

						// リスト再生
						mState = STATE.SELECT_BASE;
						mAe[(int)AE.TOP].Stop();
						PlayBaseList();
					}
					break;

				// --------------------
				// ベースセレクト
				// --------------------
				case STATE.SELECT_BASE:
					// The list is updated before the inputs are read, so the checks below see this
					// update's taps. Back is handled first, then long tap, then tap.
					mGirlsList.Main();
					if (mTapReturn)
					{
						mTapReturn = false;
						mGirlsList.Stop();
						// リソース娘未選択時
						if (mPowerUpGirl == null)
						{
							mState = STATE.TOP;
							mAe[(int)AE.TOP].Play();
						}
						// リソース娘選択済み
						else
						{
							// リストアニメ停止
							mState = STATE.READY;
							mAe[(int)AE.READY].Play();
							SetInfoToReadyAe(mPowerUpGirl);
						}
					}
					// ロングタップ
					else if (mGirlsList.LongTapGirl() != null)
					{
						// A long tap opens the status panel. It is built lazily: the first use
						// creates and loads it and waits in LOAD_STATUS, and later uses show it at
						// once.
						mLongTapGirl = mGirlsList.LongTapGirl();
						mBackState = STATE.SELECT_BASE;
						// 娘ステータス生成済み
						if (mGirlsStatus != null)
						{
							mState = STATE.STATUS;
							mGirlsList.Stop();
							mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
							mGirlsStatus.Index = mLongTapGirl.Index;
							mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID, null);
							mGirlsStatus.DispOn();
						}
						// 娘ステータス未生成
						else
						{
							mGirlsStatus = new GirlsStatus();
							mGirlsStatus.Load();
							mState = STATE.LOAD_STATUS;
						}
					}
					// 娘リストから娘選択
					else if (mGirlsList.TapGirl() != null)
					{
						// タッチSE再生
						TouchEffect.Se = "Se/sysse0008";

						mState = STATE.READY;
						mGirlsList.Stop();

						mAe[(int)AE.READY].Play();
						// Choosing a base first unmarks and empties the committed resources.
						// SetInfoToReadyAe then swaps in the tapped girl, or keeps her if she is
						// already the base, and redraws all nine slots empty.
						ResourceGirlReset();

						SetInfoToReadyAe(mGirlsList.TapGirl().Girl);
					}
					break;

				// --------------------
				// リソースセレクト
				// --------------------
				case STATE.SELECT_RES:
					mGirlsList.Main();
					if (mTapReturn)
					{
						mTapReturn = false;
						// リストから状態をリセットする
						List<CommonListGirl.GirlCell> girlList = mGirlsList.GetGirlList((CommonListGirl.GirlCell a) => {return Array.Exists<HoldGirl>(mResourceGirlBuf.ToArray(), girl => (girl.DUID == a.Girl.DUID));});
						foreach(CommonListGirl.GirlCell cell in girlList)
						{
							if (cell.Ae != null)
							{
								cell.Ae["SelectMaterial"].Visible = false;
								cell.Ae["SelectFrame"].Visible = false;
							}
						}
						girlList.Clear();

						girlList = mGirlsList.GetGirlList((CommonListGirl.GirlCell a) => {return Array.Exists<HoldGirl>(mResourceGirl.ToArray(), girl => (girl.DUID == a.Girl.DUID));});
						foreach(CommonListGirl.GirlCell cell in girlList)
						{
							if (cell.Ae != null)
							{
								cell.Ae["SelectMaterial"].Visible = true;
								cell.Ae["SelectFrame"].Visible = true;
							}
						}

						// リストアニメ停止
						mState = STATE.READY;
						mGirlsList.Stop();
						mAe[(int)AE.READY].Play();

						SetInfoToReadyAe(mPowerUpGirl);
					}
					// 選択終了
					else if (mGirlsList.TapDecide())
					{
						TouchEffect.Se = "Se/sysse0002";
						mState = STATE.READY;
						mGirlsList.Stop();
						mAe[(int)AE.READY].Play();
						mResourceGirl.Clear();
						for(int i=0; i<mResourceGirlBuf.Count; ++i)
						{
							mResourceGirl.Add(mResourceGirlBuf[i]);
						}
						mResourceGirlBuf.Clear();
						SetInfoToReadyAe(mPowerUpGirl);
					}
					// 選択をキャンセル
					else if (mGirlsList.TapCancel())
					{
						TouchEffect.Se = "Se/sysse0003";

						List<CommonListGirl.GirlCell> girlList = mGirlsList.GetGirlList((CommonListGirl.GirlCell a) => {return a != null;});
						foreach(CommonListGirl.GirlCell cell in girlList)
						{
							if (cell.Ae != null && Array.Exists<HoldGirl>(mResourceGirlBuf.ToArray(), a=>a.DUID == cell.Girl.DUID))
							{
								cell.Ae["SelectMaterial"].Visible = false;
								cell.Ae["SelectFrame"].Visible = false;
							}
						}
						mResourceGirlBuf.Clear();
						mGirlsList.CheckList.Clear();
						mGirlsList.SetSelectNumText(mResourceGirl.Count, RESOURCE_MAX);
					}
					// ロングタップ
					else if (mGirlsList.LongTapGirl() != null)
					{
						mLongTapGirl = mGirlsList.LongTapGirl();
						mBackState = STATE.SELECT_RES;
						// 娘ステータス生成済み
						if (mGirlsStatus != null)
						{
							mState = STATE.STATUS;
							mGirlsList.Stop();
							mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
							mGirlsStatus.Index = mLongTapGirl.Index;
							mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID, null);
							mGirlsStatus.DispOn();
						}
						// 娘ステータス未生成
						else
						{
							mGirlsStatus = new GirlsStatus();
							mGirlsStatus.Load();
							mState = STATE.LOAD_STATUS;
						}
					}
					// リソース娘選択
					else if (mGirlsList.TapGirl() != null)
					{
						// タッチSE再生
						TouchEffect.Se = "Se/sysse0008";

						CommonListGirl.GirlCell cell = mGirlsList.TapGirl();
						// すでに選択されている娘の場合
						if (mResourceGirlBuf.Contains(cell.Girl))
						{
							cell.Ae["SelectMaterial"].Visible = false;
							cell.Ae["SelectFrame"].Visible = false;
							mResourceGirlBuf.Remove(cell.Girl);
							mGirlsList.CheckList.Remove(cell.Girl);
							mGirlsList.SetSelectNumText(mResourceGirlBuf.Count, RESOURCE_MAX);
						}
						// 未選択の娘の場合
						else if(mResourceGirlBuf.Count < RESOURCE_MAX)
						{
							cell.Ae["SelectMaterial"].Visible = true;
							cell.Ae["SelectFrame"].Visible = true;
							mResourceGirlBuf.Add(cell.Girl);
							mGirlsList.CheckList.Add(cell.Girl);
							mGirlsList.SetSelectNumText(mResourceGirlBuf.Count, RESOURCE_MAX);
						}
					}
					break;

				// --------------------
				// ステータスロード
				// --------------------
				case STATE.LOAD_STATUS:
					// Polled each update until the panel's load completes; Init runs only then,
					// before Girls and Index are set for the long-tapped cell.
					if (mGirlsStatus.IsLoadComplete)
					{
						// ステータス状態
						mState = STATE.STATUS;

						// リスト停止
						mGirlsList.Stop();

						// 娘ステータス生成
						mGirlsStatus.Init();
						mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
						mGirlsStatus.Index = mLongTapGirl.Index;

						// 情報設定
						mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID, null);

						// 画面表示
						mGirlsStatus.DispOn();

						// From the panel the player can jump to another scene; this sets the scene
						// name and asks the lobby to use its loader.
						mGirlsStatus.JumpToStarBadgeShop = () =>
						{
							ChangeScene = "StarBadgeShop";
							mLobby.UseLoader = true;
						};
					}
					break;

				// --------------------
				// ステータス
				// --------------------
				case STATE.STATUS:
					mGirlsStatus.Main();
					// Back is ignored while the panel is sliding between girls.
					if((false == mGirlsStatus.IsSlide) && mTapReturn)
					{
						mTapReturn = false;

						// ステータス非表示
						mGirlsStatus.DispOff();

						// If the panel changed any lock state, girls now locked are dropped from
						// the committed list and, when returning to resource selection, from the
						// buffer too. The list is then rebuilt with the same filter as
						// PlayResouceList or PlayBaseList, so locked girls vanish from resource
						// choices.
						if(0 < mGirlsStatus.LockChangeGirl.Count)
						{
							foreach(HoldGirl changeGirl in mGirlsStatus.LockChangeGirl)
							{
								if(mResourceGirl.Contains(changeGirl) && changeGirl.Lock)
								{
									mResourceGirl.Remove(changeGirl);
								}
							}

							if(mBackState == STATE.SELECT_RES)
							{
								foreach(HoldGirl changeGirl in mGirlsStatus.LockChangeGirl)
								{
									if(mResourceGirlBuf.Contains(changeGirl) && changeGirl.Lock)
									{
										mResourceGirlBuf.Remove(changeGirl);
									}
								}

								// 減った状態で更新する
								mGirlsList.SetSelectNumText(mResourceGirlBuf.Count, RESOURCE_MAX);
								mGirlsList.SetBaseList(
									UserData.Girls.GetHoldGirl(
										a => 
										(null != a) &&
										(a.DUID != mPowerUpGirl.DUID) &&
										!a.IsDead &&
										!a.IsTeam &&
										!a.Lock &&
										(a != UserData.Reserve.Girl)
									)
								);
								// Check marks are rebuilt from the trimmed buffer so they match
								// the rebuilt list.
								mGirlsList.CheckList.Clear();
								foreach(HoldGirl checkGirl in mResourceGirlBuf)
								{
									mGirlsList.CheckList.Add(checkGirl);
								}
							}
							else
							{
								// 本走者
								// 減った状態で更新する
								mGirlsList.SetBaseList(
									UserData.Girls.GetHoldGirl(
										a => 
										(null != a) &&
										((null == mPowerUpGirl) || (a.DUID != mPowerUpGirl.DUID)) &&
										!a.IsDead &&
										(!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe)
									)
								);
							}
						}
						else if(mGirlsStatus.StaminaGained)
						{
							// スタミナが回復した場合
							mGirlsList.ResetList();
						}

						// リスト再生
						mGirlsList.Play();

						// 次の状態へ
						mState = mBackState;
					}
					break;

				// --------------------
				// 準備完了
				// --------------------
				case STATE.READY:
					// Back from READY drops the base and the resources. SetResourceGirl then
					// redraws nine empty slots and the disabled button art before TOP is shown
					// again.
					if (mTapReturn)
					{
						mTapReturn = false;
						// 初期化
						mPowerUpGirl = null;
						ResourceGirlReset();
						SetResourceGirl();
						mState = STATE.TOP;
						mAe[(int)AE.TOP].Play();
						mAe[(int)AE.READY].Stop();

					}
					// 本走者娘選択画面
					else if (mAe[(int)AE.READY]["BaseChangeBtn"].Tap)
					{
						TouchEffect.Se = "Se/sysse0002";
						mAe[(int)AE.READY].Stop();
						mState = STATE.SELECT_BASE;
						PlayBaseList();
					}
					// オートセレクト
					else if (mAe[(int)AE.READY]["AutoSelectBtn"].Tap)
					{
						TouchEffect.Se = "Se/sysse0002";
						// リソース娘リスト初期化
						List<HoldGirl> holdGirlList = UserData.Girls.GetHoldGirl(
							a =>
							(null != a) &&
							(a.DUID != mPowerUpGirl.DUID) &&
							!a.IsTeam &&
							!a.Lock &&
							(a != UserData.Reserve.Girl) &&
							(1 == a.Rank) &&
							(0 == a.Experience) &&
							!CheckHoldGirlGrown(a)						
						);
						// ソート
						holdGirlList.Sort(
							(HoldGirl a, HoldGirl b) =>
							{
								// A suffix of 0 for the base's own GID and 1 otherwise puts
								// same-GID candidates first; subtracting the suffixes gives -1, 0
								// or 1.
								int a_suffix = (a.GID == mPowerUpGirl.GID) ? 0 : 1;
								int b_suffix = (b.GID == mPowerUpGirl.GID) ? 0 : 1;
								if (a_suffix != b_suffix) return a_suffix-b_suffix;

								if (a.Rank == b.Rank)
								{
									if (OriginData.Girls[a.GID].SortID == OriginData.Girls[b.GID].SortID)
									{
										// DUID is the final tie-break, so two distinct girls never
										// compare equal.
										return a.DUID - b.DUID;
									}
									else
									{
										return OriginData.Girls[a.GID].SortID - OriginData.Girls[b.GID].SortID;
									}
								}
								else
								{
									return a.Rank - b.Rank;
								}
							}
						);
						// リソースに設定
						mResourceGirl.Clear();
						foreach(HoldGirl holdGirl in holdGirlList)
						{
							mResourceGirl.Add(holdGirl);
							if (mResourceGirl.Count == RESOURCE_MAX) break;
						}

						SetInfoToReadyAe(mPowerUpGirl);
					}
					// 強化実行
					else if (mAe[(int)AE.READY]["StatusUPBtn"].Tap && mResourceGirl.Count > 0)
					{
						TouchEffect.Se = "Se/sysse0002";
						mGirlsList.StopMaking();
						mState = STATE.START_SERVER;
					}
					// リソース娘選択画面
					else if
					(
						mAe[(int)AE.READY]["MergeSelectBtn"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame1"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame2"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame3"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame4"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame5"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame6"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame7"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame8"].Tap ||
						mAe[(int)AE.READY]["GirlsFrame9"].Tap
					)
					{
						TouchEffect.Se = "Se/sysse0002";
						mAe[(int)AE.READY].Stop();
						mState = STATE.SELECT_RES;
						PlayResouceList();

						mResourceGirlBuf.Clear();
						for( int i = 0; i < mResourceGirl.Count; ++i )
						{
							if( mResourceGirl[i] != null ) mResourceGirlBuf.Add( mResourceGirl[i] );
						}
					}
					break;

				// --------------------
				// サーバー接続（強化実行）
				// --------------------
				case STATE.START_SERVER:
					// Waits until the loader is idle so the request does not overlap a running
					// load.
					if (BaseLoader.IsBusy == false)
					{
						mGirlsList.ClearLoadTask();
						// If any resource has grown by CheckHoldGirlGrown's rules, a yes/no
						// warning is shown first: yes sends the request and no returns to READY.
						// Otherwise the request goes out at once. Either way the state sits in
						// MSG_BOX until a callback moves it.
						if (Array.Exists<HoldGirl>(mResourceGirl.ToArray(), a => {return CheckHoldGirlGrown(a);}))
						{
							mState = STATE.MSG_BOX;
							MessageBox.PlayYesNo(OriginData.SysTexts["TRAINING_POWERUP_WARNING"],
								() =>
								{
									ConnectServer(() =>
										{
											// Runs only after a successful reply: the base's
											// voices are loaded and the screen fades out toward
											// EFFECT_FADE.
											BaseLoader.EnableGauge = false;
											DataVoices.LoadAsync(mPowerUpGirl.GID);
											mState = STATE.EFFECT_FADE;
											Garrimex.Fade.Out(0.3f);
										}
									);
								},
								() =>
								{
									mState = STATE.READY;
								});

						}
						else
						{
							mState = STATE.MSG_BOX;

							//接続
							ConnectServer(	() =>
											{
												BaseLoader.EnableGauge = false;
												DataVoices.LoadAsync(mPowerUpGirl.GID);
												mState = STATE.EFFECT_FADE;
												Garrimex.Fade.Out(0.3f);
											}
										);
						}
					}
					break;

				// --------------------
				// エフェクトフェード
				// --------------------
				case STATE.EFFECT_FADE:
					// Proceeds only when the fade-out has finished and the loader is idle, so the
					// voice data requested in the reply callback is present.
					if (Garrimex.Fade.Check() == false)
					{
						if (BaseLoader.IsBusy == false)
						{	//SGデータの配置
							Loader.Param.Clear(true);
							Garrimex.Fade.In(0.3f);

							mAe[(int)AE.RESULT]["Name"].String = mPowerUpGirl.Name;
							mAe[(int)AE.RESULT]["GirlsPos"] = mAtlasSGFull[0];
							// The result text comes from the base's voice entry; TextReader shows
							// it gradually in the result text layer.
							mTextReader = new TextReader(DataVoices.List[mPowerUpGirl.GID]["RBY_SG_PILE"].Text, 10, mAe[(int)AE.RESULT]["Text"] as Garrimex.AeLayerText);

							// スキップ判定
							if (UserData.Option.PowerUpSkip == true)
							{
								mState = STATE.SUCCESS;
								if (mSuccess == (int)SUCCESS.NORMAL)
								{
									mAe[(int)AE.NORMAL_SUCCESS].Play();
								}
								else
								{
									mAe[(int)AE.GREAT_SUCCESS].Play();
								}
							}
							else
							{
								mState = STATE.EFFECT;
								mAe[(int)AE.EFFECT].Play();
								SetInfoToEffectAe();
							}

							
							// The result background starts now, with looping off, and the main
							// menu is hidden until RESULT_FADE restores it.
							mAe[(int)AE.RESULT].Play(0, 0);
							mAe[(int)AE.RESULT].Loop = false;
							MainMenu.Enable = false;

							// SE再生
							SePlayer.Play("Se/sysse0052", 128, 1.0f, false);
						}
					}
					break;

				// --------------------
				// エフェクト
				// --------------------
				case STATE.EFFECT:
					// A touch or the animation's last frame ends the effect and plays the
					// animation for mSuccess.
					if (Garrimex.Touch.End() || mAe[(int)AE.EFFECT].EndFrame)
					{
						mState = STATE.SUCCESS;
						mAe[(int)AE.EFFECT].Stop();
						if (mSuccess == (int)SUCCESS.NORMAL)
						{
							mAe[(int)AE.NORMAL_SUCCESS].Play();
						}
						else
						{
							mAe[(int)AE.GREAT_SUCCESS].Play();
						}
					}
					break;

				// --------------------
				// 成功判定
				// --------------------
				case STATE.SUCCESS:
					// Both branches do the same work on the animation matching mSuccess: on touch
					// or last frame, start the status and result layouts, fill in the statuses and
					// play the base's voice.
					if (mSuccess == (int)SUCCESS.NORMAL)
					{
						if (Garrimex.Touch.End() || mAe[(int)AE.NORMAL_SUCCESS].EndFrame)
						{
							mState = STATE.TEXT;
							mAe[(int)AE.NORMAL_SUCCESS].Stop();

							// ステータスエフェクト再生
							mAe[(int)AE.STATUS].Play();
							mAe[(int)AE.RESULT].Play();

							// ステータス反映
							SetInfoToStatusAe();

							VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mPowerUpGirl.GID]["RBY_SG_PILE"].Voice, mPowerUpGirl.GID));
						}
					}
					else
					{
						if (Garrimex.Touch.End() || mAe[(int)AE.GREAT_SUCCESS].EndFrame)
						{
							mState = STATE.TEXT;
							mAe[(int)AE.GREAT_SUCCESS].Stop();

							// ステータスエフェクト再生
							mAe[(int)AE.STATUS].Play();
							mAe[(int)AE.RESULT].Play();

							// ステータス反映
							SetInfoToStatusAe();

							VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mPowerUpGirl.GID]["RBY_SG_PILE"].Voice, mPowerUpGirl.GID));
						}
					}
					break;

				// --------------------
				// テキスト送り
				// --------------------
				case STATE.TEXT:
					// The reader is advanced each update. A touch or natural end forces the full
					// text and moves to RESULT, where the next touch closes.
					mTextReader.Update();

					if (Garrimex.Touch.End() || mTextReader.IsEnd)
					{	//終端なら最後まで表示する
						mTextReader.Skip();

						mState = STATE.RESULT;
					}
					break;

				// --------------------
				// リザルト
				// --------------------
				case STATE.RESULT:
					// 結果を閉じる
					if (Garrimex.Touch.End())
					{
						mState = STATE.RESULT_FADE;
						Garrimex.Fade.Out(0.3f);
					}
					break;

				// --------------------
				// リザルトフェードアウト
				// --------------------
				case STATE.RESULT_FADE:
					// After the fade-out, the screen returns to READY with the same base. The
					// reply already cleared mResourceGirl, so the slots redraw empty with the
					// updated statuses.
					if (Garrimex.Fade.Check() == false)
					{
						mState = STATE.EFFECT;
						Garrimex.Fade.In(0.3f);

						mState = STATE.READY;
						mAe[(int)AE.STATUS].Stop();
						mAe[(int)AE.RESULT].Stop();
						mAe[(int)AE.READY].Play();
						
						SetInfoToReadyAe(mPowerUpGirl);
						
						MainMenu.Enable = true;	//メニューボタンの再表示
						MainMenu.EnableTap = true;
					}
					break;
			}
			
			// 再生
			if (mAe != null)
			{
				if (mAe[(int)AE.TOP] != null) mAe[(int)AE.TOP].Disp();
				if (mAe[(int)AE.READY] != null) mAe[(int)AE.READY].Disp();
				if (mAe[(int)AE.RESULT] != null) mAe[(int)AE.RESULT].Disp();
				if (mAe[(int)AE.STATUS] != null) mAe[(int)AE.STATUS].Disp();
				if (mAe[(int)AE.EFFECT] != null) mAe[(int)AE.EFFECT].Disp();
				if (mAe[(int)AE.NORMAL_SUCCESS] != null) mAe[(int)AE.NORMAL_SUCCESS].Disp();
				if (mAe[(int)AE.GREAT_SUCCESS] != null) mAe[(int)AE.GREAT_SUCCESS].Disp();
			}

			if (mGirlsList != null) mGirlsList.Disp();
			if (mGirlsStatus != null) mGirlsStatus.Disp();
		}
	}

	//------------------------------------------------------------------------------
	// 開始完了
	//------------------------------------------------------------------------------
	public override void UpdateStart()
	{
		// Marks the screen running; a ChangeRoom of -1 is the value held while staying, until
		// TOP's back sets 0.
		IsActive = true;
		ChangeRoom = -1;
	}

	//------------------------------------------------------------------------------
	// 開始終了
	//------------------------------------------------------------------------------
	public override void UpdateEnd()
	{
		// The list is stopped before deactivating so it does not keep playing after UpdateMain
		// stops updating it.
		if (mGirlsList != null) mGirlsList.Stop();

		IsActive = false;
		ChangeRoom = -1;
	}

	//------------------------------------------------------------------------------
	// 戻る完了
	//------------------------------------------------------------------------------
	public override void ReturnEnd()
	{
		// Back is accepted only in these five interactive states. In loading, server, effect and
		// result states the press is dropped rather than stored for later.
		switch (mState)
		{
			case STATE.TOP: mTapReturn = true; break;
			case STATE.SELECT_BASE: mTapReturn = true; break;
			case STATE.SELECT_RES: mTapReturn = true; break;
			case STATE.STATUS: mTapReturn = true; break;
			case STATE.READY: mTapReturn = true; break;
		}
	}

	//------------------------------------------------------------------------------
	// サーバー接続
	//------------------------------------------------------------------------------
	private void ConnectServer(Action _cb)
	{
		// Does nothing without a base, so the callback never runs and the state stays where the
		// caller left it.
		if (mPowerUpGirl != null)
		{
			// The count and DUIDs are copied before the asynchronous request, so the request body
			// matches the selection at the moment of sending.
			mResCount = mResourceGirl.Count;
			int[] matDuid = new int[mResCount];
			for(int i = 0; i < mResCount; i++)
				matDuid[i] = mResourceGirl[i].DUID;

			MainMenu.EnableTap = false;	// タップを抑制
			// The request is queued, not sent here; the lambda below runs when the server replies.
			BaseAPI.AddQueue(() => {
				WebAPI.Pilot.strength(mPowerUpGirl.DUID,
					matDuid,
					() =>
					{
						// 値取得
						mStatusUp[(int)PARAM.PHYSICAL] = BaseAPI.getInt(BaseAPI.DATA.PHYSICAL) - mPowerUpGirl.BonusPhysical;
						mStatusUp[(int)PARAM.ENERGY] = BaseAPI.getInt(BaseAPI.DATA.ENERGY) - mPowerUpGirl.BonusEnergy;
						mStatusUp[(int)PARAM.GRAVITY] = BaseAPI.getInt(BaseAPI.DATA.GRAVITY) - mPowerUpGirl.BonusGravity;
						mStatusUp[(int)PARAM.SHOOT] = BaseAPI.getInt(BaseAPI.DATA.SHOOT) - mPowerUpGirl.BonusShoot;
						mStatusUp[(int)PARAM.MELEE] = BaseAPI.getInt(BaseAPI.DATA.MELEE) - mPowerUpGirl.BonusMelee;
						mStatusUp[(int)PARAM.DEFENSE] = BaseAPI.getInt(BaseAPI.DATA.DEFENCE) - mPowerUpGirl.BonusDefense;
						mStatusUp[(int)PARAM.SEARCH] = BaseAPI.getInt(BaseAPI.DATA.SEARCH) - mPowerUpGirl.BonusSearch;
						mStatusUp[(int)PARAM.ELECT] = BaseAPI.getInt(BaseAPI.DATA.ELECT) - mPowerUpGirl.BonusElect;
						mStatusUp[(int)PARAM.DEXTERITY] = BaseAPI.getInt(BaseAPI.DATA.DEXT) - mPowerUpGirl.BonusDexterity;
						mStatusUp[(int)PARAM.LUCKY] = BaseAPI.getInt(BaseAPI.DATA.LUCK) - mPowerUpGirl.BonusLucky;
						mStatusUp_Find = BaseAPI.getInt(BaseAPI.DATA.FIND) - mPowerUpGirl.Find;

						mPowerUpGirl.BonusPhysical = BaseAPI.getInt(BaseAPI.DATA.PHYSICAL);
						mPowerUpGirl.BonusEnergy = BaseAPI.getInt(BaseAPI.DATA.ENERGY);
						mPowerUpGirl.BonusGravity = BaseAPI.getInt(BaseAPI.DATA.GRAVITY);
						mPowerUpGirl.BonusShoot = BaseAPI.getInt(BaseAPI.DATA.SHOOT);
						mPowerUpGirl.BonusMelee = BaseAPI.getInt(BaseAPI.DATA.MELEE);
						mPowerUpGirl.BonusDefense = BaseAPI.getInt(BaseAPI.DATA.DEFENCE);
						mPowerUpGirl.BonusSearch = BaseAPI.getInt(BaseAPI.DATA.SEARCH);
						mPowerUpGirl.BonusElect = BaseAPI.getInt(BaseAPI.DATA.ELECT);
						mPowerUpGirl.BonusDexterity = BaseAPI.getInt(BaseAPI.DATA.DEXT);
						mPowerUpGirl.BonusLucky = BaseAPI.getInt(BaseAPI.DATA.LUCK);
						mPowerUpGirl.Find = BaseAPI.getInt(BaseAPI.DATA.FIND);
						// Consumed girls are deleted locally before the committed list is reset.
						for (int i=0; i<mResourceGirl.Count; i++)
						{
							UserData.Girls.Delete(mResourceGirl[i].DUID);
						}
						mSuccess = BaseAPI.getInt(BaseAPI.DATA.SUCCESS);

						ResourceGirlReset();

						mResourceGirlBuf.Clear();

						// コールバック
						if (_cb != null)
						{
							_cb();
						}
					},
					null);
				});

			// Called right after queuing, not after the reply.
			MainMenu.CheckNotice();
		}
	}

	//------------------------------------------------------------------------------
	// 表示終了
	//------------------------------------------------------------------------------
	public override void DispEnd()
	{
		SetActive(false);

		// Every layout is stopped, then the list and status panel are hidden.
		for (int i=0; i<mAe.Length; i++)
		{
			mAe[i].Stop();
		}
		if (mGirlsList != null) mGirlsList.Stop();
		if (mGirlsStatus != null) mGirlsStatus.DispOff();
	}

	//==============================================================================
	// メソッド
	//==============================================================================
	//------------------------------------------------------------------------------
	// 本走者リスト再生
	//------------------------------------------------------------------------------
	private void PlayBaseList()
	{
		// 表示調整
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
		mGirlsList.SetHintText(OriginData.SysTexts["HINT_TRAINING_POWERUP_BASE_LIST"]);
		mGirlsList.SetSelectNumText(-1, -1);

		// リスト設定
		mGirlsList.SetBaseList(
			UserData.Girls.GetHoldGirl(
				a => 
				(null != a) &&
				((null == mPowerUpGirl) || (a.DUID != mPowerUpGirl.DUID)) &&
				!a.IsDead &&
				(!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe)
			)
		);
		mGirlsList.CheckList.Clear();
		mGirlsList.Compare = mPowerUpGirl;

		// 再生
		mGirlsList.Play();
	}

	//------------------------------------------------------------------------------
	// リソースリスト再生
	//------------------------------------------------------------------------------
	private void PlayResouceList()
	{
		// 表示調整
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, true);
		// Resource selection shows decide and cancel and the count against RESOURCE_MAX. The list
		// excludes the base and any girl who is dead, on a team, locked or the reserve girl, and
		// the committed girls start checked.
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, true);
		mGirlsList.SetHintText(OriginData.SysTexts["HINT_TRAINING_POWERUP_MAT_LIST"]);
		mGirlsList.SetSelectNumText(mResourceGirl.Count, RESOURCE_MAX);

		// リスト設定
		mGirlsList.SetBaseList(
			UserData.Girls.GetHoldGirl(
				a => 
				(null != a) &&
				(a.DUID != mPowerUpGirl.DUID) &&
				!a.IsDead &&
				!a.IsTeam &&
				!a.Lock &&
				(a != UserData.Reserve.Girl)
			)
		);
		mGirlsList.CheckList.Clear();
		foreach (HoldGirl girl in mResourceGirl)
		{
			mGirlsList.CheckList.Add(girl);
		}
		mGirlsList.Compare = null;

		// 再生
		mGirlsList.Play();
	}

	//------------------------------------------------------------------------------
	// 画面別表示情報セット
	//------------------------------------------------------------------------------
	private void SetInfoToReadyAe(HoldGirl _girl)
	{
		// Only a change of base reloads art. The previous base's layer is blanked and her atlas
		// and voices released, then the new full-size atlas loads asynchronously into GirlsFull.
		// _girl must not be null. The preview and slots are recomputed on every call.
		if (mPowerUpGirl == null || mPowerUpGirl.DUID != _girl.DUID)
		{
			if (mPowerUpGirl != null)
			{
				mAe[(int)AE.READY]["GirlsFull"] = new Garrimex.AeLayer();
				Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mPowerUpGirl.GID));
				DataVoices.Clear(mPowerUpGirl.GID);
				Garrimex.Graphic.Clear();
				Garrimex.Memory.Clear();
			}

			mPowerUpGirl = _girl;

			// ゲージ表示OFF
			BaseLoader.EnableGauge = false;

			// アトラスリソース読み込み
			Loader.Atlas.CreateInsertAsync(OriginData.GirlsToFullAtlasId(mPowerUpGirl.GID), (Garrimex.Atlas atlas) =>
			{
				mAtlasSGFull = atlas;
				mAe[(int)AE.READY]["GirlsFull"] = mAtlasSGFull[0];
			});

		}

		SetStatusUp();
		SetResourceGirl();
	}


	//------------------------------------------------------------------------------
	// 強化演出表示情報セット
	//------------------------------------------------------------------------------
	private void SetInfoToEffectAe()
	{
		// Shows decorative circles for all but one resource; with mResCount 4, sets 01 to 03 are
		// visible and 04 to 09 hidden. One resource shows none, and zero leaves visibility as it
		// was.
		if (mResCount > 0)
		{
			for (int i=0; i<9; i++)
			{
				mAe[(int)AE.EFFECT]["Circle02_" + (i+1).ToString("00") + "BR"].Visible = (i < mResCount-1);
				mAe[(int)AE.EFFECT]["Circle02_" + (i+1).ToString("00") + "TR"].Visible = (i < mResCount-1);
				mAe[(int)AE.EFFECT]["Circle02_" + (i+1).ToString("00") + "BL"].Visible = (i < mResCount-1);
				mAe[(int)AE.EFFECT]["Circle02_" + (i+1).ToString("00") + "TL"].Visible = (i < mResCount-1);
			}
		}
	}

	//------------------------------------------------------------------------------
	// ステータスAE表示情報セット
	//------------------------------------------------------------------------------
	private void SetInfoToStatusAe()
	{
		// For each status it shows value plus bonus, the upper limit and the increase. The grow
		// bar is value/max and the plus bar is (value+bonus)/max; value 40, bonus 10 and max 100
		// give 0.4 and 0.5. Each bar layer is replaced by a gauge built on the atlas texture it
		// held.
		Garrimex.AePlayer ae = mAe[(int)AE.STATUS];
		for (int i=0; i<mParamName.Length; i++)
		{
			int value = mPowerUpGirl.DicStatus[mParamName[i]]();
			int bonus = mPowerUpGirl.DicBonusStatus[mParamName[i]]();
			int max = mPowerUpGirl.DicMaxStatus[mParamName[i]]();
			int plusValue = mStatusUp[i];

			ae[mParamName[i]].String = (value + bonus).ToString();
			ae[mParamName[i]].Color = (plusValue > 0) ? new Garrimex.ColorEx(0x1bff86ffU) : Garrimex.ColorEx.White;
			ae[mParamName[i] + "Max"].String = max.ToString();
			ae[mParamName[i] + "Plus"].String = (plusValue > 0) ? "+" + plusValue : string.Empty;
			ae[mParamName[i] + "Balloon"].Visible = plusValue > 0;
			ae[mParamName[i] + "Rank"] = mAtlas["StaRank"+GameCalc.GirlParameterRank(mParamName[i], value + bonus).ToString("00")];
			ae[mParamName[i] + "GrowBar"] = new AeLayerGauge((ae[mParamName[i] + "GrowBar"] as Garrimex.AeLayerAtlas).Tex);
			(ae[mParamName[i] + "GrowBar"] as AeLayerGauge).Rate = (float)value / (float)max;
			ae[mParamName[i] + "PlusBar"] = new AeLayerGauge((ae[mParamName[i] + "PlusBar"] as Garrimex.AeLayerAtlas).Tex);
			(ae[mParamName[i] + "PlusBar"] as AeLayerGauge).Rate = (float)(value + bonus)/ (float)max;
		}
		// Search shows its own bar scaled to 99, and all its layers are hidden when the base has
		// none.
		if (mPowerUpGirl.Find > 0)
		{
			ae["Find"].String = mPowerUpGirl.Find.ToString();
			ae["Find"].Color = (mStatusUp_Find > 0) ? new Garrimex.ColorEx(0x1bff86ffU) : Garrimex.ColorEx.White;
			ae["FindPlus"].String = (mStatusUp_Find > 0) ? "+" + mStatusUp_Find : string.Empty;
			ae["FindBalloon"].Visible = mStatusUp_Find > 0;
			ae["FindPlusBar"] = new AeLayerGauge((ae["FindPlusBar"] as Garrimex.AeLayerAtlas).Tex);
			(ae["FindPlusBar"] as AeLayerGauge).Rate = mPowerUpGirl.Find / 99f;
		}
		else
		{
			ae["FindPlus"].Visible = false;
			ae["FindBalloon"].Visible = false;
			ae["Find"].Visible = false;
			ae["FindMark"].Visible = false;
			ae["FindPlusBar"].Visible = false;
			ae["FindtFrame"].Visible = false;
		}
	}

	//------------------------------------------------------------------------------
	// 強化AE表示情報セット
	//------------------------------------------------------------------------------
	private void SetStatusUp()
	{
		// Draws the base's level, name and current statuses on the ready screen, and computes the
		// preview increases from the committed resources.
		Garrimex.AePlayer ae = mAe[(int)AE.READY];
		HoldGirl girl = mPowerUpGirl;

		ae["Lv"].String = girl.Level.ToString();
		ae["Lv"].Color = (Garrimex.ColorEx)(girl.IsLevelMax ? Color.red : Color.white);
		ae["LvFont"] = girl.IsLevelMax ? mAtlas["FontLv2"] : mAtlas["FontLv1"];
		ae["SGName"].String = girl.Name;

		int[] maxStatus = new int[STATUS_NUM];
		maxStatus[(int)PARAM.PHYSICAL] = OriginData.Girls[girl.GID].PhysicalUpper;
		maxStatus[(int)PARAM.ENERGY] = OriginData.Girls[girl.GID].EnergyUpper;
		maxStatus[(int)PARAM.GRAVITY] = OriginData.Girls[girl.GID].GravityUpper;
		maxStatus[(int)PARAM.SHOOT] = OriginData.Girls[girl.GID].ShootUpper;
		maxStatus[(int)PARAM.MELEE] = OriginData.Girls[girl.GID].MeleeUpper;
		maxStatus[(int)PARAM.DEFENSE] = OriginData.Girls[girl.GID].DefenseUpper;
		maxStatus[(int)PARAM.SEARCH] = OriginData.Girls[girl.GID].SearchUpper;
		maxStatus[(int)PARAM.ELECT] = OriginData.Girls[girl.GID].ElectUpper;
		maxStatus[(int)PARAM.DEXTERITY] = OriginData.Girls[girl.GID].DexterityUpper;
		maxStatus[(int)PARAM.LUCKY] = OriginData.Girls[girl.GID].LuckyUpper;
		for (int i=0; i<STATUS_NUM; i++)
		{
			// The preview for each status sums that status of every resource's class. It is then
			// cut so the bonus plus the increase stays within the upper limit: a bonus of 18, a
			// sum of 5 and a limit of 20 give 23, cut by 3 to +2.
			mStatusUp[i] = 0;
			// 素材娘の能力値の合計
			foreach(HoldGirl resourceGirl in mResourceGirl )
			{
				DataGirlsClass dgc = OriginData.GirlsClass[resourceGirl.StarClass];
				mStatusUp[i] += dgc.getStatus(mParamName[i]);
			}

			// 上限判定
			int nowStatus = girl.DicBonusStatus[mParamName[i]]() + mStatusUp[i];
			if (nowStatus > maxStatus[i])
			{
				mStatusUp[i] -= nowStatus - maxStatus[i];
			}

			int value = girl.DicStatus[mParamName[i]]() + girl.DicBonusStatus[mParamName[i]]();
			ae[mParamName[i]].String = value.ToString();
			// The shown value is status plus bonus, and any existing bonus appears in parentheses.
			ae[mParamName[i] + "Plus"].String = (girl.DicBonusStatus[mParamName[i]]() > 0) ? "(+" + girl.DicBonusStatus[mParamName[i]]() + ")" : string.Empty;
		}
		mStatusUp_Find = 0;
		foreach(HoldGirl resourceGirl in mResourceGirl )
		{
			// Only resources sharing the base's GID, or whose evolution base or next is the base's
			// GID, add their Find. The total is capped at 99: Find 95 with contributions of 7
			// reaches 102 and shows +4.
			if (girl.GID == resourceGirl.GID || girl.GID == OriginData.Girls[resourceGirl.GID].EvolutionBase ||
			   girl.GID == OriginData.Girls[resourceGirl.GID].EvolutionNext)
			{
				mStatusUp_Find += resourceGirl.Find;
			}
		}
		int nowStatusFind = girl.Find + mStatusUp_Find;
		if (nowStatusFind > 99)
		{
			mStatusUp_Find -= nowStatusFind - 99;
		}
		// The search row is blanked when the base has no search value and nothing would add one.
		if (girl.Find == 0 && mStatusUp_Find == 0)
		{
			ae["FindMark"].Visible = false;
			ae["FindNum"].String = string.Empty;
			ae["FindPlus"].String = string.Empty;
		}
		else
		{
			ae["FindMark"].Visible = true;
			ae["FindNum"].String = girl.Find.ToString();
			ae["FindPlus"].String = (mStatusUp_Find > 0) ? "+" + mStatusUp_Find : string.Empty;
		}
	}


	//------------------------------------------------------------------------------
	// リソース娘セット
	//------------------------------------------------------------------------------
	private void SetResourceGirl()
	{
		// 娘の情報を入れる
		for (int i=0; i<RESOURCE_MAX; i++)
		{
			// A copy of the loop index for the icon callback, for the same reason as in
			// ResourceLoad.
			int work = i;
			if (i < mResourceGirl.Count)
			{
				// Filled slots are set up at once, and the hex icon is attached whenever its atlas
				// arrives. The remaining slots are reset to empty cells.
				CommonCellUtils.GirlCell_Setup(mResourceGirl[i], mAeResFrame[i], mAtlasList, SortInfo.CATEGORY.LEVEL, false, false);
				BaseLoader.EnableGauge = false;
				Loader.Atlas.CreateAsync("Atlas/GirlsHex/" + mResourceGirl[i].GID, (Garrimex.Atlas _single) =>
				{
					mAeResFrame[work]["GirlsIcon"] = _single[0];
				});
			}
			else
			{
				CommonCellUtils.EmptyGirlCell_Setup(mAeResFrame[i], mAtlasList);
			}
		}
		// Count shown as "n/9"; a full selection switches it to a different color.
		mAe[(int)AE.READY]["SelectNum"].String = mResourceGirl.Count + "/" + RESOURCE_MAX;
		mAe[(int)AE.READY]["SelectNum"].Color = (mResourceGirl.Count >= RESOURCE_MAX) ? (new Garrimex.ColorEx(0xff0000ffU)) : (Garrimex.ColorEx.White);

		// The power-up button art and hint switch between an enabled look with resources and a
		// base-only look without them. The art matches the READY check that needs a count above 0.
		if (mResourceGirl.Count > 0)
		{
			mAe[(int)AE.READY]["StatusUPBtnFont"] = mAtlas["StaUpButtonFont1"];
			mAe[(int)AE.READY]["StatusUPBtn1"] = mAtlas["RankUpBtn1_1"];
			mAe[(int)AE.READY]["StatusUPBtn2"] = mAtlas["RankUpBtn2_1"];
			mAe[(int)AE.READY]["StatusUPBtn3"] = mAtlas["RankUpBtn1_1"];
			mAe[(int)AE.READY]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_POWERUP_TOP_READY"];
		}
		else
		{
			mAe[(int)AE.READY]["StatusUPBtnFont"] = mAtlas["StaUpButtonFont2"];
			mAe[(int)AE.READY]["StatusUPBtn1"] = mAtlas["RankUpBtn1_2"];
			mAe[(int)AE.READY]["StatusUPBtn2"] = mAtlas["RankUpBtn2_2"];
			mAe[(int)AE.READY]["StatusUPBtn3"] = mAtlas["RankUpBtn1_2"];
			mAe[(int)AE.READY]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_POWERUP_TOP_ONLYBASE"];
		}
	}

	//------------------------------------------------------------------------------
	// リソース娘リセット
	//------------------------------------------------------------------------------
	private void ResourceGirlReset()
	{
		// Unmarks the list cells of committed girls, then empties the committed list; the buffer
		// is left as it is. It needs mGirlsList, so it is only reached after the list exists.
		List<CommonListGirl.GirlCell> girlCellList = mGirlsList.GetGirlList((CommonListGirl.GirlCell a) => {return (a != null);});
		foreach (CommonListGirl.GirlCell cell in girlCellList)
		{
			if (cell.Ae != null && Array.Exists<HoldGirl>(mResourceGirl.ToArray(), a => (a.DUID == cell.Girl.DUID)))
			{
				cell.Ae["SelectMaterial"].Visible = false;
				cell.Ae["SelectFrame"].Visible = false;
			}
		}
		mResourceGirl.Clear();
	}

	//------------------------------------------------------------------------------
	// 強化したかどうか
	//------------------------------------------------------------------------------
	private bool CheckHoldGirlGrown(HoldGirl _girl)
	{
		//ランクが2以上の場合
		if (1 < _girl.Rank)
		{
			// A girl counts as grown if her rank is above 1, she has any experience, or any bonus
			// status is above 0. Rank 1 with 0 experience and all bonuses 0 returns false. Auto
			// select skips grown girls, and START_SERVER warns before consuming one.
			return true;
		}

		//経験値が1以上の場合
		if (0 < _girl.Experience)
		{
			return true;
		}

		//強化ステータスが1以上の場合
		for (int i=0; i<STATUS_NUM; i++)
		{
			if (_girl.DicBonusStatus[mParamName[i]]() > 0)
			{
				return true;
			}
		}

		return false;
	}
}
