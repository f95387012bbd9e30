/*
 * Builds the large enemy HP panel on top of BaseCinemaWindow. The property overrides supply the Ae
 * asset, the atlas and the layer and sprite names that the base class and the methods here look up
 * in mAe and mAtlas. SetUnit stores the unit's Girl and Robot, then calls SetUnitInit. SetUnitInit
 * starts loading the face atlas, sets the type frame and backing sprites, plays the Ae, and fills
 * the HP numbers, the color and both gauges from the robot's current HP. Girl and Robot must hold
 * the new unit before SetUnitInit runs, because it and several name properties read them.
 */
using Garrimex;
using UnityEngine;
using UnityEngine.UI;

namespace BattleCommonUI {
	/// <summary>
	/// Apart from AeName, it differs from the girls' big panel only in the HP number and slash
	/// layer names, which carry an E.
	/// </summary>
	public class BattleHpWinBig_Enemy : BaseCinemaWindow {
		
		//=============================================
		//  初期化
		//  Sceneの引数によりAtlasとGameObjectが変わる為、MonoではなくClassで生成する
		#region 初期化

		/// <summary>
		/// ゲーム中に変更になるパラメータを設定
		/// </summary>
		/// <param name="unit"></param>
		public BattleHpWinBig_Enemy(TeamUnit unit)
		: base(unit) {
			
		}

		/// <summary>
		/// ゲーム中に変更になるパラメータを設定
		/// </summary>
		/// <param name="unit"></param>
		public BattleHpWinBig_Enemy(GirlsUnit unit)
		: base(unit) {
			
		}
		#endregion
		
		//=============================================
		/// <summary>
		/// 初期化する
		/// </summary>
		public override void Init(){
			// BaseB is assigned after base.Init, so this sprite replaces whatever base.Init left
			// on that layer.
			base.Init();
			// The enum value is shifted by one to form the sprite name; for example, RobotType
			// cast to 2 gives "TeamBaseP2_3".
			mAe["BaseB"] = mAtlas["TeamBaseP2_" + ((int)Girl.RobotType + 1)];
		}
		
		/// <summary>
		/// unit情報からHPウィンドウを作成する
		/// </summary>
		/// <param name="unit"></param>
		public void SetUnit(TeamUnit unit, bool broken = true) {
			// Both fields are set before SetUnitInit, because that method reads Robot's HP and
			// Girl's GID and RobotType.
			Girl = unit.Girl;
			Robot = unit.Robot;
			SetUnitInit(broken);
		}
		
		/// <summary>
		/// unit情報からHPウィンドウを作成する
		/// </summary>
		/// <param name="unit"></param>
		public void SetUnit(GirlsUnit unit, bool broken = true) {
			Girl = unit.Girl;
			Robot = unit.Robot;
			SetUnitInit(broken);
		}
		
		/// <summary>
		/// unit情報からHPウィンドウを作成する
		/// </summary>
		/// <param name="broken"></param>
		public void SetUnitInit(bool broken = true) {

			// The callback reads Robot when it runs, not when the load is requested, so a later
			// SetUnit before it fires changes which robot decides mono. The broken flag, by
			// contrast, is captured at call time.
			Loader.Atlas.CreateAsync( AtlasFaceName, ( Atlas atlas ) => {
				mAtlasFace = atlas;
				mAe[LayerFace] = mAtlasFace[0];
				// The face is grayed only when the robot is broken and the caller passed broken as
				// true; passing false keeps a broken robot's face in color.
				if( Robot.IsBroken && broken ){
					mAe[LayerFace] = new AeLayerMono( mAtlasFace[ 0 ] );
				}
			},true,true);
			
			//タイプフレーム
			mAe[LayerTypeFrame] = mAtlas[TypeFrame];
            // BaseB is set again here because SetUnit may have replaced Girl after Init, which
            // would change the robot type.
            mAe["BaseB"] = mAtlas["TeamBaseP2_" + ((int)Girl.RobotType + 1)];
            mAe.Play();

			// The cast makes this a float division; for example, 30 of 120 HP gives 0.25. If HpMax
			// is 0, the result is NaN or infinity rather than an exception.
			float rate = (float)Robot.HpNow / Robot.HpMax;
			ChangeColor( rate );
			SetHpNow( Robot.HpNow );
			SetHpMax( Robot.HpMax );
			
			// The HP gauge and the newly created damage gauge start at the same rate, so no damage
			// trail shows until HP changes.
			mHpGauge.Rate = rate;
			mDamageGauge = new AeLayerGauge( mAtlas[HpBarD] );
			mAe[HpBarD] = mDamageGauge;
			mDamageGauge.Rate = rate;
			
			mTimer = 0.0f;
			mDamageStart = false;
			// The break overlay follows Robot.IsBroken alone; the broken parameter has no effect
			// on it.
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
				return "Ae/CommonBattleHpWinBig_Enemy";
			}
		}
		public override string AtlasName {
			get {
				return "Atlas/CommonBattle";
			}
		}
		public override string AtlasFaceName  {
			get {
				// The face atlas path is derived from the girl's GID, so it changes whenever
				// SetUnit replaces Girl.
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
				// The ring frame sprite uses the same plus-one suffix; RobotType 0 gives
				// "RingTimer1".
				return "RingTimer" + ((int)Girl.RobotType + 1);
			}
		}
		public override string HpMax {
			get {
				return "MiniEHP1MAX";
			}
		}
		public override string HpNow {
			get {
				return "MiniEHP1NOW";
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
				return "MiniEHPslash";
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
		/// These three prefixes and the three-way sets below give green, yellow and red variants of
		/// the numbers, bar, base and slash, numbered 1 to 3.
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
