/*
 * Represents one inventory list row. Init binds an item, its table info and a callback, shows the
 * icon, name and remaining-count text, and picks the visible action button. Each button handler
 * reports back through that callback with an action type (equip, use, detail or buy) and the
 * stored item, so Init must run before any click.
 */
using UnityEngine;

public class ItemInvenListItem : UIDragPanelContents
{
	public 	InvenData	m_Item			= null;
	public	ItemInfo	m_itemInfo		= null;

	public GameObject   m_ViewGroup		= null;
	public GameObject   m_EquipBtn		= null;
	public GameObject	m_UseBtn		= null;
	public GameObject	m_DetailBtn		= null;
	public GameObject	m_DisableBtn	= null;

	public UITexture	m_ItemIcon		= null;
	public UILabel		m_ItemNum		= null;

	ItemInvenSlotDelegate inputDelegate = null;

	public void Init( InvenData Invenitem, ItemInfo itemInfo, ItemInvenSlotDelegate del )
	{
		this.m_Item		    = Invenitem;
		this.m_itemInfo		= itemInfo;
		inputDelegate		= del;

		BCommonStringTBL pCommonStringTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable( TBL_NAME.eTN_COMMON_STRING_TBL ) as BCommonStringTBL;
		
		m_ItemIcon.mainTexture	= BItemTBL.GetItemIconTexture( itemInfo );

		// One of the three buttons stays active: equip for E_EQUIP, use for E_USE, and the
		// disabled button for any other usage value.
		switch( itemInfo.ItemUsing )
		{
		case ItemInfo.E_ITEM_USING.E_EQUIP:
			m_EquipBtn.SetActive( true );
			m_UseBtn.SetActive( false );
			m_DisableBtn.SetActive( false );
			break;
		case ItemInfo.E_ITEM_USING.E_USE:			
			m_EquipBtn.SetActive( false );
			m_UseBtn.SetActive( true );
			m_DisableBtn.SetActive( false );
			break;
		default:
			m_EquipBtn.SetActive( false );
			m_UseBtn.SetActive( false );
			m_DisableBtn.SetActive( true );
			break;
		}

		// Despite the variable name this is the ViewGroup child, used only to reach its ItemName
		// label.
		GameObject DetailBtn	= this.transform.Find( "ViewGroup" ).gameObject;

		DetailBtn.transform.FindChild( "ItemName" ).GetComponent<UILabel>().text = pCommonStringTBL.GetString( itemInfo.ItemNameIndex );


		m_ItemNum.text = GlobalData.GetLevelManager().m_MyItemManager.GetRemainString(this.m_Item, itemInfo);


		m_EquipBtn.GetComponent<UIImageButton>().onClick = OnEquipBtn;
		m_UseBtn.GetComponent<UIImageButton>().onClick = OnUseBtn;
	}

	/*	장비 (장착)	*/
	public void OnEquipBtn(GameObject go)
	{
		// Equip is forwarded only for uniform items; for other categories the click does nothing,
		// even though the equip button shows.
		if( this.m_itemInfo.ItemCategory	== ItemInfo.E_ITEM_CATEGORY.E_UNIFORM )
		{
			inputDelegate(USEITEM_TYPE.EQUIP, this.m_Item, this.m_itemInfo);
		}
	}

	/*	사용	*/
	public void OnUseBtn(GameObject go)
	{
		// Only the three random-box effect categories are forwarded; any other effect makes the
		// use button a no-op.
		switch (this.m_itemInfo.EffectCategory)
		{
		case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARD_RANDOMBOX:
		case ItemInfo.E_EFFECT_CATEGORY.E_ITEM_RANDOMBOX:
		case ItemInfo.E_EFFECT_CATEGORY.E_PLAYER_CARDKIND_RANDOMBOX:
			inputDelegate(USEITEM_TYPE.USE, this.m_Item, this.m_itemInfo);
			break;
		}
	}

	public void OnClick()
	{
		inputDelegate(USEITEM_TYPE.DETAIL, this.m_Item, this.m_itemInfo);
	}

	/*	구매	*/
	public void OnBuyBtn( GameObject go )
	{
		inputDelegate(USEITEM_TYPE.BUY, this.m_Item, this.m_itemInfo);
	}

	public void SetCount(int num)
	{
		// Replaces the text Init set from GetRemainString; for example, 3 shows "x3".
		this.m_ItemNum.text = "x"+num.ToString();
	}

}
