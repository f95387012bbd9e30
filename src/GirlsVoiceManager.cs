using System;
using UnityEngine;
using Garrimex;

/// <summary>
/// Voice lines of the girl on screen: SetTrigger plays a line once, a Touch plays one of the
/// CCC_SG_TOUCH lines and, with EnableAfk, one of the CCC_AFK lines plays after AFK_TIME seconds
/// without one. EventAction gets the text of every line played. Lines wait until the girl's voice
/// data has loaded; lines the data lacks are skipped.
/// </summary>
public static class GirlsVoiceManager
{
	private const float		AFK_TIME	= 60.0f;	// 放置ボイスまでの秒数

	private static Task		sTask		= null;
	private static string	sGirl		= null;
	private static string	sTrigger	= null;
	private static float	sAfkTimer	= 0.0f;

	/// <summary>False holds every line; Clear sets it back to true.</summary>
	public static bool Enable { get; set; }
	public static bool EnableTouch { get; set; }
	public static bool EnableAfk { get; set; }
	/// <summary>Set by the screen when the girl is tapped; used up on the next update.</summary>
	public static bool Touch { get; set; }
	public static Action<string> EventAction { get; set; }

	public static void Create()
	{
		if (sTask == null)
		{
			sTask = new Task(Update, Priority.USER_SCENE_MAIN);
		}
		Clear();
	}

	public static void Destroy()
	{
		Clear();
		if (sTask != null)
		{
			sTask.Clear();
			sTask = null;
		}
	}

	public static void Clear()
	{
		sGirl		= null;
		sTrigger	= null;
		sAfkTimer	= 0.0f;
		Enable		= true;
		EnableTouch	= false;
		EnableAfk	= false;
		Touch		= false;
		EventAction	= null;
	}

	public static void SetGirl(string gid)
	{
		sGirl = gid;
		TouchReset();
	}

	public static void SetTrigger(string trigger)
	{
		sTrigger = trigger;
	}

	public static void TouchReset()
	{
		Touch		= false;
		sAfkTimer	= 0.0f;
	}

	private static void Update()
	{
		if (!Enable || string.IsNullOrEmpty(sGirl))
		{
			Touch = false;
			return;
		}
		if (!DataVoices.List.ContainsKey(sGirl) || DataVoices.List[sGirl].Voices == null)
		{
			return;
		}

		if (sTrigger != null)
		{
			Play(sTrigger);
			sTrigger = null;
		}
		else if (Touch && EnableTouch)
		{
			Play("CCC_SG_TOUCH" + UnityEngine.Random.Range(1, 4));
		}
		else if (EnableAfk && !VoicePlayer.Active(0))
		{
			sAfkTimer += Time.deltaTime;
			if (sAfkTimer >= AFK_TIME)
			{
				Play("CCC_AFK" + UnityEngine.Random.Range(1, 4));
			}
		}
		Touch = false;
	}

	private static void Play(string trigger)
	{
		sAfkTimer = 0.0f;
		if (!DataVoices.List[sGirl].Voices.ContainsKey(trigger))
		{
			return;
		}
		string text = SoundUtil.PlayGirlsVoice(sGirl, trigger);
		if (EventAction != null)
		{
			EventAction(text);
		}
	}
}
