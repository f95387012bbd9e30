/*
 * Wraps one cutscene for CinemaTrack. The constructor starts the asynchronous model load.
 * PreparePlay instantiates the cut, loads its prefabs and SE, optionally disables bloom, collects
 * its cameras and actor tracks, and leaves the instance inactive. Play or InitPlay then activates
 * the instance, binds attacker and defender objects to named actor tracks and starts it. IsPlay
 * stays true from InitPlay until the cutscene's finished event fires. The expected order is
 * constructor, PreparePlay, Play, optionally Pause then Play again or Stop, and finally Delete.
 */
using CinemaDirector;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CinemaCut
{
    private const string CameraRootName = "CameraRoot";
    /// <summary>
    /// Track name prefixes. Attacker i binds to Main plus its index (Main0, Main1, ...) and
    /// defender i to Sub plus its index. Boss0 is the one track tried for the first defender when
    /// IsBossSp is set.
    /// </summary>
    private const string MainActor = "Main";
    private const string SubActor = "Sub";
    private const string BossActor = "Boss0";

    public List<Camera> mCameras;

    /// <summary>
    /// IsMainCamera and IsReverse are copied onto the Cutscene in PreparePlay, and IsBossSp
    /// switches InitPlay to the Boss0 binding for the first defender.
    /// </summary>
    private bool IsMainCamera;
    private bool IsReverse;
    private bool IsBossSp;

    // model id
    private string mId;
    // cut
    public bool IsPlay { get; private set; }
    public CinemaDirector.Cutscene Cut { get; private set; }
    public GameObject CameraRoot { get; private set; }
    public GameObject[] Atks { get; private set; }
    public GameObject[] Defs { get; private set; }
    public ActorTrackGroup[] ActorTracks { get; private set; }
    // main camera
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

    // temp
    private CinemaDirector.CinemaShot mShot;
    private GameObject mCameraParam;

    private string[] mLoadModelList;
    private string[] mLoadSeList;


	/// <summary>
	/// Keeps the attacker and defender arrays as given; element i of each is matched by its index
	/// to a track name in InitPlay.
	/// </summary>
	public CinemaCut( string cutId, GameObject[] atks, GameObject[] defs,
						bool isMain = true, bool isReverse = false, GameObject cameraParam = null, bool isBossSp = false )
	{
		mId = cutId;
		Atks = atks;
		Defs = defs;
		CameraRoot = null;
		mCameras = new List<Camera>();
		IsMainCamera = isMain;
		IsReverse = isReverse;
		mCameraParam = cameraParam;
		IsBossSp = isBossSp;
		// モデルロード(delete)
		Loader.Model.CreateAsync( mId, null, true,true);
	}


	public CinemaCut( string cutId, GameObject atk, GameObject def,
						bool isMain = true, bool isReverse = false, GameObject cameraParam = null, bool isBossSp = false )
	{
		mId = cutId;
		Atks = new GameObject[] { atk };
		Defs = new GameObject[] { def };
		CameraRoot = null;
		mCameras = new List<Camera>();
		IsMainCamera = isMain;
		IsReverse = isReverse;
		mCameraParam = cameraParam;
		IsBossSp = isBossSp;
		// モデルロード(delete)
		Loader.Model.CreateAsync( mId, null, true,true);
	}


    /// <summary>
    /// Destroying the cut's GameObject also destroys its children, which include any attackers and
    /// defenders that InitPlay reparented under it. Cut must already be set by PreparePlay.
    /// </summary>
    public void Delete()
    {
        UnityEngine.Object.Destroy(Cut.gameObject);
        Atks = null;
        Defs = null;
        ActorTracks = null;
        if (mCameras != null)
        {
            mCameras.Clear();
            mCameras = null;
        }
    }


    /// <summary>キャラクターの生成・カメラのコピー</summary>
    public void PreparePlay()
    {
        GameObject obj = Loader.Model.CreateInstance(mId);
        Cut = obj.GetComponent<CinemaDirector.Cutscene>();
        Cut.IsReverse = IsReverse;
        Cut.IsMainCamera = IsMainCamera;
        Cut.IsLooping = false;

        // Passing true records the loaded prefab and SE paths in CinemaUtil's cinema lists, so
        // DeleteCinemaResource can release them later.
        CinemaUtil.LoadPrefab(Cut, true);
        CinemaUtil.LoadSe(Cut, true);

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

        if (Cut.CanOptimize)
        {
            Cut.Optimize();
        }

        // カメラを探す
        mCameras.Clear();
        // FindCamera only appends, so the Clear above keeps a repeated PreparePlay from listing
        // cameras twice.
        FindCamera(Cut.gameObject);
        foreach (var itr in mCameras)
        {
            CopyCamera param = itr.gameObject.GetComponent<CopyCamera>();
            if (param != null)
            {
                param.CameraPrefab = mCameraParam;
            }

            // Raises depth to a floor of 60 without lowering higher values: depth 10 becomes 60,
            // while depth 75 stays 75.
            if (itr.depth < 60f)
            {
                itr.depth = 60f;
            }

            itr.gameObject.SetActive(false);
        }

        ActorTracks = Cut.GetComponentsInChildren<ActorTrackGroup>();

        Cut.IsMainCamera = IsMainCamera;

        obj.SetActive(false);
    }


    /// <summary>
    /// A paused cut resumes where it stopped; any other state, including stopped or never started,
    /// goes through the full InitPlay setup again.
    /// </summary>
    public void Play()
    {
        if (Cut != null && Cut.State == CinemaDirector.Cutscene.CutsceneState.Paused)
        {
            Cut.Play(false);
        }
        else
        {
            InitPlay();
        }
    }


    public void InitPlay()
    {
        Cut.gameObject.SetActive(true);

        // The cut root takes the first attacker's world position and facing, so the cutscene plays
        // relative to that attacker.
        if (Atks != null && Atks.Length > 0)
        {
            Cut.gameObject.transform.position = Atks[0].transform.position;
            Cut.gameObject.transform.forward = Atks[0].transform.forward;
        }

        // モデルセット
        if (Atks != null)
        {
            // Example: with two attackers the loop looks up Main0 and Main1. An attacker with no
            // matching track is not activated, bound or moved.
            for (int i = 0; i < Atks.Length; ++i)
            {
                string name = MainActor + i.ToString();
                ActorTrackGroup actor = Array.Find(ActorTracks, (ActorTrackGroup a) =>
                {
                    return a.name == name;
                });
                if (actor != null)
                {
                    Atks[i].SetActive(true);
                    // After binding, the attacker is parented to the cut at zero local position
                    // and rotation, so the track animates it in the cut's space.
                    actor.Actor = Atks[i].transform;
                    Atks[i].transform.SetParent(Cut.transform);
                    Atks[i].transform.localPosition = Vector3.zero;
                    Atks[i].transform.localEulerAngles = Vector3.zero;
                }
            }
        }

        // Boss special case: only Defs[0] is bound, first to Boss0 or, if the cut has no Boss0
        // track, to Sub0. Any other defenders are left unbound.
        if (IsBossSp && Defs != null && Defs[0] != null)
        {
            ActorTrackGroup actor = Array.Find(ActorTracks, (ActorTrackGroup a) =>
            {
                return a.name == BossActor;
            });
            if (actor != null)
            {
                Defs[0].SetActive(true);
                actor.Actor = Defs[0].transform;
                Defs[0].transform.SetParent(Cut.transform);
                Defs[0].transform.localPosition = Vector3.zero;
                Defs[0].transform.localEulerAngles = Vector3.zero;
            }
            else
            {
                string name = SubActor + 0;
                actor = Array.Find(ActorTracks, (ActorTrackGroup a) =>
                {
                    return a.name == name;
                });
                if (actor != null)
                {
                    Defs[0].SetActive(true);
                    actor.Actor = Defs[0].transform;
                    Defs[0].transform.SetParent(Cut.transform);
                    Defs[0].transform.localPosition = Vector3.zero;
                    Defs[0].transform.localEulerAngles = Vector3.zero;
                }
            }
        }
        else if (Defs != null)
        {
            // Normal case: defender i goes to track Sub i, so three defenders look up Sub0, Sub1
            // and Sub2.
            for (int i = 0; i < Defs.Length; ++i)
            {
                string name = SubActor + i.ToString();
                ActorTrackGroup actor = Array.Find(ActorTracks, (ActorTrackGroup a) =>
                {
                    return a.name == name;
                });
                if (actor != null)
                {
                    Defs[i].SetActive(true);
                    actor.Actor = Defs[i].transform;
                    Defs[i].transform.SetParent(Cut.transform);
                    Defs[i].transform.localPosition = Vector3.zero;
                    Defs[i].transform.localEulerAngles = Vector3.zero;
                }
            }
        }

        Cut.Play(false);

        IsPlay = true;
        // A new handler is added on each InitPlay; it clears IsPlay when the cutscene reports it
        // has finished, which CinemaTrack.Update polls.
        Cut.CutsceneFinished += (object sender, CutsceneEventArgs e) =>
        {
            IsPlay = false;
        };
    }


    public void Stop()
    {
        Cut.Stop();
    }


    public void Pause()
    {
        Cut.Pause();
    }


    /// <summary>
    /// Depth-first walk of gobj and all its descendants, inactive ones included, appending each
    /// Camera found. Callers clear mCameras first.
    /// </summary>
    public void FindCamera(GameObject gobj)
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
}
