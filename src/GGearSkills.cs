/*
 * Holds the three gear skill slots of a robot and combines their effects for battle and upkeep
 * queries. Ready builds one GGearSkill per slot from the robot's skill name. It maps the name
 * through OriginData.RobotSkills to a factor, with "NONE" mapped to -1, and creates the matching
 * object through GGearSkill.Create. Most queries ask every slot and add the numeric results or OR
 * the boolean ones, except HateDown, which takes the largest, and LinkDamagePlus, which sums over
 * linked units. The static helpers build a temporary set for a robot, query it and Delete it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GGearSkills
{
	private readonly HoldRobot mRobot;

	/// <summary>
	/// After Ready this holds exactly three entries, which CalcSystemAmp and CalcMoonRate index
	/// directly as 0–2.
	/// </summary>
	private GGearSkill[] mGGearSkill;

	public GGearSkills(HoldRobot robot)
	{
		this.mRobot = robot;
		this.Ready();
	}

	/// <summary>
	/// Ready calls this first, so rebuilding always starts from an empty set.
	/// </summary>
	public void Delete()
	{
		if (this.mGGearSkill != null)
		{
			for (int i = 0; i < this.mGGearSkill.Length; i++)
			{
				this.mGGearSkill[i] = null;
			}
			this.mGGearSkill = null;
		}
	}

	public GGearSkill this[int i]
	{
		get
		{
			return this.mGGearSkill[i];
		}
	}

	private void Ready()
	{
		// Every slot gets an object, including empty ones through factor -1, so the queries never
		// meet a null entry.
		this.Delete();
		this.mGGearSkill = new GGearSkill[3];
		for (int i = 0; i < this.mGGearSkill.Length; i++)
		{
			string skill = this.mRobot.GetSkill(i);
			ROBOTS_SKILL_FACTOR skill2 = (skill != "NONE") ? ((ROBOTS_SKILL_FACTOR)OriginData.RobotSkills[skill].Factor) : ((ROBOTS_SKILL_FACTOR)(-1));
			this.mGGearSkill[i] = GGearSkill.Create[skill2]();
			this.mGGearSkill[i].mSkill = skill;
			this.mGGearSkill[i].Revamp = this.mRobot.SkillRevamp[i];
		}
	}

	public bool CheckType<T>() where T : GGearSkill
	{
		return this.GetBool((GGearSkill skill) => skill.CheckType<T>());
	}

	public void CalcSystemAmp(GirlsUnit mine)
	{
		this.mGGearSkill[0].CalcSystemAmp(mine);
		this.mGGearSkill[1].CalcSystemAmp(mine);
		this.mGGearSkill[2].CalcSystemAmp(mine);
	}

	public void CalcMoonRate()
	{
		this.mGGearSkill[0].CalcMoonRate();
		this.mGGearSkill[1].CalcMoonRate();
		this.mGGearSkill[2].CalcMoonRate();
	}

	public float AtkPlus(GirlsUnit attacker, HoldArms arms)
	{
		return this.GetFloat((GGearSkill skill) => skill.AtkPlus(attacker, arms));
	}

	public int RangePlus(HoldArms arms)
	{
		return this.GetInt((GGearSkill skill) => skill.RangePlus(arms));
	}

	public float HitPlus(GirlsUnit attacker, GirlsUnit defender, float distance)
	{
		return this.GetFloat((GGearSkill skill) => skill.HitPlus(attacker, defender, distance));
	}

	public int DamagePlus(int dmg, ArmsSkills atk_skill, GirlsUnit defender, WEAPON_TYPE weapon_type, int link_num)
	{
		return this.GetInt((GGearSkill skill) => skill.DamagePlus(dmg, atk_skill, defender, weapon_type, link_num));
	}

	public int ChargePlus(WEAPON_TYPE weapon_type, ArmsSkills arms_skills)
	{
		return this.GetInt((GGearSkill skill) => skill.ChargePlus(weapon_type, arms_skills));
	}

	public int DamageDown(int final_dmg, ELEMENT_TYPE atk_element, GirlsUnit defender)
	{
		return this.GetInt((GGearSkill skill) => skill.DamageDown(final_dmg, atk_element, defender));
	}

	public bool DamageResist(ATTACK_TYPE attack_type)
	{
		return this.GetBool((GGearSkill skill) => skill.DamageResist(attack_type));
	}

	public bool DamageResistHave(ATTACK_TYPE attack_type)
	{
		return this.GetBool((GGearSkill skill) => skill.DamageResistHave(attack_type));
	}

	/// <summary>
	/// Only the defender and distance are passed to each slot.
	/// </summary>
	public float HitDown(GirlsUnit attacker, GirlsUnit defender, float distance)
	{
		return this.GetFloat((GGearSkill skill) => skill.HitDown(defender, distance));
	}

	public int ShieldPlus(int base_sheild)
	{
		return this.GetInt((GGearSkill skill) => skill.ShieldPlus(base_sheild));
	}

	public int BuffPlus(string armsSkillFactor, int base_opt)
	{
		return this.GetInt((GGearSkill skill) => skill.BuffPlus(armsSkillFactor, base_opt));
	}

	public static int SearchUp(HoldRobot robot)
	{
		GGearSkills gGearSkills = new GGearSkills(robot);
		int @int = gGearSkills.GetInt((GGearSkill skill) => skill.SearchUp());
		gGearSkills.Delete();
		return @int;
	}

	public float ScoutExtend()
	{
		return this.GetFloat((GGearSkill skill) => skill.ScoutExtend());
	}

	/// <summary>
	/// Starts at 0, so negative values count as 0; for example, slot values 10, 25 and 0 give 25.
	/// </summary>
	public int HateDown()
	{
		int num = 0;
		for (int i = 0; i < this.mGGearSkill.Length; i++)
		{
			num = Mathf.Max(this.mGGearSkill[i].HateDown(), num);
		}
		return num;
	}

	/// <summary>
	/// Passes straight to GGearSkill_CostDown without building a skill set.
	/// </summary>
	public static int CostDown(HoldRobot robot, int base_cost, RESOURCE_TYPE resource_type)
	{
		return GGearSkill_CostDown.CostDown(robot, base_cost, resource_type);
	}

	public static int SaveRepair(HoldRobot robot)
	{
		GGearSkills gGearSkills = new GGearSkills(robot);
		int @int = gGearSkills.GetInt((GGearSkill skill) => skill.SaveRepair());
		gGearSkills.Delete();
		return @int;
	}

	public int MVPPointUp()
	{
		return this.GetInt((GGearSkill skill) => skill.MVPPointUp());
	}

	public static int SafetyFatigue(HoldRobot robot)
	{
		GGearSkills gGearSkills = new GGearSkills(robot);
		int @int = gGearSkills.GetInt((GGearSkill skill) => skill.SafetyFatigue());
		gGearSkills.Delete();
		return @int;
	}

	public int SafetyLife()
	{
		return this.GetInt((GGearSkill skill) => skill.SafetyLife());
	}

	public bool IsDamageDownByElement(ELEMENT_TYPE atk_element)
	{
		// Only slots of the element damage-down type can answer true.
		return this.GetBool((GGearSkill skill) => skill is GGearSkill_DamageDownByElementType && (skill as GGearSkill_DamageDownByElementType).IsDamageDown(atk_element));
	}

	/// <summary>
	/// Applies only when more than one unit is linked. It sums every linked unit's rate for that
	/// link count, skipping units without gear skills, and floors the sum at 0. For example, damage
	/// 200 with rates 0.1 and 0.05 passes 30 to RoundToInt100; one or zero linked units gives a
	/// product of 0.
	/// </summary>
	public int LinkDamagePlus(int dmg, List<GirlsUnit> link_units)
	{
		float num = 0f;
		if (link_units.Count > 1)
		{
			for (int i = 0; i < link_units.Count; i++)
			{
				GGearSkills gGearSkills = link_units[i].Robot.mGGearSkills;
				if (gGearSkills != null)
				{
					num += gGearSkills.GetFloat((GGearSkill skill) => skill.LinkDamageRate(link_units.Count));
				}
			}
			num = Mathf.Max(num, 0f);
		}
		return GameCalc.RoundToInt100((float)dmg * num);
	}

	/// <summary>
	/// Adds every slot's value; for example, 5, 0 and 3 give 8.
	/// </summary>
	private int GetInt(Func<GGearSkill, int> func)
	{
		int num = 0;
		for (int i = 0; i < this.mGGearSkill.Length; i++)
		{
			num += func(this.mGGearSkill[i]);
		}
		return num;
	}

	private float GetFloat(Func<GGearSkill, float> func)
	{
		float num = 0f;
		for (int i = 0; i < this.mGGearSkill.Length; i++)
		{
			num += func(this.mGGearSkill[i]);
		}
		return num;
	}

	/// <summary>
	/// Counts the slots that answer true, so one true result is enough.
	/// </summary>
	private bool GetBool(Func<GGearSkill, bool> func)
	{
		int num = 0;
		for (int i = 0; i < this.mGGearSkill.Length; i++)
		{
			num += ((!func(this.mGGearSkill[i])) ? 0 : 1);
		}
		return num > 0;
	}
}
