/// <summary>
/// Declares ten constants numbered 0 to 9. TUTORIALTEXT is last at 9, after nine window pieces.
/// </summary>
public class AeTutorialMessage {
	public const int TUTORIALSYSWIN3R = 0;
	public const int TUTORIALSYSWIN2R = 1;
	public const int TUTORIALSYSWIN1R = 2;
	public const int TUTORIALSYSWIN4B = 3;
	public const int TUTORIALSYSWIN5  = 4;
	public const int TUTORIALSYSWIN4U = 5;
	public const int TUTORIALSYSWIN3L = 6;
	public const int TUTORIALSYSWIN2L = 7;
	public const int TUTORIALSYSWIN1L = 8;
	public const int TUTORIALTEXT     = 9;
}
