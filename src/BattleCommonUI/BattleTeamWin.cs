/*
 * Drives one team member's panel on the battle screen. Init lays out frame pieces, stamina chips,
 * the buff icon and the ring gauge for the unit. Main then runs each frame: it refreshes HP,
 * catches the robot breaking, polls any pending mode-change animation and shows weapon recharge,
 * critical markers, the relief balloon and buffs. Mode animations are picked by indexing Marker
 * with a Mode value. A transition in progress is held in mModeChange until its animation ends.
 * LinkMain, LinkReady and LinkOff set the link state, and LinkCheck switches it between TAP and
 * LINK on each new press.
 */
using UnityEngine;

namespace BattleCommonUI
{
	/// \~japanese <summary>
	/// 戦闘共通画面のチームウィンドウクラス
	/// </summary>
	public class BattleTeamWin : BaseWindow
	{
		/// \~japanese <summary>
		/// 戦闘モードゲージ
		/// </summary>
		public enum Mode
		{
			/// <summary>
			/// The numeric values double as indices into Marker, so the order here must match the
			/// marker array; a new mode needs a marker string at the same position.
			/// </summary>
			NORMAL = 0,
			NORM_TO_SP,
			SPECIAL,
			SP_TO_NORMAL,
		}

		/// \~japanese <summary>
		/// 連携開始フラグのステート
		/// </summary>
		private enum LINK
		{
			/// \~japanese <summary>
			/// ステートなし
			/// </summary>
			NONE,
			/// \~japanese <summary>
			/// マスターキャラ
			/// </summary>
			MAIN,
			/// \~japanese <summary>
			/// 選択可能
			/// </summary>
			TAP,
			/// \~japanese <summary>
			/// 選択キャラ
			/// </summary>
			LINK
		}

		/// \~japanese <summary>
		/// 戦闘共通のモードアニメのマーカー名(モードと同じ順番)
		/// </summary>
		private readonly string[] Marker = new string[4] { "normal", "n_to_s", "special", "s_to_n" };

		/// \~japanese <summary>
		/// モードチェンジ中の処理
		/// </summary>
		private System.Action mModeChange;
		/// \~japanese <summary>
		/// 武器残弾数ゲージ
		/// </summary>
		private AeLayerGaugeCircle mGaugeCircle;
		/// \~japanese <summary>
		/// 連携用ステート
		/// </summary>
		private LINK mLinkState;
		/// \~japanese <summary>
		/// 連携用プッシュフラグ
		/// </summary>
		private bool mPush;
		/// \~japanese <summary>
		/// チームウィンドウメインアームタッチ増幅SE用フラグ
		/// </summary>
		private bool mMainArmsHold;
		/// \~japanese <summary>
		/// 必殺モード移行中のSE再生済みフラグ
		/// </summary>
		private bool mSpHoldSe;
		/// \~japanese <summary>
		/// 回復吹き出し表示時間
		/// </summary>
		private float mReliefTime;
		/// \~japanese <summary>
		/// バフエフェクト表示
		/// </summary>
		private BuffIcon mBuffIcon;

		/// \~japanese <summary>
		/// コンストラクタ
		/// </summary>
		/// \~japanese <param name="_unit">戦闘キャラクタのユニット情報</param>
		/// <param name="_gUnit">戦闘キャラ情報</param>
		public BattleTeamWin(TeamUnit _unit, GirlsUnit _gUnit = null)
			: base(_unit)
		{
			// GUnit may stay null; Init then fixes the ring gauge at full, and Main skips all
			// weapon, critical, relief and buff updates.
			GUnit = _gUnit;
			mModeChange = null;
			DamageList = null;
			ForceFlash = false;
			IsTutorial = false;
			mReliefTime = 0.0f;
			mMaxLeft = false;
			mMainArmsHold = false;
		}

		//====================================
		// メンバ
		//====================================
		/// \~japanese <summary>
		/// 戦闘キャラ情報
		/// </summary>
		public GirlsUnit GUnit
		{
			get;
			protected set;
		}

		/// \~japanese <summary>
		/// チームダメージ表示
		/// </summary>
		public DamageAeList DamageList
		{
			get;
			set;
		}

		/// \~japanese <summary>
		/// 現在のモード
		/// </summary>
		public Mode AnimMode
		{
			get;
			set;
		}

