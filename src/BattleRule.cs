/*
 * Battle enums: daylight phases with -1 as none, a cheer count cap of 5, and defensive formation
 * codes 400001 to 400004.
 */
using UnityEngine;

public enum DAY_LIGHT_STATE
{
	eDLS_NONE = -1,
	eDLS_NOON,		// 낮			( 0.55 )
	eDLS_SUNSET,	// 노을			( ~.6 )
	eDLS_NIGHT,		// 밤
}
public enum BTEAM_CHEER_COUNT
{
	MAX = 5
}

public enum DEF_FORMATION
{
	eMMDF_NORMAL	= 400001,
	eMMDF_BUNT		= 400002,
	eMMDF_INFIELD	= 400003,
	eMMDF_OUTFIELD	= 400004,
}
