// Stands in for NGUI's UIAnchor: it keeps the camera it anchors to; with no screen to fit, nothing
// moves.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Camera uiCamera;
}
