/// <summary>
/// Defines 106 integer constants, 0 through 105, with no gaps: eight toggle sections of thirteen
/// members each, followed by the tab and font names. Every section keeps the same member order, so
/// each name's value is thirteen times its section's position plus a fixed offset, and the sections
/// start at 0, 13, 26, 39, 52, 65, 78 and 91. Inserting a name anywhere but the end shifts every
/// later value. Since const values are compiled into the code that reads them, all such code must
/// be rebuilt after a change.
/// </summary>
public class AeOptionPushSetting {
    /// <summary>
    /// Offsets within a section are LABEL3 0, LABEL2 1, LABEL1 2, FRAMEC 3, FRAMEL 4, FRAMER 5,
    /// ONFONT 6, OFFFONT 7, OFF 8, ON 9, OFFBTN 10, ONBTN 11 and TEXT 12.
    /// </summary>
    public const int ARENARECOVERLABEL3 = 0;
    public const int ARENARECOVERLABEL2 = 1;
    public const int ARENARECOVERLABEL1 = 2;
    public const int ARENARECOVERFRAMEC = 3;
    public const int ARENARECOVERFRAMEL = 4;
    public const int ARENARECOVERFRAMER = 5;
    public const int ARENARECOVERONFONT = 6;
    public const int ARENARECOVEROFFFONT = 7;
    public const int ARENARECOVEROFF = 8;
    public const int ARENARECOVERON = 9;
    public const int ARENARECOVEROFFBTN = 10;
    public const int ARENARECOVERONBTN = 11;
    public const int ARENARECOVERTEXT = 12;
    public const int OBSERVATIONENDLABEL3 = 13;
    public const int OBSERVATIONENDLABEL2 = 14;
    public const int OBSERVATIONENDLABEL1 = 15;
    public const int OBSERVATIONENDFRAMEC = 16;
    public const int OBSERVATIONENDFRAMEL = 17;
    public const int OBSERVATIONENDFRAMER = 18;
    public const int OBSERVATIONENDONFONT = 19;
    public const int OBSERVATIONENDOFFFONT = 20;
    public const int OBSERVATIONENDOFF = 21;
    public const int OBSERVATIONENDON = 22;
    public const int OBSERVATIONENDOFFBTN = 23;
    public const int OBSERVATIONENDONBTN = 24;
    public const int OBSERVATIONENDTEXT = 25;
    /// <summary>
    /// GGREPAIREND is the third section and spans 26 to 38.
    /// </summary>
    public const int GGREPAIRENDLABEL3 = 26;
    public const int GGREPAIRENDLABEL2 = 27;
    public const int GGREPAIRENDLABEL1 = 28;
    public const int GGREPAIRENDFRAMEC = 29;
    public const int GGREPAIRENDFRAMEL = 30;
    public const int GGREPAIRENDFRAMER = 31;
    public const int GGREPAIRENDONFONT = 32;
    public const int GGREPAIRENDOFFFONT = 33;
    public const int GGREPAIRENDOFF = 34;
    public const int GGREPAIRENDON = 35;
    public const int GGREPAIRENDOFFBTN = 36;
    public const int GGREPAIRENDONBTN = 37;
    public const int GGREPAIRENDTEXT = 38;
    public const int PROBEENDLABEL3 = 39;
    public const int PROBEENDLABEL2 = 40;
    public const int PROBEENDLABEL1 = 41;
    public const int PROBEENDFRAMEC = 42;
    public const int PROBEENDFRAMEL = 43;
    public const int PROBEENDFRAMER = 44;
    public const int PROBEENDONFONT = 45;
    public const int PROBEENDOFFFONT = 46;
    public const int PROBEENDOFF = 47;
    public const int PROBEENDON = 48;
    public const int PROBEENDOFFBTN = 49;
    public const int PROBEENDONBTN = 50;
    public const int PROBEENDTEXT = 51;
    public const int GACHALABEL3 = 52;
    public const int GACHALABEL2 = 53;
    public const int GACHALABEL1 = 54;
    public const int GACHAFRAMEC = 55;
    public const int GACHAFRAMEL = 56;
    public const int GACHAFRAMER = 57;
    public const int GACHAONFONT = 58;
    public const int GACHAOFFFONT = 59;
    public const int GACHAOFF = 60;
    public const int GACHAON = 61;
    public const int GACHAOFFBTN = 62;
    public const int GACHAONBTN = 63;
    public const int GACHATEXT = 64;
    public const int INSTANTLABEL3 = 65;
    public const int INSTANTLABEL2 = 66;
    public const int INSTANTLABEL1 = 67;
    public const int INSTANTFRAMEC = 68;
    public const int INSTANTFRAMEL = 69;
    public const int INSTANTFRAMER = 70;
    public const int INSTANTONFONT = 71;
    public const int INSTANTOFFFONT = 72;
    public const int INSTANTOFF = 73;
    public const int INSTANTON = 74;
    public const int INSTANTOFFBTN = 75;
    public const int INSTANTONBTN = 76;
    public const int INSTANTTEXT = 77;
    /// <summary>
    /// EVENT is the seventh section, so it starts at 6 times 13, or 78, and EVENTON is 78 plus 9,
    /// or 87.
    /// </summary>
    public const int EVENTLABEL3 = 78;
    public const int EVENTLABEL2 = 79;
    public const int EVENTLABEL1 = 80;
    public const int EVENTFRAMEC = 81;
    public const int EVENTFRAMEL = 82;
    public const int EVENTFRAMER = 83;
    public const int EVENTONFONT = 84;
    public const int EVENTOFFFONT = 85;
    public const int EVENTOFF = 86;
    public const int EVENTON = 87;
    public const int EVENTOFFBTN = 88;
    public const int EVENTONBTN = 89;
    public const int EVENTTEXT = 90;
    /// <summary>
    /// ANNOUNCE is the last section (91 to 103), so a ninth section added after it would start at
    /// 104 and push the tab and font names up by thirteen.
    /// </summary>
    public const int ANNOUNCELABEL3 = 91;
    public const int ANNOUNCELABEL2 = 92;
    public const int ANNOUNCELABEL1 = 93;
    public const int ANNOUNCEFRAMEC = 94;
    public const int ANNOUNCEFRAMEL = 95;
    public const int ANNOUNCEFRAMER = 96;
    public const int ANNOUNCEONFONT = 97;
    public const int ANNOUNCEOFFFONT = 98;
    public const int ANNOUNCEOFF = 99;
    public const int ANNOUNCEON = 100;
    public const int ANNOUNCEOFFBTN = 101;
    public const int ANNOUNCEONBTN = 102;
    public const int ANNOUNCETEXT = 103;
    /// <summary>
    /// PUSHTAB sits at 8 times 13, or 104, right after the last section; this differs from PUSHTAB
    /// in AeOptionBase, which is 14.
    /// </summary>
    public const int PUSHTAB = 104;
    public const int PUSHFONT = 105;
}
