/*
 * A screen that lists the player's held girls who may be released, meaning those that are not
 * locked, not in a team and not the reserved girl. It lets the player long-tap a girl to open her
 * status view or tap one to confirm releasing her. UpdateMain runs a state machine each frame:
 * list, status loading and viewing, confirmation, server call, and then an in/text/loop/out
 * release animation with the girl's voice line. ResourceLoad must run before DispStart, because
 * DispStart uses the list it creates. ReturnEnd only raises mTapReturn, which the current state
 * consumes.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 解放
/// </summary>
public class Dismissal : BaseRoom {
	#region MonoBehaviour
	/// <summary>
	/// 開始
	/// </summary>
	protected override void Init() {
	}

	/// <summary>
	/// 終了
	/// </summary>
	protected override void Quit() {
	}

	/// <summary>
	/// 更新
	/// </summary>
	protected override void UpdateMain() {
		// Only state changes depend on IsActive; the Disp calls at the end of UpdateMain run every
		// frame regardless.
		if (IsActive) {
			switch (mState) {
			  case STATE.LIST:
				mGirlsList.Main();
				if (mTapReturn) {
					mTapReturn = false;
					ChangeRoom = 0;
					IsActive = false;
				} else if (mGirlsList.LongTapGirl() != null) {
					// The status view is created lazily: once it exists, a long tap opens it
					// directly; otherwise it is loaded here and LOAD_STATUS finishes the same
					// setup on a later frame.
					mLongTapGirl = mGirlsList.LongTapGirl();
					if (mGirlsStatus != null) {
						mState = STATE.STATUS;
						mGirlsList.Stop();
						mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
						mGirlsStatus.Index = mLongTapGirl.Index;
						mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID);
						mGirlsStatus.DispOn();
					} else {
						mGirlsStatus = new GirlsStatus();
						mGirlsStatus.Load();
						mState = STATE.LOAD_STATUS;
					}
				} else if (mGirlsList.TapGirl() != null) {
					// This is checked after the long tap, so a long tap wins when both are
					// reported on the same frame.
					mSelectGirl = mGirlsList.TapGirl().Girl;
					// If a message box is already showing, no new dialog is opened, but the state
					// still moves to CONF and waits on MessageBox.Tap.
					if (!MessageBox.DispOn) {
						MessageBox.PlayYesNo(string.Format(OriginData.SysTexts["DISMISSAL_CONF_TEXT"], mSelectGirl.Name), null, null);
						MessageBox.LabelYes = OriginData.SysTexts["YES"];
						MessageBox.LabelNo  = OriginData.SysTexts["NO"];
					}
					mGirlsList.Stop();
					mState = STATE.CONF;
				}
				break;
			  case STATE.LOAD_STATUS:
				if (mGirlsStatus.IsLoadComplete) {
					mState = STATE.STATUS;
					mGirlsList.Stop();
					mGirlsStatus.Init();
					mGirlsStatus.Girls = mGirlsList.GetGirlsArray();
					mGirlsStatus.Index = mLongTapGirl.Index;
					mGirlsStatus.GirlLoadAsync(mLongTapGirl.Girl.GID);
					mGirlsStatus.DispOn();
					// This callback is assigned only here, when the status view is first created,
					// and that same object is reused on later long taps.
					mGirlsStatus.JumpToStarBadgeShop = () => {
						ChangeScene = "StarBadgeShop";
						mLobby.UseLoader = true; // Use Loader.
					};
				}
				break;
			  case STATE.STATUS:
				mGirlsStatus.Main();
				if (!mGirlsStatus.IsSlide && mTapReturn) {
					mTapReturn = false;
					mGirlsStatus.DispOff();
					// The list is fetched again only when a lock or stamina changed, since locking
					// decides whether Predicate keeps a girl.
					if (mGirlsStatus.LockChangeGirl.Count > 0 || mGirlsStatus.StaminaGained) { // ロックがかわったし挨拶で疲労回復したよ
						mGirlsList.SetBaseList(UserData.Girls.GetHoldGirl(Predicate)); // 再取得
					}
					mGirlsList.Play();
					mState = STATE.LIST;
				}
				break;
			  case STATE.CONF:
				if (MessageBox.Tap == MessageBox.TAP.YES) {
					// The list stays stopped through the server call and the event; each path back
					// to LIST refills it and plays it again.
					mGirlsList.StopMaking();
					mState = STATE.START_SERVER;
				} else if (MessageBox.Tap == MessageBox.TAP.NO) {
					mGirlsList.Play();
					mState = STATE.LIST;
				}
				break;
			  case STATE.START_SERVER:
				if (!BaseLoader.IsBusy) {
					mState = STATE.SERVER;
					// LoadGirl reads mSelectGirl.GID, and the server callbacks set mSelectGirl to
					// null, so LoadGirl is called first.
					LoadGirl();
					ConnectServer(() => {
						MainMenu.EnableTap = true;
						mState = STATE.START_EVENT;
					});
				}
				break;
			  case STATE.SERVER:
				// SERVER waits without doing anything; the ConnectServer callback moves the state
				// to START_EVENT.
				break;
			  case STATE.START_EVENT:
				if (!BaseLoader.IsBusy) {
					// The message layer is cleared before "in" plays, so no text shows until
					// TextReader fills it.
					mAe[ (int)AE.EVENT ]["MessageText"].String = string.Empty;
					mAe[ (int)AE.EVENT ].Play("in");
					mState = STATE.EVENT_IN;
				}
				break;
			  case STATE.EVENT_IN:
				// Return at any event stage stops the animation, refetches the list without the
				// released girl, and frees her assets through ClearGirl.
				if (mTapReturn) {
					mTapReturn = false;
					mAe[ (int)AE.EVENT ].Stop();
					mGirlsList.SetBaseList( UserData.Girls.GetHoldGirl(Predicate) ); // 再取得
					mGirlsList.Play();
					ClearGirl();
					mState = STATE.LIST;
				} else if (Garrimex.Touch.End() || mAe[ (int)AE.EVENT ].EndFrame) {
					mAe[ (int)AE.EVENT ].Play("loop");
					// The line and voice are looked up by mDeleteGirlGid, which the server
					// callback set before clearing mSelectGirl.
					mTextReader = new TextReader(DataVoices.List[mDeleteGirlGid]["RBY_SG_RELEASE"].Text, 10.0f, mAe[ (int)AE.EVENT ]["MessageText"] as Garrimex.AeLayerText);
					VoicePlayer.Play(OriginData.GetVoicePath(DataVoices.List[mDeleteGirlGid]["RBY_SG_RELEASE"].Voice, mDeleteGirlGid), 0);
					mState = STATE.EVENT_TEXT;
				}
				break;
			  case STATE.EVENT_TEXT:
				mTextReader.Update();
				if (mTapReturn) {
					mTapReturn = false;
					mAe[ (int)AE.EVENT ].Stop();
					mGirlsList.SetBaseList( UserData.Girls.GetHoldGirl(Predicate) ); // 再取得
					mGirlsList.Play();
					ClearGirl();
					mState = STATE.LIST;
				} else if (Garrimex.Touch.End() || mTextReader.IsEnd) {
					mTextReader.Skip();
					mState = STATE.EVENT_LOOP;
				}
				break;
			  case STATE.EVENT_LOOP:
				if (mTapReturn) {
					mTapReturn = false;
					mAe[ (int)AE.EVENT ].Stop();
					mGirlsList.SetBaseList( UserData.Girls.GetHoldGirl(Predicate) ); // 再取得
					mGirlsList.Play();
					ClearGirl();
					mState = STATE.LIST;
				} else if (Garrimex.Touch.End()) {
					mAe[ (int)AE.EVENT ].Play("out");
					mState = STATE.EVENT_OUT;
				}
				break;
			  case STATE.EVENT_OUT:
				// Return, a touch, or the last frame of "out" each end the event the same way as
				// the early exits.
				if (mTapReturn || Garrimex.Touch.End() || mAe[ (int)AE.EVENT ].EndFrame) {
					mTapReturn = false;
					mAe[ (int)AE.EVENT ].Stop();
					mGirlsList.SetBaseList( UserData.Girls.GetHoldGirl(Predicate) ); // 再取得
					mGirlsList.Play();
					ClearGirl();
					mState = STATE.LIST;
				}
				break;
			}
		}
		// Null checks are needed because drawing runs even after ResourceDelete has set these
		// fields to null.
		if (mAe != null && mAe[ (int)AE.EVENT ] != null) mAe[ (int)AE.EVENT ].Disp();
		if (mGirlsList != null) mGirlsList.Disp();
		if (mGirlsStatus != null) mGirlsStatus.Disp();
	}
	#endregion

	#region privateMethod
	/// <summary>
	/// サーバ接続
	/// </summary>
	private void ConnectServer(System.Action _cb = null) {
		if (mSelectGirl != null) {
			MainMenu.EnableTap = false;
			// MainMenu taps stay disabled from here until the completion callback passed in by
			// UpdateMain turns them back on.
			BaseAPI.AddQueue(() => {
				WebAPI.Pilot.dismissal(mSelectGirl.DUID, () => {
					// The new ticket count comes from the server, and the difference is logged;
					// for example, 30 tickets before and a returned 40 adds 10 to VoteGetTimes.
					int moldTicket = UserData.Root.VoteTicket;
					UserData.Root.VoteTicket = BaseAPI.getInt(BaseAPI.DATA.POINT); // ポイント数
					int plusTicktet = UserData.Root.VoteTicket - moldTicket;
					UserData.ULog.Play["VoteGetTimes"] += plusTicktet; // ユーザーログ更新
					// The GID is kept after mSelectGirl is cleared so the event and ClearGirl can
					// still find this girl's voices and atlas.
					mDeleteGirlGid = mSelectGirl.GID;
					UserData.Girls.Delete(mSelectGirl.DUID); // adv.
					mSelectGirl = null;
					_cb();
				}, () => {
					// This other callback reads no server value: it adds a fixed 10 tickets and
					// then deletes the girl locally in the same way.
					UserData.Root.VoteTicket += 10;
					UserData.ULog.Play["VoteGetTimes"] += 10; // ユーザーログ更新
					mDeleteGirlGid = mSelectGirl.GID;
					UserData.Girls.Delete(mSelectGirl.DUID); // adv.
					mSelectGirl = null;
					_cb();
				});
			});
		}
	}

	/// <summary>
	/// 解放娘ロード
	/// </summary>
	private void LoadGirl() {
		// GirlsPos is reset to an empty layer so nothing is drawn there until the new atlas
		// arrives and replaces it.
		mAe[ (int)AE.EVENT ]["GirlsPos"] = new Garrimex.AeLayer();
		BaseLoader.EnableGauge = false;
		Loader.Atlas.CreateInsertAsync(OriginData.GirlsToFullAtlasId(mSelectGirl.GID), (Garrimex.Atlas atlas) => {
			mAe[ (int)AE.EVENT ]["GirlsPos"] = atlas[0];
		});
		DataVoices.LoadAsync(mSelectGirl.GID);
	}

	/// <summary>
	/// 解放娘破棄
	/// </summary>
	private void ClearGirl() {
		// This does nothing until a release has set mDeleteGirlGid, so an early return before any
		// release frees nothing.
		if (!string.IsNullOrEmpty(mDeleteGirlGid)) {
			Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mDeleteGirlGid));
			DataVoices.Clear(mDeleteGirlGid);
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
		}
	}
	#endregion

	#region Override
	/// <summary>
	/// リソース最初読み込み
	/// </summary>
	public override void ResourceLoad() {
		mGirlsList = new CommonListGirl();
		// The array is sized by AE.Length, and its EVENT slot stays null until the asynchronous
		// load completes.
		mAe = new Garrimex.AePlayer[ (int)AE.Length ];
		Loader.AePlayer.CreateAsync(
			"Ae/StarLobbyDismiss",
			"Atlas/StarLobbyDismiss",
			(Garrimex.AePlayer ae) => {
				mAe[ (int)AE.EVENT ] = ae;
			}
		);
	}

	/// <summary>
	/// リソース解放
	/// </summary>
	public override void ResourceDelete() {
		if (mAe != null) {
			for (int i = 0; i < mAe.Length; i++) {
				if (mAe[i] != null) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		if (mGirlsList != null) {
			mGirlsList.Destroy();
			mGirlsList = null;
		}
		if (mGirlsStatus != null) {
			mGirlsStatus.Delete();
			mGirlsStatus = null;
		}
		// A girl still selected here never finished her release, so the atlas and voices that
		// LoadGirl may have requested for her are freed.
		if (mSelectGirl != null) {
			Loader.Atlas.Clear(OriginData.GirlsToFullAtlasId(mSelectGirl.GID));
			DataVoices.Clear(mSelectGirl.GID);
			Garrimex.Graphic.Clear();
			Garrimex.Memory.Clear();
			mSelectGirl = null;
		}
		mLongTapGirl = null;
		mDeleteGirlGid = null;
		mTextReader = null;
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
	}

	/// <summary>
	/// 開始演出
	/// </summary>
	public override void DispStart() {
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		// DispStart resets all per-visit selection state and starts in LIST with a list filtered
		// by Predicate.
		MainMenu.TEvParam("StarLobbyButton", "StarLobby", 0, true, true, true);
		MainMenu.TEvParam("ReturnButton", true, true, true);
		mGirlsList.Init("GirlsDismissal");
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
		mGirlsList.SetHintText(OriginData.SysTexts["HINT_DISMISSAL_LIST"]);
		mGirlsList.SetBaseList( UserData.Girls.GetHoldGirl(Predicate) );
		mLongTapGirl = null;
		mSelectGirl = null;
		mDeleteGirlGid = null;
		SetActive(true);
		mState = STATE.LIST;
		mGirlsList.Play();
	}

	/// <summary>
	/// 終了演出
	/// </summary>
	public override void DispEnd() {
		SetActive(false);
		for (int i = 0; i < mAe.Length; i++) {
			mAe[i].Stop();
		}
		mGirlsList.Stop();
		if (mGirlsStatus != null) {
			mGirlsStatus.DispOff();
		}
	}

	/// <summary>
	/// 開始
	/// </summary>
	public override void UpdateStart() {
		IsActive   = true;
		// ChangeRoom stays -1 while the room is shown; UpdateMain sets it to 0 when return is
		// tapped in LIST.
		ChangeRoom = -1;
	}

	/// <summary>
	/// 終了
	/// </summary>
	public override void UpdateEnd() {
		if (mGirlsList != null) {
			mGirlsList.Stop();
		}
		IsActive   = false;
		ChangeRoom = -1;
	}

	/// <summary>
	/// Activeで戻るをタップしたとき
	/// </summary>
	public override void ReturnEnd() {
		// The flag stays set until a state that checks it runs and clears it.
		mTapReturn = true;
	}
	#endregion

	#region Predicate
	/// <summary>
	/// 解放 条件指定:ロックしていない and チームじゃない and 予約中じゃない
	/// </summary>
	private bool Predicate(HoldGirl a) {
		// The reserved girl is excluded by reference comparison, not by an ID.
		return a != null && !a.Lock && !a.IsTeam && a != UserData.Reserve.Girl;
	}
	#endregion

	#region privateState
	/// <summary>
	/// ステート
	/// </summary>
	enum STATE {
		/// <summary>
		/// NONE is held only until DispStart sets LIST.
		/// </summary>
		NONE,			// なし
		LIST,			// リスト
		LOAD_STATUS,	// ステータス ロード
		STATUS,			// ステータス
		CONF,			// 解放するかの確認
		START_SERVER,	// サーバアクセス開始
		SERVER,			// サーバアクセス
		START_EVENT,		// イベント開始
		EVENT_IN,		// イベント開始
		EVENT_TEXT,		// イベント テキスト
		EVENT_LOOP,		// イベント ループ
		EVENT_OUT,		// イベント終了
	};
	#endregion

	#region privateEnum
	/// <summary>
	/// アニメーションデータ
	/// </summary>
	enum AE {
		EVENT,			// 解放
		Length			// 総数
	}
	#endregion

	#region Variable
	/// <summary>
	/// It is used only by the status view's StarBadgeShop jump.
	/// </summary>
	[SerializeField]
	private StarLobby mLobby = null;	// インスペクタから代入

	// メンバー
	private CommonListGirl mGirlsList = null;	// リスト
	private CommonListGirl.GirlCell mLongTapGirl = null;		// ロングタップした娘
	private HoldGirl mSelectGirl = null;		// 選択した娘
	/// <summary>
	/// This outlives mSelectGirl so the release event and its cleanup can run after the server
	/// call.
	/// </summary>
	private string mDeleteGirlGid = null;		// 解放した娘のGID
	private GirlsStatus mGirlsStatus = null;	// 所持娘ステータス
	private STATE mState = STATE.NONE;			// ステート
	private bool mTapReturn = false;			// Activeで戻るをタップしたとき
	private TextReader mTextReader = null;		// テキスト用リーダー
	#endregion
}
