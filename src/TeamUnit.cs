/*
 * Holds one team slot: a girl, a robot and two weapon slots, where the robot's fixed weapons,
 * looked up in OriginData.Robots by its RID, take over their slots. The Set and Del methods keep
 * Arms and FixdArms in step, and when their team flag is true they call TeamDel on each item they
 * remove. IsActive, EnabledArms, GetEnabledArms, SortieCheck and CheckUnit only read this state,
 * each with its own idea of what counts as a usable weapon. Weapon slots are indexed 0 and 1.
 */
using UnityEngine;

/// <summary>
/// 単機体データ.
/// </summary>
public class TeamUnit
{
	public TeamUnit (bool leader, bool isPlanet = false, bool isFriend = false)
	{
		IsLeader = leader;
		IsPlanet = isPlanet;
		IsFriend = isFriend;
		Girl = null;
		Robot = null;
		// Arms holds whatever is equipped in each slot, while FixdArms marks slots taken by the
		// robot's fixed weapons, so a slot set from master data holds the same object in both
		// arrays.
		Arms = new HoldArms[2];
		FixdArms = new HoldArms[2];
	}

	/// <summary>リーダー.</summary>
	public bool IsLeader { get; protected set; }
	/// <summary>ネオレギオンならtrue.</summary>
	public bool IsPlanet { get; protected set; }
	/// <summary>フレンドならtrue</summary>
	public bool IsFriend { get; protected set; }

	/// <summary>少女情報.</summary>
	public HoldGirl Girl { get; protected set; }
	/// <summary>機体情報.</summary>
	public HoldRobot Robot { get; private set; }
	/// <summary>武器情報.</summary>
	public HoldArms[] Arms { get; private set; }
	/// <summary>武器情報.固定武器用</summary>
	public HoldArms[] FixdArms { get; private set; }

	/// <summary>少女情報セット.</summary>
	public void SetGirl (HoldGirl girl)
	{
		Girl = girl;
	}

	/// <summary>少女情報削除.</summary>
	public void DelGirl (bool team = true)
	{
		if (Girl != null) {
			if (team) {
				Girl.TeamDel ();
			}
			Girl = null;
		}
	}

	/// <summary>機体情報セット.</summary>
	public void SetRobot (HoldRobot robot, bool team = true)
	{
		Robot = robot;
		// Slots filled by the previous robot's fixed weapons are emptied first; slots holding
		// ordinary weapons (FixdArms null) are kept across the robot change.
		for (int i = 0; i < 2; i++) {
			if (FixdArms [i] != null) {
				if (team) {
					FixdArms [i].TeamDel ();
				} else {
					Arms [i] = null;
				}
				FixdArms [i] = null;
				Arms [i] = null;
			}
		}
		if (Robot != null) {
			// With team true, fixed weapons are applied only if the robot has a TeamNo and TeamPos
			// of at least 0.
			if (!team || (Robot.TeamNo >= 0 && Robot.TeamPos >= 0)) {
				if (Robot.RID != null && Robot.RID != "NONE") {
					for (int i = 0; i < Arms.Length; i++) {
						// An empty or "NONE" entry leaves that slot free for a normal weapon.
						var fix = OriginData.Robots [Robot.RID].FixedWeapon [i];
						if (!string.IsNullOrEmpty (fix)) {
							if (fix != "NONE") {
								FixdArms [i] = new HoldArms (fix);
								// The weapon pushed out by a fixed weapon gets TeamDel only in
								// team mode.
								if (team && Arms [i] != null) {
									Arms [i].TeamDel ();
								}
								Arms [i] = FixdArms [i];
							}
						}
					}
				}
			}
		}
	}

	/// <summary>機体情報削除.</summary>
	public void DelRobot (bool team = true)
	{
		if (Robot != null) {
			if (team) {
				Robot.TeamDel ();
			}
			Robot = null;
			// Only fixed-weapon slots are cleared: with slot 0 fixed and slot 1 a normal weapon,
			// slot 0 becomes null and slot 1 is kept.
			for (int i = 0; i < 2; i++) {
				if (FixdArms [i] != null) {
					if (team) {
						FixdArms [i].TeamDel ();
					}
					FixdArms [i] = null;
					if (Arms [i] != null) {
						if (team) {
							Arms [i].TeamDel ();
						}
						Arms [i] = null;
					}
				}
			}
		}
	}

	/// <summary>武器情報セット.</summary>
	public void SetArms (int equip_pos, HoldArms arms)
	{
		// Does not call TeamDel on the replaced weapon or touch FixdArms; equip_pos outside 0..1
		// throws IndexOutOfRangeException.
		Arms [equip_pos] = arms;
	}

	/// <summary>武器情報削除.</summary>
	public void DelArms (int equip_pos, bool team = true)
	{
		if (Arms [equip_pos] != null) {
			if (team) {
				Arms [equip_pos].TeamDel ();
			}
			Arms [equip_pos] = null;
		}
	}

