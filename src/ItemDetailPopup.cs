/*
 * Shows one inventory item's icon, name and description in a popup and lets the player delete it.
 * Awake caches the child widgets, wires the close and delete buttons and hides the object. OnEnter
 * stores the item and fills the widgets. A delete click opens an OK/Cancel confirmation, whose OK
 * handler sends the delete request for the stored item to the team management scene manager and
 * hides the popup.
 */
using UnityEngine;

internal class ItemDetailPopup : MonoBehaviour 
{
	// item Icon
	UITexture			m_Icon;
	UILabel				m_Name;
	UILabel				m_Desc;

	// Delete Btn
	UIImageButton		m_DeleteBtn;
	
	// item Info
	ItemInfo			m_CuritemInfo;
	/// <summary>
	/// Set only by OnEnter and read by OnTeamItemDeleteOk, so the popup must be opened through
	/// OnEnter before a delete can be confirmed.
	/// </summary>
	InvenData			m_CuritemData;
	
	public void Awake()
	{
		// 아이콘
		m_Icon				= base.transform.Find( "Icon" ).GetComponent<UITexture>();
		// 이름
		m_Name				= base.transform.Find( "Name" ).GetComponent<UILabel>();
		// 설명
		m_Desc				= base.transform.Find( "Desc" ).GetComponent<UILabel>();
		// 닫기버튼
		GameObject close	= base.transform.Find( "CloseButton2" ).gameObject;
		close.GetComponent<UIImageButton>().onClick = OnExit;
		close.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		// 삭제버튼
		m_DeleteBtn			= base.transform.Find( "DeleteBtn" ).gameObject.GetComponent<UIImageButton>();
		m_DeleteBtn.onClick = OnDeleteItemBtn;
		m_DeleteBtn.DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_NONE;
		
		// Starts hidden; OnEnter is what shows it.
		gameObject.SetActive( false );
		
	}
	
	public void OnEnter( InvenData itemData, ItemInfo itemInfo )
	{
		gameObject.SetActive( true );
		
		m_CuritemInfo 				= itemInfo;
		m_CuritemData				= itemData;
		
		m_Icon.mainTexture			= BItemTBL.GetItemIconTexture( itemInfo );
		m_Name.text					= BCommonStringTBL.GetStringG( itemInfo.ItemNameIndex );
		m_Desc.text					= Utility.GetLinePeedText( BCommonStringTBL.GetStringG( itemInfo.ItemDescIndex ) );
		
		// Restarts the delete button's scale tween on every opening; OnDeleteItemBtn gates clicks
		// on that tween's scale.
		m_DeleteBtn.GetComponent<TweenScale>().ResetPlay();
		
		CommonSoundManager.PlaySound( E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN );
	}
	
	private void OnExit( GameObject go )
	{
		gameObject.SetActive	( false );
	}
	
	void OnDeleteItemBtn( GameObject go )
	{
		// Clicks are ignored while the tween's x scale is under 0.9: at 0.5 this returns, at 0.95
		// the confirmation opens.
		if( m_DeleteBtn.GetComponent<TweenScale>().scale.x < 0.9f )
			return;
		
		GamePopupUI.OpenPopup_OkCancel( new CPopupInfo_OkCancel( BCommonStringTBL.GetStringG (220567), BCommonStringTBL.GetStringG (220399), true, OnTeamItemDeleteOk, null ) );
	}
	
	void OnTeamItemDeleteOk( GameObject go )
	{
		TeamManagementSceneManager pTMSM	= GlobalData.GetGameManager() as TeamManagementSceneManager;
		// The category is narrowed to byte and the unique ID to int for the request.
		pTMSM.REQ_TEAMITEM_DELETE((byte)m_CuritemInfo.ItemCategory, (int)m_CuritemData.ItemUniqueID);
		gameObject.SetActive( false );
	}
}
