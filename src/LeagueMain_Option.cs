/*
 * Drives the option panel where the player picks one of four league play modes, each tied to a
 * toggle button. Init finds the widgets, captions the buttons from the string table and binds the
 * handlers. It then turns a stored eGPT_AUTO into eGPT_ALL, applies the stored mode and hides the
 * panel. SetPlayType is the one path that updates the mode label, the checked toggle, the
 * explanation text and the mode stored on the league simulation manager. Each button handler calls
 * SetPlayType and then records a play-mode mission check.
 */
using UnityEngine;

public class LeagueMain_Option
{
    public GameObject m_Top;
    public UILabel m_PlayType;
    public UILabel m_Explain;
    public GameObject m_TickBtnGroup;
    /// <summary>
    /// The order is PlayBtn, AttackPlayBtn, ChanceBtn, AIPlayBtn. SetPlayType indexes this array by
    /// the play type's numeric value.
    /// </summary>
    public UIToggle[] m_ModeBtnList = new UIToggle[4];

    public void Init()
    {
        m_Top = GameObject.Find("OptionPanel");

        // Option
        m_PlayType = GameObject.Find("PlayType").GetComponent<UILabel>();
        m_Explain = GameObject.Find("Option_Explain").GetComponent<UILabel>();

        m_ModeBtnList[0] = GameObject.Find("PlayBtn").GetComponent<UIToggle>();
        m_ModeBtnList[1] = GameObject.Find("AttackPlayBtn").GetComponent<UIToggle>();
        m_ModeBtnList[2] = GameObject.Find("ChanceBtn").GetComponent<UIToggle>();
        m_ModeBtnList[3] = GameObject.Find("AIPlayBtn").GetComponent<UIToggle>();

        GameObject.Find("PlayBtn").GetComponent<UIButton>().ClickDelegate = OnModeSelect1;
        GameObject.Find("AttackPlayBtn").GetComponent<UIButton>().ClickDelegate = OnModeSelect2;
        GameObject.Find("ChanceBtn").GetComponent<UIButton>().ClickDelegate = OnModeSelect3;
        GameObject.Find("AIPlayBtn").GetComponent<UIButton>().ClickDelegate = OnModeSelect4;
        InitString();

        GameObject.Find("BacKBtn").GetComponent<UIImageButton>().onClick = OnBackBtn;

        // 자동 선택인따~
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type == eGAME_PLAY_TYPE.eGPT_AUTO)
        {
            // SetPlayType indexes a four-slot array by the enum value, so eGPT_AUTO is replaced by
            // eGPT_ALL before it is applied.
            GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eGAME_PLAY_TYPE.eGPT_ALL;
        }
        SetPlayType(GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type);
        m_Top.SetActive(false);
    }

    void InitString()
    {
        // Button i gets string 1009035 + i, the same range SetPlayType uses for the current-mode
        // label. The label therefore matches the checked button's caption when the enum value
        // equals the button index.
        for (uint i = 0; i < m_ModeBtnList.Length; i++)
        {
            m_ModeBtnList[i].Text = BCommonStringTBL.GetStringG(1009035u + i);
        }
    }

    public void OnEnter()
    {
        m_Top.SetActive(true);
    }

    public void OnExit()
    {
        m_Top.SetActive(false);
    }

    public bool IsActive()
    {
        return m_Top.activeSelf;
    }

    public void SetPlayType(eGAME_PLAY_TYPE eType)
    {
        m_PlayType.text = BCommonStringTBL.GetStringG(1009035u + (uint)eType);
        // The enum value is used directly as the toggle index and string offset. For example, a
        // value of 2 checks m_ModeBtnList[2] (ChanceBtn) and shows string 1009037. The mode is
        // also written back to the shared simulation manager.
        m_ModeBtnList[(int)eType].value = true;
        GlobalData.GetLevelManager().m_GameDataStorage.m_AILeagueSimulationManager.m_Type = eType;

        // Play types without a case here leave the explanation text unchanged.
        switch (eType)
        {
            case eGAME_PLAY_TYPE.eGPT_AI:
                m_Explain.text = BCommonStringTBL.GetStringG(220173);
                break;
            case eGAME_PLAY_TYPE.eGPT_ATTACK:
                m_Explain.text = BCommonStringTBL.GetStringG(220544);
                break;
            case eGAME_PLAY_TYPE.eGPT_ALL:
                m_Explain.text = BCommonStringTBL.GetStringG(220169);
                break;
            case eGAME_PLAY_TYPE.eGPT_CHANCE:
                m_Explain.text = BCommonStringTBL.GetStringG(220171);
                break;
        }
    }


    /// <summary>
    /// Back only hides the panel, since the mode was already stored when it was chosen.
    /// </summary>
    void OnBackBtn(GameObject go)
    {
        OnExit();
    }

    /// <summary>
    /// Each mode handler applies its mode and then records the IS_CHECK_PLAYMODE mission entry,
    /// even when that mode was already selected.
    /// </summary>
    void OnModeSelect1()
    {
        SetPlayType(eGAME_PLAY_TYPE.eGPT_ALL);
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PLAYMODE, 1, true);
    }

    void OnModeSelect2()
    {
        SetPlayType(eGAME_PLAY_TYPE.eGPT_ATTACK);
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PLAYMODE, 1, true);
    }

    void OnModeSelect3()
    {
        SetPlayType(eGAME_PLAY_TYPE.eGPT_CHANCE);
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PLAYMODE, 1, true);
    }

    void OnModeSelect4()
    {
        SetPlayType(eGAME_PLAY_TYPE.eGPT_AI);
        GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_PLAYMODE, 1, true);
    }
}
