/// <summary>
/// Declares three constants: ITEMICON 0, GIRLSHEX 1 and ITEMTEXT 2.
/// </summary>
public class AeMessageBoxCell
{
	public const int ITEMICON	= 0;
	public const int GIRLSHEX	= 1;
	public const int ITEMTEXT	= 2;
}
