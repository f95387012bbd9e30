/*
 * Declares thirty-one integer constants valued 0 through 30, dense and in ordinal name order, with
 * no methods or state.
 */
using UnityEngine;

public class AtlasStatusItemStatus {
	public const int BASEPATTERN	= 0;
	public const int BLACK	= 1;
	public const int GRADATION	= 2;
	public const int LABEL1	= 3;
	public const int LABEL2	= 4;
	public const int LABELFONT1	= 5;
	public const int LABELFONT2	= 6;
	public const int LABELFONT3	= 7;
	public const int LINE	= 8;
	/// <summary>
	/// LISTCELL1 to LISTCELL4 run 9 to 12, so LISTCELLn is 8 plus n.
	/// </summary>
	public const int LISTCELL1	= 9;
	public const int LISTCELL2	= 10;
	public const int LISTCELL3	= 11;
	public const int LISTCELL4	= 12;
	public const int LISTCOVER1	= 13;
	public const int LISTCOVER2	= 14;
	public const int LISTCOVER3	= 15;
	public const int LISTRARITYSTAR1	= 16;
	public const int LISTRARITYSTAR2	= 17;
	public const int UNIVERSEMAPLISTEVENTFONT	= 18;
	public const int UNIVERSEMAPLISTEVENTFRAME1	= 19;
	public const int UNIVERSEMAPLISTEVENTFRAME2	= 20;
	/// <summary>
	/// UNIVERSEMAPLISTFRAME1 to 4 hold 21 to 24, and the FRAMEFONT names follow at 25 to 28 since a
	/// digit sorts before F, so UNIVERSEMAPLISTFRAMEFONTn is 24 plus n.
	/// </summary>
	public const int UNIVERSEMAPLISTFRAME1	= 21;
	public const int UNIVERSEMAPLISTFRAME2	= 22;
	public const int UNIVERSEMAPLISTFRAME3	= 23;
	public const int UNIVERSEMAPLISTFRAME4	= 24;
	public const int UNIVERSEMAPLISTFRAMEFONT1	= 25;
	public const int UNIVERSEMAPLISTFRAMEFONT2	= 26;
	public const int UNIVERSEMAPLISTFRAMEFONT3	= 27;
	public const int UNIVERSEMAPLISTFRAMEFONT4	= 28;
	public const int UNIVERSEMAPLISTMARK1	= 29;
	public const int UNIVERSEMAPLISTMARK2	= 30;
}
