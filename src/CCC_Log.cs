/*
 * Scrolling text log drawn as a background plus up to ten stacked rows, each row being one of five
 * topic cells or ten text cells, all created asynchronously in the constructor. StackMessage
 * queues text and brings the background in. Main, called each frame, runs an IDLE/IN/OUT state
 * machine that either moves one queued message into the next cell or pushes the oldest row out and
 * shifts the rest up. Disp draws whichever players have loaded. Main and StackMessage use the
 * players without null checks, so they need the loads to have finished.
 */
using UnityEngine;
using System.Collections.Generic;

using Garrimex;

public class CCC_Log
{
	private enum AEDATA
	{
		BASE = 0,	//下地

		TOPIC_CELL0,	//トピック
		TOPIC_CELL1,	//トピック
		TOPIC_CELL2,	//トピック
		TOPIC_CELL3,	//トピック
		TOPIC_CELL4,	//トピック

		CELL0,	//追従テキスト
		CELL1,	//追従テキスト
		CELL2,	//追従テキスト
		CELL3,	//追従テキスト
		CELL4,	//追従テキスト
		CELL5,	//追従テキスト
		CELL6,	//追従テキスト
		CELL7,	//追従テキスト
		CELL8,	//追従テキスト
		CELL9,	//追従テキスト

		MAX,
	}
    const int TOPIC_MAX = 5;
	const int CELL_MAX = 10;
	/// <summary>
	/// Vertical spacing between rows. Row n, counting from 0, sits at Y = n * -40.
	/// </summary>
	const int Y_POSS = 40;

	AePlayer[] mAe;

	/// <summary>
	/// Rows currently on screen, oldest first. Index 0 is always the next row to leave.
	/// </summary>
	List<AePlayer> AeList;
	/// <summary>
	/// Next text cell to use, cycling 0 to 9. mTopCount cycles the topic cells 0 to 4 in the same
	/// way.
	/// </summary>
	int mCount = 0;
	int mTopCount = 0;
	int mAdd_Y = 0;

	const float DELAY_TIME = 3.0f;
	float mTimer = 0.0f;

	bool mBaseDisp = false;

	public enum STATE
	{
		IDLE,
		IN,
		OUT,
	}

	const string CELL_PREFIX = ">";

	private struct StackData
	{
		public string Text;
		public bool IsTopic;
		public StackData( string text, bool is_topic )
		{
			Text = text;
			IsTopic = is_topic;
		}
	}
	List<StackData> StackList;

	STATE pState;
	AePlayer mAeIn = null;
	AePlayer mAeOut = null;

