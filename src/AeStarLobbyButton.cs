/// <summary>
/// Names 59 integer constants, GRADATIONB through NOGIRLSTEXT, numbered 0 to 58 with no gap or
/// repeat. Names are grouped by a leading W, T or K. Each group's window, line, deco, button and
/// font names sit together, with its TAPAREA names directly after, so each group fills one
/// contiguous range.
/// </summary>
public class AeStarLobbyButton

{
		public const int GRADATIONB = 0;
		public const int GRADATIONT = 1;
		public const int CIRCLENULL = 2;
		/// <summary>
		/// The CIRCLE names are not in suffix order: CIRCLE2 is 3, CIRCLE3 is 4 and CIRCLE1 is 5.
		/// </summary>
		public const int CIRCLE2 = 3;
		public const int CIRCLE3 = 4;
		public const int CIRCLE1 = 5;
		public const int STARLOBBYMENUL = 6;
		public const int STARLOBBYMENUR = 7;
		public const int WWIN7 = 8;
		public const int WWIN4 = 9;
		public const int WWIN3 = 10;
		public const int WWIN2 = 11;
		public const int WWIN1 = 12;
		public const int WWINLINE = 13;
		public const int WDECOPARTS = 14;
		public const int WBTNBASE2 = 15;
		public const int WBTNFONT2 = 16;
		public const int WBTNBASE = 17;
		public const int WBTNFONT = 18;
		public const int WAITINGROOMFONT = 19;
		public const int GIRLSDISMISSTAPAREA = 20;
		public const int GIRLSLISTTAPAREA = 21;
		/// <summary>
		/// TWIN5 to TWIN1 take 22 to 26, so TWINk is 27 - k, and KWINk is 46 - k in the same way.
		/// WWIN also counts down but jumps from 7 to 4, so it follows no single formula.
		/// </summary>
		public const int TWIN5 = 22;
		public const int TWIN4 = 23;
		public const int TWIN3 = 24;
		public const int TWIN2 = 25;
		public const int TWIN1 = 26;
		public const int TWINLINE2 = 27;
		public const int TWINLINE = 28;
		public const int TDECOPARTS2 = 29;
		public const int TDECOPARTS = 30;
		/// <summary>
		/// TBTNBASE3 to TBTNBASE1 are 31 to 33 and TBTNFONT3 to TBTNFONT1 are 34 to 36, so each
		/// font name is three above the base with the same suffix.
		/// </summary>
		public const int TBTNBASE3 = 31;
		public const int TBTNBASE2 = 32;
		public const int TBTNBASE1 = 33;
		public const int TBTNFONT3 = 34;
		public const int TBTNFONT2 = 35;
		public const int TBTNFONT1 = 36;
		public const int TRAININGROOMFONT = 37;
		public const int RANKUPBTNTAPAREA = 38;
		public const int EVOLUTIONUPBTNTAPAREA = 39;
		public const int POWERUPBTNTAPAREA = 40;
		public const int KWIN5 = 41;
		public const int KWIN4 = 42;
		public const int KWIN3 = 43;
		public const int KWIN2 = 44;
		public const int KWIN1 = 45;
		public const int KWINLINE = 46;
		public const int KDECOPARTS = 47;
		public const int KBTNBASE = 48;
		public const int KBTNFONT = 49;
		public const int KITCHENFONT = 50;
		public const int COOKBTNTAPAREA = 51;
		public const int WINNULL = 52;
		public const int COOKEFFECTWINDOW = 53;
		public const int COOKEFFECTFONT = 54;
		public const int COOKINGEFFECTTEXT = 55;
		public const int COOKINGNAMETEXT = 56;
		public const int NOGIRLSWINDOW = 57;
		public const int NOGIRLSTEXT = 58;

}
