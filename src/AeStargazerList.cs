/// <summary>
/// Fourteen constants, FRAMEBLACK through LISTLINE, numbered 0 to 13 with no gap or repeat;
/// REMAINDERFRAME2 comes before REMAINDERFRAME1, at 6 and 7.
/// </summary>
public class AeStargazerList

{
		public const int FRAMEBLACK = 0;
		public const int FRAMEB = 1;
		public const int FRAMEU = 2;
		public const int TITLEBASE1 = 3;
		public const int TITLEBASE2 = 4;
		public const int LISTTITLE = 5;
		public const int REMAINDERFRAME2 = 6;
		public const int REMAINDERFRAME1 = 7;
		public const int REMINDERTEXT = 8;
		public const int RESETBTN = 9;
		public const int EVENTTOPBTN = 10;
		public const int LISTAREA = 11;
		public const int SCROLLBAR = 12;
		public const int LISTLINE = 13;

}
