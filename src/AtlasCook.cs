/// <summary>
/// アトラスリスト情報クラス
/// </summary>
public class AtlasCook
{
	/// <summary>
	/// Values run from 0 to 85 with no gaps in ordinal name order, 86 entries in all. The same name
	/// may hold another number in a different atlas class; LISTNEWMARK1 is 56 here and 64 in
	/// AtlasCommonList.
	/// </summary>
	public const int BGBLACK = 0;
	public const int BGWHITE = 1;
	public const int COOKCIRCLE1 = 2;
	public const int COOKCIRCLE2 = 3;
	/// <summary>
	/// COOKCOMPLETEA, B and C each hold 01 and 02 in turn from 4, so letter index i (A = 0) and
	/// suffix n give 4 + 2 × i + (n - 1); COOKCOMPLETEC02 is 4 + 4 + 1 = 9.
	/// </summary>
	public const int COOKCOMPLETEA01 = 4;
	public const int COOKCOMPLETEA02 = 5;
	public const int COOKCOMPLETEB01 = 6;
	public const int COOKCOMPLETEB02 = 7;
	public const int COOKCOMPLETEC01 = 8;
	public const int COOKCOMPLETEC02 = 9;
	public const int COOKCONFIRM = 10;
	public const int COOKCONFIRMGRAY = 11;
	public const int COOKFLOWER1 = 12;
	public const int COOKFLOWER2 = 13;
	public const int COOKFLOWER3 = 14;
	public const int COOKFLOWER4 = 15;
	/// <summary>
	/// COOKFRAME1 to COOKFRAME8 are 16 to 23, so COOKFRAME1 + (n - 1) gives frame n; n = 8 yields
	/// 23.
	/// </summary>
	public const int COOKFRAME1 = 16;
	public const int COOKFRAME2 = 17;
	public const int COOKFRAME3 = 18;
	public const int COOKFRAME4 = 19;
	public const int COOKFRAME5 = 20;
	public const int COOKFRAME6 = 21;
	public const int COOKFRAME7 = 22;
	public const int COOKFRAME8 = 23;
	public const int COOKFRAMEFONT1 = 24;
	public const int COOKFRAMEFONT2 = 25;
	public const int COOKGIRLSCHANGE = 26;
	public const int COOKNEEDFOODS = 27;
	public const int COOKNEWBG = 28;
	public const int COOKNEWEF = 29;
	public const int COOKNEWFONT = 30;
	public const int COOKNEWLINE = 31;
	public const int COOKOK = 32;
	public const int COOKPICK = 33;
	public const int COOKRECOVERY = 34;
	public const int COOKSELECT = 35;
	public const int COOKSHINE = 36;
	public const int DECISIONBUTTON1 = 37;
	public const int DECISIONBUTTON2 = 38;
	public const int DECISIONGRAY1 = 39;
	public const int DECISIONGRAY2 = 40;
	public const int EF1 = 41;
	public const int EF2 = 42;
	public const int HINT1 = 43;
	public const int HINT2 = 44;
	public const int HINT3 = 45;
	public const int HINTBASE = 46;
	public const int ICONCOUNTFRAME = 47;
	public const int ICONFRAME01 = 48;
	public const int ICONFRAMEBLACK = 49;
	/// <summary>
	/// LISTFRAME01 to LISTFRAME06 are 50 to 55, so the two-digit suffix n maps to 49 + n;
	/// LISTFRAME04 is 53.
	/// </summary>
	public const int LISTFRAME01 = 50;
	public const int LISTFRAME02 = 51;
	public const int LISTFRAME03 = 52;
	public const int LISTFRAME04 = 53;
	public const int LISTFRAME05 = 54;
	public const int LISTFRAME06 = 55;
	public const int LISTNEWMARK1 = 56;
	public const int MESWIN1 = 57;
	public const int MESWIN2 = 58;
	public const int QUESTION = 59;
	public const int STARPARTICLE02 = 60;
	public const int WINDOWBG = 61;
	/// <summary>
	/// WINDOWFRAME01 to WINDOWFRAME24 run 62 to 85 with no break, so suffix n maps to 61 + n.
	/// WINDOWFRAME10 is 71, and WINDOWFRAME24 is the last value in the class.
	/// </summary>
	public const int WINDOWFRAME01 = 62;
	public const int WINDOWFRAME02 = 63;
	public const int WINDOWFRAME03 = 64;
	public const int WINDOWFRAME04 = 65;
	public const int WINDOWFRAME05 = 66;
	public const int WINDOWFRAME06 = 67;
	public const int WINDOWFRAME07 = 68;
	public const int WINDOWFRAME08 = 69;
	public const int WINDOWFRAME09 = 70;
	public const int WINDOWFRAME10 = 71;
	public const int WINDOWFRAME11 = 72;
	public const int WINDOWFRAME12 = 73;
	public const int WINDOWFRAME13 = 74;
	public const int WINDOWFRAME14 = 75;
	public const int WINDOWFRAME15 = 76;
	public const int WINDOWFRAME16 = 77;
	public const int WINDOWFRAME17 = 78;
	public const int WINDOWFRAME18 = 79;
	public const int WINDOWFRAME19 = 80;
	public const int WINDOWFRAME20 = 81;
	public const int WINDOWFRAME21 = 82;
	public const int WINDOWFRAME22 = 83;
	public const int WINDOWFRAME23 = 84;
	public const int WINDOWFRAME24 = 85;
}
