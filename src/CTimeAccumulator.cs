/*
 * Counts frame time toward a threshold: Init arms it with an end time, an optional starting
 * amount, a callback and a one-shot flag. Update, called once per frame, adds Time.deltaTime and
 * returns true once the total passes the end time.
 */
using UnityEngine;

internal class CTimeAccumulator
{
	public delegate void TimerDelegate(GameObject go);

	float			m_fAccumulateTime;
	float			m_fEndTime;
	float			m_fElapsedTime;
	bool			m_bOnce;

	TimerDelegate	m_Event;


	public CTimeAccumulator()
	{
		m_fAccumulateTime = 0.0f;
		m_fEndTime = 0.0f;
		m_fElapsedTime = 0.0f;
		m_bOnce = false;
		m_Event = null;
	}

	public	void	Init()
	{
		m_fAccumulateTime = 0.0f;
		m_fElapsedTime = 0.0f;
		m_Event = null;
	}

	public	void	Init( float fEndTime, float fAccumulateTime = 0.0f, TimerDelegate TimerEvent = null, bool bOnce = false)
	{
		m_fAccumulateTime = fAccumulateTime;
		m_fEndTime = fEndTime;
		m_fElapsedTime = 0.0f;
		m_Event = TimerEvent;
		m_bOnce = bOnce;
	}

	/// <summary>
	/// With an end time of 1.0 and 0.3 s frames, the fourth call reaches 1.2 and fires. An end time
	/// of zero or less disables counting.
	/// </summary>
	public	bool	Update()
	{
		if( m_fEndTime > 0 )
		{
			m_fElapsedTime = Time.deltaTime - m_fElapsedTime;
			m_fAccumulateTime += Time.deltaTime;
			if( m_fAccumulateTime > m_fEndTime )
			{
				if( m_Event != null )
					m_Event(null);

				// The reset keeps m_fEndTime but drops the callback, so later cycles still return
				// true but no longer fire it. Without bOnce, every later call returns true.
				if( m_bOnce )
					Init();

				return true;
			}
		}

		return false;
	}
	
	public	float	GetElapsedTime()	{	return m_fElapsedTime;	}	
	public	float	GetAccumulateTime()	{	return m_fAccumulateTime;	}	
}
