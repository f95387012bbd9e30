/*
 * Supplies the names for the small enemy HP window, with no setup logic of its own. It overrides
 * only the properties that BaseCinemaWindow reads: the Ae asset, the shared battle atlas, the face
 * and frame layers, and the HP number, bar, slash, break and damage layers with their green,
 * yellow and red variants. Because it has no SetUnit or Init, building and filling the window are
 * left entirely to the base class.
 */
using UnityEngine;

namespace BattleCommonUI {
    /// <summary>
    /// The constructors only hand the unit to the base class; both unit types are accepted.
    /// </summary>
    public class BattleHpWin_Enemy : BaseCinemaWindow {


        //=============================================
        //  初期化
        //  Sceneの引数によりAtlasとGameObjectが変わる為、MonoではなくClassで生成する

        #region 初期化
        //=============================================
        //  ゲーム中に変更になるパラメータを設定

        /// <summary>
        /// ゲーム中に変更になるパラメータを設定
        /// </summary>
        /// <param name="unit"></param>
        public BattleHpWin_Enemy(TeamUnit unit)
        : base(unit) {
            
        }

        /// <summary>
        /// ゲーム中に変更になるパラメータを設定
        /// </summary>
        /// <param name="unit"></param>
        public BattleHpWin_Enemy(GirlsUnit unit)
        : base(unit) {
            
        }
        #endregion

        /// <summary>
        /// 各Window個別のパラメータ
        /// </summary>
        public override string AeName {
            get {
                // This Ae asset name is the only property that differs from BattleHpWin_Girls.
                return "Ae/CommonBattleHpWin_Enemy";
            }
        }
        public override string AtlasName {
            get {
                return "Atlas/CommonBattle";
            }
        }
        public override string AtlasFaceName {
            get {
                // The hex face atlas is chosen by the girl's GID.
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
                // The small window uses the MiniFace layer as its type frame, instead of the BaseU
                // layer used by the big panels.
                return "MiniFace";
            }
        }
        public override string TypeFrame {
            get {
                // The suffix is RobotType plus one; RobotType 0 gives "MiniFace1".
                return "MiniFace" + ((int)Girl.RobotType + 1);
            }
        }
        public override string HpMax {
            get {
                // The plain names MaxHp, NowHp and Slash are shared with the small girls' window,
                // not the Mini names of the big panels.
                return "MaxHp";
            }
        }
        public override string HpNow {
            get {
                return "NowHp";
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
                return "Slash";
            }
        }
        public override string LayerBreak {
            get {
                // This break layer name is the same one the big panels show or hide according to
                // Robot.IsBroken.
                return "TeamBreak";
            }
        }
        public override string HpBarD {
            get {
                // Names the layer that a damage gauge is built on, separate from MiniHpBar.
                return "MiniHpBarD";
            }
        }
        public override string HpNumGreen {
            // Suffixes 1 to 3 mark the green, yellow and red variants in each set of names below.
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
