/// <summary>
/// Defines five consecutive int indices, CHOICESR at 0 through TAPAREA at 4.
/// </summary>
public class AeChoices
{
	public const int CHOICESR = 0;

	public const int CHOICES = 1;

	public const int CHOICESL = 2;

	public const int TEXT = 3;

	public const int TAPAREA = 4;
}