		/// \~japanese <summary>
		/// チュートリアルフラグ
		/// </summary>
		public bool IsTutorial
		{
			get;
			set;
		}

		/// \~japanese <summary>
		/// 強制的に表示させるフラグ(二回目以降のチュートリアル用)
		/// </summary>
		public bool ForceFlash
		{
			get;
			set;
		}
		//====================================
		// 関数
		//====================================
		/// \~japanese <summary>
		/// 次に使うユニットデータをロードしておく
		/// </summary>
		public void ReserveLoad(TeamUnit _unit, GirlsUnit _gUnit)
		{
			// Reuses this window for another unit: clears the break latch, HP state and any
			// pending mode change, and shows the new HP colour, numbers and bar before the face
			// atlas has loaded.
			Girl = _unit.Girl;
			Robot = _unit.Robot;
			IsBreak = false;
			mState = HPState.NONE;
			GUnit = _gUnit;
			mModeChange = null;
			// Both operands are cast to float, so 300 of 1200 gives 0.25 rather than integer 0; a
			// zero HpMax gives NaN or infinity instead of throwing.
			float rate = (float)Robot.HpNow / (float)Robot.HpMax;
			ChangeColor(rate);
			SetHpNow(Robot.HpNow);
			SetHpMax(Robot.HpMax);
			mHpGauge.Rate = rate;
			// Init runs only inside the callback, after mAtlasFace is stored, because Init reads
			// mAtlasFace[0]; ReliefOn then shows the relief balloon for three seconds.
			Loader.Atlas.CreateAsync(AtlasFaceName, (Garrimex.Atlas atlas) =>
			{
				mAtlasFace = atlas;
				Init();
				ReliefOn();
			}, true, true);
		}

		/// \~japanese <summary>
		/// リソースの解放
		/// </summary>
		public override void Delete()
		{
			// mBuffIcon is created only when Init gets past its Girl/Robot check, so it can still
			// be null here.
			if (mBuffIcon != null)
			{
				mBuffIcon.Delete();
			}
			base.Delete();
		}

		/// \~japanese <summary>
		/// 初期化
		/// </summary>
		public override void Init()
		{
			// Without a girl or robot the slot is blanked and returns early, so the buff icon and
			// ring gauge are never built; Main also returns early in that case, so it never
			// touches them.
			base.Init();
			if (Girl == null || Robot == null)
			{
				SetNone();
				return;
			}
			// Frame pieces take the variant for the robot type, with RobotType + 1 as the atlas
			// suffix; a type value of 2 selects "TeamBaseP3_3". SetNone uses suffix 5 instead.
			mAe["TeamBaseP3_1"] = mAtlas["TeamBaseP3_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP2_1"] = mAtlas["TeamBaseP2_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP3_2"] = mAtlas["TeamBaseP3_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP5_1"] = mAtlas["TeamBaseP5_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP4_1"] = mAtlas["TeamBaseP4_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP6_1"] = mAtlas["TeamBaseP6_" + ((int)(Girl.RobotType + 1)).ToString()];
			mAe["TeamBaseP6_2"] = mAtlas["TeamBaseP6_" + ((int)(Girl.RobotType + 1)).ToString()];
			// The face image is reused for the GirlsHexAdd layer, which Main shows only while the
			// main arms are ready.
			mAe["GirlsHexAdd"] = mAtlasFace[0];
			mAe["GirlsHexAdd"].Visible = false;
			if (TUnit.IsLeader == false)
			{
				mAe["LdrMark"].Visible = false;
			}
			mAe["DraftNo"].Visible = false;
			mAe["DraftCrown"].Visible = false;
			mAe["Ready"].Visible = false;
			mAe["Reload"].Visible = false;
			mAe["TeamBaseHpDanger"].Visible = false;
			mAe["Critical"].Visible = false;
			mAe["Critical2"].Visible = false;
			mAe["TeamDown"].Visible = false;
			mAe["TeamDownBlack"].Visible = false;
			mAe["TeamLink"].Visible = false;
			mAe["TeamLinkTap"].Visible = false;
			mAe["TeamLinkTapAdd"].Visible = false;
			mAe["BalloonRelief"].Visible = false;
			mAe["ReliefAdd"].Visible = false;
			MainArmsHoldLayer.Visible = false;
			// Chips light from 5 downward: Stamina 3 shows chips 5, 4 and 3; 0 hides all of them;
			// any value above 5 shows all five.
			mAe["StaminaChip5"].Visible = (Girl.Stamina > 0);
			mAe["StaminaChip4"].Visible = (Girl.Stamina > 1);
			mAe["StaminaChip3"].Visible = (Girl.Stamina > 2);
			mAe["StaminaChip2"].Visible = (Girl.Stamina > 3);
			mAe["StaminaChip1"].Visible = (Girl.Stamina > 4);
			// A dead girl overrides the stamina display just set above and shows the down overlays
			// instead.
			if (Girl.IsDead == true)
			{
				mAe["TeamDown"].Visible = true;
				mAe["TeamDownBlack"].Visible = true;
				mAe["StaminaChip5"].Visible = false;
				mAe["StaminaChip4"].Visible = false;
				mAe["StaminaChip3"].Visible = false;
				mAe["StaminaChip2"].Visible = false;
				mAe["StaminaChip1"].Visible = false;
			}
			mBuffIcon = new BuffIcon(mAe, mAtlas, GUnit, 12);
			// The RingTimer layer is wrapped in a gauge masked by the "Mask" image, and the
			// wrapper is written back, so later lookups of "RingTimer" return the gauge.
			mGaugeCircle = new AeLayerGaugeCircle(mAe["RingTimer"], mAtlas["Mask"]);
			mAe["RingTimer"] = mGaugeCircle;
			if (GUnit == null)
			{
				// With no unit there is no recharge to track, so the ring is drawn full.
				mGaugeCircle.Rate = 1.0f;
			}
			// Every Init starts the looping normal animation and resets AnimMode to match it.
			mAe.Play(Marker[0]);
			mAe.Loop = true;
			mAe.UnscaleTime = true;
			AnimMode = Mode.NORMAL;
		}

