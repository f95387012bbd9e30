/*
 * Declares a scene type derived from Garrimex.BaseScene whose constructor only calls the base
 * constructor.
 */
using UnityEngine;

using SxSys = Garrimex.Sys;
using SxScene = Garrimex.Sys.Scene;
using SxTouch = Garrimex.Touch;
using SxLoader = Loader;
using SxAePlayer = Garrimex.AePlayer;
using SxText = Garrimex.Text;

public class CheckAe : Garrimex.BaseScene
{
	public CheckAe() : base()
	{
	}
}
