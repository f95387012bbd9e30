/*
 * Gives 100 names the values 0 through 99 in character-code order of the names, with no gaps or
 * duplicates, so the highest value is one less than the count. Names that share a stem and differ
 * by a trailing digit or suffix, such as FRENDLISTCELL1 to 8, occupy a run of consecutive values.
 * Because the members are const, the numbers are fixed at build time in any code that names them.
 */
#region


public class AtlasSubMenuFriend
{

    public const int ALLAPPROVALBTN = 0;

    public const int ALLDENIALBTN = 1;

    public const int APPROVALBTN = 2;

    /// <summary>
    /// APPROVALBTNL directly follows APPROVALBTN at 3 because a name that extends another sorts
    /// after it, and no other name falls between the two here.
    /// </summary>
    public const int APPROVALBTNL = 3;

    public const int ATTRIBUTEICON_1 = 4;

    public const int ATTRIBUTEICON_2 = 5;

    public const int ATTRIBUTEICON_3 = 6;

    public const int ATTRIBUTEICON_4 = 7;

    public const int BACKBLACK = 8;

    public const int BACKGRADATION = 9;

    public const int CANCELBUTTONFONT = 10;

    public const int CANCELBUTTONFRAME1 = 11;

    public const int CANCELBUTTONFRAME2 = 12;

    public const int DENIALBTN = 13;

    public const int DENIALBTNL = 14;

    public const int DETAILBTN = 15;

    public const int DETAILFONT = 16;

    public const int DETAILWIN1 = 17;

    public const int DETAILWIN2 = 18;

    public const int DETAILWIN3 = 19;

    public const int EXCLAMATIONMARK = 20;

    public const int FRENDLISTCELL1 = 21;

    public const int FRENDLISTCELL2 = 22;

    public const int FRENDLISTCELL3 = 23;

    public const int FRENDLISTCELL4 = 24;

    public const int FRENDLISTCELL5 = 25;

    public const int FRENDLISTCELL6 = 26;

    public const int FRENDLISTCELL7 = 27;

    public const int FRENDLISTCELL8 = 28;

    public const int FRIENDBTN1 = 29;

    public const int FRIENDBTN2 = 30;

    public const int FRIENDCOUNTFRAME = 31;

    public const int FRIENDRELEASEBTN = 32;

    /// <summary>
    /// FRIENDRELEASEBTNS at 33 comes before FRIENDREQUESTBTN1 at 34 because L precedes Q at the
    /// ninth character, even though the S suffix makes it the longer name.
    /// </summary>
    public const int FRIENDRELEASEBTNS = 33;

    public const int FRIENDREQUESTBTN1 = 34;

    public const int FRIENDREQUESTBTN2 = 35;

    public const int FRIENDTOPBTNFONT1 = 36;

    public const int FRIENDTOPBTNFONT2 = 37;

    public const int FRIENDTOPBTNFONT3 = 38;

    public const int FRIENDTOPBTNFONT4 = 39;

    public const int FRIENDTOPDECOFONT1 = 40;

    public const int FRIENDTOPDECOFONT2 = 41;

    public const int FRIENDTOPDECOFONT3 = 42;

    public const int FRIENDTOPDECOFONT4 = 43;

    public const int HINTFONT = 44;

    public const int HINTLINE1 = 45;

    public const int HINTLINE2 = 46;

    public const int HINTLINE3 = 47;

    public const int HPCELL = 48;

    public const int IDBOX1 = 49;

    public const int IDBOX2 = 50;

    public const int IDFONT1 = 51;

    public const int LINE = 52;

    public const int LISTNEWMARK1 = 53;

    public const int LOGIN = 54;

    public const int LV = 55;

    /// <summary>
    /// LV2 at 56 sits between LV and LVCELL because the digit 2 has a lower character code than C.
    /// </summary>
    public const int LV2 = 56;

    public const int LVCELL = 57;

    public const int OPTIONBASEWIN1 = 58;

    public const int OPTIONBASEWIN2 = 59;

    public const int OPTIONBASEWIN3 = 60;

    public const int OPTIONBASEWIN4 = 61;

    public const int OPTIONBASEWIN5 = 62;

    public const int PARTNERFONT = 63;

    public const int PARTNERFRAME1 = 64;

    public const int PARTNERFRAME2 = 65;

    public const int PARTNERFRAME3 = 66;

    public const int PARTNERFRAME4 = 67;

    public const int PARTNERFRAMECOVER = 68;

    public const int RANGEICON_1 = 69;

    public const int RANGEICON_2 = 70;

    public const int RANGEICON_3 = 71;

    public const int RESETBUTTONFONT = 72;

    public const int RESETBUTTONFRAME1 = 73;

    public const int RESETBUTTONFRAME2 = 74;

    public const int SEARCHBTNFONT3 = 75;

    /// <summary>
    /// The sort buttons run in pairs from 76 to 87, and each pair's second value is one above its
    /// first, for example SORTBTNAIDEID1 at 76 and SORTBTNAIDEID2 at 77.
    /// </summary>
    public const int SORTBTNAIDEID1 = 76;

    public const int SORTBTNAIDEID2 = 77;

    public const int SORTBTNAIDELV1 = 78;

    public const int SORTBTNAIDELV2 = 79;

    public const int SORTBTNAIDENAME1 = 80;

    public const int SORTBTNAIDENAME2 = 81;

    public const int SORTBTNLOGIN1 = 82;

    public const int SORTBTNLOGIN2 = 83;

    public const int SORTBTNNAME1 = 84;

    public const int SORTBTNNAME2 = 85;

    public const int SORTBTNUSERLV1 = 86;

    public const int SORTBTNUSERLV2 = 87;

    public const int SORTCATEGORY1 = 88;

    public const int SORTFRAME = 89;

    public const int SORTSWITCH2_1 = 90;

    public const int SORTSWITCH2_2 = 91;

    public const int SUBMENUBTN1_1 = 92;

    public const int SUBMENUBTN1_2 = 93;

    public const int TITLE = 94;

    public const int UPDATEBUTTONFONT = 95;

    public const int UPDATEBUTTONFRAME1 = 96;

    public const int UPDATEBUTTONFRAME2 = 97;

    /// <summary>
    /// WINEDGE and WINFRAME close the list at 98 and 99, so a name that sorts after them would take
    /// 100 without shifting any existing value.
    /// </summary>
    public const int WINEDGE = 98;

    public const int WINFRAME = 99;
}

#endregion
