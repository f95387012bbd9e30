/// <summary>
/// Names 45 integer constants, EVENTGACHABTNR through BANNER, numbered 0 to 44 with no gap or
/// repeat.
/// </summary>
public class AeStargazerTop

{
		/// <summary>
		/// The gacha, sortie and start button groups each take four names in the order R, C, L,
		/// FONT, starting at 0, 4 and 8. The plain EVENTGACHABTN, EVENTSORTIEBTN and EVENTSTARTBTN
		/// names sit apart at 41 to 43.
		/// </summary>
		public const int EVENTGACHABTNR = 0;
		public const int EVENTGACHABTNC = 1;
		public const int EVENTGACHABTNL = 2;
		public const int EVENTGACHABTNFONT = 3;
		public const int EVENTSORTIEBTNR = 4;
		public const int EVENTSORTIEBTNC = 5;
		public const int EVENTSORTIEBTNL = 6;
		public const int EVENTSORTIEBTNFONT = 7;
		public const int EVENTSTARTBTNR = 8;
		public const int EVENTSTARTBTNC = 9;
		public const int EVENTSTARTBTNL = 10;
		public const int EVENTSTARTBTNFONT = 11;
		/// <summary>
		/// WINC11 down to WINC1 take 12 to 22, so WINCk is 23 - k. WINL3 to WINL1 follow at 23 to
		/// 25, and WINR3 to WINR1 at 26 to 28.
		/// </summary>
		public const int WINC11 = 12;
		public const int WINC10 = 13;
		public const int WINC9 = 14;
		public const int WINC8 = 15;
		public const int WINC7 = 16;
		public const int WINC6 = 17;
		public const int WINC5 = 18;
		public const int WINC4 = 19;
		public const int WINC3 = 20;
		public const int WINC2 = 21;
		public const int WINC1 = 22;
		public const int WINL3 = 23;
		public const int WINL2 = 24;
		public const int WINL1 = 25;
		public const int WINR3 = 26;
		public const int WINR2 = 27;
		public const int WINR1 = 28;
		public const int EVENTPERIOD = 29;
		public const int EVENT = 30;
		public const int EVENTFONT = 31;
		public const int HELPBTN = 32;
		public const int CHANGEBTNFONT = 33;
		public const int DIFFICULTY = 34;
		public const int DIFFICULTYFONT = 35;
		public const int ITEMUNIT = 36;
		public const int ITEMNUM = 37;
		public const int ITEMICON = 38;
		public const int ITEMNAME = 39;
		public const int CHANGEBTN = 40;
		public const int EVENTGACHABTN = 41;
		public const int EVENTSORTIEBTN = 42;
		public const int EVENTSTARTBTN = 43;
		public const int BANNER = 44;

}
