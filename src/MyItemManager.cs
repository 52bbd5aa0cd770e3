/*
 * Keeps the player's items in three lists of InvenData: unequipped inventory, equipped items and
 * emblems, each entry found by its ItemUniqueID. Initialize must run before any add, query or
 * move, because it creates the lists. Equipping and unequipping move the same InvenData object
 * between the inventory and equipped lists and update its bEquip flag and slot. Stack counts are
 * changed in place on the stored objects. The coupon and uniform queries look up each entry's
 * ItemUID in the item table to filter by category and effect.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

//===================================================
//
//				*** MyItemManager ***
//---------------------------------------------------
//	Desc. 아이템 데이터 관리
//
//===================================================

public class MyItemManager
{
	/// <summary>
	/// Unequipped inventory entries. DecreaseItemData removes entries here whose stack reaches
	/// zero.
	/// </summary>
	private List<InvenData>				m_MyItemList;
	private List<InvenData>				m_EquipList;
	private List<InvenData>				m_EmblemList;

	private bool m_bNewItemTag;	// 아이템 획득시 NEW 태그 표시
	public bool NEW_ITEM_TAG
	{
		get{return m_bNewItemTag;}
		set{m_bNewItemTag = value;}
	}

	//----------------------------------------
	// Func. MyItemManager
	//----------------------------------------
	public MyItemManager()
	{
	}

	/// <summary>
	/// Always returns true. Calling it again replaces the lists with new empty ones, so any
	/// existing contents are dropped.
	/// </summary>
	public bool Initialize()
	{
		m_MyItemList = new List<InvenData>();
		m_EquipList = new List<InvenData>();
		m_EmblemList = new List<InvenData>();
		return true;
	}

	/// <summary>
	/// The null checks let Clear run before Initialize. Afterwards the lists stay allocated and
	/// empty.
	/// </summary>
	public void Clear()
	{
		if (m_MyItemList != null)
			m_MyItemList.Clear();

		if (m_EquipList != null)
			m_EquipList.Clear();

		if (m_EmblemList != null)
			m_EmblemList.Clear();
	}

	//--------------------------------------------------
	public bool IncreaseItemData(uint uiUniqueID, short nIncreaseValue)
	{
		InvenData pInven = null;
		if (FindInven(uiUniqueID, out pInven))
		{
			// The sum is computed as int and then cast to ushort, so it wraps outside 0..65535.
			// For example, stack 3 plus -5 gives 65534.
			pInven.StackCount = (ushort)(pInven.StackCount + nIncreaseValue);
			return true;
		}
		else
		{
			Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
		}
		return false;
	}

	public bool IncreaseEmblumData(uint uiUniqueID, short nIncreaseValue)
	{
		InvenData pInven = null;
		if (FindEmblum(uiUniqueID, out pInven))
		{
			pInven.StackCount = (ushort)(pInven.StackCount + nIncreaseValue);
			return true;
		}
		else
		{
			Debug.LogError("Can't find Emblum uniqueid : " + uiUniqueID);
		}
		return false;
	}


	
	/// <summary>
	/// bDelete tells the caller whether the entry was removed from the inventory list. It is false
	/// on every failure path.
	/// </summary>
	public bool DecreaseItemData(uint uiUniqueID, short nDecreaseValue, out bool bDelete)
	{
		InvenData pInven = null;
		if (FindInven(uiUniqueID, out pInven))
		{
			// A decrease larger than the stack is rejected, and the count is left unchanged. A
			// negative decrease passes this check and raises the count.
			if (pInven.StackCount < nDecreaseValue)
			{
				Debug.LogError("stackedItem.StackCount < nDecreaseValue"+pInven.StackCount+","+nDecreaseValue);
				bDelete = false;
				return false;
			}
			pInven.StackCount = (ushort)(pInven.StackCount - nDecreaseValue);
			
			// For example, a stack of 2 decreased by 2 reaches 0, so the entry is removed and
			// bDelete is true.
			if (pInven.StackCount == 0)
			{
				bDelete = true;
				m_MyItemList.Remove(pInven);
				return true;
			}
			else
			{
				bDelete = false;
				return true;
			}
		}
		else
		{
			Debug.LogError("Can't find inven uniqueid : " + uiUniqueID);
		}

		bDelete = false;
		return false;
	}


	//---------------------------------------------------
	// Func. AddInventoryItem
	// Desc. 인벤 아이템 넣기
	// 
	// return Bool
	//---------------------------------------------------
	public bool AddInventoryItem(int nInvenUID, int nItemUID, byte btEquipSlot, double dtExpireTime, byte IsEquip , ushort usStockCount )
	{
		InvenData Add = new InvenData();
		Add.ItemUniqueID = (uint)nInvenUID;
		Add.ItemUID = (uint)nItemUID;
		Add.ItemEquipSlot = btEquipSlot;
		Add.ItemExpire = dtExpireTime;
		Add.StackCount = usStockCount;
		// Any nonzero IsEquip counts as equipped, and this flag alone picks the target list.
		// Nothing checks for an existing entry with the same unique ID.
		Add.bEquip = IsEquip == 0 ? false : true;

		if (!Add.bEquip)
		{
			m_MyItemList.Add(Add);
		}
		else
		{
			m_EquipList.Add(Add);
		}

		return true;
	}

	/// <summary>
	/// btEquipSlot, dtExpireTime and IsEquip are ignored. Emblems are always stored unequipped,
	/// with slot 0 and no expiry.
	/// </summary>
	public bool AddEmblumItem( int nInvenUID, int nItemUID, byte btEquipSlot, double dtExpireTime, byte IsEquip , ushort usStockCount )
	{
		InvenData Add = new InvenData();
		Add.ItemUniqueID = (uint)nInvenUID;
		Add.ItemUID = (uint)nItemUID;
		Add.ItemEquipSlot = 0;
		Add.ItemExpire = 0;
		Add.StackCount = usStockCount;
		Add.bEquip = false;

		m_EmblemList.Add( Add );

		return true;
	}

	/// <summary>
	/// Sums the stacks of inventory coupons with the given effect category. uiUniqueID ends as the
	/// unique ID of the last match, or 0 if there is none. Entries whose ItemUID is not in the
	/// table are skipped.
	/// </summary>
	public int GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, out uint uiUniqueID)
	{
		BItemTBL pItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		uiUniqueID = 0;
		int nSum = 0;
		foreach (InvenData var in m_MyItemList)
		{
			ItemInfo pInfo = null;
			if (pItemTbl.FindFromTBL(var.ItemUID, out pInfo))
			{
				if (pInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if (pInfo.EffectCategory == eEffectCategory)
					{
						uiUniqueID = var.ItemUniqueID;
						nSum += var.StackCount;
					}
				}
			}
		}
		return nSum;
	}

	/// <summary>
	/// Same as the overload above, but a coupon must also have exactly the given EffectValue.
	/// </summary>
	public int GetItemCountEffectCategory(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, out uint uiUniqueID, int effectValue)
	{
		BItemTBL pItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		uiUniqueID = 0;
		int nSum = 0;
		foreach (InvenData var in m_MyItemList)
		{
			ItemInfo pInfo = null;
			if (pItemTbl.FindFromTBL(var.ItemUID, out pInfo))
			{
				if (pInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if (pInfo.EffectCategory == eEffectCategory && pInfo.EffectValue == effectValue)
					{
						uiUniqueID = var.ItemUniqueID;
						nSum += var.StackCount;
					}
				}
			}
		}
		return nSum;
	}


	/// <summary>
	/// Two passes, first over coupons with EffectValue 0, then over those with 1. So uiUniqueID is
	/// the first value-0 match if one exists, else the first value-1 match. Example: value-0 stack
	/// 2 with ID 7 and value-1 stack 3 with ID 9 return 5 with ID 7. Other effect values are not
	/// counted.
	/// </summary>
	public int GetItemCountEffectCategoryFirstItemUID(ItemInfo.E_EFFECT_CATEGORY eEffectCategory, BItemTBL itemTBL, out uint uiUniqueID)
	{
		uiUniqueID = 0;
		int nSum = 0;
		foreach (InvenData var in m_MyItemList)
		{
			ItemInfo pInfo = null;
			if (itemTBL.FindFromTBL(var.ItemUID, out pInfo))
			{
				if (pInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if (pInfo.EffectCategory == eEffectCategory && pInfo.EffectValue == 0)
					{
						// Zero means "not yet set" here, so an entry whose unique ID is 0 does not
						// stop a later entry from being chosen.
						if (uiUniqueID == 0)
							uiUniqueID = var.ItemUniqueID;

						nSum += var.StackCount;
					}
				}
			}
		}

		foreach (InvenData var in m_MyItemList)
		{
			ItemInfo pInfo = null;
			if (itemTBL.FindFromTBL(var.ItemUID, out pInfo))
			{
				if (pInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_COUPON)
				{
					if (pInfo.EffectCategory == eEffectCategory && pInfo.EffectValue == 1)
					{
						if (uiUniqueID == 0)
							uiUniqueID = var.ItemUniqueID;
						nSum += var.StackCount;
					}
				}
			}
		}
		return nSum;
	}

	public int GetItemCount(uint uiItmUID)
	{
		// 해당 아이템ID인 갯수를 Return

		int nSum = 0;
		foreach (InvenData var in m_MyItemList)
		{

			// Matches ItemUniqueID, so the result is the stack of one particular entry rather than
			// a total across an item type.
			if (var.ItemUniqueID == uiItmUID)
			{
				nSum += var.StackCount;
			}
		}

		return nSum;
	}

	public bool HasEmblemItem()
	{
		if (m_EmblemList.Count > 0)
		{
			return true;
		}

		return false;
	}

	public int GetEmblemCount(uint uiItmUID)
	{
		int nSum = 0;
		foreach (InvenData var in m_EmblemList)
		{
			// Unlike GetItemCount, this matches ItemUID, so it totals every emblem stack of one
			// item type.
			if (var.ItemUID == uiItmUID)
			{
				nSum += var.StackCount;
			}
		}

		return nSum;
	}


	/// <summary>
	/// Linear search that returns the first match. pData is null when nothing matches.
	/// </summary>
	public bool FindEmblum(uint uID, out InvenData pData)
	{
		// 해당 유아이디를 찾는다.
		foreach (InvenData var in m_EmblemList)
		{
			if (var.ItemUniqueID == uID)
			{
				pData = var;
				return true;
			}
		}

		pData = null;
		return false;
	}

	public bool FindInven(uint uID, out InvenData pData)
	{
		// 해당 유아이디를 찾는다.
		foreach (InvenData var in m_MyItemList)
		{
			if (var.ItemUniqueID == uID)
			{
				pData = var;
				return true;
			}
		}

		pData = null;
		return false;
	}

	public bool FindEquip(uint uID, out InvenData pData)
	{
		foreach (InvenData var in m_EquipList)
		{
			if (var.ItemUniqueID == uID)
			{
				pData = var;
				return true;
			}
		}

		pData = null;
		return false;
	}

	/// <summary>
	/// Returns the live list, not a copy, so changes made by the caller alter the manager's state.
	/// Any other enum value gives null.
	/// </summary>
	public List<InvenData> GetList(E_ITEM eType)
	{
		switch (eType)
		{
			case E_ITEM.E_EQUIP_ITEM:
				return m_EquipList;
			case E_ITEM.E_INVEN_ITEM:
				return m_MyItemList;
			case E_ITEM.E_EMBLEM_ITEM:
				return m_EmblemList;
		}

		return null;
	}

	public bool DeleteMyItemData(uint uiItemUniqueID)
	{
		bool bResult = false;
		foreach (InvenData var in m_MyItemList)
		{
			if (var.ItemUniqueID == uiItemUniqueID)
			{
				// The break right after Remove is required: continuing a foreach over a modified
				// List throws InvalidOperationException.
				m_MyItemList.Remove(var);
				bResult = true;
				break;
			}
		}

		return bResult;
	}

	/// <summary>
	/// Unequips whatever item sits in btSlot and reports its unique ID through outToInven, or 0 if
	/// the slot is empty. It returns immediately after Remove for the same enumeration reason as
	/// above.
	/// </summary>
	private bool TakeOffEquipSlot(byte btSlot, out uint outToInven)
	{
		foreach (InvenData var in m_EquipList)
		{
			if (var.ItemEquipSlot == btSlot)
			{
				var.bEquip = false;
				var.ItemEquipSlot = 0;
				outToInven = var.ItemUniqueID;
				m_MyItemList.Add(var);
				m_EquipList.Remove(var);
				return true;
			}
		}

		outToInven = 0;
		return false;
	}

	/// <summary>
	/// Moves the entry back to the inventory with slot 0. It returns false if the ID is not
	/// equipped.
	/// </summary>
	private bool TakeOffEquipSlot(uint uiItemUniqueID)
	{
		foreach (InvenData var in m_EquipList)
		{
			if (var.ItemUniqueID == uiItemUniqueID)
			{
				var.bEquip = false;
				var.ItemEquipSlot = 0;
				m_MyItemList.Add(var);
				m_EquipList.Remove(var);
				return true;
			}
		}

		return false;
	}
	/// <summary>
	/// Does not check whether btSlot is already occupied, so an item already in that slot stays
	/// equipped alongside the new one.
	/// </summary>
	private bool TakeOnEquipSlot(uint uiItemUniqueID, byte btSlot)
	{
		// 해당 위치에 아이템 장착
		foreach (InvenData var in m_MyItemList)
		{
			if (var.ItemUniqueID == uiItemUniqueID)
			{
				var.bEquip = true;
				var.ItemEquipSlot = btSlot;
				m_EquipList.Add(var);
				m_MyItemList.Remove(var);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Routes to the equip or unequip move. When unequipping, btSlot is only used in the log line.
	/// </summary>
	public bool TakeOnOff(uint uiItemUniqueID, byte btSlot, bool bTakeOn)
	{
		bool bResult = false;
		if (bTakeOn)
		{
			bResult = TakeOnEquipSlot(uiItemUniqueID, btSlot);
		}
		else
		{
			bResult = TakeOffEquipSlot(uiItemUniqueID);
		}

		Debug.Log(bTakeOn);
		Debug.Log("TakeOnOff:"+uiItemUniqueID + ", bTakeOn:" + bTakeOn + ", btSlot:" + btSlot);
		return bResult;
	}

	/// <summary>
	/// The list is cleared after the loop rather than removed from inside it, which avoids
	/// modifying the collection during enumeration.
	/// </summary>
	public void ResetEquipData()
	{
		foreach (InvenData var in m_EquipList)
		{
			var.ItemEquipSlot = 0;
			var.bEquip = false;
			m_MyItemList.Add(var);
		}

		m_EquipList.Clear();
	}

	/// <summary>
	/// Returns the unique ID of the uniform in that slot, or 0 when none is found. Items of other
	/// categories in the slot are ignored.
	/// </summary>
	public uint GetEquipUniform(byte Equipslot)
	{
		BItemTBL pItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;
		foreach (InvenData var in m_EquipList)
		{
			ItemInfo pInfo = null;
			if (pItemTbl.FindFromTBL(var.ItemUID, out pInfo))
			{
				if (pInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
				{
					if (var.ItemEquipSlot == Equipslot)
					{
						return var.ItemUniqueID;
					}
				}
			}
		}

		return 0;
	}

	/// <summary>
	/// On success, item is the equipped entry and itemInfo is its table row. On failure, item is
	/// null.
	/// </summary>
	public bool GetEquipUniform(out InvenData item, out ItemInfo itemInfo, byte Equipslot)
	{
		BItemTBL pItemTbl = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_ITEM_TBL) as BItemTBL;

		itemInfo = null;
		item = null;

		foreach (InvenData var in m_EquipList)
		{
			if (pItemTbl.FindFromTBL(var.ItemUID, out itemInfo))
			{
				if (itemInfo.ItemCategory == ItemInfo.E_ITEM_CATEGORY.E_UNIFORM)
				{
					if (var.ItemEquipSlot == Equipslot)
					{
						item = var;
						return true;
					}
				}
			}
		}

		return false;
	}


    /// <summary>
    /// Time-limited items show the time left until ItemExpire, which is read as an OLE Automation
    /// date and compared with local now.
    /// </summary>
    public string GetRemainString(InvenData itemData, ItemInfo itemInfo)
    {
		if (itemInfo.ItemProperty == ItemInfo.E_ITEM_PROPERTY.E_TIMELIMIT)
        {
			TimeSpan t = DateTime.FromOADate(itemData.ItemExpire) - DateTime.Now;

            string strRemain;
            // Adding one hour rounds up. For example, 30.5 hours left gives (int)31.5 = 31, and 31
            // / 24 = 1 day. With 20 hours left, 21 / 24 = 0, so the hour branch shows 21.
            int nDay = (int)(t.TotalHours + 1) / 24;
            if (nDay < 1)
            {
                int nHour = (int)t.TotalHours + 1;
                strRemain = string.Format("{0} {1}", nHour, BCommonStringTBL.GetStringG(1060381u));
            }
            else
            {
                strRemain = string.Format("{0} {1}", nDay, BCommonStringTBL.GetStringG(220055u));
            }

            return strRemain;
        }

        // Items that are not time-limited show their stack count, for example "x3".
        return "x" + itemData.StackCount.ToString();
    }
};
