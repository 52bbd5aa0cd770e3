/*
 * Drives the team-management lineup panel: it finds the pitcher and batter slot buttons and the
 * action buttons by name, and lets the player pick cards to swap or to use condition and stamina
 * items on. Initialize must run first because every other method uses the objects it caches.
 * OnEnter shows the panel starting on pitchers, and OnExit clears the selection and hides it.
 * Selection goes through CardClick, which moves slots through NORMAL, SELECT and Lock and holds
 * them in SelectCard1 and SelectCard2; once both are locked, ChangePosition sends a swap request
 * to the scene manager. PositionChangeResult and UseItemResult reload the slots through
 * RefreshLineUp. While a league game is in progress, swaps, auto lineup and item use are refused
 * with a popup.
 */
using UnityEngine;

public class TeamManagementLineUpUI
{
	private GameObject m_Top;

	private GameObject m_PitcherGroup;

	private GameObject m_BatterGroup;

	private GameObject m_LineUpGroup;

	/// <summary>
	/// Eleven pitcher slots, filled from objects named PitchercardPos1 to PitchercardPos11.
	/// </summary>
	private GameObject[] m_PitcherPos = new GameObject[11];

	/// <summary>
	/// Fifteen batter slots, filled from BattercardPos1 to BattercardPos15.
	/// </summary>
	private GameObject[] m_BatterPos = new GameObject[15];

	private UIImageButton m_DetailBtn;

	private UIImageButton m_ConditionBtn;

	private UIImageButton m_StaminaBtn;

	private GameObject m_TeamDeckBtn;

	/// <summary>
	/// First and second chosen slot; either may be null, and each is in SELECT or Lock state while
	/// held.
	/// </summary>
	private LineUpPlayerBtn SelectCard1;

	private LineUpPlayerBtn SelectCard2;

	/// <summary>
	/// PITCHER or BATTER, set only by ShowLineUpPitcher and ShowLineUpBatter; decides the optimizer
	/// request and whether the DH handlers refresh.
	/// </summary>
	public TEAMMGR_LINEUPUI m_eScene;

	private TeamManagementCardDlsplayMgr m_CardDisplayMgr;

	/// <summary>
	/// Created on the first team deck button press and reused afterwards.
	/// </summary>
	private TeamManagement_TeamDeckUI m_TeamDeck;

	private TeamManagementSceneUI m_Parent;

