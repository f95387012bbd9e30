/*
 * Core part of a boss: it reuses its own GameObject as the robot, borrows the matching skinned
 * mesh from the flagship's model so that hiding it hides that part, and adds itself as a bullet
 * target. Hits can be redirected to a substitute, and the main core's death takes every core and
 * the boss with it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Dalrenex;

public class SpaceMap_UnitCore : SpaceMap_Unit
{
    protected CoreUnit m_CoreUnit { get; private set; }

    public override void Init(GirlsUnit g)
    {
        base.Init(g);
        m_CoreUnit = (CoreUnit)m_GirlsUnit;
        Bullet.AddTarget(this, m_GirlsUnit.Force);
        CreateRobot();
        if (m_GirlsUnit.IsDead)
            Dead(false);
    }

    private void CreateRobot()
    {
        m_Robot = mGameObject;
        var meshName = OriginData.RobotsBossParts[m_CoreUnit.Robot.RID].Mesh;
        // Precondition: the flagship's space map unit and model must already exist, since the mesh
        // is looked up by name under its transform.
        var meshObj = m_GirlsUnit.FlagShip.m_SpUnit.mTransform.FindChild(a => a.name == meshName);

        m_Renderer = meshObj.GetComponent<SkinnedMeshRenderer>();
        m_HitMark = m_Robot.transform.FindChildren(a => a.gameObject.name.Contains("Hit"));        
        m_Icon = m_Robot.transform;

        if (Battle.IsSkipMode)
            return;
        m_Weapon = mGameObject.AddComponent<SpaceMap_BossWeapon>();

        // Only names of exactly eight characters that contain Muzzle qualify, for example Muzzle03
        // but not Muzzle03_fx.
        var muzzle = mTransform.FindChildren(a => a.name.Contains("Muzzle") && a.name.Length == "Muzzle00".Length);
        m_Muzzle.AddRange(muzzle);
    }

    protected override void MainCoreDead(bool bExplosion)
    {
        if (m_CoreUnit.IsMain)
        {
            var boss = (BossUnit)m_CoreUnit.FlagShip;
            // Dead on this core has already set its flag, so the loop passes over it.
            foreach (var unit in boss.mCoreUnit)
                unit.m_SpUnit.Dead(bExplosion);
            boss.m_SpUnit.Dead(bExplosion);
        }
    }

    protected override bool CheckSubstitute(out GirlsUnit substitute)
    {
        substitute = null;
        return m_CoreUnit.GetSubstitute(out substitute);
    }
}
