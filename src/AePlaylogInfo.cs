/// <summary>
/// Defines 151 integer constants, 0 through 150, with no gaps, in runs of related names. Most runs
/// repeat one member order, so a value can be worked out from its run's start, but run lengths
/// differ. MVP and DAMAGE have seven members, the count runs six, and each resource and star badge
/// entry five. Numbered suffixes mostly count down as values rise. Several names, such as
/// BATTLEFONT, also exist in other classes with other values.
/// </summary>
public class AePlaylogInfo {
    /// <summary>
    /// The user ranking run fills 0 to 27: three labels, then four six-member sets numbered 6 down
    /// to 1, then one font.
    /// </summary>
    public const int USERANKINGLABEL3 = 0;
    public const int USERANKINGLABEL2 = 1;
    public const int USERANKINGLABEL1 = 2;
    /// <summary>
    /// Within each set the value falls as the suffix rises. RANKFONTn is 9 minus n, USERANKINGn 15
    /// minus n, USERANKINGSGn 21 minus n and USERANKINGUNITn 27 minus n, so USERANKINGUNIT1 is 26.
    /// </summary>
    public const int USERANKINGRANKFONT6 = 3;
    public const int USERANKINGRANKFONT5 = 4;
    public const int USERANKINGRANKFONT4 = 5;
    public const int USERANKINGRANKFONT3 = 6;
    public const int USERANKINGRANKFONT2 = 7;
    public const int USERANKINGRANKFONT1 = 8;
    public const int USERANKING6 = 9;
    public const int USERANKING5 = 10;
    public const int USERANKING4 = 11;
    public const int USERANKING3 = 12;
    public const int USERANKING2 = 13;
    public const int USERANKING1 = 14;
    public const int USERANKINGSG6 = 15;
    public const int USERANKINGSG5 = 16;
    public const int USERANKINGSG4 = 17;
    public const int USERANKINGSG3 = 18;
    public const int USERANKINGSG2 = 19;
    public const int USERANKINGSG1 = 20;
    public const int USERANKINGUNIT6 = 21;
    public const int USERANKINGUNIT5 = 22;
    public const int USERANKINGUNIT4 = 23;
    public const int USERANKINGUNIT3 = 24;
    public const int USERANKINGUNIT2 = 25;
    public const int USERANKINGUNIT1 = 26;
    public const int USERANKINGFONT = 27;
    /// <summary>
    /// MVP and DAMAGE share a seven-member order (LABEL3, LABEL2, LABEL1, value, SG, UNIT, FONT)
    /// and start at 28 and 35.
    /// </summary>
    public const int MVPLABEL3 = 28;
    public const int MVPLABEL2 = 29;
    public const int MVPLABEL1 = 30;
    public const int MVP = 31;
    public const int MVPSG = 32;
    public const int MVPUNIT = 33;
    public const int MVPFONT = 34;
    public const int DAMAGELABEL3 = 35;
    public const int DAMAGELABEL2 = 36;
    public const int DAMAGELABEL1 = 37;
    public const int DAMAGE = 38;
    public const int DAMAGESG = 39;
    public const int DAMAGEUNIT = 40;
    public const int DAMAGEFONT = 41;
    /// <summary>
    /// Six count runs without an SG member follow, starting at 42, 48, 54, 60, 66 and 72. The plain
    /// name is the start plus 3, so BATTLEWIN is 63.
    /// </summary>
    public const int TOTALLOGINLABEL3 = 42;
    public const int TOTALLOGINLABEL2 = 43;
    public const int TOTALLOGINLABEL1 = 44;
    public const int TOTALLOGIN = 45;
    public const int TOTALLOGINUNIT = 46;
    public const int TOTALLOGINFONT = 47;
    public const int CONTINUELOGINLABEL3 = 48;
    public const int CONTINUELOGINLABEL2 = 49;
    public const int CONTINUELOGINLABEL1 = 50;
    public const int CONTINUELOGIN = 51;
    public const int CONTINUELOGINUNIT = 52;
    public const int CONTINUELOGINFONT = 53;
    public const int MISSIONLABEL3 = 54;
    public const int MISSIONLABEL2 = 55;
    public const int MISSIONLABEL1 = 56;
    public const int MISSION = 57;
    public const int MISSIONUNIT = 58;
    public const int MISSIONFONT = 59;
    public const int BATTLEWINLABEL3 = 60;
    public const int BATTLEWINLABEL2 = 61;
    public const int BATTLEWINLABEL1 = 62;
    public const int BATTLEWIN = 63;
    public const int BATTLEWINUNIT = 64;
    public const int BATTLEWINFONT = 65;
    public const int SALLYLABEL3 = 66;
    public const int SALLYLABEL2 = 67;
    public const int SALLYLABEL1 = 68;
    public const int SALLY = 69;
    public const int SALLYUNIT = 70;
    public const int SALLYFONT = 71;
    public const int BATTLELABEL3 = 72;
    public const int BATTLELABEL2 = 73;
    public const int BATTLELABEL1 = 74;
    public const int BATTLE = 75;
    public const int BATTLEUNIT = 76;
    public const int BATTLEFONT = 77;
    /// <summary>
    /// Each resource is LABEL2, LABEL1, ICON, value, FONT, starting at 78, 83, 88 and 93, so
    /// RAREMETAL is 93 plus 3, or 96. The shared resource labels and font follow at 98 to 101.
    /// </summary>
    public const int NANOMACHINELABEL2 = 78;
    public const int NANOMACHINELABEL1 = 79;
    public const int ICONNANOMACHINE = 80;
    public const int NANOMACHINE = 81;
    public const int NANOMACHINEFONT = 82;
    public const int GRAVITONLABEL2 = 83;
    public const int GRAVITONLABEL1 = 84;
    public const int ICONGRAVITON = 85;
    public const int GRAVITON = 86;
    public const int GRAVITONFONT = 87;
    public const int PHOTONLABEL2 = 88;
    public const int PHOTONLABEL1 = 89;
    public const int ICONPHOTON = 90;
    public const int PHOTON = 91;
    public const int PHOTONFONT = 92;
    public const int RAREMETALLABEL2 = 93;
    public const int RAREMETALLABEL1 = 94;
    public const int ICONRAREMETAL = 95;
    public const int RAREMETAL = 96;
    public const int RAREMETALFONT = 97;
    public const int RESOURCELABEL3 = 98;
    public const int RESOURCELABEL2 = 99;
    public const int RESOURCELABEL1 = 100;
    public const int RESOURCEFONT = 101;
    /// <summary>
    /// The second hint set uses HINTLINE10 down to HINTLINE6, so its names stay apart from the
    /// first set's HINTLINE5 to HINTLINE1 at 124 to 128.
    /// </summary>
    public const int HINTFONT2 = 102;
    public const int HINTLINE10 = 103;
    public const int HINTLINE9 = 104;
    public const int HINTLINE8 = 105;
    public const int HINTLINE7 = 106;
    public const int HINTLINE6 = 107;
    public const int HINTTEXT2 = 108;
    /// <summary>
    /// The two star badge entries share the order LABEL2, LABEL1, value, UNIT, FONT, and start at
    /// 109 and 114.
    /// </summary>
    public const int STARBADGEBUYLABEL2 = 109;
    public const int STARBADGEBUYLABEL1 = 110;
    public const int STARBADGEBUY = 111;
    public const int STARBADGEBUYUNIT = 112;
    public const int STARBADGEBUYFONT = 113;
    public const int STARBADGEFREELABEL2 = 114;
    public const int STARBADGEFREELABEL1 = 115;
    public const int STARBADGEFREE = 116;
    public const int STARBADGEFREEUNIT = 117;
    public const int STARBADGEFREEFONT = 118;
    public const int STARBADGELABEL3 = 119;
    public const int STARBADGELABEL2 = 120;
    public const int STARBADGELABEL1 = 121;
    public const int STARBADGEFONT = 122;
    public const int HINTFONT = 123;
    public const int HINTLINE5 = 124;
    public const int HINTLINE4 = 125;
    public const int HINTLINE3 = 126;
    public const int HINTLINE2 = 127;
    public const int HINTLINE1 = 128;
    public const int HINTTEXT = 129;
    public const int EXP = 130;
    public const int EXP2 = 131;
    public const int EXPNEXTFONT = 132;
    public const int EXPFRAME = 133;
    public const int EXPBAR = 134;
    public const int LV = 135;
    public const int LVFONT = 136;
    /// <summary>
    /// LINEn equals 149 minus n, so LINE12 is 137 and LINE1 is 148.
    /// </summary>
    public const int LINE12 = 137;
    public const int LINE11 = 138;
    public const int LINE10 = 139;
    public const int LINE9 = 140;
    public const int LINE8 = 141;
    public const int LINE7 = 142;
    public const int LINE6 = 143;
    public const int LINE5 = 144;
    public const int LINE4 = 145;
    public const int LINE3 = 146;
    public const int LINE2 = 147;
    public const int LINE1 = 148;
    /// <summary>
    /// CHANGEBTN and USERNAME close the range at 149 and 150, so a name added after them would take
    /// 151.
    /// </summary>
    public const int CHANGEBTN = 149;
    public const int USERNAME = 150;
}
