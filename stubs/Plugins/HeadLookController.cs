// Stands in for Unity's HeadLookController sample script: it keeps the point the head should look at
// (there is no skeleton to turn).
using UnityEngine;

public class HeadLookController : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
}
