/// <summary>
/// Five constants, CELL through ITEMICON, numbered 0 to 4 in declaration order.
/// </summary>
public class AeStabaCell

{
		public const int CELL = 0;
		public const int PAYBTN = 1;
		public const int PAYMENTNUMBER = 2;
		public const int STARBADGENUMBER = 3;
		public const int ITEMICON = 4;

}
