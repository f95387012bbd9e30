/*
 * Declares thirty named integer constants with the consecutive values 0 through 29. Unlike the
 * list-cell classes, it has no RANK or TAPAREA entries.
 */
using UnityEngine;
using UnityEngine.UI;
using JetBrains.Annotations;

public class AeCommonListEquip
{
	public const int WINDOWFRAMECOVER_B = 0;
	public const int WINDOWFRAMECOVER_U = 1;
	public const int WINDOWFRAME = 2;
	public const int SPLITFRAME = 3;
	public const int LISTAREA = 4;
	public const int SCROLLBAR = 5;
	/// <summary>
	/// DECISIONBTNFRAME counts up from 6 to 8, while the HINTFRAME run further down counts the
	/// other way.
	/// </summary>
	public const int DECISIONBTNFRAME1 = 6;
	public const int DECISIONBTNFRAME2 = 7;
	public const int DECISIONBTNFRAME3 = 8;
	public const int DECISIONBTNFONT = 9;
	public const int DECISIONBUTTON = 10;
	public const int ALLCANCELBUTTON = 11;
	public const int SWITCHARMSSUB = 12;
	public const int SWITCHARMSMAIN = 13;
	public const int SWITCHARMSFRAME_R = 14;
	public const int SWITCHARMSFRAME_L = 15;
	public const int TITLEOBI2 = 16;
	public const int TITLEOBI1 = 17;
	public const int TITLEFONT_1 = 18;
	public const int COUNTFRAME = 19;
	public const int COUNT = 20;
	public const int STASELECTFRAME = 21;
	/// <summary>
	/// SELECTNUM2 comes before SELECTNUM1, at 22 and 23.
	/// </summary>
	public const int SELECTNUM2 = 22;
	public const int SELECTNUM1 = 23;
	/// <summary>
	/// HINTFRAMEn equals 27 minus n, so HINTFRAME3 is 24 and HINTFRAME1 is 26.
	/// </summary>
	public const int HINTFRAME3 = 24;
	public const int HINTFRAME2 = 25;
	public const int HINTFRAME1 = 26;
	public const int HINTTEXT = 27;
	public const int NOTHING = 28;
	/// <summary>
	/// EQUIPAERA ends the sequence at 29.
	/// </summary>
	public const int EQUIPAERA = 29;
}
