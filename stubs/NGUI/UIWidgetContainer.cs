// Stands in for NGUI's UIWidgetContainer: the common base of NGUI's interactive controls.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour
{
}
