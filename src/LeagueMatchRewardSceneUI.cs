/*
 * Drives the reward scene's widgets for its manager. Initialize caches the manager and the common
 * string table, and through AttachUI finds the named scene objects, wires the complete button to
 * the manager's exit handling and prepares a hidden MVP popup. The manager then calls the setters,
 * which find child labels by name and write localized text and numbers, and the Create methods,
 * which build post-season popups. Initialize must run first, because the setters use the record
 * groups, the string table and the popup it stores.
 */
using UnityEngine;

public class LeagueMatchRewardSceneUI : SceneUI 
{
	LeagueMatchRewardSceneManager		m_Manager;
	BCommonStringTBL					m_CommonStringTBL;
 
	GameObject							m_TitleText;
	
	GameObject							m_SeasonRecordGroup;
	GameObject							m_PostSeasonRecordGroup;

	LeaguePlayerPopupUI					m_MVPPopup;

	PostSeasonEndPopupUI				m_PostSeasonEndUI;
	PostSeasonEnterPopupUI				m_PostSeasonEnterUI;
	PostSeasonSeriesWinnerPopupUI		m_PostSeasonSeriesWinnerUI;

	void Start()
	{
	}
	
	public override int GetClassType() { return (int)CLASS_TYPE.CT_SCENE_UI; }
	
	public override bool Initialize( MonoBehaviourExtend manager, ClassObject obj )
	{
		m_Manager = manager as LeagueMatchRewardSceneManager;
		m_CommonStringTBL = (BCommonStringTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL);
		
		AttachUI();
		return true;
	}

	/// <summary>
	/// Objects are found by name across the whole scene, so these names must match the scene
	/// hierarchy; the top bar is also switched to its money display.
	/// </summary>
	void AttachUI()
	{
		GameObject titletext = GameObject.Find("Title");
		titletext.GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009105);

		GameObject sendGO = GameObject.Find("ComplateButton");
		sendGO.GetComponent<UIImageButton>().onClick += OnClickComplateButton;

		m_SeasonRecordGroup = GameObject.Find("SeasonRecord");
		m_PostSeasonRecordGroup = GameObject.Find("PostSeasonRecord");