    public CCC_Log()
	{
		mAe = new AePlayer[(int)AEDATA.MAX];
		AeList = new List<AePlayer>();
		StackList = new List<StackData>();

		Loader.AePlayer.CreateAsync("Ae/CCC/CccLogBase", "Atlas/CCC/Log", ((ap) =>
		{
			mAe[(int)AEDATA.BASE] = ap;
		}));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogTopicCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.TOPIC_CELL0] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogTopicCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.TOPIC_CELL1] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogTopicCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.TOPIC_CELL2] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogTopicCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.TOPIC_CELL3] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogTopicCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.TOPIC_CELL4] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL0] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL1] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL2] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL3] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL4] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL5] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL6] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL7] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL8] = ap;
        }));
        Loader.AePlayer.CreateAsync("Ae/CCC/CccLogCell", "Atlas/CCC/Log", ((ap) =>
        {
            mAe[(int)AEDATA.CELL9] = ap;
        }));
	}

    public void Main()
	{
		switch ( pState )
		{
			case STATE.IDLE:
				// With rows shown and nothing queued, the oldest row leaves after DELAY_TIME
				// seconds. mTimer is reset only when an IN finishes, so after the first row leaves
				// the rest follow one per OUT cycle.
				if ( AeList.Count > 0 && StackList.Count == 0)
				{//次がないので待機
					mTimer += Time.deltaTime;
					if ( mTimer > DELAY_TIME )
					{//アウト開始
						CellOut();
					}
				}
				else if ( StackList.Count > 0 )
				{//まだ次がある
					// Room is made first when ten rows are shown, or when the topic cell about to
					// be reused is still on screen.
					if ( AeList.Count >= CELL_MAX
						|| ( StackList[0].IsTopic && AeList.Contains( mAe[(int)AEDATA.TOPIC_CELL0 + mTopCount] ) ) )
					{
						CellOut();
					}
					else if ( StackList[0].IsTopic )
					{//トピックだったら
                        pState = STATE.IN;
						mAeIn = mAe[(int)AEDATA.TOPIC_CELL0 + mTopCount];
						AeList.Add( mAeIn );
						// A new row goes below the others. With two rows already shown, Count
						// becomes 3 and Y is -80.
						mAdd_Y = (AeList.Count - 1) * -Y_POSS;
						AeList[AeList.Count - 1].Y = mAdd_Y;
						mAeIn.Play( "in" );
						mAeIn.Loop = false;
						SePlayer.Play( "Se/sysse0027" , 128 ,1.0f ,false);
						mAeIn["CccLogText"].String = StackList[0].Text;
						StackList.RemoveAt( 0 );
						mTopCount++;
						if ( mTopCount >= TOPIC_MAX )
						{
							mTopCount = 0;
						}
					}
					else
					{
						pState = STATE.IN;
						mAeIn = mAe[(int)AEDATA.CELL0 + mCount];
						AeList.Add( mAeIn );
						mAdd_Y = ( AeList.Count-1 ) * -Y_POSS;
						AeList[AeList.Count-1].Y = mAdd_Y;
						mAeIn.Play( "in" );
						mAeIn.Loop = false;
						SePlayer.Play( "Se/sysse0027", 128, 1.0f, false );
						// Text cells get the > prefix, while topic cells show the text unchanged.
						mAeIn["CccLogText"].String = CELL_PREFIX + StackList[0].Text;
						StackList.RemoveAt( 0 );
						mCount++;
						if ( mCount >= CELL_MAX )
						{
							mCount = 0;
						}
					}
				}
				else if ( mBaseDisp && AeList.Count == 0 )
				{
					mAe[(int)AEDATA.BASE].Play( "out" );
					mAe[(int)AEDATA.BASE].Loop = false;
					mBaseDisp = false;
					mAdd_Y = 0;
					mCount = 0;
					mTopCount = 0;
					mTimer = 0.0f;
				}
				break;
			case STATE.IN:
				// IN lasts until the in clip ends. The row then loops and the idle delay restarts.
				if ( mAeIn.EndFrame )
				{
					mAeIn.Play( "loop" );
					mAeIn.Loop = true;
					pState = STATE.IDLE;
					mTimer = 0.0f;
				}
				break;
			case STATE.OUT:
				if ( mAeOut.EndFrame )
				{
					// Index 0 is the row that played out. The rest have finished their up clip and
					// go back to looping.
					for ( int i = 1; i < AeList.Count; i++ )
					{
						AeList[i].Play( "loop" );
						AeList[i].Loop = true;
					}
					mAeOut.Stop();

					// CELL_SORT runs before RemoveAt(0), so it lays out rows 1 onward from Y 0,
					// moving each up one slot.
					CELL_SORT();
					AeList.RemoveAt( 0 );
					pState = STATE.IDLE;
				}
				break;
		}
		// A finished non-looping background clip is either in or out. After in it loops, and after
		// out it stops.
		if ( mAe[(int)AEDATA.BASE].EndFrame && mAe[(int)AEDATA.BASE].Loop == false )
		{
			if ( mBaseDisp )
			{
				mAe[(int)AEDATA.BASE].Play( "loop" );
				mAe[(int)AEDATA.BASE].Loop = true;
			}
			else
			{
				mAe[(int)AEDATA.BASE].Stop();
			}
		}
	}

    public void Delete()
	{
		if ( mAe != null )
		{
			for ( int i = 0; i < mAe.Length; i++ )
			{
				if ( mAe[i] != null )
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
	}

    public void Disp()
	{
		if ( mAe[(int)AEDATA.BASE] != null )
		{
			mAe[(int)AEDATA.BASE].Disp();
		}
		for ( int i = 0; i < TOPIC_MAX; i++ )
		{
			if ( mAe[(int)AEDATA.TOPIC_CELL0 + i] != null )
			{
				mAe[(int)AEDATA.TOPIC_CELL0+i].Disp();
			}
		}
		for ( int i = 0; i < CELL_MAX; i++ )
		{
			if ( mAe[(int)AEDATA.CELL0 + i] != null )
			{
				mAe[(int)AEDATA.CELL0+i].Disp();
			}
		}
	}

	/// <summary>
	/// The background plays in only if it is not already shown. The message itself appears later,
	/// when Main takes it from the queue.
	/// </summary>
	public void StackMessage( string msg , bool is_topic = false)
	{
		if ( !mBaseDisp )
		{
			mAe[(int)AEDATA.BASE].Play( "in" );
			mAe[(int)AEDATA.BASE].Loop = false;
			mBaseDisp = true;
		}
		StackList.Add( new StackData( msg , is_topic ) );
	}

	void CELL_SORT()
	{
		mAdd_Y = 0;
		for ( int i = 1; i < AeList.Count; i++ )
		{
			AeList[i].Y = mAdd_Y;
			mAdd_Y -= Y_POSS;
		}
	}

	void CellOut()
	{
		pState = STATE.OUT;
		mAeOut = AeList[0];
		mAeOut.Play( "out" );
		mAeOut.Loop = false;
		// The remaining rows play up while the oldest plays out. The OUT state waits only on the
		// out clip.
		for ( int i = 1; i < AeList.Count; i++ )
		{
			AeList[i].Play( "up" );
			AeList[i].Loop = false;
		}
	}
}
