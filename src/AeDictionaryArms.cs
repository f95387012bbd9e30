/// <summary>
/// Names sixty distinct int constants from 0 through 59. Numbered groups mostly run in descending
/// name order, so a name with a higher number gets a lower value. RANK1 to RANK8 close the range.
/// </summary>
public class AeDictionaryArms {
	public const int BASE = 0;
	public const int GRADATION = 1;
	public const int LINEB = 2;
	public const int LINEL = 3;
	public const int LINER = 4;
	public const int LINET = 5;
	public const int TITLELINE = 6;
	/// <summary>
	/// Slot n of each six-slot row maps by formula: ITEMICONFRAMEn = 13 - n, ITEMICONn = 19 - n and
	/// NEED_NUMn = 25 - n. For n = 1 the values are 12, 18 and 24.
	/// </summary>
	public const int ITEMICONFRAME6 = 7;
	public const int ITEMICONFRAME5 = 8;
	public const int ITEMICONFRAME4 = 9;
	public const int ITEMICONFRAME3 = 10;
	public const int ITEMICONFRAME2 = 11;
	public const int ITEMICONFRAME1 = 12;
	public const int ITEMICON6 = 13;
	public const int ITEMICON5 = 14;
	public const int ITEMICON4 = 15;
	public const int ITEMICON3 = 16;
	public const int ITEMICON2 = 17;
	public const int ITEMICON1 = 18;
	public const int NEED_NUM6 = 19;
	public const int NEED_NUM5 = 20;
	public const int NEED_NUM4 = 21;
	public const int NEED_NUM3 = 22;
	public const int NEED_NUM2 = 23;
	public const int NEED_NUM1 = 24;
	public const int SKILLLINE1_5 = 25;
	public const int SKILLLINE1_3 = 26;
	public const int SKILLLINE1_2 = 27;
	public const int SKILLLINE1_1 = 28;
	public const int MATERIALFONT2 = 29;
	public const int MATERIALFONT1 = 30;
	public const int MATERIALARMS = 31;
	public const int LABEL2_3 = 32;
	public const int LABEL2_2 = 33;
	public const int LABEL2_1 = 34;
	public const int LABELFONT2 = 35;
	public const int DETAILTEXT = 36;
	public const int LABEL1_3 = 37;
	public const int LABEL1_2 = 38;
	public const int LABEL1_1 = 39;
	public const int LABELFONT1 = 40;
	public const int COMPANYLOGO = 41;
	/// <summary>
	/// BASEPATTERN1_n equals 47 - n, so 1_5 is 42 and 1_1 is 46.
	/// </summary>
	public const int BASEPATTERN1_5 = 42;
	public const int BASEPATTERN1_4 = 43;
	public const int BASEPATTERN1_3 = 44;
	public const int BASEPATTERN1_2 = 45;
	public const int BASEPATTERN1_1 = 46;
	public const int ARMS = 47;
	public const int ROTATIONICON = 48;
	public const int ARMSNAME = 49;
	public const int ARMSSUB = 50;
	public const int ARMSMAIN = 51;
	/// <summary>
	/// RANKn equals 51 + n, so RANK1 is 52 and RANK8 is 59, the highest value in the class.
	/// </summary>
	public const int RANK1 = 52;
	public const int RANK2 = 53;
	public const int RANK3 = 54;
	public const int RANK4 = 55;
	public const int RANK5 = 56;
	public const int RANK6 = 57;
	public const int RANK7 = 58;
	public const int RANK8 = 59;
}
