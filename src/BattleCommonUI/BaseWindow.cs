/*
 * Abstract battle window that shows a unit's face, type frame, HP gauge and HP numbers through an
 * AePlayer animation. Load starts asynchronous loads of the face atlas, the window atlas and the
 * player, storing each in a field from its callback; Init must wait until all three have arrived.
 * After Init, Main runs per frame: it redraws the HP parts when Robot.HpNow changes and switches
 * to the broken look once the robot breaks. Subclasses supply every atlas, animation and layer
 * name through the abstract properties.
 */
using UnityEngine;
using Garrimex;
using BattleCommonUI;

namespace BattleCommonUI
{
    public abstract class BaseWindow
    {
        protected AePlayer mAe;
        protected Atlas mAtlas;
        /// <summary>
        /// アトラクレイヤーは上書きしてもConentの解放処理には行かない用
        /// 現在立ち絵で使用されているかもしれないので注意
        /// </summary>
        protected Atlas mAtlasFace;

        /// <summary>
        /// The last HP value written to the number layers; UpdateHp compares it with Robot.HpNow to
        /// detect a change.
        /// </summary>
        protected int mHpNow;
        /// <summary>
        /// Replaced by a new layer each time ChangeColor switches colour band, so do not keep a
        /// separate reference to it.
        /// </summary>
        protected AeLayerGauge mHpGauge;

        protected HPState mState;

        /// <summary>
        /// Alignment for the max-HP digits, left by default.
        /// </summary>
        protected bool mMaxLeft;

        public BaseWindow(TeamUnit unit)
        {
            TUnit = unit;
            Girl = unit.Girl;
            Robot = unit.Robot;
            IsBreak = false;
            mState = HPState.NONE;
            mMaxLeft = true;
        }
        /// <summary>
        /// This overload leaves TUnit unset.
        /// </summary>
        public BaseWindow(GirlsUnit unit)
        {
            Girl = unit.Girl;
            Robot = unit.Robot;
            IsBreak = false;
            mState = HPState.NONE;
            mMaxLeft = true;
        }

        public virtual void Load()
        {
            // The three loads complete independently. Init reads mAtlasFace, mAtlas and mAe, so
            // calling it before every callback has fired throws.
            Loader.Atlas.CreateAsync(AtlasFaceName, (Atlas atlas) => mAtlasFace = atlas, true, true);			//ロード時間短縮のため
            Loader.Atlas.CreateAsync(AtlasName, (Atlas atlas) => mAtlas = atlas, true, true);			//ロード時間短縮のため

            Loader.AePlayer.CreateAsync(AeName, AtlasName, (AePlayer ap) => mAe = ap);
        }

        /// <summary>
        /// プレイヤー取得
        /// </summary>
        public AePlayer Ae
        {
            get { return mAe; }
        }

        /// <summary>
        /// 破壊されているか
        /// </summary>
        public bool IsBreak { get; protected set; }

        /// <summary>
        /// 女の子の永続データ
        /// </summary>
        public HoldGirl Girl { get; protected set; }

        /// <summary>
        /// ロボの永続データ
        /// </summary>
        public HoldRobot Robot { get; protected set; }

        /// <summary>
        /// TeamUnit
        /// </summary>
        public TeamUnit TUnit { get; protected set; }

        public virtual bool Tap
        {
            get
            {
                return false;
            }
        }

        protected enum HPState
        {
            NONE,
            GREEN,
            YELLOW,
            RED,
        }

        public virtual void Init()
        {
            mAe[LayerFace] = mAtlasFace[0];
            mAe[LayerTypeFrame] = mAtlas[TypeFrame];
            mAe.Play();
            // ChangeColor must run before mHpGauge.Rate is set: on the first call mState is NONE,
            // so it always creates the gauge.
            float hpRate = (float)Robot.HpNow / (float)Robot.HpMax;
            ChangeColor(hpRate);
            SetHpNow(Robot.HpNow);
            SetHpMax(Robot.HpMax);
            mHpGauge.Rate = hpRate;

            if (Robot.IsBroken)
            {
                IsBreak = true;
                mAe[LayerBreak].Visible = true;
                // A broken robot's face is replaced by a monochrome layer built from the first
                // face sprite.
                mAe[LayerFace] = new AeLayerMono(mAtlasFace[0]);
            }
            else
            {
                IsBreak = false;
                mAe[LayerBreak].Visible = false;
            }

        }

        public virtual void Delete()
        {
            if (mAe != null)
            {
                mAe.Delete();
                mAe = null;
            }
        }

        public virtual void Main()
        {
            UpdateHp();
            // The break check runs only until the first break; after that the face and the break
            // layer are left alone.
            if (!IsBreak)
            {
                if (Robot.IsBroken)
                {
                    IsBreak = true;
                    mAe[LayerBreak].Visible = true;
                    mAe[LayerFace] = new AeLayerMono(mAtlasFace[0]);
                }
                else
                {
                    mAe[LayerBreak].Visible = false;
                }
            }
        }

