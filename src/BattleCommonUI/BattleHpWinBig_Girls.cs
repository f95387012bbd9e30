/*
 * Builds the large HP panel for the player's girls as a plain class on BaseCinemaWindow. The
 * overrides name the Ae asset, the shared battle atlas and every layer and sprite the base class
 * and this code look up. After the base setup, Init puts the robot-type backing on BaseB. SetUnit
 * copies a unit's Girl and Robot and calls SetUnitInit, which rebuilds the face, frames, HP
 * numbers, color, gauges and break overlay from that robot. SetUnitInit can also be called on its
 * own to refresh the panel from the Girl and Robot already held.
 */
using Garrimex;
using UnityEngine;
using UnityEngine.UI;

namespace BattleCommonUI {
	/// <summary>
	/// Apart from AeName, this class matches the enemy big panel except that its HP number and
	/// slash layers lack the E.
	/// </summary>
	public class BattleHpWinBig_Girls : BaseCinemaWindow {
		
		//=============================================
		//  初期化
		//  Sceneの引数によりAtlasとGameObjectが変わる為、MonoではなくClassで生成する
		#region 初期化

		/// <summary>
		/// ゲーム中に変更になるパラメータを設定
		/// </summary>
		/// <param name="unit"></param>
		public BattleHpWinBig_Girls(TeamUnit unit)
		: base(unit) {
			
		}

		/// <summary>
		/// ゲーム中に変更になるパラメータを設定
		/// </summary>
		/// <param name="unit"></param>
		public BattleHpWinBig_Girls(GirlsUnit unit)
		: base(unit) {
			
		}
		#endregion
		
		//=============================================
		/// <summary>
		/// 初期化する
		/// </summary>
		public override void Init(){
			base.Init();
			// Because base.Init has already run, this BaseB sprite is the one kept; RobotType 1
			// yields "TeamBaseP2_2".
			mAe["BaseB"] = mAtlas["TeamBaseP2_" + ((int)Girl.RobotType + 1)];
		}

        /// <summary>
        /// unit情報からHPウィンドウを作成する
        /// </summary>
        /// <param name="unit"></param>
        public void SetUnit(TeamUnit unit,bool broken = true) {
            // Both unit types are reduced to the same Girl and Robot pair, so the rest of the
            // setup is shared.
            Girl = unit.Girl;
            Robot = unit.Robot;
            // The optional broken flag only controls whether a broken robot's face is shown in
            // mono.
            SetUnitInit(broken);
        }

        /// <summary>
        /// unit情報からHPウィンドウを作成する
        /// </summary>
        /// <param name="unit"></param>
        public void SetUnit(GirlsUnit unit ,bool broken = true) {
            Girl = unit.Girl;
            Robot = unit.Robot;
            SetUnitInit(broken);
        }

        /// <summary>
        /// unit情報からHPウィンドウを作成する
        /// </summary>
        /// <param name="broken"></param>
        public void SetUnitInit(bool broken = true) {

            // The face layer is filled only when the atlas callback runs. It uses the first
            // sprite, and Robot is read at that moment rather than now.
            Loader.Atlas.CreateAsync(AtlasFaceName, (Atlas atlas) => {
                mAtlasFace = atlas;
                mAe[LayerFace] = mAtlasFace[0];
                // A broken robot with broken as false keeps a colored face, yet the break overlay
                // below is still shown.
                if (Robot.IsBroken && broken) {
                    mAe[LayerFace] = new AeLayerMono(mAtlasFace[0]);
                }
            }, true, true);

            //タイプフレーム
            mAe[LayerTypeFrame] = mAtlas[TypeFrame];
            // Reapplied in case SetUnit switched to a girl with a different RobotType since Init.
            mAe["BaseB"] = mAtlas["TeamBaseP2_" + ((int)Girl.RobotType + 1)];
            mAe.Play();

            // The float cast keeps fractions; for example, 45 of 60 HP gives 0.75. An HpMax of 0
            // yields NaN or infinity instead of throwing.
            float rate = (float)Robot.HpNow / Robot.HpMax;
            // The color is chosen from the rate before the numbers are written, and the same rate
            // feeds both gauges below.
            ChangeColor(rate);
            SetHpNow(Robot.HpNow);
            SetHpMax(Robot.HpMax);

            mHpGauge.Rate = rate;
            // A new damage gauge replaces the one on HpBarD each time. It is set equal to the HP
            // gauge so the window opens with no pending damage.
            mDamageGauge = new AeLayerGauge(mAtlas[HpBarD]);
            mAe[HpBarD] = mDamageGauge;
            mDamageGauge.Rate = rate;

            // The timer and the damage flag are cleared so that no earlier damage animation
            // carries over to the new unit.
            mTimer = 0.0f;
            mDamageStart = false;
            // IsBreak and the overlay visibility are always set together here, so they stay in
            // step.
            if (Robot.IsBroken) {
                IsBreak = true;
                mAe[LayerBreak].Visible = true;

            } else {
                IsBreak = false;
                mAe[LayerBreak].Visible = false;
            }
        }

