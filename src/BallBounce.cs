using UnityEngine;

/// <summary>
/// Works out a ball's whole path at launch: the flight under gravity, the impacts on the ground
/// or the outfield fence (PhysicsUtil.cfBallImpactCount of them, eBPS_ZERO_IMPACT being the first
/// landing), then the rolling on the ground (up to PhysicsUtil.cfBallRollCount stretches, the
/// second one after rolling into the fence). Used alone to predict where a throw lands
/// (AIPlayer.CalcPossible2Throw) and by BallPhysics3 to move the hit ball.
/// Field in metres: home plate at the origin, +z toward centre field, +x toward first base, the
/// foul lines along |x| = z, the pitcher's plate 18.44 m out. No air drag, as in PhysicsUtil's
/// range formulas, so the first landing is the textbook projectile range.
/// </summary>
public class BallBounce
{
	//	球場の形（ゲームのコードに値がないもの）-----------------------------------
	public const float		cfFenceCenterDist	= 122.0f;		//	センターフェンスまでの距離[m]
	public const float		cfFenceLineDist		= 99.0f;		//	両翼（ポール際）フェンスまでの距離[m]
	public const float		cfFenceHeight		= 3.0f;			//	外野フェンスの高さ[m]
	public const float		cfWireMeshWidth		= 4.5f;			//	フェンス手前の金網の通路の幅[m]
	public const float		cfFoulGroundWidth	= 18.0f;		//	ファウルラインから観客席までの距離[m]
	public const float		cfBackstopDist		= 18.0f;		//	本塁から後ろの観客席までの距離[m]
	public const float		cfMoundDist			= 18.44f;		//	投手板までの距離[m]
	public const float		cfMoundRadius		= 2.74f;		//	マウンドの半径[m]
	public const float		cfRollDeceleration	= 3.0f;			//	転がるときの減速度[m/s²]
	public const float		cfGroundVerticalRate = 0.5f;		//	地面に落ちたとき縦の速さに残る割合（地点別減衰率とさらに掛ける）
	private const int		ciFenceSearchStep	= 100;			//	フェンス判定の分割数
	private const int		ciFenceSearchRefine	= 20;			//	フェンス位置の二分探索の回数

	Quaternion				m_Rotation = Quaternion.identity;	//	打球の水平方向
	float					m_fLHDegree = 0.0f;					//	打ち上げ角度
	float					m_fMass = PhysicsUtil.cfBallMass;
	Vector3					m_v3StartPos = Vector3.zero;
	float					m_fOrigForce = 0.0f;

	BallBounceItem2[]		m_BounceItems;
	BallRollItem2[]			m_RollItems;

	bool					m_bOut = false;						//	観客席に入った（フェンス越え含む）
	bool					m_bOverFence = false;
	BALL_PHYSICS_STATUS		m_eOverFenceStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
	float					m_fDeadTime = -1.0f;				//	ボールデッドになった時刻（なければ -1）
	float					m_fLiveTime = 0.0f;					//	止まるまでの時間
	Vector3					m_v3RestPos = Vector3.zero;

	public BallBounce()
	{
		m_BounceItems = new BallBounceItem2[PhysicsUtil.cfBallImpactCount];
		for (int i = 0; i < m_BounceItems.Length; ++i)
		{
			m_BounceItems[i] = new BallBounceItem2();
		}

		// Callers walk eBPS_1_ROLLING..eBPS_5_ROLLING; every slot exists, the ones not reached stay unused.
		int nRollSlot = Mathf.Max(PhysicsUtil.cfBallRollCount,
			(int)BALL_PHYSICS_STATUS.eBPS_5_ROLLING - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING + 1);
		m_RollItems = new BallRollItem2[nRollSlot];
		for (int i = 0; i < m_RollItems.Length; ++i)
		{
			m_RollItems[i] = new BallRollItem2();
		}
	}

