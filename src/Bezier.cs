/*
 * Quadratic Bezier curve through three control points, with point evaluation and a closed-form arc
 * length.
 */
using UnityEngine;

[System.Serializable]
public struct Bezier
{
	public Vector3 p0;
	public Vector3 p1;
	public Vector3 p2;
	public Bezier( Vector3 v0 , Vector3 v1 , Vector3 v2 )
	{
		p0 = v0;
		p1 = v1;
		p2 = v2;
	}

	/// <summary>
	/// Uses the standard weights (1-t)^2, 2t(1-t) and t^2. For example, t = 0.5 gives 0.25*p0 +
	/// 0.5*p1 + 0.25*p2.
	/// </summary>
	public Vector3 GetPointAtTime(float t)
	{
		Vector3 r = Vector3.zero;
		float u = 1.0f - t;
		float ut2 = 2.0f * u * t;
		float uu = u * u;
		float tt = t * t;
		r.x = uu * p0.x + ut2 * p1.x + tt * p2.x;
		r.y = uu * p0.y + ut2 * p1.y + tt * p2.y;
		r.z = uu * p0.z + ut2 * p1.z + tt * p2.z;
		return r;
	}

	public float GetLength()
	{
		const float  fa = 0.0f;
		const float fb = 1.0f;

		// The derivative is delta + A*t, where A = 2(p0 - 2p1 + p2) and delta = 2(p1 - p0). Speed
		// squared is a t^2 + b t + c, which is integrated in closed form from fa to fb.
		float ax = 2.0f * (p0.x - 2.0f * p1.x + p2.x);
		float deltax = -2.0f * p0.x + 2.0f * p1.x;
		float ay = 2.0f * (p0.y - 2.0f * p1.y + p2.y);
		float deltay = -2.0f * p0.y + 2.0f * p1.y;
		float az = 2.0f * (p0.z - 2.0f * p1.z + p2.z);
		float deltaz = -2.0f * p0.z + 2.0f * p1.z;
		float a = ax * ax + ay * ay + az * az;
		float b = 2.0f * (ax * deltax + ay * deltay + az * deltaz);
		float c = deltax * deltax + deltay * deltay + deltaz * deltaz;
		float key = b * b - 4.0f * a * c;

		float value;
		if ( key != 0 )
		{
			float tr1 = 2.0f * Mathf.Sqrt( a * (fa * (a * fa + b) + c) ) + 2.0f * a * fa + b;
			float tr2 = 2.0f * Mathf.Sqrt( a * (fb * (a * fb + b) + c) ) + 2.0f * a * fb + b;

			value = (tr2 * tr2 - tr1 * tr1 - key * (4.0f * Mathf.Log( tr2 / tr1 ) + key * (1 / (tr2 * tr2) - 1 / (tr1 * tr1)))) / (32.0f * a * Mathf.Sqrt( a ));
		}
		else if ( a != 0 )
		{
			value = (Mathf.Abs( 2.0f * a * fb + b ) * (2.0f * a * fb + b) - Mathf.Abs( 2.0f * a * fa + b ) * (2.0f * a * fa + b)) / (8.0f * a * Mathf.Sqrt( a ));
		}
		else
		{
			// Constant speed. For example, p0 (0,0,0), p1 (1,0,0) and p2 (2,0,0) give a = 0 and c
			// = 4, so the length is 2.
			value = Mathf.Sqrt( c ) * (fb - fa);
		}
		return value;
	}
}