		/// <summary>
		/// 各Window個別のパラメータ
		/// </summary>
		public override string AeName {
			get {
				return "Ae/CommonBattleHpWinBig_Girls";
			}
		}
		public override string AtlasName {
			get {
				return "Atlas/CommonBattle";
			}
		}
		public override string AtlasFaceName  {
			get {
				// The face atlas path comes from the girl's GID and is read when SetUnitInit
				// starts the load.
				return OriginData.GirlsToHexAtlas(Girl.GID);
			}
		}
		public override string LayerFace { 
			get {
				return "GirlsHex";
			}
		}
		public override string LayerTypeFrame {
			get {
				return "BaseU";
			}
		}
		public override string TypeFrame {
			get {
				// The suffix is RobotType plus one; RobotType 2 gives "RingTimer3".
				return "RingTimer" + ((int)Girl.RobotType + 1);
			}
		}
		public override string HpMax {
			get {
				// These number and slash names have no E; that is what separates them from the
				// enemy panel's layers.
				return "MiniHP1MAX";
			}
		}
		public override string HpNow {
			get {
				return "MiniHP1NOW";
			}
		}
		public override string HpBar {
			get {
				return "MiniHpBar";
			}
		}
		public override string HpBarBase {
			get {
				return "MiniBaseHpBase";
			}
		}
		public override string HpSlash {
			get {
				return "MiniHPslash";
			}
		}
		public override string LayerBreak {
			get {
				return "TeamBreak";
			}
		}
		public override string HpBarD {
			get {
				return "MiniHpBarD";
			}
		}
		/// <summary>
		/// The numbered 1, 2 and 3 names form the green, yellow and red sets for numbers, bar, base
		/// and slash.
		/// </summary>
		public override string HpNumGreen {
			get {
				return "MiniHP1_";
			}
		}
		public override string HpNumYellow {
			get {
				return "MiniHP2_";
			}
		}
		public override string HpNumRed {
			get {
				return "MiniHP3_";
			}
		}
		public override string HpBarGreen {
			get {
				return "MiniHpBar1";
			}
		}
		public override string HpBarYellow {
			get {
				return "MiniHpBar2";
			}
		}
		public override string HpBarRed {
			get {
				return "MiniHpBar3";
			}
		}
		public override string HpBaseGreen {
			get {
				return "MiniBaseHpBase1";
			}
		}
		public override string HpBaseYellow {
			get {
				return "MiniBaseHpBase2";
			}
		}
		public override string HpBaseRed {
			get {
				return "MiniBaseHpBase3";
			}
		}
		public override string HpSlashGreen {
			get {
				return "MiniHPslash1";
			}
		}
		public override string HpSlashYellow {
			get {
				return "MiniHPslash2";
			}
		}
		public override string HpSlashRed {
			get {
				return "MiniHPslash3";
			}
		}
		//=============================================
	}
}
