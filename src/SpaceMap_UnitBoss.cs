/*
 * Boss hull unit: places the boss model under this object, gives it convex mesh colliders and
 * hands itself to the BossUnit through SetCoreUnit, while its cores are separate units. Unlike
 * normal and core units, it does not add itself as a bullet target here.
 */
using UnityEngine;

using Dalrenex;

public class SpaceMap_UnitBoss : SpaceMap_Unit
{
    protected BossUnit m_BossUnit { get; private set; }

    public override void Init(GirlsUnit g)
    {
        base.Init(g);
        m_BossUnit = (BossUnit)m_GirlsUnit;
        SettingTransform();
        CreateRobot();
        if (m_GirlsUnit.IsDead)
            Dead(false);
    }

    private void CreateRobot()
    {
        m_Robot = m_GirlsUnit.CreateRobotModel();
        m_Robot.transform.SetParent(mTransform);
        m_Robot.transform.localPosition = Vector3.zero;
        m_Robot.transform.localEulerAngles = Vector3.zero;
        m_Icon = m_Robot.transform.FindChild(a => a.name == "Icon");
        // Each skinned mesh under this object gets its own convex MeshCollider on the robot, one
        // per mesh part.
        var mesh_render = GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (var render in mesh_render)
        {
            var coll = m_Robot.AddComponent<MeshCollider>();
            coll.sharedMesh = render.sharedMesh;
            coll.convex = true;
        }

        m_BossUnit.SetCoreUnit(this);
    }

    public override void CancelSubArms()
    {
        base.CancelSubArms();
        // Cancels the hull weapon first, then the weapon of each core.
        for (var i = 0; i < m_BossUnit.mCoreUnit.Count; i++)
            m_BossUnit.mCoreUnit[i].m_SpUnit.CancelSubArms();
    }
}
