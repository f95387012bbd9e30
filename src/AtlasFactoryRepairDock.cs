/// <summary>
/// Defines int constants 0 to 79 with no gaps or repeats, in the ordinal character order of the
/// names. Two-digit zero-padded suffixes such as DOCKWIN01 to DOCKWIN13 keep numeric and ordinal
/// order the same, so each padded series is consecutive and in numeric order.
/// </summary>
public class AtlasFactoryRepairDock {
 
	//修復ドック
	public const int BACKBLACK = 0;
	public const int BUTTONEF = 1;
	public const int CIRCLEWHITE = 2;
	public const int DOCKFONT = 3;
	public const int DOCKLINE = 4;
	public const int DOCKMAIN01 = 5;
	public const int DOCKMAIN02 = 6;
	/// <summary>
	/// DOCKNUM01 to DOCKNUM04 are 7 to 10, so DOCKNUM01 + k - 1 gives DOCKNUMk for k from 1 to 4.
	/// </summary>
	public const int DOCKNUM01 = 7;
	public const int DOCKNUM02 = 8;
	public const int DOCKNUM03 = 9;
	public const int DOCKNUM04 = 10;
	public const int DOCKWIN01 = 11;
	public const int DOCKWIN02 = 12;
	public const int DOCKWIN03 = 13;
	public const int DOCKWIN04 = 14;
	public const int DOCKWIN05 = 15;
	public const int DOCKWIN06 = 16;
	public const int DOCKWIN07 = 17;
	public const int DOCKWIN08 = 18;
	public const int DOCKWIN09 = 19;
	public const int DOCKWIN10 = 20;
	public const int DOCKWIN11 = 21;
	public const int DOCKWIN12 = 22;
	public const int DOCKWIN13 = 23;
	public const int DRAFT2 = 24;
	public const int DRAFT3 = 25;
	public const int DRAFT4 = 26;
	public const int EMPTYBG = 27;
	public const int EMPTYBTN = 28;
	public const int EMPTYBTNEF = 29;
	/// <summary>
	/// EMPTY_ARROW (30) follows EMPTYBTNEF (29) because '_' has a higher character code than any
	/// capital letter.
	/// </summary>
	public const int EMPTY_ARROW = 30;
	public const int ENDFONT = 31;
	public const int HURRYUPBTN = 32;
	public const int HURRYUPBTNFONT = 33;	
	public const int LOCKFONT = 34;
	public const int LOCKICON = 35;
	public const int LOCKWIN01 = 36;
	public const int LOCKWIN02 = 37;
	public const int LOCKWIN03 = 38;
	public const int LOCKWIN04 = 39;
	public const int MBBTN_B1 = 40;
	public const int MBBTN_B2 = 41;
	public const int MBBTN_R1 = 42;
	public const int MBBTN_R2 = 43;
	public const int MBLINE = 44;
	public const int MBWIN1 = 45;
	public const int MBWIN2 = 46;
	public const int MBWIN3 = 47;
    public const int MBWIN4 = 48; 
	public const int ONLYGGNAME = 49;
	public const int OPENTEXT = 50;
	public const int REPAIRFONT = 51;
	public const int REPAIRGRAVITON = 52;
	public const int REPAIRNANOMACHINE = 53;
	public const int REPAIRPHOTON = 54;
	public const int REPAIRRAREMETAL = 55;
	public const int ROBOWIN01 = 56;
	public const int ROBOWIN02 = 57;
	public const int ROCK01 = 58;
	public const int ROCK02 = 59;
	public const int ROCK03 = 60;
	/// <summary>
	/// TEAMNUM01 to TEAMNUM04 are 61 to 64, the same four-step run as DOCKNUM01 to DOCKNUM04 but 54
	/// higher.
	/// </summary>
	public const int TEAMNUM01 = 61;
	public const int TEAMNUM02 = 62;
	public const int TEAMNUM03 = 63;
	public const int TEAMNUM04 = 64;
	public const int TIMECOLON = 65;
	public const int TIMEEF = 66;
	/// <summary>
	/// TIMENUM00 to TIMENUM09 are 67 to 76, so TIMENUM00 + d equals the TIMENUM constant for digit
	/// d; for d = 5 that is 72, TIMENUM05.
	/// </summary>
	public const int TIMENUM00 = 67;
	public const int TIMENUM01 = 68;
	public const int TIMENUM02 = 69;
	public const int TIMENUM03 = 70;
	public const int TIMENUM04 = 71;
	public const int TIMENUM05 = 72;
	public const int TIMENUM06 = 73;
	public const int TIMENUM07 = 74;
	public const int TIMENUM08 = 75;
	public const int TIMENUM09 = 76;
	public const int TIMEWIN01 = 77;
	public const int TIMEWIN02 = 78;
    public const int WHITE = 79;
}
