/*
 * Downloads, caches and loads banner images as atlases, using a state machine that the Garrimex
 * task drives by calling Update. On start it fetches the server's hash file and compares it with
 * the cached hash file and cached list. It downloads a fresh list only when they differ, and after
 * a fresh list it deletes cached files the list no longer names. It then stays in WAIT until
 * LoadAsync sets a file, reads that file from the cache or the server, checks its hash against the
 * list, and builds an atlas that GetAsync returns. A server error is reported through ServerError,
 * and once it clears the whole sequence restarts.
 */
using System.Threading;

/// <summary>バナー画像の管理</summary>
public class BannerTextureManager
{
    private enum State
    {
		NONE,
        START,
        LIST,
        LIST_LOAD,
        WRITE,
        INIT,
        WWW,
        NOT_FOUND,
        ERROR,
        WAIT,
        READ_LOCAL,
        READ_SERVER,
        READ_SERVER_WRITE,
        READ_SERVER_WAIT,
        START_THREAD,
        THREAD_WAIT,
        CREATE_ATLAS,
    }

	/// <summary>インスタンシエイト</summary>
	public static BannerTextureManager Instance { get; private set; }
    /// <summary>最新かどうか</summary>
    private static bool active_;

    /// <summary>画像取得用のタスク</summary>
    private Garrimex.Task task_;
    /// <summary>URL</summary>
    private string server_;
    /// <summary>保存先</summary>
    private string local_;
    /// <summary>URLとサーバ上のハッシュ値</summary>
    private System.Collections.Generic.Dictionary<string, long> dic_; 
    /// <summary>ロード開始</summary>
	private Garrimex.File.Reader reader_;
    /// <summary>書き出し開始</summary>
	private Garrimex.File.Writer writer_;
    /// <summary>バイト値</summary>
	private byte[] bytes_;
    /// <summary>ハッシュ値</summary>
    private long hash_;
    /// <summary>ファイル</summary>
    private string file_;
    /// <summary>アトラス</summary>
    private Garrimex.Atlas atlas_;
    /// <summary>アトラス（ロード用）</summary>
    private Garrimex.Atlas atlas_load_;
    /// <summary>URL</summary>
    private string url_;
    /// <summary>WWW</summary>
	private UnityEngine.WWW www_;
    /// <summary>ファイルの読込</summary>
	private Thread thread_;
    /// <summary>ハッシュ値</summary>
    private byte[] hash_s_bytes_;
    /// <summary>見つからなかったものを削除</summary>
    private bool delete_;

    /// <summary>最後の読込がローカルかどうか</summary>
    private bool local_read_;
    /// <summary>見つからなかったか</summary>
    private bool not_found_ = true;
    /// <summary>アセット取得</summary>
    private AssetBundleList ab_list_;
    /// <summary>アセット取得</summary>
    private AssetBundleList list_l_;
    /// <summary>ステート</summary>
    private State state_;
    /// <summary>ステート</summary>
    private State state_next_;

    /// <summary>コンストラクタ</summary>
    /// <param name="server">URL</param>
    /// <param name="local">保存先</param>
    public BannerTextureManager(string server, string local)
    {
        // The server base gets the platform folder and the local base gets a Banner folder, e.g.
        // "srv/" becomes "srv/Android/" and "save/" becomes "save/Banner/". The folder is created
        // before the trailing slash is added, and every later path is built by plain concatenation
        // onto these two strings.
        server += "Android/";
        server_ = server;
        local += "Banner";
        Garrimex.File.CreateDirectory(local);

        local += "/";
        local_ = local;
        // Update is registered as the task body here, so the state machine starts running from
        // START with no further call; Instance is set last.
        task_ = new Garrimex.Task(Update, Garrimex.Priority.USER_SCENE_MAIN);
        state_ = State.START;

        Instance = this;
    }

    /// <summary>削除</summary>
    public void Delete()
    {
        // Clears the singleton, disposes any download in progress and clears the task so Update is
        // no longer driven; a reader, writer or worker thread that is still running is not touched
        // here.
        Instance = null;
        if (www_ != null)
        {
            www_.Dispose();
            www_ = null;
        }
        atlas_ = null;
        task_.Clear();
        task_ = null;
    }

    /// <summary>画像読込</summary>
    /// <param name="file">ファイル</param>
    public void LoadAsync(string file)
    {
        // Dropping the current atlas makes GetAsync return null until the new one is ready. The
        // request is picked up only in the WAIT state, so a call made while the list is still
        // being checked waits until INIT finishes. For example, "top/a.png" is looked up as
        // "top/a.unity3d".
        atlas_ = null;
        file_ = file.Replace(".png", ".unity3d");
    }

    /// <summary>取得</summary>
	public Garrimex.Atlas.Texture GetAsync()
	{
        // Null before the first load completes and again between LoadAsync and the end of
        // CREATE_ATLAS; otherwise the atlas's first texture.
        return atlas_ == null ? null : atlas_[0];
	}

    /// <summary>ファイルを読み込んでいるか</summary>
	public bool Loading { get { return file_ != null; } }

