/*
 * Declares four comparison operators and three boost kinds, each bounded by NONE and LENGTH.
 */
using UnityEngine;

public enum INEQUALITY {
	NONE = -1,
	GTE,						// >=
	LTE,						// <=
	GT,							// >
	LT,							// <
	LENGTH
}

public enum ITEMBOOST_TYPE {
	NONE = -1,
	STAR_BOOST,
	GGEAR_BOOST,
	PLAYER_BOOST,
	LENGTH
}
