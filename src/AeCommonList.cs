/// <summary>
/// Defines twenty-eight consecutive int indices 0 to 27, from WINDOWFRAMECOVER_B to NOTHING.
/// DECISIONBTNFRAME1 to 3 take 5 to 7 in suffix order. In contrast, HINTFRAME3, 2 and 1 take 23, 24
/// and 25, TITLEOBI2 precedes TITLEOBI1, and SELECTNUM2 precedes SELECTNUM1, so a suffix does not
/// give the position.
/// </summary>
public class AeCommonList
{
	public const int WINDOWFRAMECOVER_B = 0;

	public const int WINDOWFRAMECOVER_U = 1;

	public const int WINDOWFRAME = 2;

	public const int LISTAREA = 3;

	public const int SCROLLBAR = 4;

	public const int DECISIONBTNFRAME1 = 5;

	public const int DECISIONBTNFRAME2 = 6;

	public const int DECISIONBTNFRAME3 = 7;

	public const int DECISIONBTNFONT = 8;

	public const int DECISIONBUTTON = 9;

	public const int ALLCANCELBUTTON = 10;

	public const int SWITCHARMSSUB = 11;

	public const int SWITCHARMSMAIN = 12;

	public const int SWITCHARMSFRAME_R = 13;

	public const int SWITCHARMSFRAME_L = 14;

	public const int TITLEOBI2 = 15;

	public const int TITLEOBI1 = 16;

	public const int TITLEFONT_1 = 17;

	public const int COUNTFRAME = 18;

	public const int COUNT = 19;

	public const int STASELECTFRAME = 20;

	public const int SELECTNUM2 = 21;

	public const int SELECTNUM1 = 22;

	public const int HINTFRAME3 = 23;

	public const int HINTFRAME2 = 24;

	public const int HINTFRAME1 = 25;

	public const int HINTTEXT = 26;

	public const int NOTHING = 27;
}
