namespace Garrimex
{
	/// <summary>
	/// CheckAe / CheckModel の別名でのみ参照され、メンバーは使われていない
	/// </summary>
	public class Ease
	{
	}
}	// namespace Garrimex
