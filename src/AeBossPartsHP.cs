/// <summary>
/// Defines eleven consecutive int indices 0 to 10; BUFF1 to BUFF6 span 4 to 9, so BUFFn equals
/// BUFF1 plus n minus 1.
/// </summary>
public class AeBossPartsHP
{
	public const int BOSSPARTSHPBASE = 0;

	public const int MINIHPBAR = 1;

	public const int ATTRIBUTEICON = 2;

	public const int PROTECTIONICON = 3;

	public const int BUFF1 = 4;

	public const int BUFF2 = 5;

	public const int BUFF3 = 6;

	public const int BUFF4 = 7;

	public const int BUFF5 = 8;

	public const int BUFF6 = 9;

	public const int TEAMBREAK = 10;
}
