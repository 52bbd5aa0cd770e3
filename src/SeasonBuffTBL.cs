/*
 * Loads season-buff rows into a list and computes the current buff value from them using global
 * league state. CalcSeasonBuffValue_G finds the registered table and delegates to
 * CalcSeasonBuffValue. That method derives a level and a step from league data and picks the first
 * row matching both. It then either scales between MIN and MAX by the current round or returns
 * MAX.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using System.IO;
using System.Text;

class SeasonBuffTBL : ClassObject
{
	/// <summary>
	/// Kept in file order. Lookups scan it linearly and the first match wins.
	/// </summary>
	private List<SeasonBuffInfo>	m_TBL;

	public SeasonBuffTBL()
	{
		m_TBL = new List<SeasonBuffInfo>();
	}
	~SeasonBuffTBL()
	{
	}

	public override int			GetClassType()	{ return 0; }

	public bool					Initialize(string tblName)	{	return LoadData(tblName);	}

	bool						LoadData(string tblName)
	{
		TextAsset binAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
		
		if (binAsset == null) {
			Debug.LogError(" SeasonBuffTBL LoadData Resource Error!! : " + tblName);
			return false;
		}

		MemoryStream memoryStream = new MemoryStream(binAsset.bytes);
		StreamReader sr = new StreamReader(memoryStream, Encoding.UTF8);
		
		string line = null;
		while (!sr.EndOfStream)
		{
			line = sr.ReadLine();
			// Each row needs five integer fields: ID, level, step, MIN and MAX.
			string[] stringToken = line.Split(","[0]);
			int iIndex = 0;
			SeasonBuffInfo info			= new SeasonBuffInfo();
			info.BuffID					= int.Parse(stringToken[iIndex++]);
			info.Buff_SeasonLevel		= int.Parse(stringToken[iIndex++]);
			info.Buff_SeasonStep		= int.Parse(stringToken[iIndex++]);
			info.Buff_MIN				= int.Parse(stringToken[iIndex++]);
			info.Buff_MAX				= int.Parse(stringToken[iIndex++]);
			m_TBL.Add(info);
		}

		Debug.LogWarning("-Load " + tblName + " Loaded!!");
		
		sr.Close();
		memoryStream.Close();

		
		return true;
	}

	public static float CalcSeasonBuffValue_G()
	{
		// The as cast yields null if the table is absent or of another type, which makes this
		// return 0.
		SeasonBuffTBL pTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SEASON_BUFF_TBL) as SeasonBuffTBL;
		if( pTbl != null )
			return pTbl.CalcSeasonBuffValue();

		return 0.0f;
	}
	public float CalcSeasonBuffValue()
	{
		// The stored league level is shifted by one before matching, so league level 0 matches
		// rows with Buff_SeasonLevel 1.
		int level = (int)GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueLevel + 1;
		int step = 1;	// 1단계는 정규 스타트단계
		int maxSeason = 0;

		// maxSeason is the regular-season game count used as the divisor for step 1.
		switch( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueType )
		{
		case LEAGUE_TYPE.eLT_1_3_TIME:	maxSeason = 62; break;	// 일정 1/3의 경기수
		case LEAGUE_TYPE.eLT_2_3_TIME:	maxSeason = 100; break;	// 일정 2/3의 경기수
		case LEAGUE_TYPE.eLT_FULL_TIME:	maxSeason = 162; break;	// 일정 전체의 경기수
		}

		// 포스트 시즌일 경우
		if( GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason )
		{
			// Postseason series map to steps 2 to 4, and a series outside these cases keeps step
			// 1.
			switch( GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_seriesType )
			{
			case SERIES_TYPE.eST_WILDCARD:			// 와일드 카드
			case SERIES_TYPE.eST_DIVISION_SERIES:	// 지구 시리즈
				step = 2;
				break;
			case SERIES_TYPE.eST_CHAMPION_SHIP:		// 챔피언쉽
				step = 3;
				break;
			case SERIES_TYPE.eST_WORLD_SERIES:		// 월드 시리즈
				step = 4;
				break;
			}
		}
		for(int i = 0; i < m_TBL.Count; i++)
		{
			if( m_TBL[i].Buff_SeasonLevel == level && m_TBL[i].Buff_SeasonStep == step )
			{
				// 정규 시즌 계산은 nMyTeamRanking / nGameCount * 최소균형치 = 맨 처음에만 계산 하고, 나머지는 최대치다.
				// 정규 시즌의 시작일 경우
				if( m_TBL[i].Buff_SeasonStep == 1 )
				{
					// Example: MIN 10, MAX 30, maxSeason 62 and m_LeagueMyRound 9 give (20 / 62) *
					// 10 = 3.2258, then adding MIN gives 13.2258, and ceil(1322.58) / 100 gives
					// 13.23.
					float fValue = ( ( (float)m_TBL[i].Buff_MAX - (float)m_TBL[i].Buff_MIN ) / maxSeason ) * (GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyRound + 1.0f);

					fValue += m_TBL[i].Buff_MIN;
					// Ceil rounds up, never down, to two decimal places.
					fValue = Mathf.Ceil(fValue * 100.0f) / 100.0f;	// 둘째자리까지 reduce
					
					return fValue;
				}
				else
					return m_TBL[i].Buff_MAX;
			}
		}

		// Reached when no row matches this level and step.
		return 0.0f;
	}
};
