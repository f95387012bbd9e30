/// <summary>
/// Eight constants numbered 0 to 7, with REMAINDERFRAME3 to REMAINDERFRAME1 counting from 0 to 2.
/// </summary>
public class AeStargazerListCell

{
		public const int REMAINDERFRAME3 = 0;
		public const int REMAINDERFRAME2 = 1;
		public const int REMAINDERFRAME1 = 2;
		public const int REMAINDERFONT = 3;
		public const int COMMONLISTCELL = 4;
		public const int TOTAL = 5;
		public const int SLASH = 6;
		public const int REMAINDER = 7;

}
