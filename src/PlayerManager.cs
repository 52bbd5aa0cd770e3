/*
 * Keeps a list of Player entries created by AddPlayer and searches it linearly by server ID or
 * main role, returning the first match or null. CheckGameRole passes only when no player has
 * eGR_NONE and exactly one batter and one pitcher are assigned.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerManager
{
	protected	List<Player>		m_PlayerList;

	public	PlayerManager()
	{
		m_PlayerList = new List<Player>();
	}
	~PlayerManager()
	{
		m_PlayerList = null;
	}

	public	bool		Initialize()
	{

			return true;
	}
	
	public	void		AddPlayer(uint ServerID, MAIN_ROLE eMainRole)
	{
		Player	pPlayer = new Player();
		pPlayer.m_ServerID = ServerID;
		pPlayer.m_eMainRole = eMainRole;
		m_PlayerList.Add(pPlayer);		
	}
	public	Player		FindPlayer(uint ID)
	{
		foreach( Player player in m_PlayerList )
		{
			if(player.m_ServerID == ID)
				return player;
		}

		return null;
	}

	public	Player		FindPlayer(MAIN_ROLE eRole)
	{
		foreach( Player player in m_PlayerList )
		{
			if( player.m_eMainRole == eRole)
				return player;
		}

		return null;
	}

	public bool	CheckGameRole()
	{
		int		iCount = 0;
		int		iCheckCt = 0;
		int		iCheckPi = 0;

		foreach( Player player in m_PlayerList )
		{
			if(player.m_eGameRole == GAME_ROLE.eGR_NONE) 
				iCount++;
			if(player.m_eGameRole == GAME_ROLE.eGR_BATTER) 
				iCheckCt++;
			if(player.m_eGameRole == GAME_ROLE.eGR_PITCHER) 
				iCheckPi++;			
		}

		// Roles other than none, batter or pitcher are not counted. So a batter, a pitcher and one
		// player with another role still pass.
		if(iCount == 0 && iCheckCt == 1 && iCheckPi == 1)
		{
			return true;
		}
		return false;
	}

	public void Clear()
	{
		m_PlayerList.Clear();
	}
};
