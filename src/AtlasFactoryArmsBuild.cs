/// <summary>
/// Defines named int constants numbered 0 to 100 with no gaps or repeats, and nothing else: the
/// class has no fields, methods or state. Each const is implicitly static, so callers read
/// AtlasFactoryArmsBuild.NAME without an instance. The numbers follow the ordinal character order
/// of the names rather than any grouping by meaning, so digits sort before letters and '_' sorts
/// after them. Being const, every value is copied into calling code at compile time, so a changed
/// number reaches other assemblies only after they are rebuilt.
/// </summary>
public class AtlasFactoryArmsBuild {

	public const int ARMSTYPEICON1 = 0;
	public const int ARMSTYPEICON2 = 1;
	/// <summary>
	/// ARMSWINL1 to ARMSWINL7 run 2 to 8 and ARMSWINLLINE1 to ARMSWINLLINE5 run 9 to 13 because '7'
	/// sorts before 'L'; ARMSWINL1 + n reaches the next numbered name only for n up to 6.
	/// </summary>
	public const int ARMSWINL1 = 2;
	public const int ARMSWINL2 = 3;
	public const int ARMSWINL3 = 4;
	public const int ARMSWINL4 = 5;
	public const int ARMSWINL5 = 6;
	public const int ARMSWINL6 = 7;
	public const int ARMSWINL7 = 8;
	public const int ARMSWINLLINE1 = 9;
	public const int ARMSWINLLINE2 = 10;
	public const int ARMSWINLLINE3 = 11;
	public const int ARMSWINLLINE4 = 12;
	public const int ARMSWINLLINE5 = 13;
    /// <summary>
    /// The R names repeat the L layout 12 higher: ARMSWINR1 is 14 against ARMSWINL1 at 2, and
    /// ARMSWINRLINE5 is 25 against ARMSWINLLINE5 at 13.
    /// </summary>
    public const int ARMSWINR1 = 14;
    public const int ARMSWINR2 = 15;
    public const int ARMSWINR3 = 16;
    public const int ARMSWINR4 = 17;
    public const int ARMSWINR5 = 18;
    public const int ARMSWINR6 = 19;
    public const int ARMSWINR7 = 20;
    public const int ARMSWINRLINE1 = 21;
    public const int ARMSWINRLINE2 = 22;
    public const int ARMSWINRLINE3 = 23;
    public const int ARMSWINRLINE4 = 24;
    public const int ARMSWINRLINE5 = 25;
    public const int ARROWMARKS = 26;
    public const int ATTRIBUTEICON_1 = 27;
    public const int ATTRIBUTEICON_2 = 28;
    public const int ATTRIBUTEICON_3 = 29;
    public const int ATTRIBUTEICON_4 = 30;
    /// <summary>
    /// BACKBLACK is 31 here but 34 in AtlasFactoryArmsRemodel and 0 in AtlasFactoryRepairDock, so a
    /// value taken from one class does not match a same-named entry in another.
    /// </summary>
    public const int BACKBLACK = 31;
    public const int BASECHANGEBTN1 = 32;
    public const int BASECHANGEBTN2 = 33;
    public const int BASESELECTBTN1 = 34;
    public const int BASESELECTBTN2 = 35;
    public const int BASESELECTFONT1 = 36;
    public const int BASESELECTFONT2 = 37;
    public const int BASESELECTFONT3 = 38;
    public const int BUILDRESULT_K = 39;
    public const int BUILDRESULT_R = 40;
    public const int BUILDRESULT_S = 41;
    public const int BUILDRESULT_Z = 42;
    public const int CHANGEBTN = 43;
    public const int COMPANYLOGO_1 = 44;
    public const int COMPANYLOGO_2 = 45;
    public const int COMPANYLOGO_3 = 46;
    public const int COST_GRAVITON = 47;
    public const int COST_NANOMACHINE = 48;
    public const int COST_PHOTON = 49;
    public const int COST_RAREMETAL = 50;
    public const int CREDITICON = 51;
    public const int DPSFONT = 52;
    public const int ELECTRONFONT = 53;
    public const int HINT1 = 54;
    public const int HINT2 = 55;
    public const int HINT3 = 56;
    public const int ITEMICONFRAME = 57;
    public const int LISTRARITYSTAR1 = 58;
    public const int LISTRARITYSTAR2 = 59;
    public const int LISTRARITYSTAR3 = 60;
    public const int MATERIALWIN = 61;
    public const int NEXTBTN = 62;
    public const int NONEMARK = 63;
    public const int PLUSMARK = 64;
    public const int PROBESIGN = 65;
    public const int RANGEICON_1 = 66;
    public const int RANGEICON_2 = 67;
    public const int RANGEICON_3 = 68;
    public const int RANKUPBTN1_1 = 69;
    public const int RANKUPBTN1_2 = 70;
    public const int RANKUPBTN2_1 = 71;
    public const int RANKUPBTN2_2 = 72;
    /// <summary>
    /// RANKUPRESULT_EF to RANKUPRESULT_U are 73 to 79 here and 36 to 42 in AtlasFactoryRoboRankUp,
    /// with the seven names in the same relative order in both.
    /// </summary>
    public const int RANKUPRESULT_EF = 73;
    public const int RANKUPRESULT_K = 74;
    public const int RANKUPRESULT_N = 75;
    public const int RANKUPRESULT_P = 76;
    public const int RANKUPRESULT_R = 77;
    public const int RANKUPRESULT_T = 78;
    public const int RANKUPRESULT_U = 79;
    public const int SHIELDFONT = 80;
    /// <summary>
    /// SLASHMARKG is 81 and precedes SLASHMARK_1 at 82 because 'G' has a lower character code than
    /// '_'.
    /// </summary>
    public const int SLASHMARKG = 81;
    public const int SLASHMARK_1 = 82;
    public const int SLASHMARK_2 = 83;
    public const int STARTBTNFONT1 = 84;
    public const int STARTBTNFONT2 = 85;
    public const int STARTBTNFONT3 = 86;
    public const int STARTBTNFONT4 = 87;
    public const int STARTBTNFONT5 = 88;
    public const int STARTBTNFONT6 = 89;
    public const int STARTBTNFONT7 = 90;
    public const int STARTOFFBTNFONT1 = 91;
    public const int STARTOFFBTNFONT2 = 92;
    public const int STARTOFFBTNFONT3 = 93;
    public const int VERUPRESULT_D = 94;
    public const int VERUPRESULT_E = 95;
    public const int VERUPRESULT_P = 96;
    public const int VERUPRESULT_R = 97;
    public const int VERUPRESULT_T = 98;
    public const int VERUPRESULT_U = 99;
    /// <summary>
    /// VERUPRESULT_V at 100 is the highest value, so the class spans 101 names.
    /// </summary>
    public const int VERUPRESULT_V = 100;
}
