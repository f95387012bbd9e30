/*
 * Ordinary unit: adds itself as a bullet target, moves to its initial map position, builds its
 * model and collider, then its weapon, animation, thruster effects and arms, and collects muzzles
 * from attachment slot 1 for round-robin firing. Skip mode stops after the collider and marker
 * lookups, so such units have no weapon, controller or muzzles.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Dalrenex;

public class SpaceMap_UnitNormal : SpaceMap_Unit
{
    public override void Init(GirlsUnit g)
    {
        base.Init(g);
        Bullet.AddTarget(this, m_GirlsUnit.Force);
        SettingTransform();
        CreateRobot();
        if (m_GirlsUnit.IsDead)
            Dead(false);
    }

    private void CreateRobot()
    {
        m_Robot = m_GirlsUnit.CreateRobotModel();
        m_Robot.transform.SetParent(mTransform);
        m_Robot.transform.localEulerAngles = Vector3.zero;
        m_Renderer = m_Robot.GetComponentInChildren<SkinnedMeshRenderer>();

        var bounds = m_Renderer.bounds;
        // Model and foot are shifted by the negated bounds center: bounds centered at (0,2,0) move
        // them to (0,-2,0), so the mesh sits around the unit origin.
        var center = -bounds.center;
        m_Foot.localPosition = center;
        m_Robot.transform.localPosition = center;

        var coll = m_Robot.AddComponent<MeshCollider>();
        coll.sharedMesh = m_Renderer.sharedMesh;
        coll.convex = true;

        m_HitMark = m_Robot.transform.FindChildren(a => a.gameObject.name.Contains("Hit"));
        m_Icon = m_Robot.transform.FindChild(a => a.name == "Icon");
        m_ShieldPos = m_Robot.transform.FindChild(a => a.name == "LeftShield");

        if (Battle.IsSkipMode)
            return;
        m_Weapon = mGameObject.AddComponent<SpaceMap_Weapon>();

        m_ModelCtrl = m_Robot.AddComponent<ModelController>();
        m_ModelCtrl.AnimatorController = m_GirlsUnit.CreateMotion();
        m_ModelCtrl.Play(MotionId.MOVE_N);
        m_Animator = m_Robot.GetComponent<Animator>();

        #region エフェクト
        // Leaf transforms whose name contains Thruster get a flame, Thruster1 for allies and
        // Thruster2 otherwise, and the trail rides on Thruster00.
        var thrusters = m_Robot.transform.FindChildren(a => a.name.Contains("Thruster") && a.childCount == 0);
        var path = m_GirlsUnit.Force == FORCE.ALLY ? "Thruster1" : "Thruster2";
        foreach(var t in thrusters)
        {
            var target = Loader.Model.CreateInstance("Model/Effect/" + path);
            target.transform.SetParent(t);
            target.transform.localPosition = Vector3.zero;
            target.transform.localEulerAngles = Vector3.zero;
            target.transform.localScale = Vector3.one;
            if (t.name == "Thruster00")
            {
                m_Trail.transform.SetParent(t);
                m_Trail.transform.localPosition = Vector3.zero;
                m_Trail.transform.localEulerAngles = Vector3.zero;
                m_Trail.transform.localScale = Vector3.one;
            }
        }
        #endregion

        for (var i = 0; i < m_GirlsUnit.Arms.Length; i++)
        {
            var attachObj = m_GirlsUnit.CreateArmsModel(i);
            m_ModelCtrl.AttachArms(i, attachObj, m_GirlsUnit.Arms[i].AttackMotion, 0.5f);
        }
        // Muzzles are gathered only from the attachments in slot 1.
        for (var i = 0; i < m_ModelAttach.Length; i++)
        {
            var muzzle = m_ModelAttach[i].transform.FindChildren(a => a.name.Contains("Muzzle") && a.name.Length == "Muzzle00".Length);
            m_Muzzle.AddRange(muzzle);
        }

        // Starts in slot -1 when the shield is already broken, otherwise in slot 1.
        if (m_GirlsUnit.IsShieldBreak)
            m_ModelCtrl.ArmsNo = -1;
        else
            m_ModelCtrl.ArmsNo = 1;
    }
}
