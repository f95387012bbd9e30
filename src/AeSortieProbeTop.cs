/// <summary>
/// Five constants, with MISSION04 to MISSION01 at 0 to 3, so MISSIONnn is 4 - nn.
/// </summary>
public class AeSortieProbeTop

{
		public const int MISSION04 = 0;
		public const int MISSION03 = 1;
		public const int MISSION02 = 2;
		public const int MISSION01 = 3;
		public const int MISSIONTEXT = 4;

}
