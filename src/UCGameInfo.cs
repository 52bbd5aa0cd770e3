/*
 * Carries the per-pitch values: pitch settings such as ball type, force, release and scale, and
 * the hit outcome with its type, timing, angles, force and positions. It is only a set of plain
 * setters and getters, with no checks or defaults beyond zero. UClientSceneState reads the FS
 * meter value as the throw's length in seconds, and UClient's gizmos draw the ball and hit
 * positions.
 */
using UnityEngine;

public class UCGameInfo {

	private uint m_BallTypeID;
	private float m_fSPMeter;
	private float m_fQualityForce;
	private float m_fThrowForce;

	private int m_PitcherRelease;
	private float m_PitchScaleValue;
	/// <summary>
	/// Both vector fields start at zero, so gizmos draw at the origin until they are set.
	/// </summary>
	private Vector2 m_PitchPos = Vector2.zero;

	// Type
	private AI_HITVALUE m_HitType;
	private float m_fHitTimming;
	private float m_LHAngle;
	private float m_LRAngle;
	private float m_fHitForce;
	private Vector2 m_HitPos = Vector2.zero;
	private Vector3 m_BallPos = Vector3.zero;

	public UCGameInfo() {
	}
	
	~UCGameInfo() {
	}

	public void SetPitchPos( Vector2 pitchPos ) { m_PitchPos = pitchPos; }
	public Vector2 GetPitchPos() { return m_PitchPos; }

	public void SetBallTypeID( uint ballTypeID ) { m_BallTypeID = ballTypeID; }
	public uint GetBalTypeID() { return m_BallTypeID; }

	/// <summary>
	/// Used by UClientSceneState as the throw duration: the throw state lasts until its accumulated
	/// time reaches this value.
	/// </summary>
	public void SetBallFSMeter( float fSPMeter ) { m_fSPMeter = fSPMeter; }
	public float GetBallFSMeter() { return m_fSPMeter; }

	public void SetQualityForce( float fQForce ) { m_fQualityForce = fQForce; }
	public float GetQualityForce() { return m_fQualityForce; }

	public void SetThrowForce ( float fTHForce ) { m_fThrowForce = fTHForce; }
	public float GetThrowForce() { return m_fThrowForce; }

	public void SetPitcherRelease( int pitcherRelease ) { m_PitcherRelease = pitcherRelease; }
	public int GetPitcherRelease() { return m_PitcherRelease; }

	public void SetPitchScalevalue ( float fScaleValue ) { m_PitchScaleValue = fScaleValue; }
	public float GetPitchScalevalue() { return m_PitchScaleValue; }


	public void SetHitType( AI_HITVALUE aiHitType ) { m_HitType = aiHitType; }
	public AI_HITVALUE GetHitType() { return m_HitType; }

	public void SetHitTimming( float fHitTimming ) { m_fHitTimming = fHitTimming; }
	public float GetHitTimming() { return m_fHitTimming; }

	public void SetLHAngle( float LHAngle ) { m_LHAngle = LHAngle; }
	public float GetLHAngle() { return m_LHAngle; }

	public void SetLRAngle( float LRAngle ) { m_LRAngle = LRAngle; }
	public float GetLRAngle() { return m_LRAngle; }

	public void SetHitForce( float fHitForce ) { m_fHitForce = fHitForce; }
	public float GetHitForce() { return m_fHitForce; }

	/// <summary>
	/// Stored as 2D; UClient's gizmo drawing lifts it to 3D and takes z from the ball position.
	/// </summary>
	public void SetHitPos( Vector2 hitPos ) { m_HitPos = hitPos; }
	public Vector2 GetHitPos() { return m_HitPos; }

	public void SetBallPos( Vector3 ballPos ) { m_BallPos = ballPos; }
	public Vector3 GetBallPos() { return m_BallPos; }
}
