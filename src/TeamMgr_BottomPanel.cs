/*
 * Builds and drives the bottom strip of the team management screen: six menu buttons made from one
 * prefab, plus a home button, a help button, a team-deck image and an explanation label. Init must
 * run first. It fills m_Btn, finds the home, help and team-deck objects by name, and wires each
 * menu button to a handler that plays a click sound and asks m_Parent to change scene. Afterwards
 * the parent calls SetType to swap between the button list and the explanation text, and calls
 * SetSelectItemMove or SetNewTag to mark single buttons.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class TeamMgr_BottomPanel : MonoBehaviour
{
	public TeamManagementSceneUI m_Parent;

	public GameObject m_BtnList;

	/// <summary>
	/// Slots are null until Init fills them. SetSelectItemMove and SetNewTag index this array by
	/// casting a TEAMMGR_SCENE, so they reach the intended button only if that enum value equals
	/// the slot Init wired for the scene; a value outside 0 to 5 throws.
	/// </summary>
	public GameObject[] m_Btn = new GameObject[6];

	public GameObject m_HelpBtn;

	public GameObject m_HomeBtn;

	public GameObject m_TeamDeckImage;

	public UILabel m_Explain;

	public UIGrid m_Grid;

	public TeamMgr_BottomPanel()
	{
	}

	public void Init(TeamManagementSceneUI parent)
	{
		this.m_Parent = parent;
		for (int i = 0; i < this.m_Btn.Length; i++)
		{
			this.m_Btn[i] = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/MainBtn")) as GameObject;
			this.m_Btn[i].transform.parent = this.m_BtnList.transform;
			// Assigning transform.parent keeps the world scale, so the local scale is reset to
			// keep the button at prefab size under the list.
			this.m_Btn[i].transform.localScale = Vector3.one;
			this.m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
		}
		// These replace any references set in the inspector. GameObject.Find only returns active
		// objects, so HomeBtn and HelpBtn must be active when Init runs, or the following lines
		// throw.
		this.m_HomeBtn = GameObject.Find("HomeBtn");
		this.m_HelpBtn = GameObject.Find("HelpBtn");
		this.m_HomeBtn.GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnHomeBtn);
		this.m_HelpBtn.GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnHelpBtn);
		this.m_HomeBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		// The home button's look depends on whether the previous scene was the main menu; SetType
		// repeats this check for the team deck subscene.
		Utility.ChangeHomeBtn(this.m_HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
		// Slot layout: 0 line-up, 1 entry, 2 mix, 3 enchant, 4 upgrade, 5 inventory.
		this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnLineUpBtn);
		this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1015123));
		this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnEntryBtn);
		this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1015124));
		this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnEnchantBtn);
		this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1015125));
		this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnUpgradeBtn);
		this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1015126));
		this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnMixBtn);
		this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1015127));
		this.m_Btn[5].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnInventoryBtn);
		this.m_Btn[5].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1003013));
		TEAMMGR_SCENE teammanagementJumpType = GlobalData.GetLevelManager().GetTeammanagementJumpType();
		// Arriving with the inventory jump type starts with the inventory button selected; any
		// other jump type starts on line-up.
		if (teammanagementJumpType == TEAMMGR_SCENE.TEAMMGR_INVENTORY)
		{
			this.m_Btn[5].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
		}
		else
		{
			this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
		}
		this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetNewTag(true);
		// Both are hidden here. SetType shows the image again only for the team deck subscene, and
		// shows the label only when bShow is false.
		this.m_TeamDeckImage = GameObject.Find("TeamDeckImageBtn");
		this.m_TeamDeckImage.SetActive(false);
		this.m_Explain.gameObject.SetActive(false);
	}

	private void OnLineUpBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_LINEUP, false);
	}

	private void OnMixBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_MIX, false);
	}

	private void OnInventoryBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_INVENTORY, false);
	}

	private void OnEnchantBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_ENCHANT, false);
	}

	private void OnEntryBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_ENTRY, false);
	}

	private void OnUpgradeBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		this.m_Parent.ChangeScene(TEAMMGR_SCENE.TEAMMGR_UPGRADE, false);
	}

	private void OnHomeBtn(GameObject go)
	{
		this.m_Parent.OnHomeBtn();
	}

	public void SetSelectItemMove(TEAMMGR_SCENE eScene)
	{
		this.m_Btn[(int)eScene].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
	}

	public void SetString(string str)
	{
		this.m_Explain.text = str;
	}

	public void SetType(TEAMMGR_SUBSCENE eScene, bool bShow)
	{
		// With bShow true the button list and help button show and the explanation is hidden;
		// false does the opposite. The team deck image is hidden first so that only the TEAM_DECK
		// case turns it back on.
		this.m_BtnList.SetActive(bShow);
		this.m_HelpBtn.SetActive(bShow);
		this.m_TeamDeckImage.SetActive(false);
		this.m_Explain.gameObject.SetActive(!bShow);
		// A subscene without a case keeps whatever text the label already had.
		switch (eScene)
		{
		case TEAMMGR_SUBSCENE.INVENTORY_ALL:
			this.m_Explain.text = BCommonStringTBL.GetStringG(1015111);
			break;
		case TEAMMGR_SUBSCENE.MIX:
			this.m_Explain.text = BCommonStringTBL.GetStringG(1017032);
			break;
		case TEAMMGR_SUBSCENE.ENCHANT_MAT:
			this.m_Explain.text = BCommonStringTBL.GetStringG(1017046);
			break;
		case TEAMMGR_SUBSCENE.UPGRADE:
			this.m_Explain.text = BCommonStringTBL.GetStringG(1017026);
			break;
		case TEAMMGR_SUBSCENE.TEAM_DECK:
			this.m_TeamDeckImage.SetActive(true);
			this.m_Explain.text = string.Empty;
			break;
		}
		// Outside the team deck subscene the home button is forced to its false variant.
		if (eScene != TEAMMGR_SUBSCENE.TEAM_DECK)
		{
			Utility.ChangeHomeBtn(this.m_HomeBtn, false);
		}
		else
		{
			Utility.ChangeHomeBtn(this.m_HomeBtn, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
		}
	}

	public void SetHomeBtn(bool bShow)
	{
		this.m_HomeBtn.SetActive(bShow);
	}

	private void OnHelpBtn(GameObject go)
	{
		GlobalData.GetTutorialManager().ActiveHelpMenuPopup();
	}

	public void SetNewTag(TEAMMGR_SCENE eScene, bool bShow)
	{
		this.m_Btn[(int)eScene].GetComponent<UIDragPanelContents_Btn>().SetNewTag(bShow);
	}
}
