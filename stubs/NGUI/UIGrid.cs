// Stands in for NGUI's UIGrid (with the fork's ForceMove): Reposition lays the children out in cells of
// cellWidth x cellHeight, maxPerLine to a line (0: one line), skipping inactive children when
// hideInactive; repositionNow asks for it on the next Update.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	protected bool mStarted = false;
	bool mReposition = false;

	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (value)
			{
				mReposition = true;
				enabled = true;
			}
		}
	}

	protected void Start()
	{
		mStarted = true;
		Reposition();
	}

	protected void Update()
	{
		if (mReposition)
		{
			mReposition = false;
			Reposition();
		}
	}

	public virtual void Reposition()
	{
		if (!mStarted)
		{
			repositionNow = true;
			return;
		}

		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t && (!hideInactive || NGUITools.GetActive(t.gameObject)))
				list.Add(t);
		}

		int x = 0;
		int y = 0;
		foreach (Transform t in list)
		{
			float depth = t.localPosition.z;
			t.localPosition = new Vector3(cellWidth * x, -cellHeight * y, depth);

			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
	}

	/// <summary>
	/// Fork: scrolls the draggable panel above the grid just enough that the cell at that place shows
	/// whole inside the clip.
	/// </summary>
	public void ForceMove(Vector3 localPos, Vector3 worldPos)
	{
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag == null || drag.panel == null)
			return;
		Vector4 clip = drag.panel.clipRange;
		Vector3 p = drag.transform.InverseTransformPoint(worldPos);
		Vector2 min = new Vector2(p.x - cellWidth * 0.5f, p.y - cellHeight * 0.5f);
		Vector2 max = new Vector2(p.x + cellWidth * 0.5f, p.y + cellHeight * 0.5f);
		Vector3 move = Vector3.zero;
		if (min.x < clip.x - clip.z * 0.5f) move.x = (clip.x - clip.z * 0.5f) - min.x;
		else if (max.x > clip.x + clip.z * 0.5f) move.x = (clip.x + clip.z * 0.5f) - max.x;
		if (max.y > clip.y + clip.w * 0.5f) move.y = (clip.y + clip.w * 0.5f) - max.y;
		else if (min.y < clip.y - clip.w * 0.5f) move.y = (clip.y - clip.w * 0.5f) - min.y;
		drag.MoveRelative(drag.Mask(move));
	}
}
