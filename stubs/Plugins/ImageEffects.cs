// Stand-in for the engine's standard image effects (bloom): renderers, so they only hold their settings.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class PostEffectsBase : MonoBehaviour { }

	/// <summary>
	/// Only holds settings and draws nothing, unlike the standard Bloom, which adds a glow to the
	/// camera image.
	/// </summary>
	public class Bloom : PostEffectsBase
	{
		public Shader screenBlendShader;
		public Shader lensFlareShader;
		public Shader blurAndFlaresShader;
		public Shader brightPassFilterShader;
		public int screenBlendMode;
		public int hdr;
		public int quality;
		public float sepBlurSpread = 2.5f;
		public float bloomIntensity = 0.5f;
		public float bloomThreshold = 0.5f;
		public Color bloomThresholdColor = Color.white;
		public int bloomBlurIterations = 2;
		public int lensflareMode;
		public int hollywoodFlareBlurIterations = 2;
		public float hollyStretchWidth = 2.5f;
		public float lensflareIntensity;
		public float lensflareThreshold = 0.3f;
		public float lensFlareSaturation = 0.75f;
		public float flareRotation;
		public Color flareColorA = Color.white;
		public Color flareColorB = Color.white;
		public Color flareColorC = Color.white;
		public Color flareColorD = Color.white;
		public Texture2D lensFlareVignetteMask;
		public int tweakMode;
	}

	public class BloomAndFlares : PostEffectsBase { }
}
