/*
 * Prepares the results of battle attacks before they are played back. CinemaOrder takes one or
 * more attack requests and builds one ArmOrder per request in request order. Each ArmOrder works
 * out hit or miss, body and shield damage and splash targets, and adds its totals to the
 * CinemaOrder it belongs to, so later arm orders see shield breaks and damage from earlier ones.
 * CinemaOrderSp runs a special weapon's handler from a type-keyed table inside its constructor and
 * records per-target damage and predicted kills. CinemaOrderDead records boss-core details and
 * reserve-unit loading for a destroyed unit.
 */
using UnityEngine;
using System.Collections.Generic;

public class CinemaOrder
{
	/// <summary>
	/// One entry per request, in the same order as the requests; the indexer and Length read from
	/// this list.
	/// </summary>
	private List<ArmOrder> mArmOrders = new List<ArmOrder>();
	/// <summary>
	/// True only when the order was built from more than one request.
	/// </summary>
	public bool IsLink { get; private set; }
	public bool IsChaff { get; set; }

	public bool IsShield { get; set; }
	/// <summary>
	/// Set by an ArmOrder once cumulative shield damage reaches its defender's shield HP; later
	/// ArmOrders built in the same order then stop taking the shield path.
	/// </summary>
	public bool IsShieldBreak;

	/// <summary>
	/// Atks and Defs are parallel to the requests: index i holds request i's attacker robot and
	/// target robot.
	/// </summary>
	public GameObject[] Atks;
	public GameObject[] Defs;
	public bool IsReserve { get; private set; }
	public bool IsBossDamage { get; private set; }

	public int LinkNum { get; private set; }

	/// <summary>
	/// Recomputed on every read from MultiHitUnit, so it reflects robots broken after construction;
	/// an empty list gives false.
	/// </summary>
	public bool IsDestroy
	{
		get { return MultiHitUnit.Exists (a => a.GUnit.Robot.IsBroken); }
	}

	public FORCE Force { get; private set; }

	/// <summary>
	/// Running totals that every ArmOrder adds to; ArmOrder compares them against its defender, so
	/// link attacks stack (HP 500, first arm 300, second arm 250: only the second arm sees 550 and
	/// is marked dead).
	/// </summary>
	public int DamageAll;
	public int DamageShieldAll;

