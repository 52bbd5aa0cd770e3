/*
 * Works out the cash and gold prices to mix the parent's cards and asks for confirmation before
 * sending the mix request. Init stores the parent; OnEnter sets the prices from the highest card
 * kind in m_MixCardListL. OnGold and OnCash compare the player's points or cash with the price and
 * show either a shortage popup or a confirmation. The confirmation leads to OnGoldOk or OnCashOk,
 * which send REQ_TEAMCARD_MIX with m_MixCardList and 0 for gold or 1 for cash.
 */
using UnityEngine;

internal class TeamManagement_MixSubSceneUI
{
	private TeamManagement_MixUI m_Parent;

	private int m_CashCost;

	private int m_GoldCost;

	public void Init(TeamManagement_MixUI parent)
	{
		this.m_Parent = parent;
		this.OnExit();
	}

	public void OnEnter()
	{
		this.SetPrice();
	}

	public void OnExit()
	{
	}

	/// <summary>
	/// Takes the highest kind among the cards, starting from 1, so an empty list is priced as kind
	/// 1. Example: kinds 2, 4 and 3 give kind 4.
	/// </summary>
	private void SetPrice()
	{
		uint maxKind = 1U;
		for (int i = 0; i < this.m_Parent.m_MixCardListL.Count; i++)
		{
			if (maxKind < this.m_Parent.m_MixCardListL[i].m_PlayerCard_BaseInfo.GetKind())
			{
				maxKind = this.m_Parent.m_MixCardListL[i].m_PlayerCard_BaseInfo.GetKind();
			}
		}
		BGameCommonTBL bgameCommonTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_GAME_COMMON_TBL) as BGameCommonTBL;
		this.m_CashCost = bgameCommonTBL.GetStarMixValue((PLAYERCARD_KIND)maxKind);
		this.m_GoldCost = bgameCommonTBL.GetGoldMixValue((PLAYERCARD_KIND)maxKind);
	}

	private void OnGold(GameObject go)
	{
		// Compares points with the gold price, which stays 0 until OnEnter has run SetPrice.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nPoint < this.m_GoldCost)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220488U), false, null, null));
			return;
		}
		string message = string.Format(BCommonStringTBL.GetStringG(1017043U), this.m_GoldCost.ToString());
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1002002U), message, false, new UIImageButton.VoidDelegate(this.OnGoldOk), null, null, null, null, false, false));
	}

	private void OnGoldOk(GameObject go)
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		// 0 asks for the gold mix; OnCashOk sends 1 for cash.
		teamManagementSceneManager.REQ_TEAMCARD_MIX(this.m_Parent.m_MixCardList, 0);
	}

	private void OnCash(GameObject go)
	{
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash < this.m_CashCost)
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok(BCommonStringTBL.GetStringG(220567U), BCommonStringTBL.GetStringG(220396U), false, null, null));
			return;
		}
		string message = string.Format(BCommonStringTBL.GetStringG(1017042U), this.m_CashCost.ToString());
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(BCommonStringTBL.GetStringG(1002002U), message, false, new UIImageButton.VoidDelegate(this.OnCashOk), null, null, null, null, false, false));
	}

	private void OnCashOk(GameObject go)
	{
		TeamManagementSceneManager teamManagementSceneManager = (TeamManagementSceneManager)GlobalData.GetGameManager();
		teamManagementSceneManager.REQ_TEAMCARD_MIX(this.m_Parent.m_MixCardList, 1);
	}
}
