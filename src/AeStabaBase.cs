/// <summary>
/// Names 39 integer constants, BLACK through RETURNBTN, numbered 0 to 38 with no gap or repeat, and
/// the class has no state or methods.
/// </summary>
public class AeStabaBase

{
		public const int BLACK = 0;
		public const int SBBASETL = 1;
		public const int SBBASET = 2;
		public const int SBBASEC = 3;
		public const int TITLEBASESC = 4;
		public const int TITLEBASEL = 5;
		public const int TITLEBASETL = 6;
		public const int TITLEBASET = 7;
		public const int TITLEBASEC = 8;
		public const int AREABASEBL = 9;
		public const int AREABASEBR = 10;
		public const int AREABASEB = 11;
		public const int AREABASEL = 12;
		public const int AREABASER = 13;
		public const int AREABASETL = 14;
		public const int AREABASETR = 15;
		public const int AREABASET = 16;
		public const int AREABASEC = 17;
		public const int LINEB = 18;
		public const int LINET = 19;
		public const int CORNER1 = 20;
		public const int CORNER2 = 21;
		public const int CORNER3 = 22;
		public const int CORNER4 = 23;
		public const int TITLE = 24;
		public const int PAYFONT2 = 25;
		public const int STARICON = 26;
		public const int STARBADGE = 27;
		public const int SCROLLBAR = 28;
		public const int SCROLLAREA = 29;
		/// <summary>
		/// The two PAY groups repeat the same four-name order (SHADOWPAYWEBBTN, PAYWEBBTN,
		/// PAYLAWFONT, PAYLOWSHADOW), at 30 to 33 for suffix 1 and 34 to 37 for suffix 2. Each name
		/// with suffix 2 is therefore 4 above its suffix 1 match. PAYFONT2 at 25 stands outside
		/// this pattern.
		/// </summary>
		public const int SHADOWPAYWEBBTN1 = 30;
		public const int PAYWEBBTN1 = 31;
		public const int PAYLAWFONT1 = 32;
		public const int PAYLOWSHADOW1 = 33;
		public const int SHADOWPAYWEBBTN2 = 34;
		public const int PAYWEBBTN2 = 35;
		public const int PAYLAWFONT2 = 36;
		public const int PAYLOWSHADOW2 = 37;
		public const int RETURNBTN = 38;

}
