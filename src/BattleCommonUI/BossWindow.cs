/*
 * Draws a boss HP panel for one unit: an HP bar whose art changes by health band, five-digit
 * current and max HP numbers, the unit's face, and a break banner. Load only starts asynchronous
 * loads of two atlases and the BossHP animation, and their callbacks fill the fields. Init must
 * run after all three callbacks have fired, because Init, Main and ChangeColor use those fields
 * directly. After that, Main runs each frame and redraws only when the robot's HP differs from the
 * last value drawn. Delete releases the animation player.
 */
using Garrimex;

namespace BattleCommonUI
{
    public class BossWindow
    {
        protected const float Red = 0.3f;
        /// <summary>
        /// Rates below this fraction of max HP that GameCalc.GetHpState does not rate as red get
        /// the second (yellow) art set. For example, 0.45 gives yellow.
        /// </summary>
        protected const float Yellow = 0.6f;

        protected AePlayer mAe;
        protected Atlas mAtlas;
        private Atlas mAtlasFace;

        /// <summary>
        /// Last HP value written into the NowHp digits. UpdateHp compares it with the robot's
        /// current HP to detect a change and to size the damage popup.
        /// </summary>
        private int mHpNow;
        protected AeLayerGauge mHpGauge;
        /// <summary>
        /// Colour set currently applied to the layers. It starts as NONE, so the first ChangeColor
        /// call always builds a gauge, whichever band the rate falls in.
        /// </summary>
        protected HPState mState;
        protected enum HPState
        {
            NONE,
            GREEN,
            YELLOW,
            RED,
        };

        public BossWindow(GirlsUnit unit)
        {
            Unit = unit;
            IsBreak = false;
            mState = HPState.NONE;
        }
        public AePlayer Ae { get { return mAe; } }
        public GirlsUnit Unit { get; protected set; }
        public bool IsBreak { get; protected set; }

        public DamageAeList DamageList { get; set; }

        public virtual void Load()
        {
            Loader.Atlas.CreateAsync("Atlas/CommonBattle", ((atlas) =>
            {
                mAtlas = atlas;
            }), true, true);

            Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(Unit.Girl.GID), ((atlas) =>
            {
                mAtlasFace = atlas;
            }), true, true);

            Loader.AePlayer.CreateAsync("Ae/BossHP", "Atlas/CommonBattle", ((ap) =>
            {
                mAe = ap;
            }));
        }

