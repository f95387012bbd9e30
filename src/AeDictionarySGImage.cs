/// <summary>
/// Names fourteen int constants from 0 through 13 without gaps. Its BASEWIN values start at 1 and
/// run in a different order than in the backup classes.
/// </summary>
public class AeDictionarySGImage{
		public const int BLACK = 0;
		public const int BASEWINB = 1;
		public const int BASEWINBL = 2;
		public const int BASEWINBR = 3;
		public const int BASEWINL = 4;
		public const int BASEWINC = 5;
		public const int BASEWINR = 6;
		public const int BASEWINTL = 7;
		public const int BASEWINTR = 8;
		public const int BASEWINT = 9;
		public const int BASECOLOR = 10;
		public const int GIRLSFULL = 11;
		public const int DISPLAYAREA = 12;
		public const int CLOSEBTN = 13;
	
}
