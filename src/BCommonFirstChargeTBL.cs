/*
 * Parses the first-charge text table from the "AssetBundle_TBL" bundle into BCommonFirstCharge
 * rows keyed by UID, and returns a row by UID or null when there is none. Initialize has to run
 * first; until then every lookup returns null.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using UnityEngine;


public class BCommonFirstChargeTBL : ClassObject
{
	// member data
    private Dictionary<uint, BCommonFirstCharge> m_FirstChargeList;

    public BCommonFirstChargeTBL()
    {
        m_FirstChargeList = new Dictionary<uint, BCommonFirstCharge>();
    }

    ~BCommonFirstChargeTBL()
    {
    }

    // methods
    override public int GetClassType()
    {
        return (int)CLASS_OBJECT.eCO_BCOMMON_CHARGE_TBL;
    }

    bool LoadData(string tblName)
    {
        TextAsset textAsset = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;

        if (null == textAsset)
        {
            Debug.LogError(" BCommonChargeTBL LoadData Resource Error!! : " + tblName);

            return false;
        }

        MemoryStream ms = new MemoryStream(textAsset.bytes);
        StreamReader reader = new StreamReader(ms, Encoding.UTF8);

        string fileData = null;
        while (reader.EndOfStream != true)
        {
            fileData = reader.ReadLine();
            string[] dataArray = fileData.Split(new char[] { ',' });

            BCommonFirstCharge data = new BCommonFirstCharge();
            // Init allocates the two five-slot image arrays; without it the loops below would
            // write into a null array.
            data.Init();
            int dataIndex = 0;

            // A row holds 18 fields in this order: UID, five event popup images, the charge ID,
            // five charge popup images, then the title string ID and five bonus integers.
            data.m_UID = uint.Parse(dataArray[dataIndex++]);								// UID
            for (int iLoop = 0; iLoop < 5; iLoop++)
            {
                data.m_szEventPopupImg[iLoop] = dataArray[dataIndex++];				        // EventPopup
            }
			data.m_CommonChargeID = uint.Parse(dataArray[dataIndex++]);
            for (int iLoop = 0; iLoop < 5; iLoop++)
            {
                data.m_szChargePopupImg[iLoop] = dataArray[dataIndex++];
            }
            data.m_PopupTitleStringID   = int.Parse(dataArray[dataIndex++]);
			data.m_BonusType			= int.Parse(dataArray[dataIndex++]);
			data.m_nChargeStarBonus		= int.Parse(dataArray[dataIndex++]);
			data.m_nChargeGoldBonus		= int.Parse(dataArray[dataIndex++]);
			data.m_nChargeItemBonus		= int.Parse(dataArray[dataIndex++]);
			data.m_nChargeItemBonusValue= int.Parse(dataArray[dataIndex++]);

            // A repeated UID makes Add throw and ends the load.
            m_FirstChargeList.Add(data.m_UID, data);
        }

        Debug.LogWarning("-BCommonFirstChargeTBL Data " + m_FirstChargeList.Count + " Loaded!!");

        reader.Close();
        ms.Close();

        return true;
    }

    public bool Initialize(string tblName)
    {
        return LoadData(tblName);
    }

	public BCommonFirstCharge GetFirstChargeDataByUID(uint UID)
	{
		BCommonFirstCharge outdata = null;
		
		// TryGetValue sets outdata to null on a miss, so the explicit null return below gives the
		// same value.
		if (m_FirstChargeList.TryGetValue(UID, out outdata))
		{
			return outdata;
		}

		return null;
	}
}
