/*
 * Room that runs the mission-end script. ResourceLoad queues the script, and while the room is
 * active UpdateMain waits for ScriptManager to report the end.
 */
using UnityEngine;

public class MissionMapScriptEvent : BaseRoom
{
    protected override void Init()
    {
    }

    protected override void Quit()
    {
    }

    protected override void UpdateMain()
    {
        // Requests both a scene and a MISSION_MAP room. MissionMapBase checks the non-empty scene
        // name first, so the scene change wins, and clearing IsActive stops the request from
        // firing again.
        if(IsActive && ScriptManager.IsEnd)
        {
            ChangeScene = "CCC";
            ChangeRoom = (int)MissionMapBase.ROOM.MISSION_MAP;
            IsActive = false;
        }
    }

    public override void ResourceLoad()
    {
        ScriptManager.ScriptSet("Script/MissionEnd", 0);
    }

    public override void ResourceDelete()
    {
    }

    public override void DispStart()
    {
        IsActive = true;
        MainMenu.Enable = false;
    }

    public override void DispEnd()
    {
        SetActive(false);
        IsActive = false;
    }

    public override void UpdateStart()
    {
        SetActive(true);
        IsActive = true;
        ChangeRoom = (int)MissionMapBase.ROOM.NONE;
        ChangeScene = null;
    }

    public override void UpdateEnd()
    {
        IsActive = false;
        ChangeRoom = (int)MissionMapBase.ROOM.NONE;
     
    }
}
