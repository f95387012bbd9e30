/// <summary>
/// Seven constants numbered 0 to 6, with STAMINA1 to STAMINA5 at 2 to 6, so STAMINAn is n + 1.
/// </summary>
public class AeGirlsStamina

{
		public const int STAMINAFRAME = 0;
		public const int STAMINABTN = 1;
		public const int STAMINA1 = 2;
		public const int STAMINA2 = 3;
		public const int STAMINA3 = 4;
		public const int STAMINA4 = 5;
		public const int STAMINA5 = 6;

}
