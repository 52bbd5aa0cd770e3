using UnityEngine;

/// <summary>
/// The hit ball. GlobalData.MakeSMBall sets it up (LR degree, rotation, mass, LH degree, start
/// position, the object to report to) and launches it with AddForce; the whole path is worked out
/// then by a BallBounce, so the AI can ask at once where and when it lands, bounces, rolls and
/// whether it clears the fence. Each frame the object is moved along that path, and the report
/// object hears eORT_BALL_IMPACT at the first landing, eORT_BALL_DEAD when the ball leaves the
/// field (over the fence or into the stands) and eORT_BALL_END when it comes to rest.
/// </summary>
public class BallPhysics3 : MonoBehaviour
{
	BallBounce				m_BallBounce = new BallBounce();
	MonoBehaviourExtend		m_ReportObject = null;
	float					m_fLRDegree = 0.0f;			//	左右の角度（0 がセンター方向）

	bool					m_bAction = false;
	float					m_fActionTime = 0.0f;
	bool					m_bImpacted = false;
	bool					m_bDeadReported = false;

	/// <summary>
	/// Back to a ball at rest with nothing set (the ball cache calls this when the ball returns).
	/// </summary>
	public void Initialize()
	{
		m_BallBounce = new BallBounce();
		m_ReportObject = null;
		m_fLRDegree = 0.0f;
		m_bAction = false;
		m_fActionTime = 0.0f;
		m_bImpacted = false;
		m_bDeadReported = false;
	}

	public void SetLRDegree(float fDegree)					{ m_fLRDegree = fDegree; }
	public float GetLRDegree()								{ return m_fLRDegree; }
	public void SetLHDegree(float fDegree)					{ m_BallBounce.SetLHDegree(fDegree); }
	public float GetLHDegree()								{ return m_BallBounce.GetLHDegree(); }
	public void SetRotation(Quaternion rotation)			{ m_BallBounce.SetRotation(rotation); }
	public Quaternion GetRotation()							{ return m_BallBounce.GetRotation(); }
	public void SetMass(float fMass)						{ m_BallBounce.SetMass(fMass); }
	public void SetStartPos(Vector3 v3Pos)					{ m_BallBounce.SetStartPos(v3Pos); }
	public Vector3 GetStartPos()							{ return m_BallBounce.GetStartPos(); }
	public void SetReportObject(MonoBehaviourExtend rObj)	{ m_ReportObject = rObj; }
	public float GetOrigForce()								{ return m_BallBounce.GetOrigForce(); }
	public float GetLiveTime()								{ return m_BallBounce.GetLiveTime(); }
	public bool IsImpacted()								{ return m_bImpacted; }

	/// <summary>
	/// Works out the path and starts the ball moving; false (and nothing moves) when BallBounce
	/// refuses the launch.
	/// </summary>
	public bool AddForce(float fForce, bool bNoConvert)
	{
		if (!m_BallBounce.AddForce(fForce, bNoConvert))
		{
			return false;
		}

		m_bAction = true;
		m_fActionTime = 0.0f;
		m_bImpacted = false;
		m_bDeadReported = false;
		transform.position = m_BallBounce.GetStartPos();
		return true;
	}

	public BallBounceItem2 GetBallBounceItem(BALL_PHYSICS_STATUS status)	{ return m_BallBounce.GetBallBounceItem(status); }
	public BallRollItem2 GetBallRollItem(BALL_PHYSICS_STATUS status)		{ return m_BallBounce.GetBallRollItem(status); }
	public Vector3 GetImpactPosition(BALL_PHYSICS_STATUS status)			{ return m_BallBounce.GetImpactPosition(status); }
	public float GetImpactTime(BALL_PHYSICS_STATUS status)					{ return m_BallBounce.GetImpactTime(status); }
	public bool IsOverFence(out BALL_PHYSICS_STATUS status)					{ return m_BallBounce.IsOverFence(out status); }
	public Vector3 GetPosition(float fTime)									{ return m_BallBounce.GetPosition(fTime); }
	public Vector3 GetPosition(BALL_PHYSICS_STATUS status, float fTime)		{ return m_BallBounce.GetPosition(status, fTime); }
	public Vector3 GetYPos(BALL_PHYSICS_STATUS status, float fY, out float fTime)	{ return m_BallBounce.GetYPos(status, fY, out fTime); }
	public float GetZPosTime(BALL_PHYSICS_STATUS status, float fZPos)		{ return m_BallBounce.GetZPosTime(status, fZPos); }

	void Update()
	{
		if (!m_bAction)
		{
			return;
		}

		m_fActionTime += Time.deltaTime;
		transform.position = m_BallBounce.GetPosition(m_fActionTime);

		// A report may send the ball back to the cache (Initialize), which ends the action.
		if (!m_bImpacted && m_fActionTime >= m_BallBounce.GetImpactTime(BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT))
		{
			m_bImpacted = true;
			Report(OBJECT_REPORT_TYPE.eORT_BALL_IMPACT);
			if (!m_bAction)
			{
				return;
			}
		}

		float fDeadTime = m_BallBounce.GetDeadTime();
		if (!m_bDeadReported && fDeadTime >= 0.0f && m_fActionTime >= fDeadTime)
		{
			m_bDeadReported = true;
			Report(OBJECT_REPORT_TYPE.eORT_BALL_DEAD);
			if (!m_bAction)
			{
				return;
			}
		}

		if (m_fActionTime >= m_BallBounce.GetLiveTime())
		{
			m_bAction = false;
			Report(OBJECT_REPORT_TYPE.eORT_BALL_END);
		}
	}

	void Report(OBJECT_REPORT_TYPE reportType)
	{
		if (m_ReportObject != null)
		{
			m_ReportObject.OnReport(reportType, gameObject);
		}
	}
}
