// Stands in for NGUI's UICenterOnChild (with the fork's index and RecenterByIndex): springs the
// draggable panel above so that a child of this object sits at the clip's centre — the child nearest
// the centre on Recenter and after each drag, or the child of that index — and calls onFinished when
// the spring ends.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	public SpringPanel.OnFinished onFinished;

	UIDraggablePanel mDrag;
	GameObject mCenteredObject;
	int mIndex = 0;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	/// <summary>
	/// Fork: the child index of the centred object.
	/// </summary>
	public int index
	{
		get { return mIndex; }
	}

	void OnEnable()
	{
		Recenter();
	}

	void OnDragFinished()
	{
		if (enabled)
			Recenter();
	}

	UIDraggablePanel Drag()
	{
		if (mDrag == null)
		{
			mDrag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
			if (mDrag != null)
				mDrag.onDragFinished = OnDragFinished;
		}
		return mDrag;
	}

	public void Recenter()
	{
		UIDraggablePanel drag = Drag();
		if (drag == null || drag.panel == null)
			return;
		Vector4 clip = drag.panel.clipRange;
		Vector3 center = new Vector3(clip.x, clip.y, 0f);
		Vector3 momentum = drag.currentMomentum * (drag.momentumAmount * 0.1f);
		drag.currentMomentum = Vector3.zero;
		float best = float.MaxValue;
		int closest = -1;
		for (int i = 0; i < transform.childCount; ++i)
		{
			Vector3 p = drag.transform.InverseTransformPoint(transform.GetChild(i).position) + momentum;
			float dist = (drag.Mask(p - center)).sqrMagnitude;
			if (dist < best)
			{
				best = dist;
				closest = i;
			}
		}
		if (closest >= 0)
			CenterOn(closest);
		else
			mCenteredObject = null;
	}

	/// <summary>
	/// Fork: centres on the child of that index.
	/// </summary>
	public void RecenterByIndex(int i)
	{
		if (i >= 0 && i < transform.childCount)
			CenterOn(i);
	}

	void CenterOn(int i)
	{
		Transform child = transform.GetChild(i);
		mCenteredObject = child.gameObject;
		mIndex = i;
		UIDraggablePanel drag = Drag();
		if (drag == null || drag.panel == null)
			return;
		Vector4 clip = drag.panel.clipRange;
		Vector3 p = drag.transform.InverseTransformPoint(child.position);
		Vector3 offset = drag.Mask(new Vector3(p.x - clip.x, p.y - clip.y, 0f));
		SpringPanel.Begin(drag.gameObject, drag.transform.localPosition - offset, springStrength).onFinished = onFinished;
	}
}