	public SpaceMap_Unit ChaffUser;
	/// <summary>
	/// Requires at least one request, since reqs[0] supplies Force, the boss target and the gauge
	/// source; chaff and shield flags are set before any ArmOrder is built, because ArmOrder reads
	/// them.
	/// </summary>
	public CinemaOrder(CinemaRequest[] reqs)
	{
		DamageAll = 0;
		DamageShieldAll = 0;

		IsReserve = false;
		Force = reqs[0].Force;
		LinkNum = reqs.Length;
		if (reqs.Length > 1)
		{
			IsLink = true;
		}
		// Only an ally attack in a boss battle counts as boss damage; TargetCore and BossUnit stay
		// null when the target is neither a BossUnit nor a CoreUnit.
		if (reqs[0].Force == FORCE.ALLY && Battle.IsBoss)
		{
			IsBossDamage = true;
			if (reqs[0].Target.GUnit is BossUnit)
			{
                TargetCore = (reqs[0].Target.GUnit as BossUnit).mMainArmsCore.Robot as HoldRobot_Boss.Core;
                BossUnit = (reqs[0].Target.GUnit as BossUnit).m_SpUnit;
			}
			else if (reqs[0].Target.GUnit is CoreUnit)
			{
                TargetCore = (reqs[0].Target.GUnit as CoreUnit).Robot as HoldRobot_Boss.Core;
                BossUnit = (reqs[0].Target.GUnit as CoreUnit).FlagShip.m_SpUnit;
			}
		}

		// chaffUser is passed by ref through every request, so any request may set it, and IsChaff
		// and IsShield are ORed, so one matching request is enough.
		GirlsUnit chaffUser = null;
		foreach (CinemaRequest req in reqs)
		{
            IsChaff |= GameCalc.ChaffCheck(req.Arms, req.Mine.GUnit, req.Target.GUnit, ref chaffUser);
			IsShield |= GameCalc.ShieldCheck(req.Arms, req.Target.GUnit);
		}
		if (IsChaff && chaffUser != null)
		{
            ChaffUser = chaffUser.m_SpUnit;
		}

		Atks = new GameObject[reqs.Length];
		Defs = new GameObject[reqs.Length];
		// Shared by ref with every ArmOrder; any arm that lands a hit or strikes a decoy sets it,
		// and the gauge is then added once, using the first request's attacker and arms.
		bool bSpGauge = false;
		for (int i = 0; i < reqs.Length; ++i)
		{
			// The first request leads and every later one is marked as a link.
			bool bLink = i == 0 ? false : true;
			ArmOrder armOrder = new ArmOrder(this, bLink, reqs[i].Arms, reqs[i].Mine, reqs[i].Target, ref bSpGauge);
			mArmOrders.Add(armOrder);
			Atks[i] = reqs[i].Mine.Robot;
			Defs[i] = reqs[i].Target.Robot;

		}
		if (bSpGauge)
		{
			reqs[0].Target.GUnit.AddMainHit();
			Battle.AddSpGauge(reqs[0].Mine.GUnit, reqs[0].Arms, WEAPON_TYPE.MAIN, false);
		}


		// MultiHitUnit starts with the first request's target, then gains each splash target not
		// already in it; the reference check keeps a target hit by several arms from receiving
		// AddMainHit more than once.
		MultiHitUnit.Add(reqs[0].Target);
		foreach (var order in mArmOrders)
		{
			foreach(var bomb in order.BombDamage)
			{
				if (!MultiHitUnit.Exists(a => a == bomb.Key))
				{
					bomb.Key.GUnit.AddMainHit();
					MultiHitUnit.Add(bomb.Key);
				}
			}
		}
	}

    /// <summary>
    /// Filled only by the constructor's boss-damage branch.
    /// </summary>
    public HoldRobot_Boss.Core TargetCore;

    public SpaceMap_Unit BossUnit;

	public List<IBulletTarget> MultiHitUnit = new List<IBulletTarget>();

	/// <summary>
	/// CheckReserve reads DestroyList to decide whether a reserve unit appears.
	/// </summary>
	public List<IBulletTarget> DestroyList = new List<IBulletTarget> ();

	public List<IBulletTarget> DeadList = new List<IBulletTarget> ();

	/// <summary>
	/// Clears IsReserve on each call; the strategy check, which also writes ReserveUnit, runs only
	/// when something is destroyed and the attacking force is the enemy.
	/// </summary>
	public void CheckReserve()
	{
		IsReserve = false;
		if (IsDestroy && Force == FORCE.ENEMY && UserData.Strategy.CheckReserveEnable(out ReserveUnit))
		{
            // Decoys and flag units in DestroyList do not trigger a reserve.
            if (DestroyList.Exists(a => !a.IsDecoy && !a.GUnit.IsFlag))
			{
				// 撃破予約ユニット
				IsReserve = true;
				// IsReserve is true at once, but ReserveRobot stays null until this asynchronous
				// load's callback builds the instance and attaches a ModelController with the
				// robot's animator.
				Loader.Model.CreateAsync(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"), (ab) =>
				{
					ReserveRobot = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"));
					ModelController modCtlt = ReserveRobot.AddComponent<ModelController>();
					modCtlt.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath (ReserveUnit.Robot.ContolollerType));
				}, true, true);
			}
		}
	}

	public GameObject ReserveRobot;
	public TeamUnit ReserveUnit;

	public ArmOrder this[int i]
	{
		get { return mArmOrders[i]; }
	}

	public int Length
	{
		get { return mArmOrders.Count; }
	}

	/// <summary>
	/// True only when every ArmOrder has ended, and true for an empty list; an ArmOrder ends by
	/// itself only on a miss or a chaff deflection.
	/// </summary>
	public bool OrderEnd 
	{ 
		get 
		{
			bool ret = true;
			foreach (ArmOrder armOrder in mArmOrders)
			{
				ret &= armOrder.OrderEnd;
			}
			return ret;
		}
	}
}

