/// <summary>
/// Names forty-two distinct int constants from 0 through 41. Values 0 to 17 follow the same pattern
/// as the other backup classes.
/// </summary>
public class AeDateBackupTop{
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
		public const int BACKUPFONT = 17;
		/// <summary>
		/// The NO frame at 18 to 23 precedes the YES frame at 24 to 29, yet the texts put YES at 30
		/// before NO at 31. Order is not consistent between groups.
		/// </summary>
		public const int NOBTNBASEBC = 18;
		public const int NOBTNBASEBL = 19;
		public const int NOBTNBASEBR = 20;
		public const int NOBTNBASETC = 21;
		public const int NOBTNBASETL = 22;
		public const int NOBTNBASETR = 23;
		public const int YESBTNBASEBC = 24;
		public const int YESBTNBASEBL = 25;
		public const int YESBTNBASEBR = 26;
		public const int YESBTNBASETC = 27;
		public const int YESBTNBASETL = 28;
		public const int YESBTNBASETR = 29;
		/// <summary>
		/// Each text plus 9 gives its button: YESBTNTEXT 30 maps to YESBTN 39 and NOBTNTEXT 31 maps
		/// to NOBTN 40.
		/// </summary>
		public const int YESBTNTEXT = 30;
		public const int NOBTNTEXT = 31;
		public const int DETAILBTNBASEL = 32;
		public const int DETAILBTNBASER = 33;
		public const int DETAILBTNBASEC = 34;
		public const int DETAILBTNDECO1 = 35;
		public const int DETAILBTNDECO2 = 36;
		public const int DETAILBTNFONT = 37;
		public const int TEXT = 38;
		public const int YESBTN = 39;
		public const int NOBTN = 40;
		public const int DETAILBTN = 41;

}
