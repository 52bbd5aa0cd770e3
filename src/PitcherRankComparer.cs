/// <summary>
/// Defines one IComparer&lt;PlayerCard&gt; per pitching category for ranking player cards. Most
/// comparers call CompareTo on b's value with a's, placing the larger figure first. The ERA and
/// WHIP comparers compare a with b instead, so the smallest value ranks first. Counters come from
/// GetTotalRecordValue with a PLAYERCARD_RECORD key, while ERA and WHIP are read through the object
/// GetTotalRecord returns. None of the comparers keep state between calls.
/// </summary>
public class PitcherInningRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherInningRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Innings are ranked through the OUTS counter rather than an innings figure, so a card
        // with 30 outs sorts ahead of one with 27.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.OUTS));
    }
}

public class PitcherERARankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherERARankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Operands are in natural order here: an ERA of 2.50 for a against 3.10 for b gives a
        // negative result, so the lower ERA ranks first.
        return a.GetTotalRecord().GetERA().CompareTo(b.GetTotalRecord().GetERA());
    }
}

public class PitcherWinRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherWinRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.WIN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.WIN));
    }
}

public class PitcherLoseRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherLoseRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Descending like the counting stats, so the card with the most losses appears first.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.LOSE));
    }
}

public class PitcherCGRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherCGRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.CG).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.CG));
    }
}

public class PitcherSHORankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherSHORankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.SHO).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SHO));
    }
}

public class PitcherSaveRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherSaveRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // The SAVE and HOLD comparers follow the same descending pattern on their own counters.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.SAVE));
    }
}

public class PitcherHoldRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherHoldRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOLD));
    }
}

public class PitcherSORankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherSORankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS));
    }
}

public class PitcherBBRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherBBRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // P_BALLS, and P_RUNS below, also sort highest first, so the largest count ranks on top.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_BALLS));
    }
}

public class PitcherRunsRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherRunsRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.P_RUNS));
    }
}

public class PitcherQSRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherQSRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.QS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.QS));
    }
}

public class PitcherWHIPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherWHIPRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Ascending like ERA: a WHIP of 1.05 against 1.30 returns a negative result and places the
        // 1.05 card first.
        return a.GetTotalRecord().GetWHIP().CompareTo(b.GetTotalRecord().GetWHIP());
    }
}

public class PitcherReliefManRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public PitcherReliefManRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Uses the RELEIF_POINT counter, highest first. Ties return 0.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RELEIF_POINT));
    }
}
