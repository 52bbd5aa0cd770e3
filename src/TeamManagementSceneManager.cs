using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Team management scene controller: lineup, entry, enchant, upgrade, mix, inventory and team
/// deck. Every change to cards or items is a server request; its reply is applied to
/// MyTeamPlayerCardManager / MyItemManager and then the view that asked is refreshed through
/// m_SceneUI. A card that a reply creates is sent as one N_GAME_PLAYINFO card record (ReadCard).
/// </summary>
public class TeamManagementSceneManager : MonoBehaviourExtend, INetwork
{
	s_LevelManager				LEVEL_MANAGER;
	s_NetManager				NETMANAGER;
	public TeamManagementSceneUI	m_SceneUI;

	bool						m_bInitialize;

	/// <summary>
	/// Copies of the two cards of the pending upgrade, taken when it is sent: the reply clears the
	/// material before the level-up effect shows both.
	/// </summary>
	PlayerCard					m_UpgradeCard;
	PlayerCard					m_UpgradeMatCard;

	//--------------------------------------------------------------------------------------
	// Override virtual functions
	public override void RJoystickOnPress(RJoyStick stick) { }
	public override void RJoyStickOnRelease(RJoyStick stick) { }
	public override void RJoyStickOnChange(RJoyStick stick) { }
	public override void OnReport(OBJECT_REPORT_TYPE reportType, GameObject go) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION_TYPE motion) { }
	public override void OnMotionComplete(GameObject go, PLAYER_MOTION2 motion) { }
	public override void OnUIEvent(GameObject go, POINTER_INFO pInfo) { }
	public override bool OnExitButton() { return false; }
	public override bool OnProgressButton() { return false; }

	public void OnConnectServer() { }
	public void OnDisconnectServer() { }

	public override int GetClassType()
	{
		return CLASS_TYPE.CT_TEAMMANAGEMENT_SCENE_MGR;
	}

	public override void SceneChangeSetting()
	{
		GamePopupUI.ClosePopup(true, false);
		BroadcastPopupUI.PopBroadcastPopup();
	}

	public override void Destroy()
	{
		GlobalData.SetGameManager(null);
	}

	/// <summary>
	/// The back key does what the home button does: it closes the topmost popup or sub-scene
	/// first, and leaves the scene only from a main view.
	/// </summary>
	public override bool OnBackButton()
	{
		return m_SceneUI.OnHomeBtn();
	}

	/// <summary>
	/// Leaves team management for the scene it was entered from. The team rating is worked out
	/// again first, since the lineup may have changed.
	/// </summary>
	public bool ExitScene()
	{
		LEVEL_MANAGER.m_GameDataStorage.CalcMyTeamRate();
		LEVEL_MANAGER.PopScene(false, false);
		return true;
	}

	void Awake()
	{
		SceneChangeSetting();
	}

	void Start()
	{
		Initialize();
	}

	void Initialize()
	{
		if (m_bInitialize)
			return;

		m_bInitialize = true;

		Resources.UnloadUnusedAssets();

		GameObject levelManager = GameObject.Find("LevelManager");
		if (null != levelManager)
			LEVEL_MANAGER = levelManager.GetComponent<s_LevelManager>();

		GameObject netManager = GameObject.Find("NetManager");
		if (null != netManager)
		{
			NETMANAGER = netManager.GetComponent<s_NetManager>();
			NETMANAGER.SetInterface(this);
		}

		GlobalData.SetLevelManager(LEVEL_MANAGER);
		GlobalData.SetGameManager(this);

		// Entering the card screens; moving to and from the inventory view is told by ChangeScene.
		NOTIFY_GAME_SCENE(E_SERVER_GAME_SCENE.eGS_MYCARD);

		GlobalUIManager.Instance.ShowTopbar(false, GLOBALUI_TYPE.DEFAULT);

		m_SceneUI = new TeamManagementSceneUI();
		m_SceneUI.SetSceneManager(this);
		if (m_SceneUI.Initialize() == false)
		{
			Debug.LogError("TeamManagementSceneManager Initialize Failed!! ");
			LEVEL_MANAGER.ReportLogFile("Scene Initialize Failed : TeamManagementSceneManager");
			return;
		}

		// The jump page (e.g. the inventory from the menu or a mail) is used once; the next
		// entry opens on the lineup again.
		m_SceneUI.ChangeScene(LEVEL_MANAGER.GetTeammanagementJumpType());
		LEVEL_MANAGER.SetTeamManagementJump(TEAMMGR_SCENE.TEAMMGR_LINEUP);

		// With this scene current, the missions of entering the team menu are met.
		LEVEL_MANAGER.m_MissionManager.UpdateMission();
	}

	//--------------------------------------------------------------------------------------
	// 네트워크 메시지 처리
	public void OnReceiveServerMessage(PROTOCAL_TYPE pType)
	{
		switch (pType)
		{
			case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX:		ReceiveUpdateSlotIndex();		break;
			case PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE:			ReceiveEquipUpdate();			break;
			case PROTOCAL_TYPE.A_TEAMCARD_OPTIMIZER:			ReceiveOptimizer();				break;
			case PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION:		ReceiveUpdatePosition();		break;
			case PROTOCAL_TYPE.A_TEAMCARD_ENCHANT:				ReceiveEnchant();				break;
			case PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD:	ReceiveUpdateExp();				break;
			case PROTOCAL_TYPE.A_TEAMCARD_MIX:					ReceiveMix();					break;
			case PROTOCAL_TYPE.A_TEAMCARD_TRADE:				ReceiveTrade();					break;
			case PROTOCAL_TYPE.A_TEAMCARD_TRADE_AGREEMENT:		ReceiveTradeAgreement();		break;
			case PROTOCAL_TYPE.A_TEAMCARD_MIXUP:				ReceiveMixUp();					break;
			case PROTOCAL_TYPE.A_TEAMCARD_DELETE:				ReceiveCardDelete();			break;
			case PROTOCAL_TYPE.A_TEAMITEM_USECARD:				ReceiveItemUseCard();			break;
			case PROTOCAL_TYPE.A_TEAMITEM_USEITEM:				ReceiveItemUse();				break;
			case PROTOCAL_TYPE.A_TEAMITEM_EQUIP:				ReceiveItemEquip();				break;
			case PROTOCAL_TYPE.A_TEAMITEM_DELETE:				ReceiveItemDelete();			break;
			case PROTOCAL_TYPE.A_RANDOMBOX_ITEM:				ReceiveRandomBox_Item();		break;
			case PROTOCAL_TYPE.A_RANDOMBOX_CARD:				ReceiveRandomBox_Card();		break;
		}
	}

	//--------------------------------------------------------------------------------------
	// Lineup

	/// <summary>
	/// Swaps two equipped cards of one list. bSwapNDH also swaps their batting orders without the
	/// DH (the entry view sets it when one card sits outside the nine batting spots).
	/// </summary>
	public void REQ_TEAMCARD_UPDATE_SLOTINDEX(PLAYERCARD_SLOT_TYPE eSlotType, PlayerCard one, PlayerCard two, bool bSwapNDH)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_SLOTINDEX);
		{
			NETMANAGER.Write.Serialize((byte)eSlotType);
			NETMANAGER.Write.Serialize((int)one.GetUniqueID());
			NETMANAGER.Write.Serialize((int)two.GetUniqueID());
			NETMANAGER.Write.Serialize((byte)(bSwapNDH ? 1 : 0));
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The reply gives every moved card its new slot, batting order without the DH and defence
	/// position. The cards are all looked up before any is moved, because moving one overwrites
	/// the slot of another.
	/// </summary>
	void ReceiveUpdateSlotIndex()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_SLOTINDEX, btResult);
			return;
		}

		PLAYERCARD_SLOT_TYPE eSlotType = (PLAYERCARD_SLOT_TYPE)NETMANAGER.Read.ReadByte();
		byte btCount = NETMANAGER.Read.ReadByte();

		PlayerCard[] cards = new PlayerCard[btCount];
		byte[] slotIndex = new byte[btCount];
		byte[] slotIndex2 = new byte[btCount];
		byte[] position = new byte[btCount];

		for (int i = 0; i < btCount; ++i)
		{
			int nCardUID = NETMANAGER.Read.ReadInt32();
			slotIndex[i] = NETMANAGER.Read.ReadByte();
			slotIndex2[i] = NETMANAGER.Read.ReadByte();
			position[i] = NETMANAGER.Read.ReadByte();

			int nSlot;
			cards[i] = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(eSlotType, (uint)nCardUID, out nSlot);
		}

		for (int i = 0; i < btCount; ++i)
		{
			if (cards[i] == null)
				continue;

			if (eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangePitcherLineUp(cards[i], slotIndex[i], slotIndex2[i], position[i]);
			else
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterAttackPosition(cards[i], slotIndex[i], slotIndex2[i], position[i]);
		}

		ReapplyTeamDeck();
		m_SceneUI.EntryChangeResult();
	}

	/// <summary>
	/// Exchanges an equipped card (equipCard) with an inventory card (invenCard) of the same list.
	/// The pitcher entry passes its rotation end, the batter entry its lineup mode; the server
	/// learns both cards' places from their unique IDs, so neither is sent.
	/// </summary>
	public void REQ_TEAMCARD_EQUIPUPDATE(int nSlotType, PlayerCard equipCard, PlayerCard invenCard, PITCHERCARD_INDEX_POS ePos)
	{
		SendEquipUpdate(nSlotType, equipCard, invenCard);
	}

	public void REQ_TEAMCARD_EQUIPUPDATE(int nSlotType, PlayerCard equipCard, PlayerCard invenCard, BATTER_TYPE eType)
	{
		SendEquipUpdate(nSlotType, equipCard, invenCard);
	}

	void SendEquipUpdate(int nSlotType, PlayerCard equipCard, PlayerCard invenCard)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_EQUIPUPDATE);
		{
			NETMANAGER.Write.Serialize((byte)nSlotType);
			NETMANAGER.Write.Serialize((int)equipCard.GetUniqueID());
			NETMANAGER.Write.Serialize((int)invenCard.GetUniqueID());
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The incoming inventory card takes the outgoing card's place, orders and position; the
	/// outgoing card goes to the inventory (ChangeBatterLineUp / ChangePitcher).
	/// </summary>
	void ReceiveEquipUpdate()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_EQUIPUPDATE, btResult);
			return;
		}

		PLAYERCARD_SLOT_TYPE eSlotType = (PLAYERCARD_SLOT_TYPE)NETMANAGER.Read.ReadByte();
		int nEquipUID = NETMANAGER.Read.ReadInt32();
		int nInvenUID = NETMANAGER.Read.ReadInt32();

		MyTeamPlayerCardManager cardManager = LEVEL_MANAGER.m_MyTeamPlayerCardManager;
		int nEquipSlot;
		int nInvenSlot;
		if (eSlotType == PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
		{
			if (cardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, (uint)nEquipUID, out nEquipSlot) != null
				&& cardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER, (uint)nInvenUID, out nInvenSlot) != null)
			{
				cardManager.ChangePitcher(nEquipSlot, nInvenSlot);
			}
		}
		else
		{
			if (cardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, (uint)nEquipUID, out nEquipSlot) != null
				&& cardManager.GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER, (uint)nInvenUID, out nInvenSlot) != null)
			{
				cardManager.ChangeBatterLineUp(nEquipSlot, nInvenSlot);
			}
		}

		ReapplyTeamDeck();
		m_SceneUI.EntryChangeResult();
	}

	/// <summary>
	/// Asks the server for the best lineup of batters (bBatter) or pitchers.
	/// </summary>
	public void REQ_TEAMCARD_OPTIMIZER(bool bBatter)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_OPTIMIZER);
		{
			NETMANAGER.Write.Serialize((byte)(bBatter ? 1 : 0));
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveOptimizer()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_OPTIMIZER, btResult);
			return;
		}

		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			int nCardUID = NETMANAGER.Read.ReadInt32();
			byte btCardType = NETMANAGER.Read.ReadByte();
			byte btSlotIndex = NETMANAGER.Read.ReadByte();
			byte btSlotIndex2 = NETMANAGER.Read.ReadByte();
			byte btPosition = NETMANAGER.Read.ReadByte();

			LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateOptimizer(nCardUID, btCardType, btSlotIndex, btSlotIndex2, btPosition);
		}

		ReapplyTeamDeck();
		m_SceneUI.EntryChangeResult();
	}

	/// <summary>
	/// Exchanges the defence positions of two equipped batters; ePosition is card1's position now.
	/// </summary>
	public void REQ_TEAMCARD_UPDATE_DEFECNCE_POSITION(PlayerCard card1, BPLAYER_DEF_POSITION ePosition, PlayerCard card2)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATE_POSITION);
		{
			NETMANAGER.Write.Serialize((int)card1.GetUniqueID());
			NETMANAGER.Write.Serialize((byte)ePosition);
			NETMANAGER.Write.Serialize((int)card2.GetUniqueID());
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveUpdatePosition()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_UPDATE_POSITION, btResult);
			return;
		}

		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			int nCardUID = NETMANAGER.Read.ReadInt32();
			byte btPosition = NETMANAGER.Read.ReadByte();
			byte btSlotIndex2 = NETMANAGER.Read.ReadByte();

			LEVEL_MANAGER.m_MyTeamPlayerCardManager.ChangeBatterDefencePosition((uint)nCardUID, btPosition, btSlotIndex2);
		}

		m_SceneUI.BatterDefencePositionResult();
	}

	/// <summary>
	/// Tells the server which deck is applied now (0 = none) and keeps it as the team's deck.
	/// </summary>
	public void NOTIFY_TEAMDECK_UPDATE()
	{
		int nTeamDeck = LEVEL_MANAGER.m_MyTeamPlayerCardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
		LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_nTeamDeck = nTeamDeck;

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.N_TEAMDECK_UPDATE);
		{
			NETMANAGER.Write.Serialize(nTeamDeck);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Card moves swap PlayerCard objects between the lineup and the inventory, so an applied deck
	/// is laid on the new lineup again.
	/// </summary>
	void ReapplyTeamDeck()
	{
		MyTeamPlayerCardManager cardManager = LEVEL_MANAGER.m_MyTeamPlayerCardManager;
		int nTeamDeck = cardManager.m_TeamDeckManager.GetCurAppliedTeamDeck();
		if (nTeamDeck != 0)
			cardManager.m_TeamDeckManager.ApplyTeamDeck(cardManager, nTeamDeck, false);
	}

	//--------------------------------------------------------------------------------------
	// Enchant

	/// <summary>
	/// Enchants a card whose experience is full, raising the chosen stat on success.
	/// </summary>
	public void REQ_TEAMCARD_ENCHANT(byte btSlotType, int nCardUID, byte btStat, int nItemUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_ENCHANT);
		{
			NETMANAGER.Write.Serialize(btSlotType);
			NETMANAGER.Write.Serialize(nCardUID);
			NETMANAGER.Write.Serialize(btStat);
			NETMANAGER.Write.Serialize(nItemUID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Success (1) adds the enchant and the stat; success or not the card's experience starts
	/// again (SendPlayerCardEnchant) and the enchant's cost (BRuleEnchantTBL) is paid: the point
	/// and cash left follow. The enchant effect plays only on success.
	/// </summary>
	void ReceiveEnchant()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_ENCHANT, btResult);
			return;
		}

		PLAYERCARD_SLOT_TYPE eSlotType = (PLAYERCARD_SLOT_TYPE)NETMANAGER.Read.ReadByte();
		int nCardUID = NETMANAGER.Read.ReadInt32();
		byte btStat = NETMANAGER.Read.ReadByte();
		byte btSuccess = NETMANAGER.Read.ReadByte();
		ReadPointAndCash();

		int nSlot;
		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(eSlotType, (uint)nCardUID, out nSlot);
		if (card == null)
			return;

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.SendPlayerCardEnchant(eSlotType, nSlot, btStat, btSuccess);

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.ENCHANT_PLAYERCARD, 1, true);
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT, E_FLURRY_KEY.eFK_ENCHANT, string.Empty);

		m_SceneUI.EnchantResult(btSuccess == 1 ? card : null);
	}

	/// <summary>
	/// Feeds the material cards to a card as experience.
	/// </summary>
	public void REQ_TEAMCARD_UPDATEEXP_GABAGECARD(List<PlayerCard> matCardList, byte btCardType, int nCardUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_UPDATEEXP_GABAGECARD);
		{
			NETMANAGER.Write.Serialize(btCardType);
			NETMANAGER.Write.Serialize(nCardUID);
			WriteCardList(matCardList);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The materials are removed first: taking a card out of the inventory moves the cards behind
	/// it, so the fed card is looked up only afterwards.
	/// </summary>
	void ReceiveUpdateExp()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_UPDATEEXP_GABAGECARD, btResult);
			return;
		}

		PLAYERCARD_SLOT_TYPE eSlotType = (PLAYERCARD_SLOT_TYPE)NETMANAGER.Read.ReadByte();
		int nCardUID = NETMANAGER.Read.ReadInt32();
		float fExp = NETMANAGER.Read.ReadFloat();
		ReadDeletedCards();

		int nSlot;
		PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.GetPlayerCardtoUID(eSlotType, (uint)nCardUID, out nSlot);
		if (card == null)
			return;

		LEVEL_MANAGER.m_MyTeamPlayerCardManager.UpdateExp(eSlotType, nSlot, fExp);

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_ENCHANT_EXPUP_PLAYERCARD, 1, true);

		m_SceneUI.ExpResult(card);
	}

	//--------------------------------------------------------------------------------------
	// Mix, trade, upgrade

	/// <summary>
	/// Mixes the cards into a new one, paid in gold (0) or cash (1).
	/// </summary>
	public void REQ_TEAMCARD_MIX(List<PlayerCard> mixCardList, int nMoneyType)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIX);
		{
			NETMANAGER.Write.Serialize((byte)nMoneyType);
			WriteCardList(mixCardList);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveMix()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_MIX, btResult);
			return;
		}

		ReadPointAndCash();
		ReadDeletedCards();
		PlayerCard card = ReadCard(NETMANAGER, LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.COMBINATION_PLAYERCARD, 1, true);
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT, E_FLURRY_KEY.eFK_MIX, string.Empty);

		m_SceneUI.MixResult(card);
		if (card != null)
			m_SceneUI.PlayCardOpenEffect(new List<PlayerCard> { card });
	}

	/// <summary>
	/// Trades the cards (with the option popup's cash, the gold price, and the league and region
	/// options) for up to four candidates to choose from. nReTrade 1 asks for new candidates for the
	/// pending trade instead, paid in cash; no cards go with it.
	/// </summary>
	public void REQ_TEAMCARD_TRADE(List<PlayerCard> tradeCardList, int nCash, int nGold, int nLeague, int nRegion, int nReTrade = 0)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_TRADE);
		{
			NETMANAGER.Write.Serialize((byte)nReTrade);
			NETMANAGER.Write.Serialize(nCash);
			NETMANAGER.Write.Serialize(nGold);
			NETMANAGER.Write.Serialize((byte)nLeague);
			NETMANAGER.Write.Serialize((byte)nRegion);
			WriteCardList(tradeCardList);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// The candidates are kept in the trade info until one is chosen, so a trade left open is
	/// offered again on the next visit to the mix view.
	/// </summary>
	void ReceiveTrade()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_TRADE, btResult);
			return;
		}

		byte btReTrade = NETMANAGER.Read.ReadByte();
		ReadPointAndCash();
		ReadDeletedCards();

		TradeInfo tradeInfo = LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo;
		int[] tradePlayer = new int[4];
		for (int i = 0; i < tradePlayer.Length; ++i)
		{
			tradePlayer[i] = NETMANAGER.Read.ReadInt32();
			tradeInfo.m_TradePlayer[i] = tradePlayer[i];
		}
		tradeInfo.m_btReTrade = btReTrade;

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHECK_CARD_TRADE, 1, true);
		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.TODAY_CHECK_PLAYERTRADE, 1, true);

		// A first trade leaves the mix selection (its cards are gone); a retrade comes from the
		// candidate screen itself.
		if (btReTrade == 0)
			m_SceneUI.MixResult(null);

		m_SceneUI.ShowTradeSelectPopup(tradePlayer);
	}

	/// <summary>
	/// Takes the chosen candidate (its card ID) of the pending trade.
	/// </summary>
	public void REQ_TEAMCARD_TRADE_SELECT(int nCardID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_TRADE_AGREEMENT);
		{
			NETMANAGER.Write.Serialize(nCardID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveTradeAgreement()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_TRADE_AGREEMENT, btResult);
			return;
		}

		PlayerCard card = ReadCard(NETMANAGER, LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
		LEVEL_MANAGER.m_GameDataStorage.m_TradeInfo.Init();

		m_SceneUI.MixResult(card);
	}

	/// <summary>
	/// Upgrades a card with a material of the same kind, or with matCardUID -1 by paying cash
	/// instead of a material.
	/// </summary>
	public void REQ_TEAMCARD_MIXUP(byte btCardType, int nCardUID, byte btMatCardType, int nMatCardUID)
	{
		MyTeamPlayerCardManager cardManager = LEVEL_MANAGER.m_MyTeamPlayerCardManager;
		int nSlot;

		m_UpgradeCard = CopyCard(cardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nCardUID, out nSlot));
		if (nMatCardUID == -1)
			m_UpgradeMatCard = m_UpgradeCard;
		else
			m_UpgradeMatCard = CopyCard(cardManager.GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btMatCardType, (uint)nMatCardUID, out nSlot));

		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_MIXUP);
		{
			NETMANAGER.Write.Serialize(btCardType);
			NETMANAGER.Write.Serialize(nCardUID);
			NETMANAGER.Write.Serialize(btMatCardType);
			NETMANAGER.Write.Serialize(nMatCardUID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Either way the spent cards are removed; on success the upgraded card comes back as a new
	/// card. The level-up effect shows the new card, or the old one after a failure.
	/// </summary>
	void ReceiveMixUp()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_MIXUP, btResult);
			return;
		}

		bool bSuccess = NETMANAGER.Read.ReadByte() == 1;
		ReadPointAndCash();
		ReadDeletedCards();

		byte btNewCardType = (byte)m_UpgradeCard.GetCardType();
		int nNewCardID = -1;
		uint uiNewCardUID = m_UpgradeCard.GetUniqueID();
		if (bSuccess)
		{
			PlayerCard card = ReadCard(NETMANAGER, LEVEL_MANAGER.m_MyTeamPlayerCardManager, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID);
			if (card != null)
			{
				btNewCardType = (byte)card.GetCardType();
				nNewCardID = (int)card.GetCardID();
				uiNewCardUID = card.GetUniqueID();
			}
		}

		ReapplyTeamDeck();

		LEVEL_MANAGER.m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_MIXUP_PLAYERCARD, 1, true);
		FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT, E_FLURRY_KEY.eFK_MIXUP, string.Empty);

		m_SceneUI.PlayCardLeveUpEffect(btNewCardType, nNewCardID, m_UpgradeCard, m_UpgradeMatCard, bSuccess);
		m_SceneUI.UpgradeResult(btNewCardType, uiNewCardUID, m_UpgradeCard, m_UpgradeMatCard, bSuccess);
	}

	//--------------------------------------------------------------------------------------
	// Card release

	public void REQ_TEAMCARD_DELETE(byte btCardType, int nCardUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMCARD_DELETE);
		{
			NETMANAGER.Write.Serialize(btCardType);
			NETMANAGER.Write.Serialize(nCardUID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveCardDelete()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMCARD_DELETE, btResult);
			return;
		}

		byte btCardType = NETMANAGER.Read.ReadByte();
		int nCardUID = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)btCardType, nCardUID);

		m_SceneUI.DeleteCardResult();
	}

	//--------------------------------------------------------------------------------------
	// Items

	/// <summary>
	/// Uses a condition or stamina item on a card. The reply is applied by
	/// MyTeamPlayerCardManager._OnRecvPacket before it reaches this scene.
	/// </summary>
	public void REQ_TEAMITEM_USECARD(byte btCardType, int nCardUID, int nItemUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USECARD);
		{
			NETMANAGER.Write.Serialize(btCardType);
			NETMANAGER.Write.Serialize(nCardUID);
			NETMANAGER.Write.Serialize(nItemUID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveItemUseCard()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);
		m_SceneUI.LineUpUseItemResult();
	}

	/// <summary>
	/// Uses an inventory item on the team (the inventory extensions); same request and reply as
	/// the shop's.
	/// </summary>
	public void REQ_TEAMITEM_USEITEM(int nItemUniqueID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_USEITEM);
		{
			NETMANAGER.Write.Serialize(nItemUniqueID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveItemUse()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		int nInvenUID = NETMANAGER.Read.ReadInt32();
		byte btResult = NETMANAGER.Read.ReadByte();
		byte bEffectCategory = NETMANAGER.Read.ReadByte();
		byte bEffectValue = NETMANAGER.Read.ReadByte();

		if (btResult == 0)
		{
			bool bDelete;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData((uint)nInvenUID, 1, out bDelete);

			switch ((ItemInfo.E_EFFECT_CATEGORY)bEffectCategory)
			{
			case ItemInfo.E_EFFECT_CATEGORY.E_BATTER_INVEN_EXTEND:
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount += bEffectValue;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
				m_SceneUI.InvenExtendResult();
				break;
			case ItemInfo.E_EFFECT_CATEGORY.E_PITCHAR_INVEN_EXTEND:
				LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount += bEffectValue;
				LEVEL_MANAGER.m_MyTeamPlayerCardManager.AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
				m_SceneUI.InvenExtendResult();
				break;
			}
		}
		// 인벤이 꽉참.
		else if (btResult == 1)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1015104), BCommonStringTBL.GetStringG(1015111), false));
		}
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(220375), true));
		}
	}

	/// <summary>
	/// Puts a uniform on (nEquip 1) or takes it off (0) in equip slot nEquipSlot; nTakeOn
	/// repeats the choice as the server's flag.
	/// </summary>
	public void REQ_TEAMITEM_EQUIP(int nEquip, int nItemUniqueID, int nTakeOn, int nEquipSlot)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_EQUIP);
		{
			NETMANAGER.Write.Serialize((byte)nEquip);
			NETMANAGER.Write.Serialize(nItemUniqueID);
			NETMANAGER.Write.Serialize((byte)nTakeOn);
			NETMANAGER.Write.Serialize((byte)nEquipSlot);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// A slot holds one uniform, so the one worn there is taken off before another goes on.
	/// </summary>
	void ReceiveItemEquip()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMITEM_EQUIP, btResult);
			return;
		}

		uint uiItemUniqueID = (uint)NETMANAGER.Read.ReadInt32();
		byte btEquiped = NETMANAGER.Read.ReadByte();
		byte btSlot = NETMANAGER.Read.ReadByte();

		MyItemManager itemManager = LEVEL_MANAGER.m_MyItemManager;
		if (btEquiped == 1)
		{
			uint uiWorn = itemManager.GetEquipUniform(btSlot);
			if (uiWorn != 0 && uiWorn != uiItemUniqueID)
				itemManager.TakeOnOff(uiWorn, btSlot, false);

			itemManager.TakeOnOff(uiItemUniqueID, btSlot, true);
		}
		else
		{
			itemManager.TakeOnOff(uiItemUniqueID, btSlot, false);
		}

		InvenData item = null;
		if (!itemManager.FindEquip(uiItemUniqueID, out item))
			itemManager.FindInven(uiItemUniqueID, out item);

		ItemInfo itemInfo = null;
		BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		if (item == null || !itemTBL.FindFromTBL(item.ItemUID, out itemInfo))
		{
			Debug.LogError("ERROR : TeamManagementSceneManager::ReceiveItemEquip() Not Find Item : " + uiItemUniqueID);
			return;
		}

		m_SceneUI.UniformEquipResult(btEquiped, item, itemInfo);
	}

	public void REQ_TEAMITEM_DELETE(byte btItemCategory, int nItemUniqueID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_TEAMITEM_DELETE);
		{
			NETMANAGER.Write.Serialize(btItemCategory);
			NETMANAGER.Write.Serialize(nItemUniqueID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	void ReceiveItemDelete()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		if (btResult != 0)
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_TEAMITEM_DELETE, btResult);
			return;
		}

		byte btItemCategory = NETMANAGER.Read.ReadByte();
		int nItemUniqueID = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_MyItemManager.DeleteMyItemData((uint)nItemUniqueID);

		m_SceneUI.ItemDeleteResult((ItemInfo.E_ITEM_CATEGORY)btItemCategory);
	}

	/// <summary>
	/// Opens a random box; same request and reply as the shop's. A card pack answers
	/// A_RANDOMBOX_CARD, and a pack that can't be opened A_RANDOMBOX_ITEM's failure.
	/// </summary>
	public void REQ_RANDOMBOX_OPEN(byte btCategory, int nInvenUID)
	{
		GameUI.ActiveLoadingUI(true, string.Empty);

		NETMANAGER.Write.SerializeStart(PROTOCAL_TYPE.R_RANDOMBOX_OPEN);
		{
			NETMANAGER.Write.Serialize(btCategory);
			NETMANAGER.Write.Serialize(nInvenUID);
		}
		NETMANAGER.Write.SerializeEnd();
	}

	/// <summary>
	/// Read as the shop reads it. New stacks are added to the inventory (a non-stacking item's
	/// count is its days left), existing stacks grow; the box itself goes down by one and the
	/// inventory view of its category is rebuilt.
	/// </summary>
	void ReceiveRandomBox_Item()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btResult = NETMANAGER.Read.ReadByte();
		uint nInvenRBUID = (uint)NETMANAGER.Read.ReadInt32();
		byte btResultCode = NETMANAGER.Read.ReadByte();

		if (btResultCode == 0)
		{
			byte btCount = NETMANAGER.Read.ReadByte();
			List<int> ItemUIDList = new List<int>();
			List<int> ItemCountList = new List<int>();

			for (int i = 0; i < btCount; ++i)
			{
				byte btIsNew = NETMANAGER.Read.ReadByte();
				int nUniqueUID = NETMANAGER.Read.ReadInt32();
				int nItemUID = NETMANAGER.Read.ReadInt32();
				int nItemCount = NETMANAGER.Read.ReadInt32();
				byte btIsStacked = NETMANAGER.Read.ReadByte();

				ItemUIDList.Add(nItemUID);
				ItemCountList.Add(nItemCount);

				if (btIsNew == 1)
				{
					double dDaily = 0;
					if (btIsStacked != 1)
					{
						TimeSpan expTime = new TimeSpan(nItemCount, 0, 0, 0);
						dDaily = (DateTime.Now + expTime).ToOADate();
						nItemCount = 1;
					}

					LEVEL_MANAGER.m_MyItemManager.AddInventoryItem(nUniqueUID, nItemUID, 0, dDaily, 0, (ushort)nItemCount);
				}
				else
				{
					LEVEL_MANAGER.m_MyItemManager.IncreaseItemData((uint)nUniqueUID, (short)nItemCount);
				}
			}

			InvenData box = null;
			ItemInfo boxInfo = null;
			BItemTBL itemTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
			if (LEVEL_MANAGER.m_MyItemManager.FindInven(nInvenRBUID, out box))
				itemTBL.FindFromTBL(box.ItemUID, out boxInfo);

			if (ItemUIDList.Count > 0 && ItemCountList.Count > 0)
				m_SceneUI.ShowRandomBox(ItemUIDList, ItemCountList, nInvenRBUID);

			bool bLocked = false;
			LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenRBUID, 1, out bLocked);

			if (boxInfo != null)
				m_SceneUI.ItemUseResult(boxInfo.ItemCategory, ITEMRESULT.REFRESH, nInvenRBUID);
		}
		/// Inventory Full
		else if (btResultCode == 2)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220531), false));
		}
		else
		{
			ShowErrorPopup(PROTOCAL_TYPE.A_RANDOMBOX_ITEM, btResultCode);
		}
	}

	/// <summary>
	/// A card pack opened: u8 category, i32 the box's unique ID, u8 count, then per card what the
	/// shop's E_SHOP_BUY_CARD carries, read as ShopSceneManager reads a bought card. The box goes
	/// down by one, the inventory view of its category is rebuilt and the cards show.
	/// </summary>
	void ReceiveRandomBox_Card()
	{
		GameUI.ActiveLoadingUI(false, string.Empty);

		byte btCategory = NETMANAGER.Read.ReadByte();
		uint nInvenRBUID = (uint)NETMANAGER.Read.ReadInt32();
		byte btCount = NETMANAGER.Read.ReadByte();

		BPlayerCardTBL playerCardTBL = LEVEL_MANAGER.m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		List<PlayerCard> recvCardList = new List<PlayerCard>();
		for (int i = 0; i < btCount; ++i)
		{
			byte btCardType = NETMANAGER.Read.ReadByte();
			int nCardUID = NETMANAGER.Read.ReadInt32();
			int nCardID = NETMANAGER.Read.ReadInt32();
			byte btCondition = NETMANAGER.Read.ReadByte();
			byte btAccrueEnchant = NETMANAGER.Read.ReadByte();
			byte btStamina = NETMANAGER.Read.ReadByte();

			uint uiPlayerUID = 0;
			BPlayerCard bPlayerCard;
			if (playerCardTBL.FindFromTBL((uint)nCardID, out bPlayerCard))
				uiPlayerUID = bPlayerCard.m_PlayerUID;

			PlayerCard card = LEVEL_MANAGER.m_MyTeamPlayerCardManager.CreateCard(btCardType, nCardUID, nCardID, 0, 0, btCondition, btAccrueEnchant,
				0, 0.0f, btStamina, uiPlayerUID, LEVEL_MANAGER.m_GameDataStorage.m_MyTeamData.m_teamUID, new int[10], 0);
			if (card != null)
				recvCardList.Add(card);
		}

		bool bLocked = false;
		LEVEL_MANAGER.m_MyItemManager.DecreaseItemData(nInvenRBUID, 1, out bLocked);
		m_SceneUI.ItemUseResult((ItemInfo.E_ITEM_CATEGORY)btCategory, ITEMRESULT.REFRESH, nInvenRBUID);

		if (recvCardList.Count != 0)
			m_SceneUI.PlayCardOpenEffect(recvCardList);
	}

	//--------------------------------------------------------------------------------------
	// Packet parts

	/// <summary>
	/// u8 count, then per card u8 slot type and i32 unique ID.
	/// </summary>
	void WriteCardList(List<PlayerCard> cardList)
	{
		int nCount = (cardList == null) ? 0 : cardList.Count;
		NETMANAGER.Write.Serialize((byte)nCount);
		for (int i = 0; i < nCount; ++i)
		{
			NETMANAGER.Write.Serialize((byte)cardList[i].GetCardType());
			NETMANAGER.Write.Serialize((int)cardList[i].GetUniqueID());
		}
	}

	/// <summary>
	/// u8 count, then per spent card u8 slot type and i32 unique ID; each is removed.
	/// </summary>
	void ReadDeletedCards()
	{
		byte btCount = NETMANAGER.Read.ReadByte();
		for (int i = 0; i < btCount; ++i)
		{
			byte btCardType = NETMANAGER.Read.ReadByte();
			int nCardUID = NETMANAGER.Read.ReadInt32();
			LEVEL_MANAGER.m_MyTeamPlayerCardManager.ClearCardotoUID((PLAYERCARD_SLOT_TYPE)btCardType, nCardUID);
		}
	}

	/// <summary>
	/// i32 point, i32 cash after the payment.
	/// </summary>
	void ReadPointAndCash()
	{
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nPoint = NETMANAGER.Read.ReadInt32();
		LEVEL_MANAGER.m_GameDataStorage.m_PersonalInfo.m_nCash = NETMANAGER.Read.ReadInt32();
		GlobalUIManager.Instance.RefreshPointAndCash();
	}

	/// <summary>
	/// One card as N_GAME_PLAYINFO sends it: u8 slot type, i32 unique ID, i32 card ID, u8 slot,
	/// u8 defence position, u8 condition, u8 accrued enchant, u8 enchant, f32 experience,
	/// u8 stamina, u8 batting order without the DH, u8 count of added stats and per stat u8 index,
	/// u8 value. The card is created in cardManager's lists as a card of team btTeamUID; a card ID
	/// not in the table is logged and skipped. BattleModeLobbySceneManager reads an opponent's cards
	/// with it too.
	/// </summary>
	public static PlayerCard ReadCard(s_NetManager netManager, MyTeamPlayerCardManager cardManager, byte btTeamUID)
	{
		byte btCardType = netManager.Read.ReadByte();
		int nCardUID = netManager.Read.ReadInt32();
		int nCardID = netManager.Read.ReadInt32();
		byte btSlotIndex = netManager.Read.ReadByte();
		byte btPosition = netManager.Read.ReadByte();
		byte btCondition = netManager.Read.ReadByte();
		byte btAccrueEnchant = netManager.Read.ReadByte();
		byte btEnchant = netManager.Read.ReadByte();
		float fExp = netManager.Read.ReadFloat();
		byte btStamina = netManager.Read.ReadByte();
		byte btSlotIndex2 = netManager.Read.ReadByte();

		int[] addStatus = new int[(int)PLAYERCARD_ADD_STAT.MAX];
		byte btAddCount = netManager.Read.ReadByte();
		for (int i = 0; i < btAddCount; ++i)
		{
			byte btStat = netManager.Read.ReadByte();
			byte btValue = netManager.Read.ReadByte();
			addStatus[btStat] = btValue;
		}

		BPlayerCardTBL playerCardTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_PLAYERCARD_TBL) as BPlayerCardTBL;
		BPlayerCard bPlayerCard = null;
		if (!playerCardTBL.FindFromTBL((uint)nCardID, out bPlayerCard))
		{
			Debug.LogError("ERROR : TeamManagementSceneManager::ReadCard() Invalid Player : " + nCardID);
			return null;
		}

		return cardManager.CreateCard(btCardType, nCardUID, nCardID, btSlotIndex, btPosition, btCondition, btAccrueEnchant, btEnchant,
			fExp, btStamina, bPlayerCard.m_PlayerUID, btTeamUID, addStatus, btSlotIndex2);
	}

	PlayerCard CopyCard(PlayerCard card)
	{
		PlayerCard copy = new PlayerCard();
		copy.Clear();
		if (card != null)
			copy.SetCardInfo(card);
		return copy;
	}

	/// <summary>
	/// A paid request's shortfall (2: gold, 3: stars) shows the game's own message and its way to
	/// the charge, as PersonalInfo.CheckGold / CheckCash do; any other result is an error.
	/// </summary>
	void ShowErrorPopup(PROTOCAL_TYPE pType, byte btResult)
	{
		if (btResult == 2)
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220509), false,
				go => GlobalUIManager.Instance.OnChargeGold()));
		else if (btResult == 3)
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220510), false,
				go => GlobalUIManager.Instance.OnChargeCash()));
		else
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(1090501), BCommonStringTBL.GetStringG(1090501) + btResult.ToString(), false));
			Debug.LogError("Network : " + pType + " Error : " + btResult);
		}
	}

	//-------------------------------------------------------------------------------------------------------------------
	void OnGUI()
	{
		Utility.OnGUI();
	}
}
