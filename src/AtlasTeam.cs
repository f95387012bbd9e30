/*
 * Maps 218 names to the integers 0 through 217, one per name, and each value equals the name's
 * position when all names are sorted by character code. Names built from a stem plus digits or an
 * underscore suffix sit in consecutive runs, so within such a run a value can be reached by adding
 * an offset to the run's first value. Every value depends on how many names sort before it, so
 * adding or removing one name renumbers everything after it. The members are const, so code that
 * refers to them keeps the old number until it is rebuilt.
 */
#region


public class AtlasTeam
{

    public const int APPLICATIONBTN = 0;

    public const int ARMSCELL1 = 1;

    public const int ARMSCELL2 = 2;

    public const int ARMSCELL3 = 3;

    public const int ARMSCELL4 = 4;

    public const int ARMSCELL5 = 5;

    public const int ARMSFONT1 = 6;

    public const int ARMSFONT2 = 7;

    public const int ARMSFONT3 = 8;

    public const int ARMSFONT4 = 9;

    public const int ARMSICONWIN1 = 10;

    public const int ARMSICONWIN2 = 11;

    public const int ARMSLABEL1 = 12;

    public const int ARMSLABEL2 = 13;

    public const int ARMSLABEL3 = 14;

    public const int ARMSLABEL4 = 15;

    public const int ARMSLABEL5 = 16;

    public const int ARROW = 17;

    public const int ATTRIBUTEICON_1 = 18;

    public const int ATTRIBUTEICON_2 = 19;

    public const int ATTRIBUTEICON_3 = 20;

    public const int ATTRIBUTEICON_4 = 21;

    public const int AUTOBTNFONT = 22;

    public const int AUTOBTNFRAME1 = 23;

    public const int AUTOBTNFRAME2 = 24;

    public const int BACKBLACK = 25;

    public const int BROKENSIGN = 26;

    public const int BYUNITFONT = 27;

    public const int CANCELBUTTONFONT = 28;

    public const int CANCELBUTTONFRAME1 = 29;

    public const int CANCELBUTTONFRAME2 = 30;

    public const int CHANGEBTN = 31;

    public const int CHARAICONWIN1 = 32;

    public const int CHARAICONWIN2 = 33;

    public const int CHARAICONWIN3 = 34;

    public const int CHARAICONWIN4 = 35;

    /// <summary>
    /// COMPANYLOGO_1 to _3 are 36 to 38. The other classes spell these names without the
    /// underscore, as COMPANYLOGO1 to 3, and hold them at 2 to 4 in AtlasStatusRobotStatus and 10
    /// to 12 in AtlasSubMenuDictionary.
    /// </summary>
    public const int COMPANYLOGO_1 = 36;

    public const int COMPANYLOGO_2 = 37;

    public const int COMPANYLOGO_3 = 38;

    /// <summary>
    /// COSTFONT and COSTLINE1 to 3 take 39 to 42, before COST_GRAVITON at 43, because letters have
    /// lower character codes than the underscore.
    /// </summary>
    public const int COSTFONT = 39;

    public const int COSTLINE1 = 40;

    public const int COSTLINE2 = 41;

    public const int COSTLINE3 = 42;

    /// <summary>
    /// The four COST_ names hold 43 to 46 here but 5 to 8 in AtlasStatusRobotStatus, so the same
    /// name gives a different number in each class.
    /// </summary>
    public const int COST_GRAVITON = 43;

    public const int COST_NANOMACHINE = 44;

    public const int COST_PHOTON = 45;

    public const int COST_RAREMETAL = 46;

    public const int CUSTOMCELL1 = 47;

    public const int CUSTOMCELL2 = 48;

    public const int CUSTOMCELL3 = 49;

    public const int CUSTOMCELL4 = 50;

    public const int CUSTOMCELL5 = 51;

    public const int CUSTOMLABEL1 = 52;

    public const int CUSTOMLABEL2 = 53;

    public const int CUSTOMLABEL3 = 54;

    public const int CUSTOMMATCHICON = 55;

    public const int DECIDEBTN1 = 56;

    public const int DECIDEBTN2 = 57;

    public const int DECIDEFONT1 = 58;

    public const int DECIDEFONT2 = 59;

    public const int DISBANDBTNFONT = 60;

    public const int DISBANDBTNFRAME1 = 61;

    public const int DISBANDBTNFRAME2 = 62;

    public const int DPSFONT = 63;

    public const int DRAFTCROWN1 = 64;

    public const int DRAFTCROWN2 = 65;

    public const int DRAFTCROWN3 = 66;

    public const int ELECTRONFONT = 67;

    public const int EMPTYBTN = 68;

