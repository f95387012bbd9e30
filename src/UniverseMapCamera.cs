/*
 * A camera that flies along iTweenPathEx paths between a fixed start view on the -z axis and a
 * chosen target. WarpIn builds four view points and two gaze points ending near the target, and
 * WarpOut flies back from the target's far point to the start. Run must be called each frame: it
 * advances the path while it is active and then fires OnWarpEnd once. Start records the initial
 * transform, which Init restores.
 */
using UnityEngine;

/// <summary>
/// 宇宙マップカメラ管理クラス
/// </summary>
[RequireComponent(typeof(Camera))]
[RequireComponent(typeof(iTweenPathEx))]
public class UniverseMapCamera : MonoBehaviour
{
	#region Action
	/// <summary>ワープ終了</summary>
	public System.Action OnWarpEnd;
	#endregion

	#region MonoBehaviour
	/// <summary>スタート</summary>
	private void Start()
	{
        StartPosition = base.transform.position;
        StartRotation = base.transform.rotation;

        // These fixed start points are also rebuilt in WarpOut and must stay equal to these.
        mViewPath[0] = new Vector3(0.0f, 0.0f, -10.0f);
        mViewPath[1] = new Vector3(0.0f, 0.0f, -9.0f);
        mGazePath[0] = new Vector3(0.0f, 0.0f, 0.0f);
	}
	#endregion

	#region Function
	/// <summary>更新</summary>
	public void Run()
	{
		if (this.CameraPath.IsActive)
		{
			this.CameraPath.CameraUpdate(this.gameObject);
		}
		else if (this.OnWarpEnd != null)
		{
			this.OnWarpEnd();
			// Clearing the callback makes it fire once per warp, not on every idle frame.
			this.OnWarpEnd = null;
		}
	}

	/// <summary>ワープイン</summary>
	public void WarpIn(Vector3 pos, Vector3 forward)
	{
        mGazePath[1] = pos;
        var view_quat = Quaternion.LookRotation(forward, Vector3.up);
        // Rotating (0,0,d) by LookRotation(forward) gives forward scaled to length d; for example,
        // with pos (10,0,0) and forward (0,0,1), the view ends at (10,0,1) after passing (10,0,5).
        mViewPath[3] = view_quat * new Vector3(0.0f, 0.0f, 1.0f);
        mViewPath[2] = view_quat * new Vector3(0.0f, 0.0f, 5.0f);
        mViewPath[3] = mGazePath[1] + mViewPath[3];
        mViewPath[2] = mGazePath[1] + mViewPath[2];
        this.CameraPath.Create(mViewPath, mGazePath, 1.0f, false);
        this.CameraPath.Play(this.gameObject);
	}

    public void WarpOut()
    {
        // These are saved before the arrays are zeroed, because the return path starts at the old
        // far view point.
        var prev_view = mViewPath[2];
        var prev_gaze = mGazePath[1];
        for (int ii = 0; ii < mViewPath.Length; ii++ )
        {
            mViewPath[ii] = Vector3.zero;
        }
        for (int ii = 0; ii < mGazePath.Length; ii++)
        {
            mGazePath[ii] = Vector3.zero;
        }

        mViewPath[0] = new Vector3(0.0f, 0.0f, -10.0f);
        mViewPath[1] = new Vector3(0.0f, 0.0f, -9.0f);
        mGazePath[0] = new Vector3(0.0f, 0.0f, 0.0f);

        // This first Create only resets CameraPath to the fixed start; the previous target's view
        // and gaze points were saved above.
        this.CameraPath.Create   (mViewPath, mGazePath, 1.0f, false);



        // The return path uses three points and leaves out the near view point [3].
        var view_p = new Vector3[]{prev_view, mViewPath[1], mViewPath[0]};
        var gaze_p = new Vector3[]{prev_gaze, mGazePath[1], mGazePath[0]};
        this.CameraPath.Create(view_p, gaze_p, 1.0f, false);
        this.CameraPath.Play(this.gameObject);
    }

    public void Init()
    {
        transform.position = StartPosition;
        transform.rotation = StartRotation;
    }
	#endregion

	#region Variable
	/// <summary>カメラパス</summary>
	public iTweenPathEx CameraPath;

    private Vector3 StartPosition;
    private Quaternion StartRotation;

    /// <summary>
    /// WarpIn fills view indices 2 and 3 and gaze index 1 on top of the fixed start entries.
    /// </summary>
    private Vector3[] mViewPath = new Vector3[4];
    private Vector3[] mGazePath = new Vector3[2];
	#endregion
}
