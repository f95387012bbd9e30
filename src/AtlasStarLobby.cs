/*
 * Declares forty-three integer constants valued 0 through 42, dense and in ordinal name order,
 * with no methods or state.
 */
using UnityEngine;

public class AtlasStarLobby {
	public const int BLACK	= 0;
	public const int BTNBASE	= 1;
	/// <summary>
	/// BTNFONT1 to BTNFONT6 hold 2 to 7, directly after BTNBASE at 1, so BTNFONTn is 1 plus n.
	/// </summary>
	public const int BTNFONT1	= 2;
	public const int BTNFONT2	= 3;
	public const int BTNFONT3	= 4;
	public const int BTNFONT4	= 5;
	public const int BTNFONT5	= 6;
	public const int BTNFONT6	= 7;
	public const int CIRCLE1	= 8;
	public const int CIRCLE2	= 9;
	public const int CIRCLE3	= 10;
	public const int COOKEFFONT	= 11;
	public const int COOKEFWINDOW	= 12;
	public const int DECOPARTS1	= 13;
	public const int DECOPARTS2	= 14;
	public const int DECOPARTS3	= 15;
	public const int DECOPARTS4	= 16;
	public const int GRADATION	= 17;
	public const int MESWIN1	= 18;
	public const int MESWIN2	= 19;
	public const int NOGIRLSWIN	= 20;
	public const int STARLOBBYMENU	= 21;
	/// <summary>
	/// STARLOBBYWIN01 to STARLOBBYWIN15 run 22 to 36, so STARLOBBYWINn is 21 plus n for n from 1 to
	/// 15. The STARLOBBYWINLINE names follow at 37 because a digit sorts before L.
	/// </summary>
	public const int STARLOBBYWIN01	= 22;
	public const int STARLOBBYWIN02	= 23;
	public const int STARLOBBYWIN03	= 24;
	public const int STARLOBBYWIN04	= 25;
	public const int STARLOBBYWIN05	= 26;
	public const int STARLOBBYWIN06	= 27;
	public const int STARLOBBYWIN07	= 28;
	public const int STARLOBBYWIN08	= 29;
	public const int STARLOBBYWIN09	= 30;
	public const int STARLOBBYWIN10	= 31;
	public const int STARLOBBYWIN11	= 32;
	public const int STARLOBBYWIN12	= 33;
	public const int STARLOBBYWIN13	= 34;
	public const int STARLOBBYWIN14	= 35;
	public const int STARLOBBYWIN15	= 36;
	public const int STARLOBBYWINLINE1	= 37;
	public const int STARLOBBYWINLINE2	= 38;
	public const int STARLOBBYWINLINE3	= 39;
	public const int TITLEFONT1	= 40;
	public const int TITLEFONT2	= 41;
	public const int TITLEFONT3	= 42;
}
