/*
 * Holds GameObject references for one match display: the ground, each side's pitcher, logo, score
 * and win icon, and draw, colon and versus icons.
 */
using UnityEngine;

public class MatchInfo
{
	public GameObject m_Group;
	public GameObject m_GroundName;
	public GameObject m_HomePitcherName;
	public GameObject m_HomeTeamLogo;
	public GameObject m_HomeTeamScore;
	public GameObject m_HomeWinIcon;
	public GameObject m_AwayPitcherName;
	public GameObject m_AwayTeamLogo;
	public GameObject m_AwayTeamScore;
	public GameObject m_AwayWinIcon;
	public GameObject m_DrowIcon;
	public GameObject m_ScoreColon;
	public GameObject m_VSIcon;
}
