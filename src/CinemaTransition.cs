/*
 * Manages the screen transition animations shared by cutscenes. TransSingle is a reference-counted
 * singleton: each Load takes a reference and, when none is held, creates and loads a
 * CinemaTransition. Each Delete drops a reference and frees everything at zero. Its task draws the
 * transition on the front layer through Disp, and EventTransition forwards cutscene transition
 * events to it. CinemaTransition keeps one AE player per animation and steps between in, loop and
 * out inside Disp.
 */
using UnityEngine;
using Garrimex;

public class TransSingle
{
    private CinemaTransition transition;

    private static TransSingle instance;
    private Task task;
    /// <summary>
    /// Number of Load calls not yet matched by a Delete.
    /// </summary>
    private int refCount;

    public TransSingle()
    {
        transition = new CinemaTransition();
		CinemaDirector.Transition.cb = EventTransition;
        task = new Task(Disp, Garrimex.Priority.USER_CINEMA_TRANSITION);
    }

    public static void Load()
    {
        if (instance == null)
        {
            instance = new TransSingle();
        }
        // The transition is rebuilt and its assets loaded only when no holder remains, so nested
        // Load calls share one set of assets.
        if (instance.refCount == 0)
        {
            // 常駐
            instance.transition = new CinemaTransition();
            instance.transition.Load();
        }
        Init();
        ++instance.refCount;
    }

    /// <summary>
    /// Leaves an existing callback in place; EventTransition is installed only when none is set.
    /// </summary>
    public static void Init()
    {
        if (CinemaDirector.Transition.cb == null)
        {
            CinemaDirector.Transition.cb = EventTransition;
        }
    }

    public static void Delete()
    {
        if (instance == null)
        {
            return;
        }

        --instance.refCount;

        if (instance.refCount == 0)
        {
            instance.task.Clear();
            instance.task = null;

            // 常駐
            instance.transition.Delete();
            instance.transition = null;

            instance = null;
        }
    }

    public static void Disp()
    {
        if(instance == null || instance.transition == null)
        {
            return;
        }

        Graphic.SetLayer( Layer.FRONT );
        instance.transition.Disp();
        Graphic.SetLayer( Layer.MAIN );
    }

    /// <summary>
    /// Valid only between Load and the last Delete; with no instance, reading this throws.
    /// </summary>
    public static CinemaTransition Trans { get { return instance.transition; } }


    #region EVENT関係

	private static void EventTransition( CinemaDirector.Cutscene _cut, CinemaDirector.Transition _trans )
    {
        // Events from cutscenes not marked IsMainCamera are ignored.
        if (_cut.IsMainCamera)
        {
            if (_trans.isIn)
            {
                instance.transition.In( _trans.mode_exec );
            }
            else
            {
                instance.transition.Out( _trans.mode_exec );
            }
        }
    }

    #endregion EVENT関係
}


public class CinemaTransition
{
    private Garrimex.AePlayer[] mAe;
    private Garrimex.AePlayer mNowAe;
    private CinemaDirector.Transition.Mode mMode;

    /// <summary>
    /// In and Out index this array by (int)Transition.Mode, so mode values must stay below its
    /// length of eight.
    /// </summary>
    private readonly string[] aename = new string[] 
    {
        "Ae/CinemaTransition01",
        "Ae/CinemaTransition02",
        "Ae/CinemaTransition03",
        "Ae/CinemaTransition04",
        "Ae/CinemaTransition05",
        "Ae/CinemaTransition06",
        "Ae/CinemaTransition07",
        "Ae/CinemaTransition08", 
    };

    public CinemaTransition()
    {
        IsIn = false;
        mNowAe = null;
    }

    public bool IsIn { get; private set; }
    public bool IsLoop { get { return mNowAe != null ? mNowAe.Loop : false; } }
    public bool IsActive {  get { return mNowAe != null ? mNowAe.Active : false; } }


    public void Load()
    {
        Loader.Atlas.CreateAsync("Atlas/CinemaTransition", null, false,true);
        // Entries stay null until their own asynchronous load callback runs. n is a per-iteration
        // copy, so each callback fills its own slot.
        mAe = new Garrimex.AePlayer[aename.Length];
        for( int i=0; i<aename.Length; i++ )
        {
            int n = i;
            Loader.AePlayer.CreateAsync( aename[i], "Atlas/CinemaTransition", ae=>{
				mAe[n] = ae;
			} );
        }
    }


    public void Delete()
    {
        Loader.Atlas.Clear("Atlas/CinemaTransition");
        if (mAe != null)
        {
            for (int i = 0; i < mAe.Length; ++i)
            {
                if (mAe[i] != null)
                {
                    mAe[i].Delete();
                    mAe[i] = null;
                }
            }
            mAe = null;
        }
    }


    public void In(CinemaDirector.Transition.Mode mode)
    {
        if (mNowAe != null)
        {
            mNowAe.Stop();
        }
        mNowAe = mAe[(int)mode];
        mNowAe.Play("in");
        mNowAe.Loop = false;
        IsIn = true;
    }


    public void Out( CinemaDirector.Transition.Mode mode )
    {
        if (mNowAe != null)
        {
            mNowAe.Stop();
        }
        mNowAe = mAe[(int)mode];
        mNowAe.Play("out");
        mNowAe.Loop = false;
        IsIn = false;
    }


    /// <summary>
    /// With no current player this falls back to mAe[2]; otherwise it replays out on the player
    /// already in use.
    /// </summary>
    public void Out()
    {
        if (mNowAe == null)
        {
            mNowAe = mAe[2];
        }
        mNowAe.Play("out");
        mNowAe.Loop = false;
        IsIn = false;
    }


    public void Loop()
    {
        if (mNowAe != null)
        {
            mNowAe.Stop();
            mNowAe.Play("loop");
            mNowAe.Loop = true;
            IsIn = false;
        }
    }


    public void Stop()
    {
        if (mNowAe != null)
        {
            mNowAe.Stop();
            IsIn = false;
        }
    }


    public void Pause(bool pause)
    {
        mNowAe.Pause = pause;
    }


    /// <summary>
    /// Drives the sequence. When a non-looping animation reaches its end frame, an in animation
    /// switches to loop, which keeps playing until Out is called. An out animation stops and drops
    /// the player, so IsActive and IsLoop turn false.
    /// </summary>
    public void Disp()
    {
        if (mNowAe != null)
        {
            mNowAe.Disp();
        }
        if (mNowAe != null && !mNowAe.Loop && mNowAe.EndFrame)
        {
            if (IsIn)
            {
                Loop();
            }
            else
            {
                Stop();
                mNowAe = null;
            }
        }
    }
}
