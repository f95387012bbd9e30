/// <summary>
/// Two numberings from 0: OUT, LOOP and IN at 0 to 2, and MESSAGEWIN3 through MESSAGETEXT at 0 to
/// 3.
/// </summary>
public class AeStarLobbyMessage

{
		public const int OUT = 0;
		public const int LOOP = 1;
		public const int IN = 2;
		public const int MESSAGEWIN3 = 0;
		public const int MESSAGEWIN2 = 1;
		public const int MESSAGEWIN1 = 2;
		public const int MESSAGETEXT = 3;

}
