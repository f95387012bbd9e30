/// <summary>
/// Names forty-seven distinct int constants from 0 through 46. The low BASEWIN, BASECOLOR, pattern
/// and label values share names and numbers with the other backup screen classes, but the names
/// past 17 diverge from them.
/// </summary>
public class AeDateBackupPassword{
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
		public const int BACKUPPASSWARDFONT = 17;
		public const int OUTPUTBTNBASEBC = 18;
		public const int OUTPUTBTNBASEBL = 19;
		public const int OUTPUTBTNBASEBR = 20;
		public const int OUTPUTBTNBASETC = 21;
		public const int OUTPUTBTNBASETL = 22;
		public const int OUTPUTBTNBASETR = 23;
		public const int BACKBTNBASEBC = 24;
		public const int BACKBTNBASEBL = 25;
		public const int BACKBTNBASEBR = 26;
		public const int BACKBTNBASETC = 27;
		public const int BACKBTNBASETL = 28;
		public const int BACKBTNBASETR = 29;
		/// <summary>
		/// The caution group has six values, 30 to 35, in the order L, R, C, DECO1, DECO2, FONT. It
		/// does not follow the BC to TR order of the button frames.
		/// </summary>
		public const int CAUTIONBTNBASEL = 30;
		public const int CAUTIONBTNBASER = 31;
		public const int CAUTIONBTNBASEC = 32;
		public const int CAUTIONBTNDECO1 = 33;
		public const int CAUTIONBTNDECO2 = 34;
		public const int CAUTIONBTNFONT = 35;
		/// <summary>
		/// The text values plus 8 give the buttons, for example OUTPUTBTNTEXT 36 + 8 = OUTPUTBTN
		/// 44.
		/// </summary>
		public const int OUTPUTBTNTEXT = 36;
		public const int BACKBTNTEXT = 37;
		/// <summary>
		/// The second text box trio, 38 to 40, comes before the first, 41 to 43. Both follow the
		/// order box, pass, guide.
		/// </summary>
		public const int TEXTBOX2 = 38;
		public const int PASS2 = 39;
		public const int GUIDETEXT2 = 40;
		public const int TEXTBOX = 41;
		public const int PASS = 42;
		public const int GUIDETEXT = 43;
		public const int OUTPUTBTN = 44;
		public const int BACKBTN = 45;
		public const int CAUTIONBTN = 46;
		
}
