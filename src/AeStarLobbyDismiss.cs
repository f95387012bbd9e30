/// <summary>
/// Holds two numberings from 0: OUT, LOOP and IN at 0 to 2, then BLACKBACK through WHITEFLASH at 0
/// to 53. The first three run opposite to AeSpecialInfo and AeStarMapIn, where IN is 0 and OUT is
/// 2, so IN and OUT must be read from the class in use.
/// </summary>
public class AeStarLobbyDismiss

{
		public const int OUT = 0;
		public const int LOOP = 1;
		public const int IN = 2;
		public const int BLACKBACK = 0;
		/// <summary>
		/// The four CIRCLE04 names run BR, TR, BL, TL from 1 to 4.
		/// </summary>
		public const int CIRCLE04BR = 1;
		public const int CIRCLE04TR = 2;
		public const int CIRCLE04BL = 3;
		public const int CIRCLE04TL = 4;
		/// <summary>
		/// STARPARTICLE01 to STARPARTICLE42 take 5 to 46 in order, so STARPARTICLEnn is 4 + nn; nn
		/// = 42 gives 46, the last value before GIRLSPOS at 47.
		/// </summary>
		public const int STARPARTICLE01 = 5;
		public const int STARPARTICLE02 = 6;
		public const int STARPARTICLE03 = 7;
		public const int STARPARTICLE04 = 8;
		public const int STARPARTICLE05 = 9;
		public const int STARPARTICLE06 = 10;
		public const int STARPARTICLE07 = 11;
		public const int STARPARTICLE08 = 12;
		public const int STARPARTICLE09 = 13;
		public const int STARPARTICLE10 = 14;
		public const int STARPARTICLE11 = 15;
		public const int STARPARTICLE12 = 16;
		public const int STARPARTICLE13 = 17;
		public const int STARPARTICLE14 = 18;
		public const int STARPARTICLE15 = 19;
		public const int STARPARTICLE16 = 20;
		public const int STARPARTICLE17 = 21;
		public const int STARPARTICLE18 = 22;
		public const int STARPARTICLE19 = 23;
		public const int STARPARTICLE20 = 24;
		public const int STARPARTICLE21 = 25;
		public const int STARPARTICLE22 = 26;
		public const int STARPARTICLE23 = 27;
		public const int STARPARTICLE24 = 28;
		public const int STARPARTICLE25 = 29;
		public const int STARPARTICLE26 = 30;
		public const int STARPARTICLE27 = 31;
		public const int STARPARTICLE28 = 32;
		public const int STARPARTICLE29 = 33;
		public const int STARPARTICLE30 = 34;
		public const int STARPARTICLE31 = 35;
		public const int STARPARTICLE32 = 36;
		public const int STARPARTICLE33 = 37;
		public const int STARPARTICLE34 = 38;
		public const int STARPARTICLE35 = 39;
		public const int STARPARTICLE36 = 40;
		public const int STARPARTICLE37 = 41;
		public const int STARPARTICLE38 = 42;
		public const int STARPARTICLE39 = 43;
		public const int STARPARTICLE40 = 44;
		public const int STARPARTICLE41 = 45;
		public const int STARPARTICLE42 = 46;
		public const int GIRLSPOS = 47;
		public const int LINEEF = 48;
		/// <summary>
		/// MESSAGEWIN3, MESSAGEWIN2, MESSAGEWIN1 and MESSAGETEXT keep the same relative order as in
		/// AeStarLobbyMessage but start at 49 instead of 0, so each value here is 49 above its
		/// match there.
		/// </summary>
		public const int MESSAGEWIN3 = 49;
		public const int MESSAGEWIN2 = 50;
		public const int MESSAGEWIN1 = 51;
		public const int MESSAGETEXT = 52;
		public const int WHITEFLASH = 53;

}
