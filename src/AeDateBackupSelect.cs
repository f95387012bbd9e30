/// <summary>
/// Names forty-two distinct int constants from 0 through 41. The first eighteen values match the
/// other backup classes name for name, and three six-value button frames follow.
/// </summary>
public class AeDateBackupSelect{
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
		public const int BACKUPLABEL3 = 14;
		public const int BACKUPLABEL2 = 15;
		public const int BACKUPLABEL1 = 16;
		public const int BACKUPSELECTFONT = 17;
		/// <summary>
		/// Three six-value frames fill 18 to 35, each in the order BC, BL, BR, TC, TL, TR.
		/// </summary>
		public const int GOOGLEPLAYBASEBC = 18;
		public const int GOOGLEPLAYBASEBL = 19;
		public const int GOOGLEPLAYBASEBR = 20;
		public const int GOOGLEPLAYBASETC = 21;
		public const int GOOGLEPLAYBASETL = 22;
		public const int GOOGLEPLAYBASETR = 23;
		public const int INHERITANCEBASEBC = 24;
		public const int INHERITANCEBASEBL = 25;
		public const int INHERITANCEBASEBR = 26;
		public const int INHERITANCEBASETC = 27;
		public const int INHERITANCEBASETL = 28;
		public const int INHERITANCEBASETR = 29;
		public const int BACKBTNBASEBC = 30;
		public const int BACKBTNBASEBL = 31;
		public const int BACKBTNBASEBR = 32;
		public const int BACKBTNBASETC = 33;
		public const int BACKBTNBASETL = 34;
		public const int BACKBTNBASETR = 35;
		/// <summary>
		/// The texts and the buttons list the same three choices in the same order, so text + 3 =
		/// button, for example INHERITANCETEXT 36 + 3 = INHERITANCEBTN 39.
		/// </summary>
		public const int INHERITANCETEXT = 36;
		public const int GOOGLEPLAYTEXT = 37;
		public const int BACKBTNTEXT = 38;
		public const int INHERITANCEBTN = 39;
		public const int GOOGLEPLAYBTN = 40;
		public const int BACKBTN = 41;
		
}