	public void SetRotation(Quaternion rotation)	{ m_Rotation = rotation; }
	public Quaternion GetRotation()					{ return m_Rotation; }
	public void SetLHDegree(float fDegree)			{ m_fLHDegree = fDegree; }
	public float GetLHDegree()						{ return m_fLHDegree; }
	public void SetMass(float fMass)				{ m_fMass = fMass; }
	public void SetStartPos(Vector3 v3Pos)			{ m_v3StartPos = v3Pos; }
	public Vector3 GetStartPos()					{ return m_v3StartPos; }
	public float GetOrigForce()						{ return m_fOrigForce; }
	public float GetLiveTime()						{ return m_fLiveTime; }
	public float GetDeadTime()						{ return m_fDeadTime; }

	/// <summary>
	/// Launches the ball. A hit force is in the game's units and goes through
	/// PhysicsUtil.ConvertForce; bNoConvert takes the force as mass × speed (a throw power, as
	/// PhysicsUtil.CalcThrowAngle uses it). Speed = force / mass, along the rotation's heading,
	/// raised by the LH degree. Refused (false) when the ball starts on the ground heading down,
	/// so it could not fly at all.
	/// </summary>
	public bool AddForce(float fForce, bool bNoConvert)
	{
		m_fOrigForce = fForce;

		float fPower = bNoConvert ? fForce : PhysicsUtil.ConvertForce(fForce);
		float fSpeed = fPower / m_fMass;
		float fAngle = m_fLHDegree * PhysicsUtil.cfRadian;
		Vector3 v3Velocity = m_Rotation * new Vector3(0.0f, Mathf.Sin(fAngle), Mathf.Cos(fAngle)) * fSpeed;

		if (m_v3StartPos.y <= PhysicsUtil.cfBallImpactY && v3Velocity.y <= 0.0f)
		{
			return false;
		}

		Simulate(v3Velocity);
		return true;
	}