		/// \~japanese <summary>
		/// 戦闘開始前からキャラがいないのでのっぺらぼうに
		/// </summary>
		private void SetNone()
		{
			// Hides every HP, stamina, weapon and link element and swaps all frame pieces to
			// variant 5 rather than a robot-type variant.
			mAe["LdrMark"].Visible = false;
			mAe["Ready"].Visible = false;
			mAe["Reload"].Visible = false;
			mAe["DraftNo"].Visible = false;
			mAe["DraftCrown"].Visible = false;
			mAe["Critical"].Visible = false;
			mAe["Critical2"].Visible = false;
			mAe["TeamBreak"].Visible = false;
			mAe["RingTimer"].Visible = false;
			mAe["TeamLink"].Visible = false;
			mAe["TeamLinkTap"].Visible = false;
			mAe["TeamLinkTapAdd"].Visible = false;
			MainArmsHoldLayer.Visible = false;
			mAe["NowHp10000"].Visible = false;
			mAe["NowHp1000"].Visible = false;
			mAe["NowHp100"].Visible = false;
			mAe["NowHp10"].Visible = false;
			mAe["NowHp1"].Visible = false;
			mAe["MaxHp10000"].Visible = false;
			mAe["MaxHp1000"].Visible = false;
			mAe["MaxHp100"].Visible = false;
			mAe["MaxHp10"].Visible = false;
			mAe["MaxHp1"].Visible = false;
			mAe["HpBar"].Visible = false;
			mAe["TeamBaseHpDanger"].Visible = false;
			mAe["TeamBaseHpBase1"].Visible = false;
			mAe["StaminaChip1"].Visible = false;
			mAe["StaminaChip2"].Visible = false;
			mAe["StaminaChip3"].Visible = false;
			mAe["StaminaChip4"].Visible = false;
			mAe["StaminaChip5"].Visible = false;
			mAe["TeamBaseP2_1"] = mAtlas["TeamBaseP2_5"];
			mAe["TeamBaseP3_1"] = mAtlas["TeamBaseP3_5"];
			mAe["TeamBaseP3_2"] = mAtlas["TeamBaseP3_5"];
			mAe["TeamBaseP4_1"] = mAtlas["TeamBaseP4_5"];
			mAe["TeamBaseP5_1"] = mAtlas["TeamBaseP5_5"];
			mAe["TeamBaseP6_1"] = mAtlas["TeamBaseP6_5"];
			mAe["TeamBaseP6_2"] = mAtlas["TeamBaseP6_5"];
		}

