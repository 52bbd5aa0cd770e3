/*
 * Holds maximum, current and previous stamina as floats, all starting at zero.
 */
using UnityEngine;

public class PlayerStamina
{
	public float m_max = 0;
	public float m_Current = 0;
	public float m_Before = 0;

	public PlayerStamina()
	{
	}
}
