/*
 * Moves this object along the z axis with constant acceleration after a push, then stops. SetMass
 * and SetAcceleration must be called before Addforce, which turns the force into a start speed and
 * a stop time. Update then advances the elapsed time each frame and places the object with
 * GetPosition until that stop time; OnDrawGizmos draws the same path.
 */
using UnityEngine;

public class PhysicRoll : MonoBehaviour {
	
	bool		m_bAction	= false;
	float			m_fForce		= 0.0f;
	float			m_fMass		= 0.0f;
	float			m_fVelocity	= 0.0f;
	float			m_fAcceleration	= 0.0f;
	float			m_fReachTime		= 0.0f;
	float			m_fActionTime		= 0.0f;
	Vector3		m_v3StartPos = Vector3.zero;


	public void Addforce(float fForce)
	{
		m_fForce = PhysicsUtil.ConvertForce(fForce);
		m_fVelocity = m_fForce/m_fMass;

		SetAction(true);
		
		// The stop time is when speed v + a·t reaches zero, so acceleration must have the opposite
		// sign to speed. For example, v = 10 and a = -2 give 5, and GetPosition(5) lies 25 past
		// the start.
		m_fReachTime = -(m_fVelocity / m_fAcceleration);
		m_fActionTime = 0.0f;

		Debug.LogWarning(" m_fReachTime : " + m_fReachTime);
	}

	public void SetMass(float fMass)
	{
		m_fMass = fMass;
	}
	
	public void SetAction(bool bAction)
	{
		m_bAction = bAction;
	}
    public void SetStartPos(Vector3 pos) 
	{ 
		m_v3StartPos = pos;
	}

	public void SetAcceleration(float fAccel)
	{
		m_fAcceleration = fAccel;
	}

	public Vector3 GetPosition(float fTime)
	{
		float fPos = m_fVelocity*fTime+0.5f*m_fAcceleration*fTime*fTime;

		Vector3 a_v3Pos = new Vector3(0.0f, 0.0f,  m_v3StartPos.z + fPos);

		return a_v3Pos;
	}

	void Update()
	{
		if(m_bAction)
		{
			m_fActionTime += Time.deltaTime;
		
			if(m_fActionTime < m_fReachTime)
			{
				Vector3 a_v3Pos = GetPosition(m_fActionTime);

				gameObject.transform.position = a_v3Pos;
			}
			else
			{			
				m_bAction = false;
							
			}
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		
		Vector3 a_v3Start = m_v3StartPos;
		Vector3 a_v3End = GetPosition(m_fReachTime);

		Gizmos.DrawLine(a_v3Start, a_v3End);
	}	
}
