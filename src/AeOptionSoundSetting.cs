/// <summary>
/// Defines 26 integer constants, 0 through 25. Three seven-member sections, each ordered LABEL3,
/// LABEL2, LABEL1, two fonts, NUM, TEXT, are followed by five single names.
/// </summary>
public class AeOptionSoundSetting {
    public const int VOICELABEL3 = 0;
    public const int VOICELABEL2 = 1;
    public const int VOICELABEL1 = 2;
    /// <summary>
    /// The FONT prefix counts down across sections, with FONT3 in VOICE, FONT2 in SE and FONT1 in
    /// BGM. SE_NUM is 7 plus 5, or 12.
    /// </summary>
    public const int FONT3_2 = 3;
    public const int FONT3_1 = 4;
    public const int VOICE_NUM = 5;
    public const int VOICETEXT = 6;
    public const int SELABEL3 = 7;
    public const int SELABEL2 = 8;
    public const int SELABEL1 = 9;
    public const int FONT2_2 = 10;
    public const int FONT2_1 = 11;
    public const int SE_NUM = 12;
    public const int SETEXT = 13;
    public const int BGMLABEL3 = 14;
    public const int BGMLABEL2 = 15;
    public const int BGMLABEL1 = 16;
    public const int FONT1_2 = 17;
    public const int FONT1_1 = 18;
    public const int BGM_NUM = 19;
    public const int BGMTEXT = 20;
    public const int VOICE = 21;
    public const int SE = 22;
    public const int BGM = 23;
    public const int SOUNDTAB = 24;
    public const int SOUNDFONT = 25;
}
