/// <summary>
/// Declares thirteen integer constants numbered 0 to 12 in declaration order.
/// </summary>
public class AeWebView {
	public const int WEBVIEW            = 0;
	public const int BASE1              = 1;
	public const int BASE2              = 2;
	public const int LIGHTEF            = 3;
	/// <summary>
	/// BASELINEn equals 7 minus n and WINn equals 12 minus n, so BASELINE3 is 4 and WIN1 is 11.
	/// </summary>
	public const int BASELINE3          = 4;
	public const int BASELINE2          = 5;
	public const int BASELINE1          = 6;
	public const int PATTERN            = 7;
	public const int WIN4               = 8;
	public const int WIN3               = 9;
	public const int WIN2               = 10;
	public const int WIN1               = 11;
	public const int CLOSEBTN           = 12;
}
