/// <summary>
/// Holds two numberings that both start at 0: IN, LOOP and OUT at 0 to 2, then BLACK through
/// SPECIALBTNAREA at 0 to 17. As a result, IN and BLACK share the value 0 and cannot be told apart
/// by value.
/// </summary>
public class AeSpecialInfo

{
		public const int IN = 0;
		public const int LOOP = 1;
		public const int OUT = 2;
		public const int BLACK=0;
		public const int SPECIALINFOWIN=1;
		public const int SPECIALBTNRED3=2;
		public const int SPECIALBTNRED2=3;
		public const int SPECIALBTNRED1=4;
		public const int SPECIALBTNBLUE3=5;
		public const int SPECIALBTNBLUE2=6;
		public const int SPECIALBTNBLUE1=7;
		public const int SPECIALBTNGRAY3=8;
		public const int SPECIALBTNGRAY2=9;
		public const int SPECIALBTNGRAY1=10;
		public const int SPECIALBTNRED=11;
		public const int SPECIALBTNBLUE=12;
		public const int SPECIALBTNGRAY=13;
		public const int SPECIALDETAIL=14;
		public const int SPECIALNAME=15;
		public const int CANCELBTNAREA=16;
		public const int SPECIALBTNAREA=17;

}
