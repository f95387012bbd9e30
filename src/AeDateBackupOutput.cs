/// <summary>
/// Names fifty-two int constants that run from 0 through 51 with no gaps and no repeats, so each
/// name stands for one distinct value. Any zero-based table indexed by them needs 52 entries.
/// Because they are const, C# copies each value into calling code at compile time, so renumbering
/// means rebuilding every caller.
/// </summary>
public class AeDateBackupOutput{
		/// <summary>
		/// The nine BASEWIN values 0 to 8 run in the order B, BL, L, TL, C, BR, R, TR, T. Inserting
		/// a name anywhere here shifts every later value by one.
		/// </summary>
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
		public const int BACKUPOUTPUTFONT = 17;
		/// <summary>
		/// Each button frame takes six consecutive values in the order BC, BL, BR, TC, TL, TR: back
		/// is 18 to 23, again is 24 to 29 and copy is 30 to 35.
		/// </summary>
		public const int BACKBTNBASEBC = 18;
		public const int BACKBTNBASEBL = 19;
		public const int BACKBTNBASEBR = 20;
		public const int BACKBTNBASETC = 21;
		public const int BACKBTNBASETL = 22;
		public const int BACKBTNBASETR = 23;
		public const int AGAINBTNBASEBC = 24;
		public const int AGAINBTNBASEBL = 25;
		public const int AGAINBTNBASEBR = 26;
		public const int AGAINBTNBASETC = 27;
		public const int AGAINBTNBASETL = 28;
		public const int AGAINBTNBASETR = 29;
		public const int COPYBTNBASEBC = 30;
		public const int COPYBTNBASEBL = 31;
		public const int COPYBTNBASEBR = 32;
		public const int COPYBTNBASETC = 33;
		public const int COPYBTNBASETL = 34;
		public const int COPYBTNBASETR = 35;
		public const int DETAILBTNBASEL = 36;
		public const int DETAILBTNBASER = 37;
		public const int DETAILBTNBASEC = 38;
		public const int DETAILBTNDECO1 = 39;
		public const int DETAILBTNDECO2 = 40;
		public const int DETAILBTNFONT = 41;
		/// <summary>
		/// Each of these three text values plus 6 gives the matching button, for example
		/// BACKBTNTEXT 42 + 6 = BACKBTN 48. DETAILBTN 51 has no text partner in this range.
		/// </summary>
		public const int BACKBTNTEXT = 42;
		public const int AGAINBTNTEXT = 43;
		public const int COPYBTNTEXT = 44;
		public const int TEXTBOX = 45;
		public const int ID = 46;
		public const int IDTITLETEXT = 47;
		public const int BACKBTN = 48;
		public const int AGAINBTN = 49;
		public const int COPYBTN = 50;
		public const int DETAILBTN = 51;
		
}
