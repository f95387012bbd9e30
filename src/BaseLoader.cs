/*
 * Keeps one static queue of loaders that subclasses fill, and drives their loading from a
 * Garrimex.Task created with LoadAsync while anything is pending. Each entry moves from SET to
 * BUSY to OK through its own Load, which claims one of four shared reader slots with ReadAsync,
 * polls CheckAsync for the bytes and frees the slot with ReadClear. Init must run before any other
 * member, because it creates the queue and the slot arrays; OnDestroy tears them down. Enable
 * holds back new reads, and Progress reports the share of entries already OK.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public abstract class BaseLoader
{
    /// <summary>
    /// The constructor sets NONE; SET means queued with no reader slot held; BUSY means a slot is
    /// held and Load is polling it; OK means finished, whether loaded synchronously or through the
    /// queue.
    /// </summary>
    protected enum STATUS
    {
        NONE,
        SET,
        BUSY,
        OK
    }

    /// <summary>
    /// Index of the reader slot a subclass holds between ReadAsync and ReadClear; -1 until one is
    /// claimed.
    /// </summary>
    protected int RNo = -1;
    protected STATUS Status;
    /// <summary>
    /// Byte length of the loaded data as subclasses record it; 0 until data arrives.
    /// </summary>
    protected int Size;

    protected BaseLoader()
    {
        AutoDelete = true;
        DestroyOn = true;
        Status = STATUS.NONE;
        Size = 0;
    }

    private static Garrimex.Task task_;
    private static List<BaseLoader> list_ = null;
    private static bool enable_;

    private static AssetManager.Reader[] reader_;
    private static bool[] reader_st_;

    /// <summary>
    /// The task exists only between Start and Stop, so this is true exactly while a run is in
    /// progress.
    /// </summary>
    public static bool IsBusy { get { return (task_ != null); } }
    public static float Progress { get; private set; }
    /// <summary>
    /// Setting true starts a run if none is active and the queue is not empty. Setting false only
    /// matters during a run: LoadAsync then polls BUSY entries only, so SET entries wait, and the
    /// run stops once the reads in flight finish.
    /// </summary>
    public static bool Enable
    {
        get { return enable_; }
        set
        {
            if (value)
            {
                if (IsBusy) enable_ = true;
                else if (list_.Count > 0) Start();
            }
            else
            {
                if (IsBusy) enable_ = false;
            }
        }
    }
    /// <summary>
    /// Stop sets AutoGauge back to true, so switching the gauge off lasts for the next run only.
    /// </summary>
    public static bool EnableGauge
    {
        get { return AutoGauge; } 
        set { AutoGauge = value; }
    }
    /// <summary>
    /// Only pushes 1.0 to the screen gauge; the queue, the task and Progress are left as they are.
    /// </summary>
    public static void Complete()
    {
        Loader.Screen.Progress = 1.0f;
    }
    /// <summary>
    /// With autodelete true, only entries flagged AutoDelete are deleted and removed; with false,
    /// every entry is deleted and the queue emptied.
    /// </summary>
    public static void ClearAll(bool autodelete = true)
    {
        if (autodelete)
        {
            Remove(a => a.AutoDelete);
        }
        else
        {
            for (int i = 0; i < list_.Count; i++) list_[i].Delete();
            list_.Clear();
        }
    }
    public static float GaugeX { get; set; }
    public static float GaugeY { get; set; }
    public bool AutoDelete { get; protected set; }
    protected static bool AutoGauge { get; set; }

    public bool DestroyOn { get; protected set; }


    /// <summary>
    /// ReadInit allocates the slots only when none exist, so calling Init again replaces the queue
    /// but keeps the existing readers.
    /// </summary>
    public static void Init()
    {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        ReadInit();
        list_ = new List<BaseLoader>();
        task_ = null;
        enable_ = false;
        AutoGauge = true;
        GaugeX = 0.0f;
        GaugeY = 0.0f;
        Loader.Screen.Create();
    }

    /// <summary>
    /// Stop runs first so the task is cleared and the gauge hidden before the entries are deleted
    /// and the reader slots destroyed.
    /// </summary>
    public static void OnDestroy()
    {
        Stop();
        ClearAll(false);
        ReadDelete();
        Loader.Screen.OnDestroy();
    }

    /// <summary>
    /// Does nothing while a task exists; otherwise it re-enables loading, resets Progress and shows
    /// the gauge at GaugeX, GaugeY when AutoGauge is set.
    /// </summary>
    private static void Start()
    {
        if (task_ == null)
        {
            enable_ = true;
            Progress = 0.0f;
            task_ = new Garrimex.Task(LoadAsync, Garrimex.Priority.USER_LOADER);

            if (AutoGauge)
            {
                Loader.Screen.GaugeOn(true, GaugeX, GaugeY);
            }
        }
    }

    private static void Stop()
    {
        if (task_ != null)
        {
            Progress = 1.0f;
            task_.Clear();
            task_ = null;
            enable_ = false;
            Loader.Screen.GaugeOff();
            AutoGauge = true;
        }
    }

    /// <summary>
    /// An entry that is already loaded is marked OK and starts no run; any other entry is marked
    /// SET and starts a run if none is active. It is appended, so it is polled after everything
    /// already queued.
    /// </summary>
    protected static void AddLoader(BaseLoader loader)
    {
        if (loader.IsLoaded)
        {
            loader.Status = STATUS.OK;
        }
        else
        {
            loader.Status = STATUS.SET;
            Start();
        }

        list_.Add(loader);
    }

    /// <summary>
    /// Chooses the insert index so the entry is polled early. While any reader slot is in use, it
    /// goes right after the first BUSY entry; otherwise it goes before the first entry that is not
    /// OK. Example with no reads in flight: [OK, OK, SET] gives index 2; if every entry is OK, or
    /// the queue is empty, the index stays 0.
    /// </summary>
    protected static void InsertLoader(BaseLoader loader)
    {
        if (loader.IsLoaded)
        {
            loader.Status = STATUS.OK;
        }
        else
        {
            loader.Status = STATUS.SET;
            Start();
        }

        int i = 0;
        if (IsLoading)
        {
            for (int j = 0; j < list_.Count; j++)
            {
                if (list_[j].Status == STATUS.BUSY)
                {
                    i = j + 1;
                    break;
                }
            }
        }
        else
        {
            for (int j = 0; j < list_.Count; j++)
            {
                if (list_[j].Status != STATUS.OK)
                {
                    i = j;
                    break;
                }
            }
        }
        
        list_.Insert(i, loader);
    }

    protected static bool Contains(Predicate<BaseLoader> match)
    {
        foreach (var a in list_)
        {
            if (match(a)) return true;
        }
        return false;
    }

    protected static BaseLoader Find(Predicate<BaseLoader> match)
    {
        return list_.Find(match);
    }

    /// <summary>
    /// Delete runs before each removal, and the index only advances past a kept entry, so
    /// neighbouring matches are not skipped.
    /// </summary>
    protected static void Remove(Predicate<BaseLoader> match)
    {
        for (int i = 0; i < list_.Count;)
        {
            if (match(list_[i]))
            {
                list_[i].Delete();
                list_.RemoveAt(i);
            }
            else
            {
                i++;
            }
        }
    }

    protected static BaseLoader[] GetLoadList(Predicate<BaseLoader> match)
    {
        var lists = new List<BaseLoader>();
        foreach (var a in list_)
        {
            if (match(a)) lists.Add(a);
        }
        return lists.ToArray();
    }

    /// <summary>
    /// One pass over the queue. When enabled, every entry that is not OK keeps the run alive, and
    /// Load is called on them in queue order until eight calls in this pass have returned true;
    /// later entries wait for a following pass. When disabled, only BUSY entries are polled, so no
    /// new reads begin. Example: 10 entries with 4 OK gives Progress 0.4. When nothing is left
    /// pending, Stop ends the run.
    /// </summary>
    private static void LoadAsync()
    {
        bool fin = true;
        int cnt = 0;

        // 通信エラー画面中は、処理しない
        if (ServerError.Active)
        {
            return;
        }

        if (enable_)
        {
            int dcnt = 0;
            for (int i = 0; i < list_.Count; i++)
            {
                if (list_[i].Status != STATUS.OK)
                {
                    fin = false;
                    if (dcnt < 8)
                    {
                        if (list_[i].Load()) dcnt++;
                    }
                }
                else
                {
                    ++cnt;
                }
            }
        }
        else
        {
            for (int i = 0; i < list_.Count; i++)
            {
                if (list_[i].Status == STATUS.BUSY)
                {
                    fin = false;
                    list_[i].Load();
                }
                else
                if (list_[i].Status == STATUS.OK)
                {
                    ++cnt;
                }       
            }
        }

        Progress = (float)cnt / (float)list_.Count;
        if (fin) Stop();
    }

    /// <summary>
    /// True while any reader slot is claimed.
    /// </summary>
    protected static bool IsLoading
    {
        get
        {
            for (int i = 0; i < reader_st_.Length; i++)
            {
                if (reader_st_[i])
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// True when at least one reader slot is free and ServerError is not active; subclasses check
    /// it before calling ReadAsync.
    /// </summary>
    protected static bool IsRead
    {
        get
        {
            if (ServerError.Active) return false;

            for (int i = 0; i < reader_st_.Length; i++)
            {
                if (reader_st_[i] == false)
                {
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Number of free reader slots, from 0 to 4.
    /// </summary>
    protected static int ReadCnt
    {
        get
        {
            int cnt = 0;
            for (int i = 0; i < reader_st_.Length; i++)
            {
                if (reader_st_[i] == false)
                {
                    ++cnt;
                }
            }
            return cnt;
        }
    }

    private static void ReadInit()
    {
        if (reader_ == null)
        {
            reader_ = new AssetManager.Reader[4];
            reader_st_ = new bool[4];
            for (int i = 0; i < 4; i++)
            {
                reader_[i] = null;
                reader_st_[i] = false;
            }
        }
    }

    private static void ReadDelete()
    {
        if (reader_ != null)
        {
            for (int i = 0; i < 4; i++)
            {
                if (reader_[i] != null)
                {
                    reader_[i].OnDestroy();
                }
            }
            reader_ = null;
            reader_st_ = null;
        }
    }

    /// <summary>
    /// Claims the first free slot, creating its reader on first use, and starts a read of name
    /// converted to an id within group grp. Returns the slot index, or -1 when all four slots are
    /// claimed or ServerError is active.
    /// </summary>
    public static int ReadAsync(int grp, string name)
    {
        if (ServerError.Active) return -1;

        for (int i = 0; i < reader_.Length; i++)
        {
            if (reader_st_[i] == false)
            {
                if (reader_[i] == null) reader_[i] = new AssetManager.Reader();
                reader_[i].ReadAsync(grp, AssetManager.NameToId(grp, name));
                reader_st_[i] = true;
                return i;
            }
        }
        return -1;
    }

    /// <summary>
    /// Subclasses treat a null result as bytes not ready yet; the result is also null while
    /// ServerError is active.
    /// </summary>
    public static byte[] CheckAsync(int pos)
    {
        if (ServerError.Active) return null;

        return reader_[pos].CheckAsync();
    }
    
    /// <summary>
    /// Frees the slot for the next ReadAsync; the reader object stays in place for reuse.
    /// </summary>
    public static void ReadClear(int pos)
    {
        reader_st_[pos] = false;
    }

    /// <summary>
    /// Called by LoadAsync on each pass; returning true counts the entry against the limit of eight
    /// per pass.
    /// </summary>
    protected abstract bool Load();
    protected abstract void Delete();
    public abstract bool IsLoaded { get; }

    /// <summary>
    /// The Conditional attribute drops calls to this method unless SX_DEBUG is defined.
    /// </summary>
    [System.Diagnostics.Conditional("SX_DEBUG")]
    public static void DebugOn()
    {
    }
}
