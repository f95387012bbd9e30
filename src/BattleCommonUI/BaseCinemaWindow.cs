/*
 * Battle HP window that adds a damage gauge trailing the HP gauge. When HP falls, the damage gauge
 * holds for DamageDispTime and then shrinks by DamageSpeed per UpdateHp call until it meets the HP
 * gauge. SetVisibleHP can hide the HP layers and stop per-frame updates. Every layer-name property
 * here returns an empty string, so subclasses override the ones their layout uses.
 */
using UnityEngine;

namespace BattleCommonUI
{
    public class BaseCinemaWindow : BaseWindow
    {
        protected const float DamageSpeed = 0.03f;
        protected const float DamageDispTime = 0.3f;
        protected AeLayerGauge mDamageGauge;
        protected float mTimer;
        protected bool mDamageStart;

        protected bool bHpUpdate;

        public BaseCinemaWindow(TeamUnit unit):base(unit)
        {
           
        }

        public BaseCinemaWindow(GirlsUnit unit) : base(unit)
        {

        }

        public override void Init()
        {
            // base.Init must run first: it creates mHpGauge through ChangeColor, and the damage
            // gauge copies that gauge's rate.
            base.Init();
            mDamageGauge = new AeLayerGauge(mAtlas["MiniHpBarD"]);
            mAe[HpBarD] = mDamageGauge;
            mDamageGauge.Rate = mHpGauge.Rate;
            mTimer = 0;
            mDamageStart = false;
            mAe[HpBarD].Visible = true;

            bHpUpdate = true;
        }

        public override void Main()
        {
            // While hidden, the whole update is skipped, including the break check in
            // BaseWindow.Main.
            if (bHpUpdate == false)
            {
                return;
            }
            base.Main();
        }

        protected override void UpdateHp()
        {
            base.UpdateHp();

            // mDamageStart keeps the hold timer from restarting while the damage gauge is still
            // catching up.
            if (!mDamageStart && mDamageGauge.Rate > mHpGauge.Rate)
            {
                mTimer = DamageDispTime;
                mDamageStart = true;
            }
            else if (mTimer > 0)
            {
                mTimer -= Time.deltaTime;
            }
            else
            {
                // Going from 0.8 down to an HP rate of 0.5 takes about ten calls after the hold.
                // Once a step would drop below the HP rate, the gauge snaps to it and the cycle
                // ends. If HP rises above the damage gauge, this branch snaps the gauge up to it.
                float rate = mDamageGauge.Rate - DamageSpeed;
                if (mHpGauge.Rate > rate)
                {
                    mDamageGauge.Rate = mHpGauge.Rate;
                    mDamageStart = false;
                }
                else
                {
                    mDamageGauge.Rate = rate;
                }
            }
        }

        /// <summary>
        /// visble を設定
        /// </summary>
        /// <param name="visible">ビジブルオンオフ</param>
        public void SetVisibleHP(bool visible)
        {
            // Only layers whose names are non-empty are touched, so each subclass decides which
            // ones exist.
            bHpUpdate = visible;

            if (!string.IsNullOrEmpty(HpMax))
            {
                AeNumberUtils.SetAeNumber(mAe, HpMax, 5, visible);
            }
            if (!string.IsNullOrEmpty(HpNow))
            {
                AeNumberUtils.SetAeNumber(mAe, HpNow, 5, visible);
            }
            if (!string.IsNullOrEmpty(LayerBreak))
            {
                mAe[LayerBreak].Visible = visible;
            }
            if (!string.IsNullOrEmpty(HpSlash))
            {
                mAe[HpSlash].Visible = visible;
            }
            if (!string.IsNullOrEmpty(HpBar))
            {
                mAe[HpBar].Visible = visible;
            }
            if (!string.IsNullOrEmpty(HpBarD))
            {
                mAe[HpBarD].Visible = visible;
            }
            if (!string.IsNullOrEmpty(HpBarBase))
            {
                mAe[HpBarBase].Visible = visible;
            }

        }

        /// <summary>
        /// Init assigns the damage gauge to this layer name, so a subclass has to override it with
        /// a real name.
        /// </summary>
        public virtual string HpBarD { get { return string.Empty; } }
        public override string AeName { get { return string.Empty; } }
        public override string AtlasName { get { return string.Empty; } }
        public override string AtlasFaceName { get { return string.Empty; } }
        public override string LayerFace { get { return string.Empty; } }
        public override string LayerTypeFrame { get { return string.Empty; } }
        public override string TypeFrame { get { return string.Empty; } }
        public override string HpMax { get { return string.Empty; } }
        public override string HpNow { get { return string.Empty; } }
        public override string HpBar { get { return string.Empty; } }
        public override string HpBarBase { get { return string.Empty; } }
        public override string HpSlash { get { return string.Empty; } }
        public override string LayerBreak { get { return string.Empty; } }
        public override string HpNumGreen { get { return string.Empty; } }
        public override string HpNumYellow { get { return string.Empty; } }
        public override string HpNumRed { get { return string.Empty; } }
        public override string HpBarGreen { get { return string.Empty; } }
        public override string HpBarYellow { get { return string.Empty; } }
        public override string HpBarRed { get { return string.Empty; } }
        public override string HpBaseGreen { get { return string.Empty; } }
        public override string HpBaseYellow { get { return string.Empty; } }
        public override string HpBaseRed { get { return string.Empty; } }

        public override string HpSlashGreen { get { return string.Empty; } }
        public override string HpSlashYellow { get { return string.Empty; } }
        public override string HpSlashRed { get { return string.Empty; } }
    }
}
