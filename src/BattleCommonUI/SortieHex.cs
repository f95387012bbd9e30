/*
 * Draws one team slot's status panel from a TeamUnit onto an AePlayer, picking textures from a
 * shared Atlas by building key strings. Set stores the player, atlas, unit and ignore value, then
 * passes the unit's sortie status to SetAe. SetAe fills the layers in one of three ways: no girl,
 * a girl without a robot, or a girl with a robot. Both cases with a girl end by calling LoadHex,
 * which loads the girl's hex portrait asynchronously and swaps it in when it is ready.
 * StaminaUpdate later refreshes only the warning mark and stamina chips, reusing the ignore value
 * kept by Set, so Set must run first.
 */
using UnityEngine;

namespace BattleCommonUI
{
    public class SortieHex
    {
        private Garrimex.Atlas mAtlas;
        private Garrimex.AePlayer mAe;
        /// <summary>
        /// Kept from Set so StaminaUpdate can repeat the same SortieCheck call.
        /// </summary>
        private int mIgnoreSt;

        /// <summary>
        /// A unit with no girl counts as an empty slot; SetAe, LoadHex and StaminaUpdate all branch
        /// on this.
        /// </summary>
        public bool IsEnable { get { return mUnit.Girl != null; } }
        public TeamUnit mUnit { get; private set; }

        public void Set(Garrimex.AePlayer ae, Garrimex.Atlas atlas, TeamUnit unit, int ignore_st = 0)
        {
            mAe = ae;
            mAtlas = atlas;
            mUnit = unit;
            mIgnoreSt = ignore_st;
            SetAe(mUnit.SortieCheck(ignore_st));
        }

