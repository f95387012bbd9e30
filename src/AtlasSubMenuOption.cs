/*
 * Assigns 54 names the values 0 to 53 in character-code order, so each number only marks a sort
 * position within this class.
 */
#region


public class AtlasSubMenuOption
{

    public const int BACKGRADATION = 0;

    public const int HINTFONT = 1;

    public const int HINTLINE1 = 2;

    public const int HINTLINE2 = 3;

    public const int HINTLINE3 = 4;

    public const int LABEL1 = 5;

    public const int LABEL2 = 6;

    public const int LABEL3 = 7;

    public const int LABEL4 = 8;

    public const int OPTIONARROW = 9;

    public const int OPTIONBASEWIN1 = 10;

    public const int OPTIONBASEWIN2 = 11;

    public const int OPTIONBASEWIN3 = 12;

    public const int OPTIONBASEWIN4 = 13;

    public const int OPTIONBASEWIN5 = 14;

    public const int OPTIONGAGE = 15;

    public const int OPTIONLOWBTN = 16;

    public const int OPTIONLOWFONT = 17;

    public const int OPTIONNMLBTN = 18;

    public const int OPTIONNMLFONT = 19;

    public const int OPTIONOFFBTN = 20;

    public const int OPTIONOFFFONT = 21;

    /// <summary>
    /// OPTIONONBTN at 22 follows OPTIONOFFFONT at 21 because F sorts before N at the eighth
    /// character. OPTIONONOFFFRAME1 at 24 follows OPTIONONFONT at 23 because F precedes O at the
    /// ninth character.
    /// </summary>
    public const int OPTIONONBTN = 22;

    public const int OPTIONONFONT = 23;

    public const int OPTIONONOFFFRAME1 = 24;

    public const int OPTIONONOFFFRAME2 = 25;

    public const int OPTIONSLIDER = 26;

    public const int OPTIONSOUNDFONT4 = 27;

    public const int OPTIONSOUNDFONT5 = 28;

    public const int OPTIONSPEEDFONT2 = 29;

    public const int OPTIONSPEEDFONT3 = 30;

    public const int OPTIONSPRPTOFFBTN = 31;

    public const int OPTIONSPRPTOFFFONT = 32;

    public const int OPTIONSPRPTONBTN = 33;

    public const int OPTIONSPRPTONFONT = 34;

    public const int OPTIONTAB1 = 35;

    public const int OPTIONTAB2 = 36;

    /// <summary>
    /// OPTIONTAB2_1 at 37 follows OPTIONTAB2 at 36 because the shorter name is a prefix of the
    /// longer one and so sorts first.
    /// </summary>
    public const int OPTIONTAB2_1 = 37;

    public const int OPTIONTAB2_2 = 38;

    public const int OPTIONTAB3_1 = 39;

    public const int OPTIONTAB3_2 = 40;

    public const int OPTIONTAB4_1 = 41;

    public const int OPTIONTAB4_2 = 42;

    public const int OPTIONTAB5_1 = 43;

    public const int OPTIONTAB5_2 = 44;

    /// <summary>
    /// OPTIOTITLE sorts after every OPTION name and lands at 45, because T follows N at the sixth
    /// character.
    /// </summary>
    public const int OPTIOTITLE = 45;

    public const int SPEEDFONT10 = 46;

    public const int SPEEDFONT15 = 47;

    public const int SPEEDFONT20 = 48;

    public const int SPEEDFONT30 = 49;

    /// <summary>
    /// SPEEDHIGHBTN20 and SPEEDHIGHBTN30 at 50 and 51 come before the SPEEDLOWBTN names at 52 and
    /// 53 because H sorts before L.
    /// </summary>
    public const int SPEEDHIGHBTN20 = 50;

    public const int SPEEDHIGHBTN30 = 51;

    public const int SPEEDLOWBTN10 = 52;

    public const int SPEEDLOWBTN15 = 53;
}

#endregion
