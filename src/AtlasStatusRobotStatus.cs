/*
 * Maps 52 names to the integers 0 through 51, one per name with no gaps or repeats, ordered by the
 * character codes of the names, so each value is the name's position in that sorted list. The
 * members are const, so code that refers to them takes in the number when it is built, and a
 * renumbering only reaches code that is rebuilt against the new values.
 */
#region


public class AtlasStatusRobotStatus
{

    public const int BASEPATTERN = 0;

    public const int BLACK = 1;

    public const int COMPANYLOGO1 = 2;

    public const int COMPANYLOGO2 = 3;

    public const int COMPANYLOGO3 = 4;

    public const int COST_GRAVITON = 5;

    public const int COST_NANOMACHINE = 6;

    public const int COST_PHOTON = 7;

    public const int COST_RAREMETAL = 8;

    public const int EXPBAR = 9;

    public const int EXPFRAME = 10;

    public const int FONTARMOR = 11;

    public const int FONTFUEL_CONSUMPTION = 12;

    public const int FONTHP = 13;

    public const int FONTSKILL = 14;

    public const int FONTSKILL1 = 15;

    public const int FONTSKILL2 = 16;

    public const int FONTSKILL3 = 17;

    public const int FONTTHRUSTER = 18;

    public const int GRADATION = 19;

    public const int LABEL1 = 20;

    public const int LABEL2 = 21;

    public const int LABELFONT1 = 22;

    /// <summary>
    /// Values follow position, not the digit in a name: LABELFONT3 is 23, directly after LABELFONT1
    /// at 22, because no other name sorts between them.
    /// </summary>
    public const int LABELFONT3 = 23;

    public const int LABELFONT4 = 24;

    public const int LINE = 25;

    public const int LISTRARITYSTAR1 = 26;

    public const int LISTRARITYSTAR2 = 27;

    public const int LISTRARITYSTAR3 = 28;

    public const int LVFONT1 = 29;

    public const int LVFONT2 = 30;

    public const int NEXTFONT1 = 31;

    public const int NEXTFONT2 = 32;

    public const int PARALINE1 = 33;

    public const int PARALINE2 = 34;

    public const int SKILLGAUGE = 35;

    public const int SKILLREMODELING1 = 36;

    /// <summary>
    /// SKILREMODELINGFONT sorts after SKILLREMODELING1 because L comes before R at the fifth
    /// letter, which puts it at 37.
    /// </summary>
    public const int SKILREMODELINGFONT = 37;

    public const int STARANK01 = 38;

    public const int STARANK02 = 39;

    public const int STARANK03 = 40;

    public const int STARANK04 = 41;

    public const int STARANK05 = 42;

    public const int STARANK06 = 43;

    public const int STATSELECT1_1 = 44;

    public const int STATSELECT1_2 = 45;

    public const int STATSELECT2_1 = 46;

    public const int STATSELECT2_2 = 47;

    public const int STATSELECT3_1 = 48;

    public const int STATSELECT3_2 = 49;

    public const int STATUSKEY1 = 50;

    public const int STATUSKEY2 = 51;
}

#endregion
