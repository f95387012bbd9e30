/*
 * Shows two logo animations one after the other, then loads the Title scene. Start requests both
 * players asynchronously. UpdateMain draws whichever players have arrived and runs a step machine:
 * it fades to black and waits for loading to finish. For each logo it then fades in, holds for
 * DispTime or until a tap, fades out and stops it.
 */
using UnityEngine;
using Garrimex;

public class GameStart : BaseScene
{
	enum AEDATA
	{
		LOGO1,
		LOGO2,
		MAX,
	};

	enum STEP
	{
		NONE,
		INIT,
		LOAD,
		LOGO_START,
		LOGO_DISP,
		LOGO_END,
		QUIT,
	};

	STEP	mStep;

	[SerializeField]
	private	float	DispTime = 2.0f;

	private float	mWaitTimer;
	private int		mLogoNo;
	private AePlayer[] mAe;

	// Use this for initialization
	void Start()
	{
		mStep = STEP.INIT;

		BaseLoader.EnableGauge = false;
		BaseLoader.GaugeX = 800.0f;
		BaseLoader.GaugeY = -400.0f;

		mAe = new AePlayer[(int)AEDATA.MAX];
		for (int i = 0; i < mAe.Length; i++)
		{
			mAe[i] = null;
		}

		Loader.AePlayer.CreateAsync("Ae/LogoGarreza", "Atlas/Logo", delegate(AePlayer ap)
			{
				mAe[(int)AEDATA.LOGO1] = ap;
			});
		Loader.AePlayer.CreateAsync("Ae/LogoVelvotor", "Atlas/Logo", delegate(AePlayer ap)
			{
				mAe[(int)AEDATA.LOGO2] = ap;
			});
	}
	
	public override void OnDestroy()
	{
		// The gauge position set in Start is put back to zero here, so it does not carry into the
		// next scene.
		BaseLoader.GaugeX = 0.0f;
		BaseLoader.GaugeY = 0.0f;

		if (mAe != null)
		{
			for (int i = 0; i < mAe.Length; i++)
			{
				if (mAe[i] != null)
				{
					mAe[i].Delete();
					mAe[i] = null;
				}
			}
		}
		mAe = null;

		BaseLoader.ClearAll(true);

		base.OnDestroy();
	}

	public override void UpdateMain()
	{
		for (int i = 0; i < mAe.Length; i++)
		{
			if (mAe[i] != null)
			{
				mAe[i].Disp();
			}
		}

		switch (mStep)
		{
		case STEP.NONE:
			break;

		case STEP.INIT:
			Fade.Out(0.0f);
			mStep = STEP.LOAD;
			break;

		case STEP.LOAD:
			// LOGO_START indexes mAe without a null check, so it relies on both load callbacks
			// having run once the loader is no longer busy.
			if (BaseLoader.IsBusy == false)
			{
				mLogoNo = 0;
				mStep = STEP.LOGO_START;
			}
			break;

		case STEP.LOGO_START:
			mAe[mLogoNo].Play();

			mWaitTimer = DispTime;
			Fade.In(0.5f);

			mStep = STEP.LOGO_DISP;
			break;

		case STEP.LOGO_DISP:
			if (Fade.Check() == false)
			{
				// A tap zeroes the timer, so the else branch below starts the fade-out in the same
				// frame.
				if (Garrimex.Touch.CheckTap() == true)
				{
					mWaitTimer = 0.0f;
				}

				if (mWaitTimer > 0.0f)
				{
					mWaitTimer -= Time.deltaTime;
				}
				else
				{
					Fade.Out(0.5f);
					mStep = STEP.LOGO_END;
				}
			}
			break;

		case STEP.LOGO_END:
			if (Fade.Check() == false)
			{
				mAe[mLogoNo].Stop();

				mLogoNo++;
				// After the first logo, mLogoNo becomes 1 and the second logo plays; after the
				// second it becomes 2 and the scene quits. The 2 matches the two players in
				// AEDATA.
				if (mLogoNo < 2)
				{
					mStep = STEP.LOGO_START;
				}
				else
				{
					mStep = STEP.QUIT;
				}
			}
			break;

		case STEP.QUIT:
			SceneManager.LoadScene("Title");
			mStep = STEP.NONE;
			break;
		}
	}
}
