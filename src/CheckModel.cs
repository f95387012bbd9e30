using UnityEngine;

using SxSys = Garrimex.Sys;
using SxScene = Garrimex.Sys.Scene;
using SxFileNX = Garrimex.FileNX;
using SxNotch = Garrimex.Notch;
using SxTouch = Garrimex.Touch;
using SxKey = Garrimex.Key;
using SxLoader = Loader;
using SxAePlayer = Garrimex.AePlayer;
using SxText = Garrimex.Text;
using SxEase = Garrimex.Ease;
using SxTpf = Garrimex.Tpf;

/// <summary>
/// Scene type with no behaviour beyond the base scene constructor.
/// </summary>
public class CheckModel : Garrimex.BaseScene
{
	public CheckModel() : base()
	{
	}
}
