/*
 * Binds five season-history slots already present in the scene and fills them from season records.
 * LeagueHistoryUI.AttachUI finds the SeasonHistoryMain group and creates a SeasonHistory for each
 * of SH_Group1 to SH_Group5. It wires each board button with its one-based season number and
 * starts every slot inactive. SetSesonInfo activates and fills one slot, and OnSelectButton passes
 * a click to the league history scene manager only for slots whose button is enabled.
 */
using UnityEngine;

public class SeasonHistory
{
	public UIImageButton	m_SeasonBtn;
	public UILabel			m_Type;
	public UILabel			m_Level;
	public UILabel			m_Rank;
	public UISprite			m_SeriesIcon;
	public GameObject		m_Trophy;
	
	
	public void AttachUI(string name)
	{
		GameObject go = GameObject.Find(name);
		
		m_SeasonBtn		= go.transform.FindChild("Board").GetComponent<UIImageButton>();
		m_Type 			= go.transform.FindChild("Type").GetComponent<UILabel>();
		m_Level 		= go.transform.FindChild("Level").GetComponent<UILabel>();
		m_Rank			= go.transform.FindChild("Rank").GetComponent<UILabel>();
		m_SeriesIcon	= go.transform.FindChild("SeriesIcon").GetComponent<UISprite>();
		m_Trophy		= go.transform.FindChild("trophy").gameObject;
	}
	
	/// <summary>
	/// Active enables the button and shows type, level, rank and series icon while hiding the
	/// trophy; inactive does the reverse, so the trophy shows only on empty slots.
	/// </summary>
	public void SetActive(bool bActive)
	{
		m_SeasonBtn.isEnabled	=  bActive;
		m_Type.gameObject.SetActive(bActive);
		m_Level.gameObject.SetActive(bActive);
		m_Rank.gameObject.SetActive(bActive);
		m_SeriesIcon.gameObject.SetActive(bActive);
		m_Trophy.SetActive(!bActive);
	}
}



public class LeagueHistoryUI {

	private BCommonStringTBL	m_CommonStringTBL		= null;
	private	GameObject			m_LeagueHistoryGroup	= null;
	private UILabel				m_Title					= null;
	
	private SeasonHistory[] m_SeasonHistory = null;
	
	
	
	public void AttachUI()
	{
		m_CommonStringTBL		= GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_LeagueHistoryGroup	= GameObject.Find("SeasonHistoryMain");
		
		
		m_Title = m_LeagueHistoryGroup.transform.FindChild("Title").GetComponent<UILabel>();
		
		
		m_SeasonHistory = new SeasonHistory[5];
		for(int i = 0; i < 5; ++i)
		{
			m_SeasonHistory[i] = new SeasonHistory();
			string name = string.Format("SH_Group{0}", i+1);			
			m_SeasonHistory[i].AttachUI(name);
			m_SeasonHistory[i].m_SeasonBtn.onClickData = OnSelectButton;
			m_SeasonHistory[i].m_SeasonBtn.parameter = i+1;
			m_SeasonHistory[i].SetActive(false);
		}
	}
	
	
	public void SetShowGroup(bool show)
	{
		m_LeagueHistoryGroup.SetActive(show);
	}
	
	
	public void SetTitle(string text)
	{
		m_Title.text = text;
	}
	
	
	public void SetSesonInfo(SeasonHistoryData sSeasonData)
	{
		if(sSeasonData.m_Season < 1 || sSeasonData.m_Season > 5)
		{
			return;
		}
		
		// Season 3, for example, writes to index 2, the SH_Group3 slot.
		int rel = sSeasonData.m_Season-1;
		
		m_SeasonHistory[rel].SetActive(true);
		m_SeasonHistory[rel].m_Type.text		= Utility.GetLeagueTypeString(sSeasonData.m_SeasonType);
		m_SeasonHistory[rel].m_Level.text		= Utility.GetLeagueLevelString(sSeasonData.m_SeasonLevel);
		m_SeasonHistory[rel].m_SeriesIcon.spriteName	= Utility.GetPSSeriesIconForSeries(sSeasonData.m_SeasonResult);
		
		// A world series win shows the literal Champion, and pennant race or wildcard show string
		// 1016002, a space and the rank, so rank 2 ends in " 2". Any other result leaves the rank
		// empty.
		switch(sSeasonData.m_SeasonResult)
		{
			case SERIES_TYPE.eST_WORLD_SERIES_WIN:
				m_SeasonHistory[rel].m_Rank.text = "Champion";
				break;
			case SERIES_TYPE.eST_PENNANT_RACE:
			case SERIES_TYPE.eST_WILDCARD:
				m_SeasonHistory[rel].m_Rank.text = string.Format("{0} {1}", m_CommonStringTBL.GetString(1016002), sSeasonData.m_SeasonRank);
				break;
			default:
				m_SeasonHistory[rel].m_Rank.text = string.Empty;
				break;
		}
	}

    public void OnSelectButton(GameObject go, object data)
    {
        if (data == null) return;

		int btSeasonNumber = (int)data;
		
		// The enabled state doubles as the filled flag: slots never passed to SetSesonInfo stay
		// disabled and ignore clicks.
		if(m_SeasonHistory[btSeasonNumber-1].m_SeasonBtn.isEnabled == false)
		{
			return;
		}
		
		MonoBehaviourExtend game = GlobalData.GetGameManager();
		
		if (game.GetClassType() == CLASS_TYPE.LA_LEAGUE_HISTORY_SCENE_MGR)
		{
			(game as LeagueHistorySceneManager).OnSelectSeason(btSeasonNumber);
		}
    }
}
