using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The team deck (a lineup preset from BTeamDeckTBL) applied to one MyTeamPlayerCardManager.
/// A deck is available when it is for every team (TeamNumber 0) or for the player's team, and
/// its lineup conditions hold. A deck's five conditions are pairs (player ID, lowest card kind):
/// the player must stand in the equipped lineup on a card of that kind or better (kind 0 = any);
/// a pair whose player ID is 0 is unused.
/// An applied deck gives its twelve bonuses to the equipped cards, in the order TeamDeckUI lists
/// them: Effect[0..4] are the pitcher stats (control, ball speed, stamina, recovery, spirits) and go
/// to the equipped pitchers, Effect[5..9] the batter stats (contact vs. left, contact vs. right,
/// power, speed, throw) and go to the equipped batters, Effect[10] raises the batters' position
/// values and Effect[11] the pitchers' pitch values. Index 0 means no deck.
/// </summary>
public class TeamDeckManager
{
	static readonly PLAYERCARD_ADD_STAT[] s_PitcherEffectStat =
	{
		PLAYERCARD_ADD_STAT.P_CONTROL,
		PLAYERCARD_ADD_STAT.P_SPEED,
		PLAYERCARD_ADD_STAT.C_STAMINA,
		PLAYERCARD_ADD_STAT.C_RECOVERY,
		PLAYERCARD_ADD_STAT.C_SPIRITS,
	};

	static readonly PLAYERCARD_ADD_STAT[] s_BatterEffectStat =
	{
		PLAYERCARD_ADD_STAT.B_LCONTACT,
		PLAYERCARD_ADD_STAT.B_RCONTACT,
		PLAYERCARD_ADD_STAT.B_POWER,
		PLAYERCARD_ADD_STAT.C_SPEED,
		PLAYERCARD_ADD_STAT.C_THROW,
	};

	const int EFFECT_BATTER_START		= 5;
	const int EFFECT_POSITION_VALUE		= 10;
	const int EFFECT_PITCH_VALUE		= 11;

	int			m_nCurAppliedTeamDeck;
	List<int>	m_CurAvailableTeamDeck = new List<int>();

	public TeamDeckManager()
	{
	}

	public void Clear()
	{
		m_nCurAppliedTeamDeck = 0;
		m_CurAvailableTeamDeck.Clear();
	}

	public int GetCurAppliedTeamDeck()
	{
		return m_nCurAppliedTeamDeck;
	}

	/// <summary>
	/// Lists the indices of the decks available to the lineup now, and keeps the list for
	/// IsInCurAvailableTeamDeck.
	/// </summary>
	public void CheckAvailableTeamDeck(MyTeamPlayerCardManager cardManager, out List<int> availableList)
	{
		m_CurAvailableTeamDeck.Clear();

		BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		for (int i = 0; i < pTeamDeckTBL.GetTeamDeckDataTotalCount(); ++i)
		{
			BTeamDeckData pData = pTeamDeckTBL.GetTeamDeckData(i + 1);
			if (pData != null && IsAvailable(cardManager, pData))
			{
				m_CurAvailableTeamDeck.Add(pData.Index);
			}
		}

		availableList = new List<int>(m_CurAvailableTeamDeck);
	}

	public bool IsInCurAvailableTeamDeck(int nIndex)
	{
		return m_CurAvailableTeamDeck.Contains(nIndex);
	}

	/// <summary>
	/// Applies deck nIndex to the equipped cards, replacing any deck bonus they had. With
	/// bCheckAvailable the deck must first be available to the lineup; the deck stored on the
	/// server is applied at login without that check.
	/// </summary>
	public void ApplyTeamDeck(MyTeamPlayerCardManager cardManager, int nIndex, bool bCheckAvailable = true)
	{
		BTeamDeckTBL pTeamDeckTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_TEAM_DECK_TBL) as BTeamDeckTBL;
		BTeamDeckData pData = pTeamDeckTBL.GetTeamDeckData(nIndex);
		if (pData == null)
		{
			Debug.LogError("TeamDeckManager::ApplyTeamDeck() BTeamDeckTBL ID not Exist!! ID : " + nIndex);
			return;
		}

		if (bCheckAvailable && !IsAvailable(cardManager, pData))
		{
			return;
		}

		cardManager.ResetAllPlayerTeamDeckEffect();

		for (int i = 0; i < cardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER); ++i)
		{
			PlayerCard card = cardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, i);
			for (int k = 0; k < s_PitcherEffectStat.Length; ++k)
			{
				card.SetTeamDeckAddStatus(s_PitcherEffectStat[k], pData.Effect[k]);
			}
			card.SetTeamDeckPitchStatAddValue(pData.Effect[EFFECT_PITCH_VALUE]);
		}

		for (int i = 0; i < cardManager.GetPlayerCardCount(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER); ++i)
		{
			PlayerCard card = cardManager.GetPlayerCard(PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, i);
			for (int k = 0; k < s_BatterEffectStat.Length; ++k)
			{
				card.SetTeamDeckAddStatus(s_BatterEffectStat[k], pData.Effect[EFFECT_BATTER_START + k]);
			}
			card.SetTeamDeckPositionStatAddValue(pData.Effect[EFFECT_POSITION_VALUE]);
		}

		m_nCurAppliedTeamDeck = nIndex;
	}

	public void RemomveTeamDeck(MyTeamPlayerCardManager cardManager)
	{
		cardManager.ResetAllPlayerTeamDeckEffect();
		m_nCurAppliedTeamDeck = 0;
	}

	bool IsAvailable(MyTeamPlayerCardManager cardManager, BTeamDeckData pData)
	{
		if (pData.TeamNumber != 0 && pData.TeamNumber != GlobalData.GetLevelManager().m_GameDataStorage.m_MyTeamData.m_teamUID)
			return false;

		for (int k = 0; k < BTeamDeckData.TEAM_DECK_CONDITION_MAX; ++k)
		{
			uint uiPlayerID = (uint)pData.Condition[k, 0];
			if (uiPlayerID == 0)
				continue;

			if (!HasEquipPlayer(cardManager, PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_BATTER, uiPlayerID, pData.Condition[k, 1])
				&& !HasEquipPlayer(cardManager, PLAYERCARD_SLOT_TYPE.ePCT_EQUIP_PITCHER, uiPlayerID, pData.Condition[k, 1]))
				return false;
		}

		return true;
	}

	bool HasEquipPlayer(MyTeamPlayerCardManager cardManager, PLAYERCARD_SLOT_TYPE eType, uint uiPlayerID, int nMinKind)
	{
		for (int i = 0; i < cardManager.GetPlayerCardCount(eType); ++i)
		{
			PlayerCard card = cardManager.GetPlayerCard(eType, i);
			if (card.GetUniqueID() > 0 && card.GetPlayerID() == uiPlayerID && (int)card.GetKind() >= nMinKind)
				return true;
		}

		return false;
	}
}
