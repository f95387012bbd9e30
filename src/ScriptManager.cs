/*
 * Runs one script at a time from a single object that persists across scene loads. Create makes
 * the object, the static ScriptSet, ScriptPlay and ScriptDelete forward to it, and a Task calls
 * UpdateMain every frame. The state moves from NONE to LOAD, where a new ScriptPlayer loads. It
 * then moves to READY, which starts the script when AutoPlay is on, and to PLAY, which mirrors the
 * current command. When the player stops, Clr returns the state to NONE and sets IsEnd.
 */
using UnityEngine;
using Script;
using Garrimex;

//========================================//
// ScriptManager							//
//========================================//
public class ScriptManager : MonoBehaviour
{
	//-------------------------------------------
	// ステータス
	enum STATE
	{
		NONE,
		LOAD,
		READY,
		PLAY,
	};
	
	//-------------------------------------------
	// インスタンス
	private static ScriptManager instance_ = null;

	//-------------------------------------------
	// メンバー
	[SerializeField]
	private string		Name;
	[SerializeField]
	private int			Label;
	[SerializeField]
	private CommandEnum Command;

	public static bool IsEnd { get; private set; }
	public static bool AutoPlay { get; set; }

	//-------------------------------------------
	// メンバー:private
	private ScriptPlayer	player_;
	private Garrimex.Task			task_;
	private STATE			state_;

	//-------------------------------------------
	// プロパティ
	public static string ScriptName			{ get { return instance_.Name; } }
	/// <summary>
	/// These properties read instance_ without a null check, so Create must have run first.
	/// </summary>
	public static bool IsReady				{get{return instance_.state_ == STATE.READY;}}
	public static bool IsPlay				{get{return instance_.state_ == STATE.PLAY;}}
	
	//----------------------------------------//
	// スクリプトセットスタティックメソッド   //
	//----------------------------------------//
	public static void ScriptSet(string name, int label=0, bool autoplay=true)
	{
		// Calls made before Create are ignored.
		if(instance_ != null) instance_.Set(name, label, autoplay);
	}

	//----------------------------------------//
	// スクリプトクリアスタティックメソッド   //
	//----------------------------------------//
	public static void ScriptDelete()
	{
		if (instance_ != null) instance_.Clr();
	}

	//----------------------------------------//
	// スクリプトプレイスタティックメソッド   //
	//----------------------------------------//
	public static void ScriptPlay(int label=0)
	{
		if (instance_ != null) instance_.Play(label);
	}

	//----------------------------------------//
	// 作成スタティックメソッド               //
	//----------------------------------------//
	public static void Create()
	{
		if (instance_ == null)
		{
			GameObject gameObj = new GameObject("ScriptManager");
			UnityEngine.Object.DontDestroyOnLoad(gameObj);
			instance_ = gameObj.AddComponent<ScriptManager>();
		}
	}
	
	//----------------------------------------//
	// 破棄スタティックメソッド               //
	//----------------------------------------//
	public static void Destroy()
	{
		if (instance_ != null)
		{
			// Clears the script player and the task, then the GameObject.
			instance_.Clr();
			// OnDestroy is called directly so the task is cleared at once. Unity calls it again on
			// destruction, and that second call finds task_ already null and does nothing.
			instance_.OnDestroy();
			UnityEngine.Object.Destroy(instance_.gameObject);
			instance_ = null;
		}
	}
	
	//----------------------------------------//
	// Startメソッド                          //
	//----------------------------------------//
	void Start()
	{
	}

	//----------------------------------------//
	// Awakeメソッド                          //
	//----------------------------------------//
	// Runs inside Create's AddComponent, so a ScriptSet in the same frame is not reset.
	void Awake()
	{
		Name		=	string.Empty;
		Label		=	0;
		Command		=	CommandEnum.End;
		IsEnd		=	true;
		AutoPlay	=	true;

		state_		=	STATE.NONE;

		task_ = new Task( UpdateMain, Priority.SYSTEM_SCRIPT_MAIN );
	}
	
	//----------------------------------------//
	// Destroyメソッド                        //
	//----------------------------------------//
	void OnDestroy()
	{
		if (task_ != null)
		{
			task_.Clear();
			task_ = null;
		}
	}
	
	//----------------------------------------//
	// メインループメソッド                   //
	//----------------------------------------//
	private void UpdateMain ()
	{
		switch( state_)
		{
			// データロード
			case STATE.LOAD:
			{
				if (player_.IsReady)
				{
					// Once the player reports ready, the loader's copy of the script under that
					// name is cleared.
					Loader.Script.Clear(player_.Name);
					state_ = STATE.READY;
				}
				break;
			}
			// オートプレイの場合は、プレイ
			case STATE.READY:
			{
				// With AutoPlay off, the state stays READY until ScriptPlay is called.
				if(AutoPlay) Play();
				break;
			}
			
			// プレイ
			case STATE.PLAY:
			{
				Command = player_.Command;
				// Command, a serialized field, is refreshed every frame from the player. When the
				// player is no longer playing, Clr ends the script.
				if( player_.IsPlay == false) Clr();
				break;
			}
		}
	}

	//----------------------------------------//
	// スクリプトセットインスタンスメソッド   //
	//----------------------------------------//
	private void Set(string name, int label, bool autoplay )
	{
		// An existing player is cleared first, so IsEnd goes true and then false again within this
		// call.
		if(player_!=null) Clr();

		Name		=	name;
		Label		=	label;
		AutoPlay	=	autoplay;
		IsEnd		=	false;

		player_ = new ScriptPlayer( Name );

		state_ = STATE.LOAD;
	}
	
	//----------------------------------------//
	// スクリプトクリアインスタンスメソッド   //
	//----------------------------------------//
	private void Clr()
	{
		if( player_ != null )
		{
			Name		=	string.Empty;

			player_.Clear();
			player_ = null;

			IsEnd		=	true;

			state_	=	STATE.NONE;
		}
	}
	
	//----------------------------------------//
	// スクリプトプレイインスタンスメソッド   //
	//----------------------------------------//
	private void Play()
	{
		if( player_ != null )
		{
			// Starts at the label given to ScriptSet or ScriptPlay. Without a player, nothing
			// happens and the state is unchanged.
			player_.Play(Label);
			state_ = STATE.PLAY;
		}
	}
	//----------------------------------------//
	// スクリプトプレイインスタンスメソッド   //
	//----------------------------------------//
	private void Play(int label)
	{
		// The label is stored so that a later Play reached through READY uses it as well.
		Label = label;
		Play();
	}
}
