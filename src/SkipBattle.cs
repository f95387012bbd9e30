/*
 * Runs a battle with no presentation. Game invokes whatever GameFunc holds, and GameFunc moves
 * from Game_Init, which waits for loaders, the space map and the console, to Game_Main. Game_Main
 * loops the combat simulation until MaxTime real seconds have passed, a reserve load is requested,
 * or the judge ends the battle. Attacks resolve at once through MainDamage, ExecSpArms and the
 * static Sub helpers. LoadReserve puts a waiting lambda into GameFunc and switches back to
 * Game_Main once the loader is idle. A premium skip kills the enemies right after initialization.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///	簡易版バトル
/// </summary>
public class SkipBattle : Battle
{
	//=========================================================================
	// Variable (Data)
	//=========================================================================
	private static Predicate<IBulletTarget> IsLiveTarget = (IBulletTarget a) => {return !a.IsDead && !a.IsDecoy;};
	private static Predicate<IBulletTarget> IsLiveFellow = (IBulletTarget a) => {return !a.IsDead && !a.IsDecoy;};
	/// <summary>
	/// Unlike the two filters above, this one keeps decoys, so the SP target list in ExecSpArms can
	/// include them while the cancel check ignores them.
	/// </summary>
	private static Predicate<IBulletTarget> IsAliveTarget = (IBulletTarget a) => {return !a.IsDead;};

	private SkipSpaceMap   m_SpaceMap;
    private SkipGirlsConsole m_GirlsConsole;

	/// <summary>
	/// Holds the current step run by Game; when it is null, Game does nothing.
	/// </summary>
	private Action GameFunc;

	/// <summary>
	/// Set by LoadReserve so that Game_Main leaves its loop and the waiting lambda can run.
	/// </summary>
	private bool IsLoadReserve;

	//=========================================================================
	// Variable (Setting)
	//=========================================================================
	public bool IsPremiumSkip;

	//=========================================================================
	// 性能設定
	//=========================================================================
	private float MaxTime = 1 / 60f;

    //=========================================================================
    // Event (Unity)
    //=========================================================================
    protected override void OnDestroy()
	{
		// Re-enables the battle camera that InitParam hides.
		TransSingle.Trans.Out();
		m_BattleCamera.mGameObject.SetActive(true);

		base.OnDestroy();
	}
	
	/// <summary>
	/// パラメータ初期化
	/// </summary>
	protected override void InitParam()
	{
		base.InitParam();

		// The camera is hidden for the whole skip battle and restored in OnDestroy.
		m_BattleCamera.mGameObject.SetActive(false);
		m_SpaceMap        = GetComponentInChildren<SkipSpaceMap>();
        m_GirlsConsole = GetComponentInChildren<SkipGirlsConsole>();
	}

	//=========================================================================
	// public virtual
	//=========================================================================
	public override void GameStart()
	{
		base.GameStart();

		GameFunc = Game_Init;
	}

	public override void GameEnd()
	{
		base.GameEnd();
	}

	public override void Game()
	{
		if (GameFunc != null)
		{
			GameFunc();
		}
	}

	//=========================================================================
	/// <summary>
	/// 初期化処理
	/// </summary>
	void Game_Init()
	{
		// Each early return leaves GameFunc unchanged, so Game_Init retries on the next Game call
		// until the loader, map and console are all idle.
		if (BaseLoader.IsBusy)
		{
			return;
		}

		// ロード中のアセットをロードさせておく
		BaseLoader.Complete();

		if (m_SpaceMap.IsBusy)
		{
			return;
		}
        if (m_GirlsConsole.IsBusy)
        {
            return;
        }

        // The loader caches are cleared only after everything that depends on them has finished
        // loading.
        Loader.AeBinary.Clear(true);
		Loader.AePlayer.Clear();
		Loader.Prefab.Clear(true);
		Loader.Param.Clear(true);

		// GameFunc moves on before the premium branch, so the branch runs exactly once.
		GameFunc = Game_Main;
		ConnectingIcon.ForcePlay = true;

		if (IsPremiumSkip)
		{
			if (IsBoss)
			{
				// Assumes enemy unit 0 carries a HoldRobot_Boss. Each core takes damage equal to
				// its current HP, and the amount the core returns is also dealt to the boss.
				HoldRobot_Boss boss = (HoldRobot_Boss)Enemy.Unit[0].Robot;
				for (int i = 0; i < boss.mCore.Count; i++)
				{
					int damage = boss.mCore[i].Damage(boss.mCore[i].HpNow, true);
					boss.Damage(damage, true);
				}
			}
			else
			{
				Enemy.AllDead(true);
			}

			// Updating the judge here lets the first pass of Game_Main see the battle as already
			// ended.
			mBattleJudge.Update();
		}
	}

	/// <summary>
	/// ゲームメイン
	/// </summary>
	void Game_Main()
	{
		// 1回の処理時間は最大でもMaxTime秒
		float real_time_start = Time.realtimeSinceStartup;
		// Each pass runs bullets, unit updates and hate updates, and then at most one attack, in
		// this priority: ally main, enemy SP, enemy main.
		while (true)
		{
			// 弾の演出
			Bullet.Run();

			if (!mBattleJudge.IsEnd)
			{
				// 攻撃対象を選ぶ
				bool IsExecArms = false;
				// IsExecArms is local, so it resets on every pass of the loop.
				for (int i = 0; i < GameCalc.UnitEntry.Count; i++)
				{
					GameCalc.UnitEntry[i].Update();
				}

                m_AllyHate.Update();
                m_EnemyHate.Update();

				if (!IsExecArms && m_AllyHate.Ready)
				{
					if (ExecMainArms(m_AllyHate, m_EnemyHate, null))
					{
						IsExecArms = true;
					}
				}

				if (!IsExecArms)
				{
					// 敵のAI
					GirlsUnit attacker = m_EnemySpAI.Check();
					if (attacker != null)
					{
						if (ExecSpArms(attacker))
						{
							m_EnemySpAI.Use();
							IsExecArms = true;
						}
					}
				}

				if (!IsExecArms && m_EnemyHate.Ready)
				{
					if (ExecMainArms(m_EnemyHate, m_AllyHate, null))
					{
						IsExecArms = true;
					}
				}


				mBattleJudge.Update();

				// Leaves the loop so the lambda set by LoadReserve can wait for the reserve
				// assets.
				if (IsLoadReserve)
				{
					break;
				}

				// The budget is checked only after a full pass, so at least one pass always runs;
				// with MaxTime at 1/60, the loop stops once about 0.0167 s have passed.
				if (Time.realtimeSinceStartup - real_time_start > MaxTime)
				{
					break;
				}
			}
			else
			{
				// OnBattleEnd is nulled after the call so that it fires only once; clearing
				// GameFunc then stops all further steps.
				CalcResult(false);
				if (OnBattleEnd != null)
				{
					OnBattleEnd();
					OnBattleEnd = null;
				}

				GameFunc = null;
				ConnectingIcon.ForcePlay = false;
				break;
			}
		}
	}

	/// <summary>
	/// ゼロ秒演出のメイン攻撃
	/// </summary>
	private bool ExecMainArms(EnemyHate attackerHate, EnemyHate defenderHate, List<GirlsUnit> attackers)
	{
		if (attackers == null)
		{
			// When no list is given, the attackers are the units linked to the hate's AI ID and
			// force.
			attackers = GameCalc.GetLinkUnit(attackerHate.mAI.ID,attackerHate.mForce);
		}

		if (attackers.Count == 0)
		{
			return false;
		}

		// Every linked attacker fires at the first attacker's target, so a dead target cancels the
		// whole volley.
		if (attackers[0].MainArmsTarget.IsDead)
		{
			return false;
		}

		for (int i = 0; i < attackers.Count; i++)
		{
			// The link count goes to every hit, so three linked units each call MainDamage with
			// _linknum 3.
			MainDamage(attackers[i].MainArms, attackers[i], attackers[0].MainArmsTarget, attackers.Count);
			attackers[i].ResetMainArmsRecharge();
		}
		
		// The attacker's hate is reset and the other side gains counter hate, which shapes who
		// becomes Ready next.
		attackerHate.Reset();
		defenderHate.AddCounterHate();
		return true;
	}

	/// <summary>
	/// ゼロ秒演出のSP攻撃
	/// </summary>
	private bool ExecSpArms(GirlsUnit attacker)
	{
		if (attacker.IsDead)
		{
			return false;
		}

		//生存している敵がゼロなら攻撃キャンセル
		if (!attacker.Target.Exists(IsLiveTarget))
		{
			return false;
		}

		// The SP weapon's star type selects the SpData whose optional skip function runs before
		// the support skills.
		STAR_WEAPON_TYPE star_type = OriginData.StarWeapons[attacker.SpArms.AID].StarWeaponType;

		CinemaOrderSp.SpData sp_data = CinemaOrderSp.SpData.Dic[star_type];

		List<IBulletTarget> target1 = attacker.Fellow.FindAll(IsLiveFellow);
		List<IBulletTarget> target2 = attacker.Target.FindAll(IsAliveTarget);

		if (sp_data.mSpFuncSkip != null)
		{
			sp_data.mSpFuncSkip(attacker, target1, target2);
		}

		// Support 01 goes to each live non-decoy fellow, and support 02 goes to each non-dead
		// target, decoys included.
		for (int i = 0; i < target1.Count; i++)
		{
			attacker.SpArms.mArmsSkills.OnSupport01(target1[i]);
		}

		for (int i = 0; i < target2.Count; i++)
		{
			attacker.SpArms.mArmsSkills.OnSupport02(target2[i]);
		}

		return true;
	}

	//=========================================================================
	// Other
	//=========================================================================
	/// <summary>
	/// ゼロ秒演出のメイン攻撃のダメージ計算
	/// </summary>
	private static void MainDamage(HoldArms _arms, GirlsUnit _attacker, IBulletTarget _defender, int _linknum)
	{
		// IsAdd turns false only when Massiveness returns false in the shield branch; in that
		// branch, damage stays 0 unless Massiveness writes it.
		bool IsAdd = true;
		int damage = 0;

		//距離計算
		float distance = _attacker.Distance(_defender.GUnit);

		if (_defender.IsDecoy)
		{
			// A decoy always takes exactly 1 damage and skips the hit, shield and chaff checks.
			damage = 1;
		}
		else
		{
            //OP-302 外付Factor連撃 Link倍率修正
            if (!GameCalc.CinemaHitCheck(_arms, _attacker, _defender.GUnit, _linknum, distance))
            {
                // A miss returns before the SP gauge step, so a missed shot gains no gauge.
                return;
			}

			if (_defender.GUnit is CoreUnit)
			{
				GirlsUnit core_substitute = null;
				// A core with a substitute redirects the hit to the substitute's map unit; from
				// here on, _defender refers to the substitute.
				if ((_defender.GUnit as CoreUnit).GetSubstitute(out core_substitute))
				{
					_defender = core_substitute.m_SpUnit;
				}
			}

			_defender.GUnit.AddMainHit();

			if (GameCalc.ShieldCheck(_arms, _defender.GUnit))
			{
				//Shield
				float DMGper = GameCalc.MainDamagePer();

				// Per-bullet damage is multiplied by the bullet count, so 120 per bullet with 3
				// bullets deals 360 to the shield.
				int shield_damage = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, _arms, _attacker, _defender.GUnit, DMGper, distance, _linknum, false, true) * _arms.Bullets;
				_defender.GUnit.ShieldDamage(shield_damage);
				IsAdd = _arms.mArmsSkills.Massiveness(shield_damage, ref damage);
			}
			else
			{
				//Shield Hit Defence
				GirlsUnit shield_substitute = null;
				if (GameCalc.ChaffCheck(_arms, _attacker, _defender.GUnit, ref shield_substitute))
				{
					// A chaff block returns with no damage and no SP gauge.
					return;
				}

				//MAIN OP-303 厚着 対策
				float DMGper = GameCalc.MainDamagePer();

				damage = GameCalc.CalcDamage(WEAPON_TYPE.MAIN, _arms, _attacker, _defender.GUnit, DMGper, distance, _linknum, false, false) * _arms.Bullets;
			}
		}

		if (IsAdd)
		{
			_defender.GUnit.Damage(damage, _attacker, _arms, true);
		}

		//SPゲージ
		AddSpGauge(_attacker, _arms, WEAPON_TYPE.MAIN, false);

		if (_defender.GUnit.IsDead)
		{
			_defender.Dead(false);
			//死んだユニットを削除
			ReserveChange();
		}

        //OP-304 Bomb、拡散
        float range = 0;
        // The splash radius is either the bomb range converted to virtual units or the diffusion
        // cone width, tan(angle)×distance; for example, 10° at distance 100 gives about 17.6.
        if (_arms.mArmsSkills.CheckType<ArmsSkill_Bomb>())
        {
            range = GameCalc.RealToVirtual(_arms.mArmsSkills.BombRange());
        }
        else if (_arms.mArmsSkills.CheckType<ArmsSkill_Diffusion>())
        {
            range = Mathf.Tan(_arms.mArmsSkills.Diffusion() * Mathf.Deg2Rad) * distance;
        }

        if (range > 0)
        {
            //爆発スキルはメイン攻撃の対象のみ
            for (int i = 0; i < _attacker.Target.Count; i++)
            {
                IBulletTarget target = _attacker.Target[i];
                // The main defender is skipped; after substitution, this is the substitute.
                if (target == _defender) continue;

                foreach (Transform MarkTrans in target.HitMarks)
                {
                    // Any hit mark within range triggers one Damage call for that target, and the
                    // break stops a target from being hit again for more marks.
                    if (Vector3.Distance(_defender.GUnit.MapPos, MarkTrans.position) < range)
                    {
                        target.Damage(_arms, _attacker, distance, WEAPON_TYPE.MAIN, _linknum, false, true);

                        break;
                    }
                }
            }
        }
    }

	/// <summary>
	/// ゼロ秒演出のサブ攻撃のダメージ計算
	/// </summary>
	public static void SubDamage(GirlsUnit _user)
	{
		IBulletTarget defender = _user.SubArmsTarget;

		//ディフェンダーが既に死んでいるなら攻撃キャンセル
		if (defender.IsDead)
		{
			return;
		}

		HoldArms        _arms     = _user.SubArms;
		IBulletTarget   _defender = _user.SubArmsTarget;

		//弾数分ごり押し
		//距離計算
		float distance = _user.Distance(_defender.GUnit);

        //OP-304 Bomb、拡散
        float range = 0;
        if (_arms.mArmsSkills.CheckType<ArmsSkill_Bomb>())
        {
            range = GameCalc.RealToVirtual(_arms.mArmsSkills.BombRange());
        }
        else if (_arms.mArmsSkills.CheckType<ArmsSkill_Diffusion>())
        {
            range = Mathf.Tan(_arms.mArmsSkills.Diffusion() * Mathf.Deg2Rad) * distance;
        }

        // Each bullet rolls its own hit check, and splash is applied again for every bullet that
        // hits.
        for (int num = 0; num < _arms.Bullets; num++)
        {
            if (GameCalc.SubSkipHitCheck(_user, _defender.GUnit, _arms, distance))
            {
                _defender.Damage(_arms, _user, distance, WEAPON_TYPE.SUB, 1, true, false);

                if (range > 0)
                {
                    //爆発スキルはサブ攻撃の対象のみ
                    for (int i = 0; i < _user.Target.Count; i++)
                    {
                        IBulletTarget target = _user.Target[i];
                        if (target == _defender) continue;

                        foreach (Transform MarkTrans in target.HitMarks)
                        {
                            // The splash centre is the defender robot's transform position,
                            // whereas MainDamage measures from MapPos.
                            if (Vector3.Distance(_defender.Robot.transform.position, MarkTrans.position) < range)
                            {
                                target.Damage(_arms, _user, distance, WEAPON_TYPE.SUB, 1, false, true);

                                break;
                            }
                        }
                    }
                }
            }
        }
	}

	/// <summary>
	/// ゼロ秒演出のサブ攻撃の自軍対象スキル
	/// </summary>
	public static void SubBuff(GirlsUnit _user)
	{
		// Applies support 01 to every fellow, with no live or decoy filter.
		for (int i = 0; i < _user.Fellow.Count; i++)
		{
			_user.SubArms.mArmsSkills.OnSupport01(_user.Fellow[i]);
		}
	}

	/// <summary>
	/// ゼロ秒演出のサブ攻撃の敵対象スキル
	/// </summary>
	public static void SubDebuff(GirlsUnit _user)
	{
		// Applies support 02 to every target, with no live or decoy filter.
		for (int i = 0; i < _user.Target.Count; i++)
		{
			_user.SubArms.mArmsSkills.OnSupport02(_user.Target[i]);
		}
	}

	/// <summary>
	/// ゼロ秒演出のサブ攻撃のデコイ
	/// </summary>
	public static void SubDecoy(GirlsUnit _user)
	{
		//デコイ
		var new_buf    = ResourceManager.CreateArmsEffectHead("NONE", _user.m_ArmsUnit.Arms.EffectAction);
		// Reuses a Bullet_Decoy on the effect object if there is one; otherwise it adds the unit's
		// BulletType component and casts it to Bullet_Decoy.
		var component  = new_buf.GetComponent<Bullet_Decoy>();
		if (component == null)
		{
			component = (Bullet_Decoy)new_buf.AddComponent(_user.m_ArmsUnit.BulletType);
		}

		// The decoy is placed at the user's map unit and scaled to one before SkipInit binds it to
		// that unit.
		component.mTransform.position   = _user.m_SpUnit.mTransform.position;
		component.mTransform.localScale = Vector3.one;
		component.SkipInit(_user.m_SpUnit);
	}

    protected override Type SpaceMapType
    {
        get { return typeof(SkipSpaceMap); }
    }

    protected override Type GirlsConsoleType
    {
        get { return typeof(SkipGirlsConsole); }
    }

    protected override bool IsAutoMainArms()
	{
		return true;
	}

	protected override bool IsMainMode_
	{
		get
		{
			return true;
		}
	}

	protected override SPEED GameSpeed_
	{
		get
		{
			// The speed is always LOW, and the setter discards any value it is given.
			return SPEED.LOW;
		}
		set
		{

		}
	}

	protected override void LoadReserve(TeamUnit reserve_tUnit, GirlsUnit reserve_gUnit, TeamUnit dead_tUnit)
	{
		reserve_gUnit.SkipLoadAssets();
		// IsLoadReserve makes Game_Main break out, and the lambda then polls the loader each Game
		// call until CreateReserve can run.
		IsLoadReserve = true;

		GameFunc = () =>
		{
			if (!BaseLoader.IsBusy)
			{
				IsLoadReserve = false;

				CreateReserve(reserve_gUnit);
				GameFunc = Game_Main;
			}
		};
	}

	protected override bool IsVRMission { get { return false; } }
}
