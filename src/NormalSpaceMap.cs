/*
 * Builds and runs the battle map. Load queues asynchronous loads for the background, gimmick,
 * battle object, battle ring, every entered unit's assets and the reserve unit's robot, arms,
 * effects and sounds. UpdateInit waits until the loader is idle, then creates one group of
 * instances per step. After the units are created, it readies the battle camera and enters BEFORE.
 * Each frame, Game moves the background and ring between the two flag units. It runs the camera
 * only while the map state allows it. BattleStart, BattleEnd and BattleRestart switch that state
 * between MAIN and AFTER.
 */
using UnityEngine;
using Dalrenex;

/// <summary>
/// バトルマップ
/// </summary>
public class NormalSpaceMap : SpaceMap {

	//-------------------------------------------------------
	// define
	//-------------------------------------------------------

	/// <summary>
	/// バトルマップの状態
	/// </summary>
	private enum STATE {
		/// <summary>無し</summary>
		NONE = 0,

		/// <summary>初期化</summary>
		INIT,

		/// <summary>Battle開始前</summary>
		BEFORE,

		/// <summary>Battle</summary>
		MAIN,

		/// <summary>Battle終了後</summary>
		AFTER,
	}

	//-------------------------------------------------------
	// member
	//-------------------------------------------------------

	/// <summary>
	/// 初期化中のステップ
	/// </summary>
	private int m_InitStep;

	/// <summary>
	/// Gimmickパス
	/// </summary>
	private string m_GimmickPath;

	/// <summary>
	/// BattleObjectパス
	/// </summary>
	private string m_BattleObjectPath;

	/// <summary>
	/// マップの状態
	/// </summary>
	private NormalSpaceMap.STATE m_State;

	/// <summary>
	/// 背景
	/// </summary>
	private GameObject m_BG;

	/// <summary>
	/// 戦闘リング
	/// </summary>
	private GameObject m_BattleRing;

	/// <summary>
	/// Gimmick
	/// </summary>
	private GameObject m_Gimmick;

	/// <summary>スペースオブジェクト</summary>
	private GameObject m_BattleObject;

	/// <summary>
	/// 背景のトランスフォーム
	/// </summary>
	private Transform m_BGTransform;

	/// <summary>
	/// 戦闘リングのトランスフォーム
	/// </summary>
	private Transform m_BattleRingTransform;

	/// <summary>
	/// BattleCameraが動作できるか
	/// </summary>
	private bool BattleCameraActive {
		get {
			// The camera runs for the whole of BEFORE whatever Battle.State is. In MAIN it runs
			// only during BATTLE or LINK_SELECT. In INIT, AFTER and NONE it never runs.
			if (m_State == NormalSpaceMap.STATE.BEFORE) {
				return true;
			}

			if (m_State == NormalSpaceMap.STATE.MAIN) {
				if (Battle.State == Battle.STATE.BATTLE || Battle.State == Battle.STATE.LINK_SELECT) {
					return true;
				}
			}

			return false;
		}
	}

	//-------------------------------------------------------

	/// <summary>
	/// 戦闘リングのパス
	/// </summary>
	private string BattleRingPath {
		get {
			// Boss battles use the single-ring model, which UpdateInit step 3 instantiates four
			// times at growing scales.
			if (Battle.IsBoss) {
				return "Model/Effect/BattleRingSingle";
			}

			return "Model/Effect/BattleRing";
		}
	}

	//-------------------------------------------------------

	/// <summary>
	/// 初期化
	/// </summary>
	protected override void OnDestroy() {
		// Only drops the references before base teardown; nothing is destroyed here.
		m_BG = null;
		m_BattleRing = null;
		m_Gimmick = null;

		base.OnDestroy();
	}

	/// <summary>
	/// 読み込み
	/// </summary>
	public override void Load() {
		base.Load();

		// 初期化
		m_InitStep = 0;
		// While the state is INIT, BattleCameraActive is false, so the camera cannot run before
		// initialisation ends.
		m_State = NormalSpaceMap.STATE.INIT;

		// モデル
		Loader.Model.CreateAsync(OriginData.BaseBattleToModelPath(Battle.Bg), null, true, true);

		// オブジェギミック
		m_GimmickPath = OriginData.BObjectToModelPath(Battle.Gimmick);
		// The path is kept in a field so UpdateInit can instantiate under the same key once
		// loading finishes.
		Loader.Model.CreateAsync(m_GimmickPath, null, true, true);

		// BattleObject
		m_BattleObjectPath = OriginData.BAObjectToModelPath(Battle.BattleObject);
		Loader.Model.CreateAsync(m_BattleObjectPath, null, true, true);

		// 戦闘リング
		Loader.Model.CreateAsync(this.BattleRingPath, null, true, true);

		// 部隊のアセット読み込み
		foreach (GirlsUnit unit in GameCalc.UnitEntry) {
			unit.LoadAssets();
		}

		// 予備機
		this.LoadReserveAssets();

	}

