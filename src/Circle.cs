/*
 * Draws a circle of the given radius in local space with a LineRenderer. It uses segments + 1
 * points so that the last point closes the loop on the first.
 */
using UnityEngine;

public class Circle : MonoBehaviour
{
	#region Fields
	public int segments;
	public float radius;
	private LineRenderer line;
	#endregion

	#region MonoBehaviour Functions
	void Start()
	{
		line = gameObject.GetComponent<LineRenderer>();
		line.SetVertexCount(segments + 1);
		line.useWorldSpace = false;
		CreatePoints();
	}
	#endregion

	#region Private Functions
	private void CreatePoints()
	{
		float x;
		float y;
		float z = 0f;

		float angle = 0f;

		for (int i = 0; i < (segments + 1); i++)
		{
			// x = sin and y = cos put the first point at (0, radius). With 4 segments the points
			// are (0,r), (r,0), (0,-r), (-r,0), (0,r).
			x = Mathf.Sin(Mathf.Deg2Rad * angle);
			y = Mathf.Cos(Mathf.Deg2Rad * angle);

			line.SetPosition(i, new Vector3(x, y, z) * radius);

			angle += (360f / segments);
		}
	}
	#endregion
}