	/// <summary>ユニットが機能しているかどうか.
	/// チェック対象：少女、機体.
	/// sortieがtrueのとき追加チェック：疲労限界に達している、破壊されている、修理中、武器情報が無い、
	/// </summary>
	/// <param name="sortie">Out going flag.</param>
	public bool IsActive (bool sortie = false)
	{
		if (Girl == null || Robot == null) {
			return false;
		}

		// Without sortie, having both a girl and a robot is enough.
		if (sortie) {
			// 少女状態
			if (Girl.IsDead) {
				return false;
			}
			// 機体状態
			if (Robot.IsBroken) {
				return false;
			}
			if (Robot.IsRepair) {
				return false;
			}
			// 火器が両方無いと
			if (!EnabledArms ()) {
				return false;
			}
		}

		return true;
	}

	/// <summary>
	/// 使用可能な武器があるかチェック
	/// </summary>
	public bool EnabledArms ()
	{
		bool ret = false;
		// Returns true if any slot passes EnabledArms(i).
		for (int i = 0; i < Arms.Length; i++) {
			if (EnabledArms (i)) {
				ret = true;
			}
		}
		return ret;
	}

	/// <summary>
	/// 使用可能な武器があるかチェック
	/// </summary>
	public bool EnabledArms (int equip_pos)
	{
		if (Robot == null) {
			return false;
		}
		// A slot counts only while a robot is set, and only if its weapon exists and its AID is
		// not "NONE".
		return Arms [equip_pos] != null && Arms [equip_pos].AID != "NONE";
	}

	/// <summary>有効な武器情報取得.</summary>
	public HoldArms[] GetEnabledArms ()
	{
		// Two passes: count first, then fill a compact array in slot order. If slot 0 holds a
		// "NONE" weapon and slot 1 a real one, the result has length 1. With none, null is
		// returned instead of an empty array.
		int enableCount = 0;
		for (int i = 0; i < Arms.Length; i++) {
			if (EnabledArms (i)) {
				enableCount++;
			}
		}
		if (enableCount <= 0) {
			return null;
		}

		HoldArms[] enables = new HoldArms[enableCount];
		int count = 0;
		for (int i = 0; i < Arms.Length; i++) {
			if (EnabledArms (i)) {
				enables [count] = Arms [i];
				count++;
			}
		}
		return enables;
	}

	/// <summary>
	/// 出撃状態チェック.
	/// </summary>
	public TeamData.SORTIE_STATUS SortieCheck (int ignore_st = 0)
	{
		// Checks run in fixed priority and the first one whose bit is not set in ignore_st wins.
		// For a leader with no girl and the NO_LEADER bit set, every later check needs a girl, so
		// the result is OK.
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.NO_LEADER) == 0 && IsLeader && Girl == null) {
			return TeamData.SORTIE_STATUS.NO_LEADER;
		}
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.NO_ROBOT) == 0 && Girl != null && Robot == null) {
			return TeamData.SORTIE_STATUS.NO_ROBOT;
		}
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.NO_ARMS) == 0 && Girl != null && Robot != null) {
			// Fails if either slot is null, even when the other holds a weapon.
			if (Arms [0] == null || Arms [1] == null) {
				return TeamData.SORTIE_STATUS.NO_ARMS;
			}
		}
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.ROBOT_BREAK) == 0 && Girl != null && Robot != null && Robot.IsBroken) {
			return TeamData.SORTIE_STATUS.ROBOT_BREAK;
		}
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.ROBOT_REPAIR) == 0 && Girl != null && Robot != null && Robot.IsRepair) {
			return TeamData.SORTIE_STATUS.ROBOT_REPAIR;
		}
		// Stamina of 1 or less is an error, exactly 2 a warning, and 3 or more passes.
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.FATIGUE_ERROR) == 0 && Girl != null && Girl.Stamina <= 1) {
			return TeamData.SORTIE_STATUS.FATIGUE_ERROR;
		}
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.WARNING) == 0 && Girl != null && Girl.Stamina == 2) {
			return TeamData.SORTIE_STATUS.WARNING;
		}
		// This block is skipped only when both HP bits are set. The HpNow/HpMax ratio goes to
		// GameCalc.GetHpState, and RED is tested before YELLOW.
		if ((ignore_st & (int)TeamData.SORTIE_STATUS.HP_DANGER) == 0 || (ignore_st & (int)TeamData.SORTIE_STATUS.HP_WARNING) == 0) {
			if (Girl != null && Robot != null && !Robot.IsBroken) {
				// HP警告
				GameCalc.HP_STATE hp_state = GameCalc.GetHpState ((float)Robot.HpNow / (float)Robot.HpMax);
				if (hp_state == GameCalc.HP_STATE.RED) {
					return TeamData.SORTIE_STATUS.HP_DANGER;
				}
				if (hp_state == GameCalc.HP_STATE.YELLOW) {
					return TeamData.SORTIE_STATUS.HP_WARNING;
				}
			}
		}

		return TeamData.SORTIE_STATUS.OK;
	}

	public bool EvNumCheck ()
	{
		// True when a girl is set and her EvBaseGID is not "NONE".
		if (Girl != null && Girl.EvBaseGID != "NONE") {
			return true;
		}
		return false;
	}

	/// <summary>ユニット決定報告.</summary>
	public bool CheckUnit ()
	{
		if (Girl == null) {
			return false;
		}
		if (Robot == null) {
			return false;
		}
		// Both slots must be non-null, but a weapon whose AID is "NONE" still passes here, unlike
		// in EnabledArms.
		foreach (var e in Arms) {
			if (e == null) {
				return false;
			}
		}
		return true;
	}
}
