/// <summary>
/// Defines three consecutive int indices, INFOBLACK at 0 through INFORMATIONBASE at 2.
/// </summary>
public class AeInfoBase
{
	public const int INFOBLACK = 0;

	public const int INFOAREA = 1;

	public const int INFORMATIONBASE = 2;
}
