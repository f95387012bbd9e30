/*
 * Declares one flat set of int constants running from 0 to 64 with no gaps, one distinct value per
 * name, and no methods or state. The names fall into groups by prefix: frames and lines, button
 * bases, the H/M/S and digit group, the resource buttons, the start button pieces, and the four
 * resource names at the end.
 */
using UnityEngine;

public class AeObservationBase {
	public const int OBSERVATION_FRAME1 = 0;
	public const int OBSERVATION_FRAME2 = 1;
	public const int OBSERVATION_FRAME3 = 2;
	public const int OBSERVATION_FRAME4 = 3;
	public const int OBSERVATION_LINE2_1 = 4;
	public const int OBSERVATION_LINE1_1 = 5;
	public const int OBSERVATION_LINE2_2 = 6;
	public const int OBSERVATION_LINE1_2 = 7;
	public const int OBSERVATION_LINE2_3 = 8;
	public const int OBSERVATION_LINE1_3 = 9;
	public const int OBSERVATION_LINE2_4 = 10;
	public const int OBSERVATION_LINE1_4 = 11;
	public const int OBSERVATION_RA = 12;

	public const int OBSERVATIONBUTTONBASE6 = 13;
	public const int OBSERVATIONBUTTONBASE5L = 14;
	public const int OBSERVATIONBUTTONBASE4L = 15;
	public const int OBSERVATIONBUTTONBASE3R = 16;
	public const int OBSERVATIONBUTTONBASE2R = 17;
	public const int OBSERVATIONBUTTONBASE1 = 18;
	public const int OBSERVATIONBUTTONBASE2L = 19;
	public const int OBSERVATIONBUTTONBASE3L = 20;
	public const int OBSERVATIONBUTTONBASE4R = 21;
	public const int OBSERVATIONBUTTONBASE5R = 22;

	public const int OBSERVATIONH = 23;
	public const int OBSERVATIONM = 24;
	public const int OBSERVATIONS = 25;
	/// <summary>
	/// S1 through H10 rise in steps of one from the seconds ones place to the hours tens place, so
	/// the tens constant of each pair is its ones constant plus one, for example M10 = M1 + 1 = 29.
	/// </summary>
	public const int S1 = 26;
	public const int S10 = 27;
	public const int M1 = 28;
	public const int M10 = 29;
	public const int H1 = 30;
	public const int H10 = 31;

	/// <summary>
	/// The RESOURCEBTN values count down by row and column: RESOURCEBTN4_3 is 32 and RESOURCEBTN1_1
	/// is 43, so within each row the _1 entry has the highest of its three values.
	/// </summary>
	public const int RESOURCEBTN4_3 = 32;
	public const int RESOURCEBTN4_2 = 33;
	public const int RESOURCEBTN4_1 = 34;
	public const int RESOURCEBTN3_3 = 35;
	public const int RESOURCEBTN3_2 = 36;
	public const int RESOURCEBTN3_1 = 37;
	public const int RESOURCEBTN2_3 = 38;
	public const int RESOURCEBTN2_2 = 39;
	public const int RESOURCEBTN2_1 = 40;
	public const int RESOURCEBTN1_3 = 41;
	public const int RESOURCEBTN1_2 = 42;
	public const int RESOURCEBTN1_1 = 43;

	/// <summary>
	/// NANOMACHINEBTN to RAREMETALBTN (44 to 47) come in the same order as NANOMACHINE to RAREMETAL
	/// (61 to 64), so each name's value is its button value plus 17, for example GRAVITON 62 =
	/// GRAVITONBTN 45 + 17.
	/// </summary>
	public const int NANOMACHINEBTN = 44;
	public const int GRAVITONBTN = 45;
	public const int PHOTONBTN = 46;
	public const int RAREMETALBTN = 47;
	public const int STARTBTN6R = 48;
	public const int STARTBTN5R = 49;
	public const int STARTBTN4R = 50;
	public const int STARTBTN3R = 51;
	public const int STARTBTN6L = 52;
	public const int STARTBTN5L = 53;
	public const int STARTBTN4L = 54;
	public const int STARTBTN3L = 55;
	public const int STARTBTN1R = 56;
	public const int STARTBTN2 = 57;
	public const int STARTBTN1L = 58;
	public const int STARTBTNFONT = 59;

	public const int OBSERVATIONMAINBUTTON = 60;

	public const int NANOMACHINE = 61;
	public const int GRAVITON = 62;
	public const int PHOTON = 63;
	public const int RAREMETAL = 64;

}
