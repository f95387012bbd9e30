/*
 * Keeps a fixed set of named long counters that start at zero. They are saved and loaded as a
 * count followed by name/value pairs, and are filled from or sent to the server through queued API
 * calls. A task created in the constructor runs PlayTimeUpdate, which adds the frame time and
 * moves whole seconds into the PlayTime counter. That timer and the server read write through
 * UserData.ULog.Play rather than through this instance's own dictionary. After OnDestroy, the
 * timer stops doing work.
 */
using System.Collections.Generic;
using Garrimex;
using UnityEngine;

/// <summary>
/// ログ関係.
/// </summary>
public class PlayLog
{
	/// <summary>ログの値が最大値を超えないようにするための最大値.</summary>
	private const long LOG_COUNT_MAX = 9999999;

	/// <summary>ログデータを入れておくハッシュ.</summary>
	private Dictionary<string, long> log_data_;

	/// <summary>プレイ時間計算用タスク.</summary>
	private Task task_;

	/// <summary>プレイ秒フレーム.</summary>
	private float second_;


	/// <summary>端末に保存するための名前群.</summary>
	private readonly string[] LogName = new string[]
	{
		"PlayTime",
		"BattleTotalTimes",
		"SortieTotalTimes",
		"SortieWinTimes",
		"ProbeWinTimes",
		"LoginKeepTimes",
		"LoginTotalTimes",
		"VoteGetTimes",
		"VoteUseTimes"
	};

	
	/// <summary>
	/// コンストラクタ.
	/// </summary>
	public PlayLog()
	{
		log_data_ = new Dictionary<string, long>();

		// Every known name is present from the start, so the indexer getter works for these names
		// before any load; any other name throws.
		foreach (string name in LogName) log_data_.Add(name, 0);

		second_ = 0;
		task_ = new Task(PlayTimeUpdate, Priority.SYSTEM_UPDATE_START);
	}

	/// <summary>
	/// ロード.
	/// </summary>
	/// <param name="reader">リーダー.</param>
	public void LoadVer0001(BinaryReader reader)
	{
		int len = reader.GetInt();

		for (int i = 0; i < len; i++)
		{
			string name = reader.GetString();
			long val = reader.GetLong();

			// Names in the save that are not in LogName are skipped, and names absent from the
			// save keep their current value.
			if (log_data_.ContainsKey(name) == false) continue;

			log_data_[name] = val;
		}
	}

	/// <summary>
	/// セーブ.
	/// </summary>
	/// <param name="writer">ライター.</param>
	public void SaveVer0001(BinaryBuilder writer)
	{
		// The count comes first, then each name followed by its value, which is the layout
		// LoadVer0001 reads.
		writer.Add(log_data_.Count);

		foreach (string name in log_data_.Keys)
		{
			writer.Add(name);
			writer.Add(log_data_[name]);
		}
	}

	/// <summary>
	/// アクセサ.
	/// </summary>
	/// <param name="name">ログの名前.</param>
	/// <returns>指定ログの値.</returns>
	public long this[string name]
	{
		get
		{
			return log_data_[name];
		}
		set
		{
			log_data_[name] = value;
			// Values above LOG_COUNT_MAX are clamped to it; for example, setting 10000005 stores
			// 9999999. Negative values are stored as given.
			if (value > LOG_COUNT_MAX) log_data_[name] = LOG_COUNT_MAX;
		}
	}

	/// <summary>
	/// デストラクタ.
	/// </summary>
	public void OnDestroy()
	{
		if (task_ != null)
		{
			task_.Clear();
			task_ = null;
		}
		if (log_data_ != null)
		{
			log_data_.Clear();
			log_data_ = null;
		}
	}


	/// <summary>
	/// サーバからログを取得する.
	/// </summary>
	public void ServerRead(System.Action cb = null)
	{
		BaseAPI.AddQueue(() =>
		{
			WebAPI.UserCt.get_data
			(
				() =>
				{
					// Writes go through UserData.ULog.Play rather than this instance, and the cb
					// argument is called once they are done.
					UserData.ULog.Play["BattleTotalTimes"] = BaseAPI.getInt(BaseAPI.DATA.BATTLE_TIMES);
					UserData.ULog.Play["SortieTotalTimes"] = BaseAPI.getInt(BaseAPI.DATA.MISSION_START);
					UserData.ULog.Play["SortieWinTimes"] = BaseAPI.getInt(BaseAPI.DATA.BATTLE_WIN_TIMES);
					UserData.ULog.Play["ProbeWinTimes"] = BaseAPI.getInt(BaseAPI.DATA.PROBE_WIN_TIMES);
					UserData.ULog.Play["LoginKeepTimes"] = BaseAPI.getInt(BaseAPI.DATA.LOGIN_KEEP_COUNT);
					UserData.ULog.Play["LoginTotalTimes"] = BaseAPI.getInt(BaseAPI.DATA.LOGIN_COUNT);
					UserData.ULog.Play["VoteGetTimes"] = BaseAPI.getInt(BaseAPI.DATA.VOTE_GET_TIMES);
					UserData.ULog.Play["VoteUseTimes"] = BaseAPI.getInt(BaseAPI.DATA.VOTE_USE_TIMES);
					if (cb != null) cb();
				}
			);
		});
	}

	/// <summary>
	/// サーバにログを書き込む.
	/// </summary>
	public void ServerWrite_TotalPlayTime(System.Action cb = null)
	{
		BaseAPI.AddQueue(() =>
		{
			// Sends the PlayTime counter as a decimal string, and cb is passed on to the API call.
			WebAPI.User.set_total_play_time(UserData.ULog.Play["PlayTime"].ToString(), cb);
		});
	}

	/// <summary>
	/// プレイ時間カウンタ.
	/// </summary>
	private void PlayTimeUpdate()
	{
		// Stops once OnDestroy has nulled the dictionary.
		if (log_data_ == null) return;
		if (Time.timeScale <= 0) return;		//ポーズ時は時間進めない
		if (UserData.ULog == null) return;	//UserDataが開放されるタイミングがゲームを再開する様な所がある為、時間計算を止める

		second_ += Time.deltaTime;

		// Only whole seconds are added and the fraction carries over; for example, 1.7 adds 1 and
		// leaves 0.7 for later frames.
		if (second_ >= 1)
		{
			int add = (int)second_;
			// Adding through the indexer applies the LOG_COUNT_MAX clamp.
			UserData.ULog.Play["PlayTime"] += add;
			second_ -= add;
		}
	}
}
