/// <summary>
/// Matches the first four AeChoices indices name for name, without TAPAREA.
/// </summary>
public class AeChoicesOut
{
	public const int CHOICESR = 0;

	public const int CHOICES = 1;

	public const int CHOICESL = 2;

	public const int TEXT = 3;
}
