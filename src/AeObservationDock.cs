/*
 * Declares two independent sets of int constants in one class: OBSERVATION through OPEN take 0 to
 * 4, and the remaining names start again at 0 and run to 38. A value from one set can therefore
 * equal a value from the other, for example OBSERVATION and OBSERVATIONENDEF are both 0.
 */
using UnityEngine;

public class AeObservationDock {
	public const int OBSERVATION = 0;
	public const int END = 1;
	public const int EMPTY = 2;
	public const int LOCK = 3;
	public const int OPEN = 4;


	/// <summary>
	/// Numbering restarts at 0 here, so these values cannot be told apart from the first group by
	/// value alone.
	/// </summary>
	public const int OBSERVATIONENDEF = 0;
	public const int OBSERVATIONEND = 1;
	/// <summary>
	/// The time pieces run right to left: seconds ones at 2, then seconds tens, a colon, the
	/// minutes pair, another colon, and hours tens at 9.
	/// </summary>
	public const int SECOND_1 = 2;
	public const int SECOND_10 = 3;
	public const int COLON2 = 4;
	public const int MINUTE_1 = 5;
	public const int MINUTE_10 = 6;
	public const int COLON1 = 7;
	public const int HOUR_1 = 8;
	public const int HOUR_10 = 9;
	public const int OBSERVATIONFONT = 10;

	public const int EMPTYBG4 = 11;
	public const int EMPTYBG3 = 12;
	public const int EMPTYBG2 = 13;
	public const int EMPTYBG1 = 14;
	public const int EMPTYBTN = 15;
	public const int EMPTYBTNEF = 16;
	public const int EMPTYR = 17;
	public const int EMPTYL = 18;


	public const int DOCKFRAME = 19;
	public const int DRAFT3 = 20;
	public const int DRAFT2 = 21;
	public const int DRAFT1 = 22;

	public const int LOCKWIN5 = 23;
	public const int LOCKWIN4 = 24;
	public const int LOCKWIN3 = 25;
	public const int LOCKWIN2 = 26;
	public const int LOCKWIN1 = 27;
	public const int LOCKWINR = 28;
	public const int LOCKWINL = 29;
	public const int LOCKICON = 30;
	public const int LOCKEF1 = 31;
	public const int CIRCLEWHITE1 = 32;
	public const int CIRCLEWHITE2 = 33;
	public const int CIRCLEWHITE3 = 34;
	public const int CIRCLEWHITE4 = 35;
	public const int LOCKFONTR = 36;
	public const int LOCKFONTL = 37;
	public const int TAPAREA = 38;
}
