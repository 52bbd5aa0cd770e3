/*
 * Runs a paged battle-mode country picker and sends the chosen country to the server. The
 * continent toggles call OnSelectCountry, which stores a continent code in m_CountryCode. Moving
 * to page 2 shows that continent's country panel, whose toggles call OnSelectCountry2 to store a
 * zero-based country index in m_CountryIdx. The right button on page 2 moves to page 3 and sends
 * the code plus the index. A success reply saves the country in the personal info and pushes the
 * battle lobby, while a failure reply hides the loading UI and returns to page 2. The home button
 * steps back one page, or leaves the scene from page 0.
 */
using UnityEngine;

public class BattleModeCountrySelectSceneManager : MonoBehaviourExtend, INetwork
{
    /// <summary>
    /// Set at the start of Initialize, so a second call returns at once, and until then
    /// OnSelectCountry ignores toggle events.
    /// </summary>
    bool                                    m_bInitialize;

    // Local Object
    s_LevelManager LEVEL_MANAGER;
    s_NetManager NETMANAGER;

    BattleModeCountrySelectSceneUI m_SceneUI;

    E_COUNTRY_CODE m_CountryCode;
    int m_CountryIdx;

    /// <summary>
    /// Current page, 0 to 3; page 3 means the country request is pending, and neither button has a
    /// case for it.
    /// </summary>
    private byte m_Page = 0;

    GameObject m_CountryDragPanel;

    public override int GetClassType() { return 40; }

