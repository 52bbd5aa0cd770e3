/*
 * Each frame turns the object to match the assigned camera's forward and up directions; without a
 * camera nothing happens.
 */
using UnityEngine;

public class BillBoard : MonoBehaviour
{
	public Camera			m_Camera;

	public void SetCamera( Camera cam )
	{
		m_Camera = cam;
	}

	private void Update()
	{
		if( m_Camera != null )
		{
			transform.LookAt( transform.position + m_Camera.transform.rotation * Vector3.forward, m_Camera.transform.rotation * Vector3.up );
		}
	}
}
