/// <summary>
/// Names twenty-six distinct int constants from 0 through 25. The first fourteen values match the
/// backup classes name for name.
/// </summary>
public class AeFriendList{
		public const int BASEWINB = 0;
		public const int BASEWINBL = 1;
		public const int BASEWINL = 2;
		public const int BASEWINTL = 3;
		public const int BASEWINC = 4;
		public const int BASEWINBR = 5;
		public const int BASEWINR = 6;
		public const int BASEWINTR = 7;
		public const int BASEWINT = 8;
		public const int BASECOLOR = 9;
		public const int BASEPATTERN1_4 = 10;
		public const int BASEPATTERN1_3 = 11;
		public const int BASEPATTERN1_2 = 12;
		public const int BASEPATTERN1_1 = 13;
		/// <summary>
		/// FRIENDCOUNTFRAMEn equals 17 - n, so FRIENDCOUNTFRAME3 is 14 and FRIENDCOUNTFRAME1 is 16.
		/// </summary>
		public const int FRIENDCOUNTFRAME3 = 14;
		public const int FRIENDCOUNTFRAME2 = 15;
		public const int FRIENDCOUNTFRAME1 = 16;
		public const int SORTFRAME = 17;
		public const int ALLDENIALBTN = 18;
		public const int ALLAPPROVALBTN = 19;
		public const int LISTAREA = 20;
		public const int SCROLLBAR = 21;
		public const int SORTTEXT = 22;
		public const int NOTHING = 23;
		public const int SORTBUTTON = 24;
		public const int FRIENDCOUNT = 25;
	
}
