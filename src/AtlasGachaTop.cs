/// <summary>
/// Five int constants, 0 to 4, one per name in ASCII order.
/// </summary>
public class AtlasGachaTop
{
	public const int GACHATOPBTN = 0;
	public const int ITEMSHOPBTN = 1;
	public const int PUSHMARKGACHA = 2;
	public const int PUSHMARKGACHAFONT = 3;
	public const int STARBADGESHOPBTN = 4;
}
