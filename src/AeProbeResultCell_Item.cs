/// <summary>
/// Defines four consecutive int indices, ITEMCOUNT at 0 through RANKSTAR at 3.
/// </summary>
public class AeProbeResultCell_Item
{
	public const int ITEMCOUNT = 0;

	public const int ICONFRAME = 1;

	public const int ITEMICON = 2;

	public const int RANKSTAR = 3;
}
