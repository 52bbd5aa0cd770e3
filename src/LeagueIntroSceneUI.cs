/*
 * Binds the league intro screen's widgets for LeagueIntroSceneManager. It finds the descriptions,
 * logo, home button and progress button by name, sends their clicks to the manager and creates the
 * season selection panel. SetSeasonSelect toggles between that panel and the intro view, and
 * SetSeasonRecord passes each season record to the panel.
 */
using UnityEngine;

public class LeagueIntroSceneUI
{
    private LeagueIntroSceneManager m_SceneManager;

    LeagueAwardSeasonSelectUI m_AwardSeasonSelect;

    private GameObject m_LeagueDescription1;
    private GameObject m_LeagueDescription2;
    private GameObject m_MLBMark;
    private GameObject m_PrevBtn;
    private GameObject m_NextBtn;

    public LeagueIntroSceneUI()
    {
    }

    public void Initialize(MonoBehaviourExtend manager)
    {
        // Must be a LeagueIntroSceneManager, because the as-cast gives null for any other type and
        // both button handlers call through this field.
        m_SceneManager = manager as LeagueIntroSceneManager;

        // AttachUI must run first, because the description setters write into the objects it
        // finds.
        AttachUI();
        SetLeagueDescription1(BCommonStringTBL.GetStringG(220134));
        SetLeagueDescription2(BCommonStringTBL.GetStringG(220136));
    }

    void AttachUI()
    {
        m_LeagueDescription1 = GameObject.Find("LeagueDescription1");
        m_LeagueDescription2 = GameObject.Find("LeagueDescription2");
        m_MLBMark = GameObject.Find("SponsorLogo");

        m_PrevBtn = GameObject.Find("HomeBtn");
        m_NextBtn = GameObject.Find("ProgressBtn");

        m_PrevBtn.GetComponent<UIImageButton>().onClick = OnPrevButton;
        m_NextBtn.GetComponent<UIImageButton>().onClick = OnNextButton;
        m_PrevBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        Utility.ChangeHomeBtn(m_PrevBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());

        m_AwardSeasonSelect = new LeagueAwardSeasonSelectUI();
		m_AwardSeasonSelect.Initialize();
		m_AwardSeasonSelect.SetTitleText(BCommonStringTBL.GetStringG(1012037));
    }
	/// <summary>
	/// True shows the season panel and hides the progress button, both descriptions and the logo;
	/// false does the reverse.
	/// </summary>
	public void SetSeasonSelect(bool bEnable)
	{
		m_AwardSeasonSelect.SetShowGroup(bEnable);
        m_NextBtn.SetActive(!bEnable);
        m_LeagueDescription1.SetActive(!bEnable);
        m_LeagueDescription2.SetActive(!bEnable);
        m_MLBMark.SetActive(!bEnable);
	}
    
    public void SetSeasonRecord(SeasonHistoryData sData)
	{
		m_AwardSeasonSelect.SetSesonInfo(sData);
	}

    public void SetLeagueDescription1(string description)
    {
        // Only the first description goes through Utility.GetLinePeedText; the second is shown
        // exactly as given.
        string strResult = Utility.GetLinePeedText(description);
        m_LeagueDescription1.GetComponent<UILabel>().text = strResult;
    }

    public void SetLeagueDescription2(string description)
    {
        m_LeagueDescription2.GetComponent<UILabel>().text = description;
    }

    public void OnNextButton(GameObject go)
    {
        m_SceneManager.OnNextButton();
    }

    public void OnPrevButton(GameObject go)
    {
        // The home button goes through the manager's back handler, which pops this scene.
        m_SceneManager.OnBackButton();
    }
}
