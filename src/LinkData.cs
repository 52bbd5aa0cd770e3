/*
 * Keeps an AIPlayer reference on a game object so it can be set and read back later.
 */
using UnityEngine;

public class LinkData : MonoBehaviour
{
    AIPlayer m_AIPlayer;

    public void SetAIPlayer( AIPlayer aiPlayer )
    {
        m_AIPlayer = aiPlayer;
    }

    public AIPlayer GetAIPlayer()
    {
        return m_AIPlayer;
    }
}