public class ArmOrder
{
	public HoldArms Arms { get; private set; }
	public SpaceMap_Unit AtkMapUnit { get; private set; }
	public IBulletTarget DefMapUnit { get; private set; }

	public GirlsUnit Atk { get { return AtkMapUnit.GUnit; } }
	public GirlsUnit Def { get { return DefMapUnit.GUnit; } }

	public int Damage { get; private set; }
	public int ShieldDamage { get; private set; }

	public bool IsAvoid { get; set; }
	public bool IsChaff { get; set; }
	public bool IsShield { get; private set; }
	public bool IsShieldBreak { get; private set; }
	public bool IsLink { get; private set; }
	public bool IsDead { get; private set; }
	public int HitCount { get; private set; }
	public float Distance { get; private set; }
    public bool OrderEnd;

	/// <summary>
	/// Keyed by the target that CalcDamage reports, so when two hit units resolve to the same
	/// target only the first entry is kept.
	/// </summary>
	public Dictionary<IBulletTarget, BombDamageData> BombDamage = new Dictionary<IBulletTarget, BombDamageData>();

    public ArmOrder(CinemaOrder order, bool link, HoldArms arms, SpaceMap_Unit mine, IBulletTarget target, ref bool bSpGauge)
	{
		OrderEnd = false;
		Arms = arms;
		AtkMapUnit = mine;
		DefMapUnit = target;
		IsLink = link;
		IsChaff = false;
		IsShield = false;
		IsShieldBreak = false;
		HitCount = 0;
		Distance = 0f;
		Damage = 0;
		ShieldDamage = 0;

        // A boss attacker uses its main-arms core for distance, hit and damage calculations.
        GirlsUnit atkUnit = Atk is BossUnit ? (Atk as BossUnit).mMainArmsCore : Atk;

		Distance = atkUnit.Distance(Def);

		// Checks run in order: tutorial, decoy, miss, and otherwise a hit on the shield path,
		// chaff path or normal path.
		if (UserData.Root.IsTutorial)
		{
			// Every bullet hits for the defender's current HP, so the IsDead check below is met;
			// splash and gauge are skipped.
			HitCount = Arms.Bullets;
			Damage = DefMapUnit.GUnit.Robot.HpNow;
		}
		else if (DefMapUnit.IsDecoy)
		{
			// 囮
			HitCount = Arms.Bullets;
			// A decoy takes fixed damage of 1 with every bullet counted as a hit, and still feeds
			// the gauge.
			Damage = 1;
			bSpGauge = true;
		}
		else if (!GameCalc.CinemaHitCheck(this.Arms, atkUnit, this.Def, order.LinkNum, this.Distance))
		{
			// 回避
			IsAvoid = true;
			OrderEnd = true;
		}
		else
		{
			
			// While the order's shield holds, damage goes to the shield: per-shot damage times
			// bullets, e.g. 120 × 3 = 360; Massiveness may pass part of it through to the body via
			// barrierdmg.
			if (order.IsShield && !order.IsShieldBreak)
			{
				// シールド弾
				IsShield = true;
				float attackPer = GameCalc.MainDamagePer();
				ShieldDamage = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, Arms, atkUnit, Def, attackPer, Distance, order.LinkNum, false, true) * Arms.Bullets;
				int barrierdmg = 0;
				if (Arms.mArmsSkills.Massiveness(ShieldDamage, ref barrierdmg))
				{
					Damage += barrierdmg;
				}
			}
			else if (order.IsChaff && Arms.mArmsSkills.CheckType<ArmsSkill_Homing>())
			{
				// 複数ユニットが居た場合にはチャフ
				IsChaff = true;
				OrderEnd = true;
			}
			else
			{
				// 通常弾			
				float attackPer = GameCalc.MainDamagePer();
                // Body damage is the per-shot damage times the bullet count.
                Damage = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, Arms, atkUnit, Def, attackPer, Distance, order.LinkNum, false, false) * Arms.Bullets;
			}

