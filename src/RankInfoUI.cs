/*
 * Binds ranking rows to UI labels. RankInfoUI wraps each child of RankList_Grid and the RankMyInfo
 * object in a RankItem. SetRankData then copies each RankGroup entry into the row at the same
 * index, and the own-rank entry into its row.
 */
using UnityEngine;

class RankItem
{
	GameObject	m_Bg;
	UILabel		m_Name;
	UILabel		m_Num;
	UILabel		m_Player;
	UILabel		m_score;
	
	public void Init(Transform t)
	{
		
		m_Bg = t.Find("Bg").gameObject;
		m_Name = t.Find("Name").gameObject.GetComponent<UILabel>();
		m_Num =t.Find("num").gameObject.GetComponent<UILabel>();
		m_Player = t.Find("Player").gameObject.GetComponent<UILabel>();
		m_score = t.Find("score").gameObject.GetComponent<UILabel>();
	}
	
	public void SetData(RankElem elem)
	{
		BPlayerCardBaseInfo cardDB = new BPlayerCardBaseInfo();
		cardDB.initialize(elem.m_playerUID);
		
		m_Name.text = elem.m_teamName;
		m_Num.text = elem.m_rank.ToString();
		m_score.text = elem.m_point.ToString();
		// Keeps the year string from its third character on, so 2013 becomes "13", followed by the
		// card name; a year string shorter than two characters makes Substring throw.
		m_Player.text = ""+ cardDB.GetYear().ToString().Substring(2) + " "+cardDB.GetName();
	}
}

class RankInfoUI
{
	GameObject	m_MyRank;
	GameObject	m_TopRank;
	/// <summary>
	/// Ten slots, filled one per grid child, so the grid may hold at most ten children and every
	/// top-rank entry needs a filled slot.
	/// </summary>
	RankItem[]	m_TopRankInfo = new RankItem[10];
	RankItem	m_MyRankInfo = new RankItem();
	
	public void Initialize()
	{
		m_MyRank = GameObject.Find("RankMyInfo");
		m_TopRank = GameObject.Find("RankList_Grid");
			
			
		for(int i=0;i<m_TopRank.transform.childCount;i++)
		{
			Transform t = m_TopRank.transform.GetChild(i);
			m_TopRankInfo[i] = new RankItem();
			m_TopRankInfo[i].Init(t);
		}
		m_MyRankInfo.Init(m_MyRank.transform);
	}
	
	public void SetRankData(RankGroup rankGroup)
	{
		for(int i=0;i<rankGroup.m_topRankData.Length;i++)
		{
			m_TopRankInfo[i].SetData(rankGroup.m_topRankData[i]);
		}
		m_MyRankInfo.SetData(rankGroup.m_myTeamData);
		
	}
}
