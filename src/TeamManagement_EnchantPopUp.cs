/*
 * Shows a popup for a team card where the player picks one of five stats and requests an enchant
 * that raises it by one. Awake finds the five stat button groups and the OK and Cancel buttons by
 * scene object name, wires their click handlers, creates the large card display and hides
 * everything. OnEnter fills the stat labels for the given card and resets the choice. A stat
 * button stores the chosen stat in eState and previews it one higher. OK sends the slot type, card
 * ID and chosen stat to the scene manager, or shows a message if no stat has been chosen.
 */
using UnityEngine;

//팀카드 상세에 Enchant화면입니다.
public class TeamManagement_EnchantPopUp : MonoBehaviour
{
    //좌측 카드.
    PlayerCardDisplay       m_EnchantCardL = null;
    
    //선숙 할수 있는 스테이터스
    UILabel[]               m_abilityinfo = new UILabel[5];
    /// <summary>
    /// These three arrays are parallel: the same index 0 to 4 always refers to the same button
    /// group and the same stat row.
    /// </summary>
    UILabel[]               m_abilityText = new UILabel[5];
    UIToggle[]              m_abilityBtn = new UIToggle[5];

    //밴치 카드타입 
    PLAYERCARD_SLOT_TYPE    eSlotType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
    /// <summary>
    /// The stat chosen for enchanting. MAX means nothing is chosen, and OnOkBtn checks for that
    /// before sending any request.
    /// </summary>
    PLAYERCARD_ADD_STAT     eState    = PLAYERCARD_ADD_STAT.MAX;

    public void Awake()
    {
        //배치
        {
            GameObject _Obj1;

            // Group i is looked up by the name BtnGroup(i+1), so i = 0 finds BtnGroup1.
            // GameObject.Find only returns active objects, so all five groups must exist and be
            // active when Awake runs.
            for (int i = 0; i < 5; ++i)
            {
                _Obj1 = GameObject.Find("BtnGroup" + (i + 1).ToString());
                m_abilityinfo[i] = _Obj1.transform.Find("ability_Value").GetComponent<UILabel>();
                m_abilityText[i] = _Obj1.transform.Find("ability_Text").GetComponent<UILabel>();
                m_abilityBtn[i]  = _Obj1.transform.Find("ability_Btn").GetComponent<UIToggle>();
            }
        }
        // The card display is created from a prefab path. Later code reads the base stats and the
        // card back from this display.
        m_EnchantCardL = ICreate.Create<PlayerCardDisplay>("Enchant_PopUp_Card", "UI/MLB/TeamManagement/PlayerCard_L");
        
        GameObject _Obj = GameObject.Find("Enchant_PopUp_OkBtn");
        _Obj.GetComponent<UIImageButton>().onClick = OnOkBtn;
        _Obj.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        
        GameObject _Obj2 = GameObject.Find("Enchant_PopUp_CancelBtn");
        _Obj2.GetComponent<UIImageButton>().onClick = OnCancelBtn;
        _Obj2.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;

        // Clicks are received through the UIButton on each toggle's object. Button k calls the
        // handler for stat row k.
        m_abilityBtn[0].GetComponent<UIButton>().ClickDelegate = Onstat1Btn;
        m_abilityBtn[1].GetComponent<UIButton>().ClickDelegate = Onstat2Btn;
        m_abilityBtn[2].GetComponent<UIButton>().ClickDelegate = Onstat3Btn;
        m_abilityBtn[3].GetComponent<UIButton>().ClickDelegate = Onstat4Btn;
        m_abilityBtn[4].GetComponent<UIButton>().ClickDelegate = Onstat5Btn;

        // Both the card and the popup start hidden, and stay hidden until OnEnter is called.
        m_EnchantCardL.SetActive(false);
        this.gameObject.SetActive(false);
    }

