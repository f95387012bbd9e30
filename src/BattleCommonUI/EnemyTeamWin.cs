/*
 * Configures a compact unit window for the shared BaseWindow logic by returning the Ae, atlas and
 * layer names it should drive. It adds a row of buff icons and optional popup damage numbers. Init
 * hides MiniHpBarD and builds the buff icons, and Main updates them each frame after the base.
 * UpdateHp pops a damage number from DamageList before the base handles the HP change.
 */
namespace BattleCommonUI {
	using UnityEngine;
	using Garrimex;

	/// <summary>
	/// 敵味方の状態を表示するウィンドウ.
	/// </summary>
	public class EnemyTeamWin : BaseWindow {
		// クラス辞書.
		BuffIcon mBuffIcon;						// バフアイコン.

		/// <summary>
		/// コンストラクタ1.
		/// </summary>
		/// <param name="unit">チームユニット.</param>
		public EnemyTeamWin(TeamUnit unit) : base(unit) {
			// Damage popups stay off until a caller assigns DamageList.
			DamageList		= null;						// ダメージリストのパラメータ.
		}

		/// <summary>
		/// コンストラクタ2.
		/// </summary>
		/// <param name="unit">女の子ユニット.</param>
		public EnemyTeamWin(GirlsUnit unit) : base(unit) {
			GUnit			= unit;						// いらんかも.
			DamageList		= null;						// ダメージリストのパラメータ.
		}
		/// <summary>
		/// 表記する女の子ユニット.
		/// </summary>
		public GirlsUnit GUnit { get; protected set; }
		/// <summary>
		/// ダメージ用のリスト.
		/// </summary>
		public DamageAeList DamageList { get; set; }

		/// <summary>
		/// 初期化.
		/// </summary>
		public override void Init() {
			base.Init();
			mAe["MiniHpBarD"].Visible	= false;		// 使わないので非表示.
			// Builds the icons on this window's player and atlas for GUnit; the TeamUnit
			// constructor does not assign GUnit.
			mBuffIcon = new BuffIcon(mAe, mAtlas, GUnit, 5);
		}

		/// <summary>
		/// HPの変化をチェックして、ダメージウィンドウの値更新.
		/// </summary>
		protected override void UpdateHp() {
			// This reads mHpNow before base.UpdateHp runs, so a drop from 500 to 320 pops 180 at
			// the window's position. Nothing pops once the unit is broken.
			if (mHpNow != Robot.HpNow && !IsBreak && DamageList != null) {
				DamageList.Play(mAe, mHpNow - Robot.HpNow);
			}
			base.UpdateHp();
		}

		/// <summary>
		/// メイン処理.
		/// </summary>
		public override void Main() {
			base.Main();
			mBuffIcon.Update();
		}

		/// <summary>
		/// 外部からの削除処理.
		/// </summary>
		public override void Delete() {
			// mBuffIcon is null if Init never ran.
			if (mBuffIcon != null) {
				mBuffIcon.Delete();
			}
			base.Delete();
		}

		/// <summary>
		/// タップ.
		/// </summary>
		public override bool Tap {
			// Taps are detected on the face hex layer only.
			get { return mAe["GirlsHex"].Tap; }
		}
		/// <summary>
		/// エッジ.
		/// </summary>
		public bool Edge {
			get { return mAe["GirlsHex"].Edge; }
		}

		/// <summary>
		/// Ae名.
		/// </summary>
		public override string AeName {
			get { return "Ae/CommonBattleEnemyWin"; }
		}

		/// <summary>
		/// Atlas名前.
		/// </summary>
		public override string AtlasName {
			get { return "Atlas/CommonBattle"; }
		}

		/// <summary>
		/// 持ち主Atlas名.
		/// </summary>
		public override string AtlasFaceName {
			// The face atlas is chosen from the girl's GID.
			get { return OriginData.GirlsToHexAtlas(Girl.GID); }
		}

		/// <summary>
		/// 顔が表記されるレイヤー名.
		/// </summary>
		public override string LayerFace {
			get { return "GirlsHex"; }
		}

		/// <summary>
		/// 種族のレイヤー名.
		/// </summary>
		public override string LayerTypeFrame {
			get { return "MiniFace"; }
		}

		/// <summary>
		/// 種族のフレーム名.
		/// </summary>
		public override string TypeFrame {
			// RobotType 0 selects frame MiniFace1, 1 selects MiniFace2, and so on.
			get { return "MiniFace" + ((int)Girl.RobotType + 1); }
		}

		/// <summary>
		/// 最大HPのレイヤー名.
		/// </summary>
		public override string HpMax {
			get { return "MaxHp"; }
		}

		/// <summary>
		/// 現在HPのレイヤー名.
		/// </summary>
		public override string HpNow {
			get { return "NowHp"; }
		}

		/// <summary>
		/// ゲージが表記されるレイヤーの指定.
		/// </summary>
		public override string HpBar {
			get { return "MiniHpBar"; }
		}

		/// <summary>
		/// HPゲージの裏指定.
		/// </summary>
		public override string HpBarBase {
			get { return "MiniBaseHpBase"; }
		}

		public override string HpSlash {
			get { return "Slash"; }
		}

		public override string LayerBreak {
			get { return "TeamBreak"; }
		}

		// 色関係
		public override string HpNumGreen {
			// The three HP states use names numbered 1 for green, 2 for yellow and 3 for red; the
			// number names end in an underscore and serve as prefixes.
			get { return "MiniHP1_"; }
		}
		public override string HpNumYellow {
			get { return "MiniHP2_"; }
		}
		public override string HpNumRed {
			get { return "MiniHP3_"; }
		}
		public override string HpBarGreen {
			get { return "MiniHpBar1"; }
		}
		public override string HpBarYellow {
			get { return "MiniHpBar2"; }
		}
		public override string HpBarRed {
			get { return "MiniHpBar3"; }
		}
		public override string HpBaseGreen {
			get { return "MiniBaseHpBase1"; }
		}
		public override string HpBaseYellow {
			get { return "MiniBaseHpBase2"; }
		}
		public override string HpBaseRed {
			get { return "MiniBaseHpBase3"; }
		}
		public override string HpSlashGreen {
			get { return "MiniHPslash1"; }
		}
		public override string HpSlashYellow {
			get { return "MiniHPslash2"; }
		}
		public override string HpSlashRed {
			get { return "MiniHPslash3"; }
		}
	}
}
