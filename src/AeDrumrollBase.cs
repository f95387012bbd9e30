/*
 * Twenty-five integer constants numbered 0 through 24 without gaps, each tagged by the name in its
 * trailing comment; the class holds no state or methods, so these literal values are all it
 * provides.
 */
using UnityEngine;

public class AeDrumrollBase
{
	public const int BACKBLACK = 0; // BackBlack
	/// <summary>
	/// Four button groups of four consecutive values each, in the order Frame2, Frame1_2, Frame1_1,
	/// ButtonW: Cancel takes 1 to 4, Ok 5 to 8, Min 9 to 12, Max 13 to 16.
	/// </summary>
	public const int DR_CANCELBTNFRAME2 = 1; // DR_CancelBtnFrame2
	public const int DR_CANCELBTNFRAME1_2 = 2; // DR_CancelBtnFrame1_2
	public const int DR_CANCELBTNFRAME1_1 = 3; // DR_CancelBtnFrame1_1
	public const int DR_BUTTONW4 = 4; // DR_ButtonW4
	public const int DR_OKBTNFRAME2 = 5; // DR_OkBtnFrame2
	public const int DR_OKBTNFRAME1_2 = 6; // DR_OkBtnFrame1_2
	public const int DR_OKBTNFRAME1_1 = 7; // DR_OkBtnFrame1_1
	public const int DR_BUTTONW3 = 8; // DR_ButtonW3
	public const int DR_MINBTNFRAME2 = 9; // DR_MinBtnFrame2
	public const int DR_MINBTNFRAME1_2 = 10; // DR_MinBtnFrame1_2
	public const int DR_MINBTNFRAME1_1 = 11; // DR_MinBtnFrame1_1
	public const int DR_BUTTONW2 = 12; // DR_ButtonW2
	public const int DR_MAXBTNFRAME2 = 13; // DR_MaxBtnFrame2
	public const int DR_MAXBTNFRAME1_2 = 14; // DR_MaxBtnFrame1_2
	public const int DR_MAXBTNFRAME1_1 = 15; // DR_MaxBtnFrame1_1
	public const int DR_BUTTONW1 = 16; // DR_ButtonW1
	/// <summary>
	/// The trailing digit falls as the value rises, so DR_Button4 is 17 and DR_Button1 is 20.
	/// </summary>
	public const int DR_BUTTON4 = 17; // DR_Button4
	public const int DR_BUTTON3 = 18; // DR_Button3
	public const int DR_BUTTON2 = 19; // DR_Button2
	public const int DR_BUTTON1 = 20; // DR_Button1
	/// <summary>
	/// The same reversed order holds here: MainArea4 is 21 and MainArea1 is 24.
	/// </summary>
	public const int MAINAREA4 = 21; // MainArea4
	public const int MAINAREA3 = 22; // MainArea3
	public const int MAINAREA2 = 23; // MainArea2
	public const int MAINAREA1 = 24; // MainArea1
}
