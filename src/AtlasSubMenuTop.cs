/*
 * Assigns 33 names the values 0 to 32 by character-code order of the names, and each numbered
 * family forms a consecutive run.
 */
#region


public class AtlasSubMenuTop
{

    public const int BACKGRADATION = 0;

    public const int EXCLAMATIONMARK = 1;

    public const int LINE = 2;

    /// <summary>
    /// MENUBTNFONT0 through MENUBTNFONT7 hold 3 to 10, so within this run a value is the name's
    /// digit plus 3.
    /// </summary>
    public const int MENUBTNFONT0 = 3;

    public const int MENUBTNFONT1 = 4;

    public const int MENUBTNFONT2 = 5;

    public const int MENUBTNFONT3 = 6;

    public const int MENUBTNFONT4 = 7;

    public const int MENUBTNFONT5 = 8;

    public const int MENUBTNFONT6 = 9;

    public const int MENUBTNFONT7 = 10;

    public const int OPTIONBASEWIN1 = 11;

    public const int OPTIONBASEWIN2 = 12;

    public const int OPTIONBASEWIN3 = 13;

    public const int OPTIONBASEWIN4 = 14;

    public const int OPTIONBASEWIN5 = 15;

    public const int SUBMENUBTN1_1 = 16;

    public const int SUBMENUBTN1_2 = 17;

    public const int SUBMENUBTN2_1 = 18;

    public const int SUBMENUBTN2_2 = 19;

    public const int SUBMENUBTN3_1 = 20;

    public const int SUBMENUBTN3_2 = 21;

    /// <summary>
    /// SUBMENUDECOFONTn is n plus 22 for n from 0 to 7. SUBMENUDECOPARTS1 follows at 30 because F
    /// sorts before P.
    /// </summary>
    public const int SUBMENUDECOFONT0 = 22;

    public const int SUBMENUDECOFONT1 = 23;

    public const int SUBMENUDECOFONT2 = 24;

    public const int SUBMENUDECOFONT3 = 25;

    public const int SUBMENUDECOFONT4 = 26;

    public const int SUBMENUDECOFONT5 = 27;

    public const int SUBMENUDECOFONT6 = 28;

    public const int SUBMENUDECOFONT7 = 29;

    public const int SUBMENUDECOPARTS1 = 30;

    public const int SUBMENUDECOPARTS2 = 31;

    public const int SUBMENUTITLE = 32;
}

#endregion
