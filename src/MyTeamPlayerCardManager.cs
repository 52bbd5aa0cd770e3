/*
 * Keeps the local copy of a team's player cards in four arrays (equipped batters, equipped
 * pitchers, batter inventory, pitcher inventory) and applies lineup swaps, enchant results, stat,
 * stamina and condition changes and item-use packets to them. Equipped arrays have fixed slots.
 * The batter array has one extra slot at index eBLP_MAX that is pointed at an equipped pitcher
 * object whenever that pitcher gets NDH batting order eBLP_NDH_POS. Inventories are filled from
 * the front, tracked by a fill index, and compacted when a card leaves. InitPlayerCard plus
 * per-card CreateCard calls, or SetDefaultMyTeamData, must run before most members, which index
 * the arrays without null checks. Record and stamina bulk operations hand the same arrays and the
 * unlocked inventory counts to the game data storage; CalcMyTeamRecord and LeagueGameResult skip
 * the mirror slot so the NDH pitcher is counted once.
 */
using System.Collections.Generic;
using UnityEngine;

//------------------------------------------------------------------------------
// 네트워크와 통신 하면서 업데이트 된 플레이어 카드 정보는 여기서 관리 한다.
//------------------------------------------------------------------------------

public class MyTeamPlayerCardManager {

	/// <summary>
	/// Network source read by _OnRecvPacket; it stays unset until _SetNetManager is called, so
	/// packet handling must come after that call.
	/// </summary>
	private s_NetManager	NETMANAGER;

	/// <summary>
	/// Team ID used for the default lineup and passed into every default card; SetDefaultMyTeamData
	/// turns 0 into 1 before storing it.
	/// </summary>
	byte					m_MyTeamID;
	/// <summary>
	/// Set by EndLoaded, by a SetDefaultMyTeamData run that finds its team, and by CreateCard only
	/// when the card type matches none of the four slot types.
	/// </summary>
	private bool			m_bIsDataLoaded;

	/// <summary>
	/// Sized eBLP_MAX + 1. Index eBLP_MAX is not a batting slot but holds the same object as the
	/// equipped pitcher whose NDH batting order is eBLP_NDH_POS, so totals must skip it (see
	/// IsNDHPitcherMirror).
	/// </summary>
	private PlayerCard[]	m_EquipBatterCardList;		// 장착한 타자 카드
	/// <summary>
	/// Sized BLINEUP_PTNUM_POSITION.eBLP_MAX; MakeEmptySlotLineUp gives slots below eBLP_SUB_MIN
	/// the pitcher position and later slots the empty pitcher position.
	/// </summary>
	private PlayerCard[]	m_EquipPitcherCardList;		// 장착한 투수 카드
	/// <summary>
	/// Cards occupy indexes 0 to m_InvenBatterLastSlotIndex - 1 with no gaps; after InitPlayerCard
	/// only the first m_BatterInvenSlotCount entries are allocated and the rest stay null.
	/// </summary>
	private PlayerCard[]	m_InventoryBatterCardList;	// 인벤토리의 타자 카드
	/// <summary>
	/// Same layout as the batter inventory, governed by m_PitcherInvenSlotCount and
	/// m_InvenPitcherLastSlotIndex.
	/// </summary>
	private PlayerCard[]	m_InventoryPitcherCardList;	// 인벤토리의 투수 카드

	/// <summary>
	/// Unlocked batter slots read from the personal info. Inventory loops and getters run up to
	/// this count, not up to the fill index, so they also visit cleared, empty slots.
	/// </summary>
	private int				m_BatterInvenSlotCount;
	/// <summary>
	/// Upper bound taken from the game common table; InitPlayerCard sizes the array to it and
	/// IsFullBatterInvenSlot compares the unlocked count against it.
	/// </summary>
	private int				m_BatterInvenSlotCountMax;
	/// <summary>
	/// Unlocked pitcher slots, read from the personal info in InitPlayerCard and
	/// AddInvenSlotExtend.
	/// </summary>
	private int				m_PitcherInvenSlotCount;
	/// <summary>
	/// Pitcher inventory upper bound from the game common table and the length of the pitcher
	/// inventory array after InitPlayerCard.
	/// </summary>
	private int				m_PitcherInvenSlotCountMax;
	/// <summary>
	/// Fill count of the batter inventory and the index where CreateCard writes the next card;
	/// RefreshInvenBatterCardList lowers it by one each time a slot is compacted away.
	/// </summary>
	private int				m_InvenBatterLastSlotIndex;
	/// <summary>
	/// Fill count of the pitcher inventory, used the same way by CreateCard and
	/// RefreshInvenPitcherCardList.
	/// </summary>
	private int				m_InvenPitcherLastSlotIndex;

	/// <summary>
	/// Team-wide totals per PLAYERCARD_RECORD entry, created in the constructor and fully rewritten
	/// by CalcMyTeamRecord.
	/// </summary>
	private PlayerRecord	m_TeamRecord;
	// 강화 시뮬레이터
	private PLAYERCARD_SLOT_TYPE m_EnchantTargetCardType;
	/// <summary>
	/// Slot of the card picked for enchanting, paired with m_EnchantTargetCardType; -1 together
	/// with ePCT_NONE means no target.
	/// </summary>
	private int				m_EnchantTargetCardSlotIndex;

	/// <summary>
	/// Created in the constructor so Clear can call into it before any card data exists.
	/// </summary>
	public TeamDeckManager	m_TeamDeckManager;

	// 로딩 상태 체크
	public bool IsLoaded()
	{
		return m_bIsDataLoaded;
	}

	public void EndLoaded()
	{
		// CreateCard does not set the flag for normal card types, so a loader that fills the lists
		// through CreateCard calls this when it is done.
		m_bIsDataLoaded = true;
	}

	// 용병 카드별 상태 초기화
	public void ClearLineUp()
	{
		// Resets every equipped card object in place, the mirror slot included, and leaves
		// inventories and counters alone; a null array (nothing loaded yet) is skipped.
		if (m_EquipBatterCardList != null)
		{	
			for (int i = 0; i < m_EquipBatterCardList.Length; i++)
			{
				m_EquipBatterCardList[i].Clear();
			}
		}
		if (m_EquipPitcherCardList != null)
		{	
			for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
			{
				m_EquipPitcherCardList[i].Clear();
			}
		}
	}

	public void Clear()
	{
		if (m_EquipBatterCardList != null)
		{	
			for (int i = 0; i < m_EquipBatterCardList.Length; i++)
			{
				m_EquipBatterCardList[i].Clear();
			}
		}
		if (m_EquipPitcherCardList != null)
		{	
			for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
			{
				m_EquipPitcherCardList[i].Clear();
			}
		}

		if (m_InventoryBatterCardList != null)
		{	
			// Inventory loops stop at the unlocked count, which must still hold its old value
			// here; the counters are zeroed only after both loops, so moving the resets above them
			// would skip the cards.
			for (int i = 0; i < m_BatterInvenSlotCount; i++)
			{
				m_InventoryBatterCardList[i].Clear();
			}
		}
		if (m_InventoryPitcherCardList != null)
		{
			for (int i = 0; i < m_PitcherInvenSlotCount; i++)
			{
				m_InventoryPitcherCardList[i].Clear();
			}
		}

		// From here every inventory counts as zero unlocked slots and empty until InitPlayerCard
		// or AddInvenSlotExtend reads the counts again.
		m_BatterInvenSlotCount = 0;
		m_BatterInvenSlotCountMax = 0;
		m_PitcherInvenSlotCount = 0;
		m_PitcherInvenSlotCountMax = 0;
		m_InvenBatterLastSlotIndex = 0;
		m_InvenPitcherLastSlotIndex = 0;

		m_TeamDeckManager.Clear();
	}

	//팀 디폴트 카드가 있는지 검사
	public bool IsEmptyStartingPlayerCard()
	{
		// Only the eBLP_MAX batting slots are checked, not the mirror slot, plus every pitcher
		// slot. Any unique ID of 0 or less counts as an unfilled slot and returns true at once.
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_MAX; i++)
		{
			if (m_EquipBatterCardList[i].GetUniqueID() <= 0)
				return true;
		}
		for (int i = 0; i < (int)BLINEUP_PTNUM_POSITION.eBLP_MAX; i++)
		{
			if (m_EquipPitcherCardList[i].GetUniqueID() <= 0)
				return true;
		}

