/*
 * Forwards drag and press events to the UIDraggablePanel that Start finds among this object's
 * parents, and calls the optional ClickDelegate on click.
 */
using UnityEngine;

internal class SceneDragChild : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	public ClickDelegate ClickDelegate;

	public void Start()
	{
		this.draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(base.gameObject);
	}

	private void OnDrag()
	{
		this.draggablePanel.Drag();
	}

	private void OnPress(bool pressed)
	{
		this.draggablePanel.Press(pressed);
	}

	private void OnClick()
	{
		if (this.ClickDelegate != null)
		{
			this.ClickDelegate();
		}
	}
}