        public bool Tap
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// With no unit it returns at once. Otherwise it fills the face layers, starts playback and
        /// draws the starting HP state and break state.
        /// </summary>
        public virtual void Init()
        {
            if(Unit == null)
            {
                return;
            }
            mAe["EnemyPos"] = mAtlasFace[0];
            // MiniFace art is picked by RobotType offset by one, so a type value of 0 selects
            // MiniFace1.
            mAe["MiniFace"] = mAtlas["MiniFace" + (int)(Unit.Girl.RobotType + 1)];
            mAe.Play();

            float rate = (float)Unit.Robot.HpNow / (float)Unit.Robot.HpMax;
            // ChangeColor must come first. It creates mHpGauge, which is used three lines below,
            // and sets mState, which picks the digit art in SetHpNow and SetHpMax.
            ChangeColor(rate);
            SetHpNow(Unit.Robot.HpNow);
            SetHpMax(Unit.Robot.HpMax);
            mHpGauge.Rate = rate;

            if (Unit.Robot.IsBroken)
            {
                IsBreak = true;
                mAe["TeamBreak"].Visible = true;
                // A broken unit shows its face through an AeLayerMono that wraps the face texture,
                // in place of the colour MiniFace.
                mAe["MiniFace"] = new AeLayerMono(mAtlasFace[0]);
            }
            else
            {
                IsBreak = false;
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
        /// <summary>
        /// Per-frame update. IsBreak only goes from false to true here, so once broken the check is
        /// skipped and the break banner stays on.
        /// </summary>
        public virtual void Main()
        {

            UpdateHp();

            if (IsBreak == false)
            {
                if (Unit.Robot.IsBroken)
                {
                    IsBreak = true;
                    mAe["TeamBreak"].Visible = true;
                    mAe["MiniFace"] = new AeLayerMono(mAtlasFace[0]);
                }
                else
                {
                    mAe["TeamBreak"].Visible = false;
                }
            }
        }
        protected virtual void UpdateHp()
        {
            if (mHpNow != Unit.Robot.HpNow)
            {
                if(DamageList != null)
                {
                    // The difference is taken before SetHpNow overwrites mHpNow. For example,
                    // going from 500 to 380 passes 120, and healing passes a negative value.
                    DamageList.Play(mAe, mHpNow - Unit.Robot.HpNow);
                }
                float rate = (float)Unit.Robot.HpNow / (float)Unit.Robot.HpMax;
                ChangeColor(rate);
                mHpGauge.Rate = rate;
                SetHpNow(Unit.Robot.HpNow);
                SetHpMax(Unit.Robot.HpMax);
            }
        }

        /// <summary>
        /// Red is decided by GameCalc.GetHpState, yellow by the local rate &lt; Yellow test, and
        /// green otherwise. Each branch returns early if its band is already applied, so the gauge
        /// and base layers are rebuilt only when the band changes. Because the gauge object may
        /// have just been replaced, callers set mHpGauge.Rate after this call.
        /// </summary>
        protected virtual void ChangeColor(float rate)
        {
            var now0 = GameCalc.GetHpState(rate);

            if (now0 == GameCalc.HP_STATE.RED)
            {
                if (mState == HPState.RED)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["BossHpBar3"]);
                mAe["BossHpBar"] = mHpGauge;
                mAe["BossHpBaseL"] = mAtlas["BossHpBaseL3"];
                mAe["BossHpBaseC"] = mAtlas["BossHpBaseC3"];
                mAe["BossHpBaseR"] = mAtlas["BossHpBaseR3"];
                mAe["Slash"] = mAtlas["MiniHPslash3"];

                mState = HPState.RED;
            }
            else if (rate < Yellow)
            {
                if (mState == HPState.YELLOW)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["BossHpBar2"]);
                mAe["BossHpBar"] = mHpGauge;
                mAe["BossHpBaseL"] = mAtlas["BossHpBaseL2"];
                mAe["BossHpBaseC"] = mAtlas["BossHpBaseC2"];
                mAe["BossHpBaseR"] = mAtlas["BossHpBaseR2"];
                mAe["Slash"] = mAtlas["MiniHPslash2"];
                mState = HPState.YELLOW;
            }
            else
            {
                if (mState == HPState.GREEN)
                {
                    return;
                }
                mHpGauge = new AeLayerGauge(mAtlas["BossHpBar1"]);
                mAe["BossHpBar"] = mHpGauge;
                mAe["BossHpBaseL"] = mAtlas["BossHpBaseL1"];
                mAe["BossHpBaseC"] = mAtlas["BossHpBaseC1"];
                mAe["BossHpBaseR"] = mAtlas["BossHpBaseR1"];
                mAe["Slash"] = mAtlas["MiniHPslash1"];
                mState = HPState.GREEN;
            }
        }

        /// <summary>
        /// Writes num into the five-digit NowHp display, using digit art prefixed by the current
        /// band. It then records num as the last value drawn.
        /// </summary>
        protected virtual void SetHpNow(int num)
        {
            var header = string.Empty;
            switch (mState)
            {
                case HPState.GREEN:
                    header = "MiniHP1_";
                    break;
                case HPState.YELLOW:
                    header = "MiniHP2_";
                    break;
                case HPState.RED:
                    header = "MiniHP3_";
                    break;
                default:
                    break;
            }
            AeNumberUtils.SetAeNumber(mAe, "NowHp", mAtlas, header, 5, num, true, false, false);
            mHpNow = num;
        }

        /// <summary>
        /// Uses the same digit layout for MaxHp. Unlike SetHpNow it stores nothing, since only
        /// current HP is watched for changes.
        /// </summary>
        protected virtual void SetHpMax(int num)
        {
            var header = string.Empty;
            switch (mState)
            {
                case HPState.GREEN:
                    header = "MiniHP1_";
                    break;
                case HPState.YELLOW:
                    header = "MiniHP2_";
                    break;
                case HPState.RED:
                    header = "MiniHP3_";
                    break;
                default:
                    break;
            }
            AeNumberUtils.SetAeNumber(mAe, "MaxHp", mAtlas, header, 5, num, true, false, true);
        }
    }
}
