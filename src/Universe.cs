/*
 * Turns this object about its Y axis from horizontal touch drags and keeps it turning with inertia
 * after a fling. It owns a separate camera created in Start. UpdateMain runs through a Garrimex
 * task and acts only while Enable is set. DispOn and DispOff switch the object and its camera
 * together. The Y angle is saved into UserData.UserOvservation.Direction by Deg and restored from
 * it by DispOn.
 */
using UnityEngine;

/// <summary>
/// 宇宙
/// </summary>
public class Universe : MonoBehaviour
{
    [Range(1.0f, 40.0f)]
    [SerializeField] private float START_SPEED = 8.0f;           // 開始スピード
    [Range(1.0f, 40.0f)]
    [SerializeField] private float MAX_SPEED = 8.0f;             // 最大スピード
    [Range(0.0f, 0.4f)]
    [SerializeField] private float STOP_SPEED = 0.2f;            // 停止スピード
    [Range(95.0f, 100.0f)]
    [SerializeField] private float DOWN_SPEED_RATE = 97.5f;      // スピードのマイナス率（％）
    [SerializeField, Range(0.01f, 0.125f)] private float TOUCH_ROTATE_RATE = 0.0325f;  // タッチ時の回転率
    private Garrimex.Task mTask = null;
    private float mSpeed = 0;
    private float mRotateY = 0;
    private float[] mTouchPoint = new float[2];


    /// <summary>
    /// カメラ
    /// </summary>
    public Camera mCamera { get; private set; }


    /// <summary>
    /// 有効
    /// </summary>
    public bool Enable { get; set; }


    /// <summary>
    /// 角度（録音用）
    /// </summary>
    public float Deg
    {
        get
        {
            UserData.UserOvservation.Direction = gameObject.transform.localEulerAngles.y;
            // Mirrors the angle: a y of 90 gives 270, and a y of 0 would give 360, which is folded
            // back to 0.
            float ret = 360.0f - gameObject.transform.localEulerAngles.y;
            if (ret >= 360.0f)
            {
                ret = 0.0f;
            }
            return ret;
        }
    }


    /// <summary>
    /// off
    /// </summary>
    public void DispOff()
    {
        Enable = false;
        gameObject.SetActive(false);
        mCamera.gameObject.SetActive(false);
    }


    /// <summary>
    /// on
    /// </summary>
    public void DispOn()
    {
        Enable = true;
        gameObject.SetActive(true);
        mCamera.gameObject.SetActive(true);
        gameObject.transform.localEulerAngles = new Vector3(0, UserData.UserOvservation.Direction, 0);
    }


    /// <summary>
    /// 終了
    /// </summary>
    void OnDestroy()
    {
        if (mTask != null)
        {
            mTask.Clear();
            mTask = null;
        }
        if (mCamera != null)
        {
            // The camera lives on its own root GameObject, not a child of this one, so destroying
            // this object alone would not remove it.
            Garrimex.UnityEx.Delete(mCamera.gameObject);
            mCamera = null;
        }
    }


    /// <summary>
    /// 開始
    /// </summary>
	void Start()
    {
        GameObject camera_go = new GameObject("UniverseCamera");
        camera_go.transform.position = new Vector3(0, 0, -10);
        mCamera = camera_go.AddComponent<Camera>();
        mCamera.clearFlags = CameraClearFlags.SolidColor;
        mCamera.fieldOfView = 80;
        mCamera.backgroundColor = new Color(1, 1, 1, 0);
        mTask = new Garrimex.Task(UpdateMain, Garrimex.Priority.USER_UNIVERSE);
        Enable = false;
        // DispOff uses mCamera, so the camera must exist before this call.
        DispOff();
    }


    /// <summary>
    /// 更新
    /// </summary>
    void UpdateMain()
    {
        if (!Enable)
        {
            mSpeed = 0;
            return;
        }

        mTouchPoint[1] = mTouchPoint[0];
        mTouchPoint[0] = Garrimex.Touch.X(0);

        if (Garrimex.Touch.Edge(0))
        {
            // When Touch.Edge(0) holds, the current angle becomes the base that the drag offset
            // below is added to.
            mRotateY = transform.localEulerAngles.y;
        }
        
        if (Garrimex.Touch.CheckPush(200, 0, 1920, 540, 0))
        {
            Vector3 e = transform.localEulerAngles;
            // The angle follows the total drag distance from the touch start: a 400-unit drag at
            // the default rate of 0.0325 turns 13 degrees.
            e.y = mRotateY + ((Garrimex.Touch.X(0) - Garrimex.Touch.StartX(0)) * TOUCH_ROTATE_RATE);
            transform.localEulerAngles = e;
            if (Garrimex.Touch.End(0))
            {
                float speed = Garrimex.Touch.DeltaX(0);
                mSpeed = Mathf.Abs(speed);

                // A release DeltaX whose magnitude is 30 or less cancels inertia; with the default
                // START_SPEED and MAX_SPEED of 8, any larger fling becomes exactly plus or minus 8
                // degrees per update.
                if (mSpeed > 30)
                {
                    if (speed > START_SPEED) speed = MAX_SPEED;
                    if (speed < -START_SPEED) speed = -MAX_SPEED;
                    mSpeed = speed;
                }
                else
                {
                    mSpeed = 0;
                }
            }
        }
        else
        {
            if (Mathf.Abs(mSpeed) >= STOP_SPEED)
            {
                // Decay is applied once per elapsed frame, so a speed of 8 at the default 97.5
                // percent becomes 7.8 after one frame, and turning stops once the magnitude drops
                // under STOP_SPEED.
                for (int i = 0; i < Garrimex.Sys.DeltaFrame; ++i)
                {
                    mSpeed *= DOWN_SPEED_RATE / 100;    // スピード低下
                }
                Vector3 er = transform.localEulerAngles;
                er.y += mSpeed;
                transform.localEulerAngles = er;
            }
        }
    }
}
