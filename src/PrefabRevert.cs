using CinemaDirector;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// プレハブからのシーン情報修復クラス.
/// </summary>
public class PrefabRevert : MonoBehaviour
{
	/// <summary>修復情報構造体.</summary>
	private struct RevertActionData
	{
		/// <summary>リンク先の親オブジェクト.</summary>
		public Transform parent;
		/// <summary>プレハブから修復に必要なデータ群.</summary>
		public CinemaPrefabManager.PrefabData data;
	};

	/// <summary>Taskデータ.</summary>
	private static Garrimex.Task mTask;
	/// <summary>修復対象のリスト.</summary>
	private static List<RevertActionData> mRevertAction;
	/// <summary>
	/// Found among the children when the component wakes; when it is null, Awake queues nothing.
	/// </summary>
	private CinemaPrefabManager mPrefabMan;

	private bool auto_delete;
	public static bool IsBusy = false;
	//--------------------------------------------------------

	/// <summary>1フレーム目の処理.</summary>
	private void Awake()
	{
		// The loader entry is looked up by this object's name, and its AutoDelete flag is passed
		// on to every bundle load queued below. The engine gives a component its object only
		// from Awake on, so this is not done in a constructor.
		BaseLoader data = Loader.Model.FindData(gameObject.name);
		auto_delete = data.AutoDelete;
		mPrefabMan = GetComponentInChildren<CinemaPrefabManager>();
		if (mPrefabMan == null)
		{
			return;
		}

		// The list is static, so several PrefabRevert objects that wake in the same frame all add
		// to one shared queue.
		if(mRevertAction == null)
			mRevertAction = new List<RevertActionData>();

		foreach (var item in mPrefabMan.prefabData_)
		{
			// This only starts the load; Revert later polls IsLoaded and builds the instance once
			// the bundle is ready.
			Loader.Model.CreateAsync(item.AssetsBundlePath, null, auto_delete);

			RevertActionData action = new RevertActionData();
			action.parent = mPrefabMan.gameObject.transform;
			action.data = item;

			mRevertAction.Add(action);
		}

		// Only one task is started for the shared queue; later objects just add entries that the
		// running task picks up.
		if (mTask == null && mRevertAction.Count > 0)
		{
			IsBusy = true;
			// リンク情報修復処理開始
			mTask = new Garrimex.Task(this.Revert, Garrimex.Priority.USER_SCENE_MAIN);
		}
	}
	//--------------------------------------------------------

	/// <summary>リンク情報修復処理.</summary>
	private void Revert()
	{
		// The loop walks backwards so that removing entry i leaves the indices still to be visited
		// unchanged.
		for (int i = mRevertAction.Count - 1; i >= 0; i--)
		{
			// ロードが終わっているかチェック
			if (!Loader.Model.FindData(mRevertAction[i].data.AssetsBundlePath).IsLoaded)
				continue;
			GameObject comp = Loader.Model.CreateInstance(mRevertAction[i].data.AssetsBundlePath);

			// A null instance is still removed below, so a failed creation is dropped and not
			// retried.
			if (comp != null)
			{
				//生成したプレハブを設定
				comp.transform.SetParent(mRevertAction[i].parent);
				// アクティブ状態設定
				comp.SetActive(mRevertAction[i].data.Active);
				// リンク修復
				foreach (var link in mRevertAction[i].data.RevertData)
				{
					link.Revert(comp);
				}
			}


			// 修復情報を削除
			mRevertAction.Remove(mRevertAction[i]);
		}

		// The task clears itself once the queue is empty, which lets a later Awake start a fresh
		// queue and task.
		if (mRevertAction.Count == 0)
		{
			// タスクを外す
			IsBusy = false;
			mRevertAction.Clear();
			mRevertAction = null;
			mTask.Clear();
			mTask = null;
		}
	}
	//--------------------------------------------------------
}