		/// \~japanese <summary>
		/// aeファイル名を返す
		/// </summary>
		/// \~japanese <returns>aeファイル名</returns>
		public override string AeName
		{
			get { return "Ae/CommonBattleTeamWin"; }
		}

		/// \~japanese <summary>
		/// リソースの参照
		/// </summary>
		public override string AtlasName
		{
			get { return "Atlas/CommonBattle"; }
		}

		/// \~japanese <summary>
		/// ヘキサの画像リソース名を返す
		/// </summary>
		/// \~japanese <returns>ヘキサの画像リソース名</returns>
		public override string AtlasFaceName
		{
			// Reads Girl.GID, so this must not be read while Girl is null.
			get { return OriginData.GirlsToHexAtlas(Girl.GID); }
		}

		/// \~japanese <summary>
		/// レイヤー名
		/// </summary>
		/// \~japanese <returns>レイヤー名</returns>
		public override string LayerFace
		{
			get { return "GirlsHex"; }
		}

		/// \~japanese <summary>
		/// 型フレームレイヤー名
		/// </summary>
		/// \~japanese <returns>型フレーム名</returns>
		public override string LayerTypeFrame
		{
			get { return "RingTimer"; }
		}

		/// \~japanese <summary>
		/// 型フレーム名
		/// </summary>
		/// \~japanese <returns>型フレーム名</returns>
		public override string TypeFrame
		{
			// RobotType value 0 yields "RingTimer1".
			get { return "RingTimer" + ((int)(Girl.RobotType + 1)).ToString(); }
		}

		/// \~japanese <summary>
		/// HPMAXフレームのレイヤー名
		/// </summary>
		/// \~japanese <returns>HPフレームのレイヤー名</returns>
		public override string HpMax
		{
			get { return "MaxHp"; }
		}

		/// \~japanese <summary>
		/// HP残量フレームのレイヤー名
		/// </summary>
		/// \~japanese <returns>HP残量フレームのレイヤー名</returns>
		public override string HpNow
		{
			get { return "NowHp"; }
		}

		/// \~japanese <summary>
		/// HPバーのレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバーのレイヤー名</returns>
		public override string HpBar
		{
			get { return "HpBar"; }
		}

		/// \~japanese <summary>
		/// HPバーのベース名
		/// </summary>
		/// \~japanese <returns>HPバーのベース名</returns>
		public override string HpBarBase
		{
			get { return "TeamBaseHpBase1"; }
		}

		/// \~japanese <summary>
		/// HP区切りレイヤー名
		/// </summary>
		/// \~japanese <returns>HP区切りレイヤー名</returns>
		public override string HpSlash
		{
			// This empty name and the three empty HpSlash colour names mean the panel gives no
			// separator layer name.
			get { return string.Empty; }
		}

		/// \~japanese <summary>
		/// 撃破レイヤー名
		/// </summary>
		/// \~japanese <returns>撃破のレイヤー名</returns>
		public override string LayerBreak
		{
			get { return "TeamBreak"; }
		}

		/// \~japanese <summary>
		/// HP数字緑色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP数字緑色のレイヤー名</returns>
		public override string HpNumGreen
		{
			get { return "MemberHpBn1_"; }
		}

		/// \~japanese <summary>
		/// HP数字黄色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP数字黄色のレイヤー名</returns>
		public override string HpNumYellow
		{
			get { return "MemberHpBn2_"; }
		}

		/// \~japanese <summary>
		/// HP数字赤色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP数字赤色のレイヤー名</returns>
		public override string HpNumRed
		{
			get { return "MemberHpBn3_"; }
		}

		/// \~japanese <summary>
		/// HPバー緑色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバー緑色のレイヤー名</returns>
		public override string HpBarGreen
		{
			get { return "HpBar1"; }
		}

		/// \~japanese <summary>
		/// HPバー黄色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバー黄色のレイヤー名</returns>
		public override string HpBarYellow
		{
			get { return "HpBar2"; }
		}

		/// \~japanese <summary>
		/// HPバー赤色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバー赤色のレイヤー名</returns>
		public override string HpBarRed
		{
			get { return "HpBar3"; }
		}

		/// \~japanese <summary>
		/// HPバーベース緑色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバーベース緑色のレイヤー名</returns>
		public override string HpBaseGreen
		{
			get { return "TeamBaseHpBase1"; }
		}

