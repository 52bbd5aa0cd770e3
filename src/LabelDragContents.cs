/*
 * Start finds the UIDraggablePanel among the label's parents and sizes the label's BoxCollider to
 * the panel's clip width and the label's height. The NGUI press, drag and scroll events are then
 * forwarded to that panel.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a UILabel will automatically turn the label into a panel-draggable area.
/// </summary>

class LabelDragContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	public void Start ()
	{
	 
		draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	
		UILabel lbl = GetComponent<UILabel>();
		BoxCollider bc = GetComponent<BoxCollider>();
		// The collider spans the clip width and the label height plus 5, centred half the height
		// down to suit a top pivot. For TopLeft, the centre x is set to minus the label's local x,
		// so at unit scale a label at x -300 gets a centre of 300.
		bc.size = new Vector3(draggablePanel.panel.clipRange.z, lbl.localSize.y+5, 0);
		bc.center = new Vector3(0,-lbl.localSize.y/2,0);

		if(lbl.pivot == UIWidget.Pivot.TopLeft)
		{
			bc.center = new Vector3(-this.transform.localPosition.x,-lbl.localSize.y/2,0);
		}
	}

	/// <summary>
	/// Each handler forwards only while the component is enabled, the object is active and a panel
	/// was found.
	/// </summary>
	void OnPress (bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
			draggablePanel.Press(pressed);
	}

	void OnDrag (Vector2 delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
			draggablePanel.Drag();
	}

	void OnScroll (float delta)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
			draggablePanel.Scroll(delta);
	}
}