	/// <summary>
	/// 初期化更新
	/// </summary>
	protected override void UpdateInit() {
		// Every step waits until all queued loads are done, so the CreateInstance calls below find
		// their assets already loaded.
		if (BaseLoader.IsBusy == true) {
			return;
		}

		// Only one step runs per call, which spreads instantiation over several frames. The steps
		// must stay in this order because step 2 needs both the battle object from step 0 and the
		// background from step 1.
		switch (m_InitStep) {
		case 0:
			// Created first, but parented only in step 2, once m_BG exists.
			m_BattleObject = Loader.Model.CreateInstance(m_BattleObjectPath);

			m_InitStep++;

			break;
		case 1:
			// モデル生成
			m_BG = Loader.Model.CreateInstance(OriginData.BaseBattleToModelPath(Battle.Bg));
			m_BGTransform = m_BG.transform;

			m_BGTransform.SetParent(gameObject.transform);

			m_InitStep++;

			break;
		case 2:
			m_Gimmick = Loader.Model.CreateInstance(m_GimmickPath);
			// The gimmick and battle object become children of the background, so they follow it
			// when SetPositionBG moves it each frame.
			m_Gimmick.transform.SetParent(m_BG.transform);

			m_BattleObject.transform.SetParent(m_BG.transform);
			
			m_InitStep++;

			break;
		case 3:
			// 戦闘リング生成
			if (Battle.IsBoss == true) {
				m_BattleRing = new GameObject("BattleRing");

				m_BattleRingTransform = m_BattleRing.transform;

				m_BattleRingTransform.localScale = Vector3.one;

				// Offset 0 gives scale 1, so the four rings get X/Z scales 1, 2, 3 and 4. Offset
				// 11 gives scale 2, so they get 2, 3, 4 and 5. Y scale stays 1.
				float scale = (11.0f + Battle.Offset) / 11f;
				for (int i = 0; i < 4; i++) {
					GameObject obj = Loader.Model.CreateInstance(BattleRingPath);
					obj.transform.SetParent(m_BattleRingTransform);

					obj.transform.localPosition = Vector3.zero;
					obj.transform.localEulerAngles = Vector3.zero;
					obj.transform.localScale = new Vector3(scale + i, 1f, scale + i);
				}


			} else {
				m_BattleRing = Loader.Model.CreateInstance(BattleRingPath);

				m_BattleRingTransform = m_BattleRing.transform;
			}

			// The ring hangs under the map object rather than the background, because
			// SetPositionBG places it separately at the enemy's feet.
			m_BattleRingTransform.SetParent(gameObject.transform);

			// Sets the ring's starting orientation. From then on, SetPositionBG reads WorldUp back
			// from the ring each frame.
			m_BattleRingTransform.up = Battle.WorldUp;

			m_InitStep++;

			break;
		case 4:
			// ユニット生成
			CreateUnit();

			m_InitStep++;

			break;
		default:
			// レイヤー更新
			Utility.SetLayerAll(gameObject, gameObject.layer);

			// カメラセット
			Battle.battleCamera.Ready(GetFlagUnit(FORCE.ALLY), GetFlagUnit(FORCE.ENEMY));

			// マップ演出開始
			m_State = NormalSpaceMap.STATE.BEFORE;

			// The state is set to BEFORE before InitEnd, so the camera readied with the flag units
			// from step 4 runs on the next Game call.
			InitEnd();

			break;
		}
	}

	/// <summary>
	/// 更新
	/// </summary>
	public override void Game() {
		// 処理中なら何もしない
		if (this.IsBusy == true) {
			return;
		}

		// ポーズ
		if (Time.timeScale <= 0f) {
			// A time scale of zero or less counts as a pause: the background, ring and camera all
			// hold still.
			return;
		}

		// 背景を、味方と敵の中心の敵側に位置させる
		this.SetPositionBG();

		if (this.BattleCameraActive == true) {
			Battle.battleCamera.Run();
		}
	}

