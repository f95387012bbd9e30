/*
 * Holds one CinemaCut per track number and forwards the prepare, play, pause and stop calls to it.
 * Play sets IsPlay, and Update clears it once the cut's own IsPlay drops after its finished event.
 */
using UnityEngine;

public class CinemaTrack
{
    private CinemaCut mCut;

    // track
    public bool IsPlay { get; private set; }
    public BattleCinema.TRACK_NO TrackNo { get; set; }

    public CinemaDirector.Cutscene PlayCut { get { return mCut == null ? null : mCut.Cut; } }
    public CinemaCut PlayCinema { get { return mCut; } }
    public GameObject CameraRoot { get { return mCut == null ? null : mCut.CameraRoot; } }

    public CinemaTrack(BattleCinema.TRACK_NO no = BattleCinema.TRACK_NO.NONE, float firetime = 0f)
    {
        TrackNo = no;
        IsPlay = false;
        mCut = null;
    }


    public virtual void Delete()
    {
        mCut.Delete();
    }


    public CinemaCut AddCut( string cutId, GameObject[] atks, GameObject[] defs,
                            bool isMain = true, bool isRev = false, GameObject cameraParam = null, bool isBossSp = false)
    {
        // Replaces any previous cut without deleting it. Delete and the forwarding methods act
        // only on the latest cut.
        mCut = new CinemaCut(cutId, atks, defs, isMain, isRev, cameraParam, isBossSp);
        return mCut;
    }


    public CinemaCut AddCut( string cutId, GameObject atk, GameObject def,
                            bool isMain = true, bool isRev = false, GameObject cameraParam = null, bool isBossSp = false)
    {
        mCut = new CinemaCut(cutId, atk, def, isMain, isRev, cameraParam, isBossSp);
        return mCut;
    }


    public void PreparePlay()
    {
        mCut.PreparePlay();
    }


    public void Play()
    {
        IsPlay = true;
        mCut.Play();
    }


    public virtual void Stop()
    {
        if (mCut != null)
        {
            mCut.Stop();
        }
    }


    public void Pause()
    {
        if (mCut != null)
        {
            mCut.Pause();
        }
    }


    /// <summary>
    /// Goes through CinemaCut.Play, so a paused cut resumes and any other state restarts via
    /// InitPlay; IsPlay is not set here.
    /// </summary>
    public void Restart()
    {
        if (mCut != null)
        {
            mCut.Play();
        }
    }
    

    public virtual void Update()
    {
        if (!IsPlay)
        {
            return;
        }
        // IsPlay only follows the cut downward; this method never sets it to true.
        if (!mCut.IsPlay)
        {
            IsPlay = false;
            return;
        }
    }
}
