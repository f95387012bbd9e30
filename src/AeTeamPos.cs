/// <summary>
/// Defines six int indices where GIRLSWINPOSn equals 6 minus n, from GIRLSWINPOS6 at 0 to
/// GIRLSWINPOS1 at 5.
/// </summary>
public class AeTeamPos
{
	public const int GIRLSWINPOS6 = 0;

	public const int GIRLSWINPOS5 = 1;

	public const int GIRLSWINPOS4 = 2;

	public const int GIRLSWINPOS3 = 3;

	public const int GIRLSWINPOS2 = 4;

	public const int GIRLSWINPOS1 = 5;
}
