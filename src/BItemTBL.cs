/*
 * Parses the item CSV into ItemInfo records keyed by UID and provides lookups over them, plus
 * static helpers that resolve stat labels, icon textures and item names. Initialize fills the
 * dictionary once. FindFromTBL does keyed lookups, while GetItemUIDbyEffectCategory scans every
 * record. The static GetItemName and GetItem fetch the loaded instance through the level manager's
 * table manager, so they depend on that instance having been initialized and registered there.
 */
using UnityEngine;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class ItemStat
{
    public enum E_STAT_CATEGORY
    {
        E_INVALID = -1,
        E_L_CONTACT = 11,
        E_R_CONTACT = 12,
        E_POWER = 13,
        E_BALL_CONTROL = 21,
        E_BALL_SPEED = 22,
        E_FAST_BALL_STAT = 23,
    }

    public E_STAT_CATEGORY StatCategory;
    public int StatValue;
}

public class ItemInfo
{
    public uint UID;
    public uint ItemNameIndex;
    public E_ITEM_CATEGORY ItemCategory;
    public E_ITEM_PROPERTY ItemProperty;
    public E_ITEM_USING ItemUsing;
    public E_EFFECT_CATEGORY EffectCategory;
    public uint EffectValue;

    /// <summary>
    /// Holds three null slots until LoadItemData creates an ItemStat for each from the row's three
    /// category/value pairs.
    /// </summary>
    public ItemStat[] arrStat = new ItemStat[3];

    public bool IsStacked;
    public ushort MaxStackCount;

    public uint ItemDescIndex;
    public string ItemIcon;

    public enum E_ITEM_CATEGORY
    {
        E_UNIFORM = 1,
        E_ITEM = 2,
        E_COUPON = 3,
        E_EMBLEM = 4,
        E_POINT = 5,
        E_CASH = 6,
    }

    public enum E_ITEM_PROPERTY
    {
        E_STACKED = 1,
        E_TIMELIMIT = 2,
    }

    public enum E_ITEM_USING 
    {
        E_EQUIP = 1, 
        E_USE = 2, 
        E_KEEP = 3, 
    }

    public enum E_EFFECT_CATEGORY
    {
        E_UNIFORM = 1,                  //UniformUID
        E_CONDITION_UP         = 2,     //추가 확률
        E_FILL_HEALTH   = 3,             // 소모 체력 채움
        E_ENABLE_FACE = 4,               //게임 얼굴 표정
        E_ENABLE_MOTION = 5,            //게임 모션
        E_PLAYER_CARD_RANDOMBOX = 6,    //PlayerCard
        E_ITEM_RANDOMBOX = 7,           //소비 아이템
        E_PITCHAR_INVEN_EXTEND = 8,     //투수 인벤토리
        E_BATTER_INVEN_EXTEND = 9,     //타자 인벤토리
        E_ENCHANT_PROBABILITY_UP = 10,     //강화 확률
        E_MIX_PROBABILITY_UP = 11,     //합성 확률
        E_LEAGUE_PLAY_ENTER = 12,       //리그 입장
        E_LEAGUE_INSURANCE = 13,       //리그 보험
        E_LEAGUE_REPLAY = 14,       //리그 재도전
        E_DELETE_TEAM = 15,       //팀삭제
        E_EMBLEM = 16,           //엠블럼
        E_MONEY = 17,           //돈
        E_CASH = 18,           //캐쉬
        E_CHANCE_PLAY = 19,     //도전 모드 입장권
		E_PLAYER_CARDKIND_RANDOMBOX = 20,           //PlayerCard Kind
        E_BATTLE_TICKET = 21,     //대결 모드 입장권
        E_LEAGUE_SET_GOAL = 22, //리그 상세 목표 변경권
    }
}

public class BItemTBL : ClassObject
{
    private Dictionary<uint, ItemInfo> m_dicItemDataList;

    public BItemTBL()
    {
        m_dicItemDataList = new Dictionary<uint, ItemInfo>();
    }
    ~BItemTBL()
    {
        m_dicItemDataList = null;
    }

    public override int GetClassType() { return (int)CLASS_OBJECT.eCO_ITEM_TBL; }

    public bool Initialize(string tblName)
    {
        return LoadItemData(tblName);
    }

    public bool FindFromTBL(uint uID, out ItemInfo pData)
    {
        if (m_dicItemDataList.TryGetValue(uID, out pData))
            return true;
        return false;
    }

