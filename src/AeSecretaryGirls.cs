/// <summary>
/// Defines two int indices, GIRLSPOS at 0 and TOUCHAREA at 1.
/// </summary>
public class AeSecretaryGirls
{
	public const int GIRLSPOS = 0;

	public const int TOUCHAREA = 1;
}
