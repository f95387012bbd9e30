/*
 * Lists four element kinds, PHYSICAL at 0 through OTHER at 3, so LENGTH is 4.
 */
using UnityEngine;

public enum ELEMENT_TYPE
{
	NONE = -1,
	PHYSICAL,
	ENERGY,
	GRAVITON,
	OTHER,
	LENGTH
}
