/// <summary>
/// 戦闘の終了判定
/// 実行中に	子供が死んだ
/// 			逃げた
/// 			時間切れした
/// が来る可能性があり、その終了処理を書く
/// </summary>
public struct BattleJudge
{
	public enum RESULT
	{
		/// <summary>
		/// 戦闘中
		/// </summary>
		NONE,
		/// <summary>
		/// 殲滅戦
		/// </summary>
		WIPEDOUT,
		/// <summary>
		/// 撤退
		/// </summary>
		WITHDRAW,
		/// <summary>
		/// 砂時計
		/// </summary>
		TIMEOVER,
	}

	public RESULT mResult { get; private set; }

	public float mTime;

	private bool mRequestWithdraw;

	public bool IsEnd { get { return mResult != RESULT.NONE; } }

	public void Update()
	{
		// 終わったならもう考えない
		if (IsEnd)
		{
			return;
		}
		// 殲滅判定
		if (CheckWipedOut())
		{
			mResult = RESULT.WIPEDOUT;
			return;
		}
		// 逃走判定
		if (mRequestWithdraw)
		{
			mResult = RESULT.WITHDRAW;
			return;
		}
		// 時間経過
		mTime -= UnityEngine.Time.deltaTime;
		// The shared battle clock only advances while the battle is still undecided.
		GGearSkill.BattleTime += UnityEngine.Time.deltaTime;
		// 時間切れ判定
		if (mTime <= 0f)
		{
			// Clamped so the remaining time never shows negative.
			mTime = 0f;
			mResult = RESULT.TIMEOVER;
			return;
		}
	}
	private bool CheckWipedOut()
	{
		// 味方がまだ生きていて、敵がまだ生きていたらそもそも駄目
		return !GameCalc.UnitEntry.Exists(a => a.Force == FORCE.ENEMY && !a.IsDead)
			 || !GameCalc.UnitEntry.Exists(a => a.Force == FORCE.ALLY && !a.IsDead);
	}

	public void RequestWithdraw()
	{
		mRequestWithdraw = true;
	}

	public void Restart()
	{
		// Clears only the result; a pending withdrawal request and the remaining time stay, so a
		// withdraw request ends the battle again on the next Update.
		mResult = RESULT.NONE;
	}
}
