/*
 * Text layer that reveals a message one character at a time. The String setter stores the full
 * message and empties the shown Str, and each unpaused Disp adds the next character once Interval
 * seconds have passed.
 */
using Garrimex;
using System;

public class AeLayerMsgTxt : AeLayerText
{
	public	bool	Pause;
	public	float	Interval;
	public	Func<bool>	CheckEnd;

	private int		MsgPos;
	private	float	TimeCnt;

	//!-------------------------------------------------.
	//! コンストラクタ.
	//!-------------------------------------------------.
	public AeLayerMsgTxt( AeLayerText src ) : base( src.Str, src.Env, src.Col )
	{
		Pause = false;
		Interval = 0.02f;
		MsgPos = 0;
		TimeCnt = 0.0f;
	}

	/// <summary>
	/// 表示したいメッセージ
	/// </summary>
	public	string	MsgTxt { get; private set; }

	public	override	void	Disp( AePlayer ae, ref AePlayer.FrameData dat )
	{
		if( Pause == false )
		{
			TimeCnt -= UnityEngine.Time.deltaTime;
			if( TimeCnt <= 0.0f )
			{
				if( MsgPos < MsgTxt.Length )
				{
					Str += MsgTxt[ MsgPos ];
					MsgPos++;
				}
				// TimeCnt starts at 0, so the first character appears on the first unpaused call.
				// At most one character is added per call.
				TimeCnt = Interval;
			}
			if ( CheckEnd != null && CheckEnd( ) == true )
			{
				End();
				// Cleared so the callback can end the message only once.
				CheckEnd = null;
			}
		}

		base.Disp( ae, ref dat );
	}

	/// <summary>
	/// [文字列 or サブストリング null を含めることはできません。] 対策
	/// </summary>
	public	override	string	String
	{
		get
		{
			return MsgTxt;
		}
		set
		{
			MsgTxt = value;
			MsgPos = 0;
			Str = string.Empty;
		}
	}

	/// <summary>
	/// 即時終了
	/// </summary>
	public void End()
	{
		Str = MsgTxt;
		MsgPos = MsgTxt.Length;
	}
}
