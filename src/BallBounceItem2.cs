using UnityEngine;

/// <summary>
/// One flight of the ball, from its start (the bat, or the previous impact) to its next impact on
/// the ground or the fence. Times are seconds since the launch; CalcPosition takes the time since
/// the start of this flight.
/// </summary>
public class BallBounceItem2
{
	public Vector3			m_v3StartPos = Vector3.zero;		// 出発地点
	Vector3					m_v3StartVelocity = Vector3.zero;
	float					m_fStartTime = 0.0f;
	float					m_fEndTime = 0.0f;
	Vector3					m_v3ImpactPos = Vector3.zero;		// 衝突地点
	bool					m_bFenceCollision = false;			// フェンスに衝突したか
	MESH_ATTRIBUTE			m_eImpactMeshAttribute = MESH_ATTRIBUTE.eMATTR_NONE;

	public void SetStart(float fStartTime, Vector3 v3StartPos, Vector3 v3StartVelocity)
	{
		m_fStartTime = fStartTime;
		m_v3StartPos = v3StartPos;
		m_v3StartVelocity = v3StartVelocity;
		m_fEndTime = fStartTime;
		m_v3ImpactPos = v3StartPos;
	}

	public void SetImpact(float fEndTime, bool bFenceCollision, MESH_ATTRIBUTE eAttribute)
	{
		m_fEndTime = fEndTime;
		m_v3ImpactPos = CalcPosition(fEndTime - m_fStartTime);
		m_bFenceCollision = bFenceCollision;
		m_eImpactMeshAttribute = eAttribute;
	}

	/// <summary>
	/// Free flight under gravity only: p = p0 + v0·t - ½·g·t² on y.
	/// </summary>
	public Vector3 CalcPosition(float fTime)
	{
		Vector3 v3Pos = m_v3StartPos + m_v3StartVelocity * fTime;
		v3Pos.y -= 0.5f * PhysicsUtil.cfGravity * fTime * fTime;
		return v3Pos;
	}

	public Vector3 CalcVelocity(float fTime)
	{
		Vector3 v3Vel = m_v3StartVelocity;
		v3Vel.y -= PhysicsUtil.cfGravity * fTime;
		return v3Vel;
	}

	public Vector3 GetStartVelocity()				{ return m_v3StartVelocity; }
	public float GetStartTime()						{ return m_fStartTime; }
	public float GetEndTime()						{ return m_fEndTime; }
	public Vector3 GetImpactPos()					{ return m_v3ImpactPos; }
	public bool GetFenceCollision()					{ return m_bFenceCollision; }
	public MESH_ATTRIBUTE GetImapctMeshAttribute()	{ return m_eImpactMeshAttribute; }
}
