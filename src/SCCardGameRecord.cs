/// <summary>
/// Plain per-card result records; the pitcher variant adds a stamina byte.
/// </summary>
public class CardGameRecordBatter
{
    public int nCardUID;
    public byte btResultValue;
};

public class CardGameRecordPitcher : CardGameRecordBatter
{
    public byte btStamina;
};
