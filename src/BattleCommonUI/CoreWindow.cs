/*
 * BossWindow variant for a boss part. It loads the BossPartsHP animation without a face atlas,
 * sets attribute and protection icons from the part's data, shows buff icons, and is drawn at the
 * part robot's on-screen position. It tracks its own last-seen HP because it draws no HP digits,
 * and it swaps bar art through its own ChangeColor. The call order is Load, then Init once the
 * loads finish, then Main and Disp each frame.
 */
using UnityEngine;
using Garrimex;

namespace BattleCommonUI
{
	public class CoreWindow : BossWindow
	{
		public CoreWindow(GirlsUnit unit)
            : base(unit)
        {

        }

		public override void Load()
		{
            Loader.Atlas.CreateAsync("Atlas/CommonBattle", ((atlas) =>
            {
                mAtlas = atlas;
            }), true, true);

            Loader.AePlayer.CreateAsync("Ae/BossPartsHP", "Atlas/CommonBattle", ((ae) =>
            {
                mAe = ae;
            }));
		}
		public override void Init()
		{
            if (Unit == null)
            {
                return;
            }
			// Part data is looked up by the robot's RID. ResistIcon plus one picks the
			// AttributeIcon_ number, and the protection icon shows whenever PreventTarget is any
			// string other than NONE.
			DataRobotsBossPart bossPart = OriginData.RobotsBossParts[Unit.Robot.RID];
			mAe["AttributeIcon"].Texture = mAtlas["AttributeIcon_" + (int)(bossPart.ResistIcon + 1)];
			mAe["ProtectionIcon"].Visible = bossPart.PreventTarget != "NONE";
			mAe.Play();

            float rate = (float)Unit.Robot.HpNow / (float)Unit.Robot.HpMax;
			// ChangeColor builds mHpGauge before its Rate is set. The HP baseline is stored here
			// without drawing any digits.
			ChangeColor(rate); mHpNowNum = Unit.Robot.HpNow;
			mHpGauge.Rate = rate;

			// Six buff slots, which this animation must provide as layers Buff1 to Buff6.
			mBuffIcon = new BuffIcon( mAe, mAtlas, Unit, 6);

			if ( Unit.Robot.IsBroken )
			{
				IsBreak = true;
				mAe["TeamBreak"].Visible = true;
			}
			else
			{
				IsBreak = false;
			}
		}

		 
		public override void Delete()
		{
			if ( mAe != null )
			{
				mAe.Delete();
				mAe = null;
			}
		}

		/// <summary>
		/// Last HP seen by UpdateHp. It is used in place of BossWindow's mHpNow, because SetHpNow
		/// is never called here.
		/// </summary>
		private int mHpNowNum;
		private BuffIcon mBuffIcon;

        public override void Main()
		{
			UpdateHp();

			// Buff icons are refreshed every frame, including after the part breaks.
			mBuffIcon.Update();

			if ( IsBreak == false )
			{
				if ( this.Unit.Robot.IsBroken )
				{
					IsBreak = true;
					mAe["TeamBreak"].Visible  = true;
				}
				else
				{
					mAe["TeamBreak"].Visible  = false;
				}
			}
		}
		/// <summary>
		/// Projects the part robot's world position to the screen. A point with z not above zero is
		/// behind the camera, so nothing is drawn that frame. Otherwise the position is converted
		/// to the UI coordinate space before drawing.
		/// </summary>
		public void Disp(Camera _camera)
		{
			Vector3 wsPosition = _camera.WorldToScreenPoint( Unit.m_SpUnit.Robot.transform.position );
			if ( 0.0f < wsPosition.z )
			{
				wsPosition = Dalrenex.Utility.UnityToSxPosition( wsPosition );
				mAe.X = wsPosition.x;
				mAe.Y = wsPosition.y;
				mAe.Disp();
			}
		}
		/// <summary>
		/// Same change detection as the base version, without the digit updates. The damage passed
		/// is old minus new, so going from 900 to 850 gives 50.
		/// </summary>
		protected override void UpdateHp()
		{
			if(mHpNowNum != Unit.Robot.HpNow)
			{
                if (DamageList != null)
                {
                    DamageList.Play(mAe, mHpNowNum - Unit.Robot.HpNow);
                }
                float rate = (float)Unit.Robot.HpNow / (float)Unit.Robot.HpMax;
                ChangeColor(rate);
                mHpGauge.Rate = rate;
                mHpNowNum = Unit.Robot.HpNow;
			}
		}

        /// <summary>
        /// Same banding as the base version, but each band change swaps only the MiniHpBar gauge
        /// and one base layer.
        /// </summary>
        protected override void ChangeColor(float rate)
        {
            var now0 = GameCalc.GetHpState(rate);
            if (now0 == GameCalc.HP_STATE.RED)
            {
                if (mState == HPState.RED)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["MiniHpBar3"]);
                mAe["MiniHpBar"] = mHpGauge;
                mAe["BossPartsHpBase"] = mAtlas["BossPartsHpBase3"];
                mState = HPState.RED;
            }
            else if (rate < Yellow)
            {
                if (mState == HPState.YELLOW)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["MiniHpBar2"]);
                mAe["MiniHpBar"] = mHpGauge;
                mAe["BossPartsHpBase"] = mAtlas["BossPartsHpBase2"];
                mState = HPState.YELLOW;
            }
            else
            {
                if (mState == HPState.GREEN)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["MiniHpBar1"]);
                mAe["MiniHpBar"] = mHpGauge;
                mAe["BossPartsHpBase"] = mAtlas["BossPartsHpBase1"];
                mState = HPState.GREEN;
            }
        }
    }
}