	/// <summary>
	/// 背景を、味方と敵の中心の敵側に位置させる
	/// </summary>
	private void SetPositionBG() {
		SpaceMap_Unit unitAlly = GetFlagUnit(FORCE.ALLY);
		SpaceMap_Unit unitEnemy = GetFlagUnit(FORCE.ENEMY);

		Vector3 posAlly = unitAlly.mTransform.position;
		Vector3 posEnemy = unitEnemy.mTransform.position;
		// dir points from the enemy to the ally, so the background lands at the midpoint. For
		// example, enemy (0,0,0) and ally (10,0,0) give (5,0,0). If both units share a position,
		// the normalized vector is zero and the background sits on the enemy.
		Vector3 dir = posAlly - posEnemy;

		// 背景
		m_BGTransform.position = posEnemy + dir.normalized * Vector3.Distance(posAlly, posEnemy) * 0.5f;

		// Worldの上方向
		Battle.WorldUp = m_BattleRingTransform.up;

		// 戦闘リング
		m_BattleRingTransform.position = unitEnemy.m_Foot.position;
		// WorldUp was copied from the ring before this LookAt and is used as its up reference. The
		// ring's orientation therefore carries its up direction from frame to frame as it turns
		// from the enemy's feet toward the ally's feet.
		m_BattleRingTransform.LookAt(unitAlly.m_Foot, Battle.WorldUp);
	}

	/// <summary>
	/// バトル開始
	/// </summary>
	public void BattleStart() {
		// バトルマップの状態
		m_State = NormalSpaceMap.STATE.MAIN;

		// バトルカメラに開始通知
		Battle.battleCamera.BattleStart();
	}

	/// <summary>
	/// バトル終了
	/// </summary>
	public void BattleEnd() {
		// バトルマップの状態
		m_State = NormalSpaceMap.STATE.AFTER;
	}

	/// <summary>
	/// リスタート
	/// </summary>
	public void BattleRestart() {
		// Returns to MAIN without calling the camera's BattleStart, unlike BattleStart.
		m_State = NormalSpaceMap.STATE.MAIN;
	}

	/// <summary>
	/// 戦闘リングアクティブ設定
	/// </summary>
	/// <param name="active">true = active, false = un active.</param>
	protected override void SetBattleRingActive_(bool active) {
		// In a boss battle m_BattleRing is the container, so this toggles all four rings at once.
		m_BattleRing.SetActive(active);
	}

	/// <summary>
	/// ギミックのアクティブ設定
	/// </summary>
	/// <param name="active"></param>
	public void SetGimmickActive(bool active) {
		// Only the ASTEROID gimmick reacts; for any other gimmick the call does nothing.
		switch (Battle.Gimmick) {
		case "ASTEROID":
			Transform[] trans = m_Gimmick.GetComponentsInChildren<Transform>(true);

			// Searching with includeInactive true lets an already hidden list be found and shown
			// again. The first child with that name is used.
			Transform astTrans = System.Array.Find(trans, (Transform a) => { return a.name == "ASTEROID_list"; } );
			
			if (astTrans != null) {
				astTrans.gameObject.SetActive(active);
			}

			break;
		}
	}

	/// <summary>
	/// 予備機のアセットの生成
	/// </summary>
	private void LoadReserveAssets() {
		// 編成がない場合は終わり
		if (UserData.Strategy == null) {
			// No formation means no reserve assets are queued.
			return;
		}

		TeamUnit reserve = UserData.Strategy.GetReserve();

		// 予備機がない場合は終わり
		if (reserve == null) {
			return;
		}

		// ロボ
		HoldRobot robot = reserve.Robot;

		// 武装
		HoldArms[] holdArms = reserve.GetEnabledArms();

		// These loads join the ones from Load, so UpdateInit's IsBusy check waits for them too.
		Loader.Model.CreateAsync(OriginData.RobotsToModelPath(robot.RID, "Model/Robot/"), null, true, true);

		if (holdArms != null) {
			foreach (HoldArms ha in holdArms) {
				if (ha == null) {
					continue;
				}

				Loader.Model.CreateAsync(OriginData.ArmsToModelPath(ha.AID, "Model/Arms/"), null, true, true);

				// Each arm's effect entry lists model and sound names. Any field equal to "NONE"
				// is skipped instead of loaded.
				DataArmEffect data = OriginData.ArmEffects[ha.ArmsEffect];

				if (data.MazzleEffect != "NONE") {
					Loader.Model.CreateAsync("Model/Effect/" + data.MazzleEffect, null, true, true);
				}

				if (data.HeadEffect != "NONE") {
					Loader.Model.CreateAsync("Model/Effect/" + data.HeadEffect, null, true, true);
				}

				if (data.HitEffect != "NONE") {
					Loader.Model.CreateAsync("Model/Effect/" + data.HitEffect, null, true, true);
				}

				if (data.ExplosionEffect != "NONE") {
					Loader.Model.CreateAsync("Model/Effect/" + data.ExplosionEffect, null, true, true);
				}

				if (data.ShotSE != "NONE") {
					// Sound effects go through AudioPlayer rather than the model loader.
					AudioPlayer.Load("Audio/SeBattle/" + data.ShotSE, false, true);
				}
				if (data.HitSE != "NONE") {
					AudioPlayer.Load("Audio/SeBattle/" + data.HitSE, false, true);
				}
			}
		}
	}
}
