/*
 * Declares twenty-three int constants, 0 to 22, in order: nine LISTBASE pieces, LISTAREA and
 * NOTHING, then the toggle and sort groups, and SCROLLBAR last.
 */
using UnityEngine;

public class AeQuestsTop {
	public const int LISTBASERB = 0;
	public const int LISTBASER = 1;
	public const int LISTBASERT = 2;
	public const int LISTBASEB = 3;
	public const int LISTBASEC = 4;
	public const int LISTBASET = 5;
	public const int LISTBASELB = 6;
	public const int LISTBASEL = 7;
	public const int LISTBASELT = 8;
	public const int LISTAREA = 9;
	public const int NOTHING = 10;
	/// <summary>
	/// The toggle group ends with its TAPAREA entry at 16, and the sort group ends with its own at
	/// 21.
	/// </summary>
	public const int TOGGLEBASEC = 11;
	public const int TOGGLEBASEL = 12;
	public const int TOGGLEBASER = 13;
	public const int TOGGLEFONT = 14;
	public const int TOGGLEMARK = 15;
	public const int TOGGLETAPAREA = 16;
	public const int SORTBASEC = 17;
	public const int SORTBASEL = 18;
	public const int SORTBASER = 19;
	public const int SORTBTNFONT = 20;
	public const int SORTTAPAREA = 21;
	public const int SCROLLBAR = 22;
}