			// Splash applies to both shield and normal hits.
			if (!IsChaff)
			{
                float bombRange = 0f;
                if (Arms.mArmsSkills.CheckType<ArmsSkill_Bomb>())
				{
                    // The Bomb skill takes priority over Diffusion; a diffusion radius grows with
                    // distance, e.g. 10° at distance 100 gives tan(0.1745) × 100 ≈ 17.6.
                    bombRange = GameCalc.RealToVirtual(Arms.mArmsSkills.BombRange());
				}
                else if (Arms.mArmsSkills.CheckType<ArmsSkill_Diffusion>())
                {
                    bombRange = Mathf.Tan(Arms.mArmsSkills.Diffusion() * Mathf.Deg2Rad) * Distance;          // 拡散半径の計算
                }
                // Splash is skipped in boss damage orders and when no skill gives a positive
                // radius.
                if(bombRange > 0 && !order.IsBossDamage)
				{
					// 爆発半径内ユニットの抽出
					foreach (IBulletTarget iUnit in atkUnit.Target)
					{
						// The main defender is excluded; each other unit is taken at most once, at
						// its first hit mark within range of the defender's position.
						if (iUnit.GUnit != Def)
						{
							foreach(Transform trans in iUnit.HitMarks)
							{
                                if (Vector3.Distance(Def.MapPos, trans.position) < bombRange)
								{
									IBulletTarget def;
                                    int bbodyDamage;
                                    int bshieldDamage;

                                    // The out parameter gives the unit that takes the damage,
                                    // which may differ from iUnit; its values are stored as they
                                    // come, and BombDamageData turns negative ones into zero.
                                    iUnit.CalcDamage(Arms, atkUnit, Distance, order.LinkNum, true, out def, out bbodyDamage, out bshieldDamage);
									if (!BombDamage.ContainsKey(def))
									{
										BombDamage.Add(def, new BombDamageData(atkUnit, def, bbodyDamage, bshieldDamage));
									}
									break;
								}
							}
						}
					}
				}
                // Set for every non-chaff hit, shield hits included.
                bSpGauge = true;

			}

		}


        // Added even on a miss (adding zero), so the totals always include each arm.
        order.DamageShieldAll += ShieldDamage;
		order.DamageAll += Damage;
		// The cumulative shield total across all arms is compared with this arm's defender.
		if (IsShield && order.DamageShieldAll >= Def.ShieldHP)
		{
			IsShieldBreak = true;
			order.IsShieldBreak = true;
		}

		// Death is judged on the order-wide damage total, not on this arm's damage alone.
		if (Def.Robot.HpNow <= order.DamageAll)
		{
			IsDead = true;
		}

	}

	public bool IsMultiHit
	{
		get { return BombDamage.Count >= 1; }
	}

	public class BombDamageData
	{
		public GirlsUnit Attacker;
		public IBulletTarget Target;
		public int BodyDamage;
		public int ShieldDamage;
		public bool IsDestroy;
		
		public BombDamageData(GirlsUnit attacker, IBulletTarget unit, int b_damage, int s_damage)
		{
			Attacker = attacker;
			Target = unit;
			// Negative damage is stored as zero; IsDestroy is never set by this constructor.
			BodyDamage = b_damage >= 0 ? b_damage : 0;	// マイナス値は強制0
			ShieldDamage = s_damage >= 0 ? s_damage : 0;
		}
	}
}

public class CinemaOrderSp
{
	public SpaceMap_Unit TriggerUnit { get; private set; }
	public SpaceMap_Unit[] AtkMapUnits { get; private set; }
	public SpaceMap_Unit[] DefMapUnits { get; private set; }
	public Dictionary<GirlsUnit, bool> Destroy { get; private set; }
	public Dictionary<GirlsUnit, int> Damage { get; private set; }

