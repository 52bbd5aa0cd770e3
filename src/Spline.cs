using UnityEngine;

/// <summary>
/// A smooth path through a list of points (Catmull-Rom), walked with a parameter from 0 (first
/// point) to 1 (last point); the points are equally spaced in the parameter. Pitches are built
/// from a BALLDATA's points (Utility.BuildSplinePoint*), which lie in the pitch's own space:
/// the ball travels along +z from the release toward the plate. SetStartPos and SetRotation
/// place that space in the field (with SetApplyRotate(true) the points are turned first).
/// </summary>
public class Spline
{
	private const int	ciGizmoStep = 50;					//	ギズモの分割数

	Vector3[]			m_Points = null;
	int					m_nCount = 0;
	Vector3				m_v3StartPos = Vector3.zero;
	Quaternion			m_Rotation = Quaternion.identity;
	bool				m_bApplyRotate = false;

	public void Initialize(int count, Vector3[] points)
	{
		m_nCount = count;
		m_Points = new Vector3[count];
		for (int i = 0; i < count; ++i)
		{
			m_Points[i] = points[i];
		}
	}

	public void SetStartPos(Vector3 v3Pos)			{ m_v3StartPos = v3Pos; }
	public void SetRotation(Quaternion rotation)	{ m_Rotation = rotation; }
	public void SetApplyRotate(bool bApply)			{ m_bApplyRotate = bApply; }

	/// <summary>
	/// The parameter step from one point to the next, 1 / (count - 1); a point index times this
	/// is that point's parameter (see BALLDATA.GetZeroPosTime).
	/// </summary>
	public float GetRatio()
	{
		return (m_nCount > 1) ? 1.0f / (m_nCount - 1) : 0.0f;
	}

	/// <summary>
	/// Position at parameter fTime, held within 0..1.
	/// </summary>
	public Vector3 FindPosition(float fTime)
	{
		Vector3 v3Pos = Vector3.zero;

		if (m_nCount == 1)
		{
			v3Pos = m_Points[0];
		}
		else if (m_nCount > 1)
		{
			float fIndex = Mathf.Clamp01(fTime) * (m_nCount - 1);
			int nIndex = Mathf.Min((int)fIndex, m_nCount - 2);
			float fT = fIndex - nIndex;

			Vector3 p0 = m_Points[Mathf.Max(nIndex - 1, 0)];
			Vector3 p1 = m_Points[nIndex];
			Vector3 p2 = m_Points[nIndex + 1];
			Vector3 p3 = m_Points[Mathf.Min(nIndex + 2, m_nCount - 1)];

			float fT2 = fT * fT;
			float fT3 = fT2 * fT;
			v3Pos = 0.5f * ((2.0f * p1) + (p2 - p0) * fT
						+ (2.0f * p0 - 5.0f * p1 + 4.0f * p2 - p3) * fT2
						+ (3.0f * p1 - p0 - 3.0f * p2 + p3) * fT3);
		}

		if (m_bApplyRotate)
		{
			v3Pos = m_Rotation * v3Pos;
		}

		return m_v3StartPos + v3Pos;
	}

	public void OnDrawGizmos()
	{
		if (m_nCount < 2)
		{
			return;
		}

		Gizmos.color = Color.red;
		Vector3 v3Prev = FindPosition(0.0f);
		for (int i = 1; i <= ciGizmoStep; ++i)
		{
			Vector3 v3Next = FindPosition((float)i / ciGizmoStep);
			Gizmos.DrawLine(v3Prev, v3Next);
			v3Prev = v3Next;
		}
	}
}