		return false;
	}

	public int GetPlayerCardCount(PLAYERCARD_SLOT_TYPE type)
	{
		switch (type)
		{
		// Equipped counts are full array lengths, so the batter count includes the mirror slot;
		// inventory counts are unlocked slots, not cards held (GetInvenBatterLastSlotIndex gives
		// that).
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER : return m_EquipBatterCardList.Length;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER : return m_EquipPitcherCardList.Length;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER : return m_BatterInvenSlotCount;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER : return m_PitcherInvenSlotCount;
		default : return 0;
		}
	}

	/// <summary>
	/// Returns the stored object itself, so the caller's changes show up here. The index is not
	/// range-checked, and ePCT_NONE or any other type gives null.
	/// </summary>
	public PlayerCard GetPlayerCard(PLAYERCARD_SLOT_TYPE type, int index)
	{
		switch (type)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER : return m_EquipBatterCardList[index];
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER : return m_EquipPitcherCardList[index];
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER : return m_InventoryBatterCardList[index];
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER : return m_InventoryPitcherCardList[index];
		default : return null;
		}
	}

	// 배터순서의 카드 리스트 반환
	public void GetEquipBatterCardList(out PlayerCard[] cardList, BATTER_TYPE etype)
	{
		// The KBO result has eBLP_MAX entries and leaves the mirror slot out. Each card lands at
		// its own batting order: a card in slot 4 with order 0 becomes cardList[0]. An order of
		// eBLP_MAX or more is dropped, a later card with the same order overwrites an earlier one,
		// and an order nobody holds stays null.
		if (etype == BATTER_TYPE.BATTER_TYPE_KBO)
		{
			cardList = new PlayerCard[m_EquipBatterCardList.Length - 1];
			for (int i = 0; i < (m_EquipBatterCardList.Length - 1); ++i)
			{
				if (m_EquipBatterCardList[i].GetBattingOrder() < (int)BLINEUP_BTNUM_POSITION.eBLP_MAX)
					cardList[m_EquipBatterCardList[i].GetBattingOrder()] = m_EquipBatterCardList[i];
			}
		}
		else
		{
			// 투수 카드도 포함하기 때문에 +1 해줘야 한다.
			cardList = new PlayerCard[m_EquipBatterCardList.Length];
			for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
			{
				// The NDH list includes the pitcher and is indexed by the NDH batting order.
				// Orders of Length or more are logged and skipped.
				if (m_EquipBatterCardList[i].GetNDHBattingOrder() >= m_EquipBatterCardList.Length)
				{
					Debug.LogError("GetEquipBatterCardList" + m_EquipBatterCardList[i].GetNDHBattingOrder() + "CardID:" + m_EquipBatterCardList[i].GetCardID());
					continue;
				}

				// 리스트 인덱스 0 : 타순1 , 리스트 인덱스 1 : 타순 2... 리스트 인덱스 8 : 투수
				cardList[m_EquipBatterCardList[i].GetNDHBattingOrder()] = m_EquipBatterCardList[i];
			}
		}
	}

	//같은 플레이어 있는지 확인
	public bool CheckDuplicate(uint playerID)
	{
		// Compares duplicate IDs across equipped batters and pitchers only; inventory cards are
		// not checked, and a mirrored pitcher is simply met twice.
		for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
		{
			if (m_EquipBatterCardList[i].GetDuplicateID() == playerID)
				return true;
		}

		for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
		{
			if (m_EquipPitcherCardList[i].GetDuplicateID() == playerID)
				return true;
		}

		return false;
	}

	// 투수 순서의 카드 리스트 반환
	public void GetEquipPitcherCardList(out PlayerCard[] cardList)
	{
		// Returns a new array holding the same card objects in slot order, so editing an element
		// edits the equipped card.
		cardList = new PlayerCard[m_EquipPitcherCardList.Length];
		for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
		{
			cardList[i] = m_EquipPitcherCardList[i];
		}
	}

	/// <summary>
	/// Places one card, found by unique ID, at btSlotIndex. An equipped card is swapped there; an
	/// inventory card is exchanged with the card at btSlotIndex. The card then gets batting order
	/// btSlotIndex, NDH order btSlotIndex2 and position btPosition. A UID found nowhere, or a
	/// btCardType that is neither equip type, changes nothing.
	/// </summary>
	public void UpdateOptimizer(int nCardUniqueID, byte btCardType, byte btSlotIndex, byte btSlotIndex2, byte btPosition)
	{
		if (btCardType == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER)
		{
			for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
			{
				if (m_EquipBatterCardList[i].GetUniqueID() == nCardUniqueID)
				{
					// Already in the target slot, so only its three attributes are rewritten.
					if (i == btSlotIndex)
					{
						m_EquipBatterCardList[i].SetBattingOrder(btSlotIndex);
						m_EquipBatterCardList[i].SetNDHBattingOrder(btSlotIndex2);
						m_EquipBatterCardList[i].SetDefensePosition(btPosition);
					}
					else
					{
						// The card that was at btSlotIndex moves to slot i keeping its old orders
						// and position; only the moved-in card is updated. Example: UID found at
						// slot 5 with btSlotIndex 2 swaps slots 2 and 5, and only the card now at
						// 2 gets the new values.
						ChangeBatterEquipLineUp(i, btSlotIndex);
						m_EquipBatterCardList[btSlotIndex].SetBattingOrder(btSlotIndex);
						m_EquipBatterCardList[btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
						m_EquipBatterCardList[btSlotIndex].SetDefensePosition(btPosition);
					}
					return;
				}
			}

			for (int i = 0; i < m_BatterInvenSlotCount; ++i)
			{
				if (m_InventoryBatterCardList[i].GetUniqueID() == nCardUniqueID)
				{
					// ChangeBatterLineUp first copies the outgoing card's orders and position onto
					// the incoming card, and the next three lines overwrite them. The outgoing
					// card lands in inventory slot i, and the inventory is compacted if that card
					// is empty.
					ChangeBatterLineUp(btSlotIndex, i);
					m_EquipBatterCardList[btSlotIndex].SetBattingOrder(btSlotIndex);
					m_EquipBatterCardList[btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
					m_EquipBatterCardList[btSlotIndex].SetDefensePosition(btPosition);
					return;
				}
			}
		}

		if (btCardType == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER)
		{
			for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
			{
				if (m_EquipPitcherCardList[i].GetUniqueID() == nCardUniqueID)
				{
					if (i == btSlotIndex)
					{
						m_EquipPitcherCardList[i].SetBattingOrder(btSlotIndex);
						m_EquipPitcherCardList[i].SetNDHBattingOrder(btSlotIndex2);
						m_EquipPitcherCardList[i].SetDefensePosition(btPosition);
						// Points the extra batter slot at this pitcher so it bats in the NDH
						// lineup; when btSlotIndex2 is any other value the extra slot keeps
						// whatever it held.
						if (btSlotIndex2 == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
						{
							m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[i];
						}
					}	
					else
					{
						ChangePitcherEquipLineUp(i, btSlotIndex);
						m_EquipPitcherCardList[btSlotIndex].SetBattingOrder(btSlotIndex);
						m_EquipPitcherCardList[btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
						m_EquipPitcherCardList[btSlotIndex].SetDefensePosition(btPosition);
						if (btSlotIndex2 == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
						{
							m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[btSlotIndex];
						}
					}
					return;
				}
			}

			for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
			{
				if (m_InventoryPitcherCardList[i].GetUniqueID() == nCardUniqueID)
				{
					// ChangePitcher may add a starting-pitcher change mission record and already
					// sets the mirror from the inherited NDH order; the check below sets it again
					// from the NDH order written just above.
					ChangePitcher(btSlotIndex, i);
					m_EquipPitcherCardList[btSlotIndex].SetBattingOrder(btSlotIndex);
					m_EquipPitcherCardList[btSlotIndex].SetNDHBattingOrder(btSlotIndex2);
					m_EquipPitcherCardList[btSlotIndex].SetDefensePosition(btPosition);
					if (btSlotIndex2 == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
					{
						m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[btSlotIndex];
					}

					return;
				}
			}

		}
	}

	/// <summary>
	/// Linear search of one list by unique ID, with inventory searches stopping at the unlocked
	/// count. On a miss it writes to the report log and the Unity console, returns null and leaves
	/// slotIndex at 0, so callers must test the card before trusting the index.
	/// </summary>
	public PlayerCard GetPlayerCardtoUID(PLAYERCARD_SLOT_TYPE type, uint UID, out int slotIndex)
	{
		slotIndex = 0;
		switch (type)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER :
			for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
			{
				if (m_EquipBatterCardList[i].GetUniqueID() == UID)
				{
					slotIndex = i;
					return m_EquipBatterCardList[i];
				}
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER :
			for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
			{
				if (m_EquipPitcherCardList[i].GetUniqueID() == UID)
				{
					slotIndex = i;
					return m_EquipPitcherCardList[i];
				}
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER :
			for (int i = 0; i < m_BatterInvenSlotCount; ++i)
			{
				if (m_InventoryBatterCardList[i].GetUniqueID() == UID)
				{
					slotIndex = i;
					return m_InventoryBatterCardList[i];
				}
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER :
			for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
			{
				if (m_InventoryPitcherCardList[i].GetUniqueID() == UID)
				{
					slotIndex = i;
					return m_InventoryPitcherCardList[i];
				}
			}
			break;
		}

		string sErrorMsg = string.Format("MyTeamPlayerCardManager GetPlayerCardtoUID type = {0} UID = {1} slotIndex = {2}", type.ToString(), UID, slotIndex);
		GlobalData.GetLevelManager().ReportLogFile(sErrorMsg);
		Debug.LogError(sErrorMsg);
		return null;
	}

	/// <summary>
	/// Despite the parameter name this matches card IDs. It searches equipped batters, equipped
	/// pitchers, then both inventories, and returns the first hit; a mirrored pitcher is found
	/// through the batter list, which holds the same object. Misses are logged like
	/// GetPlayerCardtoUID.
	/// </summary>
	public PlayerCard GetPlayerCardtoCardID(uint UID)
	{
		for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
		{
			if (m_EquipBatterCardList[i].GetCardID() == UID)
			{
				return m_EquipBatterCardList[i];
			}
		}

		for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
		{
			if (m_EquipPitcherCardList[i].GetCardID() == UID)
			{
				return m_EquipPitcherCardList[i];
			}
		}

		for (int i = 0; i < m_BatterInvenSlotCount; ++i)
		{
			if (m_InventoryBatterCardList[i].GetCardID() == UID)
			{
				return m_InventoryBatterCardList[i];
			}
		}

		for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
		{
			if (m_InventoryPitcherCardList[i].GetCardID() == UID)
			{
				return m_InventoryPitcherCardList[i];
			}
		}

		string sErrorMsg = string.Format("MyTeamPlayerCardManager GetPlayerCardtoCardID UID = {0}", UID);
		GlobalData.GetLevelManager().ReportLogFile(sErrorMsg);
		Debug.LogError(sErrorMsg);
		return null;
	}

	//디폴트 팀 세팅
	public void SetDefaultMyTeamData(byte teamUID)
	{
		//20120620 byte이기 때문에, 잘못된 값이 들어오면 필드값이 오염된다. 유저의 팀 UID의 제로값은 없다고 가정하고, 디폴트값 처리.
		if (teamUID == 0)
		{
			teamUID = 1;
		}
		m_MyTeamID = teamUID;

		BTeamTBL bTeamTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_TBL) as BTeamTBL;
		BTeam bTeam = null;

		// A team missing from the table ends the method after logging, leaving every list as it
		// was and the loaded flag unset.
		if (false == bTeamTbl.FindFromTBL((uint)m_MyTeamID, out bTeam))
		{
			Debug.LogError("BTeamTBL ID not Exist!! ID : " + m_MyTeamID);
			return;
		}

		// One slot more than the batting slots, for the NDH pitcher mirror.
		int iListArrayCount = (int)BLINEUP_BTNUM_POSITION.eBLP_MAX + 1;
		m_EquipBatterCardList = new PlayerCard[iListArrayCount];


		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();
		// Temporary unique IDs count up from 1 through every batter slot and then every pitcher
		// slot. The counter advances even for slots left without a player, so the first pitcher
		// slot gets eBLP_MAX + 2 however many subs exist.
		uint tempCardUID = 1;

		int index = 0;
		// Passed to Init as battingOrder for every batter card. The two passes below reset it with
		// SetBattingOrder for cards whose player ID appears in the starting or sub lineups, so 14
		// remains only on cards found in neither.
		int battingOrder = 14;

		//Starting 선수 카드 만들기(팀 디폴트 세팅)
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			// NDH starting batters fill slots 0 to eBLP_NDH_POS - 1 in table order, with positions
			// from m_NDHBatterPosition and the slot index passed right after the batting order.
			playerInfo.initialize(bTeam.m_NDHStartingBatterLineUp[i]);

			m_EquipBatterCardList[index] = new PlayerCard();
			m_EquipBatterCardList[index].Clear();
			m_EquipBatterCardList[index].Init(tempCardUID, bTeam.m_NDHStartingBatterLineUp[i], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,
										battingOrder, index, (int)bTeam.m_NDHBatterPosition[i], playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), 
										playerInfo.GetMaxExp(), playerInfo.GetDuplicateID());
			index++;
			tempCardUID++;
		}

		int defPosition = (int)BPLAYER_DEF_POSITION.eBPDP_EMPTY;
		// The remaining slots run from eBLP_NDH_POS up to and including the mirror slot. The first
		// gets the DH position and the rest the empty position; a slot whose sub entry is 0 is
		// left cleared with only its type set.
		for (int i = 0; i < iListArrayCount - (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			if (i == 0)
			{
				defPosition = (int)BPLAYER_DEF_POSITION.eBPDP_DH;
			}
			else
			{
				defPosition = (int)BPLAYER_DEF_POSITION.eBPDP_EMPTY;
			}

			m_EquipBatterCardList[index] = new PlayerCard();
			m_EquipBatterCardList[index].Clear();
			m_EquipBatterCardList[index].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
			if (bTeam.m_NDHSubBatter[i] > 0)
			{
				playerInfo.initialize(bTeam.m_NDHSubBatter[i]);

				m_EquipBatterCardList[index].Init(tempCardUID, bTeam.m_NDHSubBatter[i],
					playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER,
					battingOrder, index, defPosition, playerInfo.GetRandomCondition(),
					playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID());
			}
			index++;
			tempCardUID++;
		}

		// Every card whose player ID equals starting entry i gets batting order i; if several
		// cards share that player ID, all of them are updated.
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			uint nStartingPlayerID = bTeam.m_StartingBatterLineUp[i];
			for (int k = 0; k < m_EquipBatterCardList.Length; k++)
			{
				if (m_EquipBatterCardList[k].GetPlayerID() == nStartingPlayerID)
				{
					m_EquipBatterCardList[k].SetBattingOrder(i);
				}
			}
		}

		// Subs come after the starters: sub entry i gets order eBLP_NDH_POS + i, so sub 0 gets
		// eBLP_NDH_POS.
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_MAX - (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			uint nSubPlayerID = bTeam.m_SubBatter[i];
			for (int k = 0; k < m_EquipBatterCardList.Length; k++)
			{
				if (m_EquipBatterCardList[k].GetPlayerID() == nSubPlayerID)
				{
					m_EquipBatterCardList[k].SetBattingOrder(i + (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS);
				}
			}
		}

		// Pitcher List
		iListArrayCount = (int)BLINEUP_PTNUM_POSITION.eBLP_MAX;
		m_EquipPitcherCardList = new PlayerCard[iListArrayCount];

		index = 0;
		// The first eBLP_SUB_MAX pitcher slots come from m_StartingPitcher with the pitcher
		// position and the slot index in both order arguments.
		for (int i = 0; i < (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX; i++)
		{
			playerInfo.initialize(bTeam.m_StartingPitcher[i]);

			m_EquipPitcherCardList[index] = new PlayerCard();
			m_EquipPitcherCardList[index].Clear();
			m_EquipPitcherCardList[index].Init(tempCardUID, bTeam.m_StartingPitcher[i], playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
													index, index, (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER, playerInfo.GetRandomCondition(), playerInfo.GetCommonStrength(), 
													playerInfo.GetMaxExp(), playerInfo.GetDuplicateID());
			
			index++;
			tempCardUID++;
		}

		// The remaining pitcher slots come from m_SubPitcher; an entry of 0 leaves the slot
		// cleared with only its type set.
		for (int i = 0; i < (int)BLINEUP_PTNUM_POSITION.eBLP_MAX-(int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX; i++)
		{
			m_EquipPitcherCardList[index] = new PlayerCard();
			m_EquipPitcherCardList[index].Clear();
			m_EquipPitcherCardList[index].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
			if (bTeam.m_SubPitcher[i] > 0)
			{
				playerInfo.initialize(bTeam.m_SubPitcher[i]);

				m_EquipPitcherCardList[index].Init(tempCardUID, bTeam.m_SubPitcher[i],
					playerInfo.GetPlayerID(), m_MyTeamID, (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER,
					index, index, (int)BPLAYER_DEF_POSITION.eBPDP_P_EMPTY, playerInfo.GetRandomCondition(),
					playerInfo.GetCommonStrength(), playerInfo.GetMaxExp(), playerInfo.GetDuplicateID());
			}
			index++;
			tempCardUID++;
		}

		// Inventory Card List
		iListArrayCount = 50;
		// The default inventories are 50 cleared cards each; unlocked counts and fill indexes are
		// not changed here.
		m_InventoryBatterCardList = new PlayerCard[iListArrayCount];
		for (int i = 0; i < iListArrayCount; i++)
		{
			m_InventoryBatterCardList[i] = new PlayerCard();
			m_InventoryBatterCardList[i].Clear();
			m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}

		iListArrayCount = 50;
		m_InventoryPitcherCardList = new PlayerCard[iListArrayCount];
		for (int i = 0; i < iListArrayCount; i++)
		{
			m_InventoryPitcherCardList[i] = new PlayerCard();
			m_InventoryPitcherCardList[i].Clear();
			m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}

		m_bIsDataLoaded = true;
	}

	// 인벤토리 카드 가져가기
	public void GetInvenBatterCardList(out PlayerCard[] cardList)
	{
		// Copies references for every unlocked slot, filled or not; only the first
		// GetInvenBatterLastSlotIndex entries hold cards.
		cardList = new PlayerCard[m_BatterInvenSlotCount];
		for (int i = 0; i < m_BatterInvenSlotCount; ++i)
		{
			cardList[i] = m_InventoryBatterCardList[i];
		}
	}

	public void GetInvenPitcherCardList(out PlayerCard[] cardList)
	{
		// Pitcher counterpart of GetInvenBatterCardList, copying every unlocked slot including
		// empty ones.
		cardList = new PlayerCard[m_PitcherInvenSlotCount];
		for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
		{
			cardList[i] = m_InventoryPitcherCardList[i];
		}
	}

	public void GetStartingBatterList(out uint[] sPlayerList)
	{
		// Card IDs by slot position, slots 0 to eBLP_NDH_POS - 1, not by batting order.
		sPlayerList = new uint[(int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS];
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			sPlayerList[i] = m_EquipBatterCardList[i].GetCardID();
		}
	}

	public uint GetStartingPitcher(int pitcherRotation)
	{
		// Only the upper bound is tested; a rotation at or past the pitcher count gives 0.
		if (pitcherRotation < m_EquipPitcherCardList.Length)
			return m_EquipPitcherCardList[pitcherRotation].GetCardID();

		return 0U;
	}

	public PlayerCard GetStartingPitcherCard(int pitcherRotation)
	{
		// Same bound as GetStartingPitcher, returning the card object, or null past the end.
		if (pitcherRotation < m_EquipPitcherCardList.Length)
			return m_EquipPitcherCardList[pitcherRotation];

		return null;
	}

	public void GetStartingPitcherList(out uint[] sPlayerList)
	{
		// Card IDs of pitcher slots 0 to eBLP_SUB_MAX - 1, in slot order.
		sPlayerList = new uint[(int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX];
		for (int i = 0; i < (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX; i++)
		{
			sPlayerList[i] = m_EquipPitcherCardList[i].GetCardID();
		}
	}

	public void GetSubBatterList(out uint[] sPlayerList)
	{
		// Covers slots eBLP_NDH_POS to eBLP_MAX - 1 and stops before the mirror slot.
		sPlayerList = new uint[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX - (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS];
		int card_idx = (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS;
		for (int i = 0; i < (int)BLINEUP_BTNUM_POSITION.eBLP_MAX - (int)BLINEUP_BTNUM_POSITION.eBLP_NDH_POS; i++)
		{
			sPlayerList[i] = m_EquipBatterCardList[card_idx].GetCardID();
			card_idx++;
		}
	}

	public void GetSubPitcherList(out uint[] sPlayerList)
	{
		// Covers pitcher slots eBLP_SUB_MAX to the last slot, in slot order.
		sPlayerList = new uint[(int)BLINEUP_PTNUM_POSITION.eBLP_MAX - (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX];
		int card_idx = (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX;
		for (int i = 0; i < (int)BLINEUP_PTNUM_POSITION.eBLP_MAX - (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MAX; i++)
		{	
			sPlayerList[i] = m_EquipPitcherCardList[card_idx].GetCardID();
			card_idx++;
		}
	}

	/// <summary>
	/// Removes slot index from the filled block. Each following card's info is copied one place
	/// down with SetCardInfo, the last filled slot is cleared, and the fill count drops; the array
	/// keeps the same objects. Example: fill 4, index 1 copies slot 2 into 1 and slot 3 into 2,
	/// clears 3, and sets fill to 3. The count drops even when index is at or past it, so callers
	/// pass an index inside the filled block.
	/// </summary>
	private void RefreshInvenBatterCardList(int index)
	{
		for (int i = index; i < m_InvenBatterLastSlotIndex; ++i)
		{
			if (i+1 == m_InvenBatterLastSlotIndex)
			{
				m_InventoryBatterCardList[i].Clear();
			}
			else
			{
				m_InventoryBatterCardList[i].SetCardInfo(m_InventoryBatterCardList[i+1]);
			}
		}

		--m_InvenBatterLastSlotIndex;
	}

	/// <summary>
	/// Pitcher inventory version of RefreshInvenBatterCardList, with the same shift-down and fill
	/// count rule.
	/// </summary>
	private void RefreshInvenPitcherCardList(int index)
	{
		for (int i = index; i < m_InvenPitcherLastSlotIndex; ++i)
		{
			if (i+1 == m_InvenPitcherLastSlotIndex)
			{
				m_InventoryPitcherCardList[i].Clear();
			}
			else
			{
				m_InventoryPitcherCardList[i].SetCardInfo(m_InventoryPitcherCardList[i+1]);
			}
		}

		--m_InvenPitcherLastSlotIndex;
	}

	public bool IsEmptyInvenBatter()
	{
		// Returns true when the fill count is below the unlocked count, which means CreateCard
		// still has a free slot to write into.
		if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
			return false;

		return true;
	}

	public bool IsEmptyInvenPitcher()
	{
		// Same free-slot test for the pitcher inventory.
		if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
			return false;

		return true;
	}

	public bool IsEmptyInvenSlot()
	{
		// Reads the unlocked counts from the personal info rather than the fields and returns
		// false as soon as either inventory's fill count is below its count, so true means both
		// are full.
		int currentBatterSlot = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		int currentPitcherSlot = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;

		if (m_InvenBatterLastSlotIndex < currentBatterSlot)
			return false;

		if (m_InvenPitcherLastSlotIndex < currentPitcherSlot)
			return false;

		return true;
	}

	// 팀던전 기록 복사
	public void ReadMyTeamPlayerCardRecord()
	{
		// This and the bulk calls below pass the same array objects, not copies, along with the
		// unlocked counts; the mirror slot travels inside the batter array.
		GlobalData.GetLevelManager().m_GameDataStorage.ReadMyTeamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	// 팀던전 게임 결과 시스템에 전달 
	public void SaveMyteamPlayerCardRecord()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.SaveMyteamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);

	}

	public void MyteamCardPlayerDataFullLeagueStamina()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataFullLeagueStamina(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataFullStamina()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataFullStamina(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataRecovery()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataRecovery(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataClearSeasonRecord()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearSeasonRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataClearMonthRecord()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearMonthRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataClearTodayRecord()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearTodayRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void MyteamCardPlayerDataReturnTodayRecord()
	{
		// The storage method called here is MyteamCardPlayerDataClearReturnRecord.
		GlobalData.GetLevelManager().m_GameDataStorage.MyteamCardPlayerDataClearReturnRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void CalcMyteamCardPlayerDataGongPoint()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.CalcMyteamCardPlayerDataGongPoint(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public void ApplyMyteamPlayerCardRecord()
	{
		GlobalData.GetLevelManager().m_GameDataStorage.ApplyMyteamPlayerCardRecord(m_EquipBatterCardList, m_EquipPitcherCardList, m_InventoryBatterCardList, m_InventoryPitcherCardList, m_BatterInvenSlotCount, m_PitcherInvenSlotCount);
	}

	public bool ChangeBatterAttackPosition(PlayerCard UpdateCard, int nUpdateSlotIndex, int nDHBattingOrder, int nUpdatePosition)
	{
		// Replaces the reference in that slot, so this list no longer holds the previous card; the
		// new card's orders and position are then set and the result is always true.
		m_EquipBatterCardList[nUpdateSlotIndex] = UpdateCard;
		m_EquipBatterCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex);
		m_EquipBatterCardList[nUpdateSlotIndex].SetNDHBattingOrder(nDHBattingOrder);
		m_EquipBatterCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
		return true;
	}

	public bool ChangeBatterDefencePosition(uint UID, int position, byte btSlotIndex2)
	{
		// The first card with the UID, mirror slot included, gets the new position and NDH order;
		// returns false when none matches.
		for (int i = 0; i < m_EquipBatterCardList.Length; i ++)
		{
			if (m_EquipBatterCardList[i].GetUniqueID() == UID)
			{	
				m_EquipBatterCardList[i].SetDefensePosition(position);
				m_EquipBatterCardList[i].SetNDHBattingOrder(btSlotIndex2);
				return true;
			}
		}

		return false;
	}

	public bool ChangeBatterEquipLineUp(int Select1, int Select2)
	{
		// Swaps references, so each card keeps its own orders and position; UpdateOptimizer
		// rewrites them afterwards.
		PlayerCard TempCard = m_EquipBatterCardList[Select1];
		m_EquipBatterCardList[Select1] = m_EquipBatterCardList[Select2];
		m_EquipBatterCardList[Select2] = TempCard;
		return true;
	}

	public bool ChangePitcherEquipLineUp(int Select1, int Select2)
	{
		// Pitcher slot swap by reference; the mirror slot is not updated here.
		PlayerCard TempCard = m_EquipPitcherCardList[Select1];
		m_EquipPitcherCardList[Select1] = m_EquipPitcherCardList[Select2];
		m_EquipPitcherCardList[Select2] = TempCard;
		return true;
	}

	public bool ChangePitcherLineUp(PlayerCard UpdateCard, int nUpdateSlotIndex, int nNdhBattingOrder, int nUpdatePosition)
	{
		// Places the card at the slot and sets its batting order, position and NDH order; always
		// returns true.
		m_EquipPitcherCardList[nUpdateSlotIndex] = UpdateCard;
		m_EquipPitcherCardList[nUpdateSlotIndex].SetBattingOrder(nUpdateSlotIndex);
		m_EquipPitcherCardList[nUpdateSlotIndex].SetDefensePosition(nUpdatePosition);
		m_EquipPitcherCardList[nUpdateSlotIndex].SetNDHBattingOrder(nNdhBattingOrder);

		// Only points the extra batter slot at this pitcher; a different NDH order leaves the slot
		// unchanged.
		if (nNdhBattingOrder == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
		{
			m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[nUpdateSlotIndex];
		}

		return true;
	}

	/// <summary>
	/// Exchanges equipped batter slot Select1 with inventory slot Select2. The incoming card takes
	/// over the outgoing card's position, batting order and NDH order. The outgoing card goes to
	/// the inventory with no position and orders of 0.
	/// </summary>
	public bool ChangeBatterLineUp(int Select1, int Select2)
	{
		PlayerCard TempCard = m_EquipBatterCardList[Select1];
		m_EquipBatterCardList[Select1] = m_InventoryBatterCardList[Select2];
		m_EquipBatterCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
		m_EquipBatterCardList[Select1].SetDefensePosition(TempCard.GetDefensePosition());
		m_EquipBatterCardList[Select1].SetBattingOrder(TempCard.GetBattingOrder());
		m_EquipBatterCardList[Select1].SetNDHBattingOrder(TempCard.GetNDHBattingOrder());

		m_InventoryBatterCardList[Select2] = TempCard;
		m_InventoryBatterCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		m_InventoryBatterCardList[Select2].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_NONE);
		m_InventoryBatterCardList[Select2].SetBattingOrder(0);
		m_InventoryBatterCardList[Select2].SetNDHBattingOrder(0);

		// 새로 교체 카드가 Empty 이면 앞으로 땡긴다
		if (m_InventoryBatterCardList[Select2].GetUniqueID() <= 0)
		{
			// Example: empty equip slot, inventory fill 5, Select2 2. Card 2 moves in, the empty
			// card left at 2 is compacted away, and the fill count becomes 4.
			RefreshInvenBatterCardList(Select2);
		}

		return true;
	}

	/// <summary>
	/// Only inventory cards are handled: the chosen stat drops by one and the enchant count by one.
	/// Equipped slot types fall through the switch unchanged.
	/// </summary>
	public void DecPlayerCardStat(PLAYERCARD_SLOT_TYPE ePlayerSlot, int SlotIndex, byte btDecStatCategory)
	{
		switch (ePlayerSlot)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			{
				m_InventoryBatterCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
				m_InventoryBatterCardList[SlotIndex].DecCurrentEnchant();
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			{
				m_InventoryPitcherCardList[SlotIndex].AddStatus((PLAYERCARD_ADD_STAT)btDecStatCategory, -1);
				m_InventoryPitcherCardList[SlotIndex].DecCurrentEnchant();
			}
			break;
		}

	}

	public bool RemoveInvenBatter(int Select1)
	{
		// Clears the slot and compacts the inventory behind it; always returns true.
		m_InventoryBatterCardList[Select1].Clear();
		RefreshInvenBatterCardList(Select1);
		return true;
	}

	public bool ChangePitcher(int Select1, int Select2)
	{
		// Tests the outgoing card before the swap: a mission record is added when it is an
		// equipped pitcher in slots eBLP_STARTING_MIN up to but not including eBLP_SUB_MIN.
		if (m_EquipPitcherCardList[Select1].GetCardType() == (int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER 
			&&	Select1 >= (int)BLINEUP_PTNUM_POSITION.eBLP_STARTING_MIN && Select1 < (int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MIN)
		{
			// 미션에 선발 교체 기록을 보낸다.
			GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_CHANGED_SP);
		}
		 
		// Same exchange as ChangeBatterLineUp: the incoming pitcher inherits the outgoing one's
		// position and orders, and the outgoing one is reset in the inventory.
		PlayerCard TempCard = m_EquipPitcherCardList[Select1];
		m_EquipPitcherCardList[Select1] = m_InventoryPitcherCardList[Select2];
		m_EquipPitcherCardList[Select1].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		m_EquipPitcherCardList[Select1].SetDefensePosition(TempCard.GetDefensePosition());
		m_EquipPitcherCardList[Select1].SetBattingOrder(TempCard.GetBattingOrder());
		m_EquipPitcherCardList[Select1].SetNDHBattingOrder(TempCard.GetNDHBattingOrder());

		m_InventoryPitcherCardList[Select2] = TempCard;
		m_InventoryPitcherCardList[Select2].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		m_InventoryPitcherCardList[Select2].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_NONE);
		m_InventoryPitcherCardList[Select2].SetBattingOrder(0);
		m_InventoryPitcherCardList[Select2].SetNDHBattingOrder(0);

		// The NDH order was just inherited from the outgoing card, so a pitcher swapped into the
		// NDH pitcher's slot becomes the new mirror.
		if (m_EquipPitcherCardList[Select1].GetNDHBattingOrder() == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
		{
			m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[Select1];
		}

		// 새로 교체 카드가 Empty 이면 앞으로 땡긴다
		if (m_InventoryPitcherCardList[Select2].GetUniqueID() <= 0)
		{
			RefreshInvenPitcherCardList(Select2);
		}

		return true;
	}

	public bool RemoveInvenPitcher(int Select1)
	{
		// Clears the pitcher inventory slot and compacts behind it; always returns true.
		m_InventoryPitcherCardList[Select1].Clear();
		RefreshInvenPitcherCardList(Select1);
		return true;
	}

	/// <summary>
	/// Clears the card and its record in place. Inventory types are then compacted so the slot is
	/// reused, while an equipped slot stays as an empty card. A miss returns quietly after the
	/// lookup's log.
	/// </summary>
	public void ClearCardotoUID(PLAYERCARD_SLOT_TYPE type, int uid)
	{
		int slotIndex = -1;
		PlayerCard Card = GetPlayerCardtoUID(type, (uint)uid, out slotIndex);

		if (Card == null)
		{
			return;
		}

		Card.Clear();
		Card.ClearRecord();
		switch (type)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   : RefreshInvenBatterCardList(slotIndex); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  : RefreshInvenPitcherCardList(slotIndex); break;
		}
	}

	/// <summary>
	/// Picks the card by slot type and index, adds the experience through AddExp, and returns true.
	/// </summary>
	public bool AddPlayerCardExp(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, float fExp)
	{
		PlayerCard TargetCard = null;
		switch (targetType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER	:
			TargetCard = m_EquipBatterCardList[targetIndex];
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER  :
			TargetCard = m_EquipPitcherCardList[targetIndex];
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   :
			TargetCard = m_InventoryBatterCardList[targetIndex];
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  :
			TargetCard = m_InventoryPitcherCardList[targetIndex];
			break;
		}

		TargetCard.AddExp(fExp);
		return true;
	}

	/// <summary>
	/// Maps a 0-4 choice to a stat by role: for batter types 0 gives B_LCONTACT and 4 gives
	/// C_THROW; for pitcher types 2 gives C_STAMINA. Any other index or slot type falls back to
	/// B_LCONTACT.
	/// </summary>
	public PLAYERCARD_ADD_STAT GetAddStatus(PLAYERCARD_SLOT_TYPE targetType, int selectedStat)
	{
		switch (targetType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			{
				switch (selectedStat)
				{
				case 0 : return PLAYERCARD_ADD_STAT.B_LCONTACT;
				case 1 : return PLAYERCARD_ADD_STAT.B_RCONTACT;
				case 2 : return PLAYERCARD_ADD_STAT.B_POWER;
				case 3 : return PLAYERCARD_ADD_STAT.C_SPEED;
				case 4 : return PLAYERCARD_ADD_STAT.C_THROW;
				}
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			{
				switch (selectedStat)
				{
				case 0 : return PLAYERCARD_ADD_STAT.P_CONTROL;
				case 1 : return PLAYERCARD_ADD_STAT.P_SPEED;
				case 2 : return PLAYERCARD_ADD_STAT.C_STAMINA;
				case 3 : return PLAYERCARD_ADD_STAT.C_RECOVERY;
				case 4 : return PLAYERCARD_ADD_STAT.C_SPIRITS;
				}
			}
			break;
		}

		return PLAYERCARD_ADD_STAT.B_LCONTACT;
	}

	/// <summary>
	/// Applies an enchant result. A btSuccess of exactly 1 raises the enchant count and adds
	/// selectedStat, which is cast straight to PLAYERCARD_ADD_STAT without going through
	/// GetAddStatus; any other value counts as failure. Experience returns to 0 either way, and the
	/// result is always true.
	/// </summary>
	public bool SendPlayerCardEnchant(PLAYERCARD_SLOT_TYPE targetType, int targetIndex, int selectedStat, byte btSuccess)
	{	
		switch (targetType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER:
			{
				if (btSuccess == 1)
				{
					// 강화 횟수 증가
					m_EquipBatterCardList[targetIndex].AddCurrentEnchant();

					// 강화된 스탯 적용
					m_EquipBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat);
				}
				// 선수 경험치 초기화
				m_EquipBatterCardList[targetIndex].SetCurrentExp(0);
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
			{
				if (btSuccess == 1)
				{
					// 강화 횟수 증가
					m_EquipPitcherCardList[targetIndex].AddCurrentEnchant();

					// 강화된 스탯 적용
					m_EquipPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat);
				}
				// 선수 경험치 초기화
				m_EquipPitcherCardList[targetIndex].SetCurrentExp(0);
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER:
			{
				if (btSuccess == 1)
				{
					// 강화 횟수 증가
					m_InventoryBatterCardList[targetIndex].AddCurrentEnchant();

					// 강화된 스탯 적용
					m_InventoryBatterCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat);
				}
				// 선수 경험치 초기화
				m_InventoryBatterCardList[targetIndex].SetCurrentExp(0);
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER:
			{
				if (btSuccess == 1)
				{
					// 강화 횟수 증가
					m_InventoryPitcherCardList[targetIndex].AddCurrentEnchant();

					// 강화된 스탯 적용
					m_InventoryPitcherCardList[targetIndex].AddStatus((PLAYERCARD_ADD_STAT)selectedStat);
				}
				// 선수 경험치 초기화
				m_InventoryPitcherCardList[targetIndex].SetCurrentExp(0);
			}
			break;
		}

		return true;
	}

	public PlayerRecord GetMyTeamRecord()
	{
		return m_TeamRecord;
	}

	// 타자 리스트의 항목이 투수 리스트의 카드와 같은 객체인지 확인
	private bool IsNDHPitcherMirror(int index)
	{
		// A reference comparison: true only when the batter slot holds the very object stored in a
		// pitcher slot, which is how the NDH mirror is recognized.
		for (int k = 0; k < m_EquipPitcherCardList.Length; ++k)
		{
			if (object.ReferenceEquals(m_EquipPitcherCardList[k], m_EquipBatterCardList[index]))
				return true;
		}
		return false;
	}

	public void CalcMyTeamRecord()
	{
		// For each record kind the total is zeroed and rebuilt from all equipped cards plus
		// inventory cards up to the unlocked count.
		for (int i = 0; i < (int)PLAYERCARD_RECORD.MAX; ++i)
		{
			m_TeamRecord.m_Record[i] = 0;

			// equip batter list
			for (int j = 0; j < m_EquipBatterCardList.Length; ++j)
			{
				// Skipping the mirror stops the NDH pitcher from counting twice: a value of 3 on
				// that pitcher adds 3 to the total, not 6.
				if (IsNDHPitcherMirror(j))
					continue;
				m_TeamRecord.m_Record[i] += m_EquipBatterCardList[j].GetTotalRecordValue((PLAYERCARD_RECORD)i);
			}

			// equip pitcher list
			for (int j = 0; j < m_EquipPitcherCardList.Length; ++j)
			{
				m_TeamRecord.m_Record[i] += m_EquipPitcherCardList[j].GetTotalRecordValue((PLAYERCARD_RECORD)i);
			}

			// batter inventory
			for (int j = 0; j < m_BatterInvenSlotCount; ++j)
			{
				m_TeamRecord.m_Record[i] += m_InventoryBatterCardList[j].GetTotalRecordValue((PLAYERCARD_RECORD)i);
			}

			// pitcher inventory
			for (int j = 0; j < m_PitcherInvenSlotCount; ++j)
			{
				m_TeamRecord.m_Record[i] += m_InventoryPitcherCardList[j].GetTotalRecordValue((PLAYERCARD_RECORD)i);
			}
		}
	}

	/// <summary>
	/// Only stores the type and slot; nothing is checked, and later lineup or inventory moves do
	/// not update them.
	/// </summary>
	public void SetEnchantTargetCard(PLAYERCARD_SLOT_TYPE type, int slotIndex)
	{
		m_EnchantTargetCardType = type;
		m_EnchantTargetCardSlotIndex = slotIndex;
	}

	public void ClearEnchantTargetCard()
	{
		// ePCT_NONE with -1 is the same no-target state the constructor sets.
		m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		m_EnchantTargetCardSlotIndex = -1;
	}

	public PLAYERCARD_SLOT_TYPE GetEnchantTargetCardType()
	{
		return m_EnchantTargetCardType;
	}

	public int GetEnchantTargetCardSlotIndex()
	{
		return m_EnchantTargetCardSlotIndex;
	}

	/// <summary>
	/// Prepares empty lists before cards are loaded through CreateCard. Equip slots all hold
	/// cleared cards. Inventory arrays are sized to the table maximum, but only the unlocked count
	/// is allocated. Fill indexes are left as they are; Clear is what zeroes them.
	/// </summary>
	public void InitPlayerCard()
	{
		int iListArrayCount = (int)BLINEUP_BTNUM_POSITION.eBLP_MAX + 1;
		m_EquipBatterCardList = new PlayerCard[iListArrayCount];
		for (int i = 0; i < iListArrayCount; ++i)
		{
			m_EquipBatterCardList[i] = new PlayerCard();
			m_EquipBatterCardList[i].Clear();
			m_EquipBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER);
		}

		// Pitcher List
		iListArrayCount = (int)BLINEUP_PTNUM_POSITION.eBLP_MAX;
		m_EquipPitcherCardList = new PlayerCard[iListArrayCount];
		for (int i = 0; i < iListArrayCount; ++i)
		{
			m_EquipPitcherCardList[i] = new PlayerCard();
			m_EquipPitcherCardList[i].Clear();
			m_EquipPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER);
		}
		
		BGameCommonTBL bGameCommon = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		m_BatterInvenSlotCountMax = (int)bGameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_HITTER_MAX);
		m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		m_InventoryBatterCardList = new PlayerCard[m_BatterInvenSlotCountMax];
		for (int i = 0; i < m_BatterInvenSlotCount; ++i)
		{
			m_InventoryBatterCardList[i] = new PlayerCard();
			m_InventoryBatterCardList[i].Clear();
			m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
		}

		m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
		m_PitcherInvenSlotCountMax = (int)bGameCommon.GetGameCommonData(GAMECOMMON_DATA.eGCOM_TEAMMANAGE_INVENTORY_PITCHER_MAX);
		m_InventoryPitcherCardList = new PlayerCard[m_PitcherInvenSlotCountMax];
		for (int i = 0; i < m_PitcherInvenSlotCount; ++i)
		{
			m_InventoryPitcherCardList[i] = new PlayerCard();
			m_InventoryPitcherCardList[i].Clear();
			m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
		}
	}

	/// <summary>
	/// Rereads the unlocked count after an extension and allocates only entries below it that are
	/// still null, so cards already held keep their objects.
	/// </summary>
	public void AddInvenSlotExtend(PLAYERCARD_SLOT_TYPE type)
	{
		switch (type)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER	:	
			{
				m_BatterInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;

				for (int i=0; i<m_BatterInvenSlotCount; ++i)
				{
					if (m_InventoryBatterCardList[i] == null)
					{
						m_InventoryBatterCardList[i] = new PlayerCard();
						m_InventoryBatterCardList[i].Clear();
						m_InventoryBatterCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER);
					}
				}
			}
			break;

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER	:
			{
				m_PitcherInvenSlotCount = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;

				for (int i=0; i<m_PitcherInvenSlotCount; ++i)
				{
					if (m_InventoryPitcherCardList[i] == null)
					{
						m_InventoryPitcherCardList[i] = new PlayerCard();
						m_InventoryPitcherCardList[i].Clear();
						m_InventoryPitcherCardList[i].SetCardType((int)PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER);
					}
				}
			}
			break;
		}
	}

	/// <summary>
	/// Fills one slot from the given data. Equipped types write into slot btSlotIndex, with
	/// btSlotIndex and btSlotIndex2 in the order arguments that UpdateOptimizer treats as batting
	/// and NDH orders. Inventory types ignore btSlotIndex for placement and append at the fill
	/// index. arrAddStatus[i] becomes stat (PLAYERCARD_ADD_STAT)i.
	/// </summary>
	public PlayerCard CreateCard(byte btCardType, int nCardUID,int nPlayerCardUID, int btSlotIndex, byte btPosition,
				byte btCondition, byte btAccrueEnchant, byte btEnchant, float fExp, byte btStamina,
				uint uiPlayerUID, byte uiMyTeamID, int[] arrAddStatus, byte btSlotIndex2)
	{
		BPlayerCardBaseInfo bPlayerCard = new BPlayerCardBaseInfo();
		bPlayerCard.initialize((uint)nPlayerCardUID);

		switch ((PLAYERCARD_SLOT_TYPE)btCardType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER	:
			{
				m_EquipBatterCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID,
					uiPlayerUID, uiMyTeamID ,btCardType, btSlotIndex, btSlotIndex2, btPosition, btCondition, 
					bPlayerCard.GetCommonStrength(), bPlayerCard.GetMaxExp(), bPlayerCard.GetDuplicateID());
				m_EquipBatterCardList[btSlotIndex].SetCurrentExp(fExp);
				m_EquipBatterCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
				m_EquipBatterCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
				m_EquipBatterCardList[btSlotIndex].SetLeagueStamina(btStamina);
				
				for (int i = 0; i < arrAddStatus.Length; ++i)
				{
					m_EquipBatterCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
				}

				return m_EquipBatterCardList[btSlotIndex];
			}

		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER:
			{
				m_EquipPitcherCardList[btSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID,
					uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btSlotIndex2, btPosition, btCondition,
					bPlayerCard.GetCommonStrength(), bPlayerCard.GetMaxExp(), bPlayerCard.GetDuplicateID());
				m_EquipPitcherCardList[btSlotIndex].SetCurrentExp(fExp);
				m_EquipPitcherCardList[btSlotIndex].SetCurrentEnchant(btEnchant);
				m_EquipPitcherCardList[btSlotIndex].SetAccrueEnchant(btAccrueEnchant);
				m_EquipPitcherCardList[btSlotIndex].SetLeagueStamina(btStamina);

				for (int i = 0; i < arrAddStatus.Length; ++i)
				{
					m_EquipPitcherCardList[btSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
				}

				// A pitcher arriving with the NDH order becomes the card in the extra batter slot.
				if (btSlotIndex2 == (int)BLINEUP_PTNUM_POSITION.eBLP_NDH_POS)
				{
					m_EquipBatterCardList[(int)BLINEUP_BTNUM_POSITION.eBLP_MAX] = m_EquipPitcherCardList[btSlotIndex];
				}

				return m_EquipPitcherCardList[btSlotIndex];
			}

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER	:
			{
				// Returns null without writing when every unlocked slot is filled.
				if (m_InvenBatterLastSlotIndex >= m_BatterInvenSlotCount)
				{
					return null;
				}

				// Example: fill count 3 writes slot 3, raises the count to 4 and returns slot 3.
				// btSlotIndex goes into both order arguments here.
				m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, 
					uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btSlotIndex, btPosition, btCondition, 
					bPlayerCard.GetCommonStrength(), bPlayerCard.GetMaxExp(), bPlayerCard.GetDuplicateID());
				m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentEnchant(btEnchant);
				m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
				m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetCurrentExp(fExp);
				m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetLeagueStamina(btStamina);
				
				for (int i = 0; i < arrAddStatus.Length; ++i)
				{
					m_InventoryBatterCardList[m_InvenBatterLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
				}

				m_InvenBatterLastSlotIndex++;

				return m_InventoryBatterCardList[m_InvenBatterLastSlotIndex-1];
			}

		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER	:
			{
				if (m_InvenPitcherLastSlotIndex >= m_PitcherInvenSlotCount)
				{
					return null;
				}

				m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].Init((uint)nCardUID, (uint)nPlayerCardUID, 
					uiPlayerUID, uiMyTeamID, btCardType, btSlotIndex, btSlotIndex, btPosition, btCondition, 
					bPlayerCard.GetCommonStrength(), bPlayerCard.GetMaxExp(), bPlayerCard.GetDuplicateID());
				m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentEnchant(btEnchant);
				m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetCurrentExp(fExp);
				m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAccrueEnchant(btAccrueEnchant);
				m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetLeagueStamina(btStamina);
				
				for (int i = 0; i < arrAddStatus.Length; ++i)
				{
					m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex].SetAddStatus((PLAYERCARD_ADD_STAT)i, arrAddStatus[i]);
				}

				m_InvenPitcherLastSlotIndex++;

				return m_InventoryPitcherCardList[m_InvenPitcherLastSlotIndex-1];
			}
		}
		// Reached only for a card type outside the four slot types.
		bPlayerCard = null;
		m_bIsDataLoaded = true;
		return null;
	}

	/// <summary>
	/// Fills gaps in the equipped lineup. The pool is positions 0 to eBPDP_MAX - 1 except the
	/// pitcher, minus the positions batter slots already hold. Each batter slot with a negative
	/// position gets batting order slot + 1 and the next pooled position in enum order, or
	/// eBPDP_EMPTY once the pool runs out.
	/// </summary>
	public void MakeEmptySlotLineUp()
	{
		List<BPLAYER_DEF_POSITION> checkPosition = new List<BPLAYER_DEF_POSITION>();
		
		// 타자 수비위치는 투수를 지목할수 없다. 따라서 체크 하지 않는다.
		for (int i = 0; i < (int)BPLAYER_DEF_POSITION.eBPDP_MAX; i++)
		{
			if (i != (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				checkPosition.Add((BPLAYER_DEF_POSITION)i);
		}

		int iCardMax = (int)BLINEUP_BTNUM_POSITION.eBLP_MAX + 1;
		for (int i = 0; i < iCardMax; i ++)
		{
			// List.Remove drops only the first match, and a position not in the pool is ignored.
			if (0 <= m_EquipBatterCardList[i].GetDefensePosition())
				checkPosition.Remove((BPLAYER_DEF_POSITION)m_EquipBatterCardList[i].GetDefensePosition());
		}
		
		int emptyCheckIndex = 0;
		for (int i = 0; i < iCardMax; i ++)
		{
			// Example: two pooled positions left and negative slots 3, 6 and 8. Slot 3 gets
			// pool[0] with order 4, slot 6 gets pool[1] with order 7, and slot 8 gets eBPDP_EMPTY
			// with order 9.
			if (0 > m_EquipBatterCardList[i].GetDefensePosition())
			{
				m_EquipBatterCardList[i].SetBattingOrder(i + 1);
				if (checkPosition.Count > 0 && emptyCheckIndex < checkPosition.Count)
				{
					m_EquipBatterCardList[i].SetDefensePosition((int)checkPosition[emptyCheckIndex++]);
				}
				else
				{
					m_EquipBatterCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_EMPTY);
				}
			}
		}

		iCardMax = (int)BLINEUP_PTNUM_POSITION.eBLP_MAX;
		for (int i = 0; i < iCardMax; i ++)
		{
			// A pitcher slot with a negative position gets the pitcher position below eBLP_SUB_MIN
			// and the empty pitcher position from there on, with batting order slot + 1.
			if (0 > m_EquipPitcherCardList[i].GetDefensePosition())
			{
				if ((int)BLINEUP_PTNUM_POSITION.eBLP_SUB_MIN > i)
				{
					m_EquipPitcherCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_PITCHER);
				}
				else
				{
					m_EquipPitcherCardList[i].SetDefensePosition((int)BPLAYER_DEF_POSITION.eBPDP_P_EMPTY);
				}
				m_EquipPitcherCardList[i].SetBattingOrder(i + 1);
			}
		}

		checkPosition = null;
	}

	/// <summary>
	/// Sets the condition to the given value rather than adding to it; an unknown slot type changes
	/// nothing.
	/// </summary>
	public void UpdateCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
	{
		switch ((PLAYERCARD_SLOT_TYPE)eSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER   :	m_EquipBatterCardList[nSlotIndex].SetCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER  :	m_EquipPitcherCardList[nSlotIndex].SetCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   :	m_InventoryBatterCardList[nSlotIndex].SetCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  :	m_InventoryPitcherCardList[nSlotIndex].SetCondition(nCondition); break;
		}
	}

	/// <summary>
	/// Writes league stamina through SetLeagueStamina, unlike UpdateExStamina, which calls
	/// SetStamina.
	/// </summary>
	public void UpdateStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
	{
		switch ((PLAYERCARD_SLOT_TYPE)eSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER   : m_EquipBatterCardList[nSlotIndex].SetLeagueStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER  : m_EquipPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   : m_InventoryBatterCardList[nSlotIndex].SetLeagueStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  : m_InventoryPitcherCardList[nSlotIndex].SetLeagueStamina(nStamina); break;
		}
	}

	/// <summary>
	/// Writes through SetStamina, the counterpart of UpdateStamina's league stamina.
	/// </summary>
	public void UpdateExStamina(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nStamina)
	{
		switch ((PLAYERCARD_SLOT_TYPE)eSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER  : m_EquipBatterCardList[nSlotIndex].SetStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER : m_EquipPitcherCardList[nSlotIndex].SetStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER  : m_InventoryBatterCardList[nSlotIndex].SetStamina(nStamina); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER : m_InventoryPitcherCardList[nSlotIndex].SetStamina(nStamina); break;
		}
	}

	/// <summary>
	/// Writes through SetExCondition, separate from the condition UpdateCondition sets.
	/// </summary>
	public void UpdateExCondition(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, int nCondition)
	{
		switch ((PLAYERCARD_SLOT_TYPE)eSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER   : m_EquipBatterCardList[nSlotIndex].SetExCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER  : m_EquipPitcherCardList[nSlotIndex].SetExCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   : m_InventoryBatterCardList[nSlotIndex].SetExCondition(nCondition); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  : m_InventoryPitcherCardList[nSlotIndex].SetExCondition(nCondition); break;
		}
	}

	/// <summary>
	/// Sets current experience to the given value, unlike AddPlayerCardExp, which adds to it.
	/// </summary>
	public void UpdateExp(PLAYERCARD_SLOT_TYPE eSlotType, int nSlotIndex, float fExp)
	{
		switch ((PLAYERCARD_SLOT_TYPE)eSlotType)
		{
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER   : m_EquipBatterCardList[nSlotIndex].SetCurrentExp(fExp); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER  : m_EquipPitcherCardList[nSlotIndex].SetCurrentExp(fExp); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_BATTER   : m_InventoryBatterCardList[nSlotIndex].SetCurrentExp(fExp); break;
		case PLAYERCARD_SLOT_TYPE.ePCT_INVEN_PITCHER  : m_InventoryPitcherCardList[nSlotIndex].SetCurrentExp(fExp); break;
		}
	}

	// 전체 리그 게임이 끝나고 난 다음 리그 결과 적용작업을 위해 리스트를 만든다.
	public void LeagueGameResult(out List<CardGameRecordBatter> BatterRecord, out List<CardGameRecordPitcher> PitcherRecord)
	{
		// Both lists are always new and stay empty when no equipped card recorded anything today.
		BatterRecord = new List<CardGameRecordBatter>();
		PitcherRecord = new List<CardGameRecordPitcher>();

		BPlayerCardBaseInfo playerInfo = new BPlayerCardBaseInfo();

		for (int i = 0; i < m_EquipBatterCardList.Length; i++)
		{
			// The mirrored NDH pitcher is skipped here and reported once, through the pitcher
			// loop.
			if (IsNDHPitcherMirror(i))
				continue;
			if (m_EquipBatterCardList[i].GetUniqueID() > 0)
			{
				playerInfo.initialize(m_EquipBatterCardList[i].GetCardID());
				// Cards are routed by the main position from base info, not by which list holds
				// them, so a pitcher-position player in a batter slot goes into PitcherRecord, and
				// the reverse.
				if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					PlayerRecord record = m_EquipBatterCardList[i].GetTodayRecord();
					
					// A pitcher is reported only if PITCHCOUNT is above 0. The out count is
					// cast to byte, so values above 255 wrap around.
					if (record.m_Record[(int)PLAYERCARD_RECORD.PITCHCOUNT] > 0)
					{
						CardGameRecordPitcher gameRecord = new CardGameRecordPitcher();
						gameRecord.nCardUID = (int)m_EquipBatterCardList[i].GetUniqueID();
						gameRecord.btResultValue = (byte)(record.m_Record[(int)PLAYERCARD_RECORD.OUTS]);
						gameRecord.btStamina = (byte)m_EquipBatterCardList[i].GetCurrentLeagueStamina();
						PitcherRecord.Add(gameRecord);
					}
				}
				else
				{
					PlayerRecord record = m_EquipBatterCardList[i].GetTodayRecord();
					
					// A batter is reported only when BATS is above 0, and that count, cast to
					// byte, is the result value.
					if (record.m_Record[(int)PLAYERCARD_RECORD.BATS] > 0)
					{
						CardGameRecordBatter gameRecord = new CardGameRecordBatter();
						gameRecord.nCardUID = (int)m_EquipBatterCardList[i].GetUniqueID();
						gameRecord.btResultValue = (byte)record.m_Record[(int)PLAYERCARD_RECORD.BATS];
						BatterRecord.Add(gameRecord);
					}
				}
			}
		}

		// Same routing and thresholds for the pitcher list, which also covers the NDH pitcher
		// skipped above.
		for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
		{
			if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
			{
				playerInfo.initialize(m_EquipPitcherCardList[i].GetCardID());
				if (playerInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
				{
					PlayerRecord record = m_EquipPitcherCardList[i].GetTodayRecord();

					if (record.m_Record[(int)PLAYERCARD_RECORD.PITCHCOUNT] > 0)
					{
						CardGameRecordPitcher gameRecord = new CardGameRecordPitcher();
						gameRecord.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
						gameRecord.btResultValue = (byte)(record.m_Record[(int)PLAYERCARD_RECORD.OUTS]);
						gameRecord.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();
						PitcherRecord.Add(gameRecord);
					}
				}
				else
				{
					PlayerRecord record = m_EquipPitcherCardList[i].GetTodayRecord();

					if (record.m_Record[(int)PLAYERCARD_RECORD.BATS] > 0)
					{
						CardGameRecordBatter gameRecord = new CardGameRecordBatter();
						gameRecord.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
						gameRecord.btResultValue = (byte)record.m_Record[(int)PLAYERCARD_RECORD.BATS];
						BatterRecord.Add(gameRecord);
					}
				}
			}
		}
		playerInfo = null;
	}

	public void LeaguePitcherResult(out List<CardGameRecordPitcher> PitcherRecord)
	{
		// Lists every equipped pitcher with a positive unique ID, played or not, carrying only
		// stamina; btResultValue is left at its default.
		PitcherRecord = new List<CardGameRecordPitcher>();
		
		for (int i = 0; i < m_EquipPitcherCardList.Length; i++)
		{
			if (m_EquipPitcherCardList[i].GetUniqueID() > 0)
			{
				CardGameRecordPitcher gameRecord = new CardGameRecordPitcher();
				gameRecord.nCardUID = (int)m_EquipPitcherCardList[i].GetUniqueID();
				gameRecord.btStamina = (byte)m_EquipPitcherCardList[i].GetCurrentLeagueStamina();
				PitcherRecord.Add(gameRecord);
			}
		}
	}

	public int GetInvenPitcherLastSlotIndex()
	{
		// The pitcher fill count, not the unlocked count.
		return m_InvenPitcherLastSlotIndex;
	}

	public int GetInvenBatterLastSlotIndex()
	{
		// The batter fill count, not the unlocked count.
		return m_InvenBatterLastSlotIndex;
	}

	public MyTeamPlayerCardManager()
	{
		// The arrays stay null here; InitPlayerCard or SetDefaultMyTeamData must create them
		// before most members are used.
		m_TeamDeckManager = new TeamDeckManager();
		m_TeamRecord = new PlayerRecord(); 
		m_EnchantTargetCardType = PLAYERCARD_SLOT_TYPE.ePCT_NONE;
		m_EnchantTargetCardSlotIndex = -1;
	}

	public void _SetNetManager(s_NetManager net)
	{
		NETMANAGER = net;
	}

	public PLAYERCARD_SLOT_TYPE _OnRecvPacket(PROTOCAL_TYPE pType)
	{
		switch(pType)
		{
		case PROTOCAL_TYPE.A_TEAMITEM_USECARD:
			{
				// All six fields are read in this fixed order before the error code is checked, so
				// the reader advances by the same bytes on success and on error.
				byte btCardType = NETMANAGER.Read.ReadByte();				// 사용 대상이 된 카드의 타입입니다. PLAYERCARD_SLOT_TYPE 타입
				int nCardUID = NETMANAGER.Read.ReadInt32();					// 사용 대상이 된 카드의 UID입니다.
				int nItemUID = NETMANAGER.Read.ReadInt32();					// 사용한 아이템 UID입니다.
				byte btErrorCode = NETMANAGER.Read.ReadByte();				// 완료는 0, 에러는 1.
				byte btEffect = NETMANAGER.Read.ReadByte();					// 사용한 아이템의 효과입니다. (ItemCategory 참조)
				byte btAfterRecoveryCnt = NETMANAGER.Read.ReadByte();		// 사용한 아이템의 효과 결과입니다.

				if (btErrorCode == 0)
				{
					//선수 카드와 아이템 UID로 카드 처리.	
					bool isRemove = false;
					// The item count drops by one before the card is updated.
					GlobalData.GetLevelManager().m_MyItemManager.DecreaseItemData((uint)nItemUID, 1, out isRemove);
					int slotIndex = -1;
					PlayerCard tempCard = GetPlayerCardtoUID((PLAYERCARD_SLOT_TYPE)btCardType, (uint)nCardUID, out slotIndex);

					// Effects other than these two leave the card unchanged but still return the
					// card type.
					switch ((ItemInfo.E_EFFECT_CATEGORY)btEffect)
					{
					case ItemInfo.E_EFFECT_CATEGORY.E_CONDITION_UP	:
						// The packet carries the value after recovery, so the condition is set to
						// it, not raised by it.
						UpdateCondition((PLAYERCARD_SLOT_TYPE)btCardType, slotIndex, btAfterRecoveryCnt);
						GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_USED_CONDITION);
						FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT, E_FLURRY_KEY.eFK_CONDITION, string.Empty);
						break;
					case ItemInfo.E_EFFECT_CATEGORY.E_FILL_HEALTH	:
						// The stamina item writes league stamina through UpdateStamina, again as
						// the after-recovery value.
						UpdateStamina((PLAYERCARD_SLOT_TYPE)btCardType, slotIndex, btAfterRecoveryCnt);
						GlobalData.GetLevelManager().m_MissionManager.AddSystemMissionRecord(MISSION_SYSTEM_RECORD_TYPE.IS_USED_STAMINA);
						FlurryAgent.FlurryEvent(E_FLURRY_MAIN_CATEGORY.eFMC_TEAM_MANAGEMENT, E_FLURRY_KEY.eFK_STAMINA, string.Empty);
						break;
					}

					return (PLAYERCARD_SLOT_TYPE)btCardType;
				}
				else
				{
					Debug.LogError("Network : A_TEAMITEM_USECARD Error : " + btErrorCode);
				}
			}
			break;
		}

		// Returned for an error code other than 0 and for any other packet type.
		return PLAYERCARD_SLOT_TYPE.ePCT_NONE;
	}

	// 인벤토리 FULL Check START
	public bool IsFullBatterInvenSlot() { return (m_BatterInvenSlotCount == m_BatterInvenSlotCountMax); }
	/// <summary>
	/// Full means the unlocked count has reached the table maximum, not that cards fill every slot.
	/// </summary>
	public bool IsFullPitcherInvenSlot() { return (m_PitcherInvenSlotCount == m_PitcherInvenSlotCountMax); }
	// 인벤토리 FULL Check END

	public int GetBatterInvenSlotCount()
	{
		return m_BatterInvenSlotCount;
	}

	public int GetPitcherInvenSlotCount()
	{
		return m_PitcherInvenSlotCount;
	}

	public void ResetAllPlayerTeamDeckEffect()
	{
		// The loops run over whole array lengths, so the null checks skip inventory entries past
		// the unlocked count that InitPlayerCard never allocated; the mirrored pitcher is reset
		// through both lists.
		for (int i = 0; i < m_EquipBatterCardList.Length; ++i)
		{
			if (m_EquipBatterCardList[i] != null)
			{
				m_EquipBatterCardList[i].ReSetTeamDeckAddStatus();
			}
		}

		for (int i = 0; i < m_EquipPitcherCardList.Length; ++i)
		{
			if (m_EquipPitcherCardList[i] != null)
			{
				m_EquipPitcherCardList[i].ReSetTeamDeckAddStatus();
			}
		}

		for (int i = 0; i < m_InventoryBatterCardList.Length; ++i)
		{
			if (m_InventoryBatterCardList[i] != null)
			{
				m_InventoryBatterCardList[i].ReSetTeamDeckAddStatus();
			}
		}

		for (int i = 0; i < m_InventoryPitcherCardList.Length; ++i)
		{
			if (m_InventoryPitcherCardList[i] != null)
			{
				m_InventoryPitcherCardList[i].ReSetTeamDeckAddStatus();
			}
		}
	}
}
