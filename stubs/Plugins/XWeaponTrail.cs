// Stand-in for the weapon-trail effect plug-in: a renderer, so it only holds its material.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public Material MyMaterial;
	}
}
