/*
 * Wraps one AePlayer as a script layer. Start sets looping and plays the AE. Move and the fades
 * only record targets and times, and the once-per-frame Update eases the AE toward them, copies
 * its end-frame state and draws it. After Clear deletes the AE, Update does nothing.
 */
using Garrimex;
using UnityEngine;

public class ScriptLayerAe : ScriptLayer
{
	//----------------------------------------//
	// デフォルトコンストラクタ               //
	//----------------------------------------//
	public ScriptLayerAe(AePlayer ae, int loop)
	{
		Ae = ae;
		Loop = loop;

		Alpha = 1.0f;
		FadeFlag = false;
		FadeTime = 0.0f;
	}
	
	//----------------------------------------//
	// プロパティ                             //
	//----------------------------------------//
	public override Type LayerType {get; set;}
	public override bool FadeFlag {get; set;}
	public override bool MoveFlag {get; set;}
	public AePlayer	Ae		{get; private set;}
	public int		Loop	{get; set;}
	public float	Alpha	{get; set;}
	public float	FadeTime{get; set;}
	public float	MoveTime{get; set;}
	public float	MoveX	{get; set;}
	public float	MoveY	{get; set;}
	
	//----------------------------------------//
	// クリアメソッド                         //
	//----------------------------------------//
	public override void Clear()
	{
		LayerType = Type.NULL;
		if (Ae != null)
		{
			Ae.Delete();
			Ae = null;
		}
	}

	//----------------------------------------//
	// レイヤー開始メソッド                   //
	//----------------------------------------//
	public override void Start(string marker)
	{
		// Loop 0 means loop forever and 1 means play once. Any other value, such as 3, is passed
		// on as a loop count.
		if (Loop == 0)
		{
			Ae.Loop = true;
		}
		else if (Loop == 1)
		{
			Ae.Loop = false;
		}
		else
		{
			Ae.LoopCount = Loop;
		}

		if (marker != string.Empty)
		{
			Ae.Play(marker);
		}
		else
		{
			Ae.Play();
		}
	}
	
	//----------------------------------------//
	// レイヤー停止メソッド                   //
	//----------------------------------------//
	public override void Stop()
	{
		Ae.Stop();
	}
	
	//----------------------------------------//
	// レイヤー移動メソッド                   //
	//----------------------------------------//
	public override void Move(int x, int y, float time)
	{
		// A non-zero time starts a timed move, while time 0 snaps at once. If a timed move is
		// still running, a time-0 call instead stores the new target with MoveTime 0, so the next
		// Update snaps to it.
		if (time != 0.0f)
		{
			MoveFlag = true;
		}
		
		if (!MoveFlag)
		{
			Ae.X = x;
			Ae.Y = y;
		}
		else
		{
			MoveTime = time;
			MoveX = x;
			MoveY = y;
		}
	}
	
	//----------------------------------------//
	// レイヤーフェードインメソッド           //
	//----------------------------------------//
	public override void FadeIn(float time)
	{
		FadeFlag = true;
		FadeTime = time;
		Ae.Alpha = 0.0f;
		Alpha = 1.0f;
	}
	
	//----------------------------------------//
	// レイヤーフェードアウトメソッド         //
	//----------------------------------------//
	public override void FadeOut(float time)
	{
		FadeFlag = true;
		FadeTime = time;
		Ae.Alpha = 1.0f;
		Alpha = 0.0f;
	}

	//----------------------------------------//
	// レイヤー更新メソッド                   //
	//----------------------------------------//
	public override void Update()
	{
		if (Ae == null)
		{
			return;
		}
	
		// 時間取得
		var time = UnityEngine.Time.deltaTime;

		// フェード処理
		if (FadeFlag)
		{
			// The AE is held on frame 0 for as long as a fade runs.
			Ae.Frame = 0;
			
			if (FadeTime <= time)
			{
				FadeFlag = false;
				Ae.Alpha = Alpha;
			}
			else
			{
				// Each frame closes time/FadeTime of the remaining gap, which makes the fade
				// linear. For example, fading from 0 to 1 over 0.5 s with 0.1 s frames gives 0.2,
				// then 0.4, and so on. The last frame sets the target exactly.
				Ae.Alpha += (Alpha - Ae.Alpha) * (time/FadeTime);
				FadeTime -= time;
			}
		}
		
		// 移動処理
		if (MoveFlag)
		{
			if (MoveTime <= time)
			{
				MoveFlag = false;
				Ae.X = MoveX;
				Ae.Y = MoveY;
			}
			else
			{
				// Uses the same scheme as the fade, so the position moves linearly and lands
				// exactly on MoveX and MoveY when the time runs out.
				Ae.X += (MoveX - Ae.X) * (time/MoveTime);
				Ae.Y += (MoveY - Ae.Y) * (time/MoveTime);
				MoveTime -= time;
			}
		}
		
		EndFrame = Ae.EndFrame;
		
		Ae.Disp();
	}
}
