/*
 * Keeps pools of player-card display objects and their list-item wrappers, and fills them from the
 * team's equipped and inventory card lists for lineup, entry and inventory screens. Init loads
 * three prefabs and builds 11 pitcher displays, 15 batter displays and an inventory cache. It then
 * reads the pitcher rotation index for the current match. Each refresh detaches pooled objects,
 * fills displays by index, then parents them or their list items under a given UI object. The
 * three inventory lists grow together, so item i is always set to show inventory display i. Init
 * must run before any refresh or lookup, since all of them index the pools directly.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class TeamManagementCardDlsplayMgr
{
	GameObject 	CardResource;
	GameObject	CardListItemAResource;
	GameObject	CardListItemEmptyResource;
	/// <summary>
	/// Pitcher displays, indexed in the same order as the equipped pitcher list; GetPitchPosition
	/// reads a card's role from this index.
	/// </summary>
	List<PlayerCardDisPlay_s> 	m_PitcherListCard = new List<PlayerCardDisPlay_s>();
	List<PlayerCardDisPlay_s> 	m_BatterListCard = new List<PlayerCardDisPlay_s>();
	/// <summary>
	/// Inventory displays shared by the batter and pitcher inventory views; after a refresh the
	/// active ones sit at the front, at indexes 0 to count-1.
	/// </summary>
	List<PlayerCardDisPlay_s>	m_InvenCard = new List<PlayerCardDisPlay_s>();
	List<GameObject> 			m_InvenItem = new List<GameObject>();
	List<GameObject> 			m_InvenEmptyItem = new List<GameObject>();

	/// <summary>
	/// Index into the equipped pitcher list for the current match's pitcher, or -1 while no match
	/// has been found.
	/// </summary>
	int m_PitcherRot = -1;

	public void Init() {
		CardResource = Resources.Load("UI/MLB/TeamManagement/PlayerCard_s") as GameObject;
		CardListItemAResource = Resources.Load("UI/MLB/TeamManagement/CardListItemA") as GameObject;
		CardListItemEmptyResource = Resources.Load("UI/MLB/TeamManagement/CardListItemEmpty") as GameObject;

		// RefreshLineUpPitcher and RefreshEntryPitcher index this pool by the equipped list's
		// length, so that list must hold no more than 11 cards.
		for(int i=0; i<11; ++i) {
			GameObject newObj = UnityEngine.Object.Instantiate(CardResource) as GameObject;
			newObj.GetComponent<PlayerCardDisPlay_s>().Initialize();
			m_PitcherListCard.Add(newObj.GetComponent<PlayerCardDisPlay_s>());
		}

		// The no-DH lineup refresh reads batter indexes up to 14, which needs all 15 displays.
		for(int i=0; i<15; ++i) {
			GameObject newObj = UnityEngine.Object.Instantiate(CardResource) as GameObject;
			newObj.GetComponent<PlayerCardDisPlay_s>().Initialize();
			m_BatterListCard.Add(newObj.GetComponent<PlayerCardDisPlay_s>());
		}

		int invenNum = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		int invenNum2 = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;

		// One cache serves both inventories, so it is sized to the larger capacity: for example 30
		// batter and 25 pitcher slots give 30 of each object.
		CreateInvenCache(invenNum < invenNum2 ? invenNum2 : invenNum);
		CalcPitcherRot();
	}

	/// <summary>
	/// In the postseason, takes the series match for this team's position and round, and uses the
	/// home side unless the team UID differs from the home team. Otherwise scans that day's match
	/// list and takes the first match with this team at home or away. With no match found,
	/// m_PitcherRot keeps its previous value.
	/// </summary>
	private void CalcPitcherRot(){
		bool bHomeTeam = true;
		TeamRoundInfo myMatch = null;

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_PostSeason == true)
		{
			int myNextRound = GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_LeagueMyRound;
			myMatch = GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.GetSeriesMatch(GlobalData.GetLevelManager().m_GameDataStorage.m_PostSeasonInfo.m_myPosition, myNextRound);
			if(myMatch != null)
				bHomeTeam = (GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == myMatch.m_homeTeam);
		}
		else
		{
			List<TeamRoundInfo> dailyMatchList = GlobalData.GetLevelManager().m_GameDataStorage.GetDailyMatchList(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Month, GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_Day);
			if(dailyMatchList != null){
				foreach(TeamRoundInfo match in dailyMatchList){
					if(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == match.m_homeTeam)
					{
						myMatch = match;
						bHomeTeam = true;
						break;
					}
					else if(GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID == match.m_awayTeam)
					{
						myMatch = match;
						bHomeTeam = false;
						break;
					}
				}
			}
		}

		if(myMatch != null){
			if(bHomeTeam == true){
				m_PitcherRot = myMatch.m_homeTeamPitcherRot;
			}
			else{
				m_PitcherRot = myMatch.m_awayTeamPitcherRot;
			}
		}
	}

	/// <summary>
	/// Only grows the pools: num becomes the shortfall, so with 30 cached and num 35 it adds 5 of
	/// each object, and with num of 30 or less it adds none. All three lists grow by the same
	/// amount, which keeps their indexes aligned.
	/// </summary>
	public void CreateInvenCache(int num){
		num -= m_InvenCard.Count;

		for(int i=0; i<num; ++i) {
			GameObject newObj = UnityEngine.Object.Instantiate(CardResource) as GameObject;
			newObj.GetComponent<PlayerCardDisPlay_s>().Initialize();
			m_InvenCard.Add(newObj.GetComponent<PlayerCardDisPlay_s>());
		}

		for(int i=0; i<num; ++i) {
			GameObject newObj = UnityEngine.Object.Instantiate(CardListItemAResource) as GameObject;
			m_InvenItem.Add(newObj);
			newObj.SetActive(false);
		}

		for(int i=0; i<num; ++i) {
			GameObject newObj = UnityEngine.Object.Instantiate(CardListItemEmptyResource) as GameObject;
			m_InvenEmptyItem.Add(newObj);
			newObj.SetActive(false);
		}
	}
	/// <summary>
	/// Covers only the items that exist now; items added by a later CreateInvenCache call need this
	/// to be called again.
	/// </summary>
	public void InvenClickDelegate(PanelContents_ClickDelegate del){
		for(int i=0; i<m_InvenItem.Count; ++i) {
			m_InvenItem[i].GetComponent<CardListItem>().Init(del,new ClickEventDataT<PlayerCard>(null));
		}
	}
	#region LineUpSlot

	/// <summary>
	/// For DH the first slot is shown and the last is hidden; for any other type it is the reverse.
	/// All batter displays are hidden before the list is placed.
	/// </summary>
	public void RefreshLineUpBatter(GameObject[] parent, BATTER_TYPE eType)
	{
		PlayerCard[] ppCard = null;
		
		if(eType == BATTER_TYPE.DH) {
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out ppCard, eType);
			parent[0].SetActive(true);
			parent[parent.Length - 1].SetActive(false);
		}
		else {
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out ppCard, eType);
			parent[0].SetActive(false);
			parent[parent.Length - 1].SetActive(true);
		}
		
		for(int i=0; i<m_BatterListCard.Count;++i){
			m_BatterListCard[i].transform.gameObject.SetActive(false);
		}

		if(ppCard != null)
		{
			// The first 9 entries are the batting order and are placed by defensive position, not
			// by index. The pitcher is skipped; a fielder's position maps to slot position-1, and
			// the DH (position 0) to slot 0.
			for(int i=0; i<9; ++i)
			{
				int nDefPosition = ppCard[i].GetDefensePosition();
				if((int)nDefPosition == (int)BPLAYER_DEF_POSITION.eBPDP_PITCHER)
					continue;
				
				if((int)nDefPosition != (int)BPLAYER_DEF_POSITION.eBPDP_DH) {
					m_BatterListCard[i].DisplayPlayerCard(ppCard[i]);
					parent[nDefPosition-1].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i]);
				}
				else {
					m_BatterListCard[i].DisplayPlayerCard(ppCard[i]);
					parent[nDefPosition].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i]);
				}
			}

			int nSize = 0;
			// Bench entries follow the nine batters: indexes 9 to 14 without DH and 9 to 13 with
			// it, so the equipped list must hold at least that many cards.
			if(eType == BATTER_TYPE.NONEDH)
				nSize = 15;
			else
				nSize = 14;

			for(int i=9; i<nSize; ++i)
			{
				// Bench cards go to the parent slot with the same index, unlike the batting order,
				// which is placed by position.
				m_BatterListCard[i].DisplayPlayerCard(ppCard[i]);
				parent[i].GetComponent<LineUpPlayerBtn>().Set(m_BatterListCard[i]);
			}

		}
	}
	
	/// <summary>
	/// Only the button at the rotation index receives m_PitcherRot; every other button receives -1,
	/// and with m_PitcherRot at -1 no button is marked.
	/// </summary>
	public void RefreshLineUpPitcher( GameObject[] parent )
	{
		PlayerCard[] ppCard = null;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out ppCard);
		
		if(ppCard != null)
		{
			for(int i=0; i<ppCard.Length; ++i)
			{
				if(i == m_PitcherRot){
					parent[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i],m_PitcherRot);
				}
				else{
					parent[i].GetComponent<LineUpPlayerBtn>().Set(m_PitcherListCard[i],-1);
				}
				m_PitcherListCard[i].DisplayPlayerCard(ppCard[i]);
			}
		}
	}

	#endregion

	#region EntryList

	/// <summary>
	/// Clears the batter displays first, so a parent list shared with the batter entry view shows
	/// only pitchers. parent needs at least as many entries as there are equipped pitchers.
	/// </summary>
	public void RefreshEntryPitcher(List<GameObject> parent)
	{
		DetachEntryBatter();

		PlayerCard[] ppCard = null;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out ppCard);
		
		if(ppCard != null)
		{
			for(int i=0; i<ppCard.Length; ++i)
			{
				m_PitcherListCard[i].DisplayPlayerCard(ppCard[i]);
				parent[i].GetComponent<CardListItem>().Set(m_PitcherListCard[i]);
			}
		}
	}

	/// <summary>
	/// Clears the pitcher displays first, then fills batters by index. parent needs at least as
	/// many entries as there are equipped batters.
	/// </summary>
	public void RefreshEntryBatter(List<GameObject> parent, BATTER_TYPE eType)
	{
		DetachEntryPitcher();

		PlayerCard[] ppCard = null;
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList(out ppCard,eType);
		
		if(ppCard != null)
		{
			for(int i=0; i<ppCard.Length; ++i)
			{
				m_BatterListCard[i].DisplayPlayerCard(ppCard[i]);
				parent[i].GetComponent<CardListItem>().Set(m_BatterListCard[i]);
			}
		}

		// Without DH, slot 8 is overwritten by a pitcher. For example, m_PitcherRot 2 shows the
		// third equipped pitcher, and with no rotation found it shows the first.
		if(eType == BATTER_TYPE.NONEDH){
			if(m_PitcherRot != -1) {
				PlayerCard[] ppCard2 = null;
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out ppCard2);
				m_BatterListCard[8].DisplayPlayerCard(ppCard2[m_PitcherRot]);
				parent[8].GetComponent<CardListItem>().Set(m_BatterListCard[8]);
				
			}
			else{
				PlayerCard[] ppCard3 = null;
				GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList(out ppCard3);
				m_BatterListCard[8].DisplayPlayerCard(ppCard3[0]);
				parent[8].GetComponent<CardListItem>().Set(m_BatterListCard[8]);
			}
		}
	}

	public void DetachEntryPitcher()
	{
		for(int i=0; i<m_PitcherListCard.Count;++i){
			// Unparenting returns the display to the scene root, so the UI list no longer holds or
			// lays it out.
			m_PitcherListCard[i].m_RootObj.transform.parent = null;
			m_PitcherListCard[i].m_RootObj.SetActive(false);
		}
	}

	public void DetachEntryBatter()
	{
		for(int i=0; i<m_BatterListCard.Count;++i){
			m_BatterListCard[i].m_RootObj.transform.parent = null;
			m_BatterListCard[i].m_RootObj.SetActive(false);
		}
	}

	/// <summary>
	/// Matches by object reference against whatever card each display last showed; returns -1 when
	/// no display holds this card.
	/// </summary>
	public int GetPitcherPlayerIdx(PlayerCard card)
	{
		for(int i=0; i<m_PitcherListCard.Count; ++i){
			if(m_PitcherListCard[i].m_PlayerCard == card)
				return i;
		}
		return -1;
	}

	public int GetBatterPlayerIdx(PlayerCard card)
	{
		for(int i=0; i<m_BatterListCard.Count; ++i){
			if(m_BatterListCard[i].m_PlayerCard == card)
				return i;
		}
		return -1;
	}

	/// <summary>
	/// Maps the pool index to a role: 0 to 4 give eBPP_SPITCHER, 5 to 9 give eBPP_RPITCHER, and 10
	/// gives eBPP_CPITCHER. For example, index 7 yields eBPP_RPITCHER, and a card not found yields
	/// eBPDP_NONE.
	/// </summary>
	public BPLAYER_SUB_POSITION GetPitchPosition(PlayerCard card)
	{
		for(int i=0; i<m_PitcherListCard.Count; ++i){
			if(m_PitcherListCard[i].m_PlayerCard == card) {
				if(i<5)
					return BPLAYER_SUB_POSITION.eBPP_SPITCHER;
				else if(i<10)
					return BPLAYER_SUB_POSITION.eBPP_RPITCHER;
				else
					return BPLAYER_SUB_POSITION.eBPP_CPITCHER;                
			}
		}
		return BPLAYER_SUB_POSITION.eBPDP_NONE;
	}
	#endregion
	#region Inventory


	/// <summary>
	/// Both inventory types use the shared inventory pool. Only the first display whose card has
	/// this unique ID is refreshed, and inactive displays are scanned too.
	/// </summary>
	public void RefreshPlayerCard(TEAMMGR_INVENTYPE eType, uint uiCardUniqueID)
	{
		List<PlayerCardDisPlay_s> pList = null;

		switch(eType)
		{
		case TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER:
			pList = m_BatterListCard;
			break;
		case TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER:
			pList = m_PitcherListCard;
			break;
		case TEAMMGR_INVENTYPE.INVENTYPE_BATTER:
			pList = m_InvenCard;
			break;
		case TEAMMGR_INVENTYPE.INVENTYPE_PITCHER:
			pList = m_InvenCard;
			break;
		}

		if(pList != null)
		{
			foreach(PlayerCardDisPlay_s disPlay in pList)
			{
				if(disPlay.m_PlayerCard.GetUniqueID() == uiCardUniqueID)
				{
					disPlay.RefreshCardInfo();
					break;
				}
			}			
		}
	}

	/// <summary>
	/// Returns false only when no card was found and bEmptyCard is false, and in that case nothing
	/// is attached to Parent. Otherwise it attaches one item per card, then fills the remaining
	/// capacity with empty placeholders.
	/// </summary>
	public bool RefreshInven(GameObject Parent, TEAMMGR_INVENTYPE eType, TEAMMGR_INVEN_CHECK eCheck = TEAMMGR_INVEN_CHECK.NONE, bool bEmptyCard = true, INVEN_SORT eSort = INVEN_SORT.DEFAULT , bool bcondition = true, uint Kind = 0)
	{
		PlayerCard[] ppCard = null;
		DetachInvenList();

		int numCard = 0;

		if((int)eType == (int)TEAMMGR_INVENTYPE.INVENTYPE_BATTER)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterCardList(out ppCard);
			numCard = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		}
		else if((int)eType == (int)TEAMMGR_INVENTYPE.INVENTYPE_PITCHER)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherCardList( out ppCard );
			numCard = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
		}
		else if((int)eType == (int)TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_PITCHER)
		{
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipPitcherCardList( out ppCard );
			numCard = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
		}
		else if((int)eType == (int)TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
		{
			// The lineup batter view always requests the DH list, whatever the current lineup
			// type.
			GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetEquipBatterCardList( out ppCard, BATTER_TYPE.DH);
			numCard = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		}




		int count = 0;

		for(int i=0; i<ppCard.Length; ++i)
		{
			// Entries with unique ID 0 are skipped as empty slots; count packs the real cards into
			// the front of the pool.
			if(ppCard[i].GetUniqueID() == 0)
				continue;

			m_InvenCard[count].DisplayPlayerCard(ppCard[i],bcondition);
			m_InvenCard[count].gameObject.SetActive(true);
			count++;
		}

		if((int)eSort == (int)INVEN_SORT.DEFAULT) {
			// Only the first count entries are sorted, so the inactive tail stays behind the
			// active cards.
			m_InvenCard.Sort(0,count, new CardCompareHigh());
		}
		if(eSort == INVEN_SORT.CLASS_LOW) {
			m_InvenCard.Sort(0,count, new CardCompareLow());
		}

		if(count == 0 && bEmptyCard == false)
			return false;

		for(int i=0; i<m_InvenCard.Count; ++i)
		{
			// After sorting, the active displays are exactly indexes 0 to count-1, and each gets
			// the item at the same index.
			if(m_InvenCard[i].m_RootObj.activeSelf)
			{
				m_InvenItem[i].transform.parent = Parent.transform;
				m_InvenItem[i].transform.localScale = Vector3.one;

				m_InvenItem[i].GetComponent<CardListItem>().Set(m_InvenCard[i]);
				// Every item was reset to NORMAL in DetachInvenList, so only cards that fail the
				// requested check end up disabled.
				if((int)eCheck == (int)TEAMMGR_INVEN_CHECK.ENCHANT && !IsAbleEnchantCard(m_InvenCard[i].m_PlayerCard))
				{
					m_InvenItem[i].GetComponent<CardListItem>().SetState(EntryPlayerItem_State.DISABLE);		
				}
				else if(eCheck == TEAMMGR_INVEN_CHECK.UPGRADE && !IsAbleUpgradeCard(m_InvenCard[i].m_PlayerCard))
				{
					m_InvenItem[i].GetComponent<CardListItem>().SetState(EntryPlayerItem_State.DISABLE);
				}
				else if(eCheck == TEAMMGR_INVEN_CHECK.UPGRADE_MAT && !IsAbleUpgradeMatCard(m_InvenCard[i].m_PlayerCard , Kind))
				{
					m_InvenItem[i].GetComponent<CardListItem>().SetState(EntryPlayerItem_State.DISABLE);
				}
			}
		}

		// Caps the placeholders at the pool size; for example, a capacity of 20 with 13 cards adds
		// 7 empty items, and more cards than capacity adds none.
		if(numCard > m_InvenEmptyItem.Count)
			numCard = m_InvenEmptyItem.Count;

		for(int i=0; i<numCard-count; ++i)
		{
			m_InvenEmptyItem[i].transform.parent = Parent.transform;
			m_InvenEmptyItem[i].transform.localScale = Vector3.one;
			m_InvenEmptyItem[i].SetActive(true);
			m_InvenEmptyItem[i].GetComponent<UIDragPanelContents>().Start();
		}
        

        return true;
	}

	/// <summary>
	/// Packs pitchers and then batters into the shared pool, continuing one count across both
	/// lists. It does not sort, check cards or add empty placeholders.
	/// </summary>
	public void RefreshAll( GameObject Parent )
	{
		PlayerCard[] ppCard = null;
		DetachInvenList();


		
		int count = 0;

		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherCardList(out ppCard);
		
		for(int i=0; i<ppCard.Length; ++i)
		{
			if(ppCard[i].GetUniqueID() == 0)
				continue;
			
			m_InvenCard[count].DisplayPlayerCard(ppCard[i]);
			m_InvenCard[count].gameObject.SetActive(true);
			count++;
		}

		
		GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterCardList(out ppCard);
		
		for(int i=0; i<ppCard.Length; ++i)
		{
			if(ppCard[i].GetUniqueID() == 0)
				continue;
			
			m_InvenCard[count].DisplayPlayerCard(ppCard[i]);
			m_InvenCard[count].gameObject.SetActive(true);
			count++;
		}

		for(int i=0; i<m_InvenCard.Count; ++i)
		{
			if(m_InvenCard[i].m_RootObj.activeSelf)
			{
				m_InvenItem[i].transform.parent = Parent.transform;
				m_InvenItem[i].transform.localScale = Vector3.one;
				
				m_InvenItem[i].GetComponent<CardListItem>().Set(m_InvenCard[i]);
			}
		}
		
	}

	private void DetachInvenList()
	{
		for(int i=0; i<m_InvenCard.Count; ++i) {
			m_InvenCard[i].m_RootObj.SetActive(false);
		}
		for(int i=0; i<m_InvenItem.Count; ++i) {
			m_InvenItem[i].transform.parent = null;
			// Resetting to NORMAL clears any DISABLE state left by an earlier RefreshInven check.
			m_InvenItem[i].GetComponent<CardListItem>().SetState(EntryPlayerItem_State.NORMAL);
			m_InvenItem[i].SetActive(false);
		}

		for(int i=0; i<m_InvenEmptyItem.Count; ++i) {
			m_InvenEmptyItem[i].transform.parent = null;
			m_InvenEmptyItem[i].SetActive(false);
		}
	}

	/// <summary>
	/// Compares unique IDs among active displays only, and returns the list item at the matching
	/// index, or null if none match.
	/// </summary>
	public CardListItem FindInvenCard( PlayerCard card )
	{
		for(int i=0; i<m_InvenCard.Count; ++i)
		{
			if(!m_InvenCard[i].m_RootObj.activeSelf)
				continue;

			if(m_InvenCard[i].m_PlayerCard.GetUniqueID() == card.GetUniqueID()) {
				return m_InvenItem[i].GetComponent<CardListItem>();
			}
		}
		return null;
	}

	/// <summary>
	/// Scans the active front of the pool and stops at the first inactive display. It picks the
	/// unlocked card with the smallest kind, and the starting bound of 10 means kinds of 10 or more
	/// are never picked. Ties keep the earlier card: kinds 3, 2, 2 pick the first 2.
	/// </summary>
	public PlayerCard GetAutoFill(){
		PlayerCard retPlayerCard = null;
		uint kind = 10;

		for(int i=0; i<m_InvenCard.Count; ++i)
		{
			
			if(m_InvenCard[i].m_RootObj.activeSelf)
			{
				if(m_InvenItem[i].GetComponent<CardListItem>().IsState(EntryPlayerItem_State.Lock) == false
				   && kind > m_InvenCard[i].m_PlayerCard_BaseInfo.GetKind())
				{
					kind = m_InvenCard[i].m_PlayerCard_BaseInfo.GetKind();
					retPlayerCard = m_InvenCard[i].m_PlayerCard;
				}
			}
			else
				return retPlayerCard;
		}
		return retPlayerCard;
	}

	/// <summary>
	/// A card fails if its base info can't be loaded for its card ID, if its kind is 1, or if its
	/// current enchant already equals the maximum.
	/// </summary>
	private bool IsAbleEnchantCard(PlayerCard playerCard)
	{
		BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();

		if(!cardBaseInfo.initialize(playerCard.GetCardID()))
			return false;

		if(cardBaseInfo.GetKind() == 1)
			return false;
		
		if(playerCard.GetCurrentEnchant() == cardBaseInfo.GetMaxEnchant())
			return false;

		return true;
	}

	/// <summary>
	/// A card passes only if it is a master card, its base info loads, and its maximum mix is
	/// non-zero.
	/// </summary>
	private bool IsAbleUpgradeCard(PlayerCard playerCard)
	{
		if(!playerCard.IsMasterCard())
			return false;

		BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
		
		if(!cardBaseInfo.initialize(playerCard.GetCardID()))
			return false;

		if(cardBaseInfo.GetMaxMix() == 0)
			return false;
	
		return true;
	}

	/// <summary>
	/// A card passes only if it is a master card whose base-info kind equals the requested kind.
	/// </summary>
	private bool IsAbleUpgradeMatCard(PlayerCard playerCard,uint kind)
	{

		if(!playerCard.IsMasterCard())
			return false;
		
		BPlayerCardBaseInfo cardBaseInfo = new BPlayerCardBaseInfo();
		
		if(!cardBaseInfo.initialize(playerCard.GetCardID()))
			return false;

		if(cardBaseInfo.GetKind() == kind)
			return true;
			
		return false;
	}

	#endregion
}

/// <summary>
/// Orders by kind ascending, then by overall ascending within a kind. The overall is requested with
/// false for cards whose main position is pitcher and true otherwise, and the result is 0 whenever
/// the right display is inactive.
/// </summary>
public class CardCompareLow : IComparer<PlayerCardDisPlay_s> {
	public int Compare(PlayerCardDisPlay_s left, PlayerCardDisPlay_s right) { 
		if(!right.m_RootObj.activeSelf)
			return 0;

		if(left.m_PlayerCard_BaseInfo.GetKind() == right.m_PlayerCard_BaseInfo.GetKind())
		{
			return left.m_PlayerCard_BaseInfo.GetOveroll(left.m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true).
				CompareTo(right.m_PlayerCard_BaseInfo.GetOveroll(right.m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true));
		}
		return left.m_PlayerCard_BaseInfo.GetKind().CompareTo(right.m_PlayerCard_BaseInfo.GetKind());
	} 
}
/// <summary>
/// Mirrors CardCompareLow with the operands swapped, giving kind descending and then overall
/// descending within a kind.
/// </summary>
public class CardCompareHigh : IComparer<PlayerCardDisPlay_s> {
	public int Compare(PlayerCardDisPlay_s left, PlayerCardDisPlay_s right) { 

		if(!right.m_RootObj.activeSelf)
			return 0;

		if(left.m_PlayerCard_BaseInfo.GetKind() == right.m_PlayerCard_BaseInfo.GetKind())
		{
			return right.m_PlayerCard_BaseInfo.GetOveroll(right.m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true).
				CompareTo(left.m_PlayerCard_BaseInfo.GetOveroll(left.m_PlayerCard_BaseInfo.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER ? false : true));
		}
		return right.m_PlayerCard_BaseInfo.GetKind().CompareTo(left.m_PlayerCard_BaseInfo.GetKind());
	} 
}
