/// <summary>
/// Declares four constants 0 to 3, where LOGOKGn equals 4 - n.
/// </summary>
public class AeLogoVelvotor
{
	public const int BLACK	= 0;
	public const int LOGOKG3	= 1;
	public const int LOGOKG2	= 2;
	public const int LOGOKG1	= 3;
}
