/// <summary>
/// Six constants where MEMBERPOSn is 6 - n, the reverse of the upward order AeSortieProbeStart
/// uses.
/// </summary>
public class AeSortieProbeMemberPos

{
		public const int MEMBERPOS6 = 0;
		public const int MEMBERPOS5 = 1;
		public const int MEMBERPOS4 = 2;
		public const int MEMBERPOS3 = 3;
		public const int MEMBERPOS2 = 4;
		public const int MEMBERPOS1 = 5;

}
