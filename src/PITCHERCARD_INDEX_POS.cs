/// <summary>
/// Index of an equipped pitcher card; PIP_ENDIDX is the last of the eleven pitcher slots (the
/// closer).
/// </summary>
public enum PITCHERCARD_INDEX_POS
{
	PIP_ENDIDX = (int)PITCHER_POSITION_SLOT.ePPS_CP1
}
