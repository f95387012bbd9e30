using System;
using LitJson;
using Dalrenex;
using UnityEngine;

/// <summary>
/// One quest entry; only fields set from server data count, since IsServer gates every state
/// accessor.
/// </summary>
public class QuestData
{
	public int ID = -1;
	public int SortID;
	public string Name;
	public QUEST_TYPE Type;
	public QUEST_JUMP JumpContents;
	public string JumpParam;
	public int RewardG;
	public int RewardR;
	public int RewardN;
	public int RewardP;
	public int RewardNum;
	public string RewardName;
	public RewardItem[] Reward;
	public DateTime EndAt;
	public int Received;
	public int ClearFlag;
	public int NowCount;
	public int MaxCount;

	public bool IsServer;
	public bool EnableEndAt;
	/// <summary>
	/// NewState is set after Init, so Init never resets the new/read flag.
	/// </summary>
	public QuestData(UserData.NEW_FLAG new_state = UserData.NEW_FLAG.NEW)
	{
		Init();
		NewState = new_state;
	}

	#region ローカルデータ

	private UserData.NEW_FLAG _NewState_ = default(UserData.NEW_FLAG);
	public UserData.NEW_FLAG NewState
	{
		get
		{
			return _NewState_;
		}
		set
		{
			_NewState_ = value;
		}
	}


	private bool _IsCCCLog_ = default(bool);
	public bool IsCCCLog
	{
		get
		{
			return _IsCCCLog_;
		}
		set
		{
			_IsCCCLog_ = value;
		}
	}


	#endregion

	#region アクセサ

	/// <summary>
	/// 新規か.
	/// </summary>
	public bool IsNew { get { return NewState != UserData.NEW_FLAG.NONE; } }
	/// <summary>
	/// セット.
	/// </summary>
	public bool None { get { return ID <= 0 || !IsServer; } }
	/// <summary>
	/// 挑戦中.
	/// </summary>
	public bool Disp { get { return ID > 0 && ClearFlag == 0 && IsServer; } }
	/// <summary>
	/// 報酬未受取.
	/// </summary>
	public bool Clear { get { return ID > 0 && ClearFlag == 1 && Received == 0 && IsServer; } }
	/// <summary>
	/// 終了.
	/// </summary>
	public bool End { get { return ID > 0 && ClearFlag == 1 && Received == 1 && IsServer; } }
	/// <summary>
	/// 残り時間.
	/// </summary>
	public TimeSpan RemainTime { get { return EnableEndAt ? EndAt - UserData.Quest.ServerAt : TimeSpan.Zero; } }

	#endregion

	#region メソッド

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init()
	{
		ID = -1;										//クエストID
		SortID = 0;									//ソートID
		Name = string.Empty;					//クエスト名
		Type = QUEST_TYPE.NONE;				//クエスト種別
		JumpContents = QUEST_JUMP.NONE;	//遷移先
		JumpParam = string.Empty;			//遷移パラメータ
		RewardG = 0;								//報酬 重力子
		RewardR = 0;								//報酬 レアメタル
		RewardN = 0;								//報酬 ナノマシン
		RewardP = 0;								//報酬 光子力
		RewardNum = 0;								//報酬のアイテム数
		Reward = null;								//報酬リスト
		IsServer = false;							//サーバーデータ取得フラグ
		Received = 0;								//報酬受け取りフラグ
		ClearFlag = 0;								//クリアフラグ
		IsCCCLog = false;							//クエストCCCログ送信フラグ
	}

	/// <summary>
	/// サーバのデータをセットする.
	/// </summary>
	/// <param name="data">取得データ.</param>
	public void SetServerData(JsonData data)
	{
		// Sets IsServer, so a quest counts as live only after this call.
		ID = BaseAPI.getInt(data, BaseAPI.DATA.ID);															//クエストID
		SortID = BaseAPI.getInt(data, BaseAPI.DATA.SORT_ID);											//ソートID
		Name = BaseAPI.getString(data, BaseAPI.DATA.NAME);												//クエスト名
		Type = (QUEST_TYPE)BaseAPI.getInt(data, BaseAPI.DATA.TYPE);									//クエスト種別
		JumpContents = (QUEST_JUMP)BaseAPI.getInt(data, BaseAPI.DATA.JUMP);							//遷移先
		JumpParam = BaseAPI.getString(data, BaseAPI.DATA.JUMP_PARAM);									//遷移パラメータ
		RewardG = BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_GRAVITY);								//報酬 重力子
		RewardR = BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_RAREMETAL);							//報酬 レアメタル
		RewardN = BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_NANOMACHINE);							//報酬 ナノマシン
		RewardP = BaseAPI.getInt(data, BaseAPI.DATA.RESOURCE_PHOTON);									//報酬 光子力
		RewardNum = BaseAPI.getInt(data, BaseAPI.DATA.REWARD_NUM);										//報酬のアイテム数
		RewardName = BaseAPI.getString(data, BaseAPI.DATA.REWARD_NAME);								//報酬アイテム名
		// The array is sized from REWARD_NUM; if the reward list is shorter, the remaining slots
		// stay empty, with no icon path.
		Reward = new RewardItem[RewardNum];

		JsonData r = BaseAPI.getData(data, BaseAPI.DATA.REWARD);												//報酬リスト
		for (int i = 0; i < Reward.Length; i++)
		{
			if (i >= r.Count) break;
			Reward[i] = new RewardItem();
			Reward[i].Type = (REWORD)BaseAPI.getInt(r, i, BaseAPI.DATA.TYPE);						//種別
			Reward[i].Reward = BaseAPI.getString(r, i, BaseAPI.DATA.ID);							//報酬名
			Reward[i].Num = BaseAPI.getInt(r, i, BaseAPI.DATA.NUM);										//数量
			Reward[i].IconPath = BaseAPI.getString(r, i, BaseAPI.DATA.ICON);							//アイコンパス
		}

		Received = BaseAPI.getInt(data, BaseAPI.DATA.RECEIVED);											//報酬受取フラグ
		ClearFlag = BaseAPI.getInt(data, BaseAPI.DATA.CLEAR);												//クリアフラグ
		NowCount = BaseAPI.getInt(data, BaseAPI.DATA.NUM);													//現在数
		MaxCount = BaseAPI.getInt(data, BaseAPI.DATA.MAX);													//最大数
		IsServer = true;

		string d = BaseAPI.getString(data, BaseAPI.DATA.END_AT);
		if (!string.IsNullOrEmpty(d))
		{
			EnableEndAt = true;
			EndAt = Utility.ToDateTime(d);
		}
		else
		{
			EnableEndAt = false;
			// Without a deadline EndAt falls back to the server time, but RemainTime ignores it
			// because EnableEndAt is false.
			EndAt = UserData.Quest.ServerAt;
		}
	}

	/// <summary>
	/// データ解放.
	/// </summary>
	public void Delete()
	{
		Reward = null;
	}

	#endregion 
}
