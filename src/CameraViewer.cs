/*
 * Moves the Target object along one iTween path while aiming it at the matching point on a second
 * path, and both are sampled at the same fraction of elapsed time over PlayTime. Start checks the
 * inspector fields and takes path names from the first two iTweenPath components on this object.
 * It then looks up both point arrays, marks the viewer ready and starts playback at once. Play
 * places the target at the start. Update then moves it each frame, looping or stopping at the end.
 * LoadPath overwrites the nodes of those same two components.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("iTween/CameraViewer")]
public class CameraViewer : MonoBehaviour {

	public GameObject Target;
	public string ViewPathName;
	public string GazePathName;
	public bool Loop;
	public float PlayTime;

	private iTweenPath[] mPath;
	private Vector3[] mViewPath;
	private Vector3[] mGazePath;
	private float mTime;
	
	public bool IsReady { get; private set; }
	public bool IsActive { get; private set; }

	void Start() {
	
		IsReady = false;
		IsActive = false;
		if (Target == null) {
			Debug.LogWarning("CameraViewer: Target GameObject is null.");
			return;
		}
		if (ViewPathName == null || ViewPathName.Length == 0) {
			Debug.LogWarning("CameraViewer: ViewPathName is null.");
			return;
		}
		if (GazePathName == null || GazePathName.Length == 0) {
			Debug.LogWarning("CameraViewer: GazePathName is null.");
			return;
		}
		// Names on the first and second iTweenPath components replace the inspector names, so
		// component order decides which path is the view and which is the gaze.
		mPath = this.gameObject.GetComponents<iTweenPath>();
		if (mPath.Length >= 1 && mPath[0] != null) {
			ViewPathName = mPath[0].pathName;
		}
		if (mPath.Length >= 2 && mPath[1] != null) {
			GazePathName = mPath[1].pathName;
		}		

		mViewPath = iTweenPath.GetPath(ViewPathName);
		mGazePath = iTweenPath.GetPath(GazePathName);

		IsReady = true;
		//AutoStart Camera..
		Play();
	
	}
	
	public void Play() {
		if (IsReady) {
			// Restarting resets the clock and snaps to the path start instead of tweening there
			// from the current pose.
			mTime = 0.0f;
			IsActive = true;
			//開始地点に移動して注視.
			Vector3 view = iTween.PointOnPath(mViewPath, 0.0f);
			Vector3 gaze = iTween.PointOnPath(mGazePath, 0.0f);
			Target.transform.localPosition = view;
			Target.transform.LookAt(gaze);
		}
	}

	void Update() {
	
		if (IsActive) {
			// Both paths use one fraction, so they stay in step: with PlayTime 4 and mTime 1, each
			// path is sampled at 0.25.
			float percent = mTime/PlayTime;
			Vector3 view = iTween.PointOnPath(mViewPath, percent);
			Vector3 gaze = iTween.PointOnPath(mGazePath, percent);
			
			Hashtable param = new Hashtable();
			param.Add("position", view);
			param.Add("looktarget", gaze);
			param.Add("islocal", true);

			iTween.MoveUpdate(Target, param);
			
			mTime += Time.deltaTime;
			
			// Time is added after sampling, so the last sample is at most 1. With Loop the
			// overshoot is kept: PlayTime 4 and mTime 4.1 restart at 0.1.
			if (mTime > PlayTime) {
				if (Loop) {
					mTime -= PlayTime;
				} else {
					IsActive = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Rewrites the first (view) and second (gaze) path components from the given arrays under the
	/// current names; a null array or missing component leaves that path untouched.
	/// </summary>
	public void LoadPath(Vector3[] vp, Vector3[] gp) {
		iTweenPath[] paths = this.gameObject.GetComponents<iTweenPath>();
		if (vp != null && paths.Length >= 1 && paths[0] != null) {
			paths[0].pathName = ViewPathName;
			paths[0].nodeCount = vp.Length;
			paths[0].nodes = new List<Vector3>();
			for (int i=0;i<vp.Length;i++) {
				Vector3 v = new Vector3();
				v.x = vp[i].x;
				v.y = vp[i].y;
				v.z = vp[i].z;
				paths[0].nodes.Add(v);
			}
		}
		if (gp != null && paths.Length >= 2 && paths[1] != null) {
			paths[1].pathName = GazePathName;
			paths[1].nodeCount = gp.Length;
			paths[1].nodes = new List<Vector3>();
			for (int i=0;i<gp.Length;i++) {
				Vector3 v = new Vector3();
				v.x = gp[i].x;
				v.y = gp[i].y;
				v.z = gp[i].z;
				paths[1].nodes.Add(v);
			}
		}
	}
}