		GameObject.Find("ComplateButton").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015121);
		m_MVPPopup = new LeaguePlayerPopupUI();
		m_MVPPopup.Initialize();
		m_MVPPopup.ShowUI(false);

		GlobalUIManager.Instance.ShowTopbar(true, GLOBALUI_TYPE.MONEY); 
	}

	/// <summary>
	/// The complete button runs the same scene routing as the manager's exit button, and its return
	/// value is discarded.
	/// </summary>
	void OnClickComplateButton( GameObject go )
	{
		m_Manager.OnExitButton();
	}

	/// <summary>
	/// Exactly one of the two record groups is visible: true shows the post-season group and false
	/// shows the regular season group.
	/// </summary>
	public void SetPostSeason(bool bPost)
	{
		m_PostSeasonRecordGroup.SetActive(bPost);
		m_SeasonRecordGroup.SetActive(!bPost);
	}

	public void SetRound(string title, int curRound, int totalRound)
	{	

		// curRound is zero-based and shown plus one, e.g. round 0 prints as 1, with the title
		// placed in front.
		string round = string.Format(m_CommonStringTBL.GetString(1009102), (curRound + 1));
		string date = string.Format("{0} {1}", title, round);
		m_SeasonRecordGroup.transform.FindChild("Round").GetComponent<UILabel>().text = date;
	}

	public void SetLeagueRecord(int rank, int win, int lose)
	{
        // The bracketed hex prefix is color markup for the label; the post-season record label has
        // none.
        m_SeasonRecordGroup.transform.FindChild("Rank").GetComponent<UILabel>().text = string.Format("[969696]{0} {1}", m_CommonStringTBL.GetString(1009103), rank);
		m_SeasonRecordGroup.transform.FindChild("Record").GetComponent<UILabel>().text = string.Format("[969696]{0} {1}-{2}", m_CommonStringTBL.GetString(1009104), win, lose);
	}

	public void SetPostSeasonRound(string title, int curRound)
	{
		string round = string.Format(m_CommonStringTBL.GetString(1009102), (curRound + 1));
		string date = string.Format("{0} {1}", title, round);
		m_PostSeasonRecordGroup.transform.FindChild("Round").GetComponent<UILabel>().text = date;
	}

	public void SetPostSeasonRecord(int win, int lose)
	{
		m_PostSeasonRecordGroup.transform.FindChild("Record").GetComponent<UILabel>().text = string.Format("{0} {1}-{2}", m_CommonStringTBL.GetString(1009104), win, lose);
	}

	/// <summary>
	/// Fills each reward row's title and gold value, and fills the total row with their sum, e.g.
	/// 100 + 50 + 150 + 20 gives 320 GOLD.
	/// </summary>
	public void SetReward(int basic, int result, int play, int level)
	{
		GameObject reward = GameObject.Find("RewardBasic");
		reward.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009106);
		reward.transform.FindChild("Value").GetComponent<UILabel>().text = string.Format("{0} GOLD", basic);

		reward = GameObject.Find("RewardResult");
		reward.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009107);
		reward.transform.FindChild("Value").GetComponent<UILabel>().text = string.Format("{0} GOLD", result);

		reward = GameObject.Find("RewardPlay");
		reward.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009108);
		reward.transform.FindChild("Value").GetComponent<UILabel>().text = string.Format("{0} GOLD", play);

		reward = GameObject.Find("RewardLevel");
		reward.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009109);
		reward.transform.FindChild("Value").GetComponent<UILabel>().text = string.Format("{0} GOLD", level);

		reward = GameObject.Find("RewardTotal");
		reward.transform.FindChild("Title").GetComponent<UILabel>().text = m_CommonStringTBL.GetString(1009110);

		int result_total = basic + result + play + level;

		reward.transform.FindChild("Value").GetComponent<UILabel>().text = string.Format("{0} GOLD", result_total);
	}

	/// <summary>
	/// Returns true when the back press was used to hide the MVP popup, which tells the manager to
	/// stay in the scene.
	/// </summary>
	public bool OnBackBtn()
	{
		if (m_MVPPopup.IsShowUI())
		{
			m_MVPPopup.ShowUI(false);
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Opens the popup for today's MVP, with a subtitle that depends on whether the card belongs to
	/// my team.
	/// </summary>
	public void SetTodayMVPInfo(PlayerCard card)
	{
		m_MVPPopup.ShowUI(true);
		m_MVPPopup.SetTitle(m_CommonStringTBL.GetString(1009075));
		if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
		{
			m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009077));
		}
		else
		{
			m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009080));
		}
		m_MVPPopup.SetPlayerInfo(card, true, 0);
	}

	/// <summary>
	/// If today's MVP already opened the popup, the monthly player is added to it; the manager
	/// calls SetTodayMVPInfo first, so that call order decides the layout. Otherwise the popup
	/// opens with the monthly title and the player's point value.
	/// </summary>
	public void SetMonthMVPInfo(PlayerCard card, int point)
	{
		if (m_MVPPopup.IsShowUI())
		{
			m_MVPPopup.SetMonthPlayer(card);
		}
		else
		{
			m_MVPPopup.ShowUI(true);
			m_MVPPopup.SetTitle(m_CommonStringTBL.GetString(1009081));
			if (card.GetTeamID() == GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
			{
				m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009082));
			}
			else
			{
				m_MVPPopup.SetSubTitle(m_CommonStringTBL.GetString(1009083));
			}

			m_MVPPopup.SetPlayerInfo(card, false, point);
		}
	}

	public override void Destroy() 
	{ 
	}
	
	/// <summary>
	/// Accepts every UI function without acting on it.
	/// </summary>
	public override bool ProcessFunction( eGAME_UI_FUNCTION eUIFunction, UnityEngine.GameObject go1, UnityEngine.GameObject go2 ) 
	{ 
		return true; 
	}
	
	public override void Update(){}

	/// <summary>
	/// Each Create method builds a new popup and stores it in its field, replacing any earlier
	/// reference.
	/// </summary>
	public void CreatePostSeasonEnterUI()
	{
		m_PostSeasonEnterUI = new PostSeasonEnterPopupUI();
		m_PostSeasonEnterUI.Initialize(false);
	}

	public void CreatePostSeasonEndUI(SERIES_TYPE type, LEAGUE_DIVISION division)
	{
		m_PostSeasonEndUI = new PostSeasonEndPopupUI();
		m_PostSeasonEndUI.Initialize(type, division);
	}

	public void CreatPostSeasonSeriesWinnerUI(POST_SEASON_MATCH winSeries)
	{
		m_PostSeasonSeriesWinnerUI = new PostSeasonSeriesWinnerPopupUI();
		m_PostSeasonSeriesWinnerUI.Initialize(winSeries);
	}
}
