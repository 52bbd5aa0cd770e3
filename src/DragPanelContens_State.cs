/*
 * Two-value state for panel content, NORMAL as 0 and CLICK as 1.
 */
using UnityEngine;

public enum DragPanelContens_State
{
	NORMAL = 0,
	CLICK,
}
