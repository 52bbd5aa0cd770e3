/*
 * Shows one award with two winners side by side. AttachUI instantiates the group under Anchor and
 * binds the ALPlayer and NLPlayer panels. SetDoublePlayerAward reveals both panels and fills each
 * from its own record, first AL then NL.
 */
using UnityEngine;

public class LeagueAwardTwoPlayerUI
{
	private	GameObject	m_AwardTwoPlayerGroup	= null;
	private UILabel		m_AwardPlayerTitle		= null;
	
	private AwardPlayer m_ALPlayer = new AwardPlayer();
	private AwardPlayer m_NLPlayer = new AwardPlayer();

	
	public void AttachUI()
	{
		m_AwardTwoPlayerGroup = Object.Instantiate(Resources.Load("UI/CYVERA/AwardTwoPlayerGroup")) as GameObject;
		m_AwardTwoPlayerGroup.transform.parent 		= GameObject.Find("Anchor").transform;
		m_AwardTwoPlayerGroup.transform.localScale 	= Vector3.one;
		
		m_AwardPlayerTitle = m_AwardTwoPlayerGroup.transform.FindChild("AwardTitle").GetComponent<UILabel>();
		
		// Both panels are found globally by name, so they must be active in the scene once the
		// group is instantiated.
		m_ALPlayer.AttachUI("ALPlayer");
		m_NLPlayer.AttachUI("NLPlayer");
	}
	
	
	public void SetShowGroup(bool show)
	{
		m_AwardTwoPlayerGroup.SetActive(show);
	}
	
	
	public void SetTitle(string text)
	{
		m_AwardPlayerTitle.text = text;
	}
	
	public void SetDoublePlayerAward(PlayerAwardRecord al, PlayerAwardRecord nl)
	{
		m_ALPlayer.m_Root.SetActive(true);
		m_NLPlayer.m_Root.SetActive(true);
		
		m_ALPlayer.SetPlayerAwardInfo(m_ALPlayer, al);
		m_NLPlayer.SetPlayerAwardInfo(m_NLPlayer, nl);
	}
}
