/// <summary>
/// Defines one IComparer&lt;PlayerCard&gt; per batting category so a list of player cards can be
/// ranked by that stat. Each Compare reads the same figure from both cards and calls CompareTo on
/// b's value with a's value. That reverses natural order, so every comparer here puts the larger
/// value first. Counting stats come from GetTotalRecordValue with a PLAYERCARD_RECORD key. AVG,
/// Balls, Hits, SLG, OBP and OPS come from methods on the object GetTotalRecord returns. The
/// comparers hold no state, so one instance can be reused across sorts.
/// </summary>
public class BatterAVGRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterAVGRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Swapped operands give a descending result: with a at .300 and b at .250,
        // .250.CompareTo(.300) is negative, so a sorts ahead of b. Equal values return 0, which
        // leaves their relative order to the sort algorithm.
        return b.GetTotalRecord().GetAVG().CompareTo(a.GetTotalRecord().GetAVG());
    }
}

public class BatterBatsRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterBatsRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Ranks by the BATS counter from the card's total record, highest first.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.BATS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.BATS));
    }
}

public class BatterRBIRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterRBIRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.RBI).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RBI));
    }
}

public class BatterRunsRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterRunsRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.RUNS));
    }
}

public class BatterHRRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterHRRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Same descending pattern on the HOMERUN counter: a card with 12 against one with 8 yields
        // a negative result and is placed first.
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HOMERUN));
    }
}

public class BatterSBRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterSBRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS));
    }
}

public class Batter1BRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public Batter1BRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT1));
    }
}

public class Batter2BRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public Batter2BRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT2));
    }
}

public class Batter3BRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public Batter3BRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3).CompareTo(a.GetTotalRecordValue(PLAYERCARD_RECORD.HIT3));
    }
}


public class BatterBBRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterBBRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // Reads GetBalls from the total record object rather than a PLAYERCARD_RECORD counter,
        // still ordering highest first.
        return b.GetTotalRecord().GetBalls().CompareTo(a.GetTotalRecord().GetBalls());
    }
}

public class BatterHitRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterHitRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecord().GetHits().CompareTo(a.GetTotalRecord().GetHits());
    }
}

public class BatterSLGRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterSLGRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        // SLG, OBP and OPS are compared exactly as the record object returns them, so whatever
        // rounding or empty-record handling those methods apply decides ties and order.
        return b.GetTotalRecord().GetSLG().CompareTo(a.GetTotalRecord().GetSLG());
    }
}

public class BatterOBPRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterOBPRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecord().GetOBP().CompareTo(a.GetTotalRecord().GetOBP());
    }
}

public class BatterOPSRankComparer : System.Collections.Generic.IComparer<PlayerCard>
{
    public BatterOPSRankComparer()
    {
    }

    public int Compare(PlayerCard a, PlayerCard b)
    {
        return b.GetTotalRecord().GetOPS().CompareTo(a.GetTotalRecord().GetOPS());
    }
}
