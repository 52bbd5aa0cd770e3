/*
 * MonoBehaviour that holds a PlayerCardDisplay reference, set by SetPlayerCardInfo and returned
 * unchanged.
 */
using UnityEngine;

// 선수 이미지 링크용 데이터
// CardLinkData 
public class PlayerCardLinkData : MonoBehaviour
{
	private PlayerCardDisplay		m_PlayerCardInfo;
	
	public void		SetPlayerCardInfo( PlayerCardDisplay info )
	{
		m_PlayerCardInfo = info;
	}
	public PlayerCardDisplay	GetPlayerPlayerCardDisplay()
	{
		return m_PlayerCardInfo;
	}
}
