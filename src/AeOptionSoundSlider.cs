/// <summary>
/// Defines four integer constants valued 0 through 3 without gaps.
/// </summary>
public class AeOptionSoundSlider {
    public const int SLIDER = 0;
    public const int GAGE = 1;
    public const int ARROWDOWN = 2;
    public const int ARROWUP = 3;
}
