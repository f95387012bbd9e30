/*
 * Shared formulas used by the other GameCalc parts. Truncating rounding helpers, conversions
 * between master units (range, tenths of a second) and battle-space units at 30 fps, and time and
 * rank text. Parameter ranks scale a value against the largest value in the master data. Combat
 * power sums status, robot stats and GetArmsDps for each active unit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ゲーム内の計算式と戦闘中の共有状態
/// </summary>
public static partial class GameCalc
{
	// HPの状態 (OriginData.GetHpColor の並びと同じ)
	public enum HP_STATE
	{
		GREEN,
		YELLOW,
		RED,
	}

	// 距離1(マスタの射程単位)あたりの戦闘空間の長さ
	private const float REAL_TO_VIRTUAL = 10f;
	// マスタの時間単位(1/10秒)あたりの秒数
	private const float REAL_TO_SECOND = 0.1f;
	// 戦闘は30fps前提
	private const float FRAME_RATE = 30f;
	// パラメータランクの段階数 (RANK.Rank1 ～ RANK.Rank8)
	private const int RANK_MAX = (int)RANK.LENGTH - 1;

	#region 丸め

	// 小数第2位までで誤差を丸めてから切り捨て
	public static int RoundToInt100(float value)
	{
		// Rounds to hundredths and then drops the fraction: 2.999 becomes 300 and then 3, while
		// 2.994 becomes 299 and then 2. Integer division truncates toward zero for negative values
		// too.
		return Mathf.RoundToInt(value * 100f) / 100;
	}

	// 小数第2位に丸める
	public static float RoundToFloat100(float value)
	{
		return Mathf.RoundToInt(value * 100f) / 100f;
	}

	#endregion

	#region 単位変換

	public static float RealToVirtual(float real)
	{
		// One master range unit is 10 battle-space units.
		return real * REAL_TO_VIRTUAL;
	}

	public static float VirtualToReal(float virtual_value)
	{
		return virtual_value / REAL_TO_VIRTUAL;
	}

	public static float RealToVirtualTime(float real_time)
	{
		// Master times are in tenths of a second, so 15 becomes 1.5 seconds.
		return real_time * REAL_TO_SECOND;
	}

	public static float GetBulletSpdPerFrame(int bullet_speed)
	{
		// Example: bullet speed 6 gives 60 / 30 = 2 units per frame.
		return RealToVirtual(bullet_speed) / FRAME_RATE;
	}

	// 旋回角度(度/秒)を1フレーム分に
	public static float GetHomingPerFrame(int homing)
	{
		return homing / FRAME_RATE;
	}

	// 推力100で毎秒距離1
	public static float GetMoveSpeed(int thruster)
	{
		// Example: thruster 150 gives 1.5 range units, which is 15 battle-space units per second.
		return RealToVirtual(thruster * 0.01f);
	}

	// 赤経 (360度 = 24時間) を時・分・秒に
	public static void DegreeToRightAscension(float deg, out int[] hms)
	{
		// Repeat wraps negative angles, so -90 becomes 270, which is 18h. 15.5 degrees is 3720
		// seconds, which gives {1, 2, 0}.
		int sec = Mathf.FloorToInt(Mathf.Repeat(deg, 360f) / 360f * 24f * 60f * 60f);
		hms = new int[] { sec / 3600, sec / 60 % 60, sec % 60 };
	}

	#endregion

	#region 時間表示

	public static string GetLastLoginString(TimeSpan elapsed)
	{
		return SpanText(elapsed, "FRIEND_LAST_LOGIN_DAYS", "FRIEND_LAST_LOGIN_HOURS", "FRIEND_LAST_LOGIN_MINUTES");
	}

	public static string GetMailRemainTime(TimeSpan remain)
	{
		return SpanText(remain, "SHOP_REMAININGTIME_DAY", "SHOP_REMAININGTIME_HOUR", "SHOP_REMAININGTIME_MINUTE");
	}

	// 一番大きい単位だけを表示
	private static string SpanText(TimeSpan span, string day, string hour, string minute)
	{
		// One day and five hours shows only the days. A span under a minute shows 0 minutes.
		if (span.Days > 0) return string.Format(OriginData.SysTexts[day], span.Days);
		if (span.Hours > 0) return string.Format(OriginData.SysTexts[hour], span.Hours);
		return string.Format(OriginData.SysTexts[minute], span.Minutes);
	}

	public static string ToRankText(int rank)
	{
		// Adds group separators to the number using the current culture.
		return rank.ToString("#,0");
	}

	#endregion

	#region 射程・HP

	// 目標選択の重み (近い順)
	public static readonly int[] RANGE_PRIORITY = new int[] { 40, 25, 15, 10, 5, 2, 1, 1, 1, 1 };

	public static MOVE_TYPE GetArmsRangeType(float range)
	{
		// The bounds are strict: 3.9 is NEAR, 4 is MIDDLE and 7 is FAR.
		if (range <= 0) return MOVE_TYPE.NONE;
		if (range < 4) return MOVE_TYPE.NEAR;
		if (range < 7) return MOVE_TYPE.MIDDLE;
		return MOVE_TYPE.FAR;
	}

	// 戦闘空間の距離から
	public static MOVE_TYPE GetRangeType(float distance)
	{
		return GetArmsRangeType(VirtualToReal(distance));
	}

	// クリティカル距離帯 (RangeCrt の前後1、射程内に収める)
	public static void GetCriticalRange(HoldArms arms, out int min, out int max)
	{
		// Example: RangeCrt 5 within RangeMin 2 and RangeMax 5 gives a band of 4 to 5.
		min = Mathf.Max(arms.RangeMin, arms.RangeCrt - 1);
		max = Mathf.Min(arms.RangeMax, arms.RangeCrt + 1);
	}

	public static HP_STATE GetHpState(float rate)
	{
		// Both comparisons are strict, so a rate exactly at Yellow counts as YELLOW.
		if (OriginData.Yellow < rate) return HP_STATE.GREEN;
		if (OriginData.Red < rate) return HP_STATE.YELLOW;
		return HP_STATE.RED;
	}

	#endregion

	#region パラメータ

	// 版ごとに威力 +10%
	public static int GetArmsPower_VersionRate(DataArm arms, int version)
	{
		// Version 3 multiplies by 1.2. Version 0 or 1 leaves power unchanged.
		return RoundToInt100(arms.Power * (1f + Mathf.Max(0, version - 1) * 0.1f));
	}

	// 1秒あたりの命中込み威力
	public static int GetArmsDps(DataArm arms, int version)
	{
		// The 0.1-second floor keeps a Delay of 0 from dividing by zero. Example: Power 100, 3
		// Bullets, Hit 80 and Delay 20 give 100 × 3 × 0.8 / 2 = 120.
		float sec = Mathf.Max(RealToVirtualTime(arms.Delay), REAL_TO_SECOND);
		return RoundToInt100(GetArmsPower_VersionRate(arms, version) * arms.Bullets * arms.Hit * 0.01f / sec);
	}

	// 自動編成用: 乗り手の攻撃能力込み
	public static float GetArmsDpsAutoTeam(HoldArms arms, HoldGirl girl)
	{
		return GetArmsDps(OriginData.Arms[arms.AID], arms.Version) * (1f + AttackStat(girl, arms.AttackType) * 0.01f);
	}

	private static int AttackStat(HoldGirl girl, ATTACK_TYPE type)
	{
		switch (type)
		{
		case ATTACK_TYPE.MELEE: return girl.Melee + girl.BonusMelee;
		case ATTACK_TYPE.EA:
		case ATTACK_TYPE.EP: return girl.Elect + girl.BonusElect;
		case ATTACK_TYPE.SEARCH: return girl.Search + girl.BonusSearch;
		// Shooting and any other attack type use Shoot.
		default: return girl.Shoot + girl.BonusShoot;
		}
	}

	// 育成上限 = LV99値 + 上昇値
	public static int GirlMaxParameter(DataGirl girl, string key)
	{
		switch (key)
		{
		case "Physical": return girl.PhysicalLv99 + girl.PhysicalUpper;
		case "Energy": return girl.EnergyLv99 + girl.EnergyUpper;
		case "Gravity": return girl.GravityLv99 + girl.GravityUpper;
		case "Shoot": return girl.ShootLv99 + girl.ShootUpper;
		case "Melee": return girl.MeleeLv99 + girl.MeleeUpper;
		case "Defense": return girl.DefenseLv99 + girl.DefenseUpper;
		case "Search": return girl.SearchLv99 + girl.SearchUpper;
		case "Elect": return girl.ElectLv99 + girl.ElectUpper;
		case "Dexterity": return girl.DexterityLv99 + girl.DexterityUpper;
		case "Lucky": return girl.LuckyLv99 + girl.LuckyUpper;
		}
		// An unknown key gives 0.
		return 0;
	}

	// ランクはマスタ中の最大値に対する割合で 1～8
	public static int GirlParameterRank(string key, int value)
	{
		int max = 0;
		// Scans every girl in the master data on each call.
		foreach (DataGirl girl in OriginData.Girls.List.Values) max = Mathf.Max(max, GirlMaxParameter(girl, key));
		return ToRank(value, max);
	}

	public static int RobotParameterRank(string key, int value)
	{
		int max = 0;
		foreach (DataRobot robot in OriginData.Robots.List.Values)
		{
			switch (key)
			{
			case "Hp": max = Mathf.Max(max, robot.Hp_lv99); break;
			case "Armor": max = Mathf.Max(max, robot.Armor_lv99); break;
			case "Thruster": max = Mathf.Max(max, robot.Thruster_lv99); break;
			case "Fuel": max = Mathf.Max(max, robot.Fuel_consumption); break;
			}
		}
		return ToRank(value, max);
	}

	public static int ArmsParameterRank(string key, int value)
	{
		int max = 0;
		foreach (DataArm arms in OriginData.Arms.List.Values)
		{
			switch (key)
			{
			case "Power": max = Mathf.Max(max, arms.Power); break;
			case "Hit": max = Mathf.Max(max, arms.Hit); break;
			case "Bullets": max = Mathf.Max(max, arms.Bullets); break;
			case "Delay": max = Mathf.Max(max, arms.Delay); break;
			case "Range": max = Mathf.Max(max, arms.Range_max); break;
			}
		}
		return ToRank(value, max);
	}

	private static int ToRank(int value, int max)
	{
		// A max of 0 or less gives rank 1. Otherwise the ratio is rounded up and clamped to 1
		// through RANK_MAX. With RANK_MAX at 8, value 300 against max 1000 gives ceil(2.4) = 3.
		return max <= 0 ? 1 : Mathf.Clamp(Mathf.CeilToInt(value * (float)RANK_MAX / max), 1, RANK_MAX);
	}

	// 女の子の能力合計 + ロボットのHP・装甲・推力 + 兵装DPS
	public static int GetCombatPower(TeamData team)
	{
		int power = 0;
		foreach (TeamUnit unit in team.Unit)
		{
			if (unit == null || !unit.IsActive()) continue;
			foreach (string key in unit.Girl.DicStatus.Keys)
			{
				// The status dictionaries hold functions, and each is called to get the current
				// value.
				power += unit.Girl.DicStatus[key]() + unit.Girl.DicBonusStatus[key]();
			}
			power += unit.Robot.HpMax + unit.Robot.Armor + unit.Robot.Thruster;
			foreach (HoldArms arms in unit.Arms)
			{
				if (arms != null) power += GetArmsDps(OriginData.Arms[arms.AID], arms.Version);
			}
		}
		return power;
	}

	// 素材ロボットのレベル分の合成経験値
	public static int RobotMergeExp(HoldRobot base_robot, HoldRobot material)
	{
		return OriginData.Robots[material.RID].MergeExp * material.Level;
	}

	#endregion
}
