/*
 * Declares fifty int constants, 0 to 49: six BG values first, then four equal blocks of eleven,
 * one per dock, ordered from DOCK4 down to DOCK1. Each block lists its MAIN and DOCKMAIN pieces
 * before its HURRYUPBTN, DOCKNO and DOCKFONT pieces, in the same order in every block.
 */
using UnityEngine;

public class AeObservationDockBase {
	public const int BG6 = 0;
	public const int BG5 = 1;
	public const int BG4 = 2;
	public const int BG3 = 3;
	public const int BG2 = 4;
	public const int BG1 = 5;

	/// <summary>
	/// A piece's value is 6 plus 11 times (4 minus the dock number) plus its place in the block;
	/// for HURRYUPBTN_DOCK2 that is 6 + 11 × 2 + 6 = 34.
	/// </summary>
	public const int MAIN5_DOCK4 = 6;
	public const int MAIN4_DOCK4 = 7;
	public const int MAIN3_DOCK4 = 8;
	public const int MAIN2_DOCK4 = 9;
	public const int DOCKMAIN_DOCK4 = 10;
	public const int MAIN1_DOCK4 = 11;

	public const int HURRYUPBTN_DOCK4 = 12;
	public const int HURRYUPBTNFONT_DOCK4 = 13;
	public const int HURRYUPBTNEF_DOCK4 = 14;
	public const int DOCKNO_DOCK4 = 15;
	public const int DOCKFONT_DOCK4 = 16;

	/// <summary>
	/// DOCK3 begins exactly eleven after DOCK4, so MAIN5_DOCK3 is 6 + 11 = 17; adding a piece to
	/// one block would shift every value in the blocks after it.
	/// </summary>
	public const int MAIN5_DOCK3 = 17;
	public const int MAIN4_DOCK3 = 18;
	public const int MAIN3_DOCK3 = 19;
	public const int MAIN2_DOCK3 = 20;
	public const int DOCKMAIN_DOCK3 = 21;
	public const int MAIN1_DOCK3 = 22;

	public const int HURRYUPBTN_DOCK3 = 23;
	public const int HURRYUPBTNFONT_DOCK3 = 24;
	public const int HURRYUPBTNEF_DOCK3 = 25;
	public const int DOCKNO_DOCK3 = 26;
	public const int DOCKFONT_DOCK3 = 27;

	public const int MAIN5_DOCK2 = 28;
	public const int MAIN4_DOCK2 = 29;
	public const int MAIN3_DOCK2 = 30;
	public const int MAIN2_DOCK2 = 31;
	public const int DOCKMAIN_DOCK2 = 32;
	public const int MAIN1_DOCK2 = 33;

	public const int HURRYUPBTN_DOCK2 = 34;
	public const int HURRYUPBTNFONT_DOCK2 = 35;
	public const int HURRYUPBTNEF_DOCK2 = 36;
	public const int DOCKNO_DOCK2 = 37;
	public const int DOCKFONT_DOCK2 = 38;

	public const int MAIN5_DOCK1 = 39;
	public const int MAIN4_DOCK1 = 40;
	public const int MAIN3_DOCK1 = 41;
	public const int MAIN2_DOCK1 = 42;
	public const int DOCKMAIN_DOCK1 = 43;
	public const int MAIN1_DOCK1 = 44;

	public const int HURRYUPBTN_DOCK1 = 45;
	public const int HURRYUPBTNFONT_DOCK1 = 46;
	public const int HURRYUPBTNEF_DOCK1 = 47;
	public const int DOCKNO_DOCK1 = 48;
	public const int DOCKFONT_DOCK1 = 49;
}
