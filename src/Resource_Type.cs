//資源の種類

public enum RESOURCE_TYPE
{
	/// <summary>
	/// NONE is -1 so the four resources run 0 to 3 and LENGTH is 4.
	/// </summary>
	NONE = -1,

	GRAVITON,				//	黄色	重力子
	PHOTON,					//	赤色	光子
	RAREMETAL,				//	青色	レアメタル
	NANOMACHINE,			//	緑色	ナノマシン

	LENGTH,
};
