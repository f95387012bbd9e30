/// <summary>
/// Declares a single constant with value 0.
/// </summary>
public class AeUniversemapListEventIconBG {
    public const int EVENTICONBG = 0;
}
