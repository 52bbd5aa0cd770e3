/*
 * Runs the trade reveal for up to four cards. PlayEffect reads the pending trade from the global
 * game data, shows one group per nonzero card ID with a team logo covering each card, and puts the
 * buttons in their default state. Each OnLogoN removes a logo and plays that slot's animation,
 * whose show-card callback reveals the card. Once no logo is left, the buttons switch to the
 * retrade and select state. Clicking a card checks it (clicking the checked card again flips it),
 * and SelectBtn sends the checked card's UID to the scene manager and shows it as the result.
 * ReTradeBtn checks cash and asks for confirmation before requesting another trade.
 */
using UnityEngine;

internal class CardMixEffect : MonoBehaviour
{
    // PRIVATE
    private int m_SelectCard = 0;

    /// <summary>
    /// Parallel per-slot arrays: index 0 to 3 matches the objects Group1 to Group4 that Awake
    /// finds.
    /// </summary>
    private GameObject[] m_Group = new GameObject[4];
    private PlayerCardDisplay[]	m_Card = new PlayerCardDisplay[4];
    private UIPanel[] m_CardGroup = new UIPanel[4];
    private UITexture[] m_Logo = new UITexture[4];
    private UILabel[] m_TeamName = new UILabel[4];
    private GameObject[] m_Check = new GameObject[4];

    /// <summary>
    /// Awake replaces this with a display created under this object. It shows the chosen card in
    /// the END state.
    /// </summary>
    private PlayerCardDisplay m_ResultCard = new PlayerCardDisplay();

    /// <summary>
    /// Count of nonzero IDs from the last PlayEffect(int[]). It decides the layout, how many logo
    /// slots CalcLogoOpenCount checks, which branch AllokBtn takes, and the number in the retrade
    /// prompt (the count minus one).
    /// </summary>
    private int m_MaxLogoOpenCount = 0;

    /// <summary>
    /// bReTrade is set from the stored trade info or by ReTradeOk, and PlayEffect(int[]) moves it
    /// into bReTradeHide and clears it. While bReTradeHide is true, the RETRADE state leaves the
    /// retrade button hidden.
    /// </summary>
    private bool bReTrade = false;
    private bool bReTradeHide = false;

    private UIImageButton Allok;
    private UIImageButton ReTrade;
    private UIImageButton Ok;
    private UIImageButton Select;
    private UILabel Title;

    /// <summary>
    /// Retrade cost, looked up from the trade value in PlayEffect(int[]). It is shown on the
    /// button, checked against the player's cash and sent with the request.
    /// </summary>
    private int ReTryCash = 0;


    // PUBLIC
    public Animation[] m_Effect = new Animation[4];
    

    public static CardMixEffect CreateThis(string resName)
    {
        return ICreate.Create<CardMixEffect>("Anchor", resName);
    }

    public void Awake()
    {
        // Each slot's animation sends its show-card event to the matching OnShowCardN, which makes
        // that slot's card visible.
        m_Effect[0].gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard1;
        m_Effect[1].gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard2;
        m_Effect[2].gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard3;
        m_Effect[3].gameObject.GetComponent<AnimationCallBack>().onShowCard = OnShowCard4;

        Title = transform.Find("Title").GetComponent<UILabel>();

        for (int i = 0; i < 4; i++)
        {
            // Every slot animation stays off until its logo is opened.
            m_Effect[i].gameObject.SetActive(false);
        }

        for (int i = 0; i < 4; i++)
        {
            m_Group[i] = transform.Find("Group" + (i + 1).ToString()).gameObject;
            m_CardGroup[i] = m_Group[i].transform.Find("MLB14_Eff_A_Trade_Card").GetComponent<UIPanel>();
            m_Card[i] = ICreate.Create<PlayerCardDisplay>(m_CardGroup[i].gameObject, "UI/MLB/TeamManagement/PlayerCard_L");
            m_Logo[i] = m_Group[i].transform.Find("Logo").GetComponent<UITexture>();
            m_TeamName[i] = m_Logo[i].transform.Find("TeamName").GetComponent<UILabel>();
            m_Check[i] = m_CardGroup[i].transform.Find("Check").gameObject;

        }

        m_ResultCard = ICreate.Create<PlayerCardDisplay>(gameObject, "UI/MLB/TeamManagement/PlayerCard_L");
        m_ResultCard.SetActive(false);
        // Each card's click goes to SelectCard with a fixed slot index.
        m_Card[0].clickdelegate = OnCardClick1;
        m_Card[1].clickdelegate = OnCardClick2;
        m_Card[2].clickdelegate = OnCardClick3;
        m_Card[3].clickdelegate = OnCardClick4;
        Allok = transform.Find("AllOkButton").GetComponent<UIImageButton>();
        ReTrade = transform.Find("ReTradeButton").GetComponent<UIImageButton>();
        Ok = transform.Find("OkButton").GetComponent<UIImageButton>();
        Select = transform.Find("SelecButton").GetComponent<UIImageButton>();
    }

