/*
 * Builds the small HP window for the player's girls on BaseCinemaWindow. The overrides give the Ae
 * asset, the atlas and the layer and sprite names. SetUnit takes a TeamUnit, stores its Girl and
 * Robot, starts the face atlas load and then fills the type frame, HP numbers, color, both gauges
 * and break overlay. Unlike the big panels, it has no broken parameter and sets no BaseB sprite,
 * so a broken robot's face always turns mono.
 */
using Garrimex;
using UnityEngine;
using UnityEngine.UI;

namespace BattleCommonUI {
	public class BattleHpWin_Girls : BaseCinemaWindow {

        //=============================================
        //  初期化
        //  Sceneの引数によりAtlasとGameObjectが変わる為、MonoではなくClassで生成する
        #region 初期化

        /// <summary>
        /// ゲーム中に変更になるパラメータを設定
        /// </summary>
        /// <param name="unit"></param>
        public BattleHpWin_Girls(TeamUnit unit)
        : base(unit) {
            
        }

        /// <summary>
        /// ゲーム中に変更になるパラメータを設定
        /// </summary>
        /// <param name="unit"></param>
        public BattleHpWin_Girls(GirlsUnit unit)
        : base(unit) {
            
        }
        #endregion

		//=============================================
		/// <summary>
		/// 初期化する
		/// </summary>
		public override void Init(){
			// The override adds nothing beyond the base setup; in particular, no BaseB sprite is
			// set.
			base.Init();
		}

		/// <summary>
		/// unit情報からHPウィンドウを作成する
		/// </summary>
		/// <param name="unit"></param>
		public void SetUnit(TeamUnit unit){
			// Both fields are assigned first, because the face atlas name, the frame name and the
			// HP values below all read them.
			Girl = unit.Girl;
			Robot = unit.Robot;

			// The callback reads Robot when it runs; if SetUnit is called again before then, the
			// newer robot decides the face.
			Loader.Atlas.CreateAsync( AtlasFaceName,( Atlas atlas ) => {
				mAtlasFace = atlas;
				mAe[LayerFace] = mAtlasFace[0];
				// The mono face is chosen here, once the atlas exists, as in the big panel.
				if( Robot.IsBroken ){
					//顔をモノクロに
					mAe[LayerFace] = new AeLayerMono( mAtlasFace[ 0 ] );
				}
			},true,true);

			//タイプフレーム
			mAe[LayerTypeFrame] = mAtlas[TypeFrame];
			
			// The Ae is started before the HP values and gauges are written.
			mAe.Play();

			// The float cast keeps fractions; for example, 10 of 40 HP gives 0.25. An HpMax of 0
			// gives NaN or infinity without an exception.
			float rate = (float)Robot.HpNow / Robot.HpMax;
			ChangeColor( rate );
			SetHpNow( Robot.HpNow );
			SetHpMax( Robot.HpMax );

			// Both gauges begin at the same rate, so no damage trail is visible until HP changes.
			mHpGauge.Rate = rate;
			// A new damage gauge is built and placed on HpBarD for every SetUnit call.
			mDamageGauge = new AeLayerGauge( mAtlas[HpBarD] );
			mAe[HpBarD] = mDamageGauge;
			mDamageGauge.Rate = rate;

			// The damage timer and flag are reset so that a new unit does not continue an earlier
			// animation.
			mTimer = 0.0f;
			mDamageStart = false;
			// The overlay and IsBreak are set together from Robot.IsBroken, just as the face
			// choice is.
			if( Robot.IsBroken ){
				IsBreak = true;
				mAe[LayerBreak].Visible = true;
			}else{
				IsBreak = false;
				mAe[LayerBreak].Visible = false;
			}
		}

		/// <summary>
		/// 各Window個別のパラメータ
		/// </summary>
		public override string AeName {
			get {
				// This name alone separates this window from BattleHpWin_Enemy; every other
				// override matches.
				return "Ae/CommonBattleHpWin_Girls";
			}
		}
		public override string AtlasName {
			get {
				return "Atlas/CommonBattle";
			}
		}
		public override string AtlasFaceName  {
			get {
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
				return "MiniFace";
			}
		}
		public override string TypeFrame {
			get {
				// The suffix is RobotType plus one; RobotType 1 gives "MiniFace2".
				return "MiniFace" + ((int)Girl.RobotType + 1);
			}
		}
		public override string HpMax {
			get {
				// MaxHp, NowHp and Slash are the small window's plain layer names, without the
				// Mini prefix.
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
				return "TeamBreak";
			}
		}
		public override string HpBarD {
			get {
				return "MiniHpBarD";
			}
		}
		/// <summary>
		/// Suffixes 1 to 3 pick the green, yellow and red variants used for the numbers, bar, base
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
