/*
 * Battle formulas plus the battle state they share. UnitEntry is the list that GetLinkUnit,
 * ChaffCheck and CalcResult search. LinkUnits feeds the link bonus inside CalcDamage. Hit checks
 * roll Random.Range against HitRate. Damage goes through CalcDamage, with its per factor coming
 * from MainDamagePer or SubDamagePer. For the cut-in, EventSet holds one pending unit until
 * EventCheck copies it to the public EventUnit and EventType.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 戦闘の計算
/// </summary>
public static partial class GameCalc
{
	// 戦闘中の全ユニット
	public static List<GirlsUnit> UnitEntry = new List<GirlsUnit>();
	// リンク攻撃に参加するユニット
	public static List<GirlsUnit> LinkUnits = new List<GirlsUnit>();

	// 低速はオプションで 1倍/1.5倍、高速は 2倍/3倍
	public static float BattleSpeed
	{
		get
		{
			switch (Battle.GameSpeed)
			{
			case Battle.SPEED.LOW: return UserData.Option.BattleSpeedLow == UserOption.SPEED.NORMAL ? 1f : 1.5f;
			case Battle.SPEED.HIGH: return UserData.Option.BattleSpeedHigh == UserOption.SPEED.NORMAL ? 2f : 3f;
			}
			// Any speed other than LOW or HIGH gives 0.
			return 0f;
		}
	}

	/// <summary>
	/// 戦闘補正 (エリアごとの補正表はマスタに無いので等倍)
	/// </summary>
	public class BattleCorrection
	{
		public float Search { get; private set; }

		public BattleCorrection(string gid, string rid, FORCE force, string area_id)
		{
			Search = 1f;
		}
	}

	#region カットイン

	public static GirlsUnit EventUnit { get; private set; }
	public static string EventType { get; private set; }
	private static GirlsUnit sEventUnit;
	private static string sEventType;

	public static void EventInit()
	{
		// Clears both the pending pair and the published pair, so EventCheck returns false until
		// the next EventSet.
		EventUnit = sEventUnit = null;
		EventType = sEventType = null;
	}

	// 先に入ったものを優先
	public static void EventSet(GirlsUnit unit, string type)
	{
		// Later calls are dropped while a unit is pending, and this lasts until EventCheck
		// consumes it.
		if (sEventUnit != null) return;
		sEventUnit = unit;
		sEventType = type;
	}

	public static bool EventCheck()
	{
		if (sEventUnit == null) return false;
		// Publishes the pending pair and then clears it. EventUnit keeps this value until the next
		// successful EventCheck or EventInit.
		EventUnit = sEventUnit;
		EventType = sEventType;
		sEventUnit = null;
		sEventType = null;
		return true;
	}

	#endregion

	#region 編成・リンク

	// 旗艦の機体タイプで陣形、各機の機体タイプで前列(0)/後列(1)を決め、列ごとに順に並べる
	public static Dictionary<GirlsUnit, Vector2> GetFormation(GirlsUnit[] units)
	{
		var ret = new Dictionary<GirlsUnit, Vector2>();
		GirlsUnit flag = System.Array.Find(units, a => a != null && a.IsFlag);
		// Without a flagship there is no formation table, so the map comes back empty.
		if (flag == null) return ret;
		// The flagship's robot type alone picks the position table that every unit is placed on.
		DataPosition pos = OriginData.Positions[OriginData.RobotTypeData.Dic[flag.Robot.RobotType].FormationTypeID];
		int[] count = new int[2];
		foreach (GirlsUnit unit in units)
		{
			if (unit == null) continue;
			// row is FormationTypeNo and indexes the two-entry count array, so it must be 0 or 1.
			// count[row]++ hands out columns in array order. For example, two front-row units get
			// Position[0,0] and then Position[0,1].
			int row = OriginData.RobotTypeData.Dic[unit.Robot.RobotType].FormationTypeNo;
			ret[unit] = pos.Position[row, count[row]++];
		}
		return ret;
	}

	// メイン兵装の準備ができた同陣営のユニット (旗艦が先頭)
	public static List<GirlsUnit> GetLinkUnit(string ai_id, FORCE force)
	{
		var ret = UnitEntry.FindAll(a => a.Force == force && !a.IsDead && a.IsMainArmsReady && a.MainArmsTarget != null);
		// Ascending UnitNo order.
		ret.Sort((a, b) => a.UnitNo - b.UnitNo);
		return ret;
	}

	#endregion

	#region 命中

	// 命中率(%) = 兵装命中 + 各種補正 + (巧技 - 相手の悪運)/10 + リンク1機ごとに5
	private static float HitRate(HoldArms arms, GirlsUnit attacker, GirlsUnit defender, int link_num, float distance)
	{
		float rate = arms.Hit + arms.mArmsSkills.HitPlus(distance);
		rate += attacker.Robot.mGGearSkills.HitPlus(attacker, defender, distance) + attacker.m_Buffs.HitUp() - attacker.m_Buffs.HitDown();
		rate -= defender.Robot.mGGearSkills.HitDown(attacker, defender, distance);
		// Example: Dexterity 200 against Lucky 100 with three linked units adds (200 - 100) × 0.1
		// + 2 × 5 = 20 points to the weapon's hit.
		rate += (attacker.Girl.Dexterity - defender.Girl.Lucky) * 0.1f + (link_num - 1) * 5;
		return rate;
	}

	// クリティカル距離なら必中
	public static bool CinemaHitCheck(HoldArms arms, GirlsUnit attacker, GirlsUnit defender, int link_num, float distance)
	{
		// Inside the critical range the roll is skipped, so the shot hits.
		if (arms.CheckCriticalRange(distance, attacker.MainAddRange)) return true;
		// The float roll is in [0, 100). A rate of 100 or more always hits and a rate of 0 or less
		// never does.
		return Random.Range(0f, 100f) < HitRate(arms, attacker, defender, link_num, distance);
	}

	public static bool SubSkipHitCheck(GirlsUnit user, GirlsUnit defender, HoldArms arms, float distance)
	{
		// link_num of 1 makes the link term (link_num - 1) × 5 zero.
		return Random.Range(0f, 100f) < HitRate(arms, user, defender, 1, distance);
	}

	public static bool HitCheck(HoldArms arms)
	{
		// The integer roll gives 0 to 99, so Hit 70 succeeds on 70 of the 100 values.
		return Random.Range(0, 100) < arms.Hit;
	}

	// 防御側の陣営でチャフ準備済みの機体 (本人か、全体チャフ持ち) が攻撃を逸らす
	public static bool ChaffCheck(HoldArms arms, GirlsUnit attacker, GirlsUnit defender, ref GirlsUnit chaff_user)
	{
		// HoldArmsSp attacks are never chaffed.
		if (arms is HoldArmsSp) return false;
		// Takes the first match in UnitEntry order. That match is either the defender or an ally
		// with IsChaffAll, and it needs a ready sub weapon whose skills pass CheckChaff.
		GirlsUnit user = UnitEntry.Find(a => a.Force == defender.Force && !a.IsDead && (a == defender || a.IsChaffAll)
			&& a.IsSubArmsReady && a.SubArms.mArmsSkills.CheckChaff());
		if (user == null) return false;
		chaff_user = user;
		return true;
	}

	public static bool ShieldCheck(HoldArms arms, GirlsUnit defender)
	{
		return defender.CheckShield();
	}

	// 電子戦の差で状態異常の成否
	public static bool CheckBadStatus(GirlsUnit attacker, GirlsUnit defender)
	{
		// Integer division truncates toward zero: an Elect gap of 55 gives 55%, and a gap of -55
		// gives 45%.
		return Random.Range(0, 100) < 50 + (attacker.Girl.Elect - defender.Girl.Elect) / 10;
	}

	#endregion

	#region ダメージ

	// ±10%の振れ幅
	public static float MainDamagePer()
	{
		return Random.Range(0.9f, 1.1f);
	}

	// クリティカル距離外は8割
	public static float SubDamagePer(HoldArms arms, GirlsUnit attacker, GirlsUnit defender, float distance)
	{
		return MainDamagePer() * (arms.CheckCriticalRange(distance, attacker.SubAddRange) ? 1f : 0.8f);
	}

	/// <summary>
	/// 1発分のダメージ
	/// 攻撃力 = 威力 × (1 + 攻撃能力/100) × (1 + 兵装・ジーギアの攻撃補正) × per
	/// 防御力 = (装甲 + 防御) × (1 + 装甲バフ - 装甲低下) / 2
	/// </summary>
	public static int CalcDamage(WEAPON_TYPE weapon_type, HoldArms arms, GirlsUnit attacker, GirlsUnit defender, float per, float distance, int link_num, bool bRange, bool bShield)
	{
		ArmsSkills skills = arms.mArmsSkills;
		ELEMENT_TYPE element = arms.Element;

		// Example: Power 100 with an attack stat of 50 gives 150 before the skill, per and link
		// factors.
		float atk = arms.Power * (1f + AttackStat(attacker.Girl, arms.AttackType) * 0.01f);
		atk *= 1f + skills.AtkPlus(VirtualToReal(distance)) + attacker.Robot.mGGearSkills.AtkPlus(attacker, arms);
		atk *= per;
		// リンク1機ごとに +10%
		atk *= 1f + (link_num - 1) * 0.1f;
		if (bRange || skills.IsCritical()) atk *= 1.5f;

		// A shield hit returns here, before the resistance, armor and damage-bonus steps, and it
		// deals at least 1.
		if (bShield)
		{
			int shield_dmg = RoundToInt100(atk);
			shield_dmg += skills.DamagePlusToSheild(shield_dmg);
			return Mathf.Max(1, RoundToInt100(shield_dmg * defender.SubArms.mArmsSkills.ShiledDamageDown(element)));
		}

		// A resist from a buff or G-gear skill makes the hit deal 0, which is the only way this
		// method returns 0.
		if (defender.m_Buffs.DamageResist(element) || defender.Robot.mGGearSkills.DamageResist(arms.AttackType)) return 0;

		// The armor multiplier is floored at 0, so ArmorDown can remove armor but never make it
		// negative.
		float armor = (defender.Robot.Armor + defender.Girl.Defense) * Mathf.Max(0f, 1f + defender.m_Buffs.ArmorUp() - skills.ArmorDown());
		// Example: atk 300 against armor 200 gives 300 - 100 = 200. Armor larger than 2 × atk
		// still leaves 1.
		int base_dmg = Mathf.Max(1, RoundToInt100(atk - armor * 0.5f));

		int dmg = base_dmg + skills.DamagePlus(base_dmg, defender, distance) + attacker.m_Buffs.DamageUp(base_dmg, element);
		dmg += attacker.Robot.mGGearSkills.DamagePlus(base_dmg, skills, defender, weapon_type, link_num);
		if (link_num > 1) dmg += attacker.Robot.mGGearSkills.LinkDamagePlus(base_dmg, LinkUnits);

		// Reductions are based on dmg after every bonus has been added.
		dmg -= defender.m_Buffs.DamageDown(dmg, element) + defender.Robot.mGGearSkills.DamageDown(dmg, element, defender);
		// The floor of 1 is applied before Gcomp.
		return skills.Gcomp(Mathf.Max(1, dmg));
	}

	// ノックバック量 (盾の耐ノックバック分を引く)
	public static float KnockBackLength(HoldArms arms, int resist, float power)
	{
		// Example: KnockBack 30 with resist 10 gives 20 × 0.1 = 2. That becomes 20 in battle
		// space, which is then multiplied by power. Resist above the knockback gives 0.
		return RealToVirtual(Mathf.Max(0, arms.KnockBack + arms.mArmsSkills.KnockBackPlus() - resist) * 0.1f) * power;
	}

	// 撃破時の搭乗者死亡 (疲労度が低いほど高く、ジーギアの安全装置分下がる)
	public static bool PilotDeadCheck(GirlsUnit unit)
	{
		// Integer division: Fatigue 0 gives 20% and Fatigue 100 gives 0%, each minus SafetyLife.
		int rate = (100 - unit.Girl.Fatigue) / 5 - unit.Robot.mGGearSkills.SafetyLife();
		return Random.Range(0, 100) < rate;
	}

	#endregion

	#region リチャージ・SPゲージ

	// 乗り手の巧技で開始時のチャージ済み割合 (最大5割)
	public static float GetStartRecharge(HoldGirl girl, FORCE force)
	{
		// Dexterity 300 starts at 0.3 charged. Dexterity 500 or more caps at 0.5.
		return Mathf.Clamp(girl.Dexterity * 0.001f, 0f, 0.5f);
	}

	public static float GetRechargeTime(GirlsUnit unit)
	{
		// Per-frame recharge, sped up by ReloadUp.
		return Time.deltaTime * (1f + unit.m_Buffs.ReloadUp());
	}

	// 命中1回ごとのSPゲージ (100で満タン)、クリティカル距離は2倍
	public static float GetAttackSpGaugeValue(HoldArms arms, WEAPON_TYPE weapon_type, bool bRange)
	{
		// MAIN gives 5, SUB gives 2, and any other type gives 0.
		float value = weapon_type == WEAPON_TYPE.MAIN ? 5f : weapon_type == WEAPON_TYPE.SUB ? 2f : 0f;
		return bRange ? value * 2f : value;
	}

	public static float GetDefenceSpGaugeValue(HoldArms arms, WEAPON_TYPE weapon_type, bool bRange)
	{
		// The defender gains half of what the attacker would gain.
		return GetAttackSpGaugeValue(arms, weapon_type, bRange) * 0.5f;
	}

	#endregion

	#region 結果

	// 撃破点と敵へのダメージが最も高い味方 (MVPポイントアップ込み)
	public static HoldGirl GetMvpGirl(List<GirlsUnit> units, bool enable_dead)
	{
		GirlsUnit mvp = null;
		// Starting below 0 lets the first eligible unit win even with 0 points. The strict > keeps
		// the earlier unit on a tie.
		float best = -1f;
		foreach (GirlsUnit unit in units)
		{
			if (unit.Force != FORCE.ALLY || (unit.IsDead && !enable_dead)) continue;
			float point = (unit.DestroyPoint + unit.DamageEnemy) * (1f + unit.Robot.mGGearSkills.MVPPointUp() * 0.01f);
			if (point > best)
			{
				best = point;
				mvp = unit;
			}
		}
		// null when no ally qualifies.
		return mvp != null ? mvp.Girl : null;
	}

	/// <summary>
	/// 撤退・全滅 D、時間切れ C (ボス戦は D)、
	/// 勝利は失った機体数 (予備と交代した分を含む) で S/A/B
	/// </summary>
	public static RESULT CalcResult(GirlsUnit reserve_unit, bool map_boss, float time, bool withdraw)
	{
		// The order matters: withdrawal or no living ally gives D before the enemy check runs.
		if (withdraw || !UnitEntry.Exists(a => a.Force == FORCE.ALLY && !a.IsDead)) return RESULT.D;
		if (UnitEntry.Exists(a => a.Force == FORCE.ENEMY && !a.IsDead)) return map_boss ? RESULT.D : RESULT.C;
		// A non-null reserve_unit counts as one more loss. One dead ally plus a reserve gives 2,
		// which is B.
		int lost = UnitEntry.FindAll(a => a.Force == FORCE.ALLY && a.IsDead).Count + (reserve_unit != null ? 1 : 0);
		return lost == 0 ? RESULT.S : lost == 1 ? RESULT.A : RESULT.B;
	}

	// ゲージチップ10個中の数
	public static int CalcResultGauge(RESULT result)
	{
		// The gauge is 10 minus twice the enum value, so a result whose value is 1 shows 8 chips.
		return result == RESULT.NONE ? 0 : 10 - 2 * (int)result;
	}

	// 出撃の疲労 (5 + 命中10回ごとに1、ジーギアの軽減%を引く)
	public static int BattleFatigue(HoldRobot robot, int main_hit, int sub_hit)
	{
		int fatigue = 5 + (main_hit + sub_hit) / 10;
		// Example: 23 main and 14 sub hits give 5 + 3 = 8. A 25% SafetyFatigue removes
		// RoundToInt100(2.0) = 2, leaving 6.
		return fatigue - RoundToInt100(fatigue * GGearSkills.SafetyFatigue(robot) * 0.01f);
	}

	#endregion
}