    void Start()
    {
        Initialize();
    }
    void Initialize()
    {
        if (m_bInitialize)
        {
            return;
        }

        m_bInitialize = true;

        GameObject oLevelManager = GameObject.Find("LevelManager");
        if (oLevelManager)
        {
            LEVEL_MANAGER = oLevelManager.GetComponent<s_LevelManager>();
        }

        GameObject oNetManager = GameObject.Find("NetManager");
        if (oNetManager)
        {
            NETMANAGER = oNetManager.GetComponent<s_NetManager>();
            // Registers this object to receive OnReceiveServerMessage and the connect and
            // disconnect callbacks.
            NETMANAGER.SetInterface(this);
        }

	if(GlobalUIManager.Instance != null)
        GlobalUIManager.Instance.SceneChangeSetting();

        // Tells the server the client has entered the battle scene, before this object becomes the
        // global game manager.
        _NOTIFY_GAME_SCENE();

        GlobalData.SetLevelManager(LEVEL_MANAGER);
        GlobalData.SetGameManager(this);

        m_SceneUI = new BattleModeCountrySelectSceneUI();
        m_SceneUI.Initialize();

        //리스너 등록
        m_SceneUI.Btn_ASIA.onChecked = OnSelectCountry;
        m_SceneUI.Btn_EU.onChecked = OnSelectCountry;
        m_SceneUI.Btn_AF.onChecked = OnSelectCountry;
        m_SceneUI.Btn_NA.onChecked = OnSelectCountry;
        m_SceneUI.Btn_SA.onChecked = OnSelectCountry;
        m_SceneUI.Btn_AUS.onChecked = OnSelectCountry;

        m_SceneUI.RightBtn.onClick = this.OnRightBtn;
        m_SceneUI.HomeBtn.onClick = this.OnHomeBtn;

        // Country toggles are named Btn_1 to Btn_N, eight to an Item container; (i - 1) / 8 + 1
        // picks the container, so Btn_8 is in Item1, Btn_9 in Item2 and Btn_17 in Item3.
        for (int i = 1; i <= 8; i++)
        {
            // North America and Oceania have at most eight buttons, so they use Item1 directly.
            m_SceneUI.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        for (int i = 1; i <= 11; i++)
        {
            m_SceneUI.SA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        for (int i = 1; i <= 17; i++)
        {
            m_SceneUI.ASIA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        for (int i = 1; i <= 21; i++)
        {
            m_SceneUI.EUROPE_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        for (int i = 1; i <= 2; i++)
        {
            m_SceneUI.OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }

        for (int i = 1; i <= 15; i++)
        {
            m_SceneUI.AFREECA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i).GetComponent<UIToggle>().onChecked = OnSelectCountry2;
        }


        // Always opens on page 0, matching the initial m_Page.
        m_SceneUI.SetActivePage(0);
    }

    void OnRightBtn(GameObject go)
    {
        switch (m_Page)
        {
            case 0:
                m_Page = 1;
                m_SceneUI.SetActivePage(1);
                break;
            case 1:
                m_Page = 2;
                m_SceneUI.SetActivePage(2);
                // Shows the country panel of the continent chosen on the previous page.
                m_SceneUI.SettingCountryPanel(m_CountryCode);
                break;
            case 2:
                m_Page = 3;
                GameUI.ActiveLoadingUI(true);
                // The loading UI stays up until the A_GAMEACCOUNT_COUNTRY reply arrives.
                _REQ_GAMEACCOUNT_COUNTRY();
                break;
        }
    }

    void OnHomeBtn(GameObject go)
    {
        switch (m_Page)
        {
            case 0:
                LEVEL_MANAGER.PushScene(GameScene.SinglePlayMenuScene, true);
                break;
            case 1:
                m_Page = 0;
                m_SceneUI.SetActivePage(0);
                break;
            case 2:
                m_Page = 1;
                m_SceneUI.SetActivePage(1);
                // Reruns the continent check so the continent name and the right button match the
                // toggles again.
                OnSelectCountry(0);
                break;
        }


    }

    void _REQ_GAMEACCOUNT_COUNTRY()
    {
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_GAMEACCOUNT_COUNTRY);
            // The continent code's enum value serves as a base and the country index as an offset;
            // Btn_3 gives index 2, so the value sent is the continent's value plus 2.
            NETMANAGER.Write.Serialize((int)m_CountryCode + m_CountryIdx);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    public override void RJoystickOnPress(RJoyStick stick) { }
    public override void RJoyStickOnRelease(RJoyStick stick) { }
    public override void RJoyStickOnChange(RJoyStick stick) { }
    public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
    public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
    public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	
    public void OnConnectServer() { }
    public void OnDisconnectServer() { }

    public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
    {
        switch (pType)
        {
            case PROTOCAL_TYPE.A_GAMEACCOUNT_COUNTRY:
                {
                    // The reply holds a result byte followed by an int country value, and the
                    // reads must follow that order; a result of 0 means success.
                    uint nResult = NETMANAGER.Read.ReadByte();
                    int nCountry = NETMANAGER.Read.ReadInt32();
                    if (nResult == 0)
                    {
                        // Saves the country value returned by the server rather than the one sent.
                        LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCountry = nCountry;
                        LEVEL_MANAGER.PushScene(GameScene.BattleMode_LobbyScene, true);
                    }
                    else
                    {
                        GameUI.ActiveLoadingUI(false);
                        // Returns to page 2 so the player can pick again; the panel shown is left
                        // unchanged.
                        m_Page = 2;
                    }
                    break;
                }

        }
    }

    void OnGUI()
    {
        Utility.OnGUI();
    }
    void DeactiveExhibitionPopup()
    {

    }

    void Update()
    {

    }
    void _NOTIFY_GAME_SCENE()
    {
        if (NETMANAGER.Write != null)
        {
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_GAME_SCENE);
            NETMANAGER.Write.Serialize((byte)E_SERVER_GAME_SCENE.eGS_BATTLE);
            NETMANAGER.Write.SerializeEnd();
        }
    }
    void _REQ_BATTLE_ENEMYLINEUP(int GameIndex)
    {
        // Zero or negative indexes send nothing and leave the loading UI as it was.
        if (GameIndex > 0)
        {
            GameUI.ActiveLoadingUI(true);
            NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_BATTLE_ENEMYLINEUP);
            NETMANAGER.Write.Serialize((int)GameIndex);
            NETMANAGER.Write.SerializeEnd();
        }
    }

    public override void SceneChangeSetting()
    {
        GamePopupUI.ClosePopup(true, false);
    }

    public override bool OnBackButton()// 네비게이션 키에 설정된 자료형 리턴
    {
        LEVEL_MANAGER.PopScene(false);
        return true;
    }

    public override bool OnExitButton() { return true; }
    public override bool OnProgressButton() { return false; }

    public override void Destroy()
    {
        GlobalData.SetGameManager(null);
    }

    /// <summary>
    /// The parameter is ignored; the toggles are read directly by name.
    /// </summary>
    public void OnSelectCountry(int param)
    {
        if (!m_bInitialize)
        {
            return;
        }

        m_SceneUI.RightBtn.isEnabled = true;

        // Checked in the fixed order Asia, Europe, Africa, North America, South America, Oceania;
        // the first checked toggle wins, and if none is checked the stored code and name stay as
        // before.
        if (GameObject.Find("Btn_ASIA").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_ASIA;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060009u));
        }
        else if (GameObject.Find("Btn_EU").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_EUROPE;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060010u));
        }
        else if (GameObject.Find("Btn_AF").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_AFREECA;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060011u));
        }
        else if (GameObject.Find("Btn_NA").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_NORTH_AMERICA;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060007u));
        }
        else if (GameObject.Find("Btn_SA").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_SOUTH_AMERICA;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060008u));
        }
        else if (GameObject.Find("Btn_AUS").GetComponent<UIToggle>().value)
        {
            m_CountryCode = E_COUNTRY_CODE.eCC_OCEANIA;
            m_SceneUI.SetContinentName(BCommonStringTBL.GetStringG(1060290u));
        }
    }

    /// <summary>
    /// Unlike OnSelectCountry, this handler has no initialization check.
    /// </summary>
    public void OnSelectCountry2(int param)
    {
        m_SceneUI.RightBtn.isEnabled = true;

        // Scans every toggle of the current continent's panel; when more than one is checked, the
        // last in order wins. A code that matches no case leaves m_CountryIdx unchanged.
        switch (m_CountryCode)
        {
            case E_COUNTRY_CODE.eCC_NORTH_AMERICA:

                for (int i = 1; i <= 8; i++)
                {
                    var t = m_SceneUI.NA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i);
                    if (t.GetComponent<UIToggle>().value)
                    {
                        // Zero-based, so Btn_1 gives index 0.
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_SOUTH_AMERICA:

                for (int i = 1; i <= 11; i++)
                {
                    var t = m_SceneUI.SA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i);

                    if (t.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_ASIA:

                for (int i = 1; i <= 17; i++)
                {
                    var t = m_SceneUI.ASIA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i);

                    if (t.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_EUROPE:

                for (int i = 1; i <= 21; i++)
                {
                    var t = m_SceneUI.EUROPE_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i);

                    if (t.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_OCEANIA:
                for (int i = 1; i <= 2; i++)
                {
                    var t = m_SceneUI.OCEANIA_Panel.transform.FindChild("grid").FindChild("Item1").FindChild("Btn_" + i);

                    if (t.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;

            case E_COUNTRY_CODE.eCC_AFREECA:

                for (int i = 1; i <= 15; i++)
                {
                    var t = m_SceneUI.AFREECA_Panel.transform.FindChild("grid").FindChild("Item" + ((i - 1) / 8 + 1)).FindChild("Btn_" + i);

                    if (t.GetComponent<UIToggle>().value)
                    {
                        m_CountryIdx = i - 1;
                    }
                }
                break;
        }
        // Logs the same sum that _REQ_GAMEACCOUNT_COUNTRY sends, cast back to E_COUNTRY_CODE.
        Debug.Log((E_COUNTRY_CODE)((int)m_CountryCode + m_CountryIdx));
    }
}
