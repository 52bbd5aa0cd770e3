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

	/// <summary>
	/// Parent handled before its children, depth first, in child index order.
	/// </summary>
	private static void DoIterate(GameObject gameObject, GameObjectUtil.ChildHandler childHandler, bool recursive)
	{
		int num = 0;
		Transform transform = null;
		num = 0;
		while (num < gameObject.transform.childCount)
		{
			transform = gameObject.transform.GetChild(num);
			// The handler runs before the recursive call, so a child it adds is visited in the
			// same pass.
			childHandler.Invoke(transform.gameObject);
			if (recursive)
			{
				GameObjectUtil.DoIterate(transform.gameObject, childHandler, true);
			}
			num++;
		}
	}

	/// <summary>
	/// Checks the root itself first, so a root whose name matches is returned before any child.
	/// </summary>
	public static Transform FindChildByName(Transform rootObj, string findname)
	{
		if (rootObj.name == findname)
		{
			return rootObj.transform;
		}
		// Depth-first search; the first match in child order wins and null means no match in the
		// subtree.
		foreach (Transform transform in rootObj)
		{
			Transform transform2 = GameObjectUtil.FindChildByName(transform, findname);
			if (transform2 != null)
			{
				return transform2;
			}
		}
		return null;
	}

	public delegate void ChildHandler(GameObject child);
}
