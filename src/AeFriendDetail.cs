/// <summary>
/// Names thirty distinct int constants from 0 through 29. The four buttons take the final values,
/// 26 to 29.
/// </summary>
public class AeFriendDetail{
		public const int BGBLACK = 0;
		/// <summary>
		/// WINDOWn equals 4 - n. The numbered pairs further down also list 2 before 1, for example
		/// ARMSNAME2 is 13 and ARMSNAME1 is 14.
		/// </summary>
		public const int WINDOW3 = 1;
		public const int WINDOW2 = 2;
		public const int WINDOW1 = 3;
		public const int PARTNERFRAME1 = 4;
		public const int GGTEAM = 5;
		public const int GIRLSTEAM = 6;
		public const int GGFRAMECOVER = 7;
		public const int GIRLSFRAMECOVER = 8;
		public const int GGHPCELL = 9;
		public const int GGLVCELL = 10;
		public const int GIRLSLVCELL = 11;
		public const int LVFONT = 12;
		public const int ARMSNAME2 = 13;
		public const int ARMSNAME1 = 14;
		public const int RANGEICON2 = 15;
		public const int RANGEICON1 = 16;
		public const int ATTRIBUTEICON2 = 17;
		public const int ATTRIBUTEICON1 = 18;
		public const int GGHP = 19;
		public const int GGLV = 20;
		public const int GIRLSLV = 21;
		public const int LASTLOGINTIME = 22;
		public const int LASTLOGINTIMEFONT = 23;
		public const int PARTNERLVTEXT = 24;
		public const int PARTNERNAME = 25;
		public const int DENIALBTN = 26;
		public const int APPROVALBTN = 27;
		public const int REQUESTBTN = 28;
		public const int FRIENDRELEASEBTN = 29;
	
}
