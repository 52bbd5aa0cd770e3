/*
 * Five states numbered 0 to 4, in the same order as CardBtn_State.
 */
using UnityEngine;

public enum EntryPlayerItem_State
{
	NORMAL = 0,
	Lock,
	SELECT,
	Fix,
	DISABLE,
}
