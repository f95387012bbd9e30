/*
 * Decoy projectile that is also a bullet target for its own force. It registers itself so enemy
 * fire can aim at it and be absorbed. Each hit costs it one point through its DecoyUnit, and it
 * dies at zero. It stays in BeforeHit for its whole life, and Dead is the only way out, after
 * which Bullet.Run drops it from the target lists.
 */
using UnityEngine;

/// <summary>
/// デコイ弾
/// </summary>
public class Bullet_Decoy : Bullet, IBulletTarget
{
    /// <summary> ダメージアニメの状態（死亡フラグのようなもの） </summary>
    private bool mbDead;
    /// <summary> ユニットデータ　IBulletTargetの引数にもなる </summary>
    private DecoyUnit mDecoyUnit;
    /// <summary> 衝突判定部位リスト。ここにロボットのtransformをそのまま格納しておく </summary>
    private Transform[] mHitMark = new Transform[1];

	protected override void Init_(SpaceMap_Weapon _weapon)
	{
        // スキップバトルでデコイが追加された場合も発動して目標にさせる
        SkipInit(m_User);
	}

    /// <summary>
    /// スキップバトルでデコイが追加された場合も発動して目標にさせる
    /// デコイは撃った瞬間に追加されるので先に飛んで来た弾にデコイを撃たれる
    /// </summary>
    public void SkipInit(SpaceMap_Unit user)
    {
        // 初期化
        mbDead = false;
        // The decoy's own transform is its only hit mark.
        mHitMark[0] = mTransform;

        // リストからデコイを数えて格付け
        int _count = 0;
        IBulletTarget _killtarget = null;
        // Counts the decoys already among the firing unit's fellows and remembers the first one
        // found.
        for (int i_i = 0; i_i < user.GUnit.Fellow.Count; ++i_i)
        {
            if (user.GUnit.Fellow[i_i].IsDecoy)
            {
                if (_count == 0) _killtarget = user.GUnit.Fellow[i_i];
                ++_count;
            }
        }

        // 既に8個以上のデコイがユニットリストに入っていたら最初のデコイを排除する
        if (_count >= 8) _killtarget.Dead(false);


        // ユニット初期化
        if (mDecoyUnit == null) mDecoyUnit = new DecoyUnit(user.GUnit, user.GUnit.Girl, new HoldRobot_Decoy(), this);
        else mDecoyUnit.Reuse(user.GUnit, user.GUnit.Girl);

        // リストに追加
        Bullet.AddTarget(this, mDecoyUnit.Force);
    }

    // 相手にあたる前の処理
    protected override void BeforeHit()
    {
        // 味方でレーダーの範囲を超えていたら破棄
        float distance = GUnit.Distance(GUnit.Force == FORCE.ALLY ? GUnit.FlagShip : GUnit.m_EnemyFlag);
        // The distance is measured to the ally flag ship or to the enemy flag, by force. Outside
        // main mode the decoy is never removed for range.
        if (distance >= MISS_DISTANCE && Battle.IsMainMode)
        {
            Dead(false);
        }
    }

    /// <summary>
    /// 死亡処理
    /// GUnitから呼ばれてた
    /// </summary>
    public void Dead(bool bExplosion = true)
    {
        // The flag makes Dead run only once, however many hits or range checks reach it.
        if (!IsDead)
        {
            mbDead = true;
            // Skip battles remove the decoy with no effects.
            if (bExplosion && !Battle.IsSkipMode)
            {
                HitEffect(mTransform.position);

                GameObject go = ResourceManager.Create("Model/Effect/ExplosionMain", null, false);
                go.transform.position = mTransform.position;
                go.AddComponent<EffectAutoDeleteEx>(); // 寿命終了削除

            }
            Stop();
        }
    }

    #region IBulletTargetインタフェイス
    public bool IsDecoy { get { return true; } }
    /// <summary>
    /// 死亡フラグを返す　デコイにダメージを与えてはならない
    /// </summary>
    public bool IsDead { get { return mbDead; } }
    /// <summary>
    /// ダメージ処理
    /// ダメージは常に1　HP0で死ぬ
    /// </summary>
    public int Damage(HoldArms arms, GirlsUnit attacker, float distance, WEAPON_TYPE weapon_type, int link_num, bool bKnockback, bool bRange)
    {
        // A dead decoy takes no damage and gives no gauge.
        if (IsDead) return 0;

        //GirlsUnit._Damage() から少女ゲージ処理だけ
        Battle.AddSpGauge(attacker, arms, weapon_type, bRange);

        // ダメージ判定　メインモード以外はフレームチェックしない
        bool frame = true;
        if (!Battle.IsMainMode)
        {
             frame = false;
        }
        // Always deals 1, whatever the weapon. The frame check is used only in main mode.
        int ret = mDecoyUnit.Damage(1, attacker, arms, frame);
        if (mDecoyUnit.IsDead) Dead(true);
        return ret;
    }
    public void CalcDamage(HoldArms arms, GirlsUnit attacker, float disntance
        , int link_num, bool bRange, out IBulletTarget defender, out int body_dmg, out int shield_dmg)
    {
        defender = this;
        // Reports a fixed 1 body damage and -1 shield damage, with the decoy itself as the
        // defender.
        body_dmg = 1;
        shield_dmg = -1;
    }
    //----------------------------
    // Property
    public GirlsUnit GUnit { get { return mDecoyUnit; } }
    public GameObject Robot { get { return mGameObject; } }
    public Transform[] HitMarks { get { return mHitMark; } }
    #endregion
}
