/// <summary>
/// Declares three constants numbered 0 to 2.
/// </summary>
public class AeTouchEffect {
	public const int CORE = 0;
	public const int PERTICLE = 1;
	public const int CIRCLE = 2;
}
