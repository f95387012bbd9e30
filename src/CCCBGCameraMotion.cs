using UnityEngine;

/// <summary>
/// Y軸で往復回転させる
/// </summary>
public class CCCBGCameraMotion : MonoBehaviour
{
	[Range(0f,360f)]
	public float m_MinY;
	[Range(0f,360f)]
	public float m_MaxY;
	public float m_MotionTime;
	Garrimex.Task m_Task;
	private Transform mTransform;
	bool m_Flag;
	float m_AddY;

	/// <summary>
	/// Sets the transform.
	/// </summary>
	private void Awake() {
		this.mTransform = transform;
	}

	/// <summary>
	/// Sets the task.
	/// </summary>
	void Start ()
	{
		this.m_Task = new Garrimex.Task (update, Garrimex.Priority.USER_SCENE_MAIN);
		// Assumes 30 updates per second, so each sweep takes m_MotionTime seconds. For example, a
		// 0 to 30 range over 10 s gives 30/300 = 0.1 degrees per tick. A m_MotionTime of 0 divides
		// by zero.
		this.m_AddY = (this.m_MaxY - this.m_MinY) / (this.m_MotionTime * 30f);
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy() {
		if ( this.m_Task != null ) {
			this.m_Task.Clear ();
			this.m_Task = null;
		}
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void update ()
	{
		Vector3 _tmp = this.mTransform.localEulerAngles;
		// Reverses direction at each bound after clamping to it. Because localEulerAngles returns
		// 0 to 360, the range should not wrap past 0.
		if ( this.m_Flag ) {
			_tmp.y += this.m_AddY;
			if ( this.m_MaxY <= _tmp.y ) {
				_tmp.y = this.m_MaxY;
				this.m_Flag = !this.m_Flag;
			}
		}
		else {
			_tmp.y -= this.m_AddY;
			if ( _tmp.y <= this.m_MinY ) {
				_tmp.y = this.m_MinY;
				this.m_Flag = !this.m_Flag;
			}
		}
		this.mTransform.localEulerAngles = _tmp;
	}
}
