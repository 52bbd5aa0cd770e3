/*
 * Runs the purchase popup, which has two groups of six buttons: the star group buys cash and the
 * gold group spends cash on gold. Initialize must run first; it binds the groups, fills the button
 * texts from the charge table, wires the buttons and hides the popup. OnEnter(bool) shows one
 * group or the other. Gold buttons check the player's cash and ask for confirmation before telling
 * the parent GlobalUIManager to start payment. Star buttons start payment at once on the Google
 * vendor and confirm first elsewhere, passing the chosen ID through the parent's m_nUID.
 */
using UnityEngine;
using System.Collections.Generic;

public class PaymentPopup : MonoBehaviour
{
    /// <summary>
    /// The gold ID chosen by the last gold button. ChargeGoldOkBtn sends it once, then resets it to
    /// 0, and sends nothing while it is 0.
    /// </summary>
    private int m_SelectedGoldID;


    public GlobalUIManager m_Parent;
    public GameObject m_StarGroup;
    public GameObject m_GoldGroup;

    public GameObject m_CloseBtn;

    private BCommonStringTBL m_CommonStringTBL;

    /// <summary>
    /// Slot i belongs to button Btn(i+1), filled in the order InitString meets table entries. m_UID
    /// keeps the table keys of gold entries; m_PID keeps the m_UID values of star entries for the
    /// running market.
    /// </summary>
    private uint[] m_UID = new uint[6];
    private uint[] m_PID = new uint[6];

    // Use this for initialization
    void Start()
    {
        
    }

    public void Initialize(GlobalUIManager Parent){
        m_Parent = Parent;

        // Object 받기
        m_StarGroup = gameObject.transform.FindChild("StarGroup").gameObject;
        // Both groups must be found before InitString runs, because it writes labels under them.
        m_GoldGroup = gameObject.transform.FindChild("GoldGroup").gameObject;
        m_CloseBtn = gameObject.transform.FindChild("CloseButton2").gameObject;

        // 텍스트 초기화
        InitString();

        // Handlers are assigned with =, which replaces any existing onClick on these buttons.
        m_StarGroup.transform.FindChild("Btn1").GetComponent<UIImageButton>().onClick = OnChargeStar1Button;
        m_StarGroup.transform.FindChild("Btn2").GetComponent<UIImageButton>().onClick = OnChargeStar2Button;
        m_StarGroup.transform.FindChild("Btn3").GetComponent<UIImageButton>().onClick = OnChargeStar3Button;
        m_StarGroup.transform.FindChild("Btn4").GetComponent<UIImageButton>().onClick = OnChargeStar4Button;
        m_StarGroup.transform.FindChild("Btn5").GetComponent<UIImageButton>().onClick = OnChargeStar5Button;
        m_StarGroup.transform.FindChild("Btn6").GetComponent<UIImageButton>().onClick = OnChargeStar6Button;

        m_GoldGroup.transform.FindChild("Btn1").GetComponent<UIImageButton>().onClick = OnChargeGold1Button;
        m_GoldGroup.transform.FindChild("Btn2").GetComponent<UIImageButton>().onClick = OnChargeGold2Button;
        m_GoldGroup.transform.FindChild("Btn3").GetComponent<UIImageButton>().onClick = OnChargeGold3Button;
        m_GoldGroup.transform.FindChild("Btn4").GetComponent<UIImageButton>().onClick = OnChargeGold4Button;
        m_GoldGroup.transform.FindChild("Btn5").GetComponent<UIImageButton>().onClick = OnChargeGold5Button;
        m_GoldGroup.transform.FindChild("Btn6").GetComponent<UIImageButton>().onClick = OnChargeGold6Button;

        m_CloseBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;


        // The popup stays hidden until OnEnter.
        gameObject.SetActive(false);
    }

