/*
 * Numbers 30 names from 0 to 29 in character-code order of the names. The same name can hold a
 * different number in another of these classes: BACKGRADATION is 0 here and 9 in
 * AtlasSubMenuFriend.
 */
#region


public class AtlasSubMenuDataBackup
{

    public const int BACKGRADATION = 0;

    public const int BACKUPDETAILBTN1 = 1;

    public const int BACKUPDETAILBTN2 = 2;

    public const int BACKUPDETAILDECO = 3;

    public const int BACKUPFONT1 = 4;

    public const int BACKUPFONT2 = 5;

    public const int BACKUPTITLE = 6;

    public const int HINTFONT = 7;

    public const int HINTLINE1 = 8;

    public const int HINTLINE2 = 9;

    public const int HINTLINE3 = 10;

    public const int LABEL1 = 11;

    public const int LABEL2 = 12;

    public const int LABEL3 = 13;

    /// <summary>
    /// Paired names stay adjacent, so the second value of each MBBTN pair is the first plus one: 14
    /// and 15, 16 and 17, 18 and 19.
    /// </summary>
    public const int MBBTN_B1 = 14;

    public const int MBBTN_B2 = 15;

    public const int MBBTN_O1 = 16;

    public const int MBBTN_O2 = 17;

    public const int MBBTN_R1 = 18;

    public const int MBBTN_R2 = 19;

    public const int OPTIONBASEWIN1 = 20;

    public const int OPTIONBASEWIN2 = 21;

    public const int OPTIONBASEWIN3 = 22;

    public const int OPTIONBASEWIN4 = 23;

    public const int OPTIONBASEWIN5 = 24;

    public const int OUTPUTFONT = 25;

    public const int PASSFONT = 26;

    public const int PASSFONT2 = 27;

    public const int SELECTFONT = 28;

    public const int TEXTBOX = 29;
}

#endregion
