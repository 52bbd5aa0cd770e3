// Stands in for NGUI's UIFont, a font prefab that labels refer to; the game only passes it around.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
