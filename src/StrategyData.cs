/*
 * Keeps the state of one run on a map and keeps it in step with the server. The state can be read
 * from or written to a binary stream, or filled from server JSON. BattleTeamID links most of the
 * members: slots 0 to 5 are the fielded positions and slot 6 is the reserve. A slot value of 6
 * means the friend unit held in Friend, -1 means empty, and any other value indexes a unit of the
 * chosen team. Sortie, move, battle, event and end steps each change fields and then put web calls
 * and callbacks on BaseAPI.AddQueue. Those queued actions read the fields when they run, not when
 * they are queued.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// 攻略中データ.
/// </summary>
public class StrategyData {
	/// <summary>
	/// 予備隊インデックス
	/// </summary>
	private const int RESERVE_INDEX = 6;

	#region	プロパティ

	/// <summary>
	/// The integer value of each member is written by SaveVer0001, cast back in LoadVer0001 and
	/// SetServerData, and sent to the server, so reordering members changes the meaning of stored
	/// data.
	/// </summary>
	public enum STATE {
		/// <summary>攻略開始前</summary>
		NONE,
		/// <summary>出撃処理</summary>
		START,
		/// <summary>イベント受付前</summary>
		EVENT_BEFORE,
		/// <summary>バトル中</summary>
		BATTLE,
		/// <summary>イベント受付後</summary>
		EVENT_AFTER,
	}

	/// <summary>早送りの状態</summary>
	public enum SKIPMODE {
		/// <summary>
		/// The default set by Init.
		/// </summary>
		NONE,
		/// <summary>通常早送り</summary>
		NORMAL,
		/// <summary>超早送り</summary>
		PREMIUM,
	}

	/// <summary>
	/// マップＮｏ
	/// </summary>
	public string	MapNo { get; private set; }

	/// <summary>
	/// 選択分隊.
	/// </summary>
	public int	TeamNo { get; private set; }
	/// <summary>
	/// 現在地.
	/// </summary>
	public int	PointNow { get; private set; }
	/// <summary>
	/// 移動地.
	/// </summary>
	public int	PointNext { get; private set; }
	/// <summary>
	/// 攻略状態.
	/// </summary>
	public STATE	State { get; set; }
	/// <summary>
	/// 通った場所.
	/// </summary>
	public List<int>	Passing { get; private set; }
	/// <summary>
	/// 惑星援軍ユーザID.
	/// </summary>
	public int	PlanetUserID { get; private set; }
	/// <summary>
	/// バトル分隊並び.(6番目は予備隊)
	/// Index: 0 - 2 前衛隊, 3 - 5　後衛隊, 6　予備隊
	/// Value: 0 - 5 選択分隊の並び番号, 6 友軍, -1 空き
	/// </summary>
	public int[]	BattleTeamID { get; private set; }
	/// <summary>
	/// 出現敵セット番号.
	/// </summary>
	public int	EnemySetNo { get; set; }
	/// <summary>
	/// 先制攻撃.
	/// </summary>
	public MOVE_TYPE	FirstDistance { get; set; }

	/// <summary>
	/// 惑星援軍.
	/// </summary>
	public HoldFriend	Friend { get; set; }
	/// <summary>
	/// スペシャルゲージ.
	/// </summary>
	public float	SpGauge { get; set; }

	/// <summary>
	/// ドロップテーブル.
	/// Index: 0 - 5 分隊並び番号, 0 - 1　ゲットできる部品の数
	/// Value: 部品名
	/// </summary>
	public EnemyDrop	EnemyDropData { get; set; }
	/// <summary>
	/// 早送りの状態.
	/// </summary>
	public SKIPMODE	SkipMode { get; set; }

	/// <summary>出陣チーム（巡回・強襲）</summary>
	public TeamData	BattleTeam { get; private set; }
	/// <summary>女の子のレベル補正値.</summary>
	public int	GirlLevelCorrection	{ get; private set; }
	/// <summary>ロボのレベル補正値.</summary>
	public int	RobotLevelCorrection	{ get; private set; }

	/// <summary>
	/// スペシャル多様時のリロード.
	/// </summary>
	public bool	Withdraw { get; set; }

	/// <summary>
	/// 惑星戦か
	/// </summary>
	public bool IsPlanetBattle { 
		// FindIndex returns the first slot holding 6, the friend. The result is true only when the
		// friend sits in a fielded slot 0 to 5. For example {0,1,6,3,4,5,-1} gives index 2 and
		// true, while {0,1,2,3,4,5,6} gives 6 and no 6 at all gives -1, both false.
		get {
			int reserve_index = Array.FindIndex (BattleTeamID, (a) => a == 6);
			return !(reserve_index == 6 || reserve_index == -1);
		}
	}

	#endregion

	/// <summary>
	/// Init gives every field its default; Friend, EnemyDropData and BattleTeam stay null and
	/// PlanetUserID stays 0.
	/// </summary>
	public StrategyData() {
		Init();
	}

	/// <summary>
	/// サーバデータからロードする.
	/// </summary>
	public static StrategyData LoadVer0001(Garrimex.BinaryReader reader) {
		// Fields are read in exactly the order SaveVer0001 writes them. SpGauge, SkipMode,
		// Withdraw and PlanetUserID are not in the stream, so they keep the constructor defaults.
		StrategyData ret = new StrategyData ();
		ret.MapNo = reader.GetString ();
		ret.TeamNo = reader.GetInt ();
		ret.PointNow = reader.GetInt ();
		ret.PointNext = reader.GetInt ();
		ret.State = (STATE)reader.GetInt ();
		ret.Passing = new List<int> ();
		{
			// A count comes first, then that many point ints; the list Init created is replaced.
			int max = reader.GetInt ();
			for (int i = 0; i < max; i++) {
				ret.Passing.Add (reader.GetInt ());
			}
		}
		// Exactly seven ints are read with no count prefix, so the saved array must have seven
		// entries for the fields after it to line up.
		ret.BattleTeamID = new int[7];
		for (int i = 0; i < ret.BattleTeamID.Length; i++) {
			ret.BattleTeamID [i] = reader.GetInt ();
		}
		// A flag int of 1 means a friend record follows; any other value means none.
		if (reader.GetInt () == 1) {
			ret.Friend = HoldFriend.LoadVer0001 (reader);
		}
		ret.EnemySetNo = reader.GetInt ();
		ret.FirstDistance = (MOVE_TYPE)reader.GetInt ();
		return ret;
	}

	/// <summary>
	/// サーバデータを保存する.
	/// </summary>
	public static void SaveVer0001(StrategyData strategy, Garrimex.BinaryBuilder writer) {
		// A null strategy writes the Init defaults, so the stream keeps the same layout: an empty
		// map number, points -1, a Passing count of 1 holding 0, slots 0 to 5 then -1, and a
		// friend flag of 0.
		if (strategy == null) {
			strategy = new StrategyData ();
		}
		writer.Add (strategy.MapNo);
		writer.Add (strategy.TeamNo);
		writer.Add (strategy.PointNow);
		writer.Add (strategy.PointNext);
		writer.Add ((int)strategy.State);
		writer.Add (strategy.Passing.Count);
		foreach (int point in strategy.Passing) {
			writer.Add (point);
		}
		for (int i = 0; i < strategy.BattleTeamID.Length; i++) {
			writer.Add (strategy.BattleTeamID [i]);
		}
		if (strategy.Friend != null) {
			writer.Add (1);
			HoldFriend.SaveVer0001 (strategy.Friend, writer);
		} else {
			writer.Add (0);
		}
		writer.Add (strategy.EnemySetNo);
		writer.Add ((int)strategy.FirstDistance);
	}

	/// <summary>
	/// 解放
	/// </summary>
	public void Clear() {
		// Only Passing is released. Until Init runs again, ServerWrite and StrategySortie would
		// fail on Passing.ToArray.
		if (Passing != null) {
			Passing.Clear();
			Passing = null;
		}
	}

	/// <summary>
	/// 初期化.
	/// </summary>
	public void Init() {
		MapNo = string.Empty;
		PointNow = -1;
		PointNext = -1;
		TeamNo = 0;
		State = STATE.NONE;
		// A new run starts with the single passed entry 0.
		Passing = new List<int>(new int[] { 0 });
		// By default the chosen team's units 0 to 5 fill the slots in order and the reserve is
		// empty.
		BattleTeamID = new int[] { 0, 1, 2, 3, 4, 5, -1 };
		EnemySetNo = 0;
		FirstDistance = MOVE_TYPE.NONE;
		SpGauge = 0f;
		SkipMode = SKIPMODE.NONE;
		Withdraw = false;
	}

	/// <summary>
	/// サーバから取得したデータで更新する.
	/// </summary>
	public void SetServerData(JsonData stg_data, JsonData battle_drop, JsonData planet) {
		// Scalar fields are always overwritten. Passing is replaced only when the server sends an
		// array, and BattleTeamID is assigned as returned, even null, which GetReserve tolerates.
		// EnemyDropData and Friend keep their previous values when their JSON is null.
		MapNo = BaseAPI.getString (stg_data, BaseAPI.DATA.MAP_NO);
		TeamNo = BaseAPI.getInt (stg_data, BaseAPI.DATA.TEAM_NO);
		PointNow = BaseAPI.getInt (stg_data, BaseAPI.DATA.POINT_NOW);
		PointNext = BaseAPI.getInt (stg_data, BaseAPI.DATA.POINT_NEXT);
		State = (STATE)BaseAPI.getInt (stg_data, BaseAPI.DATA.STG_STATE);
		if (BaseAPI.getIntArray (stg_data, BaseAPI.DATA.PASSING) != null) {
			Passing = new List<int> (BaseAPI.getIntArray (stg_data, BaseAPI.DATA.PASSING));
		}
		PlanetUserID = BaseAPI.getInt (stg_data, BaseAPI.DATA.PLANET_USER_ID);
		BattleTeamID = BaseAPI.getIntArray (stg_data, BaseAPI.DATA.BATTLE_TEAM_IDS);
		EnemySetNo = BaseAPI.getInt (stg_data, BaseAPI.DATA.ENEMY_SET_NO);
		FirstDistance = (MOVE_TYPE)BaseAPI.getInt (stg_data, BaseAPI.DATA.FIRST_DISTANCE);
		SpGauge = BaseAPI.getFloat (stg_data, BaseAPI.DATA.SP_GAUGE);
		SkipMode = (SKIPMODE)BaseAPI.getInt (stg_data, BaseAPI.DATA.SKIP_MODE);
		Withdraw = BaseAPI.getInt (stg_data, BaseAPI.DATA.WITHDRAW) == 1;
		// ドロップ情報を保存.
		if (battle_drop != null) {
			EnemyDropData = new EnemyDrop ();
			// Each element is one drop entry; Set maps entry i to unit i / 2 and slot i % 2.
			for (int unit_no = 0; unit_no < battle_drop.Count; unit_no++) {
				EnemyDropData.Set (unit_no,
					BaseAPI.getString (battle_drop, unit_no, BaseAPI.DATA.TYPE),
					BaseAPI.getString (battle_drop, unit_no, BaseAPI.DATA.REWARD),
					BaseAPI.getInt(battle_drop, unit_no, BaseAPI.DATA.RARE));
			}
		}
		// 惑星援軍
		if (planet != null) {
			Friend = new HoldFriend (
				BaseAPI.getData (planet, BaseAPI.DATA.USER),
				BaseAPI.getData (planet, BaseAPI.DATA.PILOT),
				BaseAPI.getData (planet, BaseAPI.DATA.ROBOT),
				BaseAPI.getData (planet, BaseAPI.DATA.ARMS1),
				BaseAPI.getData (planet, BaseAPI.DATA.ARMS2),
				-1, 
				-1
			);
		}
	}
	/// <summary>
	/// The int overload of Random.Range excludes its upper bound, so FirstDistance becomes one of
	/// 0, 1 or 2 cast to MOVE_TYPE.
	/// </summary>
	public void SetEnemy(int setNo) {
		EnemySetNo = setNo;
		FirstDistance = (MOVE_TYPE)UnityEngine.Random.Range(0, 3);
	}
	/// <summary>
	/// Only slots 0 to 5 are placed, so the reserve is not in BattleTeam. A slot value of 6 needs a
	/// non-null Friend, and a negative value leaves that member unset. For example, slot 0 holding
	/// 2 puts team unit 2 in position 0.
	/// </summary>
	public void SetupBattleTeam() {
		BattleTeam = new TeamData();
		for(int j = 0; j < 6; j++) {
			if(BattleTeamID[j] == 6) {
				BattleTeam.SetMember(j, Friend.Unit);
			} else if(BattleTeamID[j] >= 0) {
				BattleTeam.SetMember(j, UserData.Teams[TeamNo].Unit[BattleTeamID[j]]);
			}
		}
	}
	public bool CheckReserveEnable(out TeamUnit reserve_unit) {
		// A negative reserve slot means there is no reserve to use.
		if(BattleTeamID[RESERVE_INDEX] < 0) {
			reserve_unit = null;
			return false;
		}
		if(BattleTeamID[RESERVE_INDEX] == 6) {	// 援軍
			reserve_unit = Friend.Unit;
			return true;
		} else {
			reserve_unit = UserData.Teams[TeamNo].Unit[BattleTeamID[RESERVE_INDEX]];
			return true;
		}
	}

	/// <summary>
	/// Needs SetupBattleTeam to have built BattleTeam. The scan starts at position 1, skips
	/// inactive units and picks the first active unit whose robot is broken. When nothing is found,
	/// every out value is cleared and the result is false.
	/// </summary>
	public bool CheckReserveChange(out int index, out TeamUnit reserve_unit, out TeamUnit dead_unit) {
		if(BattleTeamID[RESERVE_INDEX] < 0) {
			index = -1;
			reserve_unit = null;
			dead_unit = null;
			return false;
		}
		index = -1;
		for(int j = 1; j < BattleTeam.Unit.Length; j++) {
			if(!BattleTeam.Unit[j].IsActive()) {
				continue;
			}
			if(BattleTeam.Unit[j].Robot.IsBroken) {
				index = j;
				break;
			}
		}
		if(index < 0) {
			index = -1;
			reserve_unit = null;
			dead_unit = null;
			return false;
		}
		if(BattleTeamID[RESERVE_INDEX] == 6) {	// 援軍
			reserve_unit = Friend.Unit;
			dead_unit = BattleTeam.Unit[index];
			return true;
		} else {
			reserve_unit = UserData.Teams[TeamNo].Unit[BattleTeamID[RESERVE_INDEX]];
			dead_unit = BattleTeam.Unit[index];
			return true;
		}
	}
	/// <summary>
	/// Uses the same lookup as CheckReserveEnable, but returns null instead of a flag and also
	/// copes with a null BattleTeamID.
	/// </summary>
	public TeamUnit GetReserve() {
		if(BattleTeamID == null) {
			return null;
		}
		if(BattleTeamID[RESERVE_INDEX] < 0) {
			return null;
		}
		if(BattleTeamID[RESERVE_INDEX] == 6){
			return Friend.Unit;
		} else {
			return UserData.Teams[TeamNo].Unit[BattleTeamID[RESERVE_INDEX]];
		}
	}
	/// <summary>
	/// Moves the reserve's slot value into the given position and empties the reserve, so a reserve
	/// can be swapped in only once until the slots are reset. For example, {0,1,2,3,4,5,6} with
	/// index 4 becomes {0,1,2,3,6,5,-1}. The replaced value is dropped.
	/// </summary>
	public void ReserveChange(int index, TeamUnit reserve_unit) {
		BattleTeamID[index] = BattleTeamID[RESERVE_INDEX];
		BattleTeamID[RESERVE_INDEX] = -1;
		BattleTeam.Unit[index] = reserve_unit;
	}
	/// <summary>
	/// 作戦中のみで使用可能な「予備隊交代」.
	/// </summary>
	/// <returns>交代先ユニット</returns>
	public TeamUnit ReserveChangeInterruption(int index) {

		// 交代先のユニットを取得
		TeamUnit reserve_unit = null;
		// The reserve slot is not checked for -1 here, so callers need CheckReserveEnable or
		// GetReserve to have confirmed a reserve first.
		if (BattleTeamID [RESERVE_INDEX] == 6) {	// 援軍
			reserve_unit = Friend.Unit;
		} else {
			reserve_unit = UserData.Teams [TeamNo].Unit [BattleTeamID [RESERVE_INDEX]];
		}

		// 予備隊交代と同様の計算方法で値を変更する
		ReserveChange (index, reserve_unit);
		return reserve_unit;
	}
	/// <summary>
	/// 出撃.
	/// </summary>
	public void StrategySortie(string _map_no, string area_id, int _team_no, int[] _sorting, Action cb = null) {
		// Init resets the run first but leaves Friend as it was, so PlanetUserID comes from the
		// friend picked beforehand, or is -1 without one. _sorting is kept by reference, so later
		// swaps also change the caller's array.
		Init();
		MapNo = _map_no;
		TeamNo = _team_no;
		BattleTeamID = _sorting;
		PlanetUserID = Friend != null ? Friend.UserDUID : -1;

		// The cost is computed now, when the call is made, not when the queued request runs.
		int[] cost = UserData.Teams[TeamNo].GetUseCost(1, true);
		// Both the success and the failure callback call cb, so the caller always continues. Only
		// success stores the level corrections and counts use.
		BaseAPI.AddQueue(() => {
			WebAPI.Sortie.start2(MapNo,
				TeamNo,
				PointNow,
				PointNext,
				Passing.ToArray(),
				(int)State,
				PlanetUserID,
				BattleTeamID,
				EnemySetNo,
				(int)FirstDistance,
				cost[0], cost[1], cost[2], cost[3],
				area_id,
				() => {
					GirlLevelCorrection = BaseAPI.getInt(BaseAPI.DATA.GIRL_LEVEL);
					RobotLevelCorrection = BaseAPI.getInt(BaseAPI.DATA.ROBOT_LEVEL);
					// Adds one use in the girls book for each active unit among the team's six.
					for(int i = 0; i < 6; i++) {
						int j = i;
						if(UserData.Teams [TeamNo].Unit [j].IsActive()) {
							UserData.ULog.GirlsBook[UserData.Teams [TeamNo].Unit [j].Girl.GID].UseTimes += 1;
						}
					}
					if(cb != null) {
						cb();
					}
				},
				() => {
					if(cb != null) {
						cb();
					}
				});
		});
	}

	/// <summary>
	/// 移動.
	/// </summary>
	public void StrategyIn(string _map_no, int _team_no, int _point_now, int _point_next, Action cb = null) {
		MapNo = _map_no;
		TeamNo = _team_no;
		PointNow = _point_now;
		PointNext = _point_next;
		State = STATE.START;
		// cb runs after the update request answers, whether it succeeds or fails.
		ServerWrite(cb);
	}

	/// <summary>
	/// 移動後.
	/// </summary>
	public void MarchIn(int _now, int _next, Action cb = null) {
		PointNow = _now;
		PointNext = _next;
		State = StrategyData.STATE.EVENT_BEFORE;
		ServerWrite(cb);
	}
	

	/// <summary>
	/// バトル.
	/// </summary>
	public void EventBattle(DataBattleMap map, Action cb = null) {
		// The update is queued before the action that sets State to BATTLE, so the server gets the
		// state as it is at this point. Resources are then spent through ServerUse.
		ServerWrite();
		int[] use = UserData.Teams[TeamNo].GetUseCost(1, true);
		UserData.Resource.ServerUse(use, null);
		BaseAPI.AddQueue(() => {
			State = STATE.BATTLE;
			string[] drop_id = new string[]{ string.Empty };
			// Only a big boss point sends that map's drop ids; any other point sends a single
			// empty id.
			if(map.GetPointEvent(PointNext).type == EVENT_OBJECT.BIGBOSS) {
				drop_id = map.GetBigBossDropId(PointNext);
			}
			WebAPI.Battle.start(MapNo.ToString()
				, map.GetPointName(PointNext)
				, TeamNo
				, (int)State
				, drop_id
				, () => {
					// ドロップ部品
					JsonData drop_set = BaseAPI.getData (BaseAPI.DATA.ENEMY_DROP);
					// The drop table is rebuilt from the battle response with the same index
					// mapping as SetServerData.
					EnemyDropData = new EnemyDrop ();
					for (int unit_no = 0; unit_no < drop_set.Count; unit_no++) {
						EnemyDropData.Set (unit_no,
							BaseAPI.getString (drop_set, unit_no, BaseAPI.DATA.TYPE),
							BaseAPI.getString (drop_set, unit_no, BaseAPI.DATA.REWARD),
							BaseAPI.getInt(drop_set, unit_no, BaseAPI.DATA.RARE));
					}
					Battle.BattleStartTime = Dalrenex.Utility.ToDateTime (BaseAPI.getString (BaseAPI.DATA.SERVER_AT));
					JsonData item_data = BaseAPI.getData (BaseAPI.DATA.ITEM);
					if (item_data != null) {
						UserData.Items.SetServerData (item_data);
					}
				}
				, null);
		});
		// cb is queued as its own action after the battle request, and is skipped when null.
		BaseAPI.AddQueue(() => {
			if(cb == null) {
				return;
			}
			cb();
		});
	}

	/// <summary>
	/// アイテムイベント
	/// </summary>
	public void EventItem(DataBattleMap map, Action<string> cb = null) {
		string itemId = string.Empty;

		// The state moves to EVENT_AFTER and is saved before the callback is queued.
		State = StrategyData.STATE.EVENT_AFTER;
		ServerWrite();
		BaseAPI.AddQueue(() => {
			if(cb != null) {
				cb(itemId);
			}
		});
	}

	/// <summary>
	/// 素材イベント
	/// </summary>
	public void EventMaterial(DataBattleMap map, Action<string, int> cb = null) {
		string materialId = string.Empty;
		int materialNum = 1;
		
		State = StrategyData.STATE.EVENT_AFTER;
		ServerWrite();
		BaseAPI.AddQueue(() => {
			if(cb != null) {
				cb(materialId, materialNum);
			}
		});
	}

	/// <summary>
	/// 資源イベント
	/// </summary>
	public void EventResource(DataBattleMap map, Action<RESOURCE_TYPE, int> cb = null) {
		// Both queued actions capture these locals. The resource request fills them on success,
		// and the last queued callback reads them; on failure they stay NONE and 0.
		RESOURCE_TYPE get_type = RESOURCE_TYPE.NONE;
		int get_resource = 0;
		BaseAPI.AddQueue(() => {
			WebAPI.Sortie.resource(MapNo.ToString()
			                       , map.GetPointName(PointNext)
			                       , () => {
				get_type = (RESOURCE_TYPE)BaseAPI.getInt(BaseAPI.DATA.TYPE);
				get_resource = BaseAPI.getInt(BaseAPI.DATA.VALUE);
				// All four resource totals are replaced with the values from the server response.
				UserData.Resource.Set("Graviton", (BaseAPI.getInt(BaseAPI.DATA.RESOURCE_GRAVITY)));
				UserData.Resource.Set("Photon", (BaseAPI.getInt(BaseAPI.DATA.RESOURCE_PHOTON)));
				UserData.Resource.Set("Raremetal", (BaseAPI.getInt(BaseAPI.DATA.RESOURCE_RAREMETAL)));
				UserData.Resource.Set("Nanomachine", (BaseAPI.getInt(BaseAPI.DATA.RESOURCE_NANOMACHINE)));
			}
			, null);
		});
		// The state update is queued after the resource request.
		State = StrategyData.STATE.EVENT_AFTER;
		ServerWrite();
		
		BaseAPI.AddQueue(() => {
			if(cb != null) {
				cb(get_type, get_resource);
			}
		});
	}


	/// <summary>
	/// 攻略終了.
	/// </summary>
	public void StrategyEnd(Action cb = null) {
		BaseAPI.AddQueue(() => {
			// Only DUIDs above 0 are sent.
			int[] girls = Array.FindAll<int>(UserData.Teams[TeamNo].GirlsDUID, (a) => a > 0);
			// cb is passed as both the success and the failure callback.
			WebAPI.Sortie.result(girls, cb, cb);
		});

		BaseAPI.AddQueue(() => {
			// Clean-up runs as a separate queued action after the result request. It then records
			// re-sortie info unless in the tutorial, and resets everything with Init.
			if(Passing != null) {
				Passing.Clear();
				Passing = null;
			}
			EnemyDropData = null;

			// 出撃情報保持.
			if (!UserData.Root.IsTutorial) {
				Sortie.sReSortieData = new Sortie.ReSortieData (
						OriginData.Missions [MapNo].StarSystemID,
						MapNo,
						TeamNo
				);
			}

			// 終了時に0クリアする.
			Init ();
		});
	}

	/// <summary>
	/// Sends the full current state, including SpGauge and SkipMode. The fields are read when the
	/// queued action runs, and cb runs on both outcomes.
	/// </summary>
	public void ServerWrite(Action cb = null) {
		BaseAPI.AddQueue(() => {
			WebAPI.Sortie.update_stg(MapNo,
				TeamNo,
				PointNow,
				PointNext,
				Passing.ToArray(),
				(int)State,
				PlanetUserID,
				BattleTeamID,
				EnemySetNo, 
				(int)FirstDistance,
				SpGauge,
				(int)SkipMode,
				() => {
					if(cb != null) {
						cb();
					}
				},
				() => {
					if(cb != null) {
						cb();
					}
				});
		});
	}

	/// <summary>
	/// Six units with two drop slots each. The constructor fills slot 0 of each unit with an empty
	/// NONE entry of rarity 1; slot 1 stays a default struct with a null Id, and CheckDrop treats
	/// both as no drop.
	/// </summary>
	public class EnemyDrop {
		private const int DROP_MAX = 2;
		private DropData[][] Data;

		public EnemyDrop() {
			Data = new DropData[6][];
			for(int i = 0; i < Data.Length; i++) {
				Data[i] = new DropData[DROP_MAX];
				Data[i][0] = new DropData(REWORD.NONE, string.Empty, 1);
			}
		}
		
		public void Set(int no, string type, string id, int rare) {
			// For example, entry 5 goes to unit 2, slot 1. A type string not listed below leaves
			// the entry unchanged.
			int unit_no = no / DROP_MAX;
			int item_no = no % DROP_MAX;
			switch(type) {
			case "NONE":
				Data[unit_no][item_no] = new DropData(REWORD.NONE, string.Empty, rare);
				break;
			case "REWARD_GGEAR":
				Data[unit_no][item_no] = new DropData(REWORD.REWARD_GGEAR, id, rare);
				break;
			case "REWARD_MATERIAL":
				Data[unit_no][item_no] = new DropData(REWORD.REWARD_MATERIAL, id, rare);
				break;
			case "REWARD_FOOD":
				Data[unit_no][item_no] = new DropData (REWORD.REWARD_FOOD, id, rare);
				break;
			}
		}


		public struct DropData {
			public REWORD Type;
			public string Id;
			public int Rarity;
			public DropData(REWORD _type, string _id, int _rarity) {
				Type = _type;
				Id = _id;
				Rarity = _rarity;
			}
		}

		/// <summary>
		/// Returns -1 when the Id is null or empty, otherwise the stored rarity.
		/// </summary>
		public int CheckDrop(int unit_no, int item_no) {
			if(string.IsNullOrEmpty(Data[unit_no][item_no].Id)) {
				return -1;
			}
			return Data[unit_no][item_no].Rarity;
		}
	}
}
