using UnityEngine;

/// <summary>
/// A replay camera on a path (the hit-ball cameras of HitLocalSceneManager and
/// HitterSceneManager). SetActive starts m_RenderCamera along the path through this object's
/// child points (in order; fewer than two leaves the camera where it stands), always looking at
/// m_CameraTarget, until the camera is switched off.
/// </summary>
public class BSplineMover : MonoBehaviour
{
	private const float		cfMoveTime = 3.0f;				//	経路を一回りする時間[s]

	public Camera			m_RenderCamera;
	public GameObject		m_CameraTarget;

	Spline					m_Spline = null;
	float					m_fMoveTime = 0.0f;
	bool					m_bMove = false;

	public void SetActive()
	{
		m_Spline = null;

		int nCount = transform.childCount;
		if (nCount >= 2)
		{
			Vector3[] points = new Vector3[nCount];
			for (int i = 0; i < nCount; ++i)
			{
				points[i] = transform.GetChild(i).position;
			}

			m_Spline = new Spline();
			m_Spline.Initialize(nCount, points);
		}

		m_fMoveTime = 0.0f;
		m_bMove = true;
	}

	void LateUpdate()
	{
		if (!m_bMove || m_RenderCamera == null)
		{
			return;
		}

		if (!m_RenderCamera.enabled)
		{
			m_bMove = false;
			return;
		}

		m_fMoveTime += Time.deltaTime;

		if (m_Spline != null)
		{
			m_RenderCamera.transform.position = m_Spline.FindPosition(m_fMoveTime / cfMoveTime);
		}

		if (m_CameraTarget != null)
		{
			m_RenderCamera.transform.LookAt(m_CameraTarget.transform);
		}
	}
}
