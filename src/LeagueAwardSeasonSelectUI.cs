/*
 * Drives a five-button season picker. Initialize loads the prefab, binds each button's labels and
 * winner icon through AttachUI, then resets every slot to dashes. SetSesonInfo fills one slot from
 * a season record and stores its rank. OnSelectButton forwards a click to the league intro scene
 * manager only when that slot's stored rank is non-zero. The rank array links filling a slot with
 * letting it be chosen, and ClearSeason zeroes it again.
 */
using UnityEngine;

public class LeagueAwardSeasonSelectUI
{
    private GameObject			m_SeasonSelectObject	= null;
	private GameObject			m_TitleText				= null;
	
	private BCommonStringTBL	m_StringTBL				= null;
	
	/// <summary>
	/// Rank per season slot, indexed by season number minus one; zero marks an empty slot whose
	/// button ignores clicks.
	/// </summary>
	private int[]				m_nSeasonRank			= new int[5];

    private GameObject[]		m_SeasonBtn				= new GameObject[5];
    private GameObject[]		m_SeasonLevel			= new GameObject[5];
    private GameObject[]		m_SeasonRecord			= new GameObject[5];
    private GameObject[]		m_SeasonType			= new GameObject[5];
    private GameObject[]		m_WinnerIcon			= new GameObject[5];


    public void Initialize()
    {
		m_StringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		
		m_SeasonSelectObject = Object.Instantiate(Resources.Load("UI/CYVERA/AwardSeasonSelect")) as GameObject;
		AttachUI(m_SeasonSelectObject);	

		ClearSeason();
	}

    public void AttachUI(GameObject ParentObject)
    {
        if (ParentObject != null)
        {         
            ParentObject.transform.parent = GameObject.Find("Anchor").transform;
			ParentObject.transform.localScale = Vector3.one;
			
			// Looked up by name across the whole scene, not under ParentObject.
			m_TitleText		= GameObject.Find("AwardSeasonSelectTitle");
			
			string btn_name = "";
			
			for (int i = 0; i < 5; i++)
			{
				btn_name = "AwardSeasonSelectBtn" + (i+1).ToString();
				m_SeasonBtn[i] = ParentObject.transform.FindChild(btn_name).gameObject;
				if(m_SeasonBtn[i] != null)
				{
	            	m_SeasonBtn[i].GetComponent<UIImageButton>().onClickData = OnSelectButton;
					// The parameter is the one-based season number, which OnSelectButton receives
					// as data and casts back to int.
					m_SeasonBtn[i].GetComponent<UIImageButton>().parameter = i+1;
					m_SeasonLevel[i] = m_SeasonBtn[i].transform.FindChild("Label_SeasonLevel").gameObject;
					m_SeasonRecord[i] = m_SeasonBtn[i].transform.FindChild("Label_SeasonRecord").gameObject;
					m_SeasonType[i] = m_SeasonBtn[i].transform.FindChild("Label_SeasonType").gameObject;
					m_WinnerIcon[i] = m_SeasonBtn[i].transform.FindChild("WinnerIcon").gameObject;
					m_WinnerIcon[i].SetActive(false);
				}
			}
        }
    }

    public void SetShowGroup(bool bShow)
    {
		m_SeasonSelectObject.SetActive(bShow);
    }
	
    public void SetEnabledSelect(bool enable)
    {
		for(int i = 0; i < 5; i++)
		{
			m_SeasonBtn[i].GetComponent<UIImageButton>().isEnabled = enable;
		}        
    }

	public void SetTitleText(string strTitle)
    {
		m_TitleText.GetComponent<UILabel>().text = strTitle;
    }

    public void SetSesonInfo(SeasonHistoryData sSeasonData)
    {
		// Season numbers outside 1 to 5, checked after the cast to byte, are ignored and change
		// nothing.
		byte btIndex = (byte)sSeasonData.m_Season;
		if(btIndex < 1 || 5 < btIndex){ return; }
	
		m_nSeasonRank[btIndex-1] = sSeasonData.m_SeasonRank;
		
		m_SeasonLevel[btIndex-1].GetComponent<UILabel>().text = Utility.GetLeagueLevelString(sSeasonData.m_SeasonLevel);
		m_SeasonRecord[btIndex-1].GetComponent<UILabel>().text = Utility.GetLeagueResultString(sSeasonData.m_SeasonResult, sSeasonData.m_SeasonRank);
		m_SeasonType[btIndex-1].GetComponent<UILabel>().text = Utility.GetLeagueTypeString(sSeasonData.m_SeasonType);
		

		// The winner icon is only turned on here, never off, so a refilled slot keeps an earlier
		// icon unless ClearSeason runs first.
		if(sSeasonData.m_SeasonResult == SERIES_TYPE.eST_WORLD_SERIES_WIN)
		{
			m_WinnerIcon[btIndex-1].SetActive(true);
		}
	}
	
	/// <summary>
	/// With the default 0 every slot is reset, and a value from 1 to 5 resets just that slot. A
	/// reset puts a dash in each label, hides the winner icon and zeroes the rank, which also
	/// blocks selection.
	/// </summary>
	public void ClearSeason(byte btSeasonNumber = 0)
	{	
		if(0 < btSeasonNumber)
		{		
			m_SeasonLevel[btSeasonNumber-1].GetComponent<UILabel>().text = "-";
			m_SeasonRecord[btSeasonNumber-1].GetComponent<UILabel>().text = "-";
			m_SeasonType[btSeasonNumber-1].GetComponent<UILabel>().text = "-";
			
			m_WinnerIcon[btSeasonNumber-1].SetActive(false);
			m_nSeasonRank[btSeasonNumber-1] = 0;
		}
		else
		{
			for(int i = 0; i < 5; i++)
			{		
				
				m_SeasonLevel[i].GetComponent<UILabel>().text = "-";
				m_SeasonRecord[i].GetComponent<UILabel>().text = "-";
				m_SeasonType[i].GetComponent<UILabel>().text = "-";
				m_WinnerIcon[i].SetActive(false);
				m_nSeasonRank[i] = 0;
			}
		}
	}

    public void OnSelectButton(GameObject go, object data)
    {
        // A null parameter is ignored, and slots with rank 0, never filled or since cleared, do
        // nothing.
        if (data == null) return;
		
		int btSeasonNumber = (int)data;
		
		if(m_nSeasonRank[btSeasonNumber-1] == 0)
		{
			return;
		}
		
		// The click is forwarded only while the current game manager reports the league intro
		// scene type.
		MonoBehaviourExtend game = GlobalData.GetGameManager();
		
		if (game.GetClassType() == CLASS_TYPE.LA_LEAGUE_INTRO_SCENE_MGR)
		{
			(game as LeagueIntroSceneManager).OnSelectSeason(btSeasonNumber);
		}
    }
	
}
