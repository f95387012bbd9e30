/// <summary>
/// Defines int constants 0 to 41 with no gaps or repeats, in the ordinal character order of the
/// names.
/// </summary>
public class AtlasFactoryScrap {

	public const int BACKBLACK = 0;
	public const int BARFRAMEGRAVITON = 1;
	public const int BARFRAMENANOMACHINE = 2;
	public const int BARFRAMEPHOTON = 3;
	public const int BARFRAMERAREMETAL = 4;
	public const int FACTORYBG3 = 5;
	public const int ICONCOUNTFRAME = 6;
	public const int NEXTBTN = 7;
	/// <summary>
	/// PARTICLE1 to PARTICLE5 are 8 to 12 and SCRAPFRAME1 to SCRAPFRAME7 are 14 to 20; with
	/// single-digit suffixes each series is consecutive.
	/// </summary>
	public const int PARTICLE1 = 8;
	public const int PARTICLE2 = 9;
	public const int PARTICLE3 = 10;
	public const int PARTICLE4 = 11;
	public const int PARTICLE5 = 12;
	public const int SCRAPFONT = 13;
	public const int SCRAPFRAME1 = 14;
	public const int SCRAPFRAME2 = 15;
	public const int SCRAPFRAME3 = 16;
	public const int SCRAPFRAME4 = 17;
	public const int SCRAPFRAME5 = 18;
	public const int SCRAPFRAME6 = 19;
	public const int SCRAPFRAME7 = 20;
	/// <summary>
	/// SCRAPRESULTFRAME (21) comes before its lettered variants SCRAPRESULTFRAMEG, N, P and R (22
	/// to 25) because it is their prefix.
	/// </summary>
	public const int SCRAPRESULTFRAME = 21;
	public const int SCRAPRESULTFRAMEG = 22;
	public const int SCRAPRESULTFRAMEN = 23;
	public const int SCRAPRESULTFRAMEP = 24;
	public const int SCRAPRESULTFRAMER = 25;
	public const int SCRAPRESULTLINE = 26;
	public const int SCRAPRESULTPLATEM = 27;
	public const int SCRAPRESULTPLATER = 28;
	public const int SCRAPRESULTTITLE = 29;
	public const int SCRAPRESULTWIN1 = 30;
	public const int SCRAPRESULTWIN2 = 31;
	public const int TUBARROW = 32;
	public const int TUBDECOARMS = 33;
	public const int TUBDECOGG = 34;
	public const int TUBDECOITEM = 35;
	public const int TUBFRAME = 36;
	public const int TUBLINE1 = 37;
	public const int TUBLINE2 = 38;
	public const int TUBNAMEARMS = 39;
	public const int TUBNAMEGG = 40;
	/// <summary>
	/// TUBNAMEITEM at 41 is the highest value.
	/// </summary>
	public const int TUBNAMEITEM = 41;

}
