/// <summary>
/// Names a single int constant, EVENTICONBG, with value 0.
/// </summary>
public class AeItemStatusListEventIconBG{

		public const int EVENTICONBG = 0;
	
}
