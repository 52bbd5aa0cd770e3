/*
 * Comparers for sorting team results, pitcher records and player cards. Each one puts the larger
 * value first, except TeamERARankComparer, which puts the lower ERA first. The GP comparers differ
 * only in which record period they read: today, month or total. The season and total versions both
 * read the total value.
 */
using System.Collections;


public class TeamRankComparer : System.Collections.Generic.IComparer<TeamResult>
{	
	public TeamRankComparer()
	{
	}
	
	/// <summary>
	/// Orders by m_Avg descending, then _WIN descending, then _LOSE ascending. For example, two
	/// teams with equal average and 10 wins each put the one with 3 losses before the one with 5.
	/// </summary>
	public int Compare(TeamResult a, TeamResult b)
	{						
		if( (b.m_Avg).CompareTo(a.m_Avg) == 0 )
		{
			if( (b._WIN).CompareTo(a._WIN) == 0 )
			{
				return (a._LOSE).CompareTo(b._LOSE);	
			}
			else
			{
				return (b._WIN).CompareTo(a._WIN);
			}
		}
		else 
		{
			return (b.m_Avg).CompareTo(a.m_Avg);		
		}
				
	}
	
	
}


// 팀 랭크 계산용 - 평자책 평균자책탑을 만들기 위해서 남김.
//계산하여 팀 계산에서 쓸수 있게 하려고 퍼블릭.

public class TeamERARankComparer : System.Collections.Generic.IComparer<PlayerRecord>
{
	public TeamERARankComparer()
	{
	}
	
	/// <summary>
	/// Ascending, so ERA 2.50 sorts before 4.10. GetERA returns 99.99 when its divisor is zero,
	/// which moves such records toward the end.
	/// </summary>
	public int Compare(PlayerRecord a, PlayerRecord b)
	{						
		return (a.GetERA()).CompareTo(b.GetERA());				
	}
	
	
	
}

public class PlayerGameRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
	public PlayerGameRankComparer()
	{
	}
	
	public int Compare(PlayerCard a, PlayerCard b)
	{						
		// The arguments are swapped (b before a), so higher game totals come first.
		return (b.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES)).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GAMES));				
	}
}

public class PlayerGameGPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
	public PlayerGameGPRankComparer()
	{
	}
	
	public int Compare(PlayerCard a, PlayerCard b)
	{						
		return (b.GetTodayRecordValue(PLAYERCARD_RECORD.GONG_POINT)).CompareTo(a.GetTodayRecordValue(PLAYERCARD_RECORD.GONG_POINT));				
	}
	
	
}


public class PlayerMonthGPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
	public PlayerMonthGPRankComparer()
	{
	}
	
	public int Compare(PlayerCard a, PlayerCard b)
	{						
		return (b.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT)).CompareTo(a.GetMonthRecordValue(PLAYERCARD_RECORD.GONG_POINT));				
	}

}

public class PlayerSeasonGPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
	public PlayerSeasonGPRankComparer()
	{
	}
	
	public int Compare(PlayerCard a, PlayerCard b)
	{						
		return (b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));				
	}

}

public class PlayerTotalGPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
	public PlayerTotalGPRankComparer()
	{
	}
	
	public int Compare(PlayerCard a, PlayerCard b)
	{						
		return (b.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT)).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.GONG_POINT));				
	}

}