    /// <summary>アップデート</summary>
    private void Update()
    {
        // Each call advances at most one step, and states that wait on I/O, a thread or
        // ServerError simply return until their condition holds. WWW serves every download: the
        // caller sets url_ and state_next_, and the next state receives the bytes in bytes_.
        switch (state_)
        {
            case State.START:           // リストハッシュ
                // With not_found_ false, a missing hash file is reported as a server error instead
                // of showing the not-found image.
                url_ = server_ + "hash.unity3d";
                not_found_ = false;
                state_ = State.WWW;
                state_next_ = State.LIST;
                break;
            case State.LIST:
                // The raw server hash bytes are kept so that WRITE can save them as the local hash
                // file once the list is verified; their first long is the hash the list must
                // match.
                hash_s_bytes_ = bytes_;
                bytes_ = null;
                Garrimex.BinaryReader reader = new Garrimex.BinaryReader();
                reader.SetData(hash_s_bytes_);
                hash_ = reader.GetLong();
                byte[] old = Garrimex.File.Read(local_ + "hash.unity3d");
                // Any break in the cache chain falls through to LIST_LOAD: no local hash file, a
                // different hash, no local list, or a local list whose own Hash disagrees. Only a
                // full match goes to INIT, with delete_ false so that no cached files are removed.
                if (old == null || old.Length < sizeof(long))
                {
                    state_ = State.LIST_LOAD;
                }
                else
                {
                    reader.SetData(old);
                    long hash_old = reader.GetLong();
                    if (hash_old != hash_)
                    {
                        state_ = State.LIST_LOAD;
                    }
                    else
                    {
                        old = Garrimex.File.Read(local_ + "list.unity3d");
                        if (old == null)
                        {
                            state_ = State.LIST_LOAD;
                        }
                        else
                        {
                            ab_list_ = new AssetBundleList(old, old);
                            if (hash_ != ab_list_.Hash)
                            {
                                state_ = State.LIST_LOAD;
                            }
                            else
                            {
                                delete_ = false;
                                state_ = State.INIT;
                                break;
                            }
                        }
                    }
                }
                break;
            case State.LIST_LOAD:       // リスト
                url_ = server_ + "list.unity3d";
                state_ = State.WWW;
                state_next_ = State.WRITE;
                break;
            case State.WRITE:
                // The downloaded list must hash to the value from the hash file. On a mismatch
                // ERROR waits for ServerError to clear and then starts over from START.
                long hash = SecretCode.GetHash(bytes_);
                if (hash != hash_)
                {
                    ServerError.Set("Bannar : Hash error");
                    state_ = State.ERROR;
                }
                else
                {
                    // The list is written before the hash file; both go into the banner folder and
                    // form the pair that LIST compares on the next start.
                    Garrimex.File.Write(local_ + "list.unity3d", bytes_);
                    Garrimex.File.Write(local_ + "hash.unity3d", hash_s_bytes_);
                    hash_s_bytes_ = null;
                    ab_list_ = new AssetBundleList(bytes_, bytes_);
                    bytes_ = null;
                    delete_ = true;
                    state_ = State.INIT;
                }
                break;
            case State.INIT:
                // dic_ maps each listed file name to its expected hash, and the parsed list is
                // released afterwards.
                dic_ = new System.Collections.Generic.Dictionary<string, long>();
                foreach (AssetBundleList.Item item in ab_list_.ItemList)
                {
                    dic_.Add(item.name, item.hash);
                }
                ab_list_ = null;

                if (delete_)
                {
                    // After a fresh list, the two bookkeeping files are added with a dummy hash so
                    // the cleanup keeps them. Each name is formed by cutting the folder prefix off
                    // its path, e.g. "save/Banner/old.unity3d" gives "old.unity3d", and any name
                    // not in dic_ is deleted. GetFiles lists only the folder's top level, so files
                    // in subfolders made by READ_SERVER_WRITE are not checked.
                    dic_.Add("list.unity3d", 0);
                    dic_.Add("hash.unity3d", 0);
                    string file = local_.Remove(local_.LastIndexOf('/'));
                    string[] folder = System.IO.Directory.GetFiles(file);
                    int local_length = local_.Length;
                    foreach (string file_name in folder)
                    {
                        string url = file_name.Remove(0, local_length);
                        if (!dic_.ContainsKey(url))
                        {
                            Garrimex.File.Delete(file_name);
                        }
                    }
                }
                state_ = State.WAIT;
                break;
            case State.WWW:
                // A new request starts only while no server error is pending. After a failure,
                // url_ and state_next_ stay unchanged, so the same download is retried once
                // ServerError is cleared.
                if (www_ == null)
                {
                    if (!ServerError.Active)
                    {
                        www_ = new UnityEngine.WWW(url_);
                    }
                }
                // 失敗
                else if (www_.error != null)
                {
                    // A not-found response during a banner download (not_found_ true) starts
                    // loading the fallback NotFound atlas instead of raising an error; any other
                    // error goes to ServerError.
                    if (not_found_ && www_.error.Contains(Garrimex.Define.NOT_FOUND))
                    {
                        AssetManager.ReadAsync(1, "Atlas/Error/NotFound");
                        state_ = State.NOT_FOUND;
                        url_ = null;
                    }
                    else
                    {
                        ServerError.Set(www_.error);
                    }
                    www_.Dispose();
                    www_ = null;
                }
                // ok
                else if (www_.isDone)
                {
                    // On success the bytes are handed to state_next_ through bytes_.
                    bytes_ = www_.bytes;
                    www_.Dispose();
                    www_ = null;
                    url_ = null;
                    state_ = state_next_;
                }
                break;
            case State.NOT_FOUND:
                // Polls the asset manager until the requested NotFound bytes arrive, then sends
                // them through CREATE_ATLAS like a real banner, so they become what GetAsync
                // returns for this request.
                bytes_ = AssetManager.CheckAsync();
                if (bytes_ != null)
                {
                    atlas_load_ = Garrimex.Atlas.CreateAsync(bytes_);
                    bytes_ = null;
                    state_ = State.CREATE_ATLAS;
                }
                break;
            case State.ERROR:
                // After an error the machine restarts from START, which re-checks the list instead
                // of retrying only the failed step.
                if (!ServerError.Active)
                {
                    state_ = State.START;
                }
                break;
            case State.WAIT:
                // Stays idle until LoadAsync sets file_. A cached copy is read asynchronously into
                // a buffer sized to the file; otherwise the file is fetched from the server.
                if (file_ != null)
                {
                    string full = local_ + file_;
                    if (Garrimex.File.Exist(full))
                    {
                        reader_ = new Garrimex.File.Reader(full);
                        bytes_ = new byte[reader_.Length];
                        reader_.ReadAsync(bytes_, (int)reader_.Length);
                        state_ = State.READ_LOCAL;
                    }
                    else
                    {
                        state_ = State.READ_SERVER;
                    }
                }
                break;
            case State.READ_LOCAL:
                // local_read_ records where the bytes came from; THREAD_WAIT uses it to choose
                // between re-downloading and failing on a hash mismatch.
                if (!reader_.Reading)
                {
                    url_ = null;
                    reader_.Close();
                    reader_ = null;
                    local_read_ = true;
                    state_ = State.START_THREAD;
                }
                break;
            case State.READ_SERVER:     // 画像
                // not_found_ true lets a missing banner fall back to the NotFound image.
                url_ = server_ + file_;
                not_found_ = true;
                state_ = State.WWW;
                state_next_ = State.READ_SERVER_WRITE;
                break;
            case State.READ_SERVER_WRITE:
                // file_ may contain subfolders, e.g. "top/a.unity3d" needs "save/Banner/top"
                // created before writing. The downloaded bytes are cached before the hash check,
                // which runs on them in START_THREAD.
                string writer_path = local_ + file_;
                int last_folder = writer_path.LastIndexOf('/');
                if (last_folder >= 0)
                {
                    string folder_path = writer_path.Remove(last_folder);
                    Garrimex.File.CreateDirectory(folder_path);
                }
                writer_ = new Garrimex.File.Writer(writer_path, true);
                writer_.WriteAsync(bytes_);
                state_ = State.READ_SERVER_WAIT;
                break;
            case State.READ_SERVER_WAIT:
                if (!writer_.Writing)
                {
                    writer_.Close();
                    writer_ = null;
                    local_read_ = false;
                    state_ = State.START_THREAD;
                }
                break;
            case State.START_THREAD:
                // SecretCode.Revert runs on a worker thread with bytes_ as both input and output,
                // and its result replaces hash_. The list hash stored there was only needed up to
                // WRITE. Update must not use bytes_ or hash_ until THREAD_WAIT sees the thread
                // finished.
                thread_ = new Thread(()=> hash_ = SecretCode.Revert(bytes_, bytes_));
                thread_.Start();
                state_ = State.THREAD_WAIT;
                break;
            case State.THREAD_WAIT:
                if (!thread_.IsAlive)
                {
                    thread_ = null;
                    // Only files named in the list are checked. A mismatching cached copy triggers
                    // one download from the server, while a mismatch on freshly downloaded data is
                    // an error. A file not in dic_, or one with a matching hash, is turned into an
                    // atlas.
                    if (dic_.ContainsKey(file_) && hash_ != dic_[file_])
                    {
                        if (local_read_)
                        {
                            state_ = State.READ_SERVER;
                        }
                        else
                        {
                            ServerError.Set("Bannar : Hash error");
                            state_ = State.ERROR;
                        }
                    }
                    else
                    {
                        atlas_load_ = Garrimex.Atlas.CreateAsync(bytes_);
                        bytes_ = null;
                        state_ = State.CREATE_ATLAS;
                    }
                }
                break;
            case State.CREATE_ATLAS:
                // Only when the atlas is ready is file_ cleared, which ends Loading, and atlas_
                // published; the machine then returns to WAIT for the next request.
                if (atlas_load_.Ready)
                {
                    file_ = null;
                    atlas_ = atlas_load_;
                    atlas_load_ = null;
                    state_ = State.WAIT;
                }
                break;
        }
    }
}