		/// \~japanese <summary>
		/// HPバーベース黄色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバーベース黄色のレイヤー名</returns>
		public override string HpBaseYellow
		{
			get { return "TeamBaseHpBase2"; }
		}

		/// \~japanese <summary>
		/// HPバーベース赤色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HPバーベース赤色のレイヤー名</returns>
		public override string HpBaseRed
		{
			get { return "TeamBaseHpBase3"; }
		}

		/// \~japanese <summary>
		/// HP区切り緑色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP区切り緑色のレイヤー名</returns>
		public override string HpSlashGreen
		{
			get { return string.Empty; }
		}

		/// \~japanese <summary>
		/// HP区切り黄色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP区切り黄色のレイヤー名</returns>
		public override string HpSlashYellow
		{
			get { return string.Empty; }
		}

		/// \~japanese <summary>
		/// HP区切り赤色のレイヤー名
		/// </summary>
		/// \~japanese <returns>HP区切り赤色のレイヤー名</returns>
		public override string HpSlashRed
		{
			get { return string.Empty; }
		}

		/// \~japanese <summary>
		/// ウィンドウの更新
		/// </summary>
		/// <seealso cref="BaseWindow"/>
		public override void Main()
		{
			// Without a unit the blank slot from SetNone stays as it is.
			if (Girl == null || Robot == null)
			{
				return;
			}
			UpdateHp();
			// IsBreak latches, so this block runs only on the first frame Robot.IsBroken is seen.
			// It swaps the face for a mono layer, hides the weapon indicators and resets the
			// animation to normal.
			if (IsBreak == false && Robot.IsBroken == true)
			{
				IsBreak = true;
				mAe[LayerFace] = new AeLayerMono(mAtlasFace[0]);
				mAe["GirlsHexAdd"].Visible = false;
				mAe["Ready"].Visible = false;
				mAe["Reload"].Visible = false;
				mAe["Critical"].Visible = false;
				mAe["Critical2"].Visible = false;
				mAe["TeamBreak"].Visible = true;
				if (Girl.IsDead == true)
				{
					mAe["TeamDown"].Visible = true;
					mAe["TeamDownBlack"].Visible = true;
					mAe["StaminaChip5"].Visible = false;
					mAe["StaminaChip4"].Visible = false;
					mAe["StaminaChip3"].Visible = false;
					mAe["StaminaChip2"].Visible = false;
					mAe["StaminaChip1"].Visible = false;
				}
				// IsBreak is already true, so the getter returns false; the hold layer is hidden
				// and ReliefOff is not called.
				IsMainArmsHold = false;
				mAe.Play(Marker[0]);
				mAe.Loop = true;
				// Dropping the pending transition keeps a half-finished mode change from switching
				// the animation away from normal after the break.
				mModeChange = null;
				AnimMode = Mode.NORMAL;
			}

			// モードチェンジの測定
			if (mModeChange != null)
			{
				// The callback runs every frame until it clears mModeChange itself when its
				// animation ends.
				mModeChange();
			}
			// 武器残弾数ゲージの反映
			if (GUnit != null && IsBreak == false)
			{

				// Recharge counts down to 0: with 2 left of a maximum of 8 the ring is 0.75 full,
				// and at 0 it is full and Ready replaces Reload.
				mGaugeCircle.Rate = 1.0f - (GUnit.MainArms.Recharge / GUnit.MainRechargeMax);
				if (GUnit.MainArms.Recharge <= 0.0f)
				{
					mAe["Ready"].Visible = true;
					mAe["Reload"].Visible = false;
				}
				else
				{
					mAe["Ready"].Visible = false;
					mAe["Reload"].Visible = true;
				}

				mAe["GirlsHexAdd"].Visible = GUnit.IsMainArmsReady;
				// Criticals show only when there is a current target and the unit reports its main
				// arms as critical against that target's unit.
				if (GUnit.MainArmsTarget != null && GUnit.CheckMainArmsCritical(GUnit.MainArmsTarget.GUnit))
				{
					mAe["Critical"].Visible = true;
					mAe["Critical2"].Visible = true;
				}
				else
				{
					mAe["Critical"].Visible = false;
					mAe["Critical2"].Visible = false;
				}
				// This runs after the normal checks so the tutorial can overwrite them: the face
				// layer follows ForceFlash and critical markers stay hidden.
				if (IsTutorial == true)
				{
					mAe["GirlsHexAdd"].Visible = ForceFlash;
					mAe["Critical"].Visible = false;
					mAe["Critical2"].Visible = false;
				}
				// The balloon stays while time remains, using scaled frame time. The countdown
				// runs only in this branch, so it pauses while GUnit is null or the robot is
				// broken.
				if (0.0f < mReliefTime)
				{
					mReliefTime -= Time.deltaTime;
					mAe["BalloonRelief"].Visible = true;
					mAe["ReliefAdd"].Visible = true;
				}
				else
				{
					mAe["BalloonRelief"].Visible = false;
					mAe["ReliefAdd"].Visible = false;
				}
				mBuffIcon.Update();
			}
			else
			{
				// Other indicators keep their last state here; the break block has already hidden
				// them.
				mGaugeCircle.Rate = 1.0f;
			}
		}

