/*
 * Holds 39 integer record slots for one player and derives rates and a point score from fixed slot
 * indices. The ratio getters turn NaN into 0, and ERA and WHIP also turn infinity into 99.99. Both
 * Calc methods overwrite slot 0 with a weighted sum of other slots.
 */
using UnityEngine;

public class PlayerRecord
{		
	public	int			m_PlayOrder;
	public	int[]		m_Record = new int[39];

	public	PlayerRecord()
	{
	}

	public	void Init()
	{
		for(int i=0;i<39;i++)
			m_Record[i] = 0;
	}
	/// <summary>
	/// Assumes orig also has at least 39 slots.
	/// </summary>
	public	void Copy(PlayerRecord orig)
	{
		for(int i=0;i<39;i++)
			m_Record[i] = orig.m_Record[i];
	}

	public int GetHits()
	{
		return m_Record[ 3 ] + m_Record[ 4 ] + m_Record[ 5 ] + m_Record[ 6 ];
	}

	public int GetAB()
	{
		// Slot 2 minus slots 8, 9, 15 and 16; for example, 10 minus 2 gives 8.
		return m_Record[ 2 ] - ( m_Record[ 8 ] + m_Record[ 9 ] + m_Record[ 15 ] + m_Record[ 16 ] );
	}

	public int GetBalls()
	{
		return m_Record[ 8 ] + m_Record[ 9 ];
	}

	public float GetAVG()
	{
		float fResult = (float)GetHits() / (float)GetAB();
		if( float.IsNaN( fResult ) ) return 0.0f;
		return fResult;
	}

	public float GetOBP()
	{
		float fResult = (float)( GetHits() + m_Record[ 8 ] + m_Record[ 9 ] ) / (float)( m_Record[ 2 ] - m_Record[ 15 ] );
		if( float.IsNaN( fResult ) ) return 0.0f;
		return fResult;
	}

	public float GetSLG()
	{
		// Slots 3 to 6 are weighted 1 to 4, so values 2, 1, 0, 1 give 2+2+0+4 = 8.
		float fTotalBase = m_Record[ 3 ] + m_Record[ 4 ] * 2 + m_Record[ 5 ] * 3 + m_Record[ 6 ] * 4;
		// This divisor is the at-bat count from GetAB.
		float fResult = fTotalBase / GetAB();
		if( float.IsNaN( fResult ) ) return 0.0f;
		return fResult;
	}

	public float GetOPS()
	{
		return GetOBP() + GetSLG();
	}

	public float GetERA()
	{
		// With slot 36 = 3 and slot 21 = 27, the result is 81/27 = 3.00. Slot 21 = 0 gives
		// infinity, returned as 99.99, or NaN and so 0 when slot 36 is also 0.
		float fResult = (float)( 27 * m_Record[ 36 ] ) / (float)m_Record[ 21 ];
		if( float.IsInfinity(fResult)) return 99.99f;
		if( float.IsNaN( fResult ) ) return 0.0f;
		return fResult;
	}

	public float GetWHIP()
	{
		int iTotalBall = m_Record[ 31 ] + m_Record[ 33 ] + m_Record[ 34 ];
		// Slot 21 is split into whole thirds plus a remainder in thirds, so 20 gives 6 + 2/3 ≈
		// 6.67.
		float fInning = (float)( m_Record[ 21 ] / 3 );
		int iBase = m_Record[ 21 ] % 3; 
		fInning += (float)iBase / 3;
		
		float fResult = iTotalBall / fInning;
		if( float.IsInfinity(fResult)) return 99.99f;
		if( float.IsNaN( fResult ) ) return 0.0f;
		return fResult;
	}

	public void CalcBatterGongPoint()
	{
		m_Record[ 0 ] = 0;
		m_Record[ 0 ] += m_Record[ 12 ] * 5;
		m_Record[ 0 ] += m_Record[ 3 ] * 10;
		m_Record[ 0 ] += m_Record[ 4 ] * 20;
		m_Record[ 0 ] += m_Record[ 5 ] * 30;
		m_Record[ 0 ] += m_Record[ 6 ] * 50;
		m_Record[ 0 ] += m_Record[ 11 ] * 10;
		m_Record[ 0 ] += m_Record[ 14 ] * 5;
		m_Record[ 0 ] += m_Record[ 8 ] * 5;
		m_Record[ 0 ] += m_Record[ 9 ] * 5;
		m_Record[ 0 ] += m_Record[ 17 ] * 20;
		m_Record[ 0 ] += m_Record[ 16 ] * 5;
		m_Record[ 0 ] += m_Record[ 15 ] * 5;
		m_Record[ 0 ] += m_Record[ 10 ] * -5;
		m_Record[ 0 ] += m_Record[ 18 ] * -10;
		m_Record[ 0 ] += ( GetAB() - GetHits() ) * -5;
		m_Record[ 0 ] += m_Record[ 19 ] * -5;		
	}

	public void CalcPitcherGongPoint()
	{
		m_Record[ 0 ] = 0;
		m_Record[ 0 ] += m_Record[ 23 ] * 100;
		// Integer division drops the remainder, so slot 21 = 20 adds 60.
		m_Record[ 0 ] += ( m_Record[ 21 ] > 0 ) ? ( (m_Record[ 21 ] / 3) * 10 ) : 0;
		m_Record[ 0 ] += m_Record[ 35 ] * 10;
		m_Record[ 0 ] += m_Record[ 25 ] * 40;
		m_Record[ 0 ] += m_Record[ 26 ] * 20;
		m_Record[ 0 ] += m_Record[ 24 ] * -25;
		// Slot 32 appears in this term and the next, so each unit costs 13 points.
		m_Record[ 0 ] += ( m_Record[ 31 ] + m_Record[ 32 ] ) * -3;
		m_Record[ 0 ] += m_Record[ 32 ] * -10;
		m_Record[ 0 ] += m_Record[ 33 ] * -5;		
		m_Record[ 0 ] += m_Record[ 34 ] * -5;		
		m_Record[ 0 ] += m_Record[ 36 ] * -10;		
		m_Record[ 0 ] += m_Record[ 29 ] * 25;
		m_Record[ 0 ] += m_Record[ 30 ] * 25;
		m_Record[ 0 ] += m_Record[ 27 ] * -25;		
	}
};
