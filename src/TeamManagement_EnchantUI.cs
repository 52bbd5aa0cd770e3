/*
 * Drives the card enchant screen in two steps. In the main step, inventory clicks go to
 * OnInvenClick: a first click selects a target card, and a second click on it locks it and enters
 * the material step. In the material step, clicks go to OnMatInvenClick, which previews material
 * cards and then locks up to ten of them. The gauge and label preview the target's experience plus
 * the locked materials, and the buttons switch between sending materials and enchanting once
 * experience is full. Initialize must run before OnEnter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TeamManagement_EnchantUI : MonoBehaviour
{
    /// <summary>
    /// Holds the materials locked in for the next experience request. OnMatInvenClick adds only
    /// while fewer than ten are held, so the list never exceeds ten.
    /// </summary>
    List<PlayerCard> m_MatCardList = new List<PlayerCard>();
    TweenPosition m_EnchantSelectGroup;
	private GameObject m_MatSelectGroup;
    private GameObject m_EnchantSelectInfo;
    private GameObject m_ExpGauge;
    private UISlider m_ExpCurGauge;
    private GameObject m_ExpMax;
    private UIImageButton matSelect_Btn;
    private UIImageButton Enchant_Btn;
    private PlayerCardDisplay m_EnchantCardL;
    private PlayerCardDisplay m_matCardL;
	/// <summary>
	/// Holds the target card and is null when no target is chosen. AddExp, CheckMatExp and
	/// CheckEnchatBtn dereference it, so they need a target.
	/// </summary>
	private PlayerCard m_EnchantCard;
    /// <summary>
    /// Holds the material card shown in the large display but not yet locked into m_MatCardList.
    /// </summary>
    private PlayerCard m_CurMatCard;
	private GameObject EnchantMatOn;
    private GameObject EnchantCardPos;
    private GameObject MatCardPos;    
    private UILabel m_Training;
    private UILabel m_CurrentExp;
    private UILabel m_EnchantExplain;
    private UILabel m_EnchantExplain2; 

    /// <summary>
    /// MAIN while choosing a target, ENCHANT while choosing materials. It decides which inventory
    /// list CheckRefreshInve requests and whether the side buttons keep the target.
    /// </summary>
    private TEAMMGR_ENCHANTUI m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_MAIN;
    private TeamManagement_EnchantPopUp m_PopUp;
    private TeamManagementCardDlsplayMgr m_CardDisplayMgr;
    private TeamManagementSceneUI m_Parent;

    public void Awake()
    {
        m_EnchantSelectGroup = GameObject.Find("EnchantSelectGroup").GetComponent<TweenPosition>();
        EnchantCardPos = GameObject.Find("EnchantCardPos");
        MatCardPos = GameObject.Find("MatCardPos");
        m_MatSelectGroup = GameObject.Find("EnchantMatGroup");
        EnchantMatOn = GameObject.Find("EnchantMatOn");        
        m_Training = GameObject.Find("TrainningLabel").GetComponent<UILabel>();
        m_ExpGauge = GameObject.Find("ExpGauge");
        m_ExpCurGauge = GameObject.Find("ExpCurGauge").GetComponent<UISlider>();
        matSelect_Btn = GameObject.Find("matSelect_Btn").GetComponent<UIImageButton>();
        Enchant_Btn = GameObject.Find("Enchant_Btn").GetComponent<UIImageButton>();
        m_CurrentExp = GameObject.Find("ExpCurrent").GetComponent<UILabel>();
        m_EnchantExplain = GameObject.Find("EnchantExplain").GetComponent<UILabel>();
        m_EnchantExplain2 = GameObject.Find("EnchantExplain2").GetComponent<UILabel>();
        m_EnchantSelectInfo = GameObject.Find("Enchant_SelectInfo");
        m_ExpMax = GameObject.Find("ExpMax");

        matSelect_Btn.onClick = OnMatSelect;
		matSelect_Btn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
        Enchant_Btn.onClick = OnEnchant;        

        // Both large card displays are built from the same prefab and placed under their anchor
        // objects at unit scale and zero offset: one for the target, one for the previewed
        // material.
        m_EnchantCardL = ((GameObject)Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_matCardL = ((GameObject)Instantiate(Resources.Load("UI/MLB/TeamManagement/PlayerCard_L"))).GetComponent<PlayerCardDisplay>();
		m_matCardL.m_RootObj.transform.parent = MatCardPos.transform;
		m_matCardL.m_RootObj.transform.localScale = Vector3.one;
		m_matCardL.m_RootObj.transform.localPosition = Vector3.zero;
		m_EnchantCardL.m_RootObj.transform.parent = EnchantCardPos.transform;
		m_EnchantCardL.m_RootObj.transform.localScale = Vector3.one;
		m_EnchantCardL.m_RootObj.transform.localPosition = Vector3.zero;
        // The material button starts disabled until a material is previewed or locked.
        matSelect_Btn.isEnabled = false;
        m_CurrentExp.text = string.Empty;

    }
    /// <summary>
    /// Must run before OnEnter, since OnEnter and the inventory helpers use both references.
    /// </summary>
    public void Initialize(TeamManagementCardDlsplayMgr CardDisplayMgr, TeamManagementSceneUI parent)
    {
        m_Parent = parent;
        m_CardDisplayMgr = CardDisplayMgr; 
    }

    /// <summary>
    /// Returns true when it used the back action to hide an open enchant popup, and false when the
    /// caller should handle it.
    /// </summary>
    public bool OnBack()
    {
        if (m_PopUp != null && m_PopUp.gameObject.activeSelf == true)
        {
            m_PopUp.gameObject.SetActive(false);
            return true;
        }

        return false;
    }

    public void OnExit()
    {
        gameObject.SetActive(false);
        // Resetting to MAIN makes the next OnEnter start in target selection.
        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_MAIN;
    }

	public void OnEnter()
    {
        gameObject.SetActive(true);
        SetDefault();

		// Inventory clicks go to target selection until EnterSubScene swaps in OnMatInvenClick.
		m_CardDisplayMgr.InvenClickDelegate(OnInvenClick);
        CheckRefreshInve();
        
        m_EnchantExplain.text = BCommonStringTBL.GetStringG(1017044);
        m_EnchantExplain2.gameObject.SetActive(true);

        // The tween returns to its start and the material group is hidden, matching the state
        // after ExitSubScene.
        m_EnchantSelectGroup.Reset();
        m_MatSelectGroup.SetActive(false);
        SetTraining(false);
        m_ExpMax.SetActive(false);

        GlobalData.GetTutorialManager().ActiveTutorial((int)TutorialList.TL_Team_Build_Up, false);
    }

    /// <summary>
    /// Swaps between showing the material and enchant buttons and showing the selection hint. When
    /// off, it also restores the bottom hint string.
    /// </summary>
    private void EnchantOn(bool bOn)
    {
        if (bOn) 
        {            
            matSelect_Btn.gameObject.SetActive(true);
            Enchant_Btn.gameObject.SetActive(true);                    
            m_EnchantSelectInfo.SetActive(false);            
        }
        else
        {            
            matSelect_Btn.gameObject.SetActive(false);
            Enchant_Btn.gameObject.SetActive(false);            
            m_EnchantSelectInfo.SetActive(true);
            // 강화카드를 3성 이상/ 이하로 바꿔주세요
            ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));
        }
    }

    /// <summary>
    /// Turns the button group on or off through EnchantOn. It tints the training and experience
    /// labels warm yellow when on and gray when off.
    /// </summary>
    private void SetTraining(bool bTraining)
    {
        EnchantOn(bTraining);

        if (bTraining)
        {            
            EnchantMatOn.SetActive(true);
            m_Training.color = new Color(1.0f, 0.78f, 0.15f);
            m_CurrentExp.color = new Color(1.0f, 0.78f, 0.15f);
        }
        else
        {            
            EnchantMatOn.SetActive(false);
            m_Training.color = new Color(0.6875f, 0.6875f, 0.6875f);
            m_CurrentExp.color = new Color(0.6875f, 0.6875f, 0.6875f);
        }
    }

    /// <summary>
    /// Chooses the inventory list from the parent's position buttons. In the main step it picks the
    /// pitcher or batter side, uses the lineup variant when the lineup button is active, and
    /// applies the ENCHANT check. In the material step it always asks for the plain pitcher or
    /// batter list with no check. Example: pitcher side, lineup active and main step give
    /// INVENTYPE_LINEUP_PITCHER with ENCHANT.
    /// </summary>
    private void CheckRefreshInve()
    {
        if (m_Parent.IsPitcherBtn())
        {
            if(  m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT  ) 
            {
                m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.NONE );
            }
            else
            {
                if (m_Parent.IsLineUpBtn())
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER, TEAMMGR_INVEN_CHECK.ENCHANT);                    
                }
                else
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_PITCHER, TEAMMGR_INVEN_CHECK.ENCHANT);                    
                }
            }
        }
        else
        {
            if( m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT )
            {
                m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.NONE );
            }
            else
            {                
                if (m_Parent.IsLineUpBtn())
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER, TEAMMGR_INVEN_CHECK.ENCHANT );
                }
                else
                {
                    m_Parent.RefreshInven(TEAMMGR_INVENTYPE.INVENTYPE_BATTER, TEAMMGR_INVEN_CHECK.ENCHANT );
                }
            }
        }        
    }  

    /// <summary>
    /// In the material step, switching side keeps the target and materials and re-marks them in the
    /// new list. In the main step the target is dropped. OnPitcherBtn follows the same rule.
    /// </summary>
    public void OnBatterBtn()
    {                
        CheckRefreshInve();

        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
        {
            CheckEnchatCard();
        }   
        else
        {
            CanCelEnchantCard();
        }            
    }

    public void OnPitcherBtn()
    {        
        CheckRefreshInve();

        if (m_eState == TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT)
        {
            CheckEnchatCard();
        }
        else
        {
            CanCelEnchantCard();
        }
    }

    /// <summary>
    /// These two always drop the target and materials, whatever the step.
    /// </summary>
    public void OnLineUPBtn()
    {
        CanCelEnchantCard();
		CheckRefreshInve();
    }

    public void OnInvenBtn()
    {
        CanCelEnchantCard();
        CheckRefreshInve();
    }

    private void OnMatSelect(GameObject go)
    {
        AddExp();
    }

    /// <summary>
    /// Refuses with a popup when the target's enchant level equals the maximum from the displayed
    /// card's base info, or when its experience already reaches its maximum. Otherwise it sends the
    /// locked materials with the target's type and unique ID.
    /// </summary>
    private void AddExp()
    {
        if (m_EnchantCard.GetCurrentEnchant() == (int)m_EnchantCardL.m_PlayerCard_BaseInfo.GetMaxEnchant())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220244), false, null, null));
            return;
        }

        if (m_EnchantCard.GetCurrentExp() >= m_EnchantCard.GetMaxExp())
        {
            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220247), false, null, null));
            return;
        }

        ((TeamManagementSceneManager)GlobalData.GetGameManager()).REQ_TEAMCARD_UPDATEEXP_GABAGECARD(m_MatCardList, (byte)m_EnchantCard.GetCardType(), (int)m_EnchantCard.GetUniqueID());       
    }

    /// <summary>
    /// The state becomes ENCHANT and the click handler is swapped before CheckRefreshInve runs.
    /// That way the refresh requests the no-check list and clicks land in OnMatInvenClick.
    /// CheckEnchatCard then marks the target Fix in that list.
    /// </summary>
    private void EnterSubScene()
    {
        // The tween is set to play once and restarted from its start position.
        m_EnchantSelectGroup.style = UITweener.Style.Once;
        m_EnchantSelectGroup.ResetPlay();
        m_MatSelectGroup.SetActive(true);
        matSelect_Btn.isEnabled = false;
        m_EnchantExplain.text = BCommonStringTBL.GetStringG(1017045);
        m_EnchantExplain2.gameObject.SetActive(false);

        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_ENCHANT;
        m_CardDisplayMgr.InvenClickDelegate(OnMatInvenClick);
        m_Parent.SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_COUNT);
        CheckRefreshInve();
        CheckEnchatCard();
        ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnEnterSubScene(TEAMMGR_SUBSCENE.ENCHANT_MAT);

        CheckEnchatBtn();        
    }

    /// <summary>
    /// The state returns to MAIN before CheckRefreshInve so the main-step list is requested.
    /// CanCelEnchantCard then clears the target and materials.
    /// </summary>
    public void ExitSubScene()
    {
        m_EnchantExplain.text = BCommonStringTBL.GetStringG(1017044);
        m_EnchantExplain2.gameObject.SetActive(true);
        m_EnchantSelectGroup.Reset();        
        m_MatSelectGroup.SetActive(false);  
        m_Parent.SetInvenPanel(INVEN_PANEL.TYPE_15SLOT_DEFAUT);
        m_CardDisplayMgr.InvenClickDelegate(OnInvenClick);
        m_eState = TEAMMGR_ENCHANTUI.ENCHATUI_MAIN;
        CheckRefreshInve();
        CanCelEnchantCard();
    }
   
    /// <summary>
    /// The popup is created on first use and reused afterwards. It is shown with the card held by
    /// the target display.
    /// </summary>
    private void OnEnchant(GameObject go)
    {
		// 강화하고 싶어!
		if (m_PopUp == null)
		{
			m_PopUp = ICreate.Create<TeamManagement_EnchantPopUp>("PopUpPanel", "UI/MLB/TeamManagement/EnchantPopUp");
		}
		m_PopUp.OnEnter(m_EnchantCardL.m_PlayerCard);
    }

    public void EnchantResult()
    {
        m_PopUp.OnExit();
        // A master card leaves the material step for the main step. Otherwise the materials are
        // reset and the target is redrawn.
        if (m_EnchantCard.IsMasterCard())
        {
            ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.OnExitSubScene();
            ExitSubScene();            
        }
        else
        {
            InitMatSelect(); 
            CheckEnchatBtn();
            m_EnchantCardL.DisplayPlayerCard(m_EnchantCard, PLAYERCARD_L_BACKTYPE.POSITION);

        }        
    }

    /// <summary>
    /// Clears the preview and locked materials, zeroes the added-experience gauge and sets the base
    /// gauge to the target's current rate. CheckRefreshInve runs first and CheckEnchatCard last, so
    /// the target's item is re-marked after the list is requested.
    /// </summary>
    public void InitMatSelect()
    {
        CheckRefreshInve();
        m_CurMatCard = null;
        m_MatCardList.Clear();
        m_matCardL.m_RootObj.SetActive(false);
        SetTraining(false);
        m_ExpGauge.GetComponent<UISlider>().value = 0.0f;
        m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();

        CheckEnchatCard();
    }

    /// <summary>
    /// Takes the updated target card, redraws it and resets the materials. CheckEnchatBtn then
    /// enables enchanting if the new experience is full.
    /// </summary>
    public void ExpResult(PlayerCard card)
    {
        m_EnchantCard = card;
        m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
        InitMatSelect(); 
        CheckEnchatBtn();        
    }

    #region PlayerCard Click [ OnInvenClick, OnMatInvenClick ]

    /// <summary>
    /// Marks the target's inventory item Fix and each locked material's item Lock, skipping items
    /// not found in the current list. It hides the material display when nothing is locked and
    /// drops the previewed material.
    /// </summary>
    public void CheckEnchatCard()
    {        
        CardListItem tempItem = m_CardDisplayMgr.FindInvenCard(m_EnchantCard);

        if (tempItem != null)
        {
            tempItem.SetState(EntryPlayerItem_State.Fix);
        }

        for (int i = 0; i < m_MatCardList.Count; i++)
        {               
            tempItem = m_CardDisplayMgr.FindInvenCard(m_MatCardList[i]);
            if (tempItem != null)
            {                        
                tempItem.SetState(EntryPlayerItem_State.Lock);
            }            
        }

        if (m_MatCardList.Count == 0)
            m_matCardL.m_RootObj.SetActive(false);

        m_CurMatCard = null;           
    }

    public void SetDefault()
    {
        m_ExpCurGauge.value = 0.0f;
        CanCelEnchantCard();
    }

    /// <summary>
    /// Returns the screen to having no target. It clears the target, preview and materials, hides
    /// both large displays, disables both buttons, hides the full-experience marks, zeroes both
    /// gauges and restores the bottom hint.
    /// </summary>
    private void CanCelEnchantCard()
    {
        m_EnchantCard = null;
        m_CurMatCard = null;
        m_MatCardList.Clear();
        m_EnchantCardL.m_RootObj.SetActive(false);
        m_matCardL.m_RootObj.SetActive(false);
        SetTraining(false);
        matSelect_Btn.isEnabled = false; 
        Enchant_Btn.isEnabled = false;
        Enchant_Btn.transform.Find("Enchant_Btn_Active").gameObject.SetActive(false);
        m_ExpMax.SetActive(false);
        m_ExpGauge.GetComponent<UISlider>().value = 0.0f;
        m_ExpCurGauge.gameObject.GetComponent<UISlider>().value = 0.0f;
        m_CurrentExp.text = string.Empty;
        // 강화카드를 3성 이상/ 이하로 바꿔주세요
        ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));
    }

    /// <summary>
    /// Previews the target's experience with the locked materials. Each material adds a table value
    /// picked by special or normal card and by its kind, offset so that kind 1 reads the _C entry.
    /// Example: current 40, max 100 and materials worth 30 and 20 give 0.90 and the label 90.00 %.
    /// </summary>
    public bool CheckMatExp(bool bCheckExpMax)
    {
        float fCurrentExp = m_EnchantCard.GetCurrentExp();

        BGameCommonTBL gameCommonTbl = (BGameCommonTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL));
        BPlayerCardBaseInfo baseInfo = new BPlayerCardBaseInfo();
        for (int i = 0; i < m_MatCardList.Count; i++)
        {
            baseInfo.initialize(m_MatCardList[i].GetCardID());
            if (baseInfo.IsSeCard())
            {
                fCurrentExp = fCurrentExp + gameCommonTbl.GetGameCommonData(GAMECOMMON_DATA.OBJCARD_SPECIAL_REINFORCEMENT_POINT_C + baseInfo.GetKind() - 1);
            }
            else
            {
                fCurrentExp = fCurrentExp + gameCommonTbl.GetGameCommonData(GAMECOMMON_DATA.OBJCARD_NORMAL_REINFORCEMENT_POINT_C + baseInfo.GetKind() - 1);
            }
        }

        float fExp = fCurrentExp / m_EnchantCard.GetMaxExp();

        // With bCheckExpMax, reaching the maximum on locked materials alone shows a popup, caps
        // the label at 100.00 % and returns false, so OnMatInvenClick does not lock the pending
        // card. The gauge is left unchanged.
        if (fExp >= 1.0f && bCheckExpMax == true)
        {
            fExp = 1.0f;

            GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(string.Empty, BCommonStringTBL.GetStringG(220247), false, null, null));

            m_CurrentExp.text = string.Format("{0:F2} % ", (fExp * 100));
            return false;
        }
        else
        {
            // The material button turns on when anything is locked or previewed, unless the
            // enchant button is already on.
            bool tt = (m_MatCardList.Count == 0 && m_CurMatCard == null );

            if (tt == true)
                matSelect_Btn.isEnabled = false;
            else
            {
                if (!Enchant_Btn.isEnabled)
                    matSelect_Btn.isEnabled = true;
            }
            
            // The previewed card's value is added only with bCheckExpMax and after the limit test.
            // The gauge and label then show the total including the card about to be locked.
            if (bCheckExpMax == true)
            {
                if (m_CurMatCard != null)
                {
                    baseInfo.initialize(m_CurMatCard.GetCardID());
                    if (baseInfo.IsSeCard())
                    {
                        fCurrentExp = fCurrentExp + gameCommonTbl.GetGameCommonData(GAMECOMMON_DATA.OBJCARD_SPECIAL_REINFORCEMENT_POINT_C + baseInfo.GetKind() - 1);
                    }
                    else
                    {
                        fCurrentExp = fCurrentExp + gameCommonTbl.GetGameCommonData(GAMECOMMON_DATA.OBJCARD_NORMAL_REINFORCEMENT_POINT_C + baseInfo.GetKind() - 1);
                    }
                }
            }
            fExp = fCurrentExp / m_EnchantCard.GetMaxExp();

            m_ExpGauge.GetComponent<UISlider>().value = fExp;

            m_CurrentExp.text = string.Format("{0:F2} % ", (fExp * 100));
        }
        return true;
    }

    /// <summary>
    /// Decides between the two buttons from the target's stored experience alone, ignoring
    /// materials. At or above its maximum, the enchant button and full marks turn on and the
    /// material button turns off. Below it, the material button turns on only when materials are
    /// locked.
    /// </summary>
    public void CheckEnchatBtn()
    {
        float fCurrentExp = m_EnchantCard.GetCurrentExp();

        float fExp = fCurrentExp / m_EnchantCard.GetMaxExp();

        // 최대
        if (fExp >= 1.0f)
        {
            fExp = 1.0f;

            m_CurrentExp.text = string.Format("{0:F2} % ", (fExp * 100));
            Enchant_Btn.isEnabled = true;
            Enchant_Btn.transform.Find("Enchant_Btn_Active").gameObject.SetActive(true);
            m_ExpMax.SetActive(true);
            matSelect_Btn.isEnabled = false;
            EnchantOn(true);
            // 강화하기 버튼을 눌러주세요! 터치!
            ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017047));
        }
        else
        {
            m_CurrentExp.text = string.Format("{0:F2} % ", (fExp * 100));
            Enchant_Btn.isEnabled = false;
            Enchant_Btn.transform.Find("Enchant_Btn_Active").gameObject.SetActive(false);
            m_ExpMax.SetActive(false);            

            if (m_MatCardList.Count != 0)
                matSelect_Btn.isEnabled = true; 
            EnchantOn(false);
            // 강화카드를 3성 이상/ 이하로 바꿔주세요
            ((TeamManagementSceneManager)GlobalData.GetGameManager()).m_SceneUI.SetBottomString(BCommonStringTBL.GetStringG(1017046));
        }
    }  

    /// <summary>
    /// Handles clicks in the material step. A locked material clicked again is unlocked and
    /// removed. Otherwise, while fewer than ten are locked, a first click previews a card, a second
    /// click on the previewed card locks it if CheckMatExp allows, and clicking another normal card
    /// moves the preview to it.
    /// </summary>
    public void OnMatInvenClick(ClickEventData data, UIDragPanelContents_Event obj)
    {
        PlayerCard matCard = ((ClickEventDataT<PlayerCard>)data).m_Data;        

        if (m_EnchantCard == matCard)
            return;
        
        for (int i = 0; i < m_MatCardList.Count; i++)
        {
            if (m_MatCardList[i] == matCard)
            {
                CardListItem tempItem = m_CardDisplayMgr.FindInvenCard(m_MatCardList[i]);
                if (tempItem.IsState(EntryPlayerItem_State.Lock))
                {
                    tempItem.SetState(EntryPlayerItem_State.NORMAL);
                    // After Remove, i equals Count only if the removed card was last, and then the
                    // display falls back to the previewed card or the new last material. Example:
                    // with A, B and C locked, removing C gives i 2 and Count 2, so B is shown when
                    // nothing is previewed.
                    m_MatCardList.Remove(m_MatCardList[i]);

                    if (m_MatCardList.Count == 0)
                    {
                        SetTraining(false);
                        if (m_CurMatCard != null)
                        {
                            m_matCardL.DisplayPlayerCard(m_CurMatCard, PLAYERCARD_L_BACKTYPE.POSITION);
                        }
                        else
                        {
                            m_matCardL.m_RootObj.SetActive(false);
                        }
                    }
                    else if (i == m_MatCardList.Count)
                    {
                        if (m_CurMatCard != null)
                            m_matCardL.DisplayPlayerCard(m_CurMatCard, PLAYERCARD_L_BACKTYPE.POSITION);
                        else
                            m_matCardL.DisplayPlayerCard(m_MatCardList[i - 1], PLAYERCARD_L_BACKTYPE.POSITION);
                        m_matCardL.m_RootObj.SetActive(true);
                        SetTraining(true);
                    }

                    // Without the limit check, only the gauge, label and material button are
                    // refreshed. The loop stops here because the list was changed.
                    CheckMatExp(false);
                    return;
                }
            }
        }

        if (m_MatCardList.Count < 10)
        {
            CardListItem tempItem = m_CardDisplayMgr.FindInvenCard(matCard);
            if (m_CurMatCard == null)
            {                
                tempItem.SetState(EntryPlayerItem_State.SELECT);
                m_CurMatCard = matCard;
                m_matCardL.DisplayPlayerCard(matCard, PLAYERCARD_L_BACKTYPE.POSITION);
                m_matCardL.m_RootObj.SetActive(true);
            }
            else // 2 번 클릭 혹은 최초 두번 찍기나 오토로 선택
            {
                if (m_CurMatCard == matCard && tempItem.IsState(EntryPlayerItem_State.SELECT)) // 2번 클릭
                {                    
                    if (CheckMatExp(true)) // 체크해보고 선택
                    {
                        tempItem.SetState(EntryPlayerItem_State.Lock);
                        m_MatCardList.Add(matCard);
                        m_CurMatCard = null;
                        SetTraining(true);
                    }
                    else
                    {
                        tempItem.SetState(EntryPlayerItem_State.NORMAL); // 선택 취소
                        m_CurMatCard = null;                            
                    }
                }
                else
                {
                    // Only a card in the normal state takes over the preview, and the previously
                    // previewed item is set back to normal.
                    if (tempItem.IsState(EntryPlayerItem_State.NORMAL))
                    {
                        CardListItem tempItem1 = m_CardDisplayMgr.FindInvenCard(m_CurMatCard);
                        tempItem1.SetState(EntryPlayerItem_State.NORMAL);
                        tempItem.SetState(EntryPlayerItem_State.SELECT);
                        m_CurMatCard = matCard;
                        m_matCardL.DisplayPlayerCard(matCard, PLAYERCARD_L_BACKTYPE.POSITION);
                        m_matCardL.m_RootObj.SetActive(true);
                    }
                }                
            }            
        }        
    }

    /// <summary>
    /// Handles clicks in the main step. The first click selects a target and shows its gauge, and a
    /// second click on it locks it and enters the material step. Clicking it while locked cancels,
    /// and clicking another card while the target is only selected moves the selection.
    /// </summary>
    public void OnInvenClick(ClickEventData data, UIDragPanelContents_Event obj)
    {
        PlayerCard card = ((ClickEventDataT<PlayerCard>)data).m_Data;
        CardListItem tempItem = m_CardDisplayMgr.FindInvenCard(card);

        if (m_EnchantCard == null)
        {
            m_EnchantCard = card;
            tempItem.SetState(EntryPlayerItem_State.SELECT);
            m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);
            m_EnchantCardL.m_RootObj.SetActive(true);
            m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
        }
        else
        {
            if (m_EnchantCard == card)
            {
                if (tempItem.IsState(EntryPlayerItem_State.SELECT))
                {
                    tempItem.SetState(EntryPlayerItem_State.Lock);
                    // tmpCard의 exp설정 
                    m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();

                    EnterSubScene();
                }
                else if (tempItem.IsState(EntryPlayerItem_State.Lock))
                {
                    tempItem.SetState(EntryPlayerItem_State.NORMAL);
                    CanCelEnchantCard();
                }
            }
            else // 2 번 클릭 혹은 최초 두번 찍기나 오토로 선택
            {
                tempItem = m_CardDisplayMgr.FindInvenCard(m_EnchantCard);
                // If the target is not in the SELECT state, clicks on other cards are ignored.
                if (tempItem.IsState(EntryPlayerItem_State.SELECT))
                {
                    tempItem.SetState(EntryPlayerItem_State.NORMAL);                    
                    m_EnchantCard = card;
                    tempItem = m_CardDisplayMgr.FindInvenCard(m_EnchantCard);
                    tempItem.SetState(EntryPlayerItem_State.SELECT);
                    m_EnchantCardL.DisplayPlayerCard(card, PLAYERCARD_L_BACKTYPE.POSITION);                    
                    m_EnchantCardL.m_RootObj.SetActive(true);
                    m_ExpCurGauge.value = m_EnchantCard.GetCurrentExpRate();
                }
            }
        }
    }

    #endregion

}
