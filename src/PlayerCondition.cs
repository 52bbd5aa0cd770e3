/*
 * Holds a current and a previous integer condition value, both starting at zero.
 */
using UnityEngine;

public class PlayerCondition
{
    public int m_Currnt = 0;
    public int m_Before = 0;

    public PlayerCondition()
    {
    }
}
