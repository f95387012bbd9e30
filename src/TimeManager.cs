/*
 * Counts down a battle time limit each frame and ends when the time runs out or either side has no
 * living unit.
 */
using UnityEngine;

public class TimeManager {
    GirlsConsole m_GirlsConsole;

    public bool IsEnd { get; private set; }
    public float  m_Timer { get; private set; }

    public TimeManager(float t, GirlsConsole console) {
        IsEnd = false;
        m_Timer = t;
        m_GirlsConsole = console;
    }

    public void Update() {
        if (IsEnd)
            return;
        if (CheckWipedOut()) {
            IsEnd = true;
            return;
        }

        m_Timer -= Time.deltaTime;
        // Battle time accumulates only while the countdown is running.
        GGearSkill.BattleTime += Time.deltaTime;
        // Clamps overshoot so the console shows zero: 0.05 left minus a 0.1 frame gives -0.05,
        // which is stored as 0.
        if (m_Timer < 0f) {
            m_Timer = 0f;
            m_GirlsConsole.SetTime(m_Timer);
            IsEnd = true;
            return;
        }

        m_GirlsConsole.SetTime(m_Timer);
    }

    /// <summary>
    /// True when no living enemy or no living ally remains.
    /// </summary>
    bool CheckWipedOut() {
        return !GameCalc.UnitEntry.Exists((GirlsUnit a) => (a.Force == FORCE.ENEMY && !a.IsDead)) ||
            !GameCalc.UnitEntry.Exists((GirlsUnit a) => (a.Force == FORCE.ALLY && !a.IsDead));
    }
}
