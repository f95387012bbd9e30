using UnityEngine;

public class EffectAutoDeleteEx : MonoBehaviour {
	/// <summary>
	/// Filled in Start, so Update relies on Start having run first.
	/// </summary>
	ParticleSystem[] particel_;

	// Use this for initialization
	void Start () {
		particel_ = gameObject.GetComponentsInChildren<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
		// Releases only once every child particle system has stopped; one still playing keeps the
		// object alive.
		foreach (var p in particel_) {
			if(p.isPlaying)return;
		}
		ResourceManager.Release(gameObject);
		// Removes this component so the release happens only once.
		Destroy(this);

	}
}