	/// <summary>
	/// The status names the impact: eBPS_ZERO_IMPACT is the first, eBPS_1_IMPACT the next one...
	/// </summary>
	public BallBounceItem2 GetBallBounceItem(BALL_PHYSICS_STATUS status)
	{
		return m_BounceItems[(int)status - (int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT];
	}

	public BallRollItem2 GetBallRollItem(BALL_PHYSICS_STATUS status)
	{
		return m_RollItems[(int)status - (int)BALL_PHYSICS_STATUS.eBPS_1_ROLLING];
	}

	public Vector3 GetImpactPosition(BALL_PHYSICS_STATUS status)
	{
		return GetBallBounceItem(status).GetImpactPos();
	}

	public float GetImpactTime(BALL_PHYSICS_STATUS status)
	{
		return GetBallBounceItem(status).GetEndTime();
	}

	/// <summary>
	/// True when the ball crosses the outfield fence above its top; status tells in which flight
	/// (eBPS_ZERO_IMPACT: on the fly, eBPS_1_IMPACT: after one bounce...).
	/// </summary>
	public bool IsOverFence(out BALL_PHYSICS_STATUS status)
	{
		status = m_eOverFenceStatus;
		return m_bOverFence;
	}

	/// <summary>
	/// Where the ball is at fTime seconds after the launch; after it stopped, where it lies.
	/// </summary>
	public Vector3 GetPosition(float fTime)
	{
		if (fTime <= 0.0f)
		{
			return m_v3StartPos;
		}

		for (int i = 0; i < m_BounceItems.Length; ++i)
		{
			if (fTime <= m_BounceItems[i].GetEndTime())
			{
				return m_BounceItems[i].CalcPosition(fTime - m_BounceItems[i].GetStartTime());
			}
		}

		for (int i = 0; i < m_RollItems.Length && m_RollItems[i].GetUseItem(); ++i)
		{
			if (fTime <= m_RollItems[i].GetEndTime())
			{
				return m_RollItems[i].CalcPosition(fTime - m_RollItems[i].GetStartTime());
			}
		}

		return m_v3RestPos;
	}

	/// <summary>
	/// Position in the given flight at fTime seconds after the launch, held within that flight.
	/// </summary>
	public Vector3 GetPosition(BALL_PHYSICS_STATUS status, float fTime)
	{
		BallBounceItem2 item = GetBallBounceItem(status);
		float fT = Mathf.Clamp(fTime, item.GetStartTime(), item.GetEndTime());
		return item.CalcPosition(fT - item.GetStartTime());
	}

	/// <summary>
	/// Where the ball comes down through height fY in the given flight; fTime is then, in seconds
	/// since the launch. A flight that never gets that high gives its top.
	/// </summary>
	public Vector3 GetYPos(BALL_PHYSICS_STATUS status, float fY, out float fTime)
	{
		BallBounceItem2 item = GetBallBounceItem(status);
		Vector3 v3Pos = item.m_v3StartPos;
		Vector3 v3Vel = item.GetStartVelocity();
		float fG = PhysicsUtil.cfGravity;

		//	y0 + vy·t - ½g·t² = fY, the later (falling) root
		float fDisc = v3Vel.y * v3Vel.y + 2.0f * fG * (v3Pos.y - fY);
		float fT = (fDisc >= 0.0f) ? (v3Vel.y + Mathf.Sqrt(fDisc)) / fG : v3Vel.y / fG;
		fT = Mathf.Clamp(fT, 0.0f, item.GetEndTime() - item.GetStartTime());

		fTime = item.GetStartTime() + fT;
		return item.CalcPosition(fT);
	}

	/// <summary>
	/// Time (since the launch) at which the ball, in the given flight, is fZPos metres out from
	/// home plate along its heading (the ball's local z), held within that flight.
	/// </summary>
	public float GetZPosTime(BALL_PHYSICS_STATUS status, float fZPos)
	{
		BallBounceItem2 item = GetBallBounceItem(status);
		Vector3 v3Dir = m_Rotation * Vector3.forward;
		v3Dir.y = 0.0f;
		v3Dir.Normalize();

		Vector3 v3Start = item.m_v3StartPos;
		v3Start.y = 0.0f;
		Vector3 v3Vel = item.GetStartVelocity();
		v3Vel.y = 0.0f;

		float fZ0 = Vector3.Dot(v3Start, v3Dir);
		float fVz = Vector3.Dot(v3Vel, v3Dir);

		if (fVz <= 0.0f)
		{
			return item.GetEndTime();
		}

		float fTime = item.GetStartTime() + (fZPos - fZ0) / fVz;
		return Mathf.Clamp(fTime, item.GetStartTime(), item.GetEndTime());
	}

	//	内部計算 ---------------------------------------------------------------

	void Simulate(Vector3 v3Velocity)
	{
		m_bOut = false;
		m_bOverFence = false;
		m_eOverFenceStatus = BALL_PHYSICS_STATUS.eBPS_NONE;
		m_fDeadTime = -1.0f;

		Vector3 v3Pos = m_v3StartPos;
		float fTime = 0.0f;

		//	飛行とバウンド
		for (int i = 0; i < m_BounceItems.Length; ++i)
		{
			BallBounceItem2 item = m_BounceItems[i];
			item.SetStart(fTime, v3Pos, v3Velocity);

			float fDuration = CalcGroundTime(v3Pos, v3Velocity);
			bool bFence = false;
			float fCross;

			if (!m_bOut && FindFenceCross(item.CalcPosition, fDuration, out fCross))
			{
				if (item.CalcPosition(fCross).y < cfFenceHeight)
				{
					fDuration = fCross;
					bFence = true;
				}
				else
				{
					m_bOut = true;
					m_bOverFence = true;
					m_eOverFenceStatus = (BALL_PHYSICS_STATUS)((int)BALL_PHYSICS_STATUS.eBPS_ZERO_IMPACT + i);
					m_fDeadTime = fTime + fCross;
				}
			}

			Vector3 v3ImpactPos = item.CalcPosition(fDuration);
			MESH_ATTRIBUTE eAttr = bFence ? MESH_ATTRIBUTE.eMATTR_FS_FENSE : GetGroundAttribute(v3ImpactPos);

			if (!m_bOut && eAttr == MESH_ATTRIBUTE.eMATTR_HD_STAND)
			{
				m_bOut = true;
				m_fDeadTime = fTime + fDuration;
			}

			item.SetImpact(fTime + fDuration, bFence, eAttr);

			//	衝突後の速度
			Vector3 v3Impact = item.CalcVelocity(fDuration);
			float fBound = GetBoundRate(eAttr);
			float fAtten = fBound * GetBoundAtten(i);

			if (bFence)
			{
				//	フェンスの法線方向だけ跳ね返す
				Vector3 v3Normal = new Vector3(v3ImpactPos.x, 0.0f, v3ImpactPos.z).normalized;
				float fNormal = Vector3.Dot(v3Impact, v3Normal);
				v3Velocity = v3Impact - v3Normal * (fNormal * (1.0f + fAtten));
			}
			else
			{
				//	地面もフェンスと同じく法線方向（縦）だけ跳ね返す：地点別減衰率×回数別係数×地面の縦の割合。横の速さは転がりで落ちる
				v3Velocity = new Vector3(v3Impact.x, -v3Impact.y * fAtten * cfGroundVerticalRate, v3Impact.z);
			}

			v3Pos = v3ImpactPos;
			fTime += fDuration;
		}

		//	転がり
		Vector3 v3Roll = new Vector3(v3Velocity.x, 0.0f, v3Velocity.z) * PhysicsUtil.cfRollingNormal;
		Vector3 v3RollPos = new Vector3(v3Pos.x, PhysicsUtil.cfBallImpactY, v3Pos.z);

		for (int i = 0; i < PhysicsUtil.cfBallRollCount && i < m_RollItems.Length; ++i)
		{
			float fSpeed = v3Roll.magnitude;
			if (fSpeed <= 0.0f)
			{
				break;
			}

			BallRollItem2 item = m_RollItems[i];
			Vector3 v3Dir = v3Roll / fSpeed;
			item.SetStart(fTime, v3RollPos, v3Dir, fSpeed, cfRollDeceleration);

			float fDuration = fSpeed / cfRollDeceleration;
			bool bFence = false;
			float fCross;

			if (!m_bOut && FindFenceCross(item.CalcPosition, fDuration, out fCross))
			{
				fDuration = fCross;
				bFence = true;
			}

			item.SetEnd(fTime + fDuration, bFence);
			v3RollPos = item.GetImpactPos();
			fTime += fDuration;

			if (!bFence)
			{
				break;
			}

			//	フェンスに当たって跳ね返る
			Vector3 v3Normal = new Vector3(v3RollPos.x, 0.0f, v3RollPos.z).normalized;
			Vector3 v3At = v3Dir * item.CalcSpeed(fDuration);
			v3Roll = (v3At - v3Normal * (2.0f * Vector3.Dot(v3At, v3Normal))) * PhysicsUtil.cfRollingFense;
		}

		m_fLiveTime = fTime;
		m_v3RestPos = v3RollPos;
	}

	/// <summary>
	/// Time until the ball's centre comes down to cfBallImpactY: the later root of
	/// y0 + vy·t - ½g·t² = cfBallImpactY.
	/// </summary>
	static float CalcGroundTime(Vector3 v3Pos, Vector3 v3Velocity)
	{
		float fG = PhysicsUtil.cfGravity;
		float fDisc = v3Velocity.y * v3Velocity.y + 2.0f * fG * (v3Pos.y - PhysicsUtil.cfBallImpactY);
		if (fDisc < 0.0f)
		{
			return 0.0f;
		}
		return Mathf.Max(0.0f, (v3Velocity.y + Mathf.Sqrt(fDisc)) / fG);
	}

	/// <summary>
	/// First time within fDuration at which the path goes past the outfield fence line. The time
	/// returned is the last one still in front of the fence, so the next stretch starts inside.
	/// </summary>
	static bool FindFenceCross(System.Func<float, Vector3> fnPosition, float fDuration, out float fCross)
	{
		fCross = 0.0f;
		if (fDuration <= 0.0f || IsBeyondFence(fnPosition(0.0f)))
		{
			return false;
		}

		float fStep = fDuration / ciFenceSearchStep;
		for (int i = 1; i <= ciFenceSearchStep; ++i)
		{
			float fHi = fStep * i;
			if (IsBeyondFence(fnPosition(fHi)))
			{
				float fLo = fHi - fStep;
				for (int n = 0; n < ciFenceSearchRefine; ++n)
				{
					float fMid = (fLo + fHi) * 0.5f;
					if (IsBeyondFence(fnPosition(fMid)))
					{
						fHi = fMid;
					}
					else
					{
						fLo = fMid;
					}
				}
				fCross = fLo;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Fence distance for a fair point: the centre distance straight away, the line distance at
	/// the poles, a smooth arc between.
	/// </summary>
	static float GetFenceDist(Vector3 v3Pos)
	{
		float fAngle = Mathf.Atan2(Mathf.Abs(v3Pos.x), v3Pos.z);
		return cfFenceLineDist + (cfFenceCenterDist - cfFenceLineDist) * Mathf.Cos(2.0f * fAngle);
	}

	static float GetHorizontalDist(Vector3 v3Pos)
	{
		return Mathf.Sqrt(v3Pos.x * v3Pos.x + v3Pos.z * v3Pos.z);
	}

	static bool IsFair(Vector3 v3Pos)
	{
		return Mathf.Abs(v3Pos.x) < v3Pos.z;
	}

	static bool IsBeyondFence(Vector3 v3Pos)
	{
		return IsFair(v3Pos) && GetHorizontalDist(v3Pos) >= GetFenceDist(v3Pos);
	}

	/// <summary>
	/// Stands: past the outfield fence, behind the backstop, or in foul ground farther than
	/// cfFoulGroundWidth from the line or beyond the poles.
	/// </summary>
	static bool IsStand(Vector3 v3Pos)
	{
		if (IsBeyondFence(v3Pos) || v3Pos.z < -cfBackstopDist)
		{
			return true;
		}

		if (!IsFair(v3Pos))
		{
			float fLineDist = (Mathf.Abs(v3Pos.x) - v3Pos.z) * 0.70710678f;
			return fLineDist > cfFoulGroundWidth || GetHorizontalDist(v3Pos) >= cfFenceLineDist;
		}

		return false;
	}

	MESH_ATTRIBUTE GetGroundAttribute(Vector3 v3Pos)
	{
		if (m_bOut || IsStand(v3Pos))
		{
			return MESH_ATTRIBUTE.eMATTR_HD_STAND;
		}

		if (IsFair(v3Pos) && GetHorizontalDist(v3Pos) >= GetFenceDist(v3Pos) - cfWireMeshWidth)
		{
			return MESH_ATTRIBUTE.eMATTR_IR_WIREMESH;
		}

		float fMoundX = v3Pos.x;
		float fMoundZ = v3Pos.z - cfMoundDist;
		if (fMoundX * fMoundX + fMoundZ * fMoundZ <= cfMoundRadius * cfMoundRadius)
		{
			return MESH_ATTRIBUTE.eMATTR_MD_MOUND;
		}

		return MESH_ATTRIBUTE.eMATTR_NN_NORMAL;
	}

	/// <summary>
	/// PhysicsUtil's bounce rate for the surface hit.
	/// </summary>
	static float GetBoundRate(MESH_ATTRIBUTE eAttr)
	{
		switch (eAttr)
		{
		case MESH_ATTRIBUTE.eMATTR_IR_WIREMESH:	return PhysicsUtil.cfBoundWire;
		case MESH_ATTRIBUTE.eMATTR_HD_CEMENT:	return PhysicsUtil.cfBoundCement;
		case MESH_ATTRIBUTE.eMATTR_HD_STAND:	return PhysicsUtil.cfBoundStand;
		case MESH_ATTRIBUTE.eMATTR_FS_FENSE:	return PhysicsUtil.cfBoundFense;
		case MESH_ATTRIBUTE.eMATTR_WB_WEB:		return PhysicsUtil.cfBoundWeb;
		case MESH_ATTRIBUTE.eMATTR_MD_MOUND:	return PhysicsUtil.cfBoundMound;
		}
		return PhysicsUtil.cfBoundNormal;
	}

	/// <summary>
	/// Each further impact bounces less: PhysicsUtil's cfBoundAtten1..4 for the 1st..4th impact.
	/// </summary>
	static float GetBoundAtten(int nImpact)
	{
		switch (nImpact)
		{
		case 0:		return PhysicsUtil.cfBoundAtten1;
		case 1:		return PhysicsUtil.cfBoundAtten2;
		case 2:		return PhysicsUtil.cfBoundAtten3;
		}
		return PhysicsUtil.cfBoundAtten4;
	}
}
