using UnityEngine;

namespace CinemaDirector
{
	/// <summary>
	/// Timeline items whose prefab CinemaPrefabManager saves by name and links again on load.
	/// </summary>
	public interface IPrefabSave
	{
		GameObject Prefab { get; set; }
	}
}
