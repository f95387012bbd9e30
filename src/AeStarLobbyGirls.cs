/// <summary>
/// Three constants numbered 0 to 2; GIRLSPOS is 0 here but 47 in AeStarLobbyDismiss.
/// </summary>
public class AeStarLobbyGirls

{
		public const int GIRLSPOS = 0;
		public const int TAPAREA = 1;
		public const int MESSAGEPOS = 2;

}
