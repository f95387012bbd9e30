/// <summary>
/// Six constants numbered 0 to 5, where BUTTON2 precedes BUTTON1 but BTNFONT1 precedes BTNFONT2.
/// </summary>
public class AeStartSelect

{
		public const int BASE = 0;
		public const int BUTTON2 = 1;
		public const int BUTTON1 = 2;
		public const int BTNFONT1 = 3;
		public const int BTNFONT2 = 4;
		public const int FONT = 5;

}
