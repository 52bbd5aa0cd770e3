/*
 * Orders AI players ascending by the number of holds recorded today on their player card.
 */
using System;
using System.Collections.Generic;

public class PitcherHoldOrder : IComparer<AIPlayer>
{
    public int Compare(AIPlayer a, AIPlayer b)
    {
        return
            a.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(
            b.m_AIPlayerData.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.HOLD));
    }
}
