/// <summary>
/// Value record mapping a ROBOTS_CONTROLLER_TYPE key to a path string.
/// </summary>
public struct DataRobotMotionPath
{
	public ROBOTS_CONTROLLER_TYPE	ID;
	public string					Path;
}
