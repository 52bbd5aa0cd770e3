// Stands in for NGUI's UIDragPanelContents (with the fork's m_Index and public Start): an item of a
// draggable list that hands the pointer's press on to the UIDraggablePanel above it.
using UnityEngine;

public class UIDragPanelContents : MonoBehaviour
{
	public UIDraggablePanel draggablePanel;

	/// <summary>
	/// Fork: the item's place in its list, set by the game.
	/// </summary>
	public int m_Index;

	public void Start()
	{
		if (draggablePanel == null)
			draggablePanel = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (enabled && NGUITools.GetActive(gameObject) && draggablePanel != null)
			draggablePanel.Press(pressed);
	}
}
