/// <summary>
/// Defines int constants numbered 0 to 87 with no gaps or repeats, again in the ordinal character
/// order of their names. Many names match those in AtlasFactoryArmsBuild but carry other numbers,
/// because entries such as ARMSGAUGE and ARMSREMODELING1 sort in ahead of them and push later names
/// down; ARMSTYPEICON1 is 3 here against 0 there.
/// </summary>
public class AtlasFactoryArmsRemodel {

	public const int ARMSGAUGE = 0;
	public const int ARMSREMODELING1 = 1;
	public const int ARMSREMODELING2 = 2;
	public const int ARMSTYPEICON1 = 3;
	public const int ARMSTYPEICON2 = 4;
	public const int ARMSTYPEICON3 = 5;
	public const int ARMSWINL1 = 6;
	public const int ARMSWINL2 = 7;
	public const int ARMSWINL3 = 8;
	public const int ARMSWINL4 = 9;
	public const int ARMSWINL5 = 10;
	public const int ARMSWINL6 = 11;
	public const int ARMSWINL7 = 12;
	public const int ARMSWINLLINE1 = 13;
	public const int ARMSWINLLINE2 = 14;
	public const int ARMSWINLLINE3 = 15;
	public const int ARMSWINLLINE4 = 16;
	public const int ARMSWINLLINE5 = 17;
	public const int ARMSWINR1 = 18;
	public const int ARMSWINR2 = 19;
	public const int ARMSWINR3 = 20;
	public const int ARMSWINR4 = 21;
	public const int ARMSWINR5 = 22;
	public const int ARMSWINR6 = 23;
	public const int ARMSWINR7 = 24;
	public const int ARMSWINRLINE1 = 25;
	public const int ARMSWINRLINE2 = 26;
	public const int ARMSWINRLINE3 = 27;
	public const int ARMSWINRLINE4 = 28;
	public const int ARMSWINRLINE5 = 29;
	public const int ATTRIBUTEICON_1 = 30;
	public const int ATTRIBUTEICON_2 = 31;
	public const int ATTRIBUTEICON_3 = 32;
	public const int ATTRIBUTEICON_4 = 33;
	public const int BACKBLACK = 34;
	public const int BASECHANGEBTN1 = 35;
	public const int BASECHANGEBTN2 = 36;
	public const int BASESELECTBTN1 = 37;
	public const int BASESELECTBTN2 = 38;
	public const int BASESELECTFONT1 = 39;
	public const int BASESELECTFONT2 = 40;
	/// <summary>
	/// BUILDRESULT_K2 sits between BUILDRESULT_K (41) and BUILDRESULT_R (43) because a name sorts
	/// directly after any name that is its prefix; PLUS and PLUSMARK (69, 70) follow the same rule.
	/// </summary>
	public const int BUILDRESULT_K = 41;
	public const int BUILDRESULT_K2 = 42;
	public const int BUILDRESULT_R = 43;
	public const int BUILDRESULT_Z = 44;
	public const int CHANGEBTN = 45;
	public const int COMPANYLOGO_1 = 46;
	public const int COMPANYLOGO_2 = 47;
	public const int COMPANYLOGO_3 = 48;
	public const int COST_GRAVITON = 49;
	public const int COST_NANOMACHINE = 50;
	public const int COST_PHOTON = 51;
	public const int COST_RAREMETAL = 52;
	public const int CREDITICON = 53;
	public const int CREDITWIN1 = 54;
	public const int CREDITWIN2 = 55;
	public const int CREDITWIN3 = 56;
	/// <summary>
	/// DPSFONT1 and DPSFONT2 take 57 and 58, where AtlasFactoryArmsBuild has a single DPSFONT at
	/// 52.
	/// </summary>
	public const int DPSFONT1 = 57;
	public const int DPSFONT2 = 58;
	public const int ELECTRONFONT = 59;
	public const int HINT1 = 60;
	public const int HINT2 = 61;
	public const int HINT3 = 62;
	public const int LISTRARITYSTAR1 = 63;
	public const int LISTRARITYSTAR2 = 64;
	public const int LISTRARITYSTAR3 = 65;
	public const int MATERIALWIN = 66;
	public const int NEXTBTN = 67;
	public const int NONEMARK = 68;
	public const int PLUS = 69;
	public const int PLUSMARK = 70;
	public const int PROBESIGN = 71;
	public const int RANGEICON_1 = 72;
	public const int RANGEICON_2 = 73;
	public const int RANGEICON_3 = 74;
	public const int RANKUPBTN1_1 = 75;
	public const int RANKUPBTN1_2 = 76;
	public const int RANKUPBTN2_1 = 77;
	public const int RANKUPBTN2_2 = 78;
	public const int SHIELDFONT = 79;
	public const int SKILLGAUGE = 80;
	public const int SKILLREMODELING1 = 81;
	public const int SKILLREMODELING2 = 82;
	/// <summary>
	/// SKILREMODELINGFONT1 (83) comes after SKILLREMODELING2 (82) because 'R' sorts after 'L' at
	/// the fifth character.
	/// </summary>
	public const int SKILREMODELINGFONT1 = 83;
	public const int SKILREMODELINGFONT2 = 84;
	public const int STARTBTNFONT1 = 85;
	public const int STARTBTNFONT2 = 86;
	/// <summary>
	/// STARTBTNFONT3 at 87 is the highest value; this class has three STARTBTNFONT entries against
	/// seven in AtlasFactoryArmsBuild.
	/// </summary>
	public const int STARTBTNFONT3 = 87;
}
