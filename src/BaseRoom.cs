/*
 * Base for a room component. When Unity first starts it, the room registers UpdateMain as a
 * Garrimex.Task, resets its change requests, hides its GameObject and calls the subclass Init.
 * Subclasses set ChangeRoom or ChangeScene, which callers read through the public getters. Open
 * and Close wrap resource loading, and Close also clears the global caches.
 */
using UnityEngine;




public abstract class BaseRoom : MonoBehaviour
{ 
	public bool IsActive
	{
		get;
		protected set;
	}

	public int ChangeRoom
	{
		get;
		protected set;
	}

	public string ChangeScene
	{
		get;
		protected set;
	}

	public bool IsChangeScene
	{
		get
		{
			// Both null and empty mean no scene change.
			return string.IsNullOrEmpty(ChangeScene) == false;
		}
	}

	public void SetActive( bool value )
	{
		this.gameObject.SetActive( value );
	}

	// ルームの初期化
	protected abstract void Init();
	// ルームの終了
	protected abstract void Quit();
	// アップデート
	protected abstract void UpdateMain();

	public abstract void ResourceLoad();
	public abstract void ResourceDelete();
	public abstract void DispStart();
	public abstract void DispEnd();
	public abstract void UpdateStart();
	public abstract void UpdateEnd();

	// 画面表示開始時、通信終了後コール
	public virtual void ReturnEnd()
	{
	}

	#region フレーム処理
	Garrimex.Task mTaskUpdate;
	
	void Start()
	{
		mTaskUpdate = new Garrimex.Task( UpdateMain, Garrimex.Priority.USER_SCENE_MAIN );
		
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;
		SetActive( false );
		
		Init();
	}
	
	/// <summary>
	/// Clears the update task first, then calls ResourceDelete and then Quit.
	/// </summary>
	void OnDestroy()
	{
		IsActive = false;
		ChangeRoom = -1;
		ChangeScene = null;

		if( mTaskUpdate != null )
		{
			mTaskUpdate.Clear();
			mTaskUpdate = null;
		}

		ResourceDelete();
		Quit();
	}
	#endregion

	#region 開始/終了処理

	protected Garrimex.AePlayer[] mAe;

	public void Open()
	{
		ResourceLoad();
	}

	public void Close()
	{
		ResourceDelete();
		// Besides this room's resources, Close clears the loader, graphic and memory caches
		// globally.
		BaseLoader.ClearAll( true );
		Garrimex.Graphic.Clear();
		Garrimex.Memory.Clear();
	}
	#endregion


}
