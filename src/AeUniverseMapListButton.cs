/// <summary>
/// Declares thirty-one integer constants numbered 0 to 30. All but the first group and the last two
/// form blocks of five.
/// </summary>
public class AeUniverseMapListButton {
	public const int LISTBTNC = 0;
	public const int LISTBTNL = 1;
	public const int LISTBTNFONT = 2;
	public const int LISTBTN = 3;
	/// <summary>
	/// Each five-name block runs R, C, L, FONT, then the bare button name. The starts are 4, 9, 14,
	/// 19 and 24, so the button value is its block start plus 4; RECOMMENDEDBTN is 28. The LIST
	/// group above has no R piece and fills only 0 to 3.
	/// </summary>
	public const int ALLMISSIONBTNR = 4;
	public const int ALLMISSIONBTNC = 5;
	public const int ALLMISSIONBTNL = 6;
	public const int ALLMISSIONBTNFONT = 7;
	public const int ALLMISSIONBTN = 8;
	public const int PROBEBTNR = 9;
	public const int PROBEBTNC = 10;
	public const int PROBEBTNL = 11;
	public const int PROBEBTNFONT = 12;
	public const int PROBEBTN = 13;
	public const int BATTLEBTNR = 14;
	public const int BATTLEBTNC = 15;
	public const int BATTLEBTNL = 16;
	public const int BATTLEBTNFONT = 17;
	public const int BATTLEBTN = 18;
	public const int FAVORITEBTNR = 19;
	public const int FAVORITEBTNC = 20;
	public const int FAVORITEBTNL = 21;
	public const int FAVORITEBTNFONT = 22;
	public const int FAVORITEBTN = 23;
	public const int RECOMMENDEDBTNR = 24;
	public const int RECOMMENDEDBTNC = 25;
	public const int RECOMMENDEDBTNL = 26;
	public const int RECOMMENDEDBTNFONT = 27;
	public const int RECOMMENDEDBTN = 28;
	public const int EVENTBANNER = 29;
	public const int EVENTBANNERWIN = 30;
}