		/// \~japanese <summary>
		/// HPに関するエフェクトを管理(ダメージした場合のエフェクト等)
		/// </summary>
		protected override void UpdateHp()
		{
			// HPに更新があればレイヤーの更新
			if (mHpNow != Robot.HpNow && IsBreak == false)
			{
				// ダメージ表現
				if (DamageList != null)
				{
					// The amount passed is old minus new HP, so 500 dropping to 420 plays 80, and
					// healing passes a negative value.
					DamageList.Play(mAe, mHpNow - Robot.HpNow);
				}
				// バーの長さ変更
				float rate = (float)Robot.HpNow / (float)Robot.HpMax;
				ChangeColor(rate);

				// The danger layer is only ever switched on here, when the colour state reaches
				// RED; Init is where it is hidden again.
				if (mState == HPState.RED)
				{
					if (mAe["TeamBaseHpDanger"].Visible == false)
					{
						mAe["TeamBaseHpDanger"].Visible = true;
					}
				}

				mHpGauge.Rate = rate;

				// HPの表示を増減する
				SetHpNow(Robot.HpNow);
				SetHpMax(Robot.HpMax);

			}
		}

		/// \~japanese <summary>
		/// キャラクタ画像のタップ判定
		/// </summary>
		public override bool Tap { get { return mAe["GirlsHex"].Tap; } }
		/// \~japanese <summary>
		/// 押されたフレームに一回フラグが立つ
		/// </summary>
		public bool Edge { get { return mAe["GirlsHex"].Edge; } }

		/// \~japanese <summary>
		/// モードチェンジアニメの切替
		/// </summary>
		public void ChangeMode(Mode mode)
		{
			// Only the two transition modes install a polling callback. Choosing NORMAL or SPECIAL
			// directly does not clear mModeChange, so a transition still pending will switch the
			// animation again when it ends.
			mAe.Play(Marker[(int)mode]);
			mAe.Loop = true;
			AnimMode = mode;
			if (mode == Mode.NORM_TO_SP)
			{
				// Clearing the flag lets the transition sound play once per normal-to-special
				// change.
				mSpHoldSe = false;
				mModeChange = Mode_NormalToSpacial;
			}
			else if (mode == Mode.SP_TO_NORMAL)
			{
				mModeChange = Mode_SpacialToNormal;
			}
		}

		/// \~japanese <summary>
		/// モードチェンジ(通常→必殺)中の処理
		/// </summary>
		private void Mode_NormalToSpacial()
		{
			// From frame 40 of the transition, the sound plays once, guarded by mSpHoldSe.
			if (mAe.Frame >= 40 && mSpHoldSe == false)
			{
				SePlayer.Play("Se/sysse0037", 1, 1.0f, false);
				mSpHoldSe = true;
			}
			// When the one-shot transition ends, the looping special animation starts and polling
			// stops.
			if (mAe.EndFrame)
			{
				mAe.Play(Marker[2]);
				mAe.Loop = true;
				mModeChange = null;
				AnimMode = Mode.SPECIAL;
			}
		}

		/// \~japanese <summary>
		/// モードチェンジ(必殺→通常)中の処理
		/// </summary>
		private void Mode_SpacialToNormal()
		{
			// Same ending as the forward transition, returning to the looping normal animation.
			if (mAe.EndFrame)
			{
				mAe.Play(Marker[0]);
				mAe.Loop = true;
				mModeChange = null;
				AnimMode = Mode.NORMAL;
			}
		}

