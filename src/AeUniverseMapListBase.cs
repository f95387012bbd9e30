/// <summary>
/// Declares twenty-six integer constants numbered 0 to 25 in declaration order, with no gaps or
/// repeats.
/// </summary>
public class AeUniverseMapListBase {
	public const int LISTCHECK = 0;
	public const int LISTCHECKTEXT = 1;
	public const int LISTCHECKMARK = 2;
	public const int LISTCHECKAREA = 3;
	public const int LISTTABR = 4;
	public const int LISTTABC = 5;
	public const int LISTTABL = 6;
	/// <summary>
	/// The nine LISTBASE values 7 to 15 are grouped by R, C, L and ordered B, middle, T within each
	/// group. For example, LISTBASECB is 10 and LISTBASELT is 15.
	/// </summary>
	public const int LISTBASERB = 7;
	public const int LISTBASER = 8;
	public const int LISTBASERT = 9;
	public const int LISTBASECB = 10;
	public const int LISTBASEC = 11;
	public const int LISTBASECT = 12;
	public const int LISTBASELB = 13;
	public const int LISTBASEL = 14;
	public const int LISTBASELT = 15;
	public const int FAVORITETEXT = 16;
	public const int LISTAREAPOS= 17;
	public const int SCROLLBAR = 18;
	public const int LISTNEWMARK1UP = 19;
	public const int LISTNEWMARK2UP = 20;
	public const int LISTARROWUP = 21;
	public const int LISTNEWMARK1DOWN = 22;
	public const int LISTNEWMARK2DOWN = 23;
	public const int LISTARROWDOWN = 24;
	public const int LISTNAME = 25;
}
