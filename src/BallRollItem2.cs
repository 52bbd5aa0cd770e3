using UnityEngine;

/// <summary>
/// One rolling stretch of the ball on the ground, after its last bounce: a straight line with
/// constant deceleration, ending where the ball stops or where it runs into the fence. Times are
/// seconds since the launch; CalcPosition takes the time since the start of this stretch. An item
/// the ball never reached is unused (GetUseItem false).
/// </summary>
public class BallRollItem2
{
	bool			m_bUseItem = false;
	Vector3			m_v3StartPos = Vector3.zero;
	Vector3			m_v3Dir = Vector3.zero;
	float			m_fSpeed = 0.0f;
	float			m_fDeceleration = 0.0f;
	float			m_fStartTime = 0.0f;
	float			m_fEndTime = 0.0f;
	Vector3			m_v3ImpactPos = Vector3.zero;
	bool			m_bCollision = false;			// フェンスに当たって止まったか

	public void SetStart(float fStartTime, Vector3 v3StartPos, Vector3 v3Dir, float fSpeed, float fDeceleration)
	{
		m_bUseItem = true;
		m_fStartTime = fStartTime;
		m_v3StartPos = v3StartPos;
		m_v3Dir = v3Dir;
		m_fSpeed = fSpeed;
		m_fDeceleration = fDeceleration;
		m_fEndTime = fStartTime;
		m_v3ImpactPos = v3StartPos;
	}

	public void SetEnd(float fEndTime, bool bCollision)
	{
		m_fEndTime = fEndTime;
		m_v3ImpactPos = CalcPosition(fEndTime - m_fStartTime);
		m_bCollision = bCollision;
	}

	/// <summary>
	/// Distance along the line is v·t - ½·a·t², as in PhysicRoll.
	/// </summary>
	public Vector3 CalcPosition(float fTime)
	{
		float fDist = m_fSpeed * fTime - 0.5f * m_fDeceleration * fTime * fTime;
		return m_v3StartPos + m_v3Dir * fDist;
	}

	public float CalcSpeed(float fTime)
	{
		return m_fSpeed - m_fDeceleration * fTime;
	}

	public bool GetUseItem()			{ return m_bUseItem; }
	public float GetStartTime()			{ return m_fStartTime; }
	public float GetEndTime()			{ return m_fEndTime; }
	public Vector3 GetImpactPos()		{ return m_v3ImpactPos; }
	public bool GetCollision()			{ return m_bCollision; }
}
