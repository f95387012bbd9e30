/// <summary>
/// Names twenty-two distinct int constants from 0 through 21. The cell, frame and gray groups list
/// their numbered names in descending order.
/// </summary>
public class AeItemStatusListCell_Mission{

		/// <summary>
		/// LISTCELLn equals 5 - n, so LISTCELL5 is 0 and LISTCELL1 is 4. The GRAY values follow the
		/// same rule as GRAYn = 20 - n.
		/// </summary>
		public const int LISTCELL5 = 0;
		public const int LISTCELL4 = 1;
		public const int LISTCELL3 = 2;
		public const int LISTCELL2 = 3;
		public const int LISTCELL1 = 4;
		public const int AREANAME = 5;
		public const int AREALV = 6;
		public const int LISTEVENTICONBG = 7;
		public const int EVENTFONT = 8;
		public const int EVENTFRAMER = 9;
		public const int EVENTFRAMEC = 10;
		public const int EVENTFRAMEL = 11;
		public const int LISTICONBG = 12;
		public const int LISTFRAME2 = 13;
		public const int LISTFRAME1 = 14;
		public const int LISTMARK = 15;
		public const int LISTFRAMEFONT1 = 16;
		public const int GRAY3 = 17;
		public const int GRAY2 = 18;
		public const int GRAY1 = 19;
		public const int EXPLANATIONTEXT = 20;
		public const int TAPAREA = 21;
		
}
