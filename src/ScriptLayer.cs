/*
 * Base for script-driven layers. It holds a priority, a type, and fade, move and end-frame flags.
 * Its start, stop, move, fade and update hooks do nothing by default, and only Clear must be
 * overridden.
 */
using Garrimex;

public abstract class ScriptLayer
{
	public enum Pri
	{
		BG,
		CHAR,
		LIP,
		TALK,

		MAX,
	}
	
	public enum Type
	{
		NULL,
		AE,

		LAYER1,
		LAYER2,	//残りArm分　or 必要になったらレイヤー追加

		MAX,
	}
	public virtual Type LayerType { get; set; }
	public virtual bool FadeFlag { get; set; }
	public virtual bool MoveFlag { get; set; }
	public Pri Priority { get; set; }
	public virtual bool EndFrame { get; set; }

	public abstract void Clear();
	public virtual void Start(string maeker) {}
	public virtual void Stop() {}
	public virtual void Move(int x, int y, float time) {}
	public virtual void FadeIn(float time) {}
	public virtual void FadeOut(float time) {}
	public virtual void Update() {}
}
