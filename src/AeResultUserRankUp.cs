/// <summary>
/// Defines eight consecutive int indices 0 to 7. Each USERLVUP run counts its suffix down, from
/// USERLVUP2_3 at 0 to USERLVUP2_1 at 2.
/// </summary>
public class AeResultUserRankUp
{
	public const int USERLVUP2_3 = 0;

	public const int USERLVUP2_2 = 1;

	public const int USERLVUP2_1 = 2;

	public const int USERRANKUPFONT2 = 3;

	public const int USERLVUP1_3 = 4;

	public const int USERLVUP1_2 = 5;

	public const int USERLVUP1_1 = 6;

	public const int USERRANKUPFONT1 = 7;
}
