/// <summary>
/// Value record pairing an identifier with two banner image path strings.
/// </summary>
public struct DataGachaDefaultBanner
{
	public string	ID;
	public string	MiniBannerPath;
	public string	BigBannerPath;
}
