/*
 * Drives a two-stage first-purchase popup: an event banner with OK and Cancel buttons, and a
 * six-slot charge panel. Initialize finds both groups by name, wires their buttons, hides both
 * groups and caches the tables, so it must run before the other methods. SetChargeContents fills
 * the banners and slots from the first-charge table for a year-month key and records each slot's
 * charge UID. OK on the banner opens the charge panel. A slot click then either starts payment at
 * once on the Google build or asks for confirmation first, holding the pending UID in
 * m_Parent.m_nUID until OK or Cancel.
 */
using UnityEngine;

public class FirstChargePopup : MonoBehaviour {

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public GlobalUIManager m_Parent;

    public GameObject m_EventGroup = null;
    public GameObject m_ChargeGroup = null;


    UITexture m_EventPopupImg = null;
    UITexture m_ChargePopupImg = null;
    BCommonChargeTBL m_CommonChargeTBL = null;
    BCommonFirstChargeTBL m_CommonFirstChargeTBL = null;
    /// <summary>
    /// Parallel arrays indexed 0 to 5: entry i-1 holds the slot object and charge UID for table row
    /// i, filled by Initialize and SetChargeContents and read by ChargeStar.
    /// </summary>
    GameObject[] m_Slot = new GameObject[6];
    uint[] m_CommonChargeUID = new uint[6];


