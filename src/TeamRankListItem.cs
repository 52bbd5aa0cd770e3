/*
 * Holds the scene objects of one team standings row: group, board, rank, name, logo and six record
 * cells.
 */
using UnityEngine;

public class TeamRankListItem
{
	public GameObject m_Group;
	public GameObject m_Board;
	public GameObject m_Rank;
	public GameObject m_Name;
	public GameObject m_Logo;
	public GameObject m_Record1;
	public GameObject m_Record2;
	public GameObject m_Record3;
	public GameObject m_Record4;
	public GameObject m_Record5;
	public GameObject m_Record6;
}
