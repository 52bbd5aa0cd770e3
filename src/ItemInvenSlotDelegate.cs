/// <summary>
/// A callback that receives a USEITEM_TYPE together with an InvenData and an ItemInfo.
/// </summary>
public delegate void ItemInvenSlotDelegate(USEITEM_TYPE type, InvenData m_Item, ItemInfo m_itemInfo);
