/// <summary>
/// Defines three consecutive int indices: CIRCLE2 at 0, CIRCLE1 at 1 and NEXTBTN at 2.
/// </summary>
public class AeResultNextBtn
{
	public const int CIRCLE2 = 0;

	public const int CIRCLE1 = 1;

	public const int NEXTBTN = 2;
}
