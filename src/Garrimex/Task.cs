using UnityEngine;
using System.Collections.Generic;

namespace Garrimex
{
	/// <summary>
	/// 毎フレーム1回呼ばれる処理。Priority の小さい順に実行し、同じ Priority は登録順
	/// </summary>
	public class Task
	{
		public delegate void Func();

		/// <summary>登録中のタスク (Priority順)</summary>
		static List<Task> list_ = new List<Task>();

		/// <summary>実行中のタスク</summary>
		static Task now_;

		Func func_;
		Priority pri_;
		bool active_;

		/// <summary>
		/// 登録する。次の Update から実行される
		/// </summary>
		public Task(Func func, Priority pri)
		{
			func_ = func;
			pri_ = pri;
			active_ = true;
			// Inserted after every task of the same or lower priority, so equal priorities keep
			// their registration order.
			int i = list_.Count;
			while (i > 0 && list_[i - 1].pri_ > pri)
			{
				i--;
			}
			list_.Insert(i, this);
		}

		/// <summary>
		/// 処理を差し替える
		/// </summary>
		public void Set(Func func)
		{
			func_ = func;
		}

		/// <summary>
		/// 登録を解除する
		/// </summary>
		public void Clear()
		{
			if (active_)
			{
				active_ = false;
				list_.Remove(this);
			}
		}

		/// <summary>
		/// 実行中のタスクを解除する
		/// </summary>
		public static void ClearSelf()
		{
			if (now_ != null)
			{
				now_.Clear();
			}
		}

		/// <summary>
		/// 全タスクを実行する (Sysから毎フレーム)
		/// </summary>
		public static void Update()
		{
			// A snapshot is walked, so tasks added this frame start next frame and tasks cleared
			// during the walk are skipped.
			Task[] tasks = list_.ToArray();
			foreach (Task t in tasks)
			{
				if (!t.active_)
				{
					continue;
				}
				now_ = t;
				try
				{
					t.func_();
				}
				catch (System.Exception e)
				{
					Debug.LogError(e.ToString());
				}
			}
			now_ = null;
		}
	}
}	// namespace Garrimex