    public void Initialize(GlobalUIManager Parent)
    {
        m_Parent = Parent;
        // GameObject.Find only returns active objects, so both groups must be active in the scene
        // when this runs; they are hidden only after all lookups and wiring are done.
        m_EventGroup = GameObject.Find("EventPopUpGroup");
        m_EventPopupImg = m_EventGroup.transform.FindChild("InFrame").FindChild("Texture").GetComponent<UITexture>();


        m_ChargeGroup = GameObject.Find("ChargePopUpGroup");
        m_ChargePopupImg = m_ChargeGroup.transform.FindChild("Texture").GetComponent<UITexture>();
        m_Slot[0] = m_ChargeGroup.transform.FindChild("Slot1").gameObject;
        m_Slot[0].GetComponent<UIImageButton>().onClick = OnChargeButton1;
        m_Slot[1] = m_ChargeGroup.transform.FindChild("Slot2").gameObject;
        m_Slot[1].GetComponent<UIImageButton>().onClick = OnChargeButton2;
        m_Slot[2] = m_ChargeGroup.transform.FindChild("Slot3").gameObject;
        m_Slot[2].GetComponent<UIImageButton>().onClick = OnChargeButton3;
        m_Slot[3] = m_ChargeGroup.transform.FindChild("Slot4").gameObject;
        m_Slot[3].GetComponent<UIImageButton>().onClick = OnChargeButton4;
        m_Slot[4] = m_ChargeGroup.transform.FindChild("Slot5").gameObject;
        m_Slot[4].GetComponent<UIImageButton>().onClick = OnChargeButton5;
        m_Slot[5] = m_ChargeGroup.transform.FindChild("Slot6").gameObject;
        m_Slot[5].GetComponent<UIImageButton>().onClick = OnChargeButton6;

        Transform trans = m_ChargeGroup.transform.FindChild("CloseBtn");
        trans.GetComponent<UIImageButton>().onClick = OnChargeCloseBtn;


        trans = m_EventGroup.transform.FindChild("InFrame").FindChild("OkCancel_OK");
        trans.GetComponent<UIImageButton>().onClick = OnEventBuyOK;

        trans = m_EventGroup.transform.FindChild("InFrame").FindChild("OkCancel_Cancel");
        trans.GetComponent<UIImageButton>().onClick = OnEventBuyCancel;

        m_EventGroup.SetActive(false);
        m_ChargeGroup.SetActive(false);

        // Both tables come from the level manager's table manager.
        m_CommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        m_CommonFirstChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FIRSTCHARGE_TBL) as BCommonFirstChargeTBL;
    }


    public void ActiveEventPopupGroup()
    {
        m_EventGroup.SetActive(true);
        m_ChargeGroup.SetActive(false);
    }


    public void ActiveChargePopupGroup()
    {
        // Does nothing while the popup object itself is inactive, so after OnEventBuyCancel or
        // OnExit hides it, this call has no effect until the object is shown again.
        if (gameObject.activeSelf == false)
        {
            return;
        }
        // On the Google build, billing is started through the parent before the slots are shown.
        if (UnityToApp.getVersion() == (int)E_VENDER.eV_GOOGLE)
        {
            m_Parent.GoogleStartBilling();
        }
        m_EventGroup.SetActive(false);
        m_ChargeGroup.SetActive(true);
    }

    
    public void SetEventPopupTexture(string str)
    {
        Transform trans = m_EventGroup.transform.FindChild("InFrame").FindChild("Texture");
        trans.GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_CYVERA_UITexture_" + str, "CYVERA_UITexture/FirstCharge/" + str, false) as Texture;
    }

    public void SetChargePopupTexture(string str)
    {
        Transform trans = m_ChargeGroup.transform.FindChild("Texture");
        trans.GetComponent<UITexture>().mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_CYVERA_UITexture_" + str, "CYVERA_UITexture/FirstCharge/" + str, false) as Texture;
    }


    public bool SetChargeContents(int YearAndMonth)
    {
        BCommonFirstChargeTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_FIRSTCHARGE_TBL) as BCommonFirstChargeTBL;
        // The row key is YearAndMonth * 100 + 1; for example 202405 gives 20240501. If that row is
        // missing, false is returned and no texture or slot is changed.
        BCommonFirstCharge data = table.GetFirstChargeDataByUID((uint)((YearAndMonth * 100)+1));
        if (data == null)
        {
            return false;
        }


        // m_Lang indexes the per-language image name arrays, so the same row can carry a different
        // banner for each language.
        string a = data.m_szEventPopupImg[GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang];
        SetEventPopupTexture(a);

        a = data.m_szChargePopupImg[GlobalData.GetLevelManager().m_GameDataStorage.m_gameConfig.m_Lang];
        SetChargePopupTexture(a);
        // On the LG store (eV_LG) the slot rows are shifted by 6. For example, 202405 gives
        // 20240501..06 by default and 20240507..12 on LG, while the banners always come from ...01.
        int nVersion = 0;
        if (UnityToApp.getVersion() == (int)E_VENDER.eV_LG)
        {
            nVersion = 6;
        }
        // Every one of the six rows, and the charge entry each one names, is expected to exist,
        // because neither lookup result is checked before use.
        for (int i = 1; i <= 6; ++i)
        {
            uint nDataUID = (uint)((YearAndMonth * 100) + i + (nVersion));
            data = table.GetFirstChargeDataByUID(nDataUID);
            // Stored so that a later click on slot i can find the charge entry to buy.
            m_CommonChargeUID[i - 1] = data.m_CommonChargeID;
            BCommonChargeTBL CommonChargeTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
            BCommonCharge CommonChargeData = null;
            CommonChargeTBL.FindFromTBL(data.m_CommonChargeID, out CommonChargeData);
            m_Slot[i-1].transform.FindChild("Desc").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)data.m_PopupTitleStringID);
            // Type 1 entries are priced in gold and type 0 entries in stars. Gold slots use icons
            // charge-coin-1 to charge-coin-3, and slots 4 to 6 all use charge-coin-4. Star slots
            // use charge-star-1 to charge-star-6. Any other type leaves the labels unchanged.
            if (CommonChargeData.m_Type == 1)
            {
                m_Slot[i - 1].transform.FindChild("Cash").GetComponent<UILabel>().text = CommonChargeData.m_GoldCost.ToString() + BCommonStringTBL.GetStringG(220745u);
                m_Slot[i - 1].transform.FindChild("Star").GetComponent<UILabel>().text = CommonChargeData.m_Gold.ToString();
                m_Slot[i - 1].transform.FindChild("Sprite (charge-star-1)").GetComponent<UISprite>().spriteName = "charge-coin-" + ((i < 4) ? i.ToString() : "4");
            }
            else if (CommonChargeData.m_Type == 0)
            {
                m_Slot[i - 1].transform.FindChild("Cash").GetComponent<UILabel>().text = string.Format(BCommonStringTBL.GetStringG(220796u), CommonChargeData.m_StarCost.ToString());
                m_Slot[i - 1].transform.FindChild("Star").GetComponent<UILabel>().text = CommonChargeData.m_Star.ToString();
                m_Slot[i - 1].transform.FindChild("Sprite (charge-star-1)").GetComponent<UISprite>().spriteName = "charge-star-" + i.ToString();
            }
            // Bonus types 1 and 2 take their amount from the first-charge row, and type 3 takes it
            // from the charge entry according to its currency. Type 0 and unknown values leave the
            // Bonus label with whatever text it already had, possibly from an earlier call.
            switch (data.m_BonusType)
            {
                case 0: // 없음
                    break;
                case 1: // Star
                    m_Slot[i - 1].transform.FindChild("Bonus").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220947u) + " + " + data.m_nChargeStarBonus.ToString() + "star";
                    break;
                case 2: // Gold
                    m_Slot[i - 1].transform.FindChild("Bonus").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220947u) + " + " + data.m_nChargeGoldBonus.ToString() + "gold";
                    break;
                case 3:
                    if (CommonChargeData.m_Type == 1)
                    {
                        m_Slot[i - 1].transform.FindChild("Bonus").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220947u) + " + " + CommonChargeData.m_GoldBonus.ToString() + "gold";
                    }
                    else if (CommonChargeData.m_Type == 0)
                    {
                        m_Slot[i - 1].transform.FindChild("Bonus").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(220947u) + " + " + CommonChargeData.m_StarBonus.ToString() + "star";
                    }
                    break;
            }
        }
        return true;
    }

    
    private void OnEventBuyOK(GameObject go)
    {
        // Moves from the banner to the charge panel, and starts Google billing when that build is
        // active.
        ActiveChargePopupGroup();
    }


    private void OnEventBuyCancel(GameObject go)
    {
        // Hides the whole popup. Only a game manager that reports the single-play menu class type
        // is told that the popup has ended.
        gameObject.SetActive(false);
        MonoBehaviourExtend Manager = GlobalData.GetGameManager();
        if (null != Manager)
        {
            if (Manager.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR.GetHashCode())
            {
                SinglePlayMenuSceneManager SceneManager = Manager as SinglePlayMenuSceneManager;
                if (null != SceneManager)
                {
                    SceneManager.ReturnFromFirstChargePopup();
                }
            }
        }
    }


    /// <summary>
    /// Behaves the same as the banner Cancel, but is public and is not wired to a button here.
    /// </summary>
    public void OnExit(GameObject go)
    {
        gameObject.SetActive(false);
        MonoBehaviourExtend Manager = GlobalData.GetGameManager();
        if (null != Manager)
        {
            if (Manager.GetClassType() == CLASS_TYPE.CT_SINGLEPLAYMENU_SCENE_MGR.GetHashCode())
            {
                SinglePlayMenuSceneManager SceneManager = Manager as SinglePlayMenuSceneManager;
                if (null != SceneManager)
                {
                    SceneManager.ReturnFromFirstChargePopup();
                }
            }
        }
    }


    /// <summary>
    /// Each of the six slot handlers passes its zero-based slot index to ChargeStar.
    /// </summary>
    private void OnChargeButton1(GameObject go)
    {
        ChargeStar(0);
    }


    private void OnChargeButton2(GameObject go)
    {
        ChargeStar(1);
    }

    private void OnChargeButton3(GameObject go)
    {
        ChargeStar(2);
    }

    private void OnChargeButton4(GameObject go)
    {
        ChargeStar(3);
    }

    private void OnChargeButton5(GameObject go)
    {
        ChargeStar(4);
    }

    private void OnChargeButton6(GameObject go)
    {
        ChargeStar(5);
    }

    private void OnChargeCloseBtn(GameObject go)
    {
        // Hides only the charge panel; the popup object stays active, so ActiveChargePopupGroup
        // can reopen the panel later.
        m_ChargeGroup.SetActive(false);
    }
    
    private void ChargeStar(int idx)
    {
        // The Google build sends the payment request straight away, while every other build shows
        // a confirmation popup first.
        if (UnityToApp.getVersion() == (int)E_VENDER.eV_GOOGLE)
        {
            m_Parent._REQ_PAY_START((int)m_CommonChargeUID[idx]);
        }
        else
        {
            PopupChargeStar((int)m_CommonChargeUID[idx]);
        }
    }
    private void PopupChargeStar(int nUID)
    {
        BCommonChargeTBL table = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_CHARGE_TBL) as BCommonChargeTBL;
        BCommonCharge chargeData = null;
        // An unknown UID opens nothing and leaves m_nUID unchanged.
        if (true == table.FindFromTBL((uint)nUID, out chargeData))
        {
            // The pending UID is kept on the parent because the OK callback takes no UID of its
            // own.
            m_Parent.m_nUID = nUID;
            // The message is built from the entry's name and its star cost.
            string strGold = string.Format(BCommonStringTBL.GetStringG(220794u), BCommonStringTBL.GetStringG(chargeData.m_Name), chargeData.m_StarCost);
            GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567u), strGold, false, OnChargeStarOk, OnChargeStarCancel));
        }
    }
    void OnChargeStarOk(GameObject go)
    {
        // Reads the UID saved by PopupChargeStar, so that value must stay unchanged while the
        // confirmation popup is open.
        m_Parent._REQ_PAY_START(m_Parent.m_nUID);
    }
    void OnChargeStarCancel(GameObject go)
    {
        // Clears the pending UID so a cancelled purchase leaves no UID behind.
        m_Parent.m_nUID = 0;
    }
}
