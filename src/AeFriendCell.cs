/// <summary>
/// Names twenty-three distinct int constants from 0 through 22. The eleven cell values come first,
/// and the fonts, buttons and texts follow them.
/// </summary>
public class AeFriendCell{
		/// <summary>
		/// FRENDLISTCELLn equals 11 - n, so FRENDLISTCELL11 is 0 and FRENDLISTCELL1 is 10.
		/// </summary>
		public const int FRENDLISTCELL11 = 0;
		public const int FRENDLISTCELL10 = 1;
		public const int FRENDLISTCELL9 = 2;
		public const int FRENDLISTCELL8 = 3;
		public const int FRENDLISTCELL7 = 4;
		public const int FRENDLISTCELL6 = 5;
		public const int FRENDLISTCELL5 = 6;
		public const int FRENDLISTCELL4 = 7;
		public const int FRENDLISTCELL3 = 8;
		public const int FRENDLISTCELL2 = 9;
		public const int FRENDLISTCELL1 = 10;
		public const int LOGINFONT = 11;
		public const int LVFONT = 12;
		public const int DETAILSOZAI = 13;
		public const int DENIALBTN = 14;
		public const int APPROVALBTN = 15;
		public const int FRIENDRELEASEBTN = 16;
		public const int DETAILBTN = 17;
		public const int SG = 18;
		public const int NEW = 19;
		public const int LVTEXT = 20;
		public const int LOGINTEXT = 21;
		public const int NAMETEXT = 22;
	
}
