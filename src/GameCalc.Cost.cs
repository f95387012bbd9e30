/*
 * Resource and cost arithmetic. Sortie cost sums each unit's fuel and weapon use into an array
 * indexed by RESOURCE_TYPE after G-gear savings. CheckMarchCost and AdvancePossibleRouteNumber
 * compare that array with UserData.Resource. The file also covers natural recovery constants,
 * scrap refunds, probe success and small drop and gacha rolls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 資源・コスト・探査などの計算
/// </summary>
public static partial class GameCalc
{
	// ドロップ一覧の並び順 (キャラ、ジーギア、武器を先に)
	public static readonly Dictionary<REWORD, int> RewordSortDic = new Dictionary<REWORD, int>
	{
		{ REWORD.NONE, 99 },
		{ REWORD.REWARD_GIRL, 0 },
		{ REWORD.REWARD_GGEAR, 1 },
		{ REWORD.REWARD_WEAPON, 2 },
		{ REWORD.REWARD_SPECIAL, 3 },
		{ REWORD.REWARD_ITEM, 4 },
		{ REWORD.REWARD_MATERIAL, 5 },
		{ REWORD.REWARD_FOOD, 6 },
		{ REWORD.REWARD_STAR, 7 },
		{ REWORD.REWARD_CREDIT, 8 },
		{ REWORD.REWARD_RESOURCE, 9 },
		{ REWORD.REWARD_EXP, 10 },
	};

	#region 出撃コスト

	// 機体の燃料(重力子)と兵装の使用資源、ジーギアの節約分を引いて cost[RESOURCE_TYPE] に加算
	public static void GetUseCost(TeamUnit unit, ref int[] cost)
	{
		// A missing unit or robot adds nothing to cost.
		if (unit == null || unit.Robot == null) return;
		HoldRobot robot = unit.Robot;
		// Robot fuel is charged as GRAVITON.
		AddCost(robot, robot.Consumption, RESOURCE_TYPE.GRAVITON, cost);
		if (unit.Arms == null) return;
		foreach (HoldArms arms in unit.Arms)
		{
			if (arms != null) AddCost(robot, arms.ResourceUse, arms.ResourceType, cost);
		}
	}

	private static void AddCost(HoldRobot robot, int base_cost, RESOURCE_TYPE type, int[] cost)
	{
		// NONE adds nothing, which also keeps it from being used as an index.
		if (type == RESOURCE_TYPE.NONE) return;
		// Savings are subtracted and the result is floored at 0. For example, base 30 with
		// CostDown 10 adds 20.
		cost[(int)type] += Mathf.Max(0, base_cost - GGearSkills.CostDown(robot, base_cost, type));
	}

	public static bool CheckMarchCost(TeamData team)
	{
		int[] cost = team.GetUseCost();
		for (int i = 0; i < (int)RESOURCE_TYPE.LENGTH; i++)
		{
			// Any single resource below its cost fails the march.
			if (UserData.Resource[(RESOURCE_TYPE)i].Now < cost[i]) return false;
		}
		return true;
	}

	// 今の資源で進める回数
	public static int AdvancePossibleRouteNumber(TeamData team)
	{
		int[] cost = team.GetUseCost();
		int num = int.MaxValue;
		for (int i = 0; i < (int)RESOURCE_TYPE.LENGTH; i++)
		{
			// Resources with zero cost are skipped. Example: cost {10,0,5,0} with stock
			// {95,?,42,?} gives min(9, 8) = 8 advances.
			if (cost[i] > 0) num = Mathf.Min(num, UserData.Resource[(RESOURCE_TYPE)i].Now / cost[i]);
		}
		// 0 when every cost is 0.
		return num == int.MaxValue ? 0 : num;
	}

	// 資源不足のとき購入できる最初の資源パック (足りていれば null)
	public static Shop.Product SelectResourcePack(TeamData team, List<Shop.Product> products, bool ignore_cost)
	{
		// ignore_cost skips the sufficiency check and always offers a pack.
		if (!ignore_cost && CheckMarchCost(team)) return null;
		return products.Find(a => a.Enable);
	}

	#endregion

	#region 資源の回復

	// 回復間隔(秒)
	public static float ResourceAddMin(RESOURCE_TYPE type)
	{
		return 180f;
	}

	// 1回の回復量
	public static int ResourceAdd(RESOURCE_TYPE type)
	{
		return 3;
	}

	// 自然回復の上限
	public static int ResourceMax(RESOURCE_TYPE type, int user_level)
	{
		return 1000 + user_level * 250;
	}

	// 所持上限
	public static int ResourceLimit(RESOURCE_TYPE type, int user_level)
	{
		return 300000;
	}

	#endregion

	#region スクラップ (製造・改修費用の2割を返す)

	public static int[] GetScrapResourceArms(HoldArms arms)
	{
		int[] cost = OriginData.Arms[arms.AID].MakeCost;
		return ScrapResource(cost[0], cost[1], cost[2], cost[3], 1);
	}

	public static int[] GetScrapResourceGG(HoldRobot robot)
	{
		DataRobot data = OriginData.Robots[robot.RID];
		return ScrapResource(data.ReCostG, data.ReCostP, data.ReCostR, data.ReCostN, 1);
	}

	public static int[] GetScrapResourceMaterial(HoldMaterial material, int count)
	{
		DataMaterial data = OriginData.Materials[material.MID];
		return ScrapResource(data.ReCostG, data.ReCostP, data.ReCostR, data.ReCostN, count);
	}

	// RESOURCE_TYPE の並び (重力子、光子、レアメタル、ナノマシン)
	private static int[] ScrapResource(int g, int p, int r, int n, int count)
	{
		// Multiplies before the integer division, so 23 of one resource at count 3 returns 69 / 5
		// = 13.
		return new int[] { g * count / 5, p * count / 5, r * count / 5, n * count / 5 };
	}

	#endregion

	#region 探査・ドロップ・ガチャ

	// 出撃中の機体の索敵合計 (能力 + ジーギア + 兵装)
	public static int CalcProbeTeamRating(TeamData team, DataProveMission mission)
	{
		int rating = 0;
		foreach (TeamUnit unit in team.Unit)
		{
			if (unit == null || !unit.IsActive(true)) continue;
			rating += unit.Girl.Search + unit.Girl.BonusSearch + GGearSkills.SearchUp(unit.Robot);
			foreach (HoldArms arms in unit.Arms)
			{
				if (arms != null) rating += ArmsSkills.SearchUp(arms);
			}
		}
		return rating;
	}

	// 成功率(%): 最低値で0、最高値で100
	public static int CalcProbeSuccess(int rating, int min, int max)
	{
		// With no span between min and max, the result is all or nothing.
		if (max <= min) return rating >= max ? 100 : 0;
		// Example: rating 150 with min 100 and max 300 gives 50 × 100 / 200 = 25%.
		return Mathf.Clamp((rating - min) * 100 / (max - min), 0, 100);
	}

	// 見込み (星0～5)
	public static int CalcProbeHope(int success)
	{
		// 100% gives 5 stars and 99% gives 4.
		return success / 20;
	}

	// 索敵10ごとにドロップ率 +1%
	public static int CalcDropBonus(int find)
	{
		return find / 10;
	}

	// レア確定演出の昇格 (単発 5%、連続 10%)
	public static bool GachaRankUp(bool single)
	{
		return Random.Range(0, 100) < (single ? 5 : 10);
	}

	#endregion
}
