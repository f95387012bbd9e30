// Stand-in for the game engine: Animator and its controller types. They hold the state and
// parameters the code sets and animate nothing; a played state's animation events are called when due.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
		/// <summary>The animation events of its states (an asset's lines "STATE Method@seconds"; a STATE ending in * is
		/// every state starting so): the method is called on the animator's object that long after the state is played.</summary>
		internal readonly List<(string state, string method, float time)> events = new List<(string, string, float)>();

		internal static RuntimeAnimatorController Make(string name, string content)
		{
			var c = new RuntimeAnimatorController { name = name };
			foreach (string line in content.Split('\n', System.StringSplitOptions.RemoveEmptyEntries))
			{
				string[] w = line.Trim().Split(' ', '@');
				if (w.Length == 3) c.events.Add((w[0], w[1], float.Parse(w[2], System.Globalization.CultureInfo.InvariantCulture)));
			}
			return c;
		}
	}

	public class AnimatorControllerParameter
	{
		public string name;
	}

	public struct AnimatorStateInfo
	{
		public float normalizedTime;
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		readonly Dictionary<int, int> ints_ = new Dictionary<int, int>();
		readonly List<string> names_ = new List<string>();

		public bool isInitialized => runtimeAnimatorController != null;

		public AnimatorControllerParameter[] parameters
		{
			get { return names_.ConvertAll(n => new AnimatorControllerParameter { name = n }).ToArray(); }
		}

		// FNV-1a, stable between runs
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) { h ^= c; h *= 16777619; }
			return (int)h;
		}

		public void SetInteger(string name, int value)
		{
			if (!names_.Contains(name)) names_.Add(name);
			ints_[StringToHash(name)] = value;
		}
		public void SetInteger(int id, int value) { ints_[id] = value; }
		public int GetInteger(int id) => ints_.TryGetValue(id, out int v) ? v : 0;

		public void Play(string stateName) { Enter(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { Enter(stateName); }
		public void CrossFade(string stateName, float transitionDuration) { Enter(stateName); }
		public void CrossFade(int stateNameHash, float transitionDuration) { }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { Enter(stateName); }

		// the events of the state played last, by the time they are due
		readonly List<(string method, float at)> due_ = new List<(string, float)>();
		static readonly List<Animator> sPlaying = new List<Animator>();

		void Enter(string state)
		{
			due_.Clear();
			if (runtimeAnimatorController == null) return;
			foreach (var e in runtimeAnimatorController.events)
				if (e.state == state || e.state.EndsWith("*") && state.StartsWith(e.state.TrimEnd('*'))) due_.Add((e.method, Time.time + e.time));
			if (due_.Count > 0 && !sPlaying.Contains(this)) sPlaying.Add(this);
		}

		/// <summary>Each frame (EngineLoop): calls the events that are due on the scripts of the animator's object.</summary>
		internal static void Tick()
		{
			foreach (Animator a in sPlaying.ToArray())
			{
				if (!a || !a.gameObject.activeInHierarchy) { a.due_.Clear(); sPlaying.Remove(a); continue; }
				foreach (var e in a.due_.FindAll(d => d.at <= Time.time))
				{
					a.due_.Remove(e);
					foreach (MonoBehaviour mb in a.GetComponents<MonoBehaviour>()) mb.Call(e.method);
				}
				if (a.due_.Count == 0) sPlaying.Remove(a);
			}
		}
		public void Stop() { }
		public void Update(float deltaTime) { }

		// nothing plays, so every state has already reached its end
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = 1f };
	}
}