    public const int ENERGYSIGN = 69;

    public const int EXPGAGE = 70;

    public const int EXPGAGEHOLE1 = 71;

    public const int EXPGAGEHOLE2 = 72;

    public const int FILTERBTNBASE1 = 73;

    public const int FILTERBTNBASE2 = 74;

    public const int FINDMARK = 75;

    public const int FINDTOTAL = 76;

    public const int HINTFONT = 77;

    public const int HINTLINE = 78;

    public const int LEADERMARK = 79;

    public const int LISTRARITYSTAR1 = 80;

    public const int LISTRARITYSTAR2 = 81;

    public const int LISTRARITYSTAR3 = 82;

    public const int LVBASE = 83;

    public const int LVMAXICONTEAM = 84;

    public const int PROBESIGN = 85;

    public const int QUESTSWINBASE1 = 86;

    public const int QUESTSWINBASE2 = 87;

    public const int QUESTSWINBASE3 = 88;

    public const int RANGEICON_1 = 89;

    public const int RANGEICON_2 = 90;

    public const int RANGEICON_3 = 91;

    public const int REMOVEBTN = 92;

    public const int REPAIRSIGN = 93;

    public const int RESOURCE1 = 94;

    public const int RESOURCE2 = 95;

    public const int RESOURCE3 = 96;

    public const int RESOURCE4 = 97;

    public const int ROBOTLVBASE = 98;

    public const int SETAUTOBTN_1 = 99;

    public const int SETAUTOBTN_2 = 100;

    public const int SETBUTTON1 = 101;

    public const int SETBUTTON2 = 102;

    /// <summary>
    /// SETBUTTONFONT1_1 to SETBUTTONFONT4_2 run from 103 to 110, so SETBUTTONFONTn_m equals 100
    /// plus 2n plus m; for SETBUTTONFONT3_2 that is 100 + 6 + 2 = 108.
    /// </summary>
    public const int SETBUTTONFONT1_1 = 103;

    public const int SETBUTTONFONT1_2 = 104;

    public const int SETBUTTONFONT2_1 = 105;

    public const int SETBUTTONFONT2_2 = 106;

    public const int SETBUTTONFONT3_1 = 107;

    public const int SETBUTTONFONT3_2 = 108;

    public const int SETBUTTONFONT4_1 = 109;

    public const int SETBUTTONFONT4_2 = 110;

    public const int SETDETAILWIN1_1 = 111;

    public const int SETDETAILWIN1_2 = 112;

    public const int SETDETAILWIN2_1 = 113;

    public const int SETDETAILWIN2_2 = 114;

    public const int SETLOADBTN_1 = 115;

    public const int SETLOADBTN_2 = 116;

    public const int SETSAVEBTN_1 = 117;

    public const int SETSAVEBTN_2 = 118;

    public const int SHIELDFONT = 119;

    public const int SHUTTERARMS = 120;

    public const int SHUTTERGG = 121;

    public const int STAMINABASE = 122;

    public const int STAMINACHIPS1 = 123;

    /// <summary>
    /// STAMINACHIPS3 is 124, directly after STAMINACHIPS1 at 123, because the value is a position
    /// in the sorted list and not the digit in the name.
    /// </summary>
    public const int STAMINACHIPS3 = 124;

    public const int STAMINACHIPS4 = 125;

    public const int STAMINACHIPS5 = 126;

    public const int STARANK01 = 127;

    public const int STARANK02 = 128;

    public const int STARANK03 = 129;

    public const int STARANK04 = 130;

    public const int STARANK05 = 131;

    public const int STARANK06 = 132;

    /// <summary>
    /// STATSELECTn_m runs from 133 to 142 for n from 1 to 5 and m of 1 or 2, which gives 130 plus
    /// 2n plus m; STATSELECT4_1 is 130 + 8 + 1 = 139.
    /// </summary>
    public const int STATSELECT1_1 = 133;

    public const int STATSELECT1_2 = 134;

    public const int STATSELECT2_1 = 135;

    public const int STATSELECT2_2 = 136;

    public const int STATSELECT3_1 = 137;

    public const int STATSELECT3_2 = 138;

    public const int STATSELECT4_1 = 139;

    public const int STATSELECT4_2 = 140;

    public const int STATSELECT5_1 = 141;

    public const int STATSELECT5_2 = 142;

    public const int TEAMAUTOBTN1_1 = 143;

    public const int TEAMAUTOBTN1_2 = 144;

    public const int TEAMAUTOBTN2_1 = 145;

    public const int TEAMAUTOBTN2_2 = 146;

    public const int TEAMAUTOFONT = 147;

    public const int TEAMCELL01 = 148;

    public const int TEAMCELL02 = 149;

