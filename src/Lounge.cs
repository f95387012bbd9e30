/*
 * Drives the lobby's home room. It picks one eligible held girl at random, or falls back to the
 * sub-captain when none qualify, and loads her full-body figure, lip sync and voices alongside the
 * button guide and message window. Each frame it turns a tap on a guide tap area into a room
 * change request. ResourceLoad fills the player slots and must run before DispStart, which wires
 * the figure and message window into the girls player and decides whether the galley button works.
 * Voice events open the message window, and UpdateMain closes it about a second after the voice
 * stops.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class Lounge : BaseRoom {
	private string				mGirl;

	/// <summary>
	/// Tap area names, matched by index to mRoom: a tap on mTap[i] requests mRoom[i], so both
	/// arrays must keep the same order and length.
	/// </summary>
	string[]					mTap = {
		"GirlsListTapArea",
		"GirlsDismissTapArea",
		"CookBtnTapArea",
		"PowerUpBtnTapArea",
		"RankUpBtnTapArea",
		"EvoLutionUpBtnTapArea",
	};

	StarLobby.ROOM[]			mRoom = {
		StarLobby.ROOM.ROSTER,
		StarLobby.ROOM.DISMISSAL,
		StarLobby.ROOM.GALLEY,
		StarLobby.ROOM.POWERUP,
		StarLobby.ROOM.RANKUP,
		StarLobby.ROOM.EVOLUTION,
	};

	/// <summary>
	/// False while a cooking effect is active or no eligible girl is held; UpdateMain then ignores
	/// the galley tap area.
	/// </summary>
	bool						mCookEnable;
	/// <summary>
	/// Seconds left before the message window plays its out animation; counts down only once
	/// mIsWinEnd is set.
	/// </summary>
	float						mWinEndCnt;
	bool						mIsWinEnd;

	enum AEDATA {
		GUIDE,
		GIRLS,
		GIRLBL,
		WINDOW,
		MAX,
	}
	GirlsLipSync				mLip;

	// 所持している育成可能な子からランダムに選ぶ
	void GirlsSelect() {
		// Eligible means any non-null held girl that is either not in a team or whose team is not
		// on probe.
		List<HoldGirl> girl = UserData.Girls.GetHoldGirl(
			 (a) => a != null && ( ! a.IsTeam || ! UserData.Teams[a.TeamNo].IsProbe ));
		if (girl.Count > 0) {
			// Range with int bounds excludes the upper bound, so with 3 girls rnd is 0, 1 or 2.
			int rnd = UnityEngine.Random.Range(0, girl.Count);
			mGirl = girl[rnd].GID;
		} else {
			// 基本的には男性キャラを選択
			mGirl = "SUBCAPTAIN";
		}
	}

	// 初期化
	protected override void Init() {
		mGirl = null;
	}

	// 終了
	protected override void Quit() {
		if (mGirl != null) {
			mGirl = null;
		}
	}

	// ロビー
	protected override void UpdateMain() {

		if (IsActive) {
			// タップ
			for (int i = 0; i < mRoom.Length; i++) {
				// The galley entry is skipped entirely when cooking is disabled, so its tap area
				// does nothing.
				if ((mRoom[i] == StarLobby.ROOM.GALLEY) && ! mCookEnable) {
					continue;
				}
				if (mAe[(int)AEDATA.GUIDE][mTap[i]].Tap) {
					TouchEffect.Se = "Se/sysse0002";
					// The ROOM value is stored as an int, which StarLobby reads back as the next
					// room; clearing IsActive stops further taps until updates restart.
					ChangeRoom = (int)mRoom[i];
					IsActive = false;
					break;
				}
			}

			// ボイス
			if (IsActive) {
				// Checked only if no room button was tapped this frame.
				if (mAe[(int)AEDATA.GIRLS]["TapArea"].Tap) {
					GirlsVoiceManager.Touch = true;
				}
			}
		}

		if (gameObject.activeSelf) {
			Garrimex.Graphic.SetLayer(Garrimex.Layer.MAIN);

			mAe[(int)AEDATA.GIRLS].Disp();
			// The lip sync overlay follows the position of the full-body figure player.
			mLip.X = mAe[(int)AEDATA.GIRLBL].X;
			mLip.Y = mAe[(int)AEDATA.GIRLBL].Y;
			mLip.Disp();
			mAe[(int)AEDATA.GUIDE].Disp();

			if (mAe[(int)AEDATA.WINDOW].Active) {
				// While the voice on channel 0 plays, nothing changes; once it stops, mIsWinEnd is
				// set, mWinEndCnt (1.0 s from EventAction) runs down, and the out animation plays
				// when it reaches zero.
				if (mIsWinEnd) {
					if (mWinEndCnt > 0) {
						mWinEndCnt -= Time.deltaTime;
						if (mWinEndCnt <= 0) {
							mAe[(int)AEDATA.WINDOW].Play("out");
						}
					}
				} else {
					if ( ! VoicePlayer.Active(0)) {
						mIsWinEnd = true;
					}
				}
			}
		}
	}

	// リソース ロード
	public override void ResourceLoad() {
		// One slot per AEDATA entry; each asynchronous load fills its slot from a callback, so a
		// slot stays null until its load finishes.
		mAe = new Garrimex.AePlayer[(int)AEDATA.MAX];
		for (int i = 0; i < mAe.Length; i++) {
			mAe[i] = null;
		}
		Loader.AePlayer.CreateAsync("Ae/StarLobbyButton", "Atlas/StarLobby", (ap) => {
			mAe[(int)AEDATA.GUIDE] = ap;
		});
		Loader.AePlayer.CreateAsync("Ae/StarLobbyGirls", "Atlas/StarLobby", (ap) => {
			mAe[(int)AEDATA.GIRLS] = ap;
		});
		Loader.AePlayer.CreateAsync("Ae/StarLobbyMessage", "Atlas/StarLobby", (ap) => {
			mAe[(int)AEDATA.WINDOW] = ap;
		});
		// Must run before the girl-specific loads below, which all use mGirl.
		GirlsSelect();
		Loader.AePlayer.CreateAsync(OriginData.GirlsToAe(mGirl, "GirlsFullBL", "FACE01"),
																		OriginData.GirlsToAtlas(mGirl, "GirlsFullBL"), (ap) => {
			mAe[(int)AEDATA.GIRLBL] = ap;
		});

		// ボイスを読み込む
		DataVoices.LoadAsync(mGirl);
		mLip = new GirlsLipSync();
		mLip.Load(mGirl);
	}
	public override void ResourceDelete() {
		// Voice data is released only for a selected girl other than the sub-captain fallback.
		if ((mGirl != null) && (mGirl != "SUBCAPTAIN")) {
			DataVoices.Clear(mGirl);
		}
		GirlsVoiceManager.Clear();
		if (mAe != null) {
			for (int i = 0; i < mAe.Length; i++) {
				if (mAe[i] != null) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
		mGirl = null;

		if (mLip != null) {
			mLip.Delete();
			mLip = null;
		}
		Loader.AePlayer.Clear();
		Loader.AeBinary.Clear(true);
		Loader.Atlas.Clear(true);
	}

	// 開始
	public override void DispStart() {
		MainMenu.TEvParam("StarLobbyButton", "StarLobby", 0, false, false, true);

		// Nests the figure and message window players inside layers of the girls player, so they
		// draw when that player draws.
		mAe[(int)AEDATA.GIRLS]["GirlsPos"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.GIRLBL]);
		mAe[(int)AEDATA.GIRLS]["MessagePos"] = new Garrimex.AeLayerAe(mAe[(int)AEDATA.WINDOW]);
		mAe[(int)AEDATA.WINDOW].Loop = false;

		GirlsVoiceManager.SetGirl(mGirl);
		GirlsVoiceManager.EnableAfk = true;
		GirlsVoiceManager.EnableTouch = true;
		// Each voice event shows its text, replays the window's in animation and restarts the
		// close sequence from the beginning.
		GirlsVoiceManager.EventAction = (text) => {
			mIsWinEnd = false;
			mWinEndCnt = 1.0f;
			mAe[(int)AEDATA.WINDOW]["MessageText"].String = text;
			mAe[(int)AEDATA.WINDOW].Play("in");
		};

		mAe[(int)AEDATA.GIRLBL].Play();
		mAe[(int)AEDATA.GIRLS].Play();

		mLip.Play();
		mAe[(int)AEDATA.GUIDE].Play();
        
		// An active cooking effect shows its name and effect and disables the galley; otherwise
		// the sub-captain fallback shows the no-girl text and disables the galley; otherwise the
		// galley is enabled with both panels hidden.
		if (UserData.Root.CookingActive.CheckActive(false)) {
			// 調理支援が設定されている場合
			mAe[(int)AEDATA.GUIDE]["CookEffectFont"].Visible = true;
			mAe[(int)AEDATA.GUIDE]["CookEffectWindow"].Visible = true;
			mAe[(int)AEDATA.GUIDE]["CookingNameText"].String = UserData.Root.CookingActive.Name;
			mAe[(int)AEDATA.GUIDE]["CookingNameText"].Environment.EdgeTable = null;
			mAe[(int)AEDATA.GUIDE]["CookingEffectText"].String = UserData.Root.CookingActive.EffectText;
			mAe[(int)AEDATA.GUIDE]["CookingEffectText"].Environment.EdgeTable = null;

			mAe[(int)AEDATA.GUIDE]["NoGirlsWindow"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["NoGirlsText"].String = string.Empty;

			mCookEnable = false;
		} else if (mGirl == "SUBCAPTAIN") {
			mAe[(int)AEDATA.GUIDE]["CookEffectFont"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["CookEffectWindow"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["CookingNameText"].String = string.Empty;
			mAe[(int)AEDATA.GUIDE]["CookingNameText"].Environment.EdgeTable = null;
			mAe[(int)AEDATA.GUIDE]["CookingEffectText"].String = string.Empty;

			mAe[(int)AEDATA.GUIDE]["NoGirlsWindow"].Visible = true;
			mAe[(int)AEDATA.GUIDE]["NoGirlsText"].String = OriginData.SysTexts["COOK_NO_GIRL_TEXT"];
			mAe[(int)AEDATA.GUIDE]["NoGirlsText"].Environment.EdgeTable = null;

			mCookEnable = false;
		} else {
			mAe[(int)AEDATA.GUIDE]["CookEffectFont"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["CookEffectWindow"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["CookingEffectText"].String = string.Empty;
			mAe[(int)AEDATA.GUIDE]["NoGirlsWindow"].Visible = false;
			mAe[(int)AEDATA.GUIDE]["NoGirlsText"].String = string.Empty;

			mCookEnable = true;
		}
		SetActive(true);
	}

	// 終了
	public override void DispEnd() {
		SetActive(false);
		mAe[(int)AEDATA.GUIDE].Stop();
		mAe[(int)AEDATA.GIRLS].Stop();
		mAe[(int)AEDATA.WINDOW].Stop();
	}

	// 開始
	public override void UpdateStart() {
		IsActive = true;
		// -1 matches StarLobby.ROOM.NONE, meaning no room change is requested.
		ChangeRoom = -1;
	}

	// 終了
	public override void UpdateEnd() {
		IsActive = false;
		ChangeRoom = -1;
	}
}
