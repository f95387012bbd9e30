/*
 * Provides extension helpers that destroy or parent GameObjects, and that create a new GameObject
 * with one added component, named after the component type or a given name.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

using System;

namespace Garrimex
{
	// UnityEngineを使った機能を提供するクラス
	public static class UnityEx
	{
		// ゲームオブジェクトの消去
		public static void
		Delete(this GameObject go)
		{
			// The second test uses Unity's bool conversion, which is false for an object already
			// destroyed, so such objects are skipped.
			if (go != null && go)
			{
				UnityEngine.Object.Destroy(go);
			}
		}
		// ゲームオブジェクトの親子関係のセット
		public static void
		SetParent(this GameObject go, GameObject parent)
		{
			go.transform.SetParent(parent.transform);
		}
		// コンポーネント付きのゲームオブジェクトを作る
		public static TYPE
		Create<TYPE>() where TYPE:UnityEngine.Component
		{
			GameObject go = new GameObject(typeof(TYPE).Name);
			return go.AddComponent<TYPE>();
		}
		public static TYPE
		Create<TYPE>(string name) where TYPE:UnityEngine.Component
		{
			GameObject go = new GameObject(name);
			return go.AddComponent<TYPE>();
		}
	}
}