    public const int TEAMCELL03 = 150;

    public const int TEAMCELL04 = 151;

    public const int TEAMCELL05 = 152;

    public const int TEAMCELL06 = 153;

    public const int TEAMCELL07 = 154;

    public const int TEAMCELL08 = 155;

    /// <summary>
    /// TEAMHPBARBASE_1 to _3 at 156 to 158 come before TEAMHPBAR_1 to _3 at 159 to 161 because B
    /// has a lower character code than the underscore, so TEAMHPBAR_n is TEAMHPBARBASE_n plus 3.
    /// </summary>
    public const int TEAMHPBARBASE_1 = 156;

    public const int TEAMHPBARBASE_2 = 157;

    public const int TEAMHPBARBASE_3 = 158;

    public const int TEAMHPBAR_1 = 159;

    public const int TEAMHPBAR_2 = 160;

    public const int TEAMHPBAR_3 = 161;

    public const int TEAMLVFONT1 = 162;

    public const int TEAMLVFONT2 = 163;

    /// <summary>
    /// TEAMSELECTn_m, for n from 1 to 4 and m of 1 or 2, equals 161 plus 2n plus m; TEAMSELECT3_1
    /// is 161 + 6 + 1 = 168.
    /// </summary>
    public const int TEAMSELECT1_1 = 164;

    public const int TEAMSELECT1_2 = 165;

    public const int TEAMSELECT2_1 = 166;

    public const int TEAMSELECT2_2 = 167;

    public const int TEAMSELECT3_1 = 168;

    public const int TEAMSELECT3_2 = 169;

    public const int TEAMSELECT4_1 = 170;

    public const int TEAMSELECT4_2 = 171;

    public const int TEAMSETFONT = 172;

    public const int TEAMSORTBTN1 = 173;

    public const int TEAMSORTBTN2 = 174;

    public const int TEAMTAB1 = 175;

    public const int TEAMTAB2 = 176;

    public const int TEAMTAB3 = 177;

    public const int TEAMTAB4 = 178;

    public const int TEAMWIN1 = 179;

    public const int TEAMWIN2 = 180;

    public const int TEAMWINLINE1 = 181;

    public const int TEAMWINLINE2 = 182;

    public const int TEAMWINLINE3 = 183;

    public const int TEAMWINLINE4 = 184;

    public const int TEAMWINLINE5 = 185;

    public const int UNITRELEASEICON = 186;

    /// <summary>
    /// UNITTYPECELLn_m covers n from 1 to 6 and m from 1 to 4 in 187 to 210 and equals 182 plus 4n
    /// plus m; UNITTYPECELL5_3 gives 182 + 20 + 3 = 205.
    /// </summary>
    public const int UNITTYPECELL1_1 = 187;

    public const int UNITTYPECELL1_2 = 188;

    public const int UNITTYPECELL1_3 = 189;

    public const int UNITTYPECELL1_4 = 190;

    public const int UNITTYPECELL2_1 = 191;

    public const int UNITTYPECELL2_2 = 192;

    public const int UNITTYPECELL2_3 = 193;

    public const int UNITTYPECELL2_4 = 194;

    public const int UNITTYPECELL3_1 = 195;

    public const int UNITTYPECELL3_2 = 196;

    public const int UNITTYPECELL3_3 = 197;

    public const int UNITTYPECELL3_4 = 198;

    public const int UNITTYPECELL4_1 = 199;

    public const int UNITTYPECELL4_2 = 200;

    public const int UNITTYPECELL4_3 = 201;

    public const int UNITTYPECELL4_4 = 202;

    public const int UNITTYPECELL5_1 = 203;

    public const int UNITTYPECELL5_2 = 204;

    public const int UNITTYPECELL5_3 = 205;

    public const int UNITTYPECELL5_4 = 206;

    public const int UNITTYPECELL6_1 = 207;

    public const int UNITTYPECELL6_2 = 208;

    public const int UNITTYPECELL6_3 = 209;

    public const int UNITTYPECELL6_4 = 210;

    /// <summary>
    /// UNITTYPEFONT_1 to _4 follow the last cell name at 211 to 214, because C sorts before F at
    /// the ninth character.
    /// </summary>
    public const int UNITTYPEFONT_1 = 211;

    public const int UNITTYPEFONT_2 = 212;

    public const int UNITTYPEFONT_3 = 213;

    public const int UNITTYPEFONT_4 = 214;

    public const int UNREADYSIGN = 215;

    public const int WINEDGE = 216;

    /// <summary>
    /// WINFRAME is the last name in order and holds 217, one less than the 218 names defined.
    /// </summary>
    public const int WINFRAME = 217;
}

#endregion
