using UnityEngine;

using SxSys = Sx.Sys;
using SxScene = Sx.Sys.Scene;
using SxFileNX = Sx.FileNX;
using SxNotch = Sx.Notch;
using SxTouch = Sx.Touch;
using SxKey = Sx.Key;
using SxLoader = Loader;
using SxAePlayer = Sx.AePlayer;
using SxText = Sx.Text;
using SxEase = Sx.Ease;
using SxTpf = Sx.Tpf;

/// <summary>
/// Scene type with no behaviour beyond the base scene constructor.
/// </summary>
public class CheckModel : Garrimex.BaseScene
{
	public CheckModel() : base()
	{
	}
}
