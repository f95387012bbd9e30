using UnityEngine;

namespace CinemaDirector {
/// <summary>
/// Keeps this object active only while the track group has an actor. With no group assigned,
/// nothing changes.
/// </summary>
public class ActorCheck : MonoBehaviour {

    public ActorTrackGroup ActorTrack;

    void Awake () {
        // Update stops while this object is inactive, so the check also runs before each render.
        Application.onBeforeRender += Update;
    }

    void OnDestroy () {
        Application.onBeforeRender -= Update;
    }

	void Update () {

        if (ActorTrack != null)
        {
            var hasActor = ActorTrack.Actor != null;
            // The state is compared first, so SetActive runs only when it actually flips.
            if (this.gameObject.activeSelf != hasActor)
            {
                this.gameObject.SetActive(hasActor);
            }
        }
	}
}
}
