// Stand-in for the tween plug-in (iTween): points on a path through nodes, and a damped move toward a point.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	/// <summary>Seconds a MoveUpdate takes to close in on its target when no "time" is given.</summary>
	const float DefaultTime = 0.05f;

	/// <summary>
	/// Point at percent (0..1) along a Catmull-Rom curve through the nodes; the curve passes
	/// through every node, and each of the segments between nodes takes an equal share of percent.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent)
	{
		if (path.Length == 1) return path[0];
		int last = path.Length - 1;
		float t = Mathf.Clamp01(percent) * last;
		int i = Mathf.Min((int)t, last - 1);
		float u = t - i;
		Vector3 p1 = path[i];
		Vector3 p2 = path[i + 1];
		Vector3 p0 = i > 0 ? path[i - 1] : p1 * 2f - p2;
		Vector3 p3 = i + 2 <= last ? path[i + 2] : p2 * 2f - p1;
		return 0.5f * (p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u) + (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u));
	}

	/// <summary>
	/// Moves target part of the way to "position" this frame and turns it to "looktarget" (a Vector3
	/// or Transform). "islocal" moves in the parent's space; "time" is how long the approach takes.
	/// </summary>
	public static void MoveUpdate(GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		bool local = args.Contains("islocal") && (bool)args["islocal"];
		float time = args.Contains("time") ? Convert.ToSingle(args["time"]) : DefaultTime;
		if (args.Contains("position"))
		{
			Vector3 to = ToPoint(args["position"]);
			Vector3 from = local ? t.localPosition : t.position;
			Vector3 p = time > 0f ? Vector3.Lerp(from, to, Mathf.Clamp01(Time.deltaTime / time)) : to;
			if (local) t.localPosition = p; else t.position = p;
		}
		if (args.Contains("looktarget"))
		{
			t.LookAt(ToPoint(args["looktarget"]));
		}
	}

	static Vector3 ToPoint(object value)
	{
		Transform tr = value as Transform;
		return tr != null ? tr.position : (Vector3)value;
	}
}
