using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Garrimex
{
	// ベクトル拡張拡張
	// 拡張メソッドを使って機能を拡張
	public static class VectorEx
	{
		// スプライン補間
		public static void
		Spline(this ref UnityEngine.Vector3 v, UnityEngine.Vector3 p0, UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3, float r)
		{
			float rr  = r*r;
			float rr3 = rr*r;
			float rr1 = 1.0f - r;
			float a = rr1 * rr1 * rr1 * 0.16666667f;
			float b = rr3 * 0.5f - rr + 0.6666667f;
			float c = (-rr3 + rr + r + 0.33333334f) * 0.5f;
			float d = rr3 * 0.16666667f;

			v.x = a*p0.x + b*p1.x + c*p2.x + d*p3.x;
			v.y = a*p0.y + b*p1.y + c*p2.y + d*p3.y;
			v.z = a*p0.z + b*p1.z + c*p2.z + d*p3.z;
		}
		// 4次元ベクトルに行列を掛ける
		public static void
		Apply(this ref UnityEngine.Vector4 a, ref UnityEngine.Matrix4x4 m)
		{
			UnityEngine.Vector4 aa = a;

			a.x = m[0,0]*aa.x + m[1,0]*aa.y + m[2,0]*aa.z + m[3,0]*aa.w;
			a.y = m[0,1]*aa.x + m[1,1]*aa.y + m[2,1]*aa.z + m[3,1]*aa.w;
			a.z = m[0,2]*aa.x + m[1,2]*aa.y + m[2,2]*aa.z + m[3,2]*aa.w;
			a.w = m[0,3]*aa.x + m[1,3]*aa.y + m[2,3]*aa.z + m[3,3]*aa.w;
		}
		// 3次元ベクトルに行列を掛ける
		public static void
		Apply(this ref UnityEngine.Vector3 a, ref UnityEngine.Matrix4x4 m)
		{
			UnityEngine.Vector3 aa = a;

			a.x = m[0,0]*aa.x + m[1,0]*aa.y + m[2,0]*aa.z + m[3,0];
			a.y = m[0,1]*aa.x + m[1,1]*aa.y + m[2,1]*aa.z + m[3,1];
			a.z = m[0,2]*aa.x + m[1,2]*aa.y + m[2,2]*aa.z + m[3,2];
		}
		// ベクトルの回転、行列の移動成分は使わない
		public static void
		Apply0(this ref UnityEngine.Vector3 a, ref UnityEngine.Matrix4x4 m)
		{
			UnityEngine.Vector3 aa = a;

			a.x = m[0,0]*aa.x + m[1,0]*aa.y + m[2,0]*aa.z;
			a.y = m[0,1]*aa.x + m[1,1]*aa.y + m[2,1]*aa.z;
			a.z = m[0,2]*aa.x + m[1,2]*aa.y + m[2,2]*aa.z;
		}
//------------------------------------------------------
		// 表示
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Log(this UnityEngine.Vector4 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("SX " + str + "[x,y,z,w]="+a[0]+","+a[1]+","+a[2]+","+a[3]);
#endif
		}
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Disp(this UnityEngine.Vector4 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("[x,y,z,w]="+a[0]+","+a[1]+","+a[2]+","+a[3]);
#endif
		}
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Log(this UnityEngine.Vector3 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("SX " + str + "[x,y,z]="+a[0]+","+a[1]+","+a[2]);
#endif
		}
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Disp(this UnityEngine.Vector3 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("[x,y,z]="+a[0]+","+a[1]+","+a[2]);
#endif
		}
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Log(this UnityEngine.Vector2 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("SX " + str + "[x,y]="+a[0]+","+a[1]);
#endif
		}
		[Conditional("UNITY_EDITOR")]
		[Conditional("SX_DEBUG")]
		[Conditional("SX_DEBUG_LOG")]
		public static void
		Disp(this UnityEngine.Vector2 a, string str = "")
		{
#if UNITY_EDITOR || SX_DEBUG || SX_DEBUG_LOG
			UnityEngine.Debug.Log("[x,y]="+a[0]+","+a[1]);
#endif
		}
	}
}