    /// <summary>
    /// Each row needs at least 17 comma-separated columns in this order: seven header fields, three
    /// stat pairs, then stack flag, max stack count, description index and icon name. Extra columns
    /// are ignored, and fewer throw IndexOutOfRangeException. Split does no quoting, so a comma
    /// inside the icon name cuts the name at that comma.
    /// </summary>
    private bool LoadItemData(string tblName)
    {
        TextAsset bytes = AssetBundleManager.LoadAssetBundleData("AssetBundle_TBL", tblName) as TextAsset;
        if (bytes == null)
        {
            Debug.LogError(" BItemTBL LoadData Resource Error!! : " + tblName);
            return false;
        }
        MemoryStream ms = new MemoryStream(bytes.bytes);
        StreamReader sr = new StreamReader(ms, Encoding.UTF8);

        string Line = null;
        // A trailing newline ends the loop without adding an extra row. A blank line inside the
        // file yields one empty column, and uint.Parse then throws FormatException, which leaves
        // Initialize by exception instead of returning false.
        while (sr.EndOfStream == false)
        {
            Line = sr.ReadLine();
            string[] Temp = Line.Split(',');
            int i = 0;

            ItemInfo data = new ItemInfo();

            data.UID = uint.Parse(Temp[i++]);
            data.ItemNameIndex = uint.Parse(Temp[i++]);
            // Enum columns go through byte.Parse, so a value above 255 throws OverflowException;
            // an in-range value with no matching enum member is still stored as is.
            data.ItemCategory = (ItemInfo.E_ITEM_CATEGORY)byte.Parse(Temp[i++]);
            data.ItemProperty = (ItemInfo.E_ITEM_PROPERTY)byte.Parse(Temp[i++]);
            data.ItemUsing = (ItemInfo.E_ITEM_USING)byte.Parse(Temp[i++]);
            data.EffectCategory = (ItemInfo.E_EFFECT_CATEGORY)byte.Parse(Temp[i++]);
            data.EffectValue = uint.Parse(Temp[i++]);

            for (int j = 0; j < 3; j++)
            {
                data.arrStat[j] = new ItemStat();
                data.arrStat[j].StatCategory = (ItemStat.E_STAT_CATEGORY)int.Parse(Temp[i++]);
                data.arrStat[j].StatValue = int.Parse(Temp[i++]);
            }

            // Only text that parses to 1 gives true; 0 and any other byte give false.
            data.IsStacked = (byte.Parse(Temp[i++]) == 1 ? true : false);
            data.MaxStackCount = ushort.Parse(Temp[i++]);
            data.ItemDescIndex = uint.Parse(Temp[i++]);
            data.ItemIcon = Temp[i++];

            // Add throws ArgumentException on a duplicate UID, which stops the load partway and
            // keeps the rows added before it.
            m_dicItemDataList.Add(data.UID, data);
        }

        Debug.LogWarning("-LoadRewardData " + tblName + " Loaded!!");

        sr.Close();
        ms.Close();
        return true;
    }

    /// <summary>
    /// Resolves labels through the common string table, except E_FAST_BALL_STAT, which returns a
    /// fixed literal. E_INVALID and any undefined category give an empty string.
    /// </summary>
    public static string GetItemStatString(ItemStat.E_STAT_CATEGORY eCategory)
    {
        BCommonStringTBL aTBL = (BCommonStringTBL)(GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_COMMON_STRING_TBL));
        switch (eCategory)
        {
            case ItemStat.E_STAT_CATEGORY.E_L_CONTACT:
                return aTBL.GetString(220003);
            case ItemStat.E_STAT_CATEGORY.E_R_CONTACT:
                return aTBL.GetString(220004);
            case ItemStat.E_STAT_CATEGORY.E_POWER:
                return aTBL.GetString(220005);
            case ItemStat.E_STAT_CATEGORY.E_BALL_CONTROL:
                return aTBL.GetString(220008);
            case ItemStat.E_STAT_CATEGORY.E_BALL_SPEED:
                return aTBL.GetString(220009);
            case ItemStat.E_STAT_CATEGORY.E_FAST_BALL_STAT:
                return "FASTBALL"; 
            default:
                return string.Empty;
        }

    }

    /// <summary>
    /// Linear scan that returns the UID of the first match in Dictionary enumeration order, which
    /// Dictionary does not specify. When several items share a category, the file's row order does
    /// not decide which one is returned. A result of 0 means no match, and it cannot be told apart
    /// from an item whose UID is 0.
    /// </summary>
    public uint GetItemUIDbyEffectCategory(ItemInfo.E_EFFECT_CATEGORY eCategory)
    {
        foreach (KeyValuePair<uint, ItemInfo> element in m_dicItemDataList)
        {
            if (eCategory == element.Value.EffectCategory)
            {
                return element.Value.UID;
            }
        }
        return 0;
    }

    public static Texture GetItemIconTexture(ItemInfo item)
    {
        // Both the bundle name and the asset path are built from ItemIcon: icon "abc" loads bundle
        // AssetBundle_MLB_UITexture_abc at MLB_UITexture/ItemIcon/abc. The as cast yields null if
        // the loaded asset is not a Texture.
        return AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_"+item.ItemIcon,"MLB_UITexture/ItemIcon/"+item.ItemIcon, false) as Texture;
    }

    public static string GetItemName(uint UID)
    {
        ItemInfo ItemData = null;
        BItemTBL pItemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        // An unknown UID returns an empty string instead of throwing; a known UID is turned into
        // text through its name index.
        if (pItemTBL.FindFromTBL(UID, out ItemData) == false) return string.Empty;

        return BCommonStringTBL.GetStringG(ItemData.ItemNameIndex);
    }
    public static ItemInfo GetItem(uint UID)
    {
        ItemInfo ItemData = null;
        BItemTBL pItemTBL = (BItemTBL)GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL);
        if (pItemTBL.FindFromTBL(UID, out ItemData) == false) return null;
        return ItemData;
    }

}
