/*
 * Holds one integer position, which starts at -1 until a value is set.
 */
using UnityEngine;

public class PlayerPosition
{
	public int m_Position = -1;

	public PlayerPosition()
	{
	}
}
