/*
 * Numbers eight names from 0 to 7. STATUSRESULT04 sits at 5, between 01 and 02, so STATUSRESULT02
 * and 03 are one higher here than in AeRoboMergeResult1.
 */
using UnityEngine;

public class AeRoboMergeResult2 {
    public const int		BG					= 0;
    public const int		BGBLACK             = 1;
    public const int		WHITELINE			= 2;
    public const int		STATUSRESULTTEXT	= 3;
    public const int		STATUSRESULT01		= 4;
    public const int		STATUSRESULT04		= 5;
    public const int		STATUSRESULT02		= 6;
    public const int		STATUSRESULT03		= 7;
}
