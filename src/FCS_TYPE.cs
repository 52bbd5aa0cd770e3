/*
 * Six modes numbered 0 to 5 in declared order; no values are pinned, so reordering changes them.
 */
using UnityEngine;

public enum FCS_TYPE
{
	ALL,
	WIDTH,
	HEIGHT,
	DRAG_WIDTH,
	DRAG_HEIGHT,
	DRAG_WIDTH_EX,
}