    public void OnExit()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the popup for a card and shows each stat as its base value plus the card's added
    /// value.
    /// </summary>
    public void OnEnter( PlayerCard card )
    {
        this.gameObject.SetActive(true);

        for (int i = 0; i < 5; ++i )
        {
            // All toggles are cleared so no selection from an earlier opening stays visible.
            m_abilityBtn[i].Set(false);
        }

        // This must run before the CheckStat calls below, because those calls read
        // m_PlayerCard_BaseInfo from this display.
        m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
        m_EnchantCardL.m_RootObj.SetActive(true);

        eSlotType = (PLAYERCARD_SLOT_TYPE)card.GetCardType();

        // In the batter case, the added values come from the card parameter. String IDs 220003 to
        // 220007 label the five rows.
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            CheckStat(0, m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactL() + card.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT));
            CheckStat(1, m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactR() + card.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT));
            CheckStat(2, m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterPower() + card.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER));
            CheckStat(3, m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpeed() + card.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED));
            CheckStat(4, m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonThrow() + card.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW));

            m_abilityText[0].text = BCommonStringTBL.GetStringG(220003);
            m_abilityText[1].text = BCommonStringTBL.GetStringG(220004);
            m_abilityText[2].text = BCommonStringTBL.GetStringG(220005);
            m_abilityText[3].text = BCommonStringTBL.GetStringG(220006);
            m_abilityText[4].text = BCommonStringTBL.GetStringG(220007);
        }
        else 
        {
            // In the pitcher case, the added values are read from the display's m_PlayerCard.
            // Pitcher control and speed are cast to int. String IDs 220008 to 220012 label the
            // rows.
            CheckStat(0, (int)m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherControl() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL));
            CheckStat(1, (int)m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherSpeed() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED));
            CheckStat(2, m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonStrength() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA));
            CheckStat(3, m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonRecovery() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY));
            CheckStat(4, m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpirits() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS));

            m_abilityText[0].text = BCommonStringTBL.GetStringG(220008);
            m_abilityText[1].text = BCommonStringTBL.GetStringG(220009);
            m_abilityText[2].text = BCommonStringTBL.GetStringG(220010);
            m_abilityText[3].text = BCommonStringTBL.GetStringG(220011);
            m_abilityText[4].text = BCommonStringTBL.GetStringG(220012);
        }

        // Resetting here means pressing OK before any stat button only shows the message popup.
        eState = PLAYERCARD_ADD_STAT.MAX;
    }
    
    //강화 신청
    void OnOkBtn(GameObject go)
    {
        // With no stat chosen, an OK popup built from two table strings is shown. Otherwise the
        // request carries the slot type and chosen stat as bytes, the card's unique ID as an int,
        // and a final 0.
        if(eState == PLAYERCARD_ADD_STAT.MAX)
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567)
                                                     , BCommonStringTBL.GetStringG(220664)
                                                     , false, null, null));
        }
        else
        {
            ((TeamManagementSceneManager)(object)GlobalData.GetGameManager()).REQ_TEAMCARD_ENCHANT((byte)eSlotType, (int)this.m_EnchantCardL.m_PlayerCard.GetUniqueID(), (byte)eState, 0); 
        }
    }

    //취소
    void OnCancelBtn(GameObject go)
    {
        // The choice is cleared before the popup hides, so the next opening starts with no stat
        // chosen.
        eState = PLAYERCARD_ADD_STAT.MAX;
        OnExit();
    }

    /// <summary>
    /// Row 0 maps to B_LCONTACT for batters and to P_CONTROL for pitchers. The other handlers
    /// follow the same pattern for rows 1 to 4.
    /// </summary>
    void Onstat1Btn()
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            eState = PLAYERCARD_ADD_STAT.B_LCONTACT;
        }
        else
        {
            eState = PLAYERCARD_ADD_STAT.P_CONTROL;
        }

        UpdateStat(0);
    }

    /// <summary>
    /// Row 1 maps to B_RCONTACT or P_SPEED.
    /// </summary>
    void Onstat2Btn()
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            eState = PLAYERCARD_ADD_STAT.B_RCONTACT;
        }
        else
        {
            eState = PLAYERCARD_ADD_STAT.P_SPEED;
        }

        UpdateStat(1);
    }
    /// <summary>
    /// Row 2 maps to B_POWER or C_STAMINA.
    /// </summary>
    void Onstat3Btn()
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            eState = PLAYERCARD_ADD_STAT.B_POWER;
        }
        else
        {
            eState = PLAYERCARD_ADD_STAT.C_STAMINA;
        }

        UpdateStat(2);
    }
    /// <summary>
    /// Row 3 maps to C_SPEED or C_RECOVERY.
    /// </summary>
    void Onstat4Btn()
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            eState = PLAYERCARD_ADD_STAT.C_SPEED;
        }
        else
        {
            eState = PLAYERCARD_ADD_STAT.C_RECOVERY;
        }

        UpdateStat(3);
    }

    /// <summary>
    /// Row 4 maps to C_THROW or C_SPIRITS.
    /// </summary>
    void Onstat5Btn()
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            eState = PLAYERCARD_ADD_STAT.C_THROW;
        }
        else
        {
            eState = PLAYERCARD_ADD_STAT.C_SPIRITS;
        }

        UpdateStat(4);
    }


    /// <summary>
    /// First rewrites all five labels with their current values, which undoes any earlier preview.
    /// Then it adds one to the selected row only. For example, if power is 57, choosing row 2 shows
    /// 58; choosing row 3 next puts row 2 back to 57.
    /// </summary>
    void UpdateStat(int Idx)
    {
        if (eSlotType == 0 || eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER)
        {
            // The added values here are read from the display's card, not from a stored copy of
            // the OnEnter argument.
            m_abilityinfo[0].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactL() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_LCONTACT)).ToString();
            m_abilityinfo[1].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterContactR() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_RCONTACT)).ToString();
            m_abilityinfo[2].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetBatterPower() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.B_POWER)).ToString();
            m_abilityinfo[3].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpeed() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPEED)).ToString();
            m_abilityinfo[4].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonThrow() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_THROW)).ToString();
        }
        else
        {
            m_abilityinfo[0].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherControl() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_CONTROL)).ToString();
            m_abilityinfo[1].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetPitcherSpeed() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.P_SPEED)).ToString();
            m_abilityinfo[2].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonStrength() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_STAMINA)).ToString();
            m_abilityinfo[3].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonRecovery() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_RECOVERY)).ToString();
            m_abilityinfo[4].text = (m_EnchantCardL.m_PlayerCard_BaseInfo.GetCommonSpirits() + m_EnchantCardL.m_PlayerCard.GetAddStatus(PLAYERCARD_ADD_STAT.C_SPIRITS)).ToString();
        }

        //선택 스테이터스만 수치 1 증가.
        m_abilityinfo[Idx].text = (int.Parse(m_abilityinfo[Idx].text) + 1 ).ToString();
    }

    /// <summary>
    /// Writes the value and enables the toggle only when the value is below 100. A value of 99
    /// stays selectable, while 100 or more is disabled. This check runs only from OnEnter, so a
    /// preview never changes which toggles are enabled.
    /// </summary>
    void CheckStat(int Idx, int stat)
    {
        m_abilityinfo[Idx].text = stat.ToString();

        if( stat >= 100 )
        {
            m_abilityBtn[Idx].isEnabled = false;
        }
        else
        {
            m_abilityBtn[Idx].isEnabled = true;
        }
    }
}
