/*
 * Runs the evolution screen as a state machine that UpdateMain advances once per frame, while
 * ReturnEnd only raises mTapReturn for the current state to consume. ResourceLoad starts async
 * loads of the shared atlas and six animation players into mAe, DispStart fills their texts and
 * starts at TOP, and ResourceDelete releases everything. From TOP a filtered girl list is built
 * lazily; a long tap opens her status view and a tap opens READY, where SetInfoToReadyAe fills
 * cost, materials, level and stat previews and decides mCanRankUp. Pressing evolve queues the
 * request in ConnectServer, whose success updates credits, materials and the girl's GID before the
 * fade, animation, voice-line and result states run and lead back to TOP.
 */
using System;
using System.Collections.Generic;
using Garrimex;

public class TrainingEvolution : BaseRoom
{
	//=================================================
	// 定数
	//=================================================
	
	enum AE
	{
		/// <summary>
		/// Indices into mAe; Length is not a player but the array size used in ResourceLoad, so any
		/// new player must be added before it.
		/// </summary>
		TOP,
		READY,
		EFFECT,
		RANKUP,
		RESULT,
		STATUS,
        Length,
	}

	enum STATE
	{
		/// <summary>
		/// No UpdateMain case handles NONE, so it parks the switch; it is used while the evolution
		/// request waits on the server.
		/// </summary>
		NONE,
        LOAD_LIST,
		LIST,
		LOAD_STATUS,
		STATUS,
		TOP,
		READY,
		LOAD_DROP_STATUS,
		DROP_STATUS,
		START_SERVER,

		EFFECT_FADE,
		EFFECT,
		RANKUP,
		TEXT,
		RESULT,
		RESULT_FADE,
	}

	/// <summary>
	/// Number of material icon slots on the READY screen; SetInfoToReadyAe fills only the first
	/// three from evolution data, so slots 4 to 6 always end up hidden.
	/// </summary>
	private const int MAT_MAX = 6;		// 必要素材の最大数
	/// <summary>
	/// Must equal the length of mParamName, which the stat loop in SetInfoToReadyAe indexes up to
	/// this count.
	/// </summary>
	private const int STATUS_NUM = 10;	// 能力値数

	//=================================================
	// 変数
	//=================================================
	[UnityEngine.SerializeField]
	private StarLobby mLobby;

	private Atlas mAtlas;						// 汎用アトラス
	private Atlas mAtlasSGFull;					// サイドウィンダー用立ち絵のアトラス
	/// <summary>
	/// Portrait of the evolved form; loaded in SetInfoToReadyAe but only put on screen by the
	/// RANKUP player in EFFECT_FADE.
	/// </summary>
	private Atlas mAtlasSGFullEvo;				// サイドウィンダー進化先用立ち絵のアトラス

	private TextReader mTextReader;				// テキストリーダー

	private CommonListGirl mGirlsList;			// 女の子リスト
	private GirlsStatus mGirlsStatus;			// 女の子個別ステータス
	/// <summary>
	/// Kept so LOAD_STATUS can still read the index and GID of the girl that was long-tapped while
	/// the status view was loading.
	/// </summary>
	private CommonListGirl.GirlCell mLongTapGirl;	// 長押しした女の子

	private DropStatus mDropStatus;				// ドロップステータス

	/// <summary>
	/// Material ID of the tapped icon slot, kept so LOAD_DROP_STATUS can open the drop view once
	/// that view has loaded.
	/// </summary>
	private string mTapMID;

	private STATE mState;

	/// <summary>
	/// The girl chosen as evolution base; null means none chosen, which decides whether returning
	/// from the list goes to TOP or READY. After a successful request her GID is replaced by the
	/// server's next GID.
	/// </summary>
	private HoldGirl mRankUpGirl;				// 進化先
	/// <summary>
	/// True only when her level reaches the evolution level, credits cover the price and every
	/// required material is held in full; the evolve button ignores taps otherwise.
	/// </summary>
	private bool mCanRankUp;					// 進化可能フラグ

	/// <summary>
	/// Refilled with exactly MAT_MAX entries, one per icon slot, including null or "NONE" for
	/// unused slots, so a slot index reads its MID directly.
	/// </summary>
	private List<string> mMIDList = null;		// スロット順の必要素材MIDリスト
	/// <summary>
	/// Required count per slot; only indices 0 to 2 are written from evolution data, the rest keep
	/// the zeros allocated in DispStart.
	/// </summary>
	private int[] mUseMatCount = null;			// 素材使用数
	/// <summary>
	/// Keyed by slot index 0 to 2, holding the held material whose MID matches that slot; cleared
	/// and rebuilt on every SetInfoToReadyAe call.
	/// </summary>
	private Dictionary<int, HoldMaterial> mMatDic = null;	// 素材のKeyにIndexつけて保持するDictionary

	/// <summary>
	/// Set by ReturnEnd and cleared by whichever UpdateMain case consumes it, so one return press
	/// is handled once on a later frame.
	/// </summary>
	private bool mTapReturn;

