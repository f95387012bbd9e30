//資源データ

public static class DataResource
{
	/// <summary>
	/// Index of each resource in the int arrays GameCalc.GetScrapResource* returns; Length is 4.
	/// </summary>
	public enum TYPE
	{
		GRAVITY,			//	重力子
		PHOTON,				//	光子
		RAREMETAL,			//	レアメタル
		NANOMACHINE,		//	ナノマシン

		Length,
	}
}
