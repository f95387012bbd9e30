public class VRBattleMain : IVRBattle
{
	/// <summary>
	/// 現在のバトル
	/// </summary>
	private VRBattle mBattle;

	/// <summary>
	/// ゲーム中の更新処理
	/// </summary>
	private System.Action GameFunc;

	/// <summary>
	/// 開始時初期化
	/// </summary>
	protected override void Start()
	{
		base.Start();

		//バトルコンポネントをくっつける
		mBattle = gameObject.AddComponent<VRBattle>();
		// Skip mode is cleared each time, so a new round never starts skipped.
		Battle.IsSkipMode = false;
		//バトルをスタートする
		mBattle.SetParam(
			false,//既に終わったバトル
			false,
			0.0f,

			//背景データ
			mBase.mArenaMapData.BG,
			//Shader指定
			null,
			//背景Model規定
			"NORMAL",
			//編成時にいたミッションID
			mBase.mArenaMapData.opt1,
									 //敵の思考ルーチン
			OriginData.Girls[Battle.Enemy.Unit[0].Girl.GID].BattleAI,
			//移動処理のタイプ（ジグザグやゆっくり接近など）
			(MOVE_TYPE)UnityEngine.Random.Range(0, 3),
			mBase.mEventCutin,
			//バトルを終了したときに呼ばれる関数
			BattleEnd);
	}

	/// <summary>
	/// 終了時の廃棄処理
	/// </summary>
	protected override void OnDestroy()
	{
		//カットインを削除
		if (mBase.mEventCutin != null)
		{
			mBase.mEventCutin.Delete();
			mBase.mEventCutin = null;
		}

		//背景を再生していたら止める
		if (mBase.mCommonEnv != null)
		{
			Destroy(mBase.mCommonEnv);
		}

		//バトル用のアトラスをクリア
		Loader.Atlas.Clear("Atlas/BattleMain");
		//バトルのモデルをクリア
		Loader.Model.Clear(false);
	}

	//このモードを開始する準備をする
	public override void Init()
	{
		// Clearing first means handlers from an earlier Init are never run twice.
		GameFunc = null;

		//VRLoopを止める
		mBase.mWarpLoopCinema.Stop();

		GameFunc += Game_WarpLoopCinemaDelete;

		//バトルの初期化
		mBattle.DispStart();

		//画面遷移をInする
		TransSingle.Trans.In(CinemaDirector.Transition.Mode.WHITE_FADE);

		// Both steps run every frame side by side, so the warp cinema can finish and delete itself
		// before or after the fade-in reaches its hold point.
		GameFunc += Game_Transition;
	}

	//表示処理
	public override void Disp()
	{
		//バトル表示
		if (mBattle.m_bDisp) mBattle.Disp();
	}

	//更新処理
	public override void Game()
	{
		//ゲーム中の関数があれば呼び出し
		if (GameFunc != null) GameFunc();
	}

	//ループシネマが終わったらDeleteする
	void Game_WarpLoopCinemaDelete()
	{
		//ループシネマが終わっていたら
		if (!mBase.mWarpLoopCinema.IsPlay)
		{
			//ループシネマ削除
			mBase.mWarpLoopCinema.Delete();
			mBase.mWarpLoopCinema = null;

			// The handler removes itself so mWarpLoopCinema, now null, is never touched again on
			// later frames.
			GameFunc -= Game_WarpLoopCinemaDelete;
		}
	}

	//画面遷移
	void Game_Transition()
	{
		//画面遷移の切り替え待機ならば次のステップに
		if (TransSingle.Trans.IsLoop)
		{
			//背景オブジェクトを消す
			mBase.mCommonEnv.SetActive(false);
			//バトル更新処理を進める
			mBattle.GameStart();

			//バトル更新処理を登録
			GameFunc += mBattle.Game;
			//自身を削除
			GameFunc -= Game_Transition;
		}
	}

	//ゲームを終了する
	private void Game_End()
	{
		//フェード中じゃなければ終了する
		if (!Garrimex.Fade.Check())
		{
			//リザルトに遷移
			mBase.SubSceneChange(typeof(VRBattleResult));
			// The results scene is requested first, then the VRBattle component is destroyed, so
			// battle display no longer runs during the results screen.
			Destroy(mBattle);
		}
	}

	//バトルが終わったときに呼ばれる関数
	private void BattleEnd()
	{
		//バトルの終了処理を進める
		mBattle.GameEnd();

		// Battle updates must stop before Game_End is added, or the finished battle would keep
		// stepping while the screen fades out.
		GameFunc -= mBattle.Game;
		GameFunc += Game_End;
		Garrimex.Fade.Out(0.5f);
	}
}
