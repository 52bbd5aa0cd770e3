/*
 * Shows a single award winner: AttachUI instantiates the one-player group under the scene's
 * Anchor, caches its title label and binds the AwardPlayer panel named Player. SetPlayerAward then
 * reveals and fills that panel and picks its background from the team's league.
 */
using UnityEngine;

public class LeagueAwardOnePlayerUI
{
	private	GameObject	m_AwardOnePlayerGroup	= null;
	private UILabel		m_AwardPlayerTitle		= null;
	
	private AwardPlayer m_Player = new AwardPlayer();
	
	
	public void AttachUI()
	{
		m_AwardOnePlayerGroup = Object.Instantiate(Resources.Load("UI/CYVERA/AwardOnePlayerGroup")) as GameObject;
		m_AwardOnePlayerGroup.transform.parent 		= GameObject.Find("Anchor").transform;
		m_AwardOnePlayerGroup.transform.localScale 	= Vector3.one;
		
		m_AwardPlayerTitle = m_AwardOnePlayerGroup.transform.FindChild("AwardTitle").GetComponent<UILabel>();
		
		m_Player.AttachUI("Player");
	}
	
	
	public void SetShowGroup(bool show)
	{
		m_AwardOnePlayerGroup.SetActive(show);
	}
	
	
	public void SetTitle(string text)
	{
		m_AwardPlayerTitle.text = text;
	}
	
	public void SetPlayerAward(PlayerAwardRecord rc)
	{
		m_Player.m_Root.SetActive(true);
		m_Player.SetPlayerAwardInfo(m_Player, rc);
		
		m_Player.SetSeriesType(Utility.GetLeague(rc.m_teamUID) == TEAM_LEAGUE.AL);
	}
}
