/*
 * Numbers thirteen names from 0 to 12: WHITELINE, then six SKILLUP names, then six SKILLUPEF names
 * with the same letters in the same order. Each SKILLUPEF value is therefore its SKILLUP value
 * plus 6: SKILLUP_P is 1 and SKILLUPEF_P is 7.
 */
using UnityEngine;

public class AeRoboMergeSkillUp {
	public const	int		WHITELINE	= 0;
	public const	int		SKILLUP_P	= 1;
	public const	int		SKILLUP_T	= 2;
	public const	int		SKILLUP_U	= 3;
	public const	int		SKILLUP_L	= 4;
	public const	int		SKILLUP_K	= 5;
	public const	int		SKILLUP_S	= 6;
	public const	int		SKILLUPEF_P	= 7;
	public const	int		SKILLUPEF_T	= 8;
	public const	int		SKILLUPEF_U	= 9;
	public const	int		SKILLUPEF_L	= 10;
	public const	int		SKILLUPEF_K	= 11;
	public const	int		SKILLUPEF_S = 12;
}
