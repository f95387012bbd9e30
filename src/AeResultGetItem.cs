/// <summary>
/// Names 91 consecutive indices, 0 to 90. Base, gradation and eight outlines take 0 to 9, index
/// bases and fonts take 10 to 18, and FONTM and FONTL take 19 to 23. INSIDELINEn is n + 23, up to
/// 40. GETITEMBASEn_1 is 39 + 2n with _2 one higher, for example GETITEMBASE3_1 at 45. GETGGn_1 is
/// 59 + 2n, and ALLCREDIT and GETCREDIT are 67 and 68. After that, GETGGn is 68 + n, BONUSGGn is 71
/// + n, GETITEMn is 74 + n, and BONUSITEMn is 84 + n, ending at 90.
/// </summary>
public class AeResultGetItem
{
    public const int BASE = 0;
    public const int GRADATION = 1;
    public const int BASEOUTLINEB = 2;
    public const int BASEOUTLINEBR = 3;
    public const int BASEOUTLINER = 4;
    public const int BASEOUTLINEBL = 5;
    public const int BASEOUTLINEL = 6;
    public const int BASEOUTLINETL = 7;
    public const int BASEOUTLINETR = 8;
    public const int BASEOUTLINET = 9;
    public const int INDEXBASE3 = 10;
    public const int INDEXBASE2 = 11;
    public const int INDEXBASE1 = 12;
    public const int INDEXFONTS3 = 13;
    public const int INDEXFONT3 = 14;
    public const int INDEXFONTS2 = 15;
    public const int INDEXFONT2 = 16;
    public const int INDEXFONTS1 = 17;
    public const int INDEXFONT1 = 18;
    public const int FONTM07 = 19;
    public const int FONTM08 = 20;
    public const int FONTM10 = 21;
    public const int FONTM11 = 22;
    public const int FONTL01 = 23;
    public const int INSIDELINE1 = 24;
    public const int INSIDELINE2 = 25;
    public const int INSIDELINE3 = 26;
    public const int INSIDELINE4 = 27;
    public const int INSIDELINE5 = 28;
    public const int INSIDELINE6 = 29;
    public const int INSIDELINE7 = 30;
    public const int INSIDELINE8 = 31;
    public const int INSIDELINE9 = 32;
    public const int INSIDELINE10 = 33;
    public const int INSIDELINE11 = 34;
    public const int INSIDELINE12 = 35;
    public const int INSIDELINE13 = 36;
    public const int INSIDELINE14 = 37;
    public const int INSIDELINE15 = 38;
    public const int INSIDELINE16 = 39;
    public const int INSIDELINE17 = 40;
    public const int GETITEMBASE1_1 = 41;
    public const int GETITEMBASE1_2 = 42;
    public const int GETITEMBASE2_1 = 43;
    public const int GETITEMBASE2_2 = 44;
    public const int GETITEMBASE3_1 = 45;
    public const int GETITEMBASE3_2 = 46;
    public const int GETITEMBASE4_1 = 47;
    public const int GETITEMBASE4_2 = 48;
    public const int GETITEMBASE5_1 = 49;
    public const int GETITEMBASE5_2 = 50;
    public const int GETITEMBASE6_1 = 51;
    public const int GETITEMBASE6_2 = 52;
    public const int GETITEMBASE7_1 = 53;
    public const int GETITEMBASE7_2 = 54;
    public const int GETITEMBASE8_1 = 55;
    public const int GETITEMBASE8_2 = 56;
    public const int GETITEMBASE9_1 = 57;
    public const int GETITEMBASE9_2 = 58;
    public const int GETITEMBASE10_1 = 59;
    public const int GETITEMBASE10_2 = 60;
    public const int GETGG1_1 = 61;
    public const int GETGG1_2 = 62;
    public const int GETGG2_1 = 63;
    public const int GETGG2_2 = 64;
    public const int GETGG3_1 = 65;
    public const int GETGG3_2 = 66;
    public const int ALLCREDIT = 67;
    public const int GETCREDIT = 68;
    public const int GETGG1 = 69;
    public const int GETGG2 = 70;
    public const int GETGG3 = 71;
    public const int BONUSGG1 = 72;
    public const int BONUSGG2 = 73;
    public const int BONUSGG3 = 74;
    public const int GETITEM1 = 75;
    public const int GETITEM2 = 76;
    public const int GETITEM3 = 77;
    public const int GETITEM4 = 78;
    public const int GETITEM5 = 79;
    public const int GETITEM6 = 80;
    public const int GETITEM7 = 81;
    public const int GETITEM8 = 82;
    public const int GETITEM9 = 83;
    public const int GETITEM10 = 84;
    public const int BONUSITEM1 = 85;
    public const int BONUSITEM2 = 86;
    public const int BONUSITEM3 = 87;
    public const int BONUSITEM4 = 88;
    public const int BONUSITEM5 = 89;
    public const int BONUSITEM6 = 90;
}
