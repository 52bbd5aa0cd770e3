/*
 * Shows the end-of-league notice for the league result scene. AttachUI stores the scene manager,
 * instantiates the group under Anchor and picks the description by whether every league has ended.
 * It then wires the confirm button, which calls the manager's OnExitButton. AttachUI must precede
 * SetShowGroup and SetTitle, which use the cached objects.
 */
using UnityEngine;

public class LeagueEndUI
{
	private LeagueResultSceneManager	m_Manager			= null;
	private BCommonStringTBL			m_CommonStringTBL	= null;
	private	GameObject					m_LeagueEndGroup	= null;
	private UILabel						m_Title				= null;
	private UILabel						m_Desc				= null;
	
	public void AttachUI(LeagueResultSceneManager mgr)
	{
		m_Manager = mgr;
		m_CommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL) as BCommonStringTBL;
		m_LeagueEndGroup = Object.Instantiate(Resources.Load("UI/CYVERA/LeagueEndGroup")) as GameObject;
		m_LeagueEndGroup.transform.parent = GameObject.Find("Anchor").transform;
		m_LeagueEndGroup.transform.localScale = Vector3.one;
		
		m_Title = m_LeagueEndGroup.transform.FindChild("Title").GetComponent<UILabel>();
		m_Desc = m_LeagueEndGroup.transform.FindChild("Desc").GetComponent<UILabel>();
		
		// The flag is read once at attach time, so a later change does not update the text.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_LeagueData.m_AllLeagueEnd)
		{
			m_Desc.text = m_CommonStringTBL.GetString(1012034);
		}
		else
		{
			m_Desc.text = m_CommonStringTBL.GetString(1012031);
		}
		
		
		m_LeagueEndGroup.transform.FindChild("ConfirmBtn").GetComponent<UIImageButton>().Text = m_CommonStringTBL.GetString(1015121);
		m_LeagueEndGroup.transform.FindChild("ConfirmBtn").GetComponent<UIImageButton>().onClick = OnConfirmBtn;
	}
	
	
	public void SetShowGroup(bool show)
	{
		m_LeagueEndGroup.SetActive(show);
	}
	
	
	public void SetTitle(string text)
	{
		m_Title.text = text;
	}
	
	
	
	public void OnConfirmBtn(GameObject go)
	{
		m_Manager.OnExitButton();
	}
	
}
