/// <summary>
/// Inserts SELECT at 3, so TEXT moves to 4 here, unlike AeChoices and AeChoicesOut.
/// </summary>
public class AeChoicesSelect
{
	public const int CHOICESR = 0;

	public const int CHOICES = 1;

	public const int CHOICESL = 2;

	public const int SELECT = 3;

	public const int TEXT = 4;
}
