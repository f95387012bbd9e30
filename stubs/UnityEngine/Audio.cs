// Stand-in for the game engine: audio clips and audio sources. Nothing is played: a source holds the
// values the code sets, a looping clip counts as playing until stopped, any other clip ends at once.
// Each Play logs the clip it is asked to play: "play: <clip name>".
using System;

namespace UnityEngine
{
	public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

	public class AudioClip : Object
	{
		// clips are held as they are, so they count as loaded at once
		public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
	}

	public class AudioSource : Behaviour
	{
		bool playing_;
		public AudioClip clip;
		public bool playOnAwake = true;
		public bool loop;
		public int priority = 128;
		public float volume = 1f;

		public bool isPlaying => playing_ && loop && clip != null;
		public void Play() { playing_ = true; Console.WriteLine("play: " + (clip != null ? clip.name : "(no clip)")); }
		public void Stop() { playing_ = false; }
		// silence
		public void GetOutputData(float[] samples, int channel) { Array.Clear(samples, 0, samples.Length); }
	}
}
