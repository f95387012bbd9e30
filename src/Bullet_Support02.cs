/*
 * Same one-shot pattern as the Fellow-based support bullet. It plays the muzzle effect once,
 * applies OnSupport02 to every entry in TargetList, then stops on the next call through AfterHit.
 */
using UnityEngine;

public class Bullet_Support02 : Bullet
{
    //=======================================================================================
    protected override void Init_(SpaceMap_Weapon _weapon)
    {
    }

    protected override void BeforeHit()
    {
        //ターゲットも弾もいないので一斉に効果
        HitEffect(Vector3.zero);
        // Uses TargetList rather than the user's Fellow list.
        for (int i = 0; i < TargetList.Count; i++)
        {
            IBulletTarget t = TargetList[i];
            OnHit(t, Vector3.zero);
        }

        PhaseFunc = AfterHit;
    }

    protected override void OnHit(IBulletTarget _target, Vector3 _hitpos)
    {
        m_ArmsUnit.Arms.mArmsSkills.OnSupport02(_target);
    }

    protected override void HitEffect(Vector3 hitpos)
    {   //自身を中心にエフェクト発動
        // Parented to the muzzle at zero local position, rotation and unit scale, and it ignores
        // hitpos.
        GameObject effect01 = ResourceManager.CreateArmsEffect(m_ArmsUnit.HitEffect);
        effect01.transform.SetParent(m_Muzzle);
        effect01.transform.localPosition = Vector3.zero;
        effect01.transform.localEulerAngles = Vector3.zero;
        effect01.transform.localScale = Vector3.one;

        effect01.AddComponent<EffectAutoDeleteEx>();
    }

    protected override void AfterHit()
    {
        //一斉に攻撃だからそのまま削除
        Stop();
    }
}