        private void SetAe(TeamData.SORTIE_STATUS st)
        {
            // The warning mark is set before the branch, so it follows the sortie status even for
            // an empty slot.
            mAe["ExcMark"].Visible = CheckExcMark(st);
            // Empty slot: hide the overlays, show a zero in the ones digit of both HP readouts,
            // and switch the frame parts to their "_5" textures.
            if (!IsEnable)
            {
                mAe["FriendFont"].Visible = false;
                mAe["GuestFont"].Visible = false;
                mAe["LdrMark"].Visible = false;
                mAe["DraftNo"].Visible = false;
                mAe["DraftCrown"].Visible = false;
                mAe["TeamDown"].Visible = false;
                mAe["TeamDownBlack"].Visible = false;
                mAe["GirlsHex"].Texture = null;
                mAe["TeamBreak"].Visible = false;
                mAe["RingTimer"].Visible = false;
                mAe["NowHp1000"].Visible = false;
                mAe["NowHp100"].Visible = false;
                mAe["NowHp10"].Visible = false;
                mAe["NowHp1"].Texture = mAtlas["MemberHpBn1_0"];
                mAe["MaxHp1000"].Visible = false;
                mAe["MaxHp100"].Visible = false;
                mAe["MaxHp10"].Visible = false;
                mAe["MaxHp1"].Texture = mAtlas["MemberHpN1_0"];
                mAe["HpBar"].Visible = false;
                mAe["TeamBaseP3_1"].Texture = mAtlas["TeamBaseP3_5"];
                mAe["TeamBaseP2_1"].Texture = mAtlas["TeamBaseP2_5"];
                mAe["TeamBaseP3_2"].Texture = mAtlas["TeamBaseP3_5"];
                mAe["TeamBaseP5_1"].Texture = mAtlas["TeamBaseP5_5"];
                mAe["TeamBaseP4_1"].Texture = mAtlas["TeamBaseP4_5"];
                mAe["TeamBaseP6_1"].Texture = mAtlas["TeamBaseP6_5"];
                mAe["TeamBaseP6_2"].Texture = mAtlas["TeamBaseP6_5"];
                mAe["TeamBaseHpDanger"].Visible = false;
                mAe["TeamBaseHpBase1"].Texture = mAtlas["TeamBaseHpBase1"];
                mAe["StaminaChip5"].Visible = false;
                mAe["StaminaChip4"].Visible = false;
                mAe["StaminaChip3"].Visible = false;
                mAe["StaminaChip2"].Visible = false;
                mAe["StaminaChip1"].Visible = false;
                mAe["StaminaChip1"].Visible = false;
                mAe["StaminaChip1"].Visible = false;
                mAe["FindNum"].String = string.Empty;
                mAe["FindMark"].Visible = false;
            }
            else
            {
                // Atlas suffixes are one-based: an enum value of 0 selects "RingTimer1",
                // "TeamBaseP3_1" and so on.
                int robotTypeCount = (int)mUnit.Girl.RobotType + 1;
                HoldRobot robot = mUnit.Robot;
                // A girl without a robot keeps the leader, downed and stamina indicators, but
                // shows HP as a lone zero and hides the bar.
                if (robot == null)
                {
                    mAe["FriendFont"].Visible = false;
                    mAe["GuestFont"].Visible = false;
                    // Team position 0 marks the leader.
                    mAe["LdrMark"].Visible = (mUnit.Girl.TeamPos == 0);
                    mAe["DraftNo"].Visible = false;
                    mAe["DraftCrown"].Visible = false;
                    mAe["TeamDown"].Visible = mUnit.Girl.IsDead;
                    mAe["TeamDownBlack"].Visible = mUnit.Girl.IsDead;
                    mAe["GirlsHex"].Texture = null;
                    mAe["TeamBreak"].Visible = false;
                    mAe["RingTimer"].Visible = true;
                    mAe["RingTimer"].Texture = mAtlas["RingTimer" + robotTypeCount];
                    mAe["NowHp1000"].Visible = false;
                    mAe["NowHp100"].Visible = false;
                    mAe["NowHp10"].Visible = false;
                    mAe["NowHp1"].Texture = mAtlas["MemberHpBn1_0"];
                    mAe["MaxHp1000"].Visible = false;
                    mAe["MaxHp100"].Visible = false;
                    mAe["MaxHp10"].Visible = false;
                    mAe["MaxHp1"].Texture = mAtlas["MemberHpN1_0"];
                    mAe["HpBar"].Visible = false;
                    mAe["TeamBaseP3_1"].Texture = mAtlas["TeamBaseP3_" + robotTypeCount];
                    mAe["TeamBaseP2_1"].Texture = mAtlas["TeamBaseP2_" + robotTypeCount];
                    mAe["TeamBaseP3_2"].Texture = mAtlas["TeamBaseP3_" + robotTypeCount];
                    mAe["TeamBaseP5_1"].Texture = mAtlas["TeamBaseP5_" + robotTypeCount];
                    mAe["TeamBaseP4_1"].Texture = mAtlas["TeamBaseP4_" + robotTypeCount];
                    mAe["TeamBaseP6_1"].Texture = mAtlas["TeamBaseP6_" + robotTypeCount];
                    mAe["TeamBaseP6_2"].Texture = mAtlas["TeamBaseP6_" + robotTypeCount];
                    mAe["TeamBaseHpDanger"].Visible = false;
                    mAe["TeamBaseHpBase1"].Texture = mAtlas["TeamBaseHpBase1"];
                    // Chips fill from 5 downward: a stamina of 3 shows chips 5, 4 and 3 and hides
                    // 2 and 1.
                    mAe["StaminaChip5"].Visible = mUnit.Girl.Stamina > 0;
                    mAe["StaminaChip4"].Visible = mUnit.Girl.Stamina > 1;
                    mAe["StaminaChip3"].Visible = mUnit.Girl.Stamina > 2;
                    mAe["StaminaChip2"].Visible = mUnit.Girl.Stamina > 3;
                    mAe["StaminaChip1"].Visible = mUnit.Girl.Stamina > 4;
                }
                else
                {
                    // hpRate picks one of three tiers: above 0.6 gives 1, above 0.3 up to 0.6
                    // gives 2, and 0.3 or less gives 3. The tier selects the digit, bar and base
                    // textures, and tier 3 also shows the danger overlay. For HpNow 250 and HpMax
                    // 1000 the rate is 0.25, so the tier is 3.
                    float hpRate = (float)robot.HpNow / (float)robot.HpMax;
                    int hpTypeCount = hpRate <= 0.3f ? 3 : (hpRate <= 0.6f ? 2 : 1);
                    // Zero-padded to four characters so each digit layer can index its own
                    // character. For 250 the string is "0250": the thousands layer stays hidden
                    // below 1000, and the hundreds, tens and ones layers show 2, 5 and 0.
                    string hpNowStr = robot.HpNow.ToString("0000");
                    string hpMaxStr = robot.HpMax.ToString("0000");
                    string hpNowAtlasHead = "MemberHpBn" + hpTypeCount + "_";
                    string hpMaxAtlasHead = "MemberHpN" + hpTypeCount + "_";
                    // The friend and guest labels appear only for planet units, split by IsFriend.
                    mAe["FriendFont"].Visible = mUnit.IsPlanet && mUnit.IsFriend;
                    mAe["GuestFont"].Visible = mUnit.IsPlanet && !mUnit.IsFriend;
                    mAe["LdrMark"].Visible = (mUnit.Girl.TeamPos == 0);
                    mAe["DraftNo"].Visible = false;
                    mAe["DraftCrown"].Visible = false;
                    mAe["TeamDown"].Visible = mUnit.Girl.IsDead;
                    mAe["TeamDownBlack"].Visible = mUnit.Girl.IsDead;
                    mAe["GirlsHex"].Texture = null;
                    mAe["TeamBreak"].Visible = robot.IsBroken;
                    mAe["RingTimer"].Visible = true;
                    mAe["RingTimer"].Texture = mAtlas["RingTimer" + robotTypeCount];
                    mAe["NowHp1000"].Visible = (robot.HpNow >= 1000);
                    mAe["NowHp100"].Visible = (robot.HpNow >= 100);
                    mAe["NowHp10"].Visible = (robot.HpNow >= 10);
                    mAe["NowHp1000"].Texture = mAtlas[hpNowAtlasHead + hpNowStr[0]];
                    mAe["NowHp100"].Texture = mAtlas[hpNowAtlasHead + hpNowStr[1]];
                    mAe["NowHp10"].Texture = mAtlas[hpNowAtlasHead + hpNowStr[2]];
                    mAe["NowHp1"].Texture = mAtlas[hpNowAtlasHead + hpNowStr[3]];
                    mAe["MaxHp1000"].Visible = (robot.HpMax >= 1000);
                    mAe["MaxHp100"].Visible = (robot.HpMax >= 100);
                    mAe["MaxHp10"].Visible = (robot.HpMax >= 10);
                    mAe["MaxHp1000"].Texture = mAtlas[hpMaxAtlasHead + hpMaxStr[0]];
                    mAe["MaxHp100"].Texture = mAtlas[hpMaxAtlasHead + hpMaxStr[1]];
                    mAe["MaxHp10"].Texture = mAtlas[hpMaxAtlasHead + hpMaxStr[2]];
                    mAe["MaxHp1"].Texture = mAtlas[hpMaxAtlasHead + hpMaxStr[3]];
                    // The HpBar layer is replaced by a fresh gauge built from the tier's bar
                    // texture on every call, then its fill rate is set to hpRate.
                    mAe["HpBar"] = new AeLayerGauge(mAtlas["HpBar" + hpTypeCount]);
                    (mAe["HpBar"] as AeLayerGauge).Rate = hpRate;
                    mAe["HpBar"].Visible = true;
                    mAe["TeamBaseP3_1"].Texture = mAtlas["TeamBaseP3_" + robotTypeCount];
                    mAe["TeamBaseP2_1"].Texture = mAtlas["TeamBaseP2_" + robotTypeCount];
                    mAe["TeamBaseP3_2"].Texture = mAtlas["TeamBaseP3_" + robotTypeCount];
                    mAe["TeamBaseP5_1"].Texture = mAtlas["TeamBaseP5_" + robotTypeCount];
                    mAe["TeamBaseP4_1"].Texture = mAtlas["TeamBaseP4_" + robotTypeCount];
                    mAe["TeamBaseP6_1"].Texture = mAtlas["TeamBaseP6_" + robotTypeCount];
                    mAe["TeamBaseP6_2"].Texture = mAtlas["TeamBaseP6_" + robotTypeCount];
                    mAe["TeamBaseHpDanger"].Visible = (hpTypeCount == 3);
                    mAe["TeamBaseHpBase1"].Texture = mAtlas["TeamBaseHpBase" + hpTypeCount];
                    mAe["StaminaChip5"].Visible = mUnit.Girl.Stamina > 0;
                    mAe["StaminaChip4"].Visible = mUnit.Girl.Stamina > 1;
                    mAe["StaminaChip3"].Visible = mUnit.Girl.Stamina > 2;
                    mAe["StaminaChip2"].Visible = mUnit.Girl.Stamina > 3;
                    mAe["StaminaChip1"].Visible = mUnit.Girl.Stamina > 4;
                    // The find count is shown only when it is positive; otherwise the text is
                    // emptied and the mark hidden.
                    mAe["FindNum"].String = mUnit.Girl.Find > 0 ? mUnit.Girl.Find.ToString() : string.Empty;
                    mAe["FindMark"].Visible = mUnit.Girl.Find > 0;
                }
                // The portrait was set to null above and is filled in later by the async load.
                LoadHex();
            }
        }

