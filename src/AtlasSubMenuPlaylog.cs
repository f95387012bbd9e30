/*
 * Numbers 37 names from 0 to 36 in character-code order of the names, and names with a suffix,
 * such as LABEL1_N, stay grouped right after their base name.
 */
#region


public class AtlasSubMenuPlaylog
{

    public const int BACKGRADATION = 0;

    public const int CHANGEBTN = 1;

    public const int EXPBAR = 2;

    public const int EXPFRAME = 3;

    public const int HINTFONT = 4;

    public const int HINTLINE1 = 5;

    public const int HINTLINE2 = 6;

    public const int HINTLINE3 = 7;

    public const int LABEL1 = 8;

    /// <summary>
    /// LABEL1_N, LABEL1_P and LABEL1_R take 9 to 11, between LABEL1 at 8 and LABEL2 at 12, because
    /// the digit 1 sorts before 2 regardless of the suffix.
    /// </summary>
    public const int LABEL1_N = 9;

    public const int LABEL1_P = 10;

    public const int LABEL1_R = 11;

    public const int LABEL2 = 12;

    public const int LABEL3 = 13;

    public const int LABEL3_N = 14;

    public const int LABEL3_P = 15;

    public const int LABEL3_R = 16;

    public const int LABELGRAVITON = 17;

    public const int LABELPHOTON = 18;

    public const int LABELRAREMETAL = 19;

    /// <summary>
    /// LAVELNANOMACHINE sorts after all the LABEL names, at 20, because V follows B at the third
    /// character.
    /// </summary>
    public const int LAVELNANOMACHINE = 20;

    public const int LVFONT = 21;

    public const int NEXTEXPFONT = 22;

    public const int OPTIONBASEWIN1 = 23;

    public const int OPTIONBASEWIN2 = 24;

    public const int OPTIONBASEWIN3 = 25;

    public const int OPTIONBASEWIN4 = 26;

    public const int OPTIONBASEWIN5 = 27;

    public const int PLAYLOGLINE01 = 28;

    public const int PLAYLOGLINE02 = 29;

    public const int PLAYLOGTITLE = 30;

    public const int RANKINGFONT1 = 31;

    public const int RANKINGFONT2 = 32;

    public const int RANKINGFONT3 = 33;

    public const int RANKINGFONT4 = 34;

    public const int RANKINGFONT5 = 35;

    public const int RANKINGFONT6 = 36;
}

#endregion
