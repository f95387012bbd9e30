/*
 * Steers a side's flag unit in battle so that it keeps a chosen distance and direction from the
 * enemy flag. Each phase, ChangePhase picks a target distance, a unit direction around the enemy
 * flag and a phase length, using delegates bound once in the constructor to ally or enemy
 * variants. Routine_Move then turns and steps toward TargetPos each frame. It starts a new phase
 * when the interval runs out, the target is reached, or the unit passes the far threshold. Both
 * threshold checks re-arm only after the unit leaves a one-unit band, so they do not fire again at
 * the boundary.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlagUnit : GirlsUnit
{
	/// <summary>
	/// Returns a unit direction and reports through isSideMove whether the pick counts as a
	/// sideways move; ChangePhase uses that flag to choose the "BTL_MV_AROUND" event.
	/// </summary>
	private delegate Vector3 CalcVectorFunc(out bool isSideMove);

	/// <summary>
	/// Starts as the forward given to BattleReady, then each Routine_Rotate overwrites it with the
	/// direction toward the enemy flag before the base rotation runs.
	/// </summary>
	public Vector3 mFormForward { get; protected set; }

	/// <summary>
	/// A false value means the current phase already handled being near or far; Routine_Move sets
	/// it true again once the distance leaves the band between DISTANCE_* and CHK_DISTANCE_*.
	/// </summary>
	private bool mCheckNear;

	private bool mCheckFar;

	private bool mTutorial;

	/// <summary>
	/// mMoveSpeedSec comes from the thruster, and mMoveSpeedFrm is that divided by 30, a step per
	/// frame at 30 frames per second; for example, 6 per second gives 0.2 per frame.
	/// </summary>
	private float mMoveSpeedFrm;

	private float mMoveSpeedSec;

	private float mEnemyDistance;

	private float mTargetDistance;

	/// <summary>
	/// Seconds left in the current phase; Routine_Move subtracts Time.deltaTime each frame.
	/// </summary>
	private float mInterval;

	/// <summary>
	/// Holds the last value written through the MapPos setter, which Routine_Move writes back while
	/// IsNear so the unit holds still.
	/// </summary>
	private Vector3 mLastMapPos;

	private Vector3 mEnemyVector;

	private Vector3 mTargetVector;

	private DataBattleAI mBattleAI;

	/// <summary>
	/// Allocated only for ally flags and null for enemy flags, which is why Delete checks it.
	/// </summary>
	private List<float> mRangeList;

	private System.Func<float> CalcDistance;

	private FlagUnit.CalcVectorFunc CalcVector;

	private System.Func<float> CalcInterval;

	private System.Func<float> RecalcInterval;

	private static float DISTANCE_NEAR
	{
		get
		{
			return 11f + Battle.Offset;
		}
	}

	private static float DISTANCE_FAR
	{
		get
		{
			return 44f + Battle.Offset;
		}
	}

	/// <summary>
	/// The CHK values sit one unit outside the trigger distances; with Offset 0, near triggers at
	/// 11 and re-arms beyond 12, and far triggers at 44 and re-arms below 43.
	/// </summary>
	private static float CHK_DISTANCE_NEAR
	{
		get
		{
			return FlagUnit.DISTANCE_NEAR + 1f;
		}
	}

	private static float CHK_DISTANCE_FAR
	{
		get
		{
			return FlagUnit.DISTANCE_FAR - 1f;
		}
	}

	public FlagUnit(FORCE force, int unitNo, HoldGirl girl, HoldRobot robot, HoldArms[] arms) : base(force, unitNo, girl, robot, arms)
	{
		base.IsFlag = true;
		base.FlagShip = this;
		this.mMoveSpeedSec = GameCalc.GetMoveSpeed(robot.Thruster);
		this.mMoveSpeedFrm = this.mMoveSpeedSec / 30f;
		this.mTutorial = UserData.Root.IsTutorial;
		this.mBattleAI = OriginData.BattleAIs[OriginData.Girls[base.Girl.GID].BattleAI];
		// Ally flags base their distance on the weapon ranges of their fellows, and enemy flags
		// base it on the DataBattleAI weights found through the girl's BattleAI id.
		if (base.Force == FORCE.ALLY)
		{
			this.mRangeList = new List<float>();
			this.CalcDistance = new System.Func<float>(this.CalcDistance_Ally);
			this.CalcVector = new FlagUnit.CalcVectorFunc(this.CalcVector_Ally);
			this.CalcInterval = new System.Func<float>(this.CalcInterval_Ally);
			this.RecalcInterval = new System.Func<float>(this.RecalcInterval_Ally);
		}
		else
		{
			this.CalcDistance = new System.Func<float>(this.CalcDistance_Enemy);
			this.CalcVector = new FlagUnit.CalcVectorFunc(this.CalcVector_Enemy);
			this.CalcInterval = new System.Func<float>(this.CalcInterval_Enemy);
			this.RecalcInterval = new System.Func<float>(this.RecalcInterval_Enemy);
		}
	}

	public override void Delete()
	{
		if (this.mRangeList != null)
		{
			this.mRangeList.Clear();
			this.mRangeList = null;
		}
		base.Delete();
	}

	public override void BattleReady(Vector3 _flagpos, Vector2 _locpos, Vector3 _forward, FlagUnit _enemyFlag)
	{
		base.BattleReady(_flagpos, _locpos, _forward, _enemyFlag);
		this.mFormForward = _forward;
	}

	protected override int AddDestroyPoint
	{
		get
		{
			return 100;
		}
	}

	public virtual void ChangePhase()
	{
		// mEnemyVector points from the enemy flag to this unit, so the rotations below are
		// relative to this unit's side.
		this.mEnemyVector = this.MapPos - this.m_EnemyFlag.MapPos;
		this.mEnemyDistance = this.mEnemyVector.magnitude;
		bool flag = false;
		// Both checks are re-armed here because CalcDistance_* may clear one of them for the new
		// phase.
		this.mCheckNear = true;
		this.mCheckFar = true;
		// The first tutorial phase always aims at the near distance straight along the line from
		// the enemy flag to this unit.
		if (this.mTutorial)
		{
			this.mTutorial = false;
			this.mTargetDistance = 11f + Battle.Offset;
			this.mTargetVector = Vector3.forward;
			this.mTargetVector = Quaternion.LookRotation(this.mEnemyVector, Battle.WorldUp) * this.mTargetVector;
			this.mTargetVector = this.mTargetVector.normalized;
		}
		else
		{
			this.mTargetDistance = this.CalcDistance();
			this.mTargetVector = this.CalcVector(out flag);
		}
		// This must run after the target is set, because CalcInterval_Ally reads TargetPos.
		this.mInterval = this.CalcInterval();
		if (this.mEnemyDistance <= FlagUnit.CHK_DISTANCE_NEAR || this.IsNear)
		{
			// When the unit is already close, it points straight at the new target instead of
			// turning toward it gradually.
			this.m_MoveVec = this.TargetPos - this.MapPos;
		}
		// There is a one-in-three chance (integer 0, 1 or 2) to raise a movement event: around for
		// a side move, near when the target is closer than the current distance, and far
		// otherwise.
		if (!this.IsDead && Random.Range(0, 3) == 0)
		{
			if (flag)
			{
				GameCalc.EventSet(this, "BTL_MV_AROUND");
			}
			else if (this.mTargetDistance < this.mEnemyDistance)
			{
				GameCalc.EventSet(this, "BTL_MV_NEAR");
			}
			else
			{
				GameCalc.EventSet(this, "BTL_MV_FAR");
			}
		}
		base.IsNear = false;
	}

	public float GetSpeed()
	{
		return this.ToDeadSpeed(this.mMoveSpeedFrm * GameCalc.BattleSpeed);
	}

	/// <summary>
	/// Returns false while the unit is holding position near the enemy flag.
	/// </summary>
	public override bool IsMove()
	{
		return !this.IsNear && base.IsMove();
	}

	public override Vector3 MapPos
	{
		get
		{
			return base.MapPos;
		}
		set
		{
			base.MapPos = (this.mLastMapPos = value);
		}
	}

	public Vector3 TargetPos
	{
		get
		{
			// Recomputed on each read, so the target follows the enemy flag as it moves.
			return this.m_EnemyFlag.MapPos + this.mTargetVector * this.mTargetDistance;
		}
	}

	/// <summary>
	/// Collects one range for each ready (Recharge &lt;= 0) attack weapon of the living, non-decoy
	/// fellows. If none is ready, it uses the weapon with the lowest Recharge, and with no weapon
	/// at all it keeps the current distance. For example, with ranges [20, 30] while near, a pick
	/// of 20 stays 20 after the 16.5 floor, and Offset is then added.
	/// </summary>
	private float CalcDistance_Ally()
	{
		this.mRangeList.Clear();
		float num = this.mEnemyDistance;
		HoldArms holdArms = null;
		for (int i = 0; i < this.Fellow.Count; i++)
		{
			IBulletTarget bulletTarget = this.Fellow[i];
			if (!bulletTarget.IsDecoy)
			{
				if (!bulletTarget.IsDead)
				{
					HoldArms mainArms = bulletTarget.GUnit.MainArms;
					if (mainArms.EffectActionData.ActionType == ACTION_TYPE.ATTACK)
					{
						if (holdArms == null || holdArms.Recharge > mainArms.Recharge)
						{
							holdArms = mainArms;
						}
						if (mainArms.Recharge <= 0f)
						{
							this.mRangeList.Add(this.GetRange(mainArms));
						}
					}
				}
			}
		}
		if (this.mRangeList.Count == 0 && holdArms != null)
		{
			this.mRangeList.Add(this.GetRange(holdArms));
		}
		if (this.mRangeList.Count > 0)
		{
			num = this.mRangeList[Random.Range(0, this.mRangeList.Count)];
		}
		if (this.mEnemyDistance <= FlagUnit.CHK_DISTANCE_NEAR || this.IsNear)
		{
			// When near, the floor of 16.5 makes the unit back off; when far, the cap of 38.5
			// makes it close in.
			num = Mathf.Max(num, 16.5f);
			this.mCheckNear = false;
		}
		else if (FlagUnit.CHK_DISTANCE_FAR <= this.mEnemyDistance)
		{
			num = Mathf.Min(num, 38.5f);
			this.mCheckFar = false;
		}
		return num + Battle.Offset;
	}

	private float CalcDistance_Enemy()
	{
		// Makes a weighted pick of band 1, 2 or 3 and returns band×11 plus a random value in
		// [num2, num3] plus Offset. For example, with weights 2/1/1 a roll of 3 selects band 3,
		// giving 33 plus a value between 0 and 11, or between 0 and 5.5 when already far.
		int num = 0;
		float num2 = 0f;
		float num3 = 11f;
		int num4 = this.mBattleAI.MoveNear + this.mBattleAI.MoveMid + this.mBattleAI.MoveFar;
		int num5 = Random.Range(0, num4);
		if (num5 < this.mBattleAI.MoveNear)
		{
			num = 1;
			if (this.mEnemyDistance <= FlagUnit.CHK_DISTANCE_NEAR || this.IsNear)
			{
				num2 *= 0.5f;
				this.mCheckNear = false;
			}
		}
		else if (num5 < this.mBattleAI.MoveNear + this.mBattleAI.MoveMid)
		{
			num = 2;
		}
		else
		{
			num = 3;
			if (FlagUnit.CHK_DISTANCE_FAR <= this.mEnemyDistance)
			{
				num3 *= 0.5f;
				this.mCheckFar = false;
			}
		}
		return (float)num * 11f + Random.Range(num2, num3) + Battle.Offset;
	}

	/// <summary>
	/// Turns the forward vector by a yaw of up to ±30° and a pitch of up to ±60°, then into the
	/// frame that faces from the enemy flag toward this unit; a yaw beyond 15° counts as a side
	/// move.
	/// </summary>
	private Vector3 CalcVector_Ally(out bool isSideMove)
	{
		Vector3 vector = Vector3.forward;
		float num = Random.Range(-30f, 30f);
		vector = Quaternion.AngleAxis(num, Vector3.up) * vector;
		isSideMove = (Mathf.Abs(num) > 15f);
		Vector3 axis = Vector3.Cross(vector, Vector3.up);
		num = Random.Range(-60f, 60f);
		vector = Quaternion.AngleAxis(num, axis) * vector;
		vector = Quaternion.LookRotation(this.mEnemyVector, Battle.WorldUp) * vector;
		return vector.normalized;
	}

	private Vector3 CalcVector_Enemy(out bool isSideMove)
	{
		Vector3 vector = Vector3.forward;
		int num = this.mBattleAI.MoveCenter + this.mBattleAI.MoveLeft + this.mBattleAI.MoveRight;
		int num2 = Random.Range(0, num);
		// When near, the center direction is always used; otherwise the second weight gives
		// Vector3.right and the third gives Vector3.left, before a yaw of ±45° and a pitch of
		// ±80°.
		if (this.mEnemyDistance <= FlagUnit.CHK_DISTANCE_NEAR || this.IsNear)
		{
			vector = Vector3.forward;
			isSideMove = false;
		}
		else if (num2 < this.mBattleAI.MoveCenter)
		{
			vector = Vector3.forward;
			isSideMove = false;
		}
		else if (num2 < this.mBattleAI.MoveCenter + this.mBattleAI.MoveLeft)
		{
			vector = Vector3.right;
			isSideMove = true;
		}
		else
		{
			vector = Vector3.left;
			isSideMove = true;
		}
		float num3 = Random.Range(-45f, 45f);
		vector = Quaternion.AngleAxis(num3, Vector3.up) * vector;
		Vector3 axis = Vector3.Cross(vector, Vector3.up);
		num3 = Random.Range(-80f, 80f);
		vector = Quaternion.AngleAxis(num3, axis) * vector;
		vector = Quaternion.LookRotation(this.mEnemyVector, Battle.WorldUp) * vector;
		return vector.normalized;
	}

	private float CalcInterval_Ally()
	{
		// Three times the travel time at the interval speed; for example, 12 units at 4 per second
		// gives 3 s, which becomes 9 s.
		return Vector3.Distance(this.MapPos, this.TargetPos) / this.GetIntervalSpeed() * 3f;
	}

	private float CalcInterval_Enemy()
	{
		// A random value between the AI's interval bounds, converted with RealToVirtualTime.
		return GameCalc.RealToVirtualTime(Random.Range(this.mBattleAI.MoveIntervalMin, this.mBattleAI.MoveIntervalMax));
	}

	/// <summary>
	/// Called every moving frame, so the interval can only shrink toward the time needed to close
	/// the radial gap; for example, a 9 s interval with a gap of 8 at 4 per second becomes 2 s.
	/// </summary>
	private float RecalcInterval_Ally()
	{
		float num = Mathf.Abs(this.mTargetDistance - this.mEnemyDistance) / this.GetIntervalSpeed();
		return Mathf.Min(this.mInterval, num);
	}

	private float RecalcInterval_Enemy()
	{
		return this.mInterval;
	}

	private float GetRange(HoldArms arms)
	{
		// If the enemy is inside the RangeCrt distance plus Offset, it picks between RangeCrt and
		// RangeMax; otherwise it picks between RangeMin and RangeCrt.
		float num = GameCalc.RealToVirtual(arms.RangeCrt);
		if (this.mEnemyDistance < num + Battle.Offset)
		{
			return Random.Range(num, GameCalc.RealToVirtual(arms.RangeMax));
		}
		return Random.Range(GameCalc.RealToVirtual(arms.RangeMin), num);
	}

	/// <summary>
	/// A robot at 1 HP or less, or a dead one, moves at 80% speed.
	/// </summary>
	private float ToDeadSpeed(float spd)
	{
		if (this.Robot.HpNow <= 1 || this.IsDead)
		{
			spd *= 0.8f;
		}
		return spd;
	}

	private float GetIntervalSpeed()
	{
		// Per-second speed scaled to 80% again, so a dying robot's interval speed is 64% of its
		// base speed.
		return this.ToDeadSpeed(this.mMoveSpeedSec) * 0.8f;
	}

	protected override void Routine_Move()
	{
		this.mEnemyVector = this.MapPos - this.m_EnemyFlag.MapPos;
		this.mEnemyDistance = this.mEnemyVector.magnitude;
		this.mInterval -= Time.deltaTime;
		if (this.mInterval <= 0f)
		{
			this.ChangePhase();
		}
		// While near, the unit faces the enemy flag and writes back mLastMapPos, so it does not
		// move.
		if (this.IsNear)
		{
			this.PlayMotion(MotionId.MOVE_N, false);
			this.m_MoveVec = -this.mEnemyVector;
			this.MapPos = this.mLastMapPos;
			return;
		}
		if (this.mCheckNear)
		{
			if (this.mEnemyDistance <= FlagUnit.DISTANCE_NEAR)
			{
				base.IsNear = true;
				// The interval is capped at 1.5 s so the held phase ends soon and ChangePhase
				// picks a new target.
				this.mInterval = Mathf.Min(this.mInterval, 1.5f);
				return;
			}
		}
		else if (FlagUnit.CHK_DISTANCE_NEAR < this.mEnemyDistance)
		{
			this.mCheckNear = true;
		}
		if (this.mCheckFar)
		{
			if (FlagUnit.DISTANCE_FAR <= this.mEnemyDistance)
			{
				this.ChangePhase();
			}
		}
		else if (this.mEnemyDistance < FlagUnit.CHK_DISTANCE_FAR)
		{
			this.mCheckFar = true;
		}
		Vector3 vector = this.TargetPos - this.MapPos;
		// On arrival a new phase starts; otherwise m_MoveVec turns at most MOVE_ROT_SPD degrees
		// toward the target and the unit steps by the frame speed.
		if (base.IsArrived(vector.magnitude, GirlsUnit.ARRIVAL_DISTANCE))
		{
			this.PlayMotion(MotionId.MOVE_N, false);
			this.ChangePhase();
		}
		else
		{
			this.mInterval = this.RecalcInterval();
			float num = Vector3.Angle(this.m_MoveVec, vector);
			num = Mathf.Min(num, GirlsUnit.MOVE_ROT_SPD);
			Vector3 axis = Vector3.Cross(this.m_MoveVec, vector);
			this.m_MoveVec = Quaternion.AngleAxis(num, axis) * this.m_MoveVec;
			if (this.m_MoveVec.magnitude > 1f)
			{
				this.m_MoveVec = this.m_MoveVec.normalized;
			}
			this.MapPos += this.m_MoveVec * this.GetSpeed();
			// The forward or backward motion is chosen by whether the movement is along the facing
			// or against it.
			if (Vector3.Dot(this.m_MoveVec, this.Forward) > 0f)
			{
				this.PlayMotion(MotionId.MOVE_F, false);
			}
			else
			{
				this.PlayMotion(MotionId.MOVE_B, false);
			}
		}
	}

	protected override void Routine_Rotate()
	{
		this.mFormForward = this.m_EnemyFlag.MapPos - this.MapPos;
		base.Routine_Rotate();
	}
}
