/*
 * Loads five particle textures from Resources into Tex, which the 2D and plain-texture 3D layers
 * index by tex_no.
 */
namespace Garrimex
{
    //C++ IChAe
	public static class AeParticleData
	{
		public static UnityEngine.Texture[] Tex;

		// Init
		public static void Init() {
			// Must run before any layer is built, since the constructors read Tex.
			Tex = new UnityEngine.Texture[5];
			Tex[0] = UnityEngine.Resources.Load<UnityEngine.Texture>("Garrimex/Star");
			Tex[1] = UnityEngine.Resources.Load<UnityEngine.Texture>("Garrimex/ShadedSpher");
			Tex[2] = UnityEngine.Resources.Load<UnityEngine.Texture>("Garrimex/FadedSphere");
			Tex[3] = UnityEngine.Resources.Load<UnityEngine.Texture>("Garrimex/ShadedFaded");
			Tex[4] = UnityEngine.Resources.Load<UnityEngine.Texture>("Garrimex/Bubble");
		}
	}
}
