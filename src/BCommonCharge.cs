public class BCommonCharge
{
    public uint m_UID;
    public uint m_Name;
    public byte m_Type;
	/// <summary>
	/// Float, unlike the integer gold cost.
	/// </summary>
	public float m_StarCost;						//실제 과금 금액

	public int m_Star;						//지급되는 별
	public int m_StarBonus;                 //지급되는 별의 보너스 표시용

    public int m_GoldCost;						//실제 과금 금액

    public int m_Gold;						//지급되는 골드
    public int m_GoldBonus;                //지급되는 골드의 보너스 표시용

    public byte m_Market;
    public byte m_Prize;

    public string m_PID;         

    public string m_ProductName;
}
