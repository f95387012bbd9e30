/*
 * Shows the post-battle arena result as three panels in sequence: rating change, experience gain,
 * then item and robot drops. Start requests the shared assets, has each panel load its own, and
 * queues ServerConnecting. ServerConnecting's callback passes the server's result values to each
 * panel's SetData. Init links each panel to the shared next button and to an end callback that
 * moves to the next panel via ChangeUI. The last panel's callback runs GameEnd, which picks the
 * following scene. Each frame, Game drives only the current panel through GameFunc, while Disp
 * draws the background, title and that panel.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using Dalrenex;
using Garrimex;

//--------------------------------------------------
//バトル後のデータ取得処理から抜け出す前にnullにしてしません。
//--------------------------------------------------
public class VRBattleResult : IVRBattle {
	//========================================
	public static UserOpponentData sUserOpponentData = null;
	/// <summary>
	/// Set by other code before this scene runs: UIRating.Init reads the enemy's name, level and
	/// rank from sEnemyOpponentData, and UIExp.Init reads sUserOpponentData.TeamNo, so a null entry
	/// fails there.
	/// </summary>
	public static OpponentData sEnemyOpponentData = null;

	enum AE {
		BG,
		TITLE,
		NEXT,
		Length
	}
	/// <summary>
	/// Slots for background, title and next-button players, filled by Start's async loads and
	/// indexed by the outer AE enum.
	/// </summary>
	AePlayer[] mAe = new AePlayer[(int)AE.Length];

	//========================================
	abstract class UIBase {
		/// <summary>
		/// The shared next-button player that the outer class passes in through Init; panels toggle
		/// its "NextBtn" layer to show when a tap will advance.
		/// </summary>
		protected AePlayer mAeNextBtn;

		/// <summary>
		/// The current phase of the panel; each panel's Game calls it once per frame, and phases
		/// hand over by assigning the next phase or null.
		/// </summary>
		protected Action GameFunc;
		/// <summary>
		/// Called once when the panel's last phase sees a tap; the outer class uses it to switch to
		/// the next panel.
		/// </summary>
		protected Action OnEnd;

		public abstract void Load();
		public abstract void Delete();

		public abstract void Play();
		public abstract void Disp();
		public abstract void Game();

		/// <summary>
		/// Must run after Load's assets exist, because the overrides call this first and then
		/// dereference the loaded players.
		/// </summary>
		public virtual void Init(AePlayer ae_next_btn, Action onEnd) {
			mAeNextBtn = ae_next_btn;
			OnEnd = onEnd;
		}
	}
	/// <summary>
	/// The panel that Disp draws and whose Game is installed as the outer GameFunc; set only by
	/// ChangeUI.
	/// </summary>
	UIBase mUIBase;

	//========================================
	class UIRating : UIBase {
		/// <summary>
		/// Layers of the rating panel: the status flow base, the gauge mounted into it, and a rank
		/// effect chosen by battle evaluation.
		/// </summary>
		enum AE {
			BASE,
			GAUGE,
			RANK,
			Length
		}
		AePlayer[] mAe = new AePlayer[(int)AE.Length];
		/// <summary>
		/// Ten gauge chips; the first Battle.ResultGauge of them count as filled and the rest use
		/// the alternate texture set in Init.
		/// </summary>
		AePlayer[] mAeGaugeChip = new AePlayer[10];
		BattleCommonUI.BaseWindow[] mAllyHpWindow = new BattleCommonUI.BaseWindow[6];
		BattleCommonUI.BaseWindow[] mEnemyHpWindow = new BattleCommonUI.BaseWindow[6];

		/// <summary>
		/// Eight place values from 1 to 10000000 give an eight-digit display, which is why SetData
		/// clamps ratings to 99999999.
		/// </summary>
		Dalrenex.Utility.NumberAtlas mUserRatingNumberAtlas = new Dalrenex.Utility.NumberAtlas("RatingPoint",
			"UserRatingPoint_Num", new string[8] {
				"1",
				"10",
				"100",
				"1000",
				"10000",
				"100000",
				"1000000",
				"10000000",
			});
		Dalrenex.Utility.NumberAtlas mEnemyRatingNumberAtlas = new Dalrenex.Utility.NumberAtlas("RatingPoint",
			"EnemyRatingPoint_Num", new string[8] {
				"1",
				"10",
				"100",
				"1000",
				"10000",
				"100000",
				"1000000",
				"10000000",
			});
		int mUserRatingNow;
		int mUserRatingAdd;
		int mUserRatingNew;
		int mEnemyRatingNow;
		int mEnemyRatingAdd;
		int mEnemyRatingNew;
		int mUserRank;
		/// <summary>
		/// Index 0 counts filled chips up from 0 and index 1 counts the remaining chips down from
		/// 10; both stop at Battle.ResultGauge.
		/// </summary>
		int[] mChipCount = new int[2] { 0, 10 };//成長、劣化
		/// <summary>
		/// Seconds between two chip plays on the same side; the up and down sides each keep their
		/// own timer in mChipTime.
		/// </summary>
		float CHIP_TIME = 0.1f;//ゲージチップを出す間隔
		float[] mChipTime = new float[2];
		/// <summary>
		/// Progress from 0 to 1 of the rating count-up; it rises by frame time, so the count takes
		/// about one second unless a tap sets it to 1.
		/// </summary>
		float mRatingTime;
		/// <summary>
		/// In/loop sequencers updated every frame by Game; new ones are added at each phase and
		/// none are removed until Delete.
		/// </summary>
		List<Dalrenex.Utility.AeInLoop> mAeInLoop = new List<Dalrenex.Utility.AeInLoop>();

		Sound.Player mSeRatingAdd;
		/// <summary>
		/// Set in Init when either rating changes; only then does the rating phase start the
		/// looping count sound.
		/// </summary>
		bool mSeRatingAddOn;

		public UIRating() {
		}

		public override void Load() {
			// Each CreateAsync callback stores its player in a fixed slot, so Init depends on
			// every callback having already run.
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultStatusFlow", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.BASE] = ae;
			});
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGage", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.GAUGE] = ae;
			});
			// The rank effect asset name ends in Battle.ResultEval, so each evaluation result
			// loads its own animation.
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResult" + Battle.ResultEval, "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.RANK] = ae;
			});
			for (int i = 0; i < mAeGaugeChip.Length; i++) {
				// Copying i is needed because the callback may run after the loop; capturing i
				// itself would make every callback see the final value, 10.
				var temp_i = i;
				Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGageChips", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
					mAeGaugeChip[temp_i] = ae;
				});
			}
			for (int i = 0; i < 6; i++) {
				// Allies are counted by IsActive and enemies by a non-null Girl; inactive slots
				// stay null, and Init and Play skip them.
				if (Battle.User.Unit[i].IsActive()) {
					if (i == 0) {
						mAllyHpWindow[i] = new BattleCommonUI.BattleHpWinBig_Girls(Battle.User.Unit[i]);
					} else {
						mAllyHpWindow[i] = new BattleCommonUI.BattleHpWin_Girls(Battle.User.Unit[i]);
					}
					mAllyHpWindow[i].Load();
				}
				if (Battle.Enemy.Unit[i].Girl != null) {
					if (i == 0) {
						mEnemyHpWindow[i] = new BattleCommonUI.BattleHpWinBig_Enemy(Battle.Enemy.Unit[i]);
					} else {
						mEnemyHpWindow[i] = new BattleCommonUI.BattleHpWin_Enemy(Battle.Enemy.Unit[i]);
					}
					mEnemyHpWindow[i].Load();
				}
			}
		}

		/// <summary>
		/// Each array is null-checked, emptied and then nulled, so slots that never loaded are
		/// skipped and a second call does nothing.
		/// </summary>
		public override void Delete() {
			if (mAe != null) {
				for (int i = 0; i < mAe.Length; i++) {
					if (mAe[i] != null) {
						mAe[i].Delete();
						mAe[i] = null;
					}
				}
				mAe = null;
			}
			if (mAeGaugeChip != null) {
				for (int i = 0; i < mAeGaugeChip.Length; i++) {
					if (mAeGaugeChip[i] != null) {
						mAeGaugeChip[i].Delete();
						mAeGaugeChip[i] = null;
					}
				}
				mAeGaugeChip = null;
			}
			if (mAllyHpWindow != null) {
				for (int i = 0; i < mAllyHpWindow.Length; i++) {
					if (mAllyHpWindow[i] != null) {
						mAllyHpWindow[i].Delete();
						mAllyHpWindow[i] = null;
					}
				}
				mAllyHpWindow = null;
			}
			if (mEnemyHpWindow != null) {
				for (int i = 0; i < mEnemyHpWindow.Length; i++) {
					if (mEnemyHpWindow[i] != null) {
						mEnemyHpWindow[i].Delete();
						mEnemyHpWindow[i] = null;
					}
				}
				mEnemyHpWindow = null;
			}
			mUserRatingNumberAtlas = null;
			mEnemyRatingNumberAtlas = null;
			if (mAeInLoop != null) {
				mAeInLoop.Clear();
				mAeInLoop = null;
			}
		}

		/// <summary>
		/// Stores the server's ratings and deltas; SetData must run before Init, which shows the
		/// current values and the signed deltas.
		/// </summary>
		public void SetData(int user_rating_now, int user_rating_add, int enemy_rating_now,
							int enemy_rating_add, int user_rank) {
			mUserRatingNow = user_rating_now;
			mUserRatingAdd = user_rating_add;
			// The new rating is clamped to 0–99999999; for example, 150 with a delta of -200 gives
			// 0, not -50.
			mUserRatingNew = Mathf.Clamp(user_rating_now + user_rating_add, 0, 99999999);
			mEnemyRatingNow = enemy_rating_now;
			mEnemyRatingAdd = enemy_rating_add;
			mEnemyRatingNew = Mathf.Clamp(enemy_rating_now + enemy_rating_add, 0, 99999999);
			// A rank below 1 is replaced by 1000000 before ToRankText formats it.
			mUserRank = user_rank < 1 ? 1000000 : user_rank;
		}

		Atlas mAtlas;
		public override void Init(AePlayer ae_next_btn, Action onEnd) {
			base.Init(ae_next_btn, onEnd);

			// Init loads this atlas synchronously; the chip texture swap and the rating digits
			// read from it.
			mAtlas = Loader.Atlas.Create("Atlas/Arena/ArenaResult", true, true);

			//	戦闘ステータス-ゲージをADD
			mAe[(int)AE.BASE]["GagePos"] = new AeLayerAe(mAe[(int)AE.GAUGE]);
			//	ゲージチップ1～10をマウント
			for (int i = 0; i < mAeGaugeChip.Length; i++) {
				// Chip i is mounted on layer GageChips01 through GageChips10, because "00" pads
				// the 1-based index to two digits.
				mAe[(int)AE.GAUGE]["GageChips" + (i + 1).ToString("00")] = new AeLayerAe(mAeGaugeChip[i]);

				// With ResultGauge 7, chips 0–6 keep their texture and chips 7–9 switch to
				// GageChip02.
				if (Battle.ResultGauge <= i) {
					mAeGaugeChip[i]["ChipAdd"].Texture = mAtlas["GageChip02"];
					mAeGaugeChip[i]["ChipBase"].Texture = mAtlas["GageChip02"];
				}
			}

			// Slot 0 of both HP window arrays is used without a null check, so both lead units
			// must have been loaded in Load.
			mAllyHpWindow[0].Init();
			mAe[(int)AE.BASE]["HpGirlsBig"] = new AeLayerAe(mAllyHpWindow[0].Ae);
			mEnemyHpWindow[0].Init();
			mAe[(int)AE.BASE]["HpEnemyBig"] = new AeLayerAe(mEnemyHpWindow[0].Ae);
			// ix and ei count only occupied slots. If ally slots 2 and 4 alone are filled, they
			// mount on HpGirls1 and HpGirls2 with no gap.
			for (int i = 1, ix = 1, ei = 1; i < 6; i++) {
				if (mAllyHpWindow[i] != null) {
					mAllyHpWindow[i].Init();
					mAe[(int)AE.BASE]["HpGirls" + ix] = new AeLayerAe(mAllyHpWindow[i].Ae);
					ix++;
				}
				if (mEnemyHpWindow[i] != null) {
					mEnemyHpWindow[i].Init();
					mAe[(int)AE.BASE]["HpEnemy" + ei] = new AeLayerAe(mEnemyHpWindow[i].Ae);
					ei++;
				}
			}

			//	プレイヤーレベル・名前
			mAe[(int)AE.BASE]["UserName"].String = UserData.Root.UserName;
			// Both level labels use the same system format text; only the value differs between
			// user and enemy.
			mAe[(int)AE.BASE]["UserLevel"].String =
				string.Format(OriginData.SysTexts["PROBE_REPORT_USER_LV"], UserData.Root.UserLevel);

			//	相手・名前
			mAe[(int)AE.BASE]["EnemyName"].String = VRBattleResult.sEnemyOpponentData.Name;
			mAe[(int)AE.BASE]["EnemyLevel"].String =
				string.Format(OriginData.SysTexts["PROBE_REPORT_USER_LV"], VRBattleResult.sEnemyOpponentData.Level);

			//	プレイヤーアリーナランク
			mAe[(int)AE.BASE]["UserArenaRnak"].String =
				string.Format(OriginData.SysTexts["VRMISSION_RANK"], GameCalc.ToRankText(mUserRank));
			mAe[(int)AE.BASE]["EnemyArenaRnak"].String =
				string.Format(OriginData.SysTexts["VRMISSION_RANK"], GameCalc.ToRankText(VRBattleResult.sEnemyOpponentData.Rank));

			//	レーティング
			mAe[(int)AE.BASE]["RatingPoint1"].String = OriginData.SysTexts["VRMISSION_TOP_RATING"];
			mAe[(int)AE.BASE]["RatingPoint2"].String = OriginData.SysTexts["VRMISSION_TOP_RATING"];
			// Exactly one of up/down is set per side, and neither is set for a zero delta; the
			// flags then drive the arrow and effect layers below.
			bool user_rating_up = false;
			bool user_rating_down = false;
			bool enemy_rating_up = false;
			bool enemy_rating_down = false;
			if (mUserRatingAdd == 0) {
				mAe[(int)AE.BASE]["UserRatingPointUp"].String = string.Empty;//非表示
			} else if (0 < mUserRatingAdd) {
				mAe[(int)AE.BASE]["UserRatingPointUp"].String = "+" + Dalrenex.Utility.ToRatingText(mUserRatingAdd);
				user_rating_up = true;
				mSeRatingAddOn = true;
			} else {
				// A negative delta is negated so the Down label shows its size after a "-" sign;
				// -30 is shown as "-" plus the text for 30.
				mAe[(int)AE.BASE]["UserRatingPointDown"].String = "-" + Dalrenex.Utility.ToRatingText(-mUserRatingAdd);
				user_rating_down = true;
				mSeRatingAddOn = true;
			}
			if (mEnemyRatingAdd == 0) {
				mAe[(int)AE.BASE]["EnemyRatingPointUp"].String = string.Empty;//非表示
			} else if (0 < mEnemyRatingAdd) {
				mAe[(int)AE.BASE]["EnemyRatingPointUp"].String = "+" + Dalrenex.Utility.ToRatingText(mEnemyRatingAdd);
				enemy_rating_up = true;
				mSeRatingAddOn = true;
			} else {
				mAe[(int)AE.BASE]["EnemyRatingPointDown"].String = "-" + Dalrenex.Utility.ToRatingText(-mEnemyRatingAdd);
				enemy_rating_down = true;
				mSeRatingAddOn = true;
			}
			// Each arrow and its effect share one flag, so for each side they show or hide
			// together.
			mAe[(int)AE.BASE]["UserRatingUp"].Visible = user_rating_up;
			mAe[(int)AE.BASE]["UserRatingUpEf"].Visible = user_rating_up;
			mAe[(int)AE.BASE]["UserRatingDown"].Visible = user_rating_down;
			mAe[(int)AE.BASE]["UserRatingDownEf"].Visible = user_rating_down;
			mAe[(int)AE.BASE]["EnemyRatingUp"].Visible = enemy_rating_up;
			mAe[(int)AE.BASE]["EnemyRatingUpEf"].Visible = enemy_rating_up;
			mAe[(int)AE.BASE]["EnemyRatingDown"].Visible = enemy_rating_down;
			mAe[(int)AE.BASE]["EnemyRatingDownEf"].Visible = enemy_rating_down;

			// The digits start at the pre-battle ratings; Game_RatingPoint later counts them to
			// the new values.
			mUserRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
									   mUserRatingNow);
			mEnemyRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
										mEnemyRatingNow);
		}
		/// <summary>
		/// The phase chain is BASE in/loop, gauge in/loop, Game_Gauge, rank effect, Game_Rank,
		/// rating count-up, Game_RatingPoint, Game_End. The next button stays hidden until the rank
		/// effect has played.
		/// </summary>
		public override void Play() {
			mAeNextBtn["NextBtn"].Visible = false;//戦績ボタンを非表示
			// The gauge phase is nested inside the base sequencer's callback, so Game_Gauge can
			// only start after that callback and then the Gage_in callback have run.
			mAeInLoop.Add(new Dalrenex.Utility.AeInLoop(mAe[(int)AE.BASE], "in", "loop", delegate() {
				mAe[(int)AE.GAUGE].Play();
				mAeInLoop.Add(new Dalrenex.Utility.AeInLoop(mAe[(int)AE.BASE], "Gage_in", "Gage_loop", delegate() {
					GameFunc = Game_Gauge;
				}));
			}));
			// HP windows for occupied slots start at once, alongside the base intro.
			for (int i = 0; i < 6; i++) {
				if (mAllyHpWindow[i] != null) {
					mAllyHpWindow[i].Ae.Play();
				}
				if (mEnemyHpWindow[i] != null) {
					mEnemyHpWindow[i].Ae.Play();
				}
			}
		}
		/// <summary>
		/// The rank player is drawn from the start, but it is played only through the sequencer
		/// that Game_Gauge adds.
		/// </summary>
		public override void Disp() {
			mAeNextBtn.Disp();
			mAe[(int)AE.BASE].Disp();
			mAe[(int)AE.RANK].Disp();
		}
		/// <summary>
		/// The phase runs before the sequencers, so a phase that adds a sequencer has it updated in
		/// the same frame.
		/// </summary>
		public override void Game() {
			if (GameFunc != null) {
				GameFunc();
			}
			// Indexing reads Count on each pass, so a sequencer that a callback adds during this
			// loop is also updated in this frame.
			for (int i = 0; i < mAeInLoop.Count; i++) {
				mAeInLoop[i].Update();
			}
		}
		/// <summary>
		/// Both sides fill at once, one chip per CHIP_TIME each. With ResultGauge 7, side 0 plays
		/// chips 0–6 and side 1 plays 9, 8, 7. The timers start at 0, so the first chip on each
		/// side plays on the first frame.
		/// </summary>
		void Game_Gauge() {
			bool end = true;
			if (mChipCount[0] < Battle.ResultGauge) {
				if (mChipTime[0] <= 0) {
					var i = mChipCount[0];
					mAeGaugeChip[i].Play();
					mAeGaugeChip[i].Loop = false;
					mChipCount[0]++;
					mChipTime[0] = CHIP_TIME;
				} else {
					mChipTime[0] -= Time.deltaTime;
				}
				end = false;
			}
			// The down side plays chip index mChipCount[1] - 1, so it starts with the last chip
			// and moves toward the gauge value.
			if (Battle.ResultGauge < mChipCount[1]) {
				if (mChipTime[1] <= 0) {
					var i = mChipCount[1] - 1;
					mAeGaugeChip[i].Play();
					mAeGaugeChip[i].Loop = false;
					mChipCount[1]--;
					mChipTime[1] = CHIP_TIME;
				} else {
					mChipTime[1] -= Time.deltaTime;
				}
				end = false;
			}
			// end stays true only once neither side has chips left; the result jingle and voice
			// then play once, because GameFunc is cleared.
			if (end) {
				// Evaluations at or better than A play the win voice, C or worse play the lose
				// voice, and anything between plays neither.
				if (Battle.ResultEval <= RESULT.A) {
					SePlayer.Play("Se/jingle0004", Sound.Priority.Min, 1.0f);
					SoundUtil.PlaySysVoice("RES_WIN");
				} else if (RESULT.C <= Battle.ResultEval) {
					SePlayer.Play("Se/jingle0004", Sound.Priority.Min, 1.0f);
					SoundUtil.PlaySysVoice("RES_LOSE");
				}

				// Clearing the phase stops re-entry while the rank sequencer runs; its callback
				// shows the next button and installs Game_Rank.
				GameFunc = null;
				//	アリーナランクアップエフェクト再生
				mAeInLoop.Add(new Dalrenex.Utility.AeInLoop(mAe[(int)AE.RANK], "in", "loop", delegate() {
					mAeNextBtn["NextBtn"].Visible = true;//戦績ボタンを表示
					GameFunc = Game_Rank;
				}));
			} else if (Garrimex.Touch.CheckTap()) {
				// A tap plays every chip not yet active; setting both counters to ResultGauge
				// makes the next frame take the end branch.
				for (int i = 0; i < mAeGaugeChip.Length; i++) {
					if (!mAeGaugeChip[i].Active) {
						mAeGaugeChip[i].Play();
						mAeGaugeChip[i].Loop = false;
					}
				}
				mChipCount[0] = Battle.ResultGauge;
				mChipCount[1] = Battle.ResultGauge;
			}
		}
		/// <summary>
		/// Waits for a tap on the rank screen, then stops the rank effect, hides the next button
		/// and sequences the rating display.
		/// </summary>
		void Game_Rank() {
			if (Garrimex.Touch.CheckTap()) {
				Dalrenex.Utility.PlayTapSe("Se/sysse0002");
				mAe[(int)AE.RANK].Stop();
				mAeNextBtn["NextBtn"].Visible = false;//戦績ボタンを非表示
				GameFunc = null;
				// The looping sound starts in the callback, so it covers only the count-up and not
				// the intro.
				mAeInLoop.Add(new Dalrenex.Utility.AeInLoop(mAe[(int)AE.BASE], "RatingPoint_in", "RatingPoint_loop", delegate() {
					if (mSeRatingAddOn) {
						mSeRatingAdd = SePlayer.Play("Se/sysse0044", Sound.Priority.Normal, 1.0f, true);
					}
					GameFunc = Game_RatingPoint;
				}));
			}
		}
		/// <summary>
		/// Count-up phase: lerps both displayed ratings from old to new, or jumps to the final
		/// values on a tap.
		/// </summary>
		void Game_RatingPoint() {
			if (Garrimex.Touch.CheckTap()) {
				mRatingTime = 1.0f;
			}

			// A tap sets the time to 1, so the final-value branch runs in this same frame.
			bool end = (1.0f <= mRatingTime);
			if (end) {
				mUserRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
										   mUserRatingNew);
				mEnemyRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
											mEnemyRatingNew);
				if (mSeRatingAdd != null) {
					mSeRatingAdd.Stop(0.0f);
					mSeRatingAdd = null;
				}
				GameFunc = Game_End;

			} else {
				//	レーティングが上下したして表示
				int next_rating = (int)Mathf.Lerp(mUserRatingNow, mUserRatingNew, mRatingTime);
				// Lerp truncates toward zero; at time 0.5, a change from 1000 to 1200 shows 1100.
				int enemy_next_rating = (int)Mathf.Lerp(mEnemyRatingNow, mEnemyRatingNew, mRatingTime);
				mUserRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
										   next_rating);
				mEnemyRatingNumberAtlas.Set(mAe[(int)AE.BASE], mAtlas,
											enemy_next_rating);

				// Time is added after drawing, so the frame that reaches 1 still shows an
				// in-between value, and the next frame shows the final one.
				mRatingTime += Time.deltaTime;
			}
		}
		/// <summary>
		/// OnEnd is nulled after its call, so it runs at most once even if this method is entered
		/// again.
		/// </summary>
		void Game_End() {
			if (Garrimex.Touch.CheckTap()) {
				Dalrenex.Utility.PlayTapSe("Se/sysse0002");
				GameFunc = null;
				if (OnEnd != null) {
					OnEnd();
					OnEnd = null;
				}
			}
		}
	}
	/// <summary>
	/// The rating panel is shown first; Init passes it a callback that switches to mUIExp.
	/// </summary>
	UIRating mUIRating = new UIRating();

	//========================================
	class UIExp : UIBase {
		/// <summary>
		/// Layers of the experience panel: the base with MVP art, the flow holding the unit cells,
		/// and the user rank-up effect.
		/// </summary>
		enum AE {
			BASE,
			FLOW,
			USERRANKUP,
			Length
		}
		AePlayer[] mAe = new AePlayer[(int)AE.Length];
		/// <summary>
		/// Cells are indexed by unit slot; inactive slots and planet units stay null.
		/// </summary>
		BattleResult.ExpCellGirls[] mExpCellGirls = new BattleResult.ExpCellGirls[6];
		/// <summary>
		/// True when the server's friend holder maximum rose; it controls the friend-up layers in
		/// the rank-up effect.
		/// </summary>
		bool IsFrienMaxUp;
		int mGetExp;
		BattleResult.ExpCellUser mExpCellUser;
		List<Dalrenex.Utility.AeInLoop> mAeInLoop = new List<Dalrenex.Utility.AeInLoop>();
		Sound.Player mSe;

		public UIExp() {
		}

		/// <summary>
		/// The MVP portrait atlas and voices load only when an MVP exists; otherwise Init leaves
		/// GirlsFull unset.
		/// </summary>
		public override void Load() {
			if (Battle.MVPGirl != null) {
				Loader.Atlas.CreateAsync(OriginData.GirlsToFullAtlasId(Battle.MVPGirl.GID), delegate(Atlas atlas) {
					mMvpGirlAtlas = atlas;
				}, true, true);
				DataVoices.LoadAsync(Battle.MVPGirl.GID);
			}
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGirlsExp", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.BASE] = ae;
			});
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGirlsExpFlow", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.FLOW] = ae;
			});
			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultUserRankUp", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.USERRANKUP] = ae;
			});

			for (int i = 0; i < mExpCellGirls.Length; i++) {
				var unit = Battle.User.Unit[i];
				if (unit.IsActive() == false) {
					continue;
				}
				// Planet units get no experience cell.
				if (unit.IsPlanet) {
					continue;
				}
				mExpCellGirls[i] = new BattleResult.ExpCellGirls(unit);
				mExpCellGirls[i].Load("Ae/Arena/ArenaResultGirlsExpCell", "Atlas/Arena/ArenaResult");
			}
		}

		public override void Delete() {
			if (mAe != null) {
				for (int i = 0; i < mAe.Length; i++) {
					if (mAe[i] != null) {
						mAe[i].Delete();
						mAe[i] = null;
					}
				}
				mAe = null;
			}
			mExpCellUser = null;
			if (mExpCellGirls != null) {
				for (int i = 0; i < mExpCellGirls.Length; i++) {
					if (mExpCellGirls[i] != null) {
						mExpCellGirls[i].Delete();
						mExpCellGirls[i] = null;
					}
				}
				mExpCellGirls = null;
			}
			if (mAeInLoop != null) {
				mAeInLoop.Clear();
				mAeInLoop = null;
			}
		}

		/// <summary>
		/// Must run before Init, because Init reads the updated UserData values and mGetExp.
		/// </summary>
		public void SetData(int user_lv, int user_exp, int credit, int friend_max_old, int friend_max, JsonData pilot) {
			// The gain is computed before SetResult overwrites the stored experience; with a
			// stored value of 1000 and a server value of 1200, the gain is 200.
			mGetExp = user_exp - UserData.Root.UserExperience;
			UserData.Root.SetResult(user_lv, user_exp, credit, friend_max);
			IsFrienMaxUp = (friend_max_old < friend_max);
			// Each pilot entry updates the held girl's level and experience and keeps her current
			// Fatigue.
			if (pilot != null) {
				for (int i = 0; i < pilot.Count; i++) {
					int id = BaseAPI.getInt(pilot, i, BaseAPI.DATA.ID);
					HoldGirl girl = UserData.Girls[id];
					int lv = BaseAPI.getInt(pilot, i, BaseAPI.DATA.LV);
					int exp = BaseAPI.getInt(pilot, i, BaseAPI.DATA.EXP);
					girl.SetResult(exp, lv, girl.Fatigue);
				}
			}
		}

		Atlas mAtlas;
		Atlas mMvpGirlAtlas;
		/// <summary>
		/// Builds the panel from data set in SetData; the MVP atlas, if requested, must have
		/// finished loading to be used here.
		/// </summary>
		public override void Init(AePlayer ae_next_btn, Action onEnd) {
			base.Init(ae_next_btn, onEnd);

			mAtlas = Loader.Atlas.Create("Atlas/Arena/ArenaResult", true, true);

			// The first entry of the MVP atlas becomes the full portrait layer.
			if (mMvpGirlAtlas != null) {
				mAe[(int)AE.BASE]["GirlsFull"] = (AeLayer)mMvpGirlAtlas[0];
			}
			// TeamNo is 0-based, so team 0 uses the atlas entry "Team1".
			mAe[(int)AE.BASE]["ProbeTeam"] = (AeLayer)mAtlas["Team" + (VRBattleResult.sUserOpponentData.TeamNo + 1)];

			mAe[(int)AE.BASE]["UserName"].String = UserData.Root.UserName;
			mAe[(int)AE.BASE]["GetEXp"].String = "+" + mGetExp.ToString();

			// The callback plays the rank-up effect once, with Loop off; when it is called is up
			// to ExpCellUser.
			mExpCellUser = new BattleResult.ExpCellUser(mAe[(int)AE.BASE], mAtlas, delegate() {
				mAe[(int)AE.USERRANKUP].Play();
				mAe[(int)AE.USERRANKUP].Loop = false;
			});
			// Both values come from UserData, so they reflect the SetResult call in SetData.
			mExpCellUser.SetExp(UserData.Root.UserExperienceLast,
								UserData.Root.UserExperience);
			mAe[(int)AE.USERRANKUP]["UserRankUpFont1"].String = OriginData.SysTexts["BATTLE_RESULT_USER_FRIENDUP"];
			mAe[(int)AE.USERRANKUP]["UserRankUpFont2"].String = OriginData.SysTexts["BATTLE_RESULT_USER_RESUP"];
			// The friend-up text and its three effect layers show only when the holder maximum
			// increased.
			mAe[(int)AE.USERRANKUP]["UserRankUpFont1"].Visible = IsFrienMaxUp;
			mAe[(int)AE.USERRANKUP]["UserLvUp1_1"].Visible = IsFrienMaxUp;
			mAe[(int)AE.USERRANKUP]["UserLvUp1_2"].Visible = IsFrienMaxUp;
			mAe[(int)AE.USERRANKUP]["UserLvUp1_3"].Visible = IsFrienMaxUp;
			// ix gives occupied cells consecutive layers from ResultCell_Girls1, skipping empty
			// slots.
			for (int i = 0, ix = 1; i < 6; i++) {
				BattleResult.ExpCellGirls expCellGirls = mExpCellGirls[i];
				if (expCellGirls != null) {
					expCellGirls.Init();
					// The MVP is found by reference equality with Battle.MVPGirl, not by id.
					if (expCellGirls.Girl == Battle.MVPGirl) {
						expCellGirls.MvpOn();
					}
					expCellGirls.SetExp(expCellGirls.Girl.LastExperience, expCellGirls.Girl.Experience);
					mAe[(int)AE.FLOW]["ResultCell_Girls" + ix] = new AeLayerAe(expCellGirls.Ae);
					ix++;
				}
			}
		}
		/// <summary>
		/// Shows the next button right away; the experience count starts in the flow sequencer's
		/// callback along with the looping sound.
		/// </summary>
		public override void Play() {
			if (Battle.MVPGirl != null) {
				SoundUtil.PlayGirlsVoice(Battle.MVPGirl.GID, "BTL_SG_MVP");
			}
			mAeNextBtn["NextBtn"].Visible = true;//戦績ボタンを表示
			mAe[(int)AE.BASE].Play();
			mAeInLoop.Add(new Dalrenex.Utility.AeInLoop(mAe[(int)AE.FLOW], "in", "loop", delegate() {
				mSe = SePlayer.Play("Se/sysse0044", Sound.Priority.Normal, 1.0f, true);
				foreach (var cell in mExpCellGirls) {
					if (cell != null) {
						cell.AddStart();
					}
				}
				mExpCellUser.AddStart();
				GameFunc = Game_Exp;
			}));
		}
		/// <summary>
		/// The base is drawn before the next button, and the flow and rank-up layers after it.
		/// </summary>
		public override void Disp() {
			mAe[(int)AE.BASE].Disp();
			mAeNextBtn.Disp();
			mAe[(int)AE.FLOW].Disp();
			mAe[(int)AE.USERRANKUP].Disp();
		}
		public override void Game() {
			if (GameFunc != null) {
				GameFunc();
			}
			for (int i = 0; i < mAeInLoop.Count; i++) {
				mAeInLoop[i].Update();
			}
		}
		/// <summary>
		/// A tap skips all cells; in the same frame, the phase checks whether any cell or the user
		/// cell is still counting.
		/// </summary>
		void Game_Exp() {
			if (Garrimex.Touch.CheckTap()) {
				foreach (var cell in mExpCellGirls) {
					if (cell != null) {
						cell.AddSkip();
					}
				}
				mExpCellUser.AddSkip();
			}

			// isAction ORs every cell's IsAction, so the phase waits for the slowest cell.
			bool isAction = false;
			foreach (var cell in mExpCellGirls) {
				if (cell != null) {
					isAction |= cell.IsAction;
				}
			}
			isAction |= mExpCellUser.IsAction;
			// The looping sound is stopped before the end phase is installed, so it does not
			// continue into the wait for a tap.
			if (isAction == false) {
				if (mSe != null) {
					mSe.Stop(0.0f);
					mSe = null;
				}
				GameFunc = Game_End;
			}
		}
		/// <summary>
		/// The tap sound plays, and OnEnd runs once to switch to the item panel.
		/// </summary>
		void Game_End() {
			if (Garrimex.Touch.CheckTap()) {
				Dalrenex.Utility.PlayTapSe("Se/sysse0002");
				GameFunc = null;
				if (OnEnd != null) {
					OnEnd();
					OnEnd = null;
				}
			}
		}
	}
	/// <summary>
	/// The experience panel follows the rating panel; its end callback switches to mUIItemGet.
	/// </summary>
	UIExp mUIExp = new UIExp();

	//========================================
	class UIItemGet : UIBase {
		enum AE {
			BASE,
			Length
		}
		AePlayer[] mAe = new AePlayer[(int)AE.Length];
		/// <summary>
		/// Sixteen item cells and six robot cells; SetData caps the drop lists at these sizes so
		/// Init can index them by list position.
		/// </summary>
		AePlayer[] mAeItem = new AePlayer[16];
		AePlayer[] mAeGGFlow = new AePlayer[6];
		AePlayer[] mAeGGCell = new AePlayer[6];

		List<DropData> mDropItemList = new List<DropData>();
		List<DropData> mDropGGList = new List<DropData>();
		/// <summary>
		/// One drop as parsed from the server; obj holds the HoldMaterial, HoldFood, HoldItem or
		/// HoldRobot that type names.
		/// </summary>
		struct DropData {
			public bool is_drop_bonus;
			public bool is_new;
			public int rare;
			public REWORD type;
			public object obj;
		}
		/// <summary>
		/// Credits gained in this battle; Init shows them next to the user's total.
		/// </summary>
		int mGetCredit;
		/// <summary>
		/// Running counters passed by reference to each reveal; they are reset to 0 between the
		/// item and robot phases.
		/// </summary>
		int mNormalCount = 0;
		int mBonusCount = 0;

		List<BattleResult.ResultCellItem> mResultCellItem = new List<BattleResult.ResultCellItem>();
		List<BattleResult.ResultCellGG> mResultCellGG = new List<BattleResult.ResultCellGG>();
		int mDispPos;
		float mDispTime;
		/// <summary>
		/// Delay between automatic reveals, 10/60 of a second.
		/// </summary>
		float DISP_TIME = 10 / 60f;

		public UIItemGet() {
		}

		public override void Load() {
			Loader.Atlas.CreateAsync("Atlas/CommonList", delegate(Atlas atlas) {
				mAtlasCell = atlas;
			}, true, true);

			Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGetItem", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
				mAe[(int)AE.BASE] = ae;
			});
			for (int i = 0; i < 16; i++) {
				// j keeps each callback bound to its own slot. Loop is turned off so each cell
				// plays once when revealed.
				var j = i;
				Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGetItemCell", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
					mAeItem[j] = ae;
					mAeItem[j].Loop = false;
				});
			}
			for (int i = 0; i < 6; i++) {
				var j = i;
				Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultGetGGFlow", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
					mAeGGFlow[j] = ae;
				});
				Loader.AePlayer.CreateAsync("Ae/CommonListCell_GG", "Atlas/CommonList", delegate(AePlayer ae) {
					mAeGGCell[j] = ae;
					mAeGGCell[j].Loop = false;
				});
			}
		}

		public override void Delete() {
			if (mAe != null) {
				for (int i = 0; i < mAe.Length; i++) {
					if (mAe[i] != null) {
						mAe[i].Delete();
						mAe[i] = null;
					}
				}
				mAe = null;
			}
			if (mAeItem != null) {
				for (int i = 0; i < mAeItem.Length; i++) {
					if (mAeItem[i] != null) {
						mAeItem[i].Delete();
						mAeItem[i] = null;
					}
				}
				mAeItem = null;
			}
			if (mAeGGFlow != null) {
				for (int i = 0; i < mAeGGFlow.Length; i++) {
					if (mAeGGFlow[i] != null) {
						mAeGGFlow[i].Delete();
						mAeGGFlow[i] = null;
					}
				}
				mAeGGFlow = null;
			}
			if (mAeGGCell != null) {
				for (int i = 0; i < mAeGGCell.Length; i++) {
					if (mAeGGCell[i] != null) {
						mAeGGCell[i].Delete();
						mAeGGCell[i] = null;
					}
				}
				mAeGGCell = null;
			}
			if (mDropItemList != null) {
				mDropItemList.Clear();
				mDropItemList = null;
			}
			if (mDropGGList != null) {
				mDropGGList.Clear();
				mDropGGList = null;
			}
		}

		/// <summary>
		/// Parses drops and stores them in UserData immediately; is_new is read before each Set, so
		/// it reflects the state before this drop.
		/// </summary>
		public void SetData(int get_credit, JsonData other_new, JsonData robot_new) {
			mGetCredit = get_credit;
			if (other_new != null) {
				// At most 16 entries are read, matching the mAeItem array.
				int count = Mathf.Min(other_new.Count, 16);//１６以上は来ないはず
				for (int i = 0; i < count; i++) {
					DropData cell;
					cell = new DropData();
					string rewardType = BaseAPI.getString(other_new[i], BaseAPI.DATA.REWARD_TYPE);
					JsonData rewardValue = BaseAPI.getData(other_new[i], BaseAPI.DATA.REWARD);
					cell.rare = BaseAPI.getInt(other_new[i], BaseAPI.DATA.RARE);
					cell.is_drop_bonus = (BaseAPI.getInt(other_new[i], BaseAPI.DATA.DROP_BONUS) == 1);
					// A reward type not listed here still adds a cell with default type and null
					// obj; Init's switch then leaves that cell's display unset.
					switch (rewardType) {
						case "REWARD_MATERIAL":
							cell.type = REWORD.REWARD_MATERIAL;
							HoldMaterial material = new HoldMaterial();
							material.SetServerData(rewardValue);
							// An entry counts as new when the 2 bit of its book Flag is clear;
							// items use the Get flag instead.
							cell.is_new = ((UserData.ULog.MaterialsBook[material.MID].Flag & 2) == 0);
							UserData.Materials.Set(material);
							cell.obj = material;
							Loader.Atlas.CreateAsync(OriginData.ItemToIconPath(material.MID), null, true, true);
							break;
						case "REWARD_FOOD":
							cell.type = REWORD.REWARD_FOOD;
							var FoodType = BaseAPI.getString(rewardValue, BaseAPI.DATA.TYPE);
							cell.is_new = ((UserData.ULog.FoodsBook[FoodType].Flag & 2) == 0);
							cell.obj = UserData.Foods.SetServerData(rewardValue);
							Loader.Atlas.CreateAsync(OriginData.FoodsToPath(FoodType), null, true, true);
							break;
						case "REWARD_ITEM":
							cell.type = REWORD.REWARD_ITEM;
							var ItemType = BaseAPI.getString(rewardValue, BaseAPI.DATA.TYPE);
							cell.is_new = (UserData.Items[ItemType].Get == false);
							cell.obj = UserData.Items.SetServerData(rewardValue);
							Loader.Atlas.CreateAsync(OriginData.ItemToIconPath(ItemType), null, true, true);
							break;
					}
					// Icon atlases requested above have null callbacks, so the loads are only
					// started here.
					mDropItemList.Add(cell);
				}
			}

			if (robot_new != null) {
				// At most six robots are read, matching the GG arrays.
				int count = Mathf.Min(robot_new.Count, 6);//６以上は来ないはず
				for (int i = 0; i < count; i++) {
					// The struct is used without new, which compiles because every one of its five
					// fields is assigned before Add.
					DropData cell;
					cell.type = REWORD.REWARD_GGEAR;
					cell.rare = BaseAPI.getInt(robot_new[i], BaseAPI.DATA.RARE);
					cell.is_drop_bonus = (BaseAPI.getInt(robot_new[i], BaseAPI.DATA.DROP_BONUS) == 1);
					HoldRobot robot = new HoldRobot();
					robot.SetServerData(robot_new[i]);
					// Newness is read from the robot book before Robots.Set stores the robot.
					cell.is_new = ((UserData.ULog.RobotsBook[robot.RID].Flag & 2) == 0);
					UserData.Robots.Set(robot);
					cell.obj = robot;
					Loader.Atlas.CreateAsync(OriginData.RobotToGGListPath(robot.RID), null, true, true);
					mDropGGList.Add(cell);
				}
			}
		}

		Atlas mAtlas;
		Atlas mAtlasCell;
		/// <summary>
		/// List position i selects mAeItem[i] and mAeGGFlow[i], so order in the drop lists decides
		/// display order.
		/// </summary>
		public override void Init(AePlayer ae_next_btn, Action onEnd) {
			base.Init(ae_next_btn, onEnd);
			mAtlas = Loader.Atlas.Create("Atlas/Arena/ArenaResult", true, true);

			mAe[(int)AE.BASE]["GetCredit"].String = mGetCredit.ToString();
			mAe[(int)AE.BASE]["AllCredit"].String = UserData.Root.Credit.ToString();

			// Each item cell is filled by type, then wrapped in a ResultCellItem queue entry that
			// Game_Material reveals.
			for (int i = 0; i < mDropItemList.Count; i++) {
				var cell = mDropItemList[i];
				switch (cell.type) {
					case REWORD.REWARD_MATERIAL:
						BattleResult.SetMaterialCell(mAeItem[i], mAtlas, cell.obj as HoldMaterial, cell.is_new);
						break;
					case REWORD.REWARD_FOOD:
						BattleResult.SetFoodCell(mAeItem[i], mAtlas, cell.obj as HoldFood, cell.is_new);
						break;
					case REWORD.REWARD_ITEM:
						BattleResult.SetItemCell(mAeItem[i], mAtlas, cell.obj as HoldItem, cell.is_new);
						break;
				}
				mResultCellItem.Add(new BattleResult.ResultCellItem(mAe[(int)AE.BASE],
																	mAeItem[i],
																	cell.rare,
																	cell.is_drop_bonus));
			}

			// Each robot cell is set up, mounted into its flow's GetGG layer, and queued for
			// Game_GG.
			for (int i = 0; i < mDropGGList.Count; i++) {
				var cell = mDropGGList[i];
				CommonCellUtils.GGCell_Setup(cell.obj as HoldRobot, mAeGGCell[i], mAtlasCell);
				mAeGGCell[i]["NewMark"].Visible = cell.is_new;
				mAeGGFlow[i]["GetGG"] = new AeLayerAe(mAeGGCell[i]);

				mResultCellGG.Add(new BattleResult.ResultCellGG(mAe[(int)AE.BASE],
																mAeGGFlow[i],
																cell.rare,
																cell.is_drop_bonus));
			}
		}
		/// <summary>
		/// No sequencer is used here; the material phase starts at once.
		/// </summary>
		public override void Play() {
			mAeNextBtn["NextBtn"].Visible = true;//戦績ボタンを表示
			mAe[(int)AE.BASE].Play();
			GameFunc = Game_Material;
		}
		public override void Disp() {
			mAe[(int)AE.BASE].Disp();
			mAeNextBtn.Disp();
		}
		public override void Game() {
			if (GameFunc != null) {
				GameFunc();
			}
		}

		/// <summary>
		/// While items remain, one is revealed with its sound every DISP_TIME, starting on the
		/// first frame since mDispTime starts at 0.
		/// </summary>
		void Game_Material() {
			if (0 < mResultCellItem.Count) {
				if (Garrimex.Touch.CheckTap()) {
					RapidOpen();
				} else if (mDispTime <= 0) {
					// Only the head of the queue is played and then removed, so reveals follow
					// list order.
					mResultCellItem[0].PlayCell(ref mNormalCount, ref mBonusCount);
					mResultCellItem[0].PlaySe();
					mResultCellItem.RemoveAt(0);
					mDispTime = DISP_TIME;
				} else {
					mDispTime -= Time.deltaTime;
				}
			} else {
				// The counters and timer are reset so the robot phase starts counting from zero
				// with an immediate first reveal.
				mNormalCount = 0;
				mBonusCount = 0;
				mDispTime = 0;
				GameFunc = Game_GG;
			}
		}
		/// <summary>
		/// Works like Game_Material for robot cells, then hands over to Game_End.
		/// </summary>
		void Game_GG() {
			if (0 < mResultCellGG.Count) {
				if (Garrimex.Touch.CheckTap()) {
					RapidOpen();
				} else if (mDispTime <= 0) {
					mResultCellGG[0].PlayCell(ref mNormalCount, ref mBonusCount);
					mResultCellGG[0].PlaySe();
					mResultCellGG.RemoveAt(0);
					mDispTime = DISP_TIME;
				} else {
					mDispTime -= Time.deltaTime;
				}
			} else {
				mNormalCount = 0;
				mBonusCount = 0;
				mDispTime = 0;
				GameFunc = Game_End;
			}
		}
		/// <summary>
		/// OnEnd here is GameEnd, so this tap leaves the result screens.
		/// </summary>
		void Game_End() {
			if (Garrimex.Touch.CheckTap()) {
				Dalrenex.Utility.PlayTapSe("Se/sysse0002");
				GameFunc = null;
				if (OnEnd != null) {
					OnEnd();
					OnEnd = null;
				}
			}
		}

		/// <summary>
		/// Reveals every remaining item and robot at once and plays one sound for the highest
		/// rarity, instead of one sound per cell.
		/// </summary>
		void RapidOpen() {
			int higher_rare = 0;
			if (0 < mResultCellItem.Count) {
				for (int i = 0; i < mResultCellItem.Count; i++) {
					mResultCellItem[i].PlayCell(ref mNormalCount, ref mBonusCount);
					higher_rare = Mathf.Max(higher_rare, mResultCellItem[i].mRare);
				}
				mResultCellItem.Clear();
				mNormalCount = 0;
				mBonusCount = 0;
			}
			if (0 < mResultCellGG.Count) {
				for (int i = 0; i < mResultCellGG.Count; i++) {
					mResultCellGG[i].PlayCell(ref mNormalCount, ref mBonusCount);
					higher_rare = Mathf.Max(higher_rare, mResultCellGG[i].mRare);
				}
				mResultCellGG.Clear();
				mNormalCount = 0;
				mBonusCount = 0;
			}
			// A highest rarity of 3 plays sysse0014, any other positive highest rarity plays
			// sysse0013, and 0 plays nothing.
			if (higher_rare == 3) {
				SePlayer.Play("Se/sysse0014", Sound.Priority.Min, 1.0f);
			} else if (0 < higher_rare) {
				SePlayer.Play("Se/sysse0013", Sound.Priority.Min, 1.0f);
			}
		}
	}
	/// <summary>
	/// The last panel; its end callback is the outer GameEnd.
	/// </summary>
	UIItemGet mUIItemGet = new UIItemGet();

	//========================================
	bool mGetGirl;
	/// <summary>
	/// The outer per-frame step; it points at the current panel's Game, then at GameEnd's fade
	/// check, or is null.
	/// </summary>
	Action GameFunc;

	//========================================

	public VRBattleResult() {
	}
	/// <summary>
	/// Requests every asset with callbacks that fill fixed slots, and queues the server call.
	/// </summary>
	protected override void Start() {
		base.Start();
		Loader.Atlas.CreateAsync("Atlas/Arena/ArenaResult", null, true, true);
		Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultBg", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
			mAe[(int)AE.BG] = ae;
		});
		Loader.AePlayer.CreateAsync("Ae/Arena/ArenaStrategyTitle", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
			mAe[(int)AE.TITLE] = ae;
		});
		Loader.AePlayer.CreateAsync("Ae/Arena/ArenaResultNextBtn", "Atlas/Arena/ArenaResult", delegate(AePlayer ae) {
			mAe[(int)AE.NEXT] = ae;
		});
		// Each panel starts its own async loads; their results are used in Init.
		mUIRating.Load();
		mUIExp.Load();
		mUIItemGet.Load();
		mBase.mBattleCamera.mGameObject.SetActive(false);
		// The server call is queued, and its callback passes the values to each panel's SetData.
		BaseAPI.AddQueue(ServerConnecting);
	}
	/// <summary>
	/// Panels are deleted before the shared players, including the next button that the panels only
	/// reference.
	/// </summary>
	protected override void OnDestroy() {
		if (mUIRating != null) {
			mUIRating.Delete();
			mUIRating = null;
		}
		if (mUIExp != null) {
			mUIExp.Delete();
			mUIExp = null;
		}
		if (mUIItemGet != null) {
			mUIItemGet.Delete();
			mUIItemGet = null;
		}
		if (mAe != null) {
			for (int i = 0; i < mAe.Length; i++) {
				if (mAe[i] != null) {
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
	}
	/// <summary>
	/// Dereferences every loaded slot and calls Init on every panel at once, so all loads must be
	/// done before this runs.
	/// </summary>
	public override void Init() {
		Fade.In(0.5f);
		BgmPlayer.Play("Bgm/bgm006", 0.5f);
		mAe[(int)AE.TITLE]["QuestCategory"].String = OriginData.SysTexts["VRMISSION_ARENANAME"];
		mAe[(int)AE.TITLE]["QuestTitle"].String = mBase.mArenaMapData.Name;
		// Each panel's end callback opens the next one, giving rating, then experience, then
		// items, then GameEnd.
		mUIRating.Init(mAe[(int)AE.NEXT], delegate() {
			ChangeUI(mUIExp);
		});
		mUIExp.Init(mAe[(int)AE.NEXT], delegate() {
			ChangeUI(mUIItemGet);
		});
		mUIItemGet.Init(mAe[(int)AE.NEXT], GameEnd);

		mAe[(int)AE.BG].Play();
		mAe[(int)AE.TITLE].Play();
		mAe[(int)AE.NEXT].Play();
		// Only the rating panel is played now; the others are played later through ChangeUI.
		ChangeUI(mUIRating);
		Loader.AeBinary.Clear();
		Loader.AePlayer.Clear();
	}

	/// <summary>
	/// Background and title are drawn under whichever panel is current.
	/// </summary>
	public override void Disp() {
		mAe[(int)AE.BG].Disp();
		mAe[(int)AE.TITLE].Disp();
		mUIBase.Disp();
	}

	public override void Game() {
		if (GameFunc != null) {
			GameFunc();
		}
	}

	/// <summary>
	/// Clearing GameFunc first stops the item panel from running while teams are re-read and the
	/// next scene is chosen.
	/// </summary>
	void GameEnd() {
		GameFunc = null;
		for (int i = 0; i < UserData.Root.TeamListMax; i++) {
			var TeamNo = i;
			UserData.Teams[TeamNo].ServerRead();
		}
		// Scene choice runs as a BaseAPI queue entry; with a new girl it fades out and waits on
		// Fade.Check each frame, otherwise it shows tips and loads CCC at once.
		BaseAPI.AddQueue(delegate() {
			if (mGetGirl) {
				Fade.Out(0.5f);
				GameFunc = delegate() {
					if (Fade.Check()) {
						SceneManager.LoadScene("GetStarGirl");
						GameFunc = null;
					}
				};
			} else {
				Loader.Screen.OnTips(OriginData.GetTips());
				SceneManager.LoadScene("CCC");
				GameFunc = null;
			}
		});
	}

	/// <summary>
	/// Plays the panel and sends the outer per-frame step to its Game.
	/// </summary>
	void ChangeUI(UIBase ui) {
		mUIBase = ui;
		mUIBase.Play();
		GameFunc = mUIBase.Game;
	}

	void ServerConnecting() {
		// Without an MVP, -1 is sent as the id.
		int mvp_id = Battle.MVPGirl != null ? Battle.MVPGirl.DUID : -1;
		WebAPI.Arena.battle_end((int)Battle.ResultEval, mvp_id, delegate() {
			int Credit = BaseAPI.getInt(BaseAPI.DATA.CREDIT);
			mUIRating.SetData(BaseAPI.getInt(BaseAPI.DATA.RP),
							  BaseAPI.getInt(BaseAPI.DATA.RP_CHANGE),
							  BaseAPI.getInt(BaseAPI.DATA.ENEMY_RP),
							  BaseAPI.getInt(BaseAPI.DATA.ENEMY_RP_CHANGE),
							  BaseAPI.getInt(BaseAPI.DATA.RANK));
			mUIExp.SetData(BaseAPI.getInt(BaseAPI.DATA.LV),
						   BaseAPI.getInt(BaseAPI.DATA.EXP),
						   Credit,
						   UserData.Root.FriendHolderMax,
						   BaseAPI.getInt(BaseAPI.DATA.HOLDER_MAX_FRIEND),
						   BaseAPI.getData(BaseAPI.DATA.PILOT));
			mUIItemGet.SetData(Credit,
							   BaseAPI.getData(BaseAPI.DATA.OTHER_NEW),
							   BaseAPI.getData(BaseAPI.DATA.ROBOT_NEW));

			// Only the first PILOT_NEW entry is read; it is stored and passed to GetStarGirl,
			// which returns to CCC.
			JsonData pilot = BaseAPI.getData(BaseAPI.DATA.PILOT_NEW);
			if (pilot != null) {
				HoldGirl girl = new HoldGirl();
				girl.SetServerData(pilot[0]);
				// Newness is checked against the girls book before Girls.Set stores her.
				bool isNew = ((UserData.ULog.GirlsBook[girl.GID].Flag & 2) == 0);
				UserData.Girls.Set(girl);
				GetStarGirl.GetGirl = new HoldGirl[] { girl };
				GetStarGirl.IsNew = new bool[] { isNew };
				GetStarGirl.NextScene = "CCC";
				mGetGirl = true;
			}
		});
	}
}