        protected virtual void UpdateHp()
        {
            // Only a change in current HP triggers a redraw; a change in HpMax alone is not picked
            // up.
            if (mHpNow != Robot.HpNow)
            {
                float hpRate = (float)Robot.HpNow / (float)Robot.HpMax;
                ChangeColor(hpRate);
                mHpGauge.Rate = hpRate;
                SetHpNow(Robot.HpNow);
                SetHpMax(Robot.HpMax);
            }
        }

        protected virtual void ChangeColor(float rate)
        {
            // Bands by HP fraction: below 0.3 is red, below 0.6 is yellow, anything else is green,
            // so 45 of 100 gives 0.45, yellow. Returning early when the band is unchanged keeps
            // the existing gauge and its rate.
            if (rate < 0.3f)
            {
                if (mState == HPState.RED) return;
                mHpGauge = new AeLayerGauge(mAtlas[HpBarRed]);
                mAe[HpBar] = mHpGauge;
                mAe[HpBarBase] = mAtlas[HpBaseRed];
                if (!string.IsNullOrEmpty(HpSlash)) mAe[HpSlash] = mAtlas[HpSlashRed];
                mState = HPState.RED;
            }
            else  if (rate < 0.6f)
            {
                if (mState == HPState.YELLOW) return;
                mHpGauge = new AeLayerGauge(mAtlas[HpBarYellow]);
                mAe[HpBar] = mHpGauge;
                mAe[HpBarBase] = mAtlas[HpBaseYellow];
                if (!string.IsNullOrEmpty(HpSlash)) mAe[HpSlash] = mAtlas[HpSlashYellow];
                mState = HPState.YELLOW;
            }
            else 
            {
                if (mState == HPState.GREEN) return;
                mHpGauge = new AeLayerGauge(mAtlas[HpBarGreen]);
                mAe[HpBar] = mHpGauge;
                mAe[HpBarBase] = mAtlas[HpBaseGreen];
                if (!string.IsNullOrEmpty(HpSlash)) mAe[HpSlash] = mAtlas[HpSlashGreen];
                mState = HPState.GREEN;
            }
        }

        protected virtual void SetHpNow(int num)
        {
            string color = string.Empty;

            switch (mState)
            {
                case HPState.GREEN:
                    color = HpNumGreen;
                    break;
                case HPState.YELLOW:
                    color = HpNumYellow;
                    break;
                case HPState.RED:
                    color = HpNumRed;
                    break;
                default:
                    break;
            }
            // Five right-aligned digits without leading zeros, capped at 99999. The sprite prefix
            // follows the current colour band, so ChangeColor must run first for the digits to
            // match.
            AeNumberUtils.SetAeNumber(mAe, HpNow, mAtlas, color, 5, num, _countStop: true, _dispHead0: false, _alignLeft: false);
            mHpNow = num;
        }

        protected virtual void SetHpMax(int num)
        {
            string color = string.Empty;

            switch (mState)
            {
                case HPState.GREEN:
                    color = HpNumGreen;
                    break;
                case HPState.YELLOW:
                    color = HpNumYellow;
                    break;
                case HPState.RED:
                    color = HpNumRed;
                    break;
                default:
                    break;
            }
            // Alignment comes from mMaxLeft; leading zeros are hidden only when the digits are
            // right-aligned.
            AeNumberUtils.SetAeNumber(mAe, HpMax, mAtlas, color, 5, num, _countStop: true, _dispHead0: false, _alignLeft: mMaxLeft);
        }

        public abstract string AeName { get; }
        public abstract string AtlasName { get; }
        public abstract string AtlasFaceName { get; }

        public abstract string LayerFace { get; }
        public abstract string LayerTypeFrame { get; }
        public abstract string TypeFrame { get; }

        public abstract string HpMax { get; }
        public abstract string HpNow { get; }

        public abstract string HpBar { get; }
        public abstract string HpBarBase { get; }
        public abstract string HpSlash { get; }

        public abstract string LayerBreak { get; }

		public abstract string HpNumGreen { get; }
		public abstract string HpNumYellow { get; }
		public abstract string HpNumRed { get; }

		public abstract string HpBarGreen { get; }
		public abstract string HpBarYellow { get; }
		public abstract string HpBarRed { get; }

		public abstract string HpBaseGreen { get; }
		public abstract string HpBaseYellow { get; }
		public abstract string HpBaseRed { get; }

		public abstract string HpSlashGreen { get; }
		public abstract string HpSlashYellow { get; }
		public abstract string HpSlashRed { get; }
    }
}