	public FORCE Force { get { return TriggerUnit.GUnit.Force; } }

	public DataArmsStarWeapon SpArmData { get; private set; }
	public bool OrderEnd;
	/// <summary>
	/// True if any target is marked destroyed; an empty dictionary gives false.
	/// </summary>
	public bool IsDestroy
	{
		get 
		{
			bool ret = false;
			foreach (bool isDestroy in Destroy.Values)
			{
				ret |= isDestroy;
			}
			return ret;
		}
	}

	public bool IsReserve { get; private set; }

	public bool IsBoss { get; private set; }

	public class SpData
	{
		public delegate void SpFunc(CinemaOrderSp order, List<GirlsUnit> atk, List<GirlsUnit> def);
		public delegate void SpFuncSkip(GirlsUnit attacker, List<IBulletTarget> atk, List<IBulletTarget> def);

		/// <summary>
		/// Maps each star weapon type to its handler, direct-damage handler, effect kind and target
		/// side; a type missing from this table makes the constructor's lookup throw
		/// KeyNotFoundException.
		/// </summary>
		public static readonly Dictionary<STAR_WEAPON_TYPE, SpData> Dic = new Dictionary<STAR_WEAPON_TYPE, SpData>()
		{
			{STAR_WEAPON_TYPE.SW_SLASH, 		new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_SLASH_RUSH, 	new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_SLASH_BLADE, 	new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_CHARGE, 		new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_VOLLEY, 		new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_RAILGUN, 		new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_BEAM, 			new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_HOMING_LASER, 	new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_MULTI_MISSILE, new SpData(DamageAll, SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_GUARD, 		new SpData(Buff,	null, SpFuncType.BUFF, SpTargetType.ALLY_ALL)},
			{STAR_WEAPON_TYPE.SW_ENHANCE, 		new SpData(Buff,	null, SpFuncType.BUFF, SpTargetType.ALLY_ALL)},
			{STAR_WEAPON_TYPE.SW_BIT, 			new SpData(DamageAll,	SkipDamageAll, SpFuncType.DAMAGE, SpTargetType.ENEMY_ALL)},
			{STAR_WEAPON_TYPE.SW_HACK, 			new SpData(Debuff,	null, SpFuncType.DEBUFF, SpTargetType.ENEMY_ALL)},
		};

		public readonly SpFunc mSpFunc;
		public readonly SpFuncSkip mSpFuncSkip;
		public readonly CinemaOrderSp.SpFuncType mSpFuncType;
		public readonly CinemaOrderSp.SpTargetType mSpTargetType;

		private SpData(SpFunc _spFunc, SpFuncSkip _spFuncSkip, SpFuncType _spFuncType, SpTargetType _spTargetType)
		{
			mSpFunc = _spFunc;
			mSpFuncSkip = _spFuncSkip;
			mSpFuncType = _spFuncType;
			mSpTargetType = _spTargetType;
		}

		/// <summary>
		/// Uses a link count of 1 for each defender; a kill is predicted when damage reaches
		/// current HP and the target has no Guts buff, and a defender listed twice makes
		/// Dictionary.Add throw.
		/// </summary>
		private static void DamageAll(CinemaOrderSp order, List<GirlsUnit> atk, List<GirlsUnit> def)
		{
			foreach (GirlsUnit target in def)
			{
				float attackPer = GameCalc.MainDamagePer();
				float distance = order.TriggerUnit.GUnit.Distance(target);
                int dam = GameCalc.CalcDamage(WEAPON_TYPE.NONE, order.TriggerUnit.GUnit.SpArms, order.TriggerUnit.GUnit, target, attackPer, distance, 1, false, false);
				if (UserData.Root.IsTutorial)
				{
					dam = target.Robot.HpNow;
				}
				order.Damage.Add(target, dam);
				order.Destroy.Add(target, dam >= target.Robot.HpNow && !target.m_Buffs.Guts());
			}

			// Every decoy of the opposing force is removed, and null entries in the target list
			// are skipped.
			FORCE enemyForce = order.TriggerUnit.GUnit.EnemyForce;
			List<IBulletTarget> targetList = Bullet.sTargets[(int)enemyForce];
			for (int i = 0; i < targetList.Count; i++)
			{
				IBulletTarget target = targetList[i];
				if (target != null && target.IsDecoy)
				{
					target.Dead(false);
				}
			}
            Battle.AddSpGauge(order.TriggerUnit.GUnit, order.TriggerUnit.GUnit.SpArms, WEAPON_TYPE.NONE, false);
			// Damage orders stay open for playback to finish them, while Buff and Debuff end at
			// once.
			order.OrderEnd = false;

		}

		private static void Buff(CinemaOrderSp order, List<GirlsUnit> atk, List<GirlsUnit> def)
		{
			order.OrderEnd = true;
		}


		private static void Debuff(CinemaOrderSp order, List<GirlsUnit> atk, List<GirlsUnit> def)
		{
			order.OrderEnd = true;
		}

		/// <summary>
		/// Applies damage straight to each target through its Damage method instead of recording it
		/// in an order, then adds the gauge once.
		/// </summary>
		private static void SkipDamageAll(GirlsUnit attacker, List<IBulletTarget> atk, List<IBulletTarget> def)
		{
			for (int i = 0; i < def.Count; ++i)
			{
				def[i].Damage(attacker.SpArms, attacker, attacker.Distance(def[i].GUnit), WEAPON_TYPE.NONE, 1, false, false);
			}
			Battle.AddSpGauge(attacker, attacker.SpArms, WEAPON_TYPE.NONE, false);
		}
	}
	public enum SpFuncType
	{
		DAMAGE,
		BUFF,
		DEBUFF,
	}
	public enum SpTargetType
	{
		ENEMY_ALL,
		ALLY_ALL,
	}


