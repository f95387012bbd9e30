/*
 * Holds shared lighting settings that GetParam copies into every renderer material under a given
 * object. The most recently constructed instance is published in Instance, and OnDestroy clears
 * it.
 */
using UnityEngine;

public class ModelEnvironment : MonoBehaviour
{
	public static ModelEnvironment	Instance				= null;
	public Cubemap					Reflection;			//!< 反射リフレクション.
	public Color					SpecularColor		= Color.white;	//!< スペキュラカラー.
	public Color					AmbientColor		= Color.black;	//!< アンビエントカラー.
	public float					LightRange			= 0.5f;

	ModelEnvironment()
	{
		Instance = this;
	}

	public void GetParam(GameObject go)
	{
		Renderer[] renderers = go.GetComponentsInChildren<Renderer>();
		foreach(var r in renderers)
		{
			// Renderer.material yields a per-renderer material instance, so only this object's
			// renderers are changed.
			Material m = r.material;
			// Without a cubemap, each material keeps its existing _Ref texture.
			if(Reflection != null)
			{
				m.SetTexture("_Ref", Reflection);
			}
			m.SetColor("_SpecularColor", SpecularColor);
			m.SetColor("_AmbientColor", AmbientColor);
			m.SetFloat("_LightRange", LightRange);
		}
	}

	void OnDestroy()
	{
		Instance = null;
	}
}
