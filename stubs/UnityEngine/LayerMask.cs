// Stand-in for the game engine: LayerMask with the fixed layer table of this project.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] names_ =
		{
			"Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
			"SpaceMap", "SpaceModel", "BgModel", "LOADER", "BgGGModel", "PowerUpGGModel", "StatusGGModel",
		};

		// -1 for a name not in the table
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < names_.Length; i++)
				if (names_[i] != null && names_[i] == layerName) return i;
			return -1;
		}
	}
}
