/*
 * Chooses which special action names to show for one ArmOrder at a given display timing. Two
 * ordered tables pair each name with a timing, one for normal cinemas and one for link cinemas,
 * and a dictionary maps each name to a check on the order. GetSPActsName walks the chosen table,
 * keeps the entries whose timing matches, runs the matching check and returns the names that pass,
 * in table order. The mitigation checks reuse the resist checks, so a resisted hit reports the
 * resist name and not a mitigation.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// スペシャルアクション表示クラス
/// </summary>
public class SPActs
{
	/// <summary>
	/// 表示情報
	/// </summary>
	public struct DispData
	{
		public string ID;
		public DISP_TIMING Timing;

		public DispData(string id, DISP_TIMING time)
		{
			ID = id;
			Timing = time;
		}
	}

	/// <summary>
	/// 表示タイミング
	/// </summary>
	public enum DISP_TIMING
	{
		/// <summary>
		/// 当たった瞬間
		/// </summary>
		ON_HIT,

		/// <summary>
		/// 始まった瞬間
		/// </summary>
		ON_START,
	}

	/// <summary>
	/// In the normal table, ANTI_HIT and DECOY show at ON_START and all others at ON_HIT; the order
	/// of entries sets the order of the returned names.
	/// </summary>
	private static readonly DispData[] dispdata_list = new DispData[]
	{
		new DispData("SHEILD",			DISP_TIMING.ON_HIT),
		new DispData("SHEILD_BREAK",	DISP_TIMING.ON_HIT),
		new DispData("ANTI_HIT",		DISP_TIMING.ON_START),
		new DispData("DECOY",			DISP_TIMING.ON_START),
		new DispData("TOUGH",			DISP_TIMING.ON_HIT),
		new DispData("ANTI_GRAPPLE",	DISP_TIMING.ON_HIT),
		new DispData("UNTI_SHOT",		DISP_TIMING.ON_HIT),
		new DispData("MULTIHIT",		DISP_TIMING.ON_HIT),
		new DispData("P_MITIGATION",	DISP_TIMING.ON_HIT),
		new DispData("E_MITIGATION",	DISP_TIMING.ON_HIT),
		new DispData("G_MITIGATION",	DISP_TIMING.ON_HIT),
	};

	/// <summary>
	/// The link table matches the normal one except for ANTI_HIT, which shows at ON_HIT here.
	/// </summary>
	private static readonly DispData[] dispdata_list_link = new DispData[]
	{
		new DispData("SHEILD",			DISP_TIMING.ON_HIT),
		new DispData("SHEILD_BREAK",	DISP_TIMING.ON_HIT),
		new DispData("ANTI_HIT",		DISP_TIMING.ON_HIT),
		new DispData("DECOY",			DISP_TIMING.ON_START),
		new DispData("TOUGH",			DISP_TIMING.ON_HIT),
		new DispData("ANTI_GRAPPLE",	DISP_TIMING.ON_HIT),
		new DispData("UNTI_SHOT",		DISP_TIMING.ON_HIT),
		new DispData("MULTIHIT",		DISP_TIMING.ON_HIT),
		new DispData("P_MITIGATION",	DISP_TIMING.ON_HIT),
		new DispData("E_MITIGATION",	DISP_TIMING.ON_HIT),
		new DispData("G_MITIGATION",	DISP_TIMING.ON_HIT),
	};

	/// <summary>
	/// スペシャルアクションの名前と、確認処理のペアリング
	/// </summary>
	private static readonly Dictionary<string, Func<ArmOrder, bool>> SPActsCheck = new Dictionary<string, Func<ArmOrder, bool>>()
	{
		{ "SHEILD", Check_Shield },
		{ "SHEILD_BREAK", Check_ShieldBreak },
		{ "ANTI_HIT", Check_AntiHit },
		{ "DECOY", Check_Decoy },
		{ "TOUGH", Check_Tough },
		{ "ANTI_GRAPPLE", Check_AntiGrapple },
		{ "UNTI_SHOT", Check_AntiShot },
		{ "MULTIHIT", Check_MultiHit },
		{ "P_MITIGATION", Check_P_Mitigation },
		{ "E_MITIGATION", Check_E_Mitigation },
		{ "G_MITIGATION", Check_G_Mitigation },
	};

	private static bool Check_Shield(ArmOrder order)
	{
		// A broken shield is excluded, so SHEILD and SHEILD_BREAK never both appear for one order.
		return order.IsShield && !order.IsShieldBreak;
	}

	private static bool Check_ShieldBreak(ArmOrder order)
	{
		return order.IsShieldBreak;
	}

	private static bool Check_AntiHit(ArmOrder order)
	{
		return order.IsChaff;
	}

	private static bool Check_Decoy(ArmOrder order)
	{
		return order.DefMapUnit.IsDecoy;
	}

	private static bool Check_Tough(ArmOrder order)
	{
		// A decoy defender makes this check, the resist checks and the mitigation checks return
		// false; TOUGH otherwise needs the guts buff and IsDead set on the order.
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		return order.DefMapUnit.GUnit.m_Buffs.Guts() && order.IsDead;
	}

	private static bool Check_AntiGrapple(ArmOrder order)
	{
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		// Both conditions are needed: the melee damage-resist skill on the defender's robot and
		// IsResist on its unit.
		return order.DefMapUnit.GUnit.Robot.mGGearSkills.DamageResistHave(ATTACK_TYPE.MELEE)
			 && order.DefMapUnit.GUnit.IsResist;
	}

	private static bool Check_AntiShot(ArmOrder order)
	{
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		return order.DefMapUnit.GUnit.Robot.mGGearSkills.DamageResistHave(ATTACK_TYPE.SHOOT)
			&& order.DefMapUnit.GUnit.IsResist;
	}

	private static bool Check_MultiHit(ArmOrder order)
	{
		// Both conditions are needed: the arm's multi-hit skill and the order's IsMultiHit flag.
		return order.Arms.mArmsSkills.IsMultiHit() && order.IsMultiHit;
	}

	private static bool Check_P_Mitigation(ArmOrder order)
	{
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		// A hit that already shows as ANTI_GRAPPLE or UNTI_SHOT never also shows P_MITIGATION.
		if (Check_AntiGrapple(order))
		{
			return false;
		}
		if (Check_AntiShot(order))
		{
			return false;
		}
		if (order.Arms.Element != ELEMENT_TYPE.PHYSICAL)
		{
			return false;
		}
		if (order.DefMapUnit.GUnit.Robot.mGGearSkills.IsDamageDownByElement(ELEMENT_TYPE.PHYSICAL))
		{
			return true;
		}
		// Example: a physical arm against a non-decoy defender with no resist and a physical
		// damage-down buff passes here even without the skill.
		if (order.DefMapUnit.GUnit.m_Buffs.IsDamageDownByElement(ELEMENT_TYPE.PHYSICAL))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This follows the same steps as Check_P_Mitigation, for ENERGY arms.
	/// </summary>
	private static bool Check_E_Mitigation(ArmOrder order)
	{
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		if (Check_AntiGrapple(order))
		{
			return false;
		}
		if (Check_AntiShot(order))
		{
			return false;
		}
		if (order.Arms.Element != ELEMENT_TYPE.ENERGY)
		{
			return false;
		}
		if (order.DefMapUnit.GUnit.Robot.mGGearSkills.IsDamageDownByElement(ELEMENT_TYPE.ENERGY))
		{
			return true;
		}
		if (order.DefMapUnit.GUnit.m_Buffs.IsDamageDownByElement(ELEMENT_TYPE.ENERGY))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// This follows the same steps as Check_P_Mitigation, for GRAVITON arms.
	/// </summary>
	private static bool Check_G_Mitigation(ArmOrder order)
	{
		if (order.DefMapUnit.IsDecoy)
		{
			return false;
		}
		if (Check_AntiGrapple(order))
		{
			return false;
		}
		if (Check_AntiShot(order))
		{
			return false;
		}
		if (order.Arms.Element != ELEMENT_TYPE.GRAVITON)
		{
			return false;
		}
		if (order.DefMapUnit.GUnit.Robot.mGGearSkills.IsDamageDownByElement(ELEMENT_TYPE.GRAVITON))
		{
			return true;
		}
		if (order.DefMapUnit.GUnit.m_Buffs.IsDamageDownByElement(ELEMENT_TYPE.GRAVITON))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// スペシャルアクションの名前を取得する
	/// </summary>
	/// <param name="order">受けるのはオーダー</param>
	public static string[] GetSPActsName(ArmOrder order, DISP_TIMING timing, bool isLink = false)
	{
		var list = new List<string>
		{
		};
		// isLink picks the link table, which changes only the timing of ANTI_HIT.
		DispData[] data = isLink ? dispdata_list_link : dispdata_list;
		foreach (DispData disp in data)
		{
			if (disp.Timing != timing)
			{
				continue;
			}
			// The indexer throws KeyNotFoundException for an ID with no check, so every ID in both
			// tables needs an entry in SPActsCheck.
			if (SPActsCheck[disp.ID](order))
			{
				list.Add(disp.ID);
			}
		}
		// When no entry passes, the result is an empty array, not null.
		return list.ToArray();
	}
}