	/// <summary>
	/// The handler runs at the end of construction, so Damage and Destroy are filled as soon as the
	/// object exists; enemy-wide weapons keep only defs and ally-wide weapons keep only atks.
	/// </summary>
	public CinemaOrderSp(SpaceMap_Unit atk, SpaceMap_Unit[] atks, SpaceMap_Unit[] defs)
	{
		IsReserve = false;
		IsBoss = false;
		TriggerUnit = atk;
		SpArmData = OriginData.StarWeapons[atk.GUnit.Girl.SpArms];
		SpData data = SpData.Dic[SpArmData.StarWeaponType];
		switch (data.mSpTargetType)
		{
			case SpTargetType.ENEMY_ALL:
				AtkMapUnits = null;
				DefMapUnits = defs;
				break;
			case SpTargetType.ALLY_ALL:
				AtkMapUnits = atks;
				DefMapUnits = null;
				break;
		}

		this.Destroy = new Dictionary<GirlsUnit, bool>();
		this.Damage = new Dictionary<GirlsUnit, int>();

		List<GirlsUnit> attackUnitList = null;
		if (AtkMapUnits != null)
		{
			attackUnitList = new List<GirlsUnit>();
			foreach (SpaceMap_Unit atkMapUnit in AtkMapUnits)
			{
				attackUnitList.Add(atkMapUnit.GUnit);
			}
		}

		List<GirlsUnit> deffenderUnitList = null;
		if (DefMapUnits != null)
		{
			deffenderUnitList = new List<GirlsUnit>();
			foreach (SpaceMap_Unit defMapUnit in DefMapUnits)
			{
				// A boss is replaced by its living cores that have no substitute, and IsBoss
				// records that a boss was among the targets.
				if (defMapUnit.GUnit is BossUnit)
				{
					IsBoss = true;
					foreach (CoreUnit core in (defMapUnit.GUnit as BossUnit).mCoreUnit)
					{
						GirlsUnit core2;
						if (!core.IsDead && !core.GetSubstitute(out core2))
						{
							deffenderUnitList.Add(core);
						}
					}
				}
				else
				{
					deffenderUnitList.Add(defMapUnit.GUnit);
				}
			}
		}

        data.mSpFunc(this, attackUnitList, deffenderUnitList);
	}

