/*
 * Shows the roster room, a list of held girls where tapping or long-tapping a girl opens her
 * status view. The return button steps back from status to list, or from list to the lounge.
 * UpdateMain runs a small state machine over LIST and STATUS and draws both views every frame. The
 * return request arrives from StarLobby through ReturnEnd.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class Roster : BaseRoom {
	[SerializeField]
	StarLobby					mLobby;
	CommonListGirl				mGirlsList;
	GirlsStatus					mStatus;

	enum STATE {
		NONE,
		LIST,
		STATUS,
	}
	STATE						mState;
	/// <summary>
	/// Set by ReturnEnd and consumed by UpdateMain on a later frame.
	/// </summary>
	bool						mTapReturn;

	// 初期化
	protected override void Init() {
	}

	// 終了
	protected override void Quit() {
	}

	// ロビー
	protected override void UpdateMain() {
		if (IsActive) {
			switch (mState) {
			case STATE.NONE:
				break;
			case STATE.LIST:
				mGirlsList.Main();
				if (mTapReturn) {
					mTapReturn = false;
					// 0 is StarLobby.ROOM.LOUNGE.
					ChangeRoom = 0;
					IsActive = false;
				} else if (mGirlsList.TapGirl() != null) {
					CommonListGirl.GirlCell tapGirl = mGirlsList.TapGirl();
					// The status view gets the whole list and the tapped index, so it can step
					// between girls.
					mStatus.Girls = mGirlsList.GetGirlsArray();
					mStatus.Index = tapGirl.Index;
					mStatus.GirlLoadAsync(tapGirl.Girl.GID, null);
					mStatus.DispOn();
					mGirlsList.Stop();
					mState = STATE.STATUS;
				} else if (mGirlsList.LongTapGirl() != null) {
					CommonListGirl.GirlCell longTapGirl = mGirlsList.LongTapGirl();
					mStatus.Girls = mGirlsList.GetGirlsArray();
					mStatus.Index = longTapGirl.Index;
					mStatus.GirlLoadAsync(longTapGirl.Girl.GID, null);
					mStatus.DispOn();
					mGirlsList.Stop();
					mState = STATE.STATUS;
				}
				break;
			case STATE.STATUS:
				mStatus.Main();
				// A return is held back while the status view slides; the flag stays set and is
				// handled once sliding stops.
				if ( ! mStatus.IsSlide) {
					if (mTapReturn) {
						mTapReturn = false;
						mStatus.DispOff();
						// The list is rebuilt only when the status view changed girls' lock state
						// or gained stamina.
						if ((mStatus.LockChangeGirl.Count > 0) || mStatus.StaminaGained) {
							mGirlsList.ResetList();
						}
						mGirlsList.Play();
						mState = STATE.LIST;
					}
				}
				break;
			}
		}
		// Both views are drawn even while updates are inactive.
		if (mGirlsList != null) {
			mGirlsList.Disp();
		}
		if (mStatus != null) {
			mStatus.Disp();
		}
	}

	// リソース ロード
	public override void ResourceLoad() {
		mGirlsList = new CommonListGirl();

		mStatus = new GirlsStatus();
		mStatus.Load();
	}
	public override void ResourceDelete() {
		if (mGirlsList != null) {
			mGirlsList.Destroy();
			mGirlsList = null;
		}
		if (mStatus != null) {
			mStatus.Delete();
			mStatus = null;
		}
		BaseLoader.ClearAll(true);
	}

	// 開始
	public override void DispStart() {
		// Clears player and binary caches left by the previous room before this room builds its
		// list.
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		MainMenu.TEvParam("StarLobbyButton", "StarLobby", 0, true, true, true);
		MainMenu.TEvParam("ReturnButton", true, true, true);

		mGirlsList.Init("GirlsList");
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.DECIDE, false);
		mGirlsList.SetVisibleBottun(CommonListGirl.BUTTON.CANCEL, false);
		mGirlsList.SetHintText(OriginData.SysTexts["HINT_ROSTER_LIST"]);

		mStatus.Init();
		// Leaving for the shop goes through the lobby's scene change, with the loading screen.
		mStatus.JumpToStarBadgeShop = ()=> {
			ChangeScene = "StarBadgeShop";
			mLobby.UseLoader = true;
		};

		SetActive(true);
		mState = STATE.LIST;
		mGirlsList.Play();
	}

	// 終了
	public override void DispEnd() {
		SetActive(false);
		mGirlsList.Stop();
		mStatus.DispOff();
	}

	// 開始
	public override void UpdateStart() {
		IsActive = true;
		ChangeRoom = -1;
	}

	// 終了
	public override void UpdateEnd() {
		if (mGirlsList != null) {
			mGirlsList.Stop();
		}
		IsActive = false;
		ChangeRoom = -1;
	}

	// 戻る
	public override void ReturnEnd() {
		mTapReturn = true;
	}
}
