/*
 * Fade transition events for cutscenes. The base Transition holds the chosen Mode and a static cb
 * handler, and does nothing on Trigger. TransIn and TransOut set isIn in their constructors and,
 * when cb is set, call it with the cutscene and themselves. Before that call, each copies mode
 * into mode_exec, swapping LEFT and RIGHT within the same colour when the cutscene plays in
 * reverse, so the handler receives the direction-adjusted mode. TransOut fires only when the
 * cutscene uses the main camera.
 */
using UnityEngine;
using System;

namespace CinemaDirector
{
/// <summary>
/// フェードインアウト用
/// </summary>
public class Transition : CinemaGlobalEvent
{
	public static Action<Cutscene,Transition> cb;
	public Mode mode;
	/// <summary>
	/// isIn and mode_exec are NonSerialized and set at run time: isIn by the constructor, mode_exec
	/// on each Trigger.
	/// </summary>
	[NonSerialized]
	public bool isIn;
    [NonSerialized]
	public Mode mode_exec;

	public enum Mode
	{
		BLACK_LEFT,
		BLACK_RIGHT,
		BLACK_FADE,
		BLACK_FADE_LONG,
		WHITE_LEFT,
		WHITE_RIGHT,
		WHITE_FADE,
		WHITE_FADE_LONG,
		/// <summary>
		/// MAX follows the eight modes, so its value equals their count.
		/// </summary>
		MAX,
	};
	public override void Trigger()
	{
	}
}


/// <summary>
/// フェードイン
/// </summary>
[CutsceneItem("SelvaTo", "TransIn", CutsceneItemGenre.GlobalItem)]
public class TransIn : Transition
{
	public TransIn()
	{
		isIn = true;
	}
	public override void Trigger()
	{
		if(Transition.cb != null)
		{
            mode_exec = mode;
            // Only LEFT and RIGHT modes are mirrored, while FADE and FADE_LONG pass through
            // unchanged. For example, BLACK_LEFT runs as BLACK_RIGHT in reverse.
            if (this.Cutscene.IsReverse == true)
            {
                //反転
                if (mode == Transition.Mode.BLACK_LEFT)
                {
                    mode_exec = Transition.Mode.BLACK_RIGHT;
                }
                else
                if (mode == Transition.Mode.BLACK_RIGHT)
                {
                    mode_exec = Transition.Mode.BLACK_LEFT;
                }
                else
                if (mode == Transition.Mode.WHITE_LEFT)
                {
                    mode_exec = Transition.Mode.WHITE_RIGHT;
                }
                else
                if (mode == Transition.Mode.WHITE_RIGHT)
                {
                    mode_exec = Transition.Mode.WHITE_LEFT;
                }
            }
            Transition.cb(Cutscene,this);
		}
	}
}

/// <summary>
/// フェードアウト
/// </summary>
[CutsceneItem("SelvaTo", "TransOut", CutsceneItemGenre.GlobalItem)]
public class TransOut : Transition
{
	public TransOut()
	{
		isIn = false;
	}
	public override void Trigger()
	{
		//メインカメラの時のみ
		if(Transition.cb != null && this.Cutscene.IsMainCamera )
		{
            mode_exec = mode;
            // This uses the same mirroring as TransIn: WHITE_RIGHT runs as WHITE_LEFT in reverse.
            if (this.Cutscene.IsReverse == true)
            {
                //反転
                if (mode == Transition.Mode.BLACK_LEFT)
                {
                    mode_exec = Transition.Mode.BLACK_RIGHT;
                }
                else
                if (mode == Transition.Mode.BLACK_RIGHT)
                {
                    mode_exec = Transition.Mode.BLACK_LEFT;
                }
                else
                if (mode == Transition.Mode.WHITE_LEFT)
                {
                    mode_exec = Transition.Mode.WHITE_RIGHT;
                }
                else
                if (mode == Transition.Mode.WHITE_RIGHT)
                {
                    mode_exec = Transition.Mode.WHITE_LEFT;
                }
            }
            Transition.cb(Cutscene,this);
		}
	}
}
}
