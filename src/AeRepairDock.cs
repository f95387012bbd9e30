/*
 * Gives fixed integer values to two sets of names in one class: five names numbered 0 to 4, and
 * fifty-six names numbered 0 to 55. Both sets start at 0, so one number stands for a name in each
 * set. For example, 2 is EMPTY in the first set and REPAIRBAR in the second, and only the place
 * that reads the value shows which set it means. Each member is a const, so it is implicitly
 * static and is read through the class name without an instance.
 */
using UnityEngine;

public class AeRepairDock {

    /// <summary>
    /// The first set runs from 0 to 4 with no gaps. A name added after OPEN would take 5 and so
    /// equal GGWIN8 in the second set, and the compiler does not report equal const values.
    /// </summary>
    public const int		REPAIR			= 0;
    public const int		END				= 1;
    public const int		EMPTY			= 2;
    public const int		LOCK			= 3;
    public const int		OPEN			= 4;

    /// <summary>
    /// The second set starts again at 0 and rises by one per line down to TAPAREA at 55. Putting a
    /// name in the middle means renumbering every name below it.
    /// </summary>
    public const int		GG					= 0;
    public const int		BACKOUT             = 1;
    public const int		REPAIRBAR			= 2;
    public const int		REPAIRFONT			= 3;
    public const int		GGWIN8				= 4;
    public const int		GGWIN7				= 5;
    public const int		GGWIN6				= 6;
    public const int		GGWIN5				= 7;
    public const int		GGWIN4				= 8;
    public const int		GGWIN3				= 9;
    public const int		GGWIN2				= 10;
    public const int		GGWIN1              = 11;
    public const int		HURRYUPBTNEF        = 12;
    public const int		HURRYUPBTN          = 13;
    public const int		TIMELINE            = 14;
    public const int		REPAIRTIMEBG        = 15;
    public const int		TIMEEF              = 16;
    public const int		SECOND_1			= 17;
    public const int		SECOND_10			= 18;
    public const int		COLON2				= 19;
    public const int		MINUTE_1			= 20;
    public const int		MINUTE_10			= 21;
    public const int		COLON1				= 22;
    public const int		HOUR_1				= 23;
    public const int		HOUR_10				= 24;
    public const int		NAMELINE            = 25;
    public const int		TEAM                = 26;
    public const int		GGNAME				= 27;
    public const int		SOZAIGGCUSTOM       = 28;
    public const int		GGCUSTOM            = 29;
    public const int		MODELNO             = 30;
	public const int		REPAIREND			= 31;
    public const int		EMPTYBG				= 32;
    public const int		EMPTYBTN			= 33;
    public const int		EMPTYR				= 34;
    public const int		EMPTYL				= 35;
    public const int		EMPTYBTNEF			= 36;
    public const int		DRAFT3              = 37;
    public const int		DRAFT2              = 38;
    public const int		DRAFT1              = 39;
    public const int		LOCKFONTR			= 40;
    public const int		LOCKFONTL			= 41;
    public const int		LOCKWIN7			= 42;
    public const int		LOCKWIN6			= 43;
    public const int		LOCKWIN5            = 44;
    public const int		LOCKWIN4            = 45;
    public const int		LOCKWIN3            = 46;
    public const int		LOCKWIN2            = 47;
    public const int		LOCKWIN1            = 48;
    public const int		LOCKICON            = 49;
    public const int		LOCKEF				= 50;
    public const int		CIRCLEWHITE1        = 51;
    public const int		CIRCLEWHITE2        = 52;
    public const int		CIRCLEWHITE3        = 53;
    public const int		CIRCLEWHITE4        = 54;
    public const int		TAPAREA                  = 55;
}
