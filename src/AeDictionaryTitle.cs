/// <summary>
/// Names nine int constants from 0 through 8. HINTLINEn equals 8 - n, so HINTLINE5 is 3 and
/// HINTLINE1 is 7.
/// </summary>
public class AeDictionaryTitle{

		public const int TITLEBASE = 0;
		public const int TITLE = 1;
		public const int HINTFONT = 2;
		public const int HINTLINE5 = 3;
		public const int HINTLINE4 = 4;
		public const int HINTLINE3 = 5;
		public const int HINTLINE2 = 6;
		public const int HINTLINE1 = 7;
		public const int HINTTEXT = 8;
	
}
