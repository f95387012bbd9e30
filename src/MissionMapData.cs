/*
 * Keeps the assets that a mission-map scene shares across rooms: battle atlases, map parameters
 * parsed into MapData, the event cut-in, and robot models for team units. Load only queues async
 * requests, so Init must follow once the loaders are idle. LoadRobot queues a unit's model and
 * registers the unit with a null instance, CreateRobot later instantiates registered units, and
 * ClearRobot releases them. LoadRobots counts registered units per robot ID, so a model shared by
 * several units is released only with its last user.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MissionMapData
{
	public MissionMapData () {
		Robots = new Dictionary<TeamUnit, GameObject>();

		LoadRobots = new Dictionary<string, int>();

        EventCutin = new EventCutin();
    }
    public DataBattleMap MapData { get; private set; }
    public EventCutin    EventCutin    { get; private set; }
    public GirlsConsole  Console       { get; private set; }

	public Dictionary<TeamUnit, GameObject> Robots { get; private set; }

    public enum COMMON_DATA
    {
        MAP = 0,
        EVENT_CUTIN,
        ROBOTS,
        CONSOLE
    }

	List<string> m_AnimeCntroller;

	Dictionary<string, int> LoadRobots;

	public void Load(string map_no)
    {
		Loader.Atlas.CreateAsync("Atlas/CommonBattle");
		Loader.Atlas.CreateAsync("Atlas/BattleMain");
		Loader.Param.CreateAsync(OriginData.MapNoToPath(map_no), (byte[] data) => 
		{
			MapData = new DataBattleMap(data);
        }, true);

        EventCutin.Load();
    }

	public void Init() {
        EventCutin.Init();
    }

    public void Delete() {
		m_AnimeCntroller.ForEach(x => Loader.Motion.Clear(OriginData.GetRobotMotionPath(x)) );

		Loader.Atlas.Clear("Atlas/CommonBattle");
		Loader.Atlas.Clear("Atlas/BattleMain");
        
        if (MapData != null) {
            MapData.Delete();
            MapData = null;
        }
        if (EventCutin != null) {
            EventCutin.Delete();
            EventCutin = null;
        }

		foreach(var robot in LoadRobots.Keys)
		{
			Loader.Model.Clear(OriginData.RobotsToModelPath(robot, "Model/Robot/"));
		}
    }

	/// <summary>
	/// Queues one motion load per distinct controller type among all robots, plus this unit's
	/// model. The unit is registered and counted only once, so calling again for the same unit does
	/// not raise its robot ID's count.
	/// </summary>
	public void LoadRobot(TeamUnit unit)
	{
		m_AnimeCntroller = new List<string>();

		foreach(var robot in OriginData.Robots.List)
		{
			var match_robot = m_AnimeCntroller.Find(s => s == robot.Value.ContolollerType);

			if(match_robot == null) {
				m_AnimeCntroller.Add(robot.Value.ContolollerType);
				Loader.Motion.CreateAsync(OriginData.GetRobotMotionPath(robot.Value.ContolollerType), null, false);
			}
		}

		Loader.Model.CreateAsync(OriginData.RobotsToModelPath((unit.Robot.RID), "Model/Robot/"));

		if(Robots.ContainsKey(unit) == false) {
			Robots.Add(unit, null);

			if(!LoadRobots.ContainsKey(unit.Robot.RID)) {
				LoadRobots.Add(unit.Robot.RID, 1);
			}
			else {
				LoadRobots[unit.Robot.RID]++;
			}
		}
	}

	public void CreateRobot() {
		// Works on a copy of the keys, because assigning dictionary entries while enumerating Keys
		// would invalidate the enumerator.
		var units = new List<TeamUnit>(Robots.Keys);
		foreach(var unit in units)
		{
			if(Robots[unit] == null){
				Robots[unit] = Loader.Model.CreateInstance(OriginData.RobotsToModelPath((unit.Robot.RID), "Model/Robot/"));

				var mc = Robots[unit].AddComponent<ModelController>();
				mc.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(unit.Robot.ContolollerType));
			}
		}
	}

	/// <summary>
	/// Ignores units that were never registered and units that already have an instance.
	/// </summary>
	public void CreateRobot(TeamUnit unit)
	{
		if(Robots.ContainsKey(unit))
		{
			if(Robots[unit] == null){
				Robots[unit] = Loader.Model.CreateInstance(OriginData.RobotsToModelPath((unit.Robot.RID), "Model/Robot/"));

				var mc = Robots[unit].AddComponent<ModelController>();
				mc.AnimatorController = Loader.Motion.CreateInstance(OriginData.GetRobotMotionPath(unit.Robot.ContolollerType));
			}
		}
	}

	/// <summary>
	/// The unit must be registered, since the indexer throws otherwise. For example, two units
	/// sharing one robot ID give a count of 2. Clearing one leaves 1 and keeps the model, and
	/// clearing the other reaches 0, which releases the model and drops the ID.
	/// </summary>
	public void ClearRobot(TeamUnit unit) {
		GameObject.Destroy(Robots[unit]);
		Robots.Remove(unit);

		LoadRobots[unit.Robot.RID]--;

		if(LoadRobots[unit.Robot.RID] <= 0) {
			Loader.Model.Clear(OriginData.RobotsToModelPath(unit.Robot.RID, "Model/Robot/"));
			LoadRobots.Remove(unit.Robot.RID);
		}
	}
}
