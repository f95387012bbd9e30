/// <summary>
/// Names two int constants, 0 and 1, and nothing else.
/// </summary>
public class AeDateBackupTitle{
		public const int TITLEBASE = 0;
		public const int TITLE = 1;

}
