/*
 * Drives a confirm popup that spends an entry cost. Awake finds its title, text and buttons, fills
 * the text from the string table and wires both buttons. OK reads the entrance cost and sends the
 * entrance request that matches the global game mode. Cancel resumes the game manager's
 * m_TBCManager and turns AI play on. Both paths hide the popup.
 */
using UnityEngine;

public class UseItemPopUp : MonoBehaviour
{
    public GameObject m_UseItem_Title;
    public GameObject m_UseItem_Desc;

    public GameObject m_UseItem_OK;
    public GameObject m_UseItem_Cancel;

    private float m_TimeSclae;

    /// <summary>
    /// Runs once per component, so the labels and handlers are set before OnEnter first shows the
    /// popup.
    /// </summary>
    void Awake()
    {
        m_UseItem_Title = GameObject.Find("UseItem_Title");
        m_UseItem_Desc = GameObject.Find("UseItem_Desc");

        m_UseItem_OK = GameObject.Find("UseItem_OK");
        m_UseItem_Cancel = GameObject.Find("UseItem_Cancel");

        // Uses "=", replacing any handler already on these buttons.
        m_UseItem_OK.GetComponent<UIImageButton>().onClick = OnUseItem_OKButton;
        m_UseItem_Cancel.GetComponent<UIImageButton>().onClick = OnUseItem_CancleButton;
        
        m_UseItem_OK.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CONFIRM;
        m_UseItem_Cancel.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        m_UseItem_Title.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220354);
        m_UseItem_Desc.GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220355);

    }
    public void OnEnter()
    {
        this.gameObject.SetActive(true);
    }
    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    private void OnUseItem_OKButton(GameObject go)
    {
        BGameCommonTBL table = (BGameCommonTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL);
        // Without the table the popup stays open and no request is sent.
        if (table == null)
            return;

        // The cost is read at click time and passed along as an int.
        int nItemPrice = (int)table.GetGameCommonData(GAMECOMMON_DATA.eGCOM_ENTRANCE_COST);
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        // Only modes 1 and 0 send a request; for any other mode the popup still closes without
        // one.
        if (GlobalData.g_eGameMode == 1) // Event
            man._REQ_GAME_ENTRANCE(nItemPrice);
        else if (GlobalData.g_eGameMode == 0) // matchDay
            man._REQ_MATCHDAY_ENTRANCE(nItemPrice);

        OnExit();
    }

    private void OnUseItem_CancleButton(GameObject go)
    {
        // Cancel sends no request. It resumes this manager and enables AI play before closing.
        HDLSceneManager man = (HDLSceneManager)GlobalData.GetGameManager();
        man.m_TBCManager.SetOn();

        GlobalData.GetLevelManager().m_MissionManager.IS_AI_PLAY = true;

        OnExit();
    }
}