	/// <summary>
	/// GameObject.Find only returns active objects, so this must run while all named objects are
	/// active; the panel and batter group are hidden only at the end.
	/// </summary>
	public void Initialize(TeamManagementCardDlsplayMgr CardDisplayMgr, TeamManagementSceneUI parent)
	{
		this.m_CardDisplayMgr = CardDisplayMgr;
		this.m_Parent = parent;
		this.m_Top = GameObject.Find("LineUpPanel");
		this.m_PitcherGroup = GameObject.Find("PitcherGroup");
		this.m_BatterGroup = GameObject.Find("BatterGroup");
		this.m_LineUpGroup = GameObject.Find("LineUpGroup");
		this.m_TeamDeckBtn = GameObject.Find("TeamDeck_Btn");
		GameObject.Find("TeamDeck_Btn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnTeamDeckBtn);
		GameObject.Find("TeamDeck_Btn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015107U);
		// Slot names are numbered from 1 while the array starts at 0.
		for (int i = 0; i < 11; i++)
		{
			this.m_PitcherPos[i] = GameObject.Find("PitchercardPos" + (i + 1));
			this.m_PitcherPos[i].GetComponent<LineUpPlayerBtn>().onClick = new LineUpPlayerBtn.VoidDelegate(this.CardClick);
		}
		for (int j = 0; j < 15; j++)
		{
			this.m_BatterPos[j] = GameObject.Find("BattercardPos" + (j + 1));
			this.m_BatterPos[j].GetComponent<LineUpPlayerBtn>().onClick = new LineUpPlayerBtn.VoidDelegate(this.CardClick);
		}
		this.m_DetailBtn = GameObject.Find("DetailBtn").GetComponent<UIImageButton>();
		this.m_ConditionBtn = GameObject.Find("StaminaBtn").GetComponent<UIImageButton>();
		this.m_StaminaBtn = GameObject.Find("ConditionBtn").GetComponent<UIImageButton>();
		GameObject.Find("ShopBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015003U);
		GameObject.Find("AutoBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015004U);
		GameObject.Find("ConditionBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015005U);
		GameObject.Find("StaminaBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015006U);
		GameObject.Find("DetailBtn").GetComponent<UIImageButton>().Text = BCommonStringTBL.GetStringG(1015007U);
		GameObject.Find("DetailBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnDetailPopup);
		GameObject.Find("ShopBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnShop);
		GameObject.Find("AutoBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnAuto);
		GameObject.Find("StaminaBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnStaminaUpBtn);
		GameObject.Find("ConditionBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnConditionUpBtn);
		// The batter group starts hidden to match the pitcher view that OnEnter shows.
		this.m_BatterGroup.SetActive(false);
		this.m_Top.SetActive(false);
	}

	public void OnExit()
	{
		this.CancelSelectCard();
		this.m_Top.SetActive(false);
		if (this.m_TeamDeck != null)
		{
			this.m_TeamDeck.OnExit();
		}
		this.m_TeamDeckBtn.SetActive(true);
	}

	public void OnEnter()
	{
		this.m_Top.SetActive(true);
		// Batters are always loaded with the DH layout on entry; RefreshLineUp later follows the
		// parent's DH button.
		this.m_CardDisplayMgr.RefreshLineUpPitcher(this.m_PitcherPos);
		this.m_CardDisplayMgr.RefreshLineUpBatter(this.m_BatterPos, BATTER_TYPE.DH);
		this.ShowBtnGroup(false);
		this.ShowLineUpPitcher();
		GlobalData.GetTutorialManager().ActiveTutorial(2, false);
	}

	public void OnTeamDeckBtn(GameObject go)
	{
		// The deck UI is parented under LineUpPanel and made only once.
		if (this.m_TeamDeck == null)
		{
			this.m_TeamDeck = ICreate.Create<TeamManagement_TeamDeckUI>("LineUpPanel", "UI/MLB/TeamManagement/TeamDeckUI");
		}
		this.m_TeamDeck.OnEnter();
		this.m_LineUpGroup.SetActive(false);
		// The top panel, lineup group and this button stay hidden until ExitTeamDeck restores
		// them.
		this.m_Parent.SetTopPanel(TOP_PANEL.TYPE_NONE);
		this.m_TeamDeckBtn.SetActive(false);
	}

	public void ExitTeamDeck()
	{
		if (this.m_TeamDeck != null)
		{
			this.m_TeamDeck.OnExit();
		}
		this.m_LineUpGroup.SetActive(true);
		this.m_Parent.SetTopPanel(TOP_PANEL.TYPE1);
		this.m_TeamDeckBtn.SetActive(true);
	}

	/// <summary>
	/// Enables or disables the detail, condition and stamina buttons together and greys their
	/// labels to half brightness when off; called with false whenever the selection is cleared or a
	/// card is locked.
	/// </summary>
	public void ShowBtnGroup(bool bShow)
	{
		Color color;
		if (bShow)
		{
			color = new Color(1f, 1f, 1f);
			this.m_DetailBtn.isEnabled = bShow;
			this.m_DetailBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
			this.m_ConditionBtn.isEnabled = bShow;
			this.m_ConditionBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
			this.m_StaminaBtn.isEnabled = bShow;
			this.m_StaminaBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
		}
		else
		{
			color = new Color(0.5f, 0.5f, 0.5f);
			this.m_DetailBtn.isEnabled = bShow;
			this.m_DetailBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
			this.m_ConditionBtn.isEnabled = bShow;
			this.m_ConditionBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
			this.m_StaminaBtn.isEnabled = bShow;
			this.m_StaminaBtn.transform.FindChild("Label").GetComponent<UILabel>().color = color;
		}
	}

	public void OnBatterBtn()
	{
		this.RefreshLineUp();
	}

	public void OnPitcherBtn()
	{
		this.RefreshLineUp();
	}

	public void OnDetailPopup(GameObject go)
	{
		// Only a card still in SELECT state is shown, with SelectCard1 checked first; locked cards
		// are ignored.
		if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			this.m_Parent.ShowDetailPopUp(this.SelectCard1.m_card);
		}
		else if (this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			this.m_Parent.ShowDetailPopUp(this.SelectCard2.m_card);
		}
	}

	public void OnShop(GameObject go)
	{
		GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_PLAYERCARD);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	public void OnAuto(GameObject go)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220314U), false, null, null));
			return;
		}
		// The OK button of this confirmation leads to onLineupOptimizer.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(1015133U), false, new UIImageButton.VoidDelegate(this.onLineupOptimizer), null, null, null, null, false, false));
	}

	public void onLineupOptimizer(GameObject go)
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		// Sends true while the batter view is showing and false for pitchers.
		teamManagementSceneManager.REQ_TEAMCARD_OPTIMIZER(TEAMMGR_LINEUPUI.BATTER == this.m_eScene);
	}

	public void OnDHBtn()
	{
		// DH changes only matter in the batter view; RefreshLineUp reads the parent's DH state
		// itself.
		if (this.m_eScene == TEAMMGR_LINEUPUI.BATTER)
		{
			this.RefreshLineUp();
		}
	}

	public void OnDHOutBtn()
	{
		if (this.m_eScene == TEAMMGR_LINEUPUI.BATTER)
		{
			this.RefreshLineUp();
		}
	}

	private void ShowLineUpPitcher()
	{
		this.m_eScene = TEAMMGR_LINEUPUI.PITCHER;
		this.CancelSelectCard();
		this.m_LineUpGroup.SetActive(true);
		this.m_PitcherGroup.SetActive(true);
		this.m_BatterGroup.SetActive(false);
	}

	private void ShowLineUpBatter()
	{
		this.m_eScene = TEAMMGR_LINEUPUI.BATTER;
		this.CancelSelectCard();
		this.m_LineUpGroup.SetActive(true);
		this.m_PitcherGroup.SetActive(false);
		this.m_BatterGroup.SetActive(true);
	}

	public void UseItemResult()
	{
		this.RefreshLineUp();
	}

	/// <summary>
	/// The parent's pitcher and DH buttons decide which slots reload; switching groups afterwards
	/// also clears any selection.
	/// </summary>
	private void RefreshLineUp()
	{
		if (this.m_Parent.IsPitcherBtn())
		{
			this.m_CardDisplayMgr.RefreshLineUpPitcher(this.m_PitcherPos);
			this.ShowLineUpPitcher();
		}
		else
		{
			if (this.m_Parent.IsDHBtn())
			{
				this.m_CardDisplayMgr.RefreshLineUpBatter(this.m_BatterPos, BATTER_TYPE.DH);
			}
			else
			{
				this.m_CardDisplayMgr.RefreshLineUpBatter(this.m_BatterPos, BATTER_TYPE.NONEDH);
			}
			this.ShowLineUpBatter();
		}
	}

	public void PositionChangeResult()
	{
		this.CancelSelectCard();
		this.RefreshLineUp();
	}

	/// <summary>
	/// Requires both SelectCard1 and SelectCard2, which holds because CardClick calls it only when
	/// both are locked.
	/// </summary>
	private void ChangePosition()
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			// The selection is dropped here because no request will be sent.
			this.CancelSelectCard();
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220314U), false, null, null));
			return;
		}
		if (this.m_Parent.IsPitcherBtn())
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, this.SelectCard1.m_card.m_PlayerCard, this.SelectCard2.m_card.m_PlayerCard, true);
			return;
		}
		PlayerCard playerCard = this.SelectCard1.m_card.m_PlayerCard;
		PlayerCard playerCard2 = this.SelectCard2.m_card.m_PlayerCard;
		// Puts the card whose defense position is 100, or 0 when DH is off, second. Example: card
		// 1 at 100 and card 2 at 5 become playerCard = card 2 and playerCard2 = card 1, so the
		// slot request below is sent as (card 2, card 1).
		if (this.SelectCard1.m_card.m_PlayerCard.GetDefensePosition() == 100 || (!this.m_Parent.IsDHBtn() && this.SelectCard1.m_card.m_PlayerCard.GetDefensePosition() == 0))
		{
			playerCard = this.SelectCard2.m_card.m_PlayerCard;
			playerCard2 = this.SelectCard1.m_card.m_PlayerCard;
		}
		if (playerCard2.GetDefensePosition() == 100)
		{
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, playerCard, playerCard2, true);
		}
		else
		{
			// This request uses the original SelectCard1 and SelectCard2 order and card 1's
			// current defense position, not the reordered pair.
			teamManagementSceneManager.REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION(this.SelectCard1.m_card.m_PlayerCard, (BPLAYER_DEF_POSITION)this.SelectCard1.m_card.m_PlayerCard.GetDefensePosition(), this.SelectCard2.m_card.m_PlayerCard);
		}
	}

	/// <summary>
	/// Returns both held slots to NORMAL, forgets them and disables the action buttons.
	/// </summary>
	private void CancelSelectCard()
	{
		if (this.SelectCard1)
		{
			this.SelectCard1.SetState(LineUpBtn_State.NORMAL);
			this.SelectCard1 = null;
		}
		if (this.SelectCard2)
		{
			this.SelectCard2.SetState(LineUpBtn_State.NORMAL);
			this.SelectCard2 = null;
		}
		this.ShowBtnGroup(false);
	}

	/// <summary>
	/// Clicking a NORMAL slot makes it SelectCard1, or moves SelectCard1 there if it is not locked.
	/// Once SelectCard1 is locked, the clicked slot fills or replaces an unlocked SelectCard2.
	/// Clicking a SELECT slot locks it. Clicking a Lock slot unlocks it. Example: click A (SELECT),
	/// click A (Lock), click B (SELECT), click B (Lock); both are locked, so ChangePosition runs.
	/// </summary>
	private void CardClick(LineUpPlayerBtn go)
	{
		if (go.IsState(LineUpBtn_State.NORMAL))
		{
			if (this.SelectCard1 == null)
			{
				go.SetState(LineUpBtn_State.SELECT);
				this.SelectCard1 = go;
				this.ShowBtnGroup(true);
				return;
			}
			if (this.SelectCard1.IsState(LineUpBtn_State.SELECT))
			{
				this.SelectCard1.SetState(LineUpBtn_State.NORMAL);
				this.SelectCard1 = go;
				this.SelectCard1.SetState(LineUpBtn_State.SELECT);
				this.ShowBtnGroup(true);
				return;
			}
			if (this.SelectCard2 == null && go.IsState(LineUpBtn_State.NORMAL))
			{
				go.SetState(LineUpBtn_State.SELECT);
				this.SelectCard2 = go;
				this.ShowBtnGroup(true);
				return;
			}
			if (this.SelectCard2.IsState(LineUpBtn_State.SELECT))
			{
				this.SelectCard2.SetState(LineUpBtn_State.NORMAL);
				this.SelectCard2 = go;
				this.SelectCard2.SetState(LineUpBtn_State.SELECT);
				this.ShowBtnGroup(true);
				return;
			}
		}
		else if (go.IsState(LineUpBtn_State.SELECT))
		{
			if (this.SelectCard1 && this.SelectCard1 == go)
			{
				// A locked card stops being a target for the detail, condition and stamina
				// buttons, so they are disabled.
				go.SetState(LineUpBtn_State.Lock);
				this.ShowBtnGroup(false);
			}
			else if (this.SelectCard2 && this.SelectCard2 == go)
			{
				go.SetState(LineUpBtn_State.Lock);
				this.ShowBtnGroup(false);
			}
			if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.Lock) && this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.Lock))
			{
				this.ChangePosition();
			}
		}
		else if (go.IsState(LineUpBtn_State.Lock))
		{
			// Unlocking frees the slot but does not re-enable the action buttons.
			if (this.SelectCard1 == go)
			{
				go.SetState(LineUpBtn_State.NORMAL);
				this.SelectCard1 = null;
			}
			else if (this.SelectCard2 == go)
			{
				go.SetState(LineUpBtn_State.NORMAL);
				this.SelectCard2 = null;
			}
		}
	}

	private void OnConditionUpBtn(GameObject go)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220314U), false, null, null));
			return;
		}
		PlayerCard playerCard = null;
		// Only a card in SELECT state is a target; with none the method does nothing.
		if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard1.m_card.m_PlayerCard;
		}
		else if (this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard2.m_card.m_PlayerCard;
		}
		if (playerCard == null)
		{
			return;
		}
		// A condition of 4 shows a popup instead of offering an item.
		if (playerCard.GetCondition() == 4)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220464U), false, null, null));
			return;
		}
		uint itemUID = 0U;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out itemUID);
		// With no owned item, a use-item popup shows the table's item and the zero count; its buy
		// button goes to the item shop.
		if (itemCountEffectCategory <= 0)
		{
			BItemTBL bitemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint itemUIDbyEffectCategory = bitemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP);
			GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211U), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, new UIImageButton.VoidDelegate(this.OnConditionOk), null, new UIImageButton.VoidDelegate(this.OnUseItem_BuyButton)));
			return;
		}
		// With an item owned, a plain confirmation leads to OnConditionOk.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220221U), false, new UIImageButton.VoidDelegate(this.OnConditionOk), null, null, null, null, false, false));
	}

	private void OnUseItem_BuyButton(GameObject go)
	{
		GlobalData.GetLevelManager().SetShopJump(E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
		GlobalData.GetLevelManager().PushScene(GameScene.ShopScene, false);
	}

	private void OnConditionOk(GameObject go)
	{
		// The target card and item UID are read again at confirm time, so they follow the
		// selection as it is then.
		uint itemUID = 0U;
		PlayerCard playerCard = null;
		if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard1.m_card.m_PlayerCard;
		}
		else if (this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard2.m_card.m_PlayerCard;
		}
		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP, out itemUID);
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMITEM_USECARD((byte)playerCard.GetCardType(), (int)playerCard.GetUniqueID(), (int)itemUID);
	}

	private void OnStaminaOk(GameObject go)
	{
		// Same flow as OnConditionOk but with the fill-health item.
		PlayerCard playerCard = null;
		if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard1.m_card.m_PlayerCard;
		}
		else if (this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard2.m_card.m_PlayerCard;
		}
		uint itemUID = 0U;
		GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out itemUID);
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMITEM_USECARD((byte)playerCard.GetCardType(), (int)playerCard.GetUniqueID(), (int)itemUID);
	}

	private void OnStaminaUpBtn(GameObject go)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_LocalGameData.IsLeagueGamePlaing())
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220314U), false, null, null));
			return;
		}
		PlayerCard playerCard = null;
		if (this.SelectCard1 && this.SelectCard1.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard1.m_card.m_PlayerCard;
		}
		else if (this.SelectCard2 && this.SelectCard2.IsState(LineUpBtn_State.SELECT))
		{
			playerCard = this.SelectCard2.m_card.m_PlayerCard;
		}
		if (playerCard == null)
		{
			return;
		}
		// A stamina rate of 1 or more counts as full, so no item is offered.
		if (playerCard.GetLeagueStaminaRate() >= 1f)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220463U), false, null, null));
			return;
		}
		uint itemUID = 0U;
		int itemCountEffectCategory = GlobalData.GetLevelManager().m_MyItemManager.GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH, out itemUID);
		if (itemCountEffectCategory <= 0)
		{
			BItemTBL bitemTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			uint itemUIDbyEffectCategory = bitemTBL.GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH);
			GamePopupUI.OpenPopup_UseItem(new CPopupInfo_UseItem(BCommonStringTBL.GetStringG(1019211U), itemUIDbyEffectCategory, (uint)itemCountEffectCategory, new UIImageButton.VoidDelegate(this.OnStaminaOk), null, new UIImageButton.VoidDelegate(this.OnUseItem_BuyButton)));
			return;
		}
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(220222U), false, new UIImageButton.VoidDelegate(this.OnStaminaOk), null, null, null, null, false, false));
	}
}