        private void LoadHex()
        {
            if (IsEnable)
            {
                // The callback reads TeamBreak when the load finishes. A broken robot gets its
                // portrait wrapped in an AeLayerMono layer; otherwise the plain first texture of
                // the loaded atlas is used.
                Loader.Atlas.CreateAsync(OriginData.GirlsToHexAtlas(mUnit.Girl.GID), atlas =>
                {
                    if (mAe["TeamBreak"].Visible)
                    {
                        mAe["GirlsHex"] = new AeLayerMono(atlas[0]);
                    }
                    else
                    {
                        mAe["GirlsHex"] = atlas[0];
                    }
                }, true, true);
            }
        }

        // スタミナチップにダメージ反映するときに呼びだし
        public void StaminaUpdate()
        {
            // An empty slot has no stamina to show, so nothing is touched.
            if (!IsEnable)
            {
                return;
            }
            mAe["ExcMark"].Visible = CheckExcMark(mUnit.SortieCheck(mIgnoreSt));
            mAe["StaminaChip5"].Visible = mUnit.Girl.Stamina > 0;
            mAe["StaminaChip4"].Visible = mUnit.Girl.Stamina > 1;
            mAe["StaminaChip3"].Visible = mUnit.Girl.Stamina > 2;
            mAe["StaminaChip2"].Visible = mUnit.Girl.Stamina > 3;
            mAe["StaminaChip1"].Visible = mUnit.Girl.Stamina > 4;
        }

        /// <summary>
        /// Returns true for six sortie statuses that raise the exclamation mark; any other status
        /// hides it.
        /// </summary>
        private bool CheckExcMark(TeamData.SORTIE_STATUS st)
        {
            return (st == TeamData.SORTIE_STATUS.NO_LEADER ||
                st == TeamData.SORTIE_STATUS.ROBOT_BREAK ||
                st == TeamData.SORTIE_STATUS.NO_ROBOT ||
                st == TeamData.SORTIE_STATUS.NO_ARMS ||
                st == TeamData.SORTIE_STATUS.ROBOT_REPAIR ||
                st == TeamData.SORTIE_STATUS.FATIGUE_ERROR);
        }
    }
}
