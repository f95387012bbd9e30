// Stand-in for the game engine: Animator and its controller types. They hold the state and
// parameters the code sets and animate nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AnimationClip : Object { }

	public class RuntimeAnimatorController : Object
	{
		public AnimationClip[] animationClips = new AnimationClip[0];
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

		public void Play(string stateName) { }
		public void Play(string stateName, int layer, float normalizedTime) { }
		public void CrossFade(string stateName, float transitionDuration) { }
		public void CrossFade(int stateNameHash, float transitionDuration) { }
		public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) { }
		public void Stop() { }
		public void Update(float deltaTime) { }

		// nothing plays, so every state has already reached its end
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo { normalizedTime = 1f };
	}
}
