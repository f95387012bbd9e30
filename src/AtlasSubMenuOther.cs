/*
 * Names 26 values from 0 to 25 in character-code order of the names, so inserting a name shifts
 * every value after it.
 */
#region


public class AtlasSubMenuOther
{

    public const int BACKGRADATION = 0;

    public const int HINTFONT = 1;

    public const int HINTLINE1 = 2;

    public const int HINTLINE2 = 3;

    public const int HINTLINE3 = 4;

    public const int LINE = 5;

    public const int OPTIONBASEWIN1 = 6;

    public const int OPTIONBASEWIN2 = 7;

    public const int OPTIONBASEWIN3 = 8;

    public const int OPTIONBASEWIN4 = 9;

    public const int OPTIONBASEWIN5 = 10;

    /// <summary>
    /// OTHERBTNFONT1 to 5 hold 11 to 15 and OTHERDECOFONT1 to 5 hold 16 to 20, so each
    /// OTHERBTNFONTn value is five below OTHERDECOFONTn.
    /// </summary>
    public const int OTHERBTNFONT1 = 11;

    public const int OTHERBTNFONT2 = 12;

    public const int OTHERBTNFONT3 = 13;

    public const int OTHERBTNFONT4 = 14;

    public const int OTHERBTNFONT5 = 15;

    public const int OTHERDECOFONT1 = 16;

    public const int OTHERDECOFONT2 = 17;

    public const int OTHERDECOFONT3 = 18;

    public const int OTHERDECOFONT4 = 19;

    public const int OTHERDECOFONT5 = 20;

    public const int OTHERTITLE = 21;

    public const int SUBMENUBTN1_1 = 22;

    public const int SUBMENUBTN1_2 = 23;

    public const int SUBMENUBTN2_1 = 24;

    public const int SUBMENUBTN2_2 = 25;
}

#endregion
