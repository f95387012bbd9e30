/*
 * Names 16 integer indices, 0 through 15. BACKBLACK takes 0, so each PARTNERSELECTnn equals its
 * own number (PARTNERSELECT07 is 7), and the base, font, two design slots and page pair follow at
 * 10 to 15.
 */
using UnityEngine;

public class AeSortieBattlePartnerBase
{
	public const int BACKBLACK = 0;
	public const int PARTNERSELECT01 = 1;
	public const int PARTNERSELECT02 = 2;
	public const int PARTNERSELECT03 = 3;
	public const int PARTNERSELECT04 = 4;
	public const int PARTNERSELECT05 = 5;
	public const int PARTNERSELECT06 = 6;
	public const int PARTNERSELECT07 = 7;
	public const int PARTNERSELECT08 = 8;
	public const int PARTNERSELECT09 = 9;
	public const int PARTNERSELECTBASE = 10;
	public const int PARTNERSELECTFONT = 11;
	public const int PARTNERSELECTDESIGN02 = 12;
	public const int PARTNERSELECTDESIGN01 = 13;
	public const int PAGETAG = 14;
	public const int PAGE = 15;
}