    public void InitString()
    {
        BCommonChargeTBL pChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;

        int nGN = 0;
        int nSN = 0;

        // Slots fill in the table's enumeration order, counted separately for gold (type 1) and
        // star (type 0) entries. Star entries for another market are skipped and take no slot.
        foreach (KeyValuePair<uint, BCommonCharge> item in pChargeTBL.GetChargeTBL())
        {
            if (item.Value.m_Type == 1)
            {
                m_UID[nGN] = item.Key;
                Transform tr = m_GoldGroup.transform.FindChild("Btn" + (nGN + 1).ToString());
                tr.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(item.Value.m_Name);
                tr.FindChild("Bonus").GetComponent<UILabel>().text = string.Format("{0} + {1} {2}", m_CommonStringTBL.GetString(220947), item.Value.m_GoldBonus, m_CommonStringTBL.GetString(220271));
                tr.FindChild("Cost").GetComponent<UILabel>().text = item.Value.m_GoldCost.ToString() + m_CommonStringTBL.GetString(220745);
                nGN++;
            }
            else if (item.Value.m_Type == 0 && item.Value.m_Market == UnityToApp.getVersion())
            {
                m_PID[nSN] = item.Value.m_UID;
                Transform tr = m_StarGroup.transform.FindChild("Btn" + (nSN + 1).ToString());
                tr.GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(item.Value.m_Name);
                tr.FindChild("Bonus").GetComponent<UILabel>().text = string.Format("{0} + {1} {2}", m_CommonStringTBL.GetString(220947), item.Value.m_StarBonus, m_CommonStringTBL.GetString(220745));
                tr.FindChild("Cost").GetComponent<UILabel>().text = string.Format(m_CommonStringTBL.GetString(220796), item.Value.m_StarCost.ToString());
                nSN++;
                if (UnityToApp.getVersion() == (int)E_VENDER.eV_GOOGLE)
                {
                }
                else if (UnityToApp.getVersion() == (int)E_VENDER.eV_SKT)
                {
                }
                else if (UnityToApp.getVersion() == (int)E_VENDER.eV_APPLE)
                {
                    // On the Apple vendor each listed star entry is also registered with
                    // RalratiaBinding by its UID and product ID.
                    RalratiaBinding.addPurchasesItem((int)item.Value.m_UID, item.Value.m_PID);
                }
            }
        }
    }

    public void OnEnter(bool bCash)
    {
        if(bCash == true)
        {
            // The title joins two table strings; only the first one differs between cash mode and
            // gold mode.
            gameObject.transform.FindChild("PaymentTitle").GetComponent<UILabel>().text = string.Format("{0} {1}", m_CommonStringTBL.GetString(220745), m_CommonStringTBL.GetString(220801));
        }
        else{
            gameObject.transform.FindChild("PaymentTitle").GetComponent<UILabel>().text = string.Format("{0} {1}", m_CommonStringTBL.GetString(220271), m_CommonStringTBL.GetString(220801));
        }

        gameObject.SetActive(true);
        // Exactly one group is visible: true shows the star (cash) group, false shows the gold
        // group.
        m_StarGroup.SetActive(bCash);
        m_GoldGroup.SetActive(!bCash);

        CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
    }


    public void OnClose()
    {
        // Called with no argument, this sets the close button's onClick to null. A close handler
        // has to be installed again through SetCloseEvent after each close.
        SetCloseEvent();
        
        gameObject.SetActive(false);
    }

    #region EVENT


    void OnChargeGold1Button(GameObject go)
    {
        SetChargeGoldButton(262000, 0);
    }

    void OnChargeGold2Button(GameObject go)
    {
        SetChargeGoldButton(262001, 1);
    }

    void OnChargeGold3Button(GameObject go)
    {
        SetChargeGoldButton(262002, 2);
    }

    void OnChargeGold4Button(GameObject go)
    {
        SetChargeGoldButton(262003, 3);
    }

    void OnChargeGold5Button(GameObject go)
    {
        SetChargeGoldButton(262004, 4);
    }

