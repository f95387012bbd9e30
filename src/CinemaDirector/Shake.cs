/*
 * Global cutscene event that, in play mode, starts or stops a random shake of the cutscene's
 * ShotCamera. ShakeTask keeps all shake state in static fields, so every Shake event shares one
 * shake, and a new Start replaces the current one. Start builds a path of offsets and per-segment
 * times, then hands updateShake to Cut.shakeTask. updateShake lerps the target's localPosition
 * along that path and clears shakeTask at the last point. Stop puts the target back at local zero.
 */
using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// Shakeをセットする
	/// </summary>
	[CutsceneItem("SelvaTo", "Shake", CutsceneItemGenre.GlobalItem)]
	public class Shake : CinemaGlobalEvent
	{
		public float ShakeTime = 0.3f;
		public float Threshold = 5.0f;
		public int ShakeCount = 7;

		public override void Trigger()
		{
			if( this.Cutscene.ShotCamera == null ){
				return;
			}
			if (Application.isPlaying)
			{
				ShakeTask.Start(this.Cutscene,this.Cutscene.ShotCamera.gameObject,ShakeTime,Threshold,ShakeCount);
			}
		}
		public override void Stop()
		{
			if( Application.isPlaying )
			{
				ShakeTask.Stop();
			}
		}

	}

	public class ShakeTask {
		static Cutscene Cut;
		static GameObject Target;
		static float ShakeTime;
		static float Threshold;
		static int ShakeCount;
		static float Timer;
		static int Count;
		static Vector3[] ShakePoint;
		static float[] ShakePointTime;

		public static void Start(Cutscene cut ,GameObject target,float shaketime = 0.3f,float threshold = 5.0f,int shakecount = 7){
			Cut = cut;
			Target = target;
			ShakeTime = shaketime;
			// Threshold is given in hundredths: 5 becomes an offset range of plus or minus 0.05.
			Threshold = threshold / 100;
			Count = 0;
			Timer = 0.0f;
			// Two extra slots hold the zero start and end points, so ShakeCount 7 gives 9 points
			// and 8 segments.
			ShakePoint = new Vector3[shakecount+2];
			ShakePointTime = new float[shakecount+2];
			for( int ii = 1 ; ii < ShakePoint.Length-1 ; ii++)
			{
				// Amplitude shrinks linearly along the path: with 9 points, point 1 is scaled by
				// 8/9 and point 7 by 2/9.
				float x = UnityEngine.Random.Range( -Threshold,Threshold) * (ShakePoint.Length-ii)/ShakePoint.Length;
				float y = UnityEngine.Random.Range( -Threshold,Threshold) * (ShakePoint.Length-ii)/ShakePoint.Length;

				ShakePoint[ii] = new Vector3( -x,y);
			}
			for( int ii = 0 ; ii < ShakePointTime.Length ; ii++)
			{
				// Each segment gets an even share of ShakeTime, jittered by a factor of 0.8 to
				// 1.2. For example, 0.3 s over 8 segments is about 0.0375 s each.
				ShakePointTime[ii] = ShakeTime/(ShakePoint.Length-1) * UnityEngine.Random.Range(0.8f,1.2f);
			}

			ShakePoint[0] = Vector3.zero;
			ShakePoint[ShakePoint.Length-1] = Vector3.zero;

			Cut.shakeTask = updateShake;
		}
		public static void Stop()
		{
			if (Target != null)
			{
				Target.transform.localPosition = Vector3.zero;
			}
			if (Cut != null)
			{
				Cut.shakeTask = null;
			}
		}
		public static void updateShake()
		{
			if (Target != null)
			{
				// This uses scaled deltaTime, so a time scale of zero freezes the shake.
				Timer += UnityEngine.Time.deltaTime;
				float t;
				if (ShakePointTime[Count] > 0.0f)
				{
					t = Timer / ShakePointTime[Count];
				}
				else
				{
					t = 1.0f;
				}
				Target.transform.localPosition = Vector3.Lerp(ShakePoint[Count], ShakePoint[Count+1], t);

				// Lerp clamps t to 1, so the end point holds until Timer passes the segment time.
				// The next segment then starts from Timer 0.
				if (Timer > ShakePointTime[Count])
				{
					Timer = 0.0f;
					Count++;
					// The task is dropped once Count reaches the last point, so while it runs,
					// Count+1 stays inside the array.
					if (Count >= ShakePoint.Length-1 )
					{
						Cut.shakeTask = null;
					}
				}
			}
			else
			{
				if( Cut != null )
				{
					Cut.shakeTask = null;
				}
			}
		}

	}
}
