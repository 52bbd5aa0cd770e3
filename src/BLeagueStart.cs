/// <summary>
/// One row of BLeagueStartTBL: the row index and up to three reward items with their counts, in
/// the table's column order.
/// </summary>
public class BLeagueStart
{
	public uint m_Index;
	public uint m_RewardItemID1;
	public uint m_RewardItemCount1;
	public uint m_RewardItemID2;
	public uint m_RewardItemCount2;
	public uint m_RewardItemID3;
	public uint m_RewardItemCount3;
}
