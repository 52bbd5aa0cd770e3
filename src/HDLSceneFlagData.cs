/*
 * Holds a foul flag that starts false, SetFlagFoul raises, and ResetBallbyBallFlag clears for the
 * next ball.
 */
using UnityEngine;

public class HDLSceneFlagData {
    bool m_bBallByBallFlag_Foul;

    public HDLSceneFlagData()
    {

    }

    public void ResetBallbyBallFlag()
    {
        m_bBallByBallFlag_Foul = false;
    }

    public bool IsFlagFoul()
    {
        return m_bBallByBallFlag_Foul;
    }

    public void SetFlagFoul()
    {
        m_bBallByBallFlag_Foul = true;
    }
}
