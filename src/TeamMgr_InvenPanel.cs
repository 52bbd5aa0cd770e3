/*
 * Runs the card list panel of team management: a header with line-up and inventory toggles, an
 * inventory count, and a sort dropdown, above a grid that the card display manager fills. Init
 * stores the parent, the card manager and the two toggle callbacks, then sets labels and wires the
 * toggles. SetType chooses which header parts show. RefreshInven asks the card manager to fill
 * m_InvenList in the current sort order and remembers its arguments, so the sort handlers can
 * rerun the same query in a new order and then notify the parent.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

internal class TeamMgr_InvenPanel : MonoBehaviour
{
	public GameObject m_Top;

	/// <summary>
	/// Chosen by SetType; RefreshInven updates the count label only when this is TYPE_15SLOT_COUNT.
	/// </summary>
	public INVEN_PANEL m_eType = INVEN_PANEL.TYPE_NONE;

	public GameObject m_InvenList;

	public UIToggle m_LineUp_Btn;

	public UIToggle m_Inven_Btn;

	public UILabel m_InventoryCount;

	public GameObject m_InventoryCountGroup;

	public UIImageButton m_SortBtn;

	public GameObject m_SortGroup;

	public TeamManagementSceneUI m_Parent;

	public TeamManagementCardDlsplayMgr m_CardDisplayMgr;

	public ClickDelegate InvenDelegate;

	public ClickDelegate LineUpDelegate;

	/// <summary>
	/// Last arguments given to RefreshInven, reused by the three sort handlers.
	/// </summary>
	private TEAMMGR_INVENTYPE m_eCurInvenType;

	private TEAMMGR_INVEN_CHECK m_eCurInvenCheck;

	/// <summary>
	/// Passed to every RefreshInven call. Only the TYPE_15SLOT_DEFAUT branch of SetType resets it
	/// to DEFAULT, so other panel types keep the previous sort.
	/// </summary>
	private INVEN_SORT m_eCurSort = INVEN_SORT.DEFAULT;

	private bool m_bCurEmptyCard;

	public TeamMgr_InvenPanel()
	{
	}

	public void Init(ClickDelegate LineUp, ClickDelegate Inven, TeamManagementCardDlsplayMgr cardmgr, TeamManagementSceneUI parent)
	{
		this.m_Parent = parent;
		this.LineUpDelegate = LineUp;
		this.InvenDelegate = Inven;
		this.m_CardDisplayMgr = cardmgr;
		((UIButton)((Component)this.m_LineUp_Btn).transform.GetComponent<UIButton>()).ClickDelegate = new ClickDelegate(this.OnLineUPBtn);
		((UIButton)((Component)this.m_Inven_Btn).transform.GetComponent<UIButton>()).ClickDelegate = new ClickDelegate(this.OnInvenBtn);
		this.m_LineUp_Btn.Text = BCommonStringTBL.GetStringG(1008015);
		this.m_Inven_Btn.Text = BCommonStringTBL.GetStringG(1015109);
		((UILabel)((Component)this.m_InventoryCountGroup.transform.Find("Inventorylabel").GetComponent<UILabel>())).text = BCommonStringTBL.GetStringG(1015109);
		this.m_SortBtn.onClick = new UIImageButton.VoidDelegate(this.OnSortBtn);
		this.m_SortBtn.Text = BCommonStringTBL.GetStringG(1017012);
		((UIToggle)((Component)this.m_SortGroup.transform.Find("ClassDefault").GetComponent<UIToggle>())).Text = BCommonStringTBL.GetStringG(1017012);
		((UIToggle)((Component)this.m_SortGroup.transform.Find("ClassHigh").GetComponent<UIToggle>())).Text = BCommonStringTBL.GetStringG(1017013);
		((UIToggle)((Component)this.m_SortGroup.transform.Find("ClassLow").GetComponent<UIToggle>())).Text = BCommonStringTBL.GetStringG(1017014);
		this.m_SortGroup.SetActive(false);
	}

	public void SetType(INVEN_PANEL eType)
	{
		this.m_eType = eType;
		// Any open sort dropdown is closed on each type change.
		this.m_SortGroup.SetActive(false);
		switch (eType)
		{
		case INVEN_PANEL.TYPE_15SLOT_DEFAUT:
			this.m_Top.SetActive(true);
			((Component)this.m_LineUp_Btn).gameObject.SetActive(true);
			((Component)this.m_Inven_Btn).gameObject.SetActive(true);
			this.m_InventoryCountGroup.SetActive(false);
			// When the toggles are shown, line-up is selected by default.
			this.m_LineUp_Btn.value = true;
			this.m_Inven_Btn.value = false;
			this.m_SortBtn.Text = BCommonStringTBL.GetStringG(1017012);
			this.m_eCurSort = INVEN_SORT.DEFAULT;
			break;
		case INVEN_PANEL.TYPE_15SLOT_COUNT:
			this.m_Top.SetActive(true);
			((Component)this.m_LineUp_Btn).gameObject.SetActive(false);
			((Component)this.m_Inven_Btn).gameObject.SetActive(false);
			this.m_InventoryCountGroup.SetActive(true);
			break;
		case INVEN_PANEL.TYPE_15SLOT_UPGRADE:
			this.m_Top.SetActive(true);
			((Component)this.m_LineUp_Btn).gameObject.SetActive(false);
			((Component)this.m_Inven_Btn).gameObject.SetActive(false);
			this.m_InventoryCountGroup.SetActive(false);
			break;
		// Hides the whole header but leaves the states of its children as they were.
		case INVEN_PANEL.TYPE_NONE:
			this.m_Top.SetActive(false);
			break;
		}
	}

	public bool RefreshInven(TEAMMGR_INVENTYPE eType, TEAMMGR_INVEN_CHECK eCheck, bool bEmptyCard = true, uint Kind = 0)
	{
		// Kind is not stored, so refreshes started by a sort use Kind 0.
		this.m_eCurInvenType = eType;
		this.m_eCurInvenCheck = eCheck;
		this.m_bCurEmptyCard = bEmptyCard;
		if (this.m_eType == INVEN_PANEL.TYPE_15SLOT_COUNT)
		{
			// Here the flag means batter: both batter types show the batter count, and both pitcher
			// types show the pitcher count.
			if (eType == TEAMMGR_INVENTYPE.INVENTYPE_BATTER || eType == TEAMMGR_INVENTYPE.INVENTYPE_LINEUP_BATTER)
			{
				this.SetInvenCount(true);
			}
			else
			{
				this.SetInvenCount(false);
			}
		}
		// The grid is marked for reposition whether or not the card manager succeeds, and its
		// result is returned unchanged.
		if (this.m_CardDisplayMgr.RefreshInven(this.m_InvenList, eType, eCheck, bEmptyCard, this.m_eCurSort, false, Kind))
		{
			this.m_InvenList.GetComponent<UIGrid>().repositionNow = true;
			return true;
		}
		this.m_InvenList.GetComponent<UIGrid>().repositionNow = true;
		return false;
	}

	public void SetInvenCount(bool bBatter)
	{
		int num = 0;
		int num2 = 0;
		if (bBatter)
		{
			num = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenBatterLastSlotIndex();
			num2 = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btBatterInvenCount;
		}
		else
		{
			num = GlobalData.GetLevelManager().m_MyTeamPlayerCardManager.GetInvenPitcherLastSlotIndex();
			num2 = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_btPitcherInvenCount;
		}
		// Shown as last slot index over capacity; for example, a last slot index of 12 and a
		// batter inventory count of 30 give "12/30".
		this.m_InventoryCount.text = string.Empty + num.ToString() + "/" + num2.ToString();
	}

	public void OnSortBtn(GameObject go)
	{
		this.m_SortGroup.SetActive(!this.m_SortGroup.activeSelf);
	}

	public void OnClassHigh()
	{
		this.m_SortBtn.Text = BCommonStringTBL.GetStringG(1017013);
		// The sort mode is set before the refresh because RefreshInven reads m_eCurSort; the
		// dropdown then closes and the parent is told of the choice.
		this.m_eCurSort = INVEN_SORT.CLASS_HIGH;
		this.RefreshInven(this.m_eCurInvenType, this.m_eCurInvenCheck, this.m_bCurEmptyCard, 0u);
		this.m_SortGroup.SetActive(false);
		this.m_Parent.OnClassHigh();
	}

	public void OnClassLow()
	{
		this.m_SortBtn.Text = BCommonStringTBL.GetStringG(1017014);
		this.m_eCurSort = INVEN_SORT.CLASS_LOW;
		this.RefreshInven(this.m_eCurInvenType, this.m_eCurInvenCheck, this.m_bCurEmptyCard, 0u);
		this.m_SortGroup.SetActive(false);
		this.m_Parent.OnClassLow();
	}

	public void OnDefault()
	{
		this.m_SortBtn.Text = BCommonStringTBL.GetStringG(1017012);
		this.m_eCurSort = INVEN_SORT.DEFAULT;
		this.RefreshInven(this.m_eCurInvenType, this.m_eCurInvenCheck, this.m_bCurEmptyCard, 0u);
		this.m_SortGroup.SetActive(false);
		this.m_Parent.OnDefault();
	}

	public void OnLineUPBtn()
	{
		// There is no null check, so Init must have supplied this delegate before the toggle is
		// clicked.
		this.LineUpDelegate();
	}

	public void OnInvenBtn()
	{
		this.InvenDelegate();
	}
}