	/// <summary>
	/// Replaces the predicted kills with each robot's real broken state; the keys are copied first,
	/// because writing values while enumerating Keys would invalidate the enumerator.
	/// </summary>
	public void CheckDestroy()
	{
		List<GirlsUnit> keyList = new List<GirlsUnit>(this.Destroy.Keys);
		foreach (GirlsUnit key in keyList)
		{
			this.Destroy[key] = key.Robot.IsBroken;
		}
	}

	public GameObject ReserveRobot;
	public TeamUnit ReserveUnit;
	/// <summary>
	/// Reads Destroy as it stands, and requires an enemy trigger plus at least one destroyed
	/// non-flag unit; loading then proceeds as in CinemaOrder.CheckReserve.
	/// </summary>
	public void CheckReserve()
	{
		IsReserve = false;
		if (TriggerUnit.GUnit.Force == FORCE.ENEMY && UserData.Strategy.CheckReserveEnable(out ReserveUnit))
		{
			// 撃破された中に対象ユニットがいたかチェック
			List<GirlsUnit> checkList = new List<GirlsUnit>();
			foreach (KeyValuePair<GirlsUnit, bool> pair in Destroy)
			{
				if (!pair.Key.IsFlag && pair.Value)
				{
					checkList.Add(pair.Key);
				}
			}

			if (checkList.Count > 0)
			{
				// 撃破予約ユニット
				IsReserve = true;
				Loader.Model.CreateAsync(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"), (ab) =>
				{
					ReserveRobot = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"));
					ModelController modCtlt = ReserveRobot.AddComponent<ModelController>();
					modCtlt.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath (ReserveUnit.Robot.ContolollerType));
				}, true, true);
			}
		}
	}
}

public class CinemaOrderDead
{
	public SpaceMap_Unit TriggerUnit { get; private set; }
	public FORCE Force { get { return TriggerUnit.GUnit.Force; } }

	public GameObject ReserveRobot;
	public TeamUnit ReserveUnit;
	public bool IsReserve { get;private set; }

	public CinemaOrderDead(SpaceMap_Unit target)
	{
		TriggerUnit = target;
		IsReserve = false;
		// Records the boss core when an enemy unit is destroyed in a boss battle; TargetCore and
		// BossUnit stay null for other unit kinds.
		if (Force == FORCE.ENEMY && Battle.IsBoss)
		{
			IsBossDamage = true;
			if (TriggerUnit.GUnit is BossUnit)
            {
                TargetCore = (TriggerUnit.GUnit as BossUnit).mMainArmsCore.Robot as HoldRobot_Boss.Core;
                BossUnit = (TriggerUnit.GUnit as BossUnit).m_SpUnit;
			}
			else if (TriggerUnit.GUnit is CoreUnit)
            {
                TargetCore = (TriggerUnit.GUnit as CoreUnit).Robot as HoldRobot_Boss.Core;
                BossUnit = (TriggerUnit.GUnit as CoreUnit).FlagShip.m_SpUnit;
			}
		}

		// 撃破予約
		if (TriggerUnit.GUnit.Force == FORCE.ALLY && !TriggerUnit.GUnit.IsFlag)
		{
			if (UserData.Strategy.CheckReserveEnable(out ReserveUnit))
			{
				// 撃破予約ユニット
				IsReserve = true;
				Loader.Model.CreateAsync(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"), (ab) =>
				{
					ReserveRobot = Loader.Model.CreateInstance(OriginData.RobotsToModelPath(ReserveUnit.Robot.RID, "Model/Robot/"));
					ModelController modCtlt = ReserveRobot.AddComponent<ModelController>();
					modCtlt.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath (ReserveUnit.Robot.ContolollerType));
				}, true, true);
			}
		}
	}

	public bool IsBossDamage { get; private set; }

	public HoldRobot_Boss.Core TargetCore;

    public SpaceMap_Unit BossUnit;
}
