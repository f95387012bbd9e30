/*
 * Abstract base that holds the current map in a static Instance so that static getters can reach
 * it. Load sets IsBusy and hands UpdateInit to a Task, and subclasses call InitEnd to clear the
 * flag and the task. CreateUnit builds one map unit per entry unit, groups the units by force, and
 * records one flag unit per force. OnDestroy ends init, drops both arrays and clears Instance,
 * after which every static getter except GetUnit throws.
 */
using System.Collections.Generic;
using UnityEngine;
using Garrimex;

/// <summary>
/// 簡易版バトルの宇宙
/// </summary>
public abstract class SpaceMap : MonoBehaviour
{
	//=========================================================================
	// Variable (static)
	//=========================================================================
	static SpaceMap Instance;
	
	//=========================================================================
	// Variable (Data)
	//=========================================================================
	Task            m_InitTask;
	/// <summary>
	/// Indexed by (int)FORCE; each of the 4 slots holds that force's flag unit.
	/// </summary>
	SpaceMap_Unit[] m_FlagUnit;	//味方と敵それぞれのフラグユニット

	//=========================================================================
	// Task
	//=========================================================================
	/// <summary>
	/// 初期化完了までにかかるタスク
	/// </summary>
	protected abstract void UpdateInit();

	//=========================================================================
	// Property
	//=========================================================================
	// アクセサ
	public	bool	IsBusy { get; private set; }

	/// <summary>
	/// One list per force, also with 4 slots indexed by (int)FORCE.
	/// </summary>
	public List<SpaceMap_Unit>[]	m_ForceUnit { get; private set; }

	//=========================================================================
	// Unity
	//=========================================================================
	protected virtual void Awake()
	{
		// Each Awake overwrites Instance, so the most recently awakened map is the one the static
		// getters use.
		Instance    = this;
		m_FlagUnit  = new SpaceMap_Unit[4];
		m_ForceUnit = new List<SpaceMap_Unit>[4];
		for(int i = 0; i < m_ForceUnit.Length; i++)
		{
			m_ForceUnit[i] = new List<SpaceMap_Unit>();
		}
	}

	protected virtual void OnDestroy()
	{
		// Ending init on destroy clears any pending init task.
		InitEnd();

		if(m_FlagUnit != null)
		{
			for(int i = 0; i < m_FlagUnit.Length; i++)
			{
				m_FlagUnit[i] = null;
			}
			m_FlagUnit = null;
		}

		if(m_ForceUnit != null)
		{
			for(int i = 0; i < m_ForceUnit.Length; i++)
			{
				if(m_ForceUnit[i] == null)
				{
					continue;
				}

				m_ForceUnit[i].Clear();
				m_ForceUnit[i] = null;
			}
			m_ForceUnit = null;
		}

		Instance = null;
	}

	//=========================================================================
	// Update
	//=========================================================================
	public virtual void Load()
	{
		IsBusy    = true;
		// UpdateInit is handed to a Task at USER_SCENE_MAIN priority and stays there until InitEnd
		// clears it.
		m_InitTask = new Task(UpdateInit, Priority.USER_SCENE_MAIN);
	}
	
	//=========================================================================
	/// <summary>
	/// 初期化終了
	/// </summary>
	protected void InitEnd()
	{
		IsBusy = false;
		
		if(m_InitTask != null)
		{
			m_InitTask.Clear();
			m_InitTask = null;	
		}
	}

	//=========================================================================
	// GUI
	//=========================================================================
	public virtual void Game() {}

	//=========================================================================
	/// <summary>
	/// ユニット生成
	/// </summary>
	protected void CreateUnit()
	{
		//生成
		foreach(GirlsUnit gu in GameCalc.UnitEntry)
		{
			SpaceMap_Unit unit = SpaceMap_Unit.Create(gu);

			//宇宙に登録
			m_ForceUnit[(int)gu.Force].Add(unit);
			// A second flag unit of the same force overwrites the first in the flag array.
			if(gu.IsFlag)
			{
				m_FlagUnit[(int)gu.Force] = unit;
			}
		}

		//ユニット生成後にフラグ子プライオリティ調整
		foreach (GirlsUnit gu in GameCalc.UnitEntry)
		{
			if(gu.IsFlag)
			{
				((FlagUnit)gu).ChangePhase();
			}
		}
	}
	
	//=========================================================================
	// Static
	//=========================================================================
	/// <summary>
	/// ユニット取得
	/// </summary>
	public static SpaceMap_Unit GetUnit(GirlsUnit _girlsUnit)
	{
		if (_girlsUnit == null)
		{
			return null;
		}

		// Reads the map unit stored on the GirlsUnit rather than searching the force lists.
		return _girlsUnit.m_SpUnit;
	}

	/// <summary>
	/// フラグユニット
	/// </summary>
	public static SpaceMap_Unit GetFlagUnit(FORCE _force)
	{
		// Throws if no map is alive, because Instance is null then.
		return Instance.m_FlagUnit[(int)_force];
	}

	/// <summary>
	/// 同じ勢力のユニット
	/// </summary>
	public static List<SpaceMap_Unit> GetForceUnit(FORCE _force)
	{
		return Instance.m_ForceUnit[(int)_force];
	}

	/// <summary>
	/// SpaceMapのオブジェクト取得
	/// </summary>
	public static GameObject GetGameObject()
	{
		return Instance.gameObject;
	}

	public static void SetBattleRingActive(bool active)
    {
		Instance.SetBattleRingActive_(active);
    }
    protected virtual void SetBattleRingActive_(bool active)
    {

    }
}
