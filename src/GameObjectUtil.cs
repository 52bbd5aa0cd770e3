/*
 * Helpers for walking a GameObject hierarchy. IterateChildren calls a handler on each child,
 * either on direct children only or on all descendants. FindChildByName searches a transform and
 * its descendants, depth first, for the first transform with a given name.
 */
using UnityEngine;

public class GameObjectUtil
{
	public GameObjectUtil()
	{
	}

	public static void IterateChildren(GameObject gameObject, GameObjectUtil.ChildHandler childHandler, bool recursive)
	{
		GameObjectUtil.DoIterate(gameObject, childHandler, recursive);
	}

	private static void DoIterate(GameObject gameObject, GameObjectUtil.ChildHandler childHandler, bool recursive)
	{
		int index = 0;
		Transform transform = null;
		index = 0;
		// The walk is pre-order: each child is handed to the handler before its own children are
		// visited. The root itself is never passed to the handler.
		while (index < gameObject.transform.childCount)
		{
			transform = gameObject.transform.GetChild(index);
			childHandler.Invoke(transform.gameObject);
			if (recursive)
			{
				GameObjectUtil.DoIterate(transform.gameObject, childHandler, true);
			}
			index++;
		}
	}

	public static Transform FindChildByName(Transform rootObj, string findname)
	{
		// The root is checked first, so a root with the searched name is returned itself. When
		// names repeat, the first match in depth-first order wins, and null means no match.
		if (rootObj.name == findname)
		{
			return rootObj.transform;
		}
		foreach (Transform transform in rootObj)
		{
			Transform found = GameObjectUtil.FindChildByName(transform, findname);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}

	public delegate void ChildHandler(GameObject child);
}
