using UnityEngine;
using System;

public class BattleCamera : MonoBehaviour {
	[SerializeField]
	private float m_Speed;	//加速度
	[SerializeField]
	private float m_InitTime;	//起始時間
	[SerializeField]
	private float m_BezierTime;	//貝茲曲線時間
	[SerializeField]
	private Vector3 m_InitCameraPos;	//起始鏡頭位置
	[SerializeField]
	private Vector3 m_NormalBezierCtrlPoint;	//一般怪物，用來生成貝茲曲線的控制點
	[SerializeField]
	private Vector3 m_NormalCameraPos;	//一般怪物，鏡頭位置
	[SerializeField]
	private Vector3 m_BossCameraPos;	//BOSS戰，鏡頭位置
	[SerializeField]
	private Vector3 m_BossTargetPos;	//BOSS戰，鏡頭LookAt位置
	[SerializeField]
	private AnimationCurve m_BezierCurve;
	private float m_TimeCount;
	private Bezier m_Bezier;

	private SpaceMap_Unit m_AllyFlag;
	private SpaceMap_Unit m_EnemyFlag;
	private SpaceMap_Unit m_TargetUnit;

	public GameObject mGameObject {get; private set;}
	public Transform mTransform {get; private set;}
	public Camera m_Camera {get; private set;}


	private Action RunFunc;


	void Awake() {
		mGameObject = gameObject;
		mTransform = transform;
	}

	void Start() {
		m_Camera = GetComponent<Camera>();
	}

	public void Ready(SpaceMap_Unit _allyFlag, SpaceMap_Unit _enemyFlag) {
		m_TimeCount = 0f;
		m_AllyFlag = _allyFlag;
		m_EnemyFlag = _enemyFlag;
		RunFunc = Run_Init;
	}

	public void BattleStart() {
		RunFunc += delegate() {
			if(m_TimeCount < m_InitTime) {
				m_TimeCount += Time.deltaTime;
			}
			else {
				if(Battle.IsBoss) {
					RunFunc = Run_Boss;
					m_TimeCount = 0f;
					m_Bezier = new Bezier(Vector3.zero, m_BossCameraPos / 2f, m_BossCameraPos);
				}
				else {
					RunFunc = Run_Normal;
					m_TimeCount = 0f;
					m_Bezier = new Bezier(Vector3.zero, m_NormalBezierCtrlPoint, m_NormalCameraPos);
				}
			}
		};
	}

	public void Run() {
		if(m_TargetUnit == null)
			RunFunc();
		else {
			var targetPos    = m_TargetUnit.mTransform.position + m_TargetUnit.mTransform.forward * 2f + m_TargetUnit.mTransform.up * 1f;
			mTransform.LookAt(m_TargetUnit.mTransform.position, m_TargetUnit.mTransform.up);
			mTransform.position = targetPos;
		}
	}

	private void Run_Init() {
		var direction = m_EnemyFlag.mTransform.position - m_AllyFlag.mTransform.position;
		mTransform.position = m_AllyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * m_InitCameraPos;
		mTransform.LookAt(m_EnemyFlag.mTransform, Battle.WorldUp);
	}

	private void Run_Normal() {
		var direction = m_EnemyFlag.mTransform.position - m_AllyFlag.mTransform.position;

		#if UNITY_EDITOR
		Debug.DrawLine(m_AllyFlag.mTransform.position, m_EnemyFlag.mTransform.position, Color.green);
		#endif//UNITY_EDITOR

		var magnitude = direction.magnitude;
		var targetPos = m_AllyFlag.mTransform.position + direction.normalized * magnitude * 0.33333334f;

		if(m_TimeCount < m_BezierTime) {
			var per = m_BezierCurve.Evaluate(m_TimeCount / m_BezierTime);
			m_TimeCount += Time.deltaTime;

			mTransform.position = m_AllyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * (m_Bezier.GetPointAtTime(per) * magnitude + m_InitCameraPos);
			targetPos = Vector3.Lerp(m_EnemyFlag.mTransform.position, targetPos, per);
		}
		else {
			var cameraPos = m_AllyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * m_NormalCameraPos * magnitude;
			mTransform.position = Vector3.Lerp(mTransform.position, cameraPos, Time.deltaTime * m_Speed);
		}

		mTransform.LookAt(targetPos, Battle.WorldUp);
	}

	private void Run_Boss() {
		var direction = m_EnemyFlag.mTransform.position - m_AllyFlag.mTransform.position;
		
		#if UNITY_EDITOR
		Debug.DrawLine(m_AllyFlag.mTransform.position, m_EnemyFlag.mTransform.position, Color.green);
		#endif//UNITY_EDITOR

		var targetPos = m_EnemyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * m_BossTargetPos;

		if(m_TimeCount < m_BezierTime) {
			var per = m_BezierCurve.Evaluate(m_TimeCount / m_BezierTime);
			m_TimeCount += Time.deltaTime;

			mTransform.position = m_AllyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * (m_Bezier.GetPointAtTime(per) + m_InitCameraPos * (1f - per));
			targetPos = Vector3.Lerp(m_EnemyFlag.mTransform.position, targetPos, per);
		}
		else {
			mTransform.position = m_AllyFlag.mTransform.position + Quaternion.LookRotation(direction, Battle.WorldUp) * m_BossCameraPos;
		}

		mTransform.LookAt(targetPos, Battle.WorldUp);
	}
	
	public void SetUnit(SpaceMap_Unit _unit) {
		m_TargetUnit = _unit;
	}
}