    public void Start()
    {
    }

    public void PlayEffect()
    {
 		// Any nonzero retrade count in the stored trade info marks this round as a retrade, which
 		// hides the retrade button in the RETRADE state.
 		if (GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.m_btReTrade >= 1)
        {
            bReTrade = true;
        }
        else
        {
            bReTrade = false;
        }

        PlayEffect(GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.m_TradePlayer);
        // Init runs only after PlayEffect(int[]) has already read the trade players and the trade
        // value.
        GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.Init();
    }
    
    public void PlayEffect(int[] UID)
    {
        // -1 means no card is checked. Select is disabled at the end of this method to match.
        m_SelectCard = -1;
        m_MaxLogoOpenCount = 0;

        
        // All four slots are reset, so slots that a shorter or sparser ID array does not use stay
        // hidden.
        for (int i = 0; i < 4; i++)
        {
            m_Group[i].SetActive(false);
            m_Effect[i].gameObject.SetActive(false);
            m_Check[i].SetActive(false);
        }

        // 추가해주자.. 4개 카드다..
        for(int i=0; i<UID.Length; i++)
        {
            // A zero ID leaves its slot hidden and uncounted. For example, {11, 0, 12, 13} gives
            // m_MaxLogoOpenCount 3, with slot 1 hidden.
            if (UID[i] == 0)
            {
                continue;
            }

            // The count is raised before initialize, so an ID with no card data still counts even
            // though its group stays hidden.
            m_MaxLogoOpenCount++;
            BPlayerCardBaseInfo card = new BPlayerCardBaseInfo();
            if (false == card.initialize((uint)UID[i]))
            {
                Debug.LogError(string.Format("카드가없슴.. {0}", UID[i]));
            }
            else
            {
                m_Group[i].SetActive(true);
                m_Card[i].DisplayPlayerCard(card, 0);

                // 로고 셋팅
                string logo = TeamIDTBL.GetIconL((byte)card.GetTeamNo());
                // The logo texture is loaded from an asset bundle whose name is built from the
                // team's icon key.
                m_Logo[i].mainTexture = AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + logo, "MLB_UITexture/" + logo, false) as Texture;
                m_TeamName[i].text = TeamIDTBL.GetFullName((byte)card.GetTeamNo());
                m_Logo[i].gameObject.SetActive(true);
            }

            // The card itself stays hidden under the logo until its slot animation fires the
            // show-card event.
            m_Card[i].SetActive(false);
        }

        TransCardGroup(m_MaxLogoOpenCount);

        gameObject.SetActive(true);
        SetBtnType(BTNTYPE.DEFAULT);

        ReTryCash = BRuleMixTBL.GetReTradeValue(GlobalData.GetLevelManager().m_GameDataStorage.m_TradeInfo.m_nTradeValue);
        ReTrade.Text = ReTryCash.ToString();

        // The pending retrade flag is moved into bReTradeHide and cleared, so the retrade button
        // is hidden for this round only.
        if (bReTrade)
        {
            bReTrade = false;
            bReTradeHide = true;

        }
        else
        {
            bReTradeHide = false;
        }

