/*
 * Places three copies of one animation at -1920, 0 and +1920 and drags them as a strip to choose a
 * step of -1, 0 or +1. Load creates the three players asynchronously, and Init must follow once
 * they exist to reset positions and state. Start enables manual dragging with an end callback. A
 * release, or a long drag, hands over to an automatic slide that eases the strip to its target,
 * snaps it back to 0 and reports the step once. Update must run every frame, and Disp draws only
 * the side page that the drag exposes.
 */
using System;
using UnityEngine;

public class UISlidePageEx
{
	//　行動終了時のコールバック
	private System.Action<int> OnEnd;

	/// <summary>
	/// Index 1 is the centre page; index 0 sits 1920 to its left and index 2 sits 1920 to its
	/// right.
	/// </summary>
	public Garrimex.AePlayer[] mAe = new Garrimex.AePlayer[3];//元が３枚になったので追加

	private AnimationCurve mCurve = AnimationCurve.Linear(0,0,1,1);

	/// <summary>
	/// A release whose last DeltaX is larger than this commits a slide in that direction.
	/// </summary>
	private float DELTA_X = 32;
	private float mTimeMax = 0.5f;

	private float mStartX;
	private float mTimeCnt;
	private float mTargetX;

	// 行動中か
	public bool IsBusy
	{
		get;
		private set;
	}

	public void Load( string aePath, string atlasPath )
	{
		Loader.AePlayer.CreateAsync(aePath, atlasPath, (Garrimex.AePlayer ae) =>
		{
			mAe[0] = ae;
		});
		Loader.AePlayer.CreateAsync(aePath, atlasPath, (Garrimex.AePlayer ae) =>
		{
			mAe[1] = ae;
		});
		Loader.AePlayer.CreateAsync(aePath, atlasPath, (Garrimex.AePlayer ae) =>
		{
			mAe[2] = ae;
		});
	}
	public void Delete()
	{
		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; ++i)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
			mAe = null;
		}
	}

	public void Init()
	{
		// 行動中か
		IsBusy = false;

		// アニメ用変数リセット
		mStartX = 0;
		mTimeCnt = 0;
		mTargetX = 0;

		UpdateFunc = null;

		// コールバック
		OnEnd = null;

		mAe[1].X = 0;
		mAe[0].X = mAe[1].X - 1920;
		mAe[2].X = mAe[1].X + 1920;
	}

	// 演算開始
	public void Play()
	{
		mAe[0].Play();
		mAe[1].Play();
		mAe[2].Play();
	}
	// 演算停止
	public void Stop()
	{
		mAe[0].Stop();
		mAe[1].Stop();
		mAe[2].Stop();
	}

	// 描画
	public void Disp()
	{
		// bLeft is true when the centre page has moved right, which exposes page 0; otherwise page
		// 2 is drawn.
		if (bLeft) mAe[0].Disp();
		mAe[1].Disp();
		if (!bLeft) mAe[2].Disp();
	}
	// 入力開始
	public void Start(System.Action<int> onEnd)
	{
		// 手動スクロール
		UpdateFunc = Update_ManualSlide;

		// コールバック
		OnEnd = onEnd;
	}
	// 入力キャンセル
	public void Cancel()
	{
		// 自動スクロール
		StartAutoSlide(0);

		// コールバック登録解除
		OnEnd = null;
	}

	System.Action UpdateFunc;
	public void Update()
	{
		if (UpdateFunc != null)
		{
			UpdateFunc();
		}
	}

	bool bLeft;
	private void Update_ManualSlide()
	{
		if (Garrimex.Touch.Push())
		{
			mAe[1].X += Garrimex.Touch.DeltaX();
			mAe[0].X = mAe[1].X - 1920;
			mAe[2].X = mAe[1].X + 1920;
			bLeft = mAe[1].X > 0 ? true : false;
			float tmp_enable = Garrimex.Touch.X() - Garrimex.Touch.StartX();

			// Dragging more than 960 from the touch start commits the slide before release.
			if (Mathf.Abs(tmp_enable) > 960)
			{
				StartAutoSlide(tmp_enable);
				return;
			}
		}
		if (Garrimex.Touch.End())
		{
			float delta = Garrimex.Touch.DeltaX();

			if (Mathf.Abs(delta) > DELTA_X)
			{
				StartAutoSlide(delta);
			}
			else
			{
				// A slow release eases back to the centre and reports 0.
				StartAutoSlide(0);
			}
		}
	}

	private void Update_AutoSlide()
	{
		if (mTimeCnt < mTimeMax)
		{
			mTimeCnt += Time.deltaTime;

			float rate = mCurve.Evaluate(mTimeCnt / mTimeMax);

			mAe[1].X = Mathf.Lerp(mStartX, mTargetX, rate);
			mAe[0].X = mAe[1].X - 1920;
			mAe[2].X = mAe[1].X + 1920;
			bLeft = mAe[1].X > 0 ? true : false;
		}
		else
		{
			// 行動回数を確定
			Int32 t = 0;
			// The step follows the target's sign: a target of -1920 reports -1 and +1920 reports
			// +1.
			if (mTargetX < 0)
			{
				// 左にスクロール＝行動回数を加算
				t = -1;
			}
			else if (mTargetX > 0)
			{
				// 右にスクロール＝行動回数を減算
				t = 1;
			}
			// UpdateFunc is cleared before OnEnd runs, and OnEnd is cleared after it, so the
			// callback fires once and may call Start again.
			UpdateFunc = null;

			mAe[1].X = 0;
			mAe[0].X = mAe[1].X - 1920;
			mAe[2].X = mAe[1].X + 1920;

			IsBusy = false;

			if (OnEnd != null)
			{
				OnEnd(t);
				OnEnd = null;
			}
		}
	}

	// 自動スクロール開始
	private void StartAutoSlide(float direction)
	{
		// A direction of 0 leaves the target at 0 and does not change IsBusy; a nonzero direction
		// plays the sound and sets IsBusy.
		UpdateFunc = Update_AutoSlide;

		// 開始座標
		mStartX = mAe[1].X;

		// アニメ用変数リセット
		mTimeCnt = 0;
		mTargetX = 0;

		if (direction < 0)
		{
			SePlayer.Play("Se/sysse0009", 128);

			IsBusy = true;

			// 目標座標（右）
			mTargetX = -1920;
		}
		else if (direction > 0)
		{
			SePlayer.Play("Se/sysse0009", 128);

			IsBusy = true;

			// 目標座標（左）
			mTargetX = 1920;
		}
	}
}
