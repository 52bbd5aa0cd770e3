/*
 * Holds one row of the first-charge table. Init must be called before the two image arrays are
 * used, because the constructor leaves them null.
 */
using System;

public class BCommonFirstCharge
{
    public UInt32 m_UID;
    public string[] m_szEventPopupImg;
    public UInt32 m_CommonChargeID;
    public string[] m_szChargePopupImg;
    public int m_PopupTitleStringID;
    public int m_BonusType;
    public int m_nChargeStarBonus;
    public int m_nChargeGoldBonus;
    public int m_nChargeItemBonus;
    public int m_nChargeItemBonusValue;

    public BCommonFirstCharge()
	{
}

    public void Init()
    {
        m_szEventPopupImg = new string[5];
        m_szChargePopupImg = new string[5];
    }
};