        // Select stays disabled until a card click sets m_SelectCard to a valid slot.
        Select.isEnabled = false;
    }

    void OnCardClick1()
    {
        SelectCard(0);
    }

    void OnCardClick2()
    {
        SelectCard(1);
    }

    void OnCardClick3()
    {
        SelectCard(2);
    }

    void OnCardClick4()
    {
        SelectCard(3);
    }

    /// <summary>
    /// Clicking the card that is already checked flips it, unless bLockToggle is set. Any other
    /// click moves the check to idx and clears the rest. Either way Select becomes enabled.
    /// </summary>
    private void SelectCard(int idx , bool bLockToggle = false)
    {
        if (m_SelectCard == idx && bLockToggle == false)
        {
            m_Card[idx].ToggleTrun();
        }
        else
        {
            m_SelectCard = idx;

            for (int i = 0; i < 4; i++)
            {
                if (i == idx)
                {
                    m_Check[i].SetActive(true);
                }
                else
                {
                    m_Check[i].SetActive(false);
                }
            }
        }

        Select.isEnabled = true;
    }
    
    public void OnShowCard1()
    {
        m_Card[0].SetActive(true);
    }

    public void OnShowCard2()
    {
        m_Card[1].SetActive(true);
    }

    public void OnShowCard3()
    {
        m_Card[2].SetActive(true);
    }

    public void OnShowCard4()
    {
        m_Card[3].SetActive(true);
    }

    /// <summary>
    /// Does nothing if the logo is already hidden, so repeated clicks or AllokBtn cannot replay the
    /// animation. Otherwise it hides the logo, plays the slot animation and checks whether every
    /// logo is now open.
    /// </summary>
    public void OnLogo1()
    {
        if (m_Logo[0].gameObject.activeSelf == false)
        {
            return;
        }

        m_Logo[0].gameObject.SetActive(false);
        m_Effect[0].gameObject.SetActive(true);
        m_Effect[0].Play();
        CalcLogoOpenCount();
    }

    public void OnLogo2()
    {
        if (m_Logo[1].gameObject.activeSelf == false)
        {
            return;
        }

        m_Logo[1].gameObject.SetActive(false);
        m_Effect[1].gameObject.SetActive(true);
        m_Effect[1].Play();
        CalcLogoOpenCount();
    }

    public void OnLogo3()
    {
        if (m_Logo[2].gameObject.activeSelf == false)
        {
            return;
        }

        m_Logo[2].gameObject.SetActive(false);
        m_Effect[2].gameObject.SetActive(true);
        m_Effect[2].Play();
        CalcLogoOpenCount();
    }

    public void OnLogo4()
    {
        if (m_Logo[3].gameObject.activeSelf == false)
        {
            return;
        }

        m_Logo[3].gameObject.SetActive(false);
        m_Effect[3].gameObject.SetActive(true);
        m_Effect[3].Play();
        CalcLogoOpenCount();
    }

    /// <summary>
    /// Checks only slots 0 to m_MaxLogoOpenCount - 1, and switches to the RETRADE buttons once none
    /// of them still shows its logo.
    /// </summary>
    private void CalcLogoOpenCount()
    {
        // 로고 중에 하나라도 열려 있다면 리턴..
        for (int i = 0; i < m_MaxLogoOpenCount; i++)
        {
            if (m_Logo[i].gameObject.activeSelf == true)
            {
                return;
            }
        }

        // 닫혔네?? ㅋㅋ
        SetBtnType(BTNTYPE.RETRADE);
    }

    /// <summary>
    /// With three or more cards it opens the slots in the order 4, 2, 1, 3. Otherwise it opens only
    /// slots 2 and 1. The guard in each OnLogoN skips logos that are already hidden.
    /// </summary>
    public void AllokBtn()
    {
        if (m_MaxLogoOpenCount >= 3)
        {
            OnLogo4();
            OnLogo2();
            OnLogo1();
            OnLogo3();
        }
        else
        {
            OnLogo2();
            OnLogo1();
        }
    }

    /// <summary>
    /// Positions depend only on the count. A count of 3 puts slots 0 to 2 at x = -3, 193 and -203.
    /// A count of 1 centres slot 0. Any other count, including 2 and 4, uses -103, 93 and -303.
    /// Slot 3 is never moved.
    /// </summary>
    private void TransCardGroup(int count)
    {
        if (count == 3)
        {
            m_Group[0].transform.localPosition = new Vector3(-3, 0, 0);
            m_Group[1].transform.localPosition = new Vector3(193, 0, 0);
            m_Group[2].transform.localPosition = new Vector3(-203, 0, 0);
        }
        else if (count == 1)
        {
            m_Group[0].transform.localPosition = new Vector3(0, 0, 0);
        }
        else
        {
            m_Group[0].transform.localPosition = new Vector3(-103, 0, 0);
            m_Group[1].transform.localPosition = new Vector3(93, 0, 0);
            m_Group[2].transform.localPosition = new Vector3(-303, 0, 0);
        }
    }

    /// <summary>
    /// DEFAULT shows only AllOk. RETRADE hides AllOk, shows Select, and shows ReTrade unless
    /// bReTradeHide is set. Any other value hides all four groups, ReTrade and Select, and shows Ok
    /// and the result card. Only DEFAULT hides Ok.
    /// </summary>
    private void SetBtnType(BTNTYPE eType)
    {
        if (eType == BTNTYPE.DEFAULT)
        {
            Title.text = BCommonStringTBL.GetStringG(1019347);
            Allok.gameObject.SetActive(true);
            ReTrade.gameObject.SetActive(false);
            Select.gameObject.SetActive(false);
            Ok.gameObject.SetActive(false);
            m_ResultCard.SetActive(false);
        }
        else if (eType == BTNTYPE.RETRADE)
        {
            Allok.gameObject.SetActive(false);

            if (bReTradeHide == false)
            {
                ReTrade.gameObject.SetActive(true);
            }

            Select.gameObject.SetActive(true);
            Title.text = BCommonStringTBL.GetStringG(1019348);
            m_ResultCard.SetActive(false); 
        }
        else
        {
            for (int i = 0; i < 4; i++)
            {
                m_Group[i].SetActive(false);
            }
            
            ReTrade.gameObject.SetActive(false);
            Select.gameObject.SetActive(false);
            Ok.gameObject.SetActive(true);
            m_ResultCard.SetActive(true);
        }
    }

    public void ReTradeBtn()
    {
        // Returns without a prompt when CheckCash reports false for the retrade cost.
        if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckCash(ReTryCash) == false)
        {
            return;
        }

        // The prompt text is formatted with the cost and m_MaxLogoOpenCount - 1. ReTradeOk runs
        // only if the player confirms.
        GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, string.Format(BCommonStringTBL.GetStringG(1019362), ReTryCash.ToString(), (m_MaxLogoOpenCount - 1).ToString()), false,
            ReTradeOk, null));
    }

    private void ReTradeOk(GameObject go)
    {
        // 리트레이드 요청..

		if (GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.IsEmptyInvenSlot())
		{
			// When IsEmptyInvenSlot returns true, a message popup is shown and no trade request is
			// sent.
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(220532), false));
			return;
		}
        
		(GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE(null, ReTryCash, 0, 0, 0, 1);
        // Set after the request so that a later direct call to PlayEffect(int[]) hides the retrade
        // button.
        bReTrade = true;

    }

    public void okBtn()
    {
        OnClose();
    }

    /// <summary>
    /// Uses the checked slot's UID, so m_SelectCard must be a valid slot. The Select button stays
    /// disabled until a click sets it. The method then switches to the END state and copies the
    /// card into the result display.
    /// </summary>
    public void SelectBtn()
    {
        // 리트레이드 선택..
        (GlobalData.GetGameManager() as TeamManagementSceneManager).REQ_TEAMCARD_TRADE_SELECT((int)m_Card[m_SelectCard].m_PlayerCard_BaseInfo.GetUID());
        SetBtnType(BTNTYPE.END);
        m_ResultCard.DisplayPlayerCard(m_Card[m_SelectCard].m_PlayerCard_BaseInfo, 0);
        // Substring(2) keeps the year from its third digit onward; for example, 2013 becomes "13".
        Title.text = string.Format(BCommonStringTBL.GetStringG(1019349), TeamIDTBL.GetInitial((byte)m_Card[m_SelectCard].m_PlayerCard_BaseInfo.GetTeamNo()), m_Card[m_SelectCard].m_PlayerCard_BaseInfo.GetYear().ToString().Substring(2), m_Card[m_SelectCard].m_PlayerCard_BaseInfo.GetName());
    }

    public void MixResult()
    {

    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// While visible, the back key counts as handled but never closes the effect; only okBtn closes
    /// it.
    /// </summary>
    public bool OnBack()
    {
        if (gameObject.activeSelf)
        {
            return true;
        }

        return false;
    }
}
