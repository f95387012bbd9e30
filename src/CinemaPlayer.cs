/*
 * Plays a standalone cutscene with optional fade-in and fade-out. The constructor takes a
 * reference on the shared TransSingle transition, installs the SE callbacks and starts the model
 * load. Init instantiates the cut, collects its cameras and actor tracks and sets Ready. Objects
 * are registered per track name with RegistActor. Play hands Update to a task that steps through
 * IN, PLAY, OUT and END: it starts the cut after loading and any fade-in, waits for the finished
 * event, optionally stops and fades out, then clears IsPlay and the task. Delete releases the
 * transition reference.
 */
using CinemaDirector;
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CinemaPlayer
{
    private enum STATE
    {
        IN = 0,
        PLAY,
        OUT,
        END
    }

    /// <summary>
    /// Set these before Play. TransIn waits for a black fade-in before the cut starts, and TransOut
    /// runs a fade-out after it ends. Loop is copied to Cut.IsLooping whenever the cut starts or
    /// resumes.
    /// </summary>
    public bool TransIn;
    public bool TransOut;
    public bool Loop;
    /// <summary>
    /// OnFirstTransEnd runs once the fade-in reaches its loop, and OnLastTransStart right after the
    /// fade-out begins; both are called from Update. OnCutStart runs from InitPlay each time the
    /// cut starts from the beginning.
    /// </summary>
    public Action OnFirstTransEnd;
    public Action OnLastTransStart;
    public Action OnCutStart;

    // model id
    private string mId;
    // camera list
    private List<Camera> mCameras;
    private ActorTrackGroup[] mActorTracks;
    /// <summary>
    /// Track-to-object bindings, filled by RegistActor and applied by SetActor. ResetActor clears
    /// them, so objects must be registered again before the next full start.
    /// </summary>
    private Dictionary<ActorTrackGroup, GameObject> mActors;
    private List<ActorSave> mActorSave;
    // cut
    public bool IsAutoOff { get; set; }
    public bool IsPlay { get; private set; }
    public bool Ready { get; private set; }
    public CinemaDirector.Cutscene Cut { get; private set; }
    public Camera Camera
    {
        get
        {
            if (Cut != null && mShot != null)
            {
                return mShot.shotCamera;
            }
            return null;
        }
    }
    private Garrimex.Task mTask;
    /// <summary>
    /// Set by the cutscene's finished event and read by the PLAY state; InitPlay resets it to
    /// false.
    /// </summary>
    private bool bEnd;

    // temp
    private STATE mState;
    private CinemaTransition mTransition;
    private CinemaDirector.CinemaShot mShot;

	public CinemaPlayer( string model_id, Action<AssetBundle> cb = null, bool auto_delete = true )
	{
		mId = model_id;
		TransSingle.Load();
		CinemaUtil.Init();
		// モデルロード(delete)
		Loader.Model.CreateAsync( mId, cb, auto_delete,true);
		mCameras = new List<Camera>();
		mActors = new Dictionary<ActorTrackGroup, GameObject>();
		mActorSave = new List<ActorSave>();
		TransIn = false;
		TransOut = false;
		IsAutoOff = true;
		Loop = false;
		Ready = false;
	}

    public void Init()
    {
        mTransition = TransSingle.Trans;

        GameObject obj = Loader.Model.CreateInstance(mId);
        Cut = obj.GetComponent<CinemaDirector.Cutscene>();
        if (Cut.CanOptimize)
        {
            Cut.Optimize();
        }
        Cut.IsMainCamera = true;
        Cut.IsReverse = false;
        CinemaUtil.LoadPrefab(Cut, false);
        CinemaUtil.LoadSe(Cut, false);

        // ビネットコンポーネント取得
        mShot = Cut.GetComponentInChildren<CinemaDirector.CinemaShot>();

        // ブルームがOFFなら全部OFFする
        if (UserData.Option.BloomOff)
        {
            UnityStandardAssets.ImageEffects.Bloom[] blooms = Cut.GetComponentsInChildren<UnityStandardAssets.ImageEffects.Bloom>(true);
            if (blooms != null)
            {
                foreach (var itr in blooms)
                {
                    itr.enabled = false;
                }
            }
        }

        // カメラを探す
        mCameras.Clear();
        FindCamera(Cut.gameObject);
        foreach (var itr in mCameras)
        {
            itr.depth = 60f; // ビネット(MonoBehavior.onRenderd())があるのでこれより大きく設定
            itr.gameObject.SetActive(false);
        }

        mActorTracks = Cut.GetComponentsInChildren<ActorTrackGroup>();

        obj.SetActive(false);
        // Ready only reports that Init has run. RegistActor and SetCameraParam depend on the
        // tracks and cameras gathered above.
        Ready = true;
    }


    public void SetCameraParam( GameObject param )
    {
        foreach (var itr in mCameras)
        {
            CopyCamera c = itr.gameObject.GetComponent<CopyCamera>();
            if (c != null)
            {
                c.CameraPrefab = param;
            }
        }
    }


    public void InitPosition(Transform trans)
    {
        InitPosition(trans.parent, trans.localPosition, trans.localEulerAngles);
    }


    public void InitPosition(Transform parent, Vector3 pos, Vector3 rot)
    {
        if (Cut == null)
        {
            return;
        }

        Cut.gameObject.transform.SetParent(parent);
        Cut.gameObject.transform.localPosition = pos;
        Cut.gameObject.transform.localEulerAngles = rot;
    }


    /// <summary>
    /// Requires Init, since mActorTracks is null before it. Returns false when no track has that
    /// name. Dictionary.Add throws if the same track is registered twice before ResetActor clears
    /// the map.
    /// </summary>
    public bool RegistActor(string name, GameObject actor)
    {
        ActorTrackGroup actorTrack = Array.Find(mActorTracks, (ActorTrackGroup a) =>
        {
            return a.name == name;
        });
        if (actorTrack == null)
        {
            return false;
        }

        mActors.Add(actorTrack, actor);
        return true;
    }


    /// <summary>アクターセット</summary>
    public void SetActor()
    {
        foreach (var itr in mActors)
        {
            ActorTrackGroup actorTrack = itr.Key;
            GameObject actor = itr.Value;
            // The save is taken before the actor is reparented and moved; ResetActor later calls
            // LoadActor on it.
            mActorSave.Add(new ActorSave(actor, FORCE.NONE));
            actorTrack.Actor = actor.transform;
            actor.transform.SetParent(Cut.transform);
            actor.transform.localPosition = Vector3.zero;
            actor.transform.localEulerAngles = Vector3.zero;
            actor.SetActive(true);
        }
    }

    /// <summary>アクターリセット</summary>
    public void ResetActor()
    {
        // Restores every saved entry, then clears the list for the next play.
        foreach (var itr in mActorSave)
        {
            itr.LoadActor();
        }
        mActorSave.Clear();
        mActors.Clear();
    }


    /// <summary>
    /// Releases this player's TransSingle reference. The shared transition is freed only when the
    /// last reference is released.
    /// </summary>
    public void Delete()
    {
        if (Cut != null)
        {
            UnityEngine.Object.Destroy(Cut.gameObject);
        }
        if (mCameras != null)
        {
            mCameras.Clear();
            mCameras = null;
        }
        if (mActors != null)
        {
            mActors.Clear();
            mActors = null;
        }
        if (mActorSave != null)
        {
            mActorSave.Clear();
            mActorSave = null;
        }
        mActorTracks = null;
        TransSingle.Delete();
    }


    /// <summary>
    /// A new task is created on every call. With TransIn the black fade starts here and IN waits
    /// for it; without TransIn, IN starts the cut as soon as loading is idle.
    /// </summary>
    public void Play()
    {
        mTask = new Garrimex.Task(Update, Garrimex.Priority.USER_SCENE_MAIN);
        IsPlay = true;
        if (TransIn)
        {
            mTransition.In(CinemaDirector.Transition.Mode.BLACK_FADE);
            mState = STATE.IN;
        }
        else
        {
            mState = STATE.IN;
        }
    }


    public void PlayCut()
    {
        if (Cut != null && Cut.State == CinemaDirector.Cutscene.CutsceneState.Paused)
        {
            Cut.IsLooping = Loop;
            Cut.Play(false);
        }
        else
        {
            InitPlay();
        }
    }


    private void InitPlay()
    {
        Cut.gameObject.SetActive(true);

        SetActor();
        Cut.IsLooping = Loop;
        Cut.Play(true);

        if (OnCutStart != null)
        {
            OnCutStart();
        }

        bEnd = false;
        Cut.CutsceneFinished += (object sender, CutsceneEventArgs e) =>
        {
            bEnd = true;
        };
    }


    /// <summary>
    /// Also deactivates the cut and runs ResetActor, so actors must be registered again before the
    /// next full start.
    /// </summary>
    public void Stop()
    {
        Cut.IsLooping = false;
        Cut.Stop();
        Cut.gameObject.SetActive(false);
        ResetActor();
    }


    public void Pause()
    {
        Cut.Pause();
    }


    private void FindCamera(GameObject gobj)
    {
        Camera cam = gobj.GetComponent<Camera>();
        if (cam != null)
        {
            mCameras.Add(cam);
        }

        foreach (Transform child in gobj.transform)
        {
            FindCamera(child.gameObject);
        }
    }


    private void Update()
    {
        switch (mState)
        {
        case STATE.IN:
            // Nothing starts while BaseLoader reports busy, so the prefab and SE loads queued in
            // Init can finish first.
            if (BaseLoader.IsBusy)
            {
                break;
            }
            // IsLoop turns true when CinemaTransition.Disp switches the finished fade-in to its
            // loop animation, so the cut starts once the fade-in has played out.
            if (TransIn && mTransition.IsLoop)
            {
                if (OnFirstTransEnd != null)
                {
                    OnFirstTransEnd();
                }
                PlayCut();
                mState = STATE.PLAY;
            }
            else if (!TransIn)
            {
                PlayCut();
                mState = STATE.PLAY;
            }
            break;
        case STATE.PLAY:
            if (bEnd)
            {
                // Stop runs before the fade-out begins, so with both flags set the cut is hidden
                // and the actors reset before OUT.
                if (IsAutoOff)
                {
                    Stop();
                }
                if (TransOut)
                {
                    mState = STATE.OUT;
                    mTransition.Out();
                    if (OnLastTransStart != null)
                    {
                        OnLastTransStart();
                    }
                }
                else
                {
                    mState = STATE.END;
                }
            }
            break;
        case STATE.OUT:
            // OUT ends when the transition has no active animation. Disp causes this by dropping
            // its player once the out animation reaches its end.
            if (!mTransition.IsActive)
            {
                mState = STATE.END;
            }
            break;
        case STATE.END:
            IsPlay = false;
            mTask.Clear();
            break;
        }
    }

    private static void EventSe(CinemaDirector.Cutscene _cut, CinemaDirector.SePlay _se)
    {
        SePlayer.Play("Se/"+_se.SeId,100,1.0f);
    }
}