		private Garrimex.AeLayer MainArmsHoldLayer
		{
			get { return mAe["TeamHold"]; }
		}
		/// \~japanese <summary>
		/// チームウィンドウメインアームタッチ増幅SEを制御するためのフラグ
		/// </summary>
		public bool IsMainArmsHold
		{
			// After a break this reads false whatever value is stored.
			get { return !IsBreak && mMainArmsHold; }
			// Visibility follows the getter, so setting true after a break still hides the layer;
			// showing the hold layer cancels the relief balloon.
			set { mMainArmsHold = value; MainArmsHoldLayer.Visible = IsMainArmsHold; if (MainArmsHoldLayer.Visible) { ReliefOff(); } }
		}

		/// \~japanese <summary>
		/// 連携に関する処理
		/// </summary>
		public bool IsLink { get { return mLinkState == LINK.LINK; } }

		/// \~japanese <summary>
		/// マスターが使用するステートに設定
		/// </summary>
		public void LinkMain()
		{
			// The master's window shows only the link icon; LinkCheck ignores presses in the MAIN
			// state.
			mLinkState = LINK.MAIN;
			mAe["TeamLink"].Visible = true;	// マスターボタンの時はこのアイコンを表示する
			mAe["TeamLinkTap"].Visible = false;
			mAe["TeamLinkTapAdd"].Visible = false;
		}

		/// \~japanese <summary>
		/// サポートキャラ操作に設定(設定に必要なパラメータが足りない時は設定しない)
		/// </summary>
		public void LinkReady()
		{
			// Clearing mPush makes the next press count as a new one.
			mPush = false;
			// The window becomes selectable only with a unit whose main arms are ready and who is
			// alive; otherwise it drops to NONE with every link icon hidden.
			if (GUnit != null && GUnit.IsMainArmsReady && GUnit.IsDead == false)
			{
				mLinkState = LINK.TAP;
				mAe["TeamLink"].Visible = false;
				mAe["TeamLinkTap"].Visible = true;
				mAe["TeamLinkTapAdd"].Visible = true;
			}
			else
			{
				mLinkState = LINK.NONE;
				mAe["TeamLink"].Visible = false;
				mAe["TeamLinkTap"].Visible = false;
				mAe["TeamLinkTapAdd"].Visible = false;
			}
		}

		/// \~japanese <summary>
		/// サポートキャラ操作を解除
		/// </summary>
		public void LinkOff()
		{
			mLinkState = LINK.NONE;
			mAe["TeamLink"].Visible = false;
			mAe["TeamLinkTap"].Visible = false;
			mAe["TeamLinkTapAdd"].Visible = false;
		}

		/// \~japanese <summary>
		/// キャラクタが押されたら画像を切り替える
		/// </summary>
		public void LinkCheck()
		{
			// Toggles only on the frame a press begins: mPush holds last frame's press, so holding
			// does not flip the state each frame. NONE and MAIN ignore presses, and the method
			// must run every frame to track presses.
			if (mAe["GirlsHex"].Push && mPush == false)
			{
				if (mLinkState == LINK.LINK)
				{
					mLinkState = LINK.TAP;
					mAe["TeamLink"].Visible = false;
					mAe["TeamLinkTap"].Visible = true;
					mAe["TeamLinkTapAdd"].Visible = true;
				}
				else if (mLinkState == LINK.TAP)
				{
					mLinkState = LINK.LINK;
					mAe["TeamLink"].Visible = true;
					mAe["TeamLinkTap"].Visible = false;
					mAe["TeamLinkTapAdd"].Visible = false;
				}
			}
			if (mAe["GirlsHex"].Push)
			{
				mPush = true;
			}
			else
			{
				mPush = false;
			}
		}

		/// \~japanese <summary>
		/// 吹き出しを表示しする
		/// </summary>
		public void ReliefOn()
		{
			// Three seconds, counted down by Main while the unit is present and unbroken.
			mReliefTime = 3.0f;
		}

		/// \~japanese <summary>
		/// 吹き出しを非表示にする
		/// </summary>
		public void ReliefOff()
		{
			mReliefTime = 0.0f;
		}
	}
}
