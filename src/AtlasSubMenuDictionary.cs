/*
 * Binds 60 names to 0 through 59, each value being the name's place when all names are sorted by
 * character code, which means the order follows characters rather than the numbers written in the
 * names. The members are const and so implicitly static, and the class holds no other state.
 */
#region


public class AtlasSubMenuDictionary
{

    public const int ARMSMAIN = 0;

    public const int ARMSSUB = 1;

    /// <summary>
    /// BACKGRADATION sorts before BASEPATTERN because C precedes S at the fourth letter, which
    /// gives them 2 and 3.
    /// </summary>
    public const int BACKGRADATION = 2;

    public const int BASEPATTERN = 3;

    public const int BASEWIN1 = 4;

    public const int BASEWIN2 = 5;

    public const int BASEWIN3 = 6;

    public const int BASEWIN4 = 7;

    public const int BLACK = 8;

    public const int CLOSEBTN = 9;

    public const int COMPANYLOGO1 = 10;

    public const int COMPANYLOGO2 = 11;

    public const int COMPANYLOGO3 = 12;

    public const int DICTIONARYBTNFONT1 = 13;

    public const int DICTIONARYBTNFONT2 = 14;

    public const int DICTIONARYBTNFONT3 = 15;

    public const int DICTIONARYBTNFONT4 = 16;

    public const int DICTIONARYDECOFONT1 = 17;

    public const int DICTIONARYDECOFONT2 = 18;

    public const int DICTIONARYDECOFONT3 = 19;

    public const int DICTIONARYDECOFONT4 = 20;

    public const int DICTIONARYLINE1 = 21;

    public const int DICTIONARYLINE2 = 22;

    public const int DICTIONARYTITLE1 = 23;

    public const int DICTIONARYTITLE2 = 24;

    public const int DICTIONARYTITLE3 = 25;

    public const int DICTIONARYTITLE4 = 26;

    public const int DICTIONARYTITLE5 = 27;

    public const int GRADATION = 28;

    public const int HINTFONT = 29;

    public const int HINTLINE1 = 30;

    public const int HINTLINE2 = 31;

    public const int HINTLINE3 = 32;

    public const int ICONBTNROTATION = 33;

    public const int ICONBTNSIZE = 34;

    public const int ICONBTNVOICE = 35;

    public const int ITEMICONFRAME = 36;

    public const int LABEL1 = 37;

    public const int LABEL2 = 38;

    public const int LABEL3 = 39;

    /// <summary>
    /// LABELFONT10 is 40, ahead of LABELFONT2 at 41, because the character 1 sorts before 2
    /// whatever follows. A LABELFONT11 added here would land at 41 and push LABELFONT2 through
    /// LABELFONT9, and every name after them, up by one.
    /// </summary>
    public const int LABELFONT10 = 40;

    public const int LABELFONT2 = 41;

    public const int LABELFONT3 = 42;

    public const int LABELFONT4 = 43;

    public const int LABELFONT5 = 44;

    public const int LABELFONT6 = 45;

    public const int LABELFONT7 = 46;

    public const int LABELFONT8 = 47;

    public const int LABELFONT9 = 48;

    public const int LINE = 49;

    public const int LISTRARITYSTAR1 = 50;

    public const int LISTRARITYSTAR2 = 51;

    public const int LISTRARITYSTAR3 = 52;

    public const int MATERIALFONT1 = 53;

    public const int MATERIALFONT2 = 54;

    public const int PROFILEFONT1 = 55;

    public const int PROFILEFONT2 = 56;

    public const int PROFILEFONT3 = 57;

    public const int SUBMENUBTN1_1 = 58;

    public const int SUBMENUBTN1_2 = 59;
}

#endregion
