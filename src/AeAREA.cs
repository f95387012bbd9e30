/// <summary>
/// AE定数
/// </summary>
public class AeAREA_A001
{
	/// <summary>
	/// AREAMAP is index 0 and the numbered areas follow in reverse order, AREA4 = 1 down to AREA1 =
	/// 4. The highest index is therefore AREA1, and a table indexed by these constants needs 5
	/// slots (AREA1 + 1). No count constant is declared from which that size could be derived.
	/// </summary>
	public const int AREAMAP = 0;
	/// <summary>
	/// Values run opposite to the names, so ordering by value gives AREAMAP, AREA4, AREA3, AREA2,
	/// AREA1; a loop from 1 to 4 visits AREA4 first and AREA1 last.
	/// </summary>
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	/// <summary>
	/// Because these are const, C# copies the value into each use at compile time. A change here
	/// reaches other assemblies only after they are rebuilt.
	/// </summary>
	public const int AREA1 = 4;
};
/// <summary>
/// Carries the same five values as AeAREA_A001. Looking up the same name in any class of this file
/// gives the same index, for example AREA2 is 3 in every one of them.
/// </summary>
public class AeAREA_A002
{
	/// <summary>
	/// Redeclared rather than inherited: C# const members are implicitly static and cannot be
	/// overridden, so each class holds its own copy. Editing the value in one class leaves every
	/// other class unchanged.
	/// </summary>
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
/// <summary>
/// The A series runs from A001 to A033, with no gaps in the numbering, and every class in it
/// repeats AREAMAP 0 through AREA1 4.
/// </summary>
public class AeAREA_A003
{
	/// <summary>
	/// Being compile-time constants, these can be used as switch case labels and as array indices
	/// without any instance of the class existing.
	/// </summary>
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A004
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A005
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A006
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A007
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A008
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A009
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A010
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A011
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A012
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A013
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A014
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A015
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A016
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A017
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A018
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A019
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A020
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A021
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A022
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A023
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A024
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A025
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A026
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A027
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A028
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A029
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A030
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A031
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_A032
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
/// <summary>
/// A033 is the last class of the A series; the B series follows with the identical layout.
/// </summary>
public class AeAREA_A033
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
/// <summary>
/// The B series holds four classes, B001 to B004, with the same five indices as the A series.
/// </summary>
public class AeAREA_B001
{
	/// <summary>
	/// A value taken from a B class is interchangeable with the same name in an A class; for
	/// example, AeAREA_B001.AREA3 and AeAREA_A001.AREA3 are both 2.
	/// </summary>
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_B002
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_B003
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_B004
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};

/// <summary>
/// The E classes come in numbered sets split by an _L suffix. E001 and E002 have L1 to L3, E003
/// through E011 have L1 to L4, and E012 has L1 only. Every set keeps AREAMAP 0 through AREA1 4.
/// </summary>
public class AeAREA_E001_L1
{
	/// <summary>
	/// Within an E set the L1, L2, L3 and L4 classes do not differ in any value; only the class
	/// name separates them.
	/// </summary>
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E001_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E001_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E002_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E002_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E002_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E003_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E003_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E003_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
/// <summary>
/// E003 is the first set that adds an L4 class; the sets from here through E011 each have four
/// classes.
/// </summary>
public class AeAREA_E003_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E004_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E004_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E004_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E004_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E005_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E005_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E005_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E005_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E006_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E006_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E006_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E006_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E007_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E007_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E007_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E007_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E008_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E008_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E008_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E008_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E009_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E009_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E009_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E009_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E010_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E010_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E010_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E010_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E011_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E011_L2
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E011_L3
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
public class AeAREA_E011_L4
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	public const int AREA1 = 4;
};
/// <summary>
/// E012_L1 is the last class and the only E012 one. It holds the same five indices as all the
/// others.
/// </summary>
public class AeAREA_E012_L1
{
	public const int AREAMAP = 0;
	public const int AREA4 = 1;
	public const int AREA3 = 2;
	public const int AREA2 = 3;
	/// <summary>
	/// As in every class above, AREA1 is the largest value, 4.
	/// </summary>
	public const int AREA1 = 4;
};
