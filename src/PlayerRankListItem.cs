/*
 * Holds the scene objects of one player leaderboard row: group, board, rank, team logo, name and
 * eight stat cells.
 */
using UnityEngine;

public class PlayerRankListItem
{
	public GameObject m_Group;
	public GameObject m_Board;
	public GameObject m_Rank;

	public GameObject m_TeamLogo;
	public GameObject m_Name;

	public GameObject m_Record1;
	public GameObject m_Record2;
	public GameObject m_Record3;
	public GameObject m_Record4;
	public GameObject m_Record5;
	public GameObject m_Record6;
	public GameObject m_Record7;
	public GameObject m_Record8;
}
