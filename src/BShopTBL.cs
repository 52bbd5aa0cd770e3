/*
 * Loads the shop product table from a comma-separated text asset into a dictionary keyed by
 * product UID and serves it to the shop UI. Initialize must run first. LoadShopData parses each
 * line into a ShopProductInfo and raises the IsPopular flag when any row is marked popular.
 * GetList filters open products by category, or by the popular mark when the category is 0, and
 * sorts them with OrderComparer. The static helpers either fetch the registered table through the
 * global level manager or map a product's icon fields to texture and sprite names.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// 상점 데이터를 리턴한다.
/// </summary>
public class ShopProductInfo
{
    public UInt32 UID;
    public Byte Category;
    public UInt32 ProductName;
    public Byte BuyMethod;
    public Int16 nProductCount;

    public String ProductIcon;
    /// <summary>
    /// Three tiers per product. Index i in ItemNum, nPriceGold and nPriceCash describes the same
    /// tier.
    /// </summary>
    public Int32[] ItemNum = new Int32[3];
	public Int32[] nPriceGold = new Int32[3];
	public Int32[] nPriceCash = new Int32[3];
    public E_SHOP_BONUS_TYPE[] eBonusType = new E_SHOP_BONUS_TYPE[3];
    public UInt32[] BonusString = new UInt32[3];
    public Int32[] nBonusItem = new Int32[3];
    public Int32[] nBonusItemCount = new Int32[3];
    public Int32[] nBonusMileage = new Int32[3];

    public Byte SaleIcon;
    public UInt32[] SaleIconString = new UInt32[2];

    public Byte LimitedIcon;
    public UInt32[] LimitedString = new UInt32[2];

    public Byte NewIcon;
    public UInt32 ProductDesc;
    public Boolean IsOpen;

    /// <summary>
    /// Raw popular mark. GetList's category 0 accepts only the value 1, while the loader's
    /// IsPopular flag reacts to any value of 1 or more.
    /// </summary>
    public Byte isPopular;
    /// <summary>
    /// Sort key for GetList, ascending. As a byte it ranges from 0 to 255.
    /// </summary>
    public Byte OrderValue;

    public Int32 nDestPick;
    public Int32 ItemUID;
    public Int32 InvenCheckType;
    public Int32[] nPointSale = new Int32[3];
    public Int32[] nCashSale = new Int32[3];
    public Int32 nPackagePrice;
    public Int32 nSubTitle;
}

//OrderValue에 따른 리스트 정리를 위한 Comparer
class OrderComparer : IComparer<ShopProductInfo>
{
    /// <summary>
    /// Orders ascending by OrderValue, so a product with 2 sorts before one with 5. Equal values
    /// compare as 0, which leaves their relative order to List.Sort, and that sort does not keep
    /// input order for ties.
    /// </summary>
    public int Compare(ShopProductInfo x, ShopProductInfo y)
    {      
        if (x.OrderValue < y.OrderValue)
        {
            return -1;
        }
        else if (x.OrderValue > y.OrderValue)
        {
            return 1;
        }
        else
        {
            return 0;
        }
    }
}

public class BShopTBL : ClassObject
{
    Dictionary<uint, ShopProductInfo> m_dicShopDataList;
    /// <summary>
    /// Starts false. LoadShopData sets it true when any row has isPopular of 1 or more, and nothing
    /// in this class sets it back to false.
    /// </summary>
    public Boolean IsPopular = new Boolean();
	
	public BShopTBL()
	{
        m_dicShopDataList = new Dictionary<uint, ShopProductInfo>();
	}

    ~BShopTBL()
    {
        m_dicShopDataList = null;
    }

	// TABALE Geometry를 정의할때, ClassObject의 virtual 함수를 정의해야 한다.
    public override int GetClassType() { return (int)TBL_NAME.eTN_SHOP_TBL; }

	public bool			Initialize( string tblName )				{ return LoadShopData(tblName); }


    /// <summary>
    /// Walks every loaded product, keeps only open ones, then matches on category. Category 0
    /// selects products whose isPopular is exactly 1 rather than a stored category. Dictionary
    /// enumeration order carries no meaning, so the sort by OrderValue is what fixes the displayed
    /// order. A new list is built on each call, but it holds the table's own ShopProductInfo
    /// objects.
    /// </summary>
    public List<ShopProductInfo> GetList(byte btCategory)
    {
        List<ShopProductInfo> ShopList = new List<ShopProductInfo>();

        foreach (KeyValuePair<uint, ShopProductInfo> kvp in m_dicShopDataList)
        {
            bool bIsAdd = false;

            if (kvp.Value.IsOpen == true)
            {
                if (btCategory == 0)
                {
                    if (kvp.Value.isPopular == 1)
                    {
                        bIsAdd = true;
                    }
                }
                else if (kvp.Value.Category == btCategory)
                {
                    bIsAdd = true;
                }
            }                        
            
            if (bIsAdd == true)
            {
                ShopList.Add(kvp.Value);
            }            
        }

        //listview에 추가되기 전에 OrderValue기준으로 정리
        ShopList.Sort(new OrderComparer());

        return ShopList;
    }

	//public
	public bool GetShopData(UInt32 UID, out ShopProductInfo pData)
	{
        // pData is null when UID is missing, so check the bool first.
        if (m_dicShopDataList.TryGetValue(UID, out pData))
		{
			return true;
		}
        
		return false;
	}

	//private
    private bool LoadShopData(string tblName) // 획드를 불러들인다.
	{
        // A missing asset is logged and returns false before any stream is opened, leaving the
        // dictionary empty.
        TextAsset TexTable = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (TexTable == null)
        {
            Debug.LogError(" BShopTBL LoadData Resource Error!! : " + tblName);
            return false;
        }

        MemoryStream ms = new MemoryStream(TexTable.bytes);
        StreamReader st = new StreamReader(ms, System.Text.Encoding.UTF8);

        string line = null;
		// Each line is one product with 57 comma-separated cells, consumed in a fixed order
		// through nIndex. A shorter line, a blank line or a non-numeric cell in a numeric column
		// throws from Parse or the array index rather than being skipped.
		while (!st.EndOfStream)
		{
			line = st.ReadLine();
			string[] strTok = line.Split(',');

            int nIndex = 0;
            ShopProductInfo data = new ShopProductInfo();
            data.UID = uint.Parse(strTok[nIndex++]);
            data.Category = byte.Parse(strTok[nIndex++]);
            data.ProductName = uint.Parse(strTok[nIndex++]);
            data.BuyMethod = byte.Parse(strTok[nIndex++]);
            data.nProductCount = short.Parse(strTok[nIndex++]);

            
            // Cells 6 to 14 hold three tiers of item count, gold price and cash price, interleaved
            // per tier.
            for (int i = 0; i < 3; ++i)
            {
                data.ItemNum[i] = int.Parse(strTok[nIndex++]);
				data.nPriceGold[i] = int.Parse(strTok[nIndex++]);
                data.nPriceCash[i] = int.Parse(strTok[nIndex++]);
            }

            // Cells 15 to 26 hold, for each bonus tier, the type, item, item count and string ID
            // in that order. This differs from the field declaration order, so keep this read
            // order when editing the table.
            for (int i = 0; i < 3; ++i)
            {
                data.eBonusType[i] = (E_SHOP_BONUS_TYPE)uint.Parse(strTok[nIndex++]);
                data.nBonusItem[i] = int.Parse(strTok[nIndex++]);
                data.nBonusItemCount[i] = int.Parse(strTok[nIndex++]);
                data.BonusString[i] = uint.Parse(strTok[nIndex++]);
            }

            data.SaleIcon = byte.Parse(strTok[nIndex++]);
            for (int i = 0; i < 2; ++i)
            {
                data.SaleIconString[i] = uint.Parse(strTok[nIndex++]);
            }

            data.LimitedIcon = byte.Parse(strTok[nIndex++]);
            for (int i = 0; i < 2; ++i)
            {
                data.LimitedString[i] = uint.Parse(strTok[nIndex++]);
            }

            data.NewIcon = byte.Parse(strTok[nIndex++]);
            data.ProductDesc = uint.Parse(strTok[nIndex++]);

            data.ProductIcon = strTok[nIndex++];

            // Only the value 1 opens the product. 0 or any other number leaves it closed and
            // hidden from GetList.
            data.IsOpen = (byte.Parse(strTok[nIndex++]) == 1) ? true : false;

            data.isPopular = byte.Parse(strTok[nIndex++]);
            // Raises the table-wide flag on the first popular row, and later rows never lower it.
            if (data.isPopular >= 1)
                IsPopular = true;

            data.OrderValue = byte.Parse(strTok[nIndex++]);

            data.nDestPick = int.Parse(strTok[nIndex++]);
            data.ItemUID = int.Parse(strTok[nIndex++]);
            data.InvenCheckType = int.Parse(strTok[nIndex++]);

            // The nPriceGold values read here replace those read in the first price loop, so for
            // that array only these later columns end up stored.
            for (int i = 0; i < 3; ++i)
            {
                data.nPointSale[i] = int.Parse(strTok[nIndex++]);
                data.nPriceGold[i] = int.Parse(strTok[nIndex++]);
            }
            // Likewise, nPriceCash is replaced by these later columns. Each tier here also carries
            // a cash sale value and a bonus mileage.
            for (int i = 0; i < 3; ++i)
            {
                data.nCashSale[i] = int.Parse(strTok[nIndex++]);
                data.nPriceCash[i] = int.Parse(strTok[nIndex++]);
                data.nBonusMileage[i] = int.Parse(strTok[nIndex++]);
            }

            data.nSubTitle = int.Parse(strTok[nIndex++]);

            // Dictionary.Add throws on a repeated UID, which stops the load partway with the
            // earlier rows already stored.
            m_dicShopDataList.Add(data.UID, data);			
		}

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");
        st.Close();
        ms.Close();

		return true;
	}

    /// <summary>
    /// Fetches the table registered with the global level manager under eTN_SHOP_TBL. It relies on
    /// that table being registered and loaded, because the as cast yields null for anything else.
    /// </summary>
    public static bool IsPopularItem()
    {
        BShopTBL GetShopTBL =
            GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;
                
        return GetShopTBL.IsPopular;
    }

    /// <summary>
    /// Builds both the bundle name and the asset path from ProductIcon. For ProductIcon "icon_a" it
    /// asks for bundle "AssetBundle_MLB_UITexture_icon_a" at path "MLB_UITexture/ItemIcon/icon_a".
    /// The result is null if the loaded object is not a Texture.
    /// </summary>
    public static Texture GetItemIconTexture(ShopProductInfo Info)
    {
        return AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + Info.ProductIcon, "MLB_UITexture/ItemIcon/" + Info.ProductIcon, false) as Texture;
     }

    /// <summary>
    /// Maps SaleIcon codes 1 to 5 to sprite names. 0 or any other code returns an empty string, not
    /// null.
    /// </summary>
    public static String GetSaleIcon(ShopProductInfo Info)
    {
        switch (Info.SaleIcon)
        {
            case 1:
                {   // HOT
                    return "shop_event_type 1_1";
                }
            case 2:
                {   // SALE
                    return "shop_event_type 1_2";
                }
            case 3:
                {   // EVENT
                    return "shop_event_type 1_3";
                }
            case 4:
                {   // NEW
                    return "shop_event_type 1_4";
                }
            case 5:
                {   // BEST
                    return "shop_event_type 1_5";
                }
            default:
                {
                    return String.Empty;
                }
        }
    }

    /// <summary>
    /// Uses the same scheme for LimitedIcon codes 1 to 5. Any other code gives an empty string.
    /// </summary>
    public static String GetLimitedIcon(ShopProductInfo Info)
    {
        switch (Info.LimitedIcon)
        {
            case 1:
                {   // 초코
                    return "shop_event_type 2_1";
                }
            case 2:
                {   // 바닐라
                    return "shop_event_type 2_2";
                }
            case 3:
                {   // 딸기
                    return "shop_event_type 2_3";
                }
            case 4:
                {   // 녹차
                    return "shop_event_type 2_4";
                }
            case 5:
                {   // NEW
                    return "shop_event_type 2_5";
                }
            default:
                {
                    return String.Empty;
                }
        }
    }
}
