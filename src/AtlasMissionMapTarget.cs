/*
 * Names 32 integer constants, 0 to 31, numbered in the character-code order of their names, with
 * no methods or state.
 */
using UnityEngine;

public class AtlasMissionMapTarget
{
	public const int LOCATIONICON1				= 0;
	public const int LOCATIONICON2				= 1;
	public const int MISSIONMAPTARGETBOSSFONT	= 2;
	public const int MISSIONMAPTARGETCAUTION	= 3;
	public const int MISSIONMAPTARGETENEMYFONT	= 4;
	public const int MISSIONMAPTARGETENEMYMARK	= 5;
	/// <summary>
	/// MISSIONMAPTARGETLINE1 to MISSIONMAPTARGETLINE7 take 6 to 12, and the LINEEF and LINERED
	/// names follow at 13 to 19, since digits sort before letters and EF sorts before RED. Adding 7
	/// to LINE1 therefore gives 13, which is MISSIONMAPTARGETLINEEF1 rather than a line.
	/// </summary>
	public const int MISSIONMAPTARGETLINE1		= 6;
	public const int MISSIONMAPTARGETLINE2		= 7;
	public const int MISSIONMAPTARGETLINE3		= 8;
	public const int MISSIONMAPTARGETLINE4		= 9;
	public const int MISSIONMAPTARGETLINE5		= 10;
	public const int MISSIONMAPTARGETLINE6		= 11;
	public const int MISSIONMAPTARGETLINE7		= 12;
	public const int MISSIONMAPTARGETLINEEF1	= 13;
	public const int MISSIONMAPTARGETLINEEF2	= 14;
	public const int MISSIONMAPTARGETLINERED1	= 15;
	public const int MISSIONMAPTARGETLINERED2	= 16;
	public const int MISSIONMAPTARGETLINERED3	= 17;
	public const int MISSIONMAPTARGETLINERED4	= 18;
	public const int MISSIONMAPTARGETLINERED5	= 19;
	public const int MISSIONMAPTARGETPARTS1		= 20;
	public const int MISSIONMAPTARGETPARTS2		= 21;
	public const int MISSIONMAPTARGETPARTS3		= 22;
	public const int MISSIONMAPTARGETPARTS4		= 23;
	public const int MISSIONMAPTARGETPARTS5		= 24;
	public const int MISSIONMAPTARGETPARTS6		= 25;
	public const int MISSIONMAPTARGETPARTS7		= 26;
	public const int MISSIONMAPTARGETPOINTFONT1	= 27;
	public const int MISSIONMAPTARGETPOINTFONT2	= 28;
	/// <summary>
	/// MISSIONMAPTARGETSEARCHFONT1 is 29, right after the POINTFONT pair at 27 and 28, and
	/// MISSIONMAPTARGETWARNING at 31 is the highest value.
	/// </summary>
	public const int MISSIONMAPTARGETSEARCHFONT1= 29;
	public const int MISSIONMAPTARGETSEARCHFONT2= 30;
	public const int MISSIONMAPTARGETWARNING	= 31;
}