    void OnChargeGold6Button(GameObject go)
    {
        SetChargeGoldButton(262005, 5);
    }

    /// <summary>
    /// goldID is the value later sent for payment, while dataIdx picks the table entry that
    /// supplies cost and gold amount. m_SelectedGoldID is stored before the lookup, even when no
    /// popup follows because the entry is missing or not type 1.
    /// </summary>
    void SetChargeGoldButton(int goldID, int dataIdx)
    {
        m_SelectedGoldID = goldID;

        BCommonChargeTBL pChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        BCommonCharge pCharge = null;
        pChargeTBL.FindFromTBL(m_UID[dataIdx], out pCharge);

        if (pCharge != null && pCharge.m_Type == 1)
        {
            BCommonStringTBL pStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
            // With cash below the cost, for example 50 cash against a cost of 100, the popup
            // offers ShowBuyCash instead, which reopens this popup in cash mode.
            if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash < pCharge.m_GoldCost)
            {
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220468), false, ShowBuyCash, null));
            }
            else
            {
                // The message format receives the cost first, then the gold amount.
                string strMessage = string.Format(pStringTBL.GetString(220497), pCharge.m_GoldCost, pCharge.m_Gold);
                GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), strMessage, false, ChargeGoldOkBtn, null));
            }
        }
    }

    void ShowBuyCash(GameObject go)
    {
        OnEnter(true);
    }

    void ChargeGoldOkBtn(GameObject go)
    {
        // Clearing the ID right after the request means a second OK for the same selection sends
        // nothing.
        if (m_SelectedGoldID > 0)
        {
            m_Parent._REQ_PAY_START(m_SelectedGoldID);
            m_SelectedGoldID = 0;
        }
    }

    private void PopupChargeStar(int nUID)
    {
        BCommonChargeTBL pChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        BCommonCharge pCharge = null;
        if (pChargeTBL.FindFromTBL((uint)nUID, out pCharge))
        {
            // The ID is kept on the parent so OnChargeStarOk can send it; cancel sets it back to
            // 0. If the table has no entry, no popup appears and m_nUID keeps its old value.
            m_Parent.m_nUID = nUID;
            string strtTxt = string.Format(BCommonStringTBL.GetStringG(220794), BCommonStringTBL.GetStringG(pCharge.m_Name), pCharge.m_StarCost);
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), strtTxt, false, OnChargeStarOk, OnChargeStarCancel));
        }
    }

    private void OnChargeStarOk(GameObject go)
    {
        m_Parent._REQ_PAY_START(m_Parent.m_nUID);
    }

    private void OnChargeStarCancel(GameObject go)
    {
        m_Parent.m_nUID = 0;
    }

    private void ChargeStar(int idx)
    {
        // The Google vendor skips the confirmation popup; every other vendor goes through
        // PopupChargeStar.
        if (UnityToApp.getVersion() == (int)E_VENDER.eV_GOOGLE)
        {

            m_Parent._REQ_PAY_START((int)m_PID[idx]);
        }
        else
        {
            PopupChargeStar((int)m_PID[idx]);
        }
    }

    void OnChargeStar1Button(GameObject go)
    {
        ChargeStar(0);
    }

    void OnChargeStar2Button(GameObject go)
    {
        ChargeStar(1);
    }

    void OnChargeStar3Button(GameObject go)
    {
        ChargeStar(2);
    }

    void OnChargeStar4Button(GameObject go)
    {
        ChargeStar(3);
    }

    void OnChargeStar5Button(GameObject go)
    {
        ChargeStar(4);
    }

    void OnChargeStar6Button(GameObject go)
    {
        ChargeStar(5);
    }
   

    /// <summary>
    /// Replaces the close button's click handler rather than adding to it; the default null clears
    /// it.
    /// </summary>
    public void SetCloseEvent(UIImageButton.VoidDelegate pFunc = null)
    {
        m_CloseBtn.GetComponent<UIImageButton>().onClick = pFunc;
    }

    #endregion
}