	//=================================================
	// 能力値パラメータ名
	//=================================================
	readonly string[] mParamName = new string[]
	{
		"Physical",		// 体力
		"Energy",		// 攻撃
		"Gravity",		// 命中
		"Shoot",		// 射撃性能
		"Melee",		// 格闘性能
		"Defense",		// 防御性能
		"Search",		// 探知性能
		"Elect",		// 電子戦
		"Dexterity",	// 旋回性能
		"Lucky",		// 運
	};

	//=================================================
	// アイコン表示用レイヤ名
	//=================================================
	readonly string[] mIconLayerNames = new string[]
	{
		"ItemIcon1",
		"ItemIcon2",
		"ItemIcon3",
		"ItemIcon4",
		"ItemIcon5",
		"ItemIcon6",
	};

	//=================================================
	// 初期化
	//=================================================
	protected override void Init () { }
	
	//=================================================
	// 解放
	//=================================================
	protected override void Quit () { }

	//=================================================
	// LOAD時
	//=================================================
	public override void ResourceLoad ()
	{
		// SetInfoToReadyAe only clears and refills this dictionary, so it must exist before the
		// first READY screen.
		mMatDic = new Dictionary<int, HoldMaterial>();

		// Slots stay null until each load callback below stores its player, which is why
		// UpdateMain checks each one before Disp.
		mAe = new AePlayer[(int)AE.Length];
		Loader.Atlas.CreateAsync ("Atlas/GirlsEvolution",
			(atlas) =>
			{
				mAtlas = atlas;
			}, true, true);
		Loader.AePlayer.CreateAsync ("Ae/GirlEvolutionTopBefore",	"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.TOP] = ae;
			});
		Loader.AePlayer.CreateAsync ("Ae/GirlsEvolutionTopAfter",	"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.READY] = ae;
			});
		Loader.AePlayer.CreateAsync ("Ae/GirlsEvolutionEffect",		"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.EFFECT] = ae;
			});
		Loader.AePlayer.CreateAsync ("Ae/GirlsEvolutionResult",		"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.RESULT] = ae;
			});
		// RANKUP receives the BG asset and RESULT the result asset; UpdateMain plays them by these
		// enum slots.
		Loader.AePlayer.CreateAsync ("Ae/GirlsEvolutionBG",			"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.RANKUP] = ae;
			});
		Loader.AePlayer.CreateAsync ("Ae/GirlsEvolutionStatus",		"Atlas/GirlsEvolution",
			(ae) =>
			{
				mAe[(int)AE.STATUS] = ae;
			});

		mMIDList = new List<string>();
		mMIDList.Clear();
	}

	//=================================================
	// FREE時
	//=================================================
	public override void ResourceDelete ()
	{
		MainMenu.TEvParam ("ReturnButton", null, 0, false, false, false);

		// Each player is deleted before the array is dropped; with mAe null, UpdateMain's draw
		// block skips all players.
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete ();
					mAe[i] = null;
				}
			}
			mAe = null;
		}

		if (mGirlsList != null)
		{
			mGirlsList.Destroy ();
			mGirlsList = null;
		}

		if (mGirlsStatus != null)
		{
			mGirlsStatus.Delete ();
			mGirlsStatus = null;
		}

		if (mDropStatus != null)
		{
			mDropStatus.Delete();
			mDropStatus = null;
		}

		if (mMIDList != null)
		{
			mMIDList.Clear();
			mMIDList = null;
		}

		if (mMatDic != null)
		{
			mMatDic.Clear();
			mMatDic = null;
		}

		// Frees the chosen girl's portrait atlas and voice data that SetInfoToReadyAe loaded, then
		// clears graphics and memory.
		if (mRankUpGirl != null)
		{
			Loader.Atlas.Clear (OriginData.GirlsToFullAtlasId (mRankUpGirl.GID));
			DataVoices.Clear (mRankUpGirl.GID);
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
			mRankUpGirl = null;
		}

		MessageBox.Delete(false);

		mAtlas = null;
		mAtlasSGFull = null;
		mAtlasSGFullEvo = null;
		mTextReader = null;
		mLongTapGirl = null;

		mTapMID = null;

		mUseMatCount = null;

		Loader.AePlayer.Clear ();
		Loader.AeBinary.Clear (true);
		Loader.Atlas.Clear (true);
	}

	//=================================================
	// モード開始時
	//=================================================
	public override void DispStart ()
	{
		SetActive (true);

		Loader.AePlayer.Clear ();
		Loader.AeBinary.Clear (true);

		MainMenu.TEvParam ("StarLobbyButton", "StarLobby", 0, true, true, true);
		MainMenu.TEvParam ("ReturnButton", null, 0, true, true, true);

		// Indexes mAe directly, so the TOP and READY players started in ResourceLoad must have
		// loaded before DispStart runs.
		mAe[(int)AE.TOP]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_EVO_TOP"];
		mAe[(int)AE.TOP]["HintFont2"].String = OriginData.SysTexts["HINT_TRAINING_EVO_MATERIAL_ICON"];
		mAe[(int)AE.TOP]["CreditsText"].String = OriginData.SysTexts["CREDIT"];
		mAe[(int)AE.TOP]["ItemText"].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		mAe[(int)AE.READY]["HintFont"].String = OriginData.SysTexts["HINT_TRAINING_EVO_TOP_READY"];
		mAe[(int)AE.READY]["HintFont2"].String = OriginData.SysTexts["HINT_TRAINING_EVO_MATERIAL_ICON"];
		mAe[(int)AE.READY]["CreditsText"].String = OriginData.SysTexts["CREDIT"];
		mAe[(int)AE.READY]["ItemText"].String = OriginData.SysTexts["ARMSBUILD_ITEMTEXT"];

		mState = STATE.NONE;

		// Resetting the selection makes the first list return go to TOP and makes SetInfoToReadyAe
		// treat the next tap as a new girl and load her portraits.
		mRankUpGirl = null;
		mLongTapGirl = null;
		mCanRankUp = false;
		
		// A fresh array of MAT_MAX zeros; SetInfoToReadyAe writes only its first three entries.
		mUseMatCount = new int[MAT_MAX];
		
		mState = STATE.TOP;
		mAe[(int)AE.TOP].Play ();
	}

	//=================================================
	// メイン更新
	//=================================================
	protected override void UpdateMain()
	{
		// The switch runs only while the room is active, but the Disp calls after it run every
		// frame regardless.
		if (IsActive)
		{
			switch (mState)
			{
			case STATE.TOP:
				// Return on TOP deactivates the room and sets ChangeRoom to 0, the only place here
				// that sets it to anything but -1.
				if (mTapReturn)
				{
					mTapReturn = false;

					IsActive = false;
					ChangeRoom = 0;
				}
				else if (mAe[(int)AE.TOP]["BaseSelectBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";

					// The list object is created lazily on the first tap and finished in
					// LOAD_LIST; later taps reuse it and only reset its contents.
					if (mGirlsList != null)
					{
						mState = STATE.LIST;
						mAe[(int)AE.TOP].Stop();
						// Offers only living girls that have a next evolution (EvNextGID not
						// "NONE") and are either teamless or on a team that is not a probe; the
						// same filter is rebuilt in several states below.
						mGirlsList.SetBaseList (UserData.Girls.GetHoldGirl ((HoldGirl a) => { return (a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.EvNextGID != "NONE"); }));
						mGirlsList.Compare = null;
						mGirlsList.Play ();
					}
					else
					{
						BaseLoader.EnableGauge = false;
						mGirlsList = new CommonListGirl ();
						mState = STATE.LOAD_LIST;
					}
				}
				break;

			case STATE.LOAD_LIST:
				// Init, button visibility, hint text and grayout are set only here, once per list
				// object.
				if (mGirlsList.IsLoadComplete)
				{
					mGirlsList.Init ("GirlsEvolution");
					mGirlsList.SetVisibleBottun (CommonListGirl.BUTTON.DECIDE, false);
					mGirlsList.SetVisibleBottun (CommonListGirl.BUTTON.CANCEL, false);
					mGirlsList.SetHintText (OriginData.SysTexts["HINT_TRAINING_EVO_LIST"]);
					mGirlsList.SetBaseList (UserData.Girls.GetHoldGirl ((HoldGirl a) => { return (a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.EvNextGID != "NONE"); }));
					mGirlsList.Compare = null;
					mGirlsList.GrayOutEvo = true;

					mState = STATE.LIST;
					mAe[(int)AE.TOP].Stop();
					mGirlsList.Play ();
				}
				break;

			case STATE.LIST:
				// The list updates itself every frame here before input is checked; return takes
				// priority over a long tap, which takes priority over a normal tap.
				mGirlsList.Main ();
				if (mTapReturn)
				{
					mTapReturn = false;

					mGirlsList.Stop ();
					// A list opened through BaseChangeBtn returns to READY with the previous girl
					// still selected.
					if (mRankUpGirl == null)
					{
						mState = STATE.TOP;
						mAe[(int)AE.TOP].Play ();
					}
					else
					{
						mState = STATE.READY;
						mAe[(int)AE.READY].Play ();
					}
				}
				else if (mGirlsList.LongTapGirl () != null)
				{
					mLongTapGirl = mGirlsList.LongTapGirl ();
					// Same lazy pattern as the list: the first long tap creates and loads the
					// status view, and LOAD_STATUS completes it.
					if (mGirlsStatus != null)
					{
						mState = STATE.STATUS;
						mGirlsList.Stop ();
						mGirlsStatus.Girls = mGirlsList.GetGirlsArray ();
						mGirlsStatus.Index = mLongTapGirl.Index;
						mGirlsStatus.GirlLoadAsync (mLongTapGirl.Girl.GID, null);
						mGirlsStatus.DispOn ();
					}
					else
					{
						mGirlsStatus = new GirlsStatus ();
						mGirlsStatus.Load ();
						mState = STATE.LOAD_STATUS;
					}
				}
				else if (mGirlsList.TapGirl () != null)
				{
					TouchEffect.Se = "Se/sysse0008";

					mState = STATE.READY;
					mGirlsList.Stop ();
					mAe[(int)AE.READY].Play ();
					// Fills the READY screen for the tapped girl; if she differs from the current
					// choice her portraits are reloaded.
					SetInfoToReadyAe (mGirlsList.TapGirl().Girl);
				}
				break;

			case STATE.LOAD_STATUS:
				if (mGirlsStatus.IsLoadComplete)
				{
					mState = STATE.STATUS;
					mGirlsList.Stop();
					mGirlsStatus.Init();
					mGirlsStatus.Girls = mGirlsList.GetGirlsArray ();
					mGirlsStatus.Index = mLongTapGirl.Index;
					mGirlsStatus.GirlLoadAsync (mLongTapGirl.Girl.GID, null);
					mGirlsStatus.DispOn();
					// Assigned once when the status view first loads; the reuse path in LIST keeps
					// this delegate.
					mGirlsStatus.JumpToStarBadgeShop = delegate ()
					{
						ChangeScene = "StarBadgeShop";
                        mLobby.UseLoader = true;
                    };
				}
				break;

			case STATE.STATUS:
				mGirlsStatus.Main ();
				// While the view slides, mTapReturn is left set rather than cleared, so the return
				// is handled as soon as the slide ends.
				if (!mGirlsStatus.IsSlide)
				{
					if (mTapReturn)
					{
						mTapReturn = false;

						mGirlsStatus.DispOff ();
						// The list contents are rebuilt only when the status view changed a lock
						// or gained stamina; otherwise the existing list is shown again.
						if (0 < mGirlsStatus.LockChangeGirl.Count || mGirlsStatus.StaminaGained)
						{
							mGirlsList.SetBaseList (UserData.Girls.GetHoldGirl ((HoldGirl a) => { return (a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.EvNextGID != "NONE"); }));
						}
						mGirlsList.Play ();
						mState = STATE.LIST;
					}
				}
				break;

			case STATE.READY:
				if (mTapReturn)
				{
					mTapReturn = false;

					// Backing out of READY drops the selection, so the next list return goes to
					// TOP.
					mRankUpGirl = null;

					mState = STATE.TOP;
					mAe[(int)AE.TOP].Play ();
					mAe[(int)AE.READY].Stop ();
				}
				else if (mAe[(int)AE.READY]["BaseChangeBtn"].Tap)
				{
					TouchEffect.Se = "Se/sysse0002";
					mAe[(int)AE.READY].Stop ();
					
					mState = STATE.LIST;
					// Reopened to change the base, the list leaves out the current girl by DUID
					// and uses her as the comparison target.
					mGirlsList.SetBaseList (UserData.Girls.GetHoldGirl ((HoldGirl a) => { return (a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.EvNextGID != "NONE" && !(a.DUID == mRankUpGirl.DUID)); }));
					mGirlsList.Compare = mRankUpGirl;
					mGirlsList.Play ();
				}
				else if (mAe[(int)AE.READY]["EvolutionBtn"].Tap && mCanRankUp)
				{
					TouchEffect.Se = "Se/sysse0002";
					// Menu taps stay disabled through the whole evolution sequence until
					// RESULT_FADE restores them.
					MainMenu.EnableTap = false;

					if (mGirlsList != null)
					{
						mGirlsList.StopMaking ();
					}
					mState = STATE.START_SERVER;
				}
				else
				{
					// Only visible icons respond, so empty slots and icons whose atlas has not
					// arrived yet are ignored.
					for (int i = 0; i < MAT_MAX; i++)
					{
						if (mAe[(int)AE.READY][mIconLayerNames[i]].Tap && mAe[(int)AE.READY][mIconLayerNames[i]].Visible)
						{
							TouchEffect.Se = "Se/sysse0002";
							if (mGirlsList != null)
							{
								mGirlsList.StopMaking();
							}
							// mMIDList holds one MID per icon slot, in slot order, so its index
							// matches the icon slot even when an earlier slot is empty or "NONE".
							mTapMID = mMIDList [i];

							// First tap creates and loads the drop view; LOAD_DROP_STATUS then
							// opens it with mTapMID.
							if (mDropStatus != null)
							{
								mState = STATE.DROP_STATUS;
								mAe[(int)AE.READY].Stop();
								mDropStatus.DispOn (DropStatus.TYPE.MATERIAL, mTapMID);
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

			case STATE.LOAD_DROP_STATUS:
				if (mDropStatus.IsLoadComplete)
				{
					mState = STATE.DROP_STATUS;
					mAe[(int)AE.READY].Stop();
					mDropStatus.Init();
					mDropStatus.DispOn(DropStatus.TYPE.MATERIAL, mTapMID);
					// Set once on first load, like JumpToStarBadgeShop for the status view.
					mDropStatus.OnChangeToSortie = delegate()
					{
						StarLobby.Instance.ChangeScene("Sortie", true);
					};
				}
				break;

			case STATE.DROP_STATUS:
				mDropStatus.Main();
				if (mTapReturn)
				{
					mTapReturn = false;

					mDropStatus.DispOff();
					mState = STATE.READY;
					mAe[(int)AE.READY].Play();
				}
				break;

			case STATE.START_SERVER:
				// Waits for pending loads, then parks in NONE so no case runs while the request is
				// in flight; only the success callback moves the state on.
				if (!BaseLoader.IsBusy)
				{
					mGirlsList.ClearLoadTask ();
					mState = STATE.NONE;
					ConnectServer (delegate ()	// 成功時
					{
						BaseLoader.EnableGauge = false;
						// This callback runs after ConnectServer has applied UpdateGID, so
						// mRankUpGirl already carries the server's next GID here.
						DataVoices.LoadAsync (mRankUpGirl.EvBaseGID);

						mState = STATE.EFFECT_FADE;
						Fade.Out (0.3f);
					});
				}
				break;

			case STATE.EFFECT_FADE:
				// Both the fade-out and the voice load started on success must finish before the
				// evolution scene is set up.
				if (!Fade.Check () && !BaseLoader.IsBusy)
				{
					Loader.Param.Clear (true);
					Fade.In (0.3f);

					// Reads the updated GID, so the evolved form's name is shown, beside the
					// evolved portrait loaded earlier into mAtlasSGFullEvo.
					mAe[(int)AE.RANKUP]["Name"].String = OriginData.Girls [mRankUpGirl.GID].Name;
					mAe[(int)AE.RANKUP]["GirlsPos"] = mAtlasSGFullEvo[0];

					// The evolution line's text comes from the voice data loaded on success; the
					// same entry supplies the voice file in the RANKUP state.
					mTextReader = new TextReader (DataVoices.List [mRankUpGirl.EvBaseGID]["RBY_SG_EVOL"].Text, 10.0f, mAe[(int)AE.RANKUP]["Text"] as AeLayerText);
					// With the skip option the EFFECT state is bypassed and the result player
					// starts at once.
					if (UserData.Option.PowerUpSkip)
					{	// サクサク進化演出 ON
						mState = STATE.RANKUP;
						mAe[(int)AE.RESULT].Play();
					}
					else
					{	// サクサク進化演出 OFF
						mState = STATE.EFFECT;
						mAe[(int)AE.EFFECT].Play();
					}
					mAe[(int)AE.RANKUP].Play (0, 0);
					mAe[(int)AE.RANKUP].Loop = false;

					MainMenu.Enable = false;
					// Rebuilds the list from the user data updated by the evolution request.
					mGirlsList.SetBaseList (UserData.Girls.GetHoldGirl ((HoldGirl a) => { return a != null && !a.IsDead && (!a.IsTeam || !UserData.Teams[a.TeamNo].IsProbe) && a.EvNextGID != "NONE"; }));

					SePlayer.Play ("Se/sysse0054");
				}
				break;

			case STATE.EFFECT:
				// Either a released touch or the animation's last frame advances; RANKUP follows
				// the same rule.
				if (Touch.End (0) || mAe[(int)AE.EFFECT].EndFrame)
				{
					mState = STATE.RANKUP;
					mAe[(int)AE.EFFECT].Stop ();
					mAe[(int)AE.RESULT].Play ();
				}
				break;

			case STATE.RANKUP:
				if (Touch.End(0) || mAe[(int)AE.RESULT].EndFrame)
				{
					mState = STATE.TEXT;
					mAe[(int)AE.RESULT].Stop ();
					mAe[(int)AE.RANKUP].Play ();
					// Starts the name/text and status players together with the evolution voice
					// line.
					mAe[(int)AE.STATUS].Play ();
					VoicePlayer.Play (OriginData.GetVoicePath (DataVoices.List [mRankUpGirl.EvBaseGID]["RBY_SG_EVOL"].Voice, mRankUpGirl.GID), 0);
				}
				break;

			case STATE.TEXT:
				// The reader advances its text only when updated each frame; a tap calls Skip
				// instead of waiting for IsEnd.
				mTextReader.Update ();
				if (Touch.End (0) || mTextReader.IsEnd)
				{
					mTextReader.Skip ();
					mState = STATE.RESULT;
				}
				break;

			case STATE.RESULT:
				if (Touch.End(0))
				{
					mState = STATE.RESULT_FADE;
					Fade.Out (0.3f);
				}
				break;

			case STATE.RESULT_FADE:
				// Once faded out, every evolution player stops, TOP replays, the menu is
				// re-enabled and the selection is cleared.
				if (!Fade.Check ())
				{
					Fade.In (0.3f);

					mState = STATE.TOP;
					mAe[(int)AE.STATUS].Stop ();
					mAe[(int)AE.RANKUP].Stop ();
					mAe[(int)AE.READY].Stop ();
					mAe[(int)AE.TOP].Play ();
					MainMenu.Enable = true;
					MainMenu.EnableTap = true;

					mRankUpGirl = null;
				}
				break;
			}
		}

		// 各オブジェクトの更新
		if (mAe != null)
		{
			// Each player is drawn only after its async load has stored it.
			if (mAe[(int)AE.TOP] != null)
			{
				mAe[(int)AE.TOP].Disp ();
			}
			if (mAe[(int)AE.READY] != null)
			{
				mAe[(int)AE.READY].Disp ();
			}
			if (mAe[(int)AE.RANKUP] != null)
			{
				mAe[(int)AE.RANKUP].Disp ();
			}
			if (mAe[(int)AE.STATUS] != null)
			{
				mAe[(int)AE.STATUS].Disp();
			}
			if (mAe[(int)AE.EFFECT] != null)
			{
				mAe[(int)AE.EFFECT].Disp ();
			}
			if (mAe[(int)AE.RESULT] != null)
			{
				mAe[(int)AE.RESULT].Disp ();
			}
		}

		// Sub-views are drawn every frame once they exist, whatever the current state.
		if (mGirlsList != null)
		{
			mGirlsList.Disp ();
		}

		if (mGirlsStatus != null)
		{
			mGirlsStatus.Disp ();
		}

		if (mDropStatus != null)
		{
			mDropStatus.Disp ();
		}
	}

	//=================================================
	// 更新開始時
	//=================================================
	public override void UpdateStart ()
	{
		// UpdateMain advances its switch only while IsActive is true; ChangeRoom is reset to -1
		// both here and in UpdateEnd.
		IsActive = true;
		ChangeRoom = -1;
	}

	//=================================================
	// 更新終了時
	//=================================================
	public override void UpdateEnd ()
	{
		if (mGirlsList != null)
		{
			mGirlsList.Stop ();
		}

		IsActive = false;
		ChangeRoom = -1;
	}

	//=================================================
	// Returnによる復帰
	//=================================================
	public override void ReturnEnd ()
	{
		// Only states waiting for input accept a return; during loads, the server call and the
		// evolution effect the press is dropped.
		switch (mState)
		{
		case STATE.TOP:			// 基地
		case STATE.LIST:		// 女の子選択
		case STATE.STATUS:		// 女の子詳細
		case STATE.READY:		// 準備完了
		case STATE.DROP_STATUS:	// ドロップ素材詳細
			mTapReturn = true;
			break;
		}
	}

	//=================================================
	// サーバー確認
	//=================================================
	private void ConnectServer (Action _cb)
	{
		// With no chosen girl nothing is queued and _cb never runs.
		if (mRankUpGirl != null)
		{
			MainMenu.EnableTap = false;
			// The success handler applies results in order: credits, each returned material, then
			// the girl's new GID, and only then calls _cb.
			BaseAPI.AddQueue (delegate ()
			{
				// 進化
				WebAPI.Pilot.evolution (mRankUpGirl.DUID, delegate ()    // 成功時
					{
						//============================
						// クレジット			
						int credits = BaseAPI.getInt (BaseAPI.DATA.CREDIT);
						// The returned credit total passes through CreditLimit before being
						// stored.
						UserData.Root.Credit = UserData.Root.CreditLimit (credits);
						
						//============================
						// 素材
						LitJson.JsonData materials = BaseAPI.getData (BaseAPI.DATA.MATERIALS);
						// Each returned entry is built into a HoldMaterial and stored with Set;
						// with no materials data the held materials are left as they were.
						if (materials != null)
						{
							for (int i = 0; i < materials.Count; i++)
							{
								HoldMaterial material = new HoldMaterial ();
								material.SetServerData (materials [i]);
								UserData.Materials.Set (material);
							}
						}

						//============================
						mRankUpGirl.UpdateGID (BaseAPI.getString (BaseAPI.DATA.EVOL_NEXT));
						// Updated before _cb so the effect states see the evolved form.
						UserData.Girls.Set (mRankUpGirl);

						if (_cb != null)
						{
							_cb ();
						}
					}, null);
			});
			// Runs right after queuing, without waiting for the response.
			MainMenu.CheckNotice (null);
		}
	}

	//=================================================
	// モード終了時
	//=================================================
	public override void DispEnd ()
	{
		SetActive (false);
		// Stops every slot without a null check, so all six players must have loaded by the time
		// the screen ends.
		for (int i = 0; i < mAe.Length; i++)
		{
			mAe[i].Stop ();
		}

		if (mGirlsList != null)
		{
			mGirlsList.Stop ();
		}

		if (mGirlsStatus != null)
		{
			mGirlsStatus.DispOff ();
		}

		if (mDropStatus != null)
		{
			mDropStatus.DispOff ();
		}
	}

	//-----------------------------------
	// ReadyAeにセット
	//-----------------------------------
	private void SetInfoToReadyAe (HoldGirl _girl)
	{
		// Fills the READY player for _girl and sets mCanRankUp. has_money starts true and turns
		// false when credits are below the price or any required material is missing or short, so
		// it covers both cost checks, while enabled is the level check.
		AePlayer ae = mAe[(int)AE.READY];

		bool enabled = false;
		bool has_money = false;

		// Portraits reload only when a different girl is chosen; tapping the same DUID again
		// reuses them.
		if (mRankUpGirl == null || mRankUpGirl.DUID != _girl.DUID)
		{
			if (mRankUpGirl != null)
			{
				// The previous girl's portrait layer is replaced by an empty layer before her
				// atlas is cleared.
				mAe[(int)AE.READY]["SGFull"] = new AeLayer();
				Loader.Atlas.Clear (OriginData.GirlsToFullAtlasId(mRankUpGirl.GID));
				DataVoices.Clear (mRankUpGirl.GID);
				Garrimex.Graphic.Clear();
				Garrimex.Memory.Clear();
			}
			mRankUpGirl = _girl;

			BaseLoader.EnableGauge = false;
			Loader.Atlas.CreateInsertAsync (OriginData.GirlsToFullAtlasId(mRankUpGirl.GID), delegate (Atlas atlas)
			{	// 立ち絵読み込み
				mAtlasSGFull = atlas;
				mAe[(int)AE.READY]["SGFull"] = mAtlasSGFull[0];
			}, true, true);
			// The evolved form's portrait is only stored here; EFFECT_FADE shows it after the
			// request succeeds.
			Loader.Atlas.CreateInsertAsync (OriginData.GirlsToFullAtlasId(mRankUpGirl.EvNextGID), delegate (Atlas atlas)
			{	// 立ち絵2読み込み
				mAtlasSGFullEvo = atlas;
			}, true, true);
		}

		DataGirl origin = OriginData.Girls[mRankUpGirl.GID];
		// Only the first evolution entry is read, for the level, price and three materials.
		GirlEvoData data = origin.EvoData [0];
		// E.g. level 29 with EvolutionLv 30 writes "29" to LvEvoR and blanks LvEvo; at level 30 or
		// above the two layers swap.
		if (mRankUpGirl.Level < data.EvolutionLv)
		{
			ae["LvEvoR"].String = mRankUpGirl.Level.ToString ();
			ae["LvEvo"].String = string.Empty;
		}
		else
		{
			ae["LvEvo"].String = mRankUpGirl.Level.ToString ();
			ae["LvEvoR"].String = string.Empty;
		}
		ae["EXP"].String = mRankUpGirl.Experience.ToString ();
		ae["SGName"].String = mRankUpGirl.Name;
		DataGirl evo_origin = OriginData.Girls[mRankUpGirl.EvNextGID];
		ae["SGEvolutionName"].String = evo_origin.Name;

		has_money = true;
		ae["Credits"].String = data.Price.ToString ();
		ae["Credits"].Color = UnityEngine.Color.white;
		// E.g. a price of 500 with 400 credits shows 500 in red and clears has_money.
		if (UserData.Root.Credit < data.Price)
		{
			ae["Credits"].Color = UnityEngine.Color.red;
			has_money = false;
		}

		mMatDic.Clear ();
		List<HoldMaterial> mat_list = UserData.Materials.GetHoldMaterials ((HoldMaterial a) => (a != null && 0 < a.Count));
		HoldMaterial[] mat_use = new HoldMaterial[MAT_MAX];		// 素材
		// Each held material with a count above zero is matched against the three required MIDs; a
		// material named in two slots fills both.
		for (int i = 0; i < mat_list.Count; i++)
		{
			if (!(string.IsNullOrEmpty (data.Item1)) && mat_list [i].MID == data.Item1)
			{
				mat_use [0] = mat_list [i];
				mMatDic.Add (0, mat_list [i]);
			}
			if (!(string.IsNullOrEmpty (data.Item2)) && mat_list [i].MID == data.Item2)
			{
				mat_use [1] = mat_list [i];
				mMatDic.Add (1, mat_list [i]);
			}
			if (!(string.IsNullOrEmpty (data.Item3)) && mat_list [i].MID == data.Item3)
			{
				mat_use [2] = mat_list [i];
				mMatDic.Add (2, mat_list [i]);
			}
		}

		mMIDList.Clear ();
		string[] evo_item_mid = new string[MAT_MAX];			// 進化に必要なアイテムのmid
		string[] evo_item_name = new string[MAT_MAX];			// 進化に必要なアイテム名
		evo_item_mid [0] = data.Item1;
		evo_item_mid [1] = data.Item2;
		evo_item_mid [2] = data.Item3;
		// Every slot adds its MID to mMIDList, empty or not, and a name is looked up only for real
		// MIDs, which later decides visibility. E.g. Item1 "A", Item2 "NONE", Item3 null gives A,
		// NONE and four nulls, with only the first icon shown.
		for (int i = 0; i < MAT_MAX; i++)
		{	// mid書き換え判断
			mMIDList.Add (evo_item_mid[i]);
			if (!string.IsNullOrEmpty (evo_item_mid[i]) && evo_item_mid[i] != "NONE")
			{
				evo_item_name[i] = OriginData.Materials[evo_item_mid[i]].Name;
			}
		}
		mUseMatCount [0] = data.ItemNum1;
		mUseMatCount [1] = data.ItemNum2;
		mUseMatCount [2] = data.ItemNum3;

		// 素材欄
		for (int i = 0; i < MAT_MAX; i++)
		{
			if (!string.IsNullOrEmpty (evo_item_name[i]))	// アイテム情報有の場合
			{
				// Copied so each lambda captures its own slot index rather than the shared loop
				// variable.
				int index = i;
				// Icon and frame stay hidden until the icon atlas arrives, which also keeps the
				// slot untappable in READY.
				ae["ItemIcon" + (i + 1).ToString()].Visible = false;
				ae["ItemIconFrame" + (i + 1).ToString()].Visible = false;
				BaseLoader.EnableGauge = false;
				Loader.Atlas.CreateAsync (OriginData.MaterialToIconPath (evo_item_mid[index]), (_icon) =>
				{	// アイコン画像を読み込む
					ae["ItemIcon" + (index + 1).ToString()] = _icon[0];
					ae["ItemIcon" + (index + 1).ToString()].Visible = true;
					ae["ItemIconFrame" + (index + 1).ToString()].Visible = true;
				}, true, true);

				ae["SlashMark" + (i + 1).ToString()].Visible = true;
				ae["Need_Num" + (i + 1)].String = mUseMatCount[i].ToString ();
				// The held count shows in red and blocks evolution when the material is absent or
				// below the need, e.g. need 3 holding 2 shows "2" in red.
				if (mat_use[i] == null)
				{
					ae["Possess_Num" + (i + 1)].String = "0";
					ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.red;
					has_money = false;
				}
				else if (mat_use[i].Count < mUseMatCount[i])
				{
					ae["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString ();
					ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.red;
					has_money = false;
				}
				else
				{
					ae["Possess_Num" + (i + 1)].String = mMatDic[i].Count.ToString ();
					ae["Possess_Num" + (i + 1)].Color = UnityEngine.Color.white;
				}
			}
			else
			{
				ae["ItemIconFrame" + (i + 1).ToString()].Visible = false;
				ae["ItemIcon" + (i + 1).ToString()].Visible = false;
				ae["SlashMark" + (i + 1).ToString()].Visible = false;
				ae["Need_Num" + (i + 1)].String = string.Empty;
				ae["Possess_Num" + (i + 1)].String = string.Empty;
			}
		}
		// The button art reports the level shortage first, then the cost shortage; RankUpBtn3
		// reuses the RankUpBtn1 sprite in every case.
		enabled = (mRankUpGirl.Level >= data.EvolutionLv);	// レベルの満足
		mCanRankUp = (enabled && has_money);				// 進化可能なフラグ
		if (!enabled)
		{
			ae["EvolutionBtnFont"] = mAtlas["RankUpBtnFont03"];		// 「レベルが足りません」テキスト
			ae["RankUpBtn1"] = mAtlas["RankUpBtn1_2"];				// 無効ボタン左部
			ae["RankUpBtn2"] = mAtlas["RankUpBtn2_2"];				// 無効ボタン右部
			ae["RankUpBtn3"] = mAtlas["RankUpBtn1_2"];				// 無効ボタン中部
		}
		else if (!has_money)
		{
			ae["EvolutionBtnFont"] = mAtlas["RankUpBtnFont04"];		// 「素材が足りません」テキスト
			ae["RankUpBtn1"] = mAtlas["RankUpBtn1_2"];				// 無効ボタン左部
			ae["RankUpBtn2"] = mAtlas["RankUpBtn2_2"];				// 無効ボタン右部
			ae["RankUpBtn3"] = mAtlas["RankUpBtn1_2"];				// 無効ボタン中部
		}
		else
		{
			ae["EvolutionBtnFont"] = mAtlas["EvolutionBtnFont01"];	// 「進化」テキスト
			ae["RankUpBtn1"] = mAtlas["RankUpBtn1_1"];				// 有効ボタン左部
			ae["RankUpBtn2"] = mAtlas["RankUpBtn2_1"];				// 有効ボタン右部
			ae["RankUpBtn3"] = mAtlas["RankUpBtn1_1"];				// 有効ボタン中部
		}

		// ステータス
		for (int i = 0; i < STATUS_NUM; i++)
		{
			// The current value is base plus bonus; its rank sprite name uses a two-digit rank,
			// e.g. rank 3 becomes StaRank03.
			int val = mRankUpGirl.DicStatus[mParamName[i]]() + mRankUpGirl.DicBonusStatus[mParamName[i]] ();
			ae[mParamName[i]].String = val.ToString ();
			ae[mParamName[i] + "Rank"] = mAtlas["StaRank" + GameCalc.GirlParameterRank (mParamName[i], val).ToString ("00")];

			// The after-evolution value and its arrow appear only when evolution is possible and
			// the value rises.
			int val_after = mRankUpGirl.DicEvoStatus[mParamName[i]] () + mRankUpGirl.DicBonusStatus[mParamName[i]] ();
			if (mCanRankUp && val_after > val)
			{
				ae["Evo" + mParamName[i]].String = val_after.ToString ();
				ae[mParamName[i] + "EvoArrow"].Visible = true;
			}
			else
			{
				ae["Evo" + mParamName[i]].String = string.Empty;
				ae[mParamName[i] + "EvoArrow"].Visible = false;
			}
		}
	}
}
