/*
 * Drives the shop scene's NGUI widgets. Initialize must run first: it finds scene objects by name,
 * instantiates five category buttons into a grid and wires their clicks. Each category click plays
 * a sound and asks the current game manager, cast to ShopSceneManager, for that category's product
 * list; ClearItem and AddItem rebuild the product grid. Tapping a product opens ShopPopUp and
 * stores its UID for GetCurItem. Card-open effects and the random-box popup are created on first
 * use and then reused, and OnBack lets each open overlay take the back press in turn.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShopSceneUI
{
	/// <summary>
	/// Button roles follow Initialize's wiring: 0 limited, 1 VIP, 2 uniform, 3 player, 4 item.
	/// </summary>
	private GameObject[] m_Btn = new GameObject[5];

	private GameObject m_BtnList;

	private GameObject m_ReadyLabel;

	private UIGrid m_shopList;

	/// <summary>
	/// UID of the product last tapped, set by OnItemClick; it stays 0 until a product is tapped.
	/// </summary>
	private int m_CurItem;

	private UILabel m_VipPoint;

	private CardOpenEffect m_CardOpenEffect;

	private CardOpenEffect m_CardOpenEffect_many;

	/// <summary>
	/// Set to true by OnLimitedBtn; nothing in this class clears it.
	/// </summary>
	private bool bPopular;

	private ShopPopUp m_ShopPopUp = new ShopPopUp();

	private RandomBoxPopUp m_RandomBoxPopUp;

	public bool Initialize()
	{
		this.m_BtnList = GameObject.Find("MainBtnList_Grid");
		for (int i = 0; i < 5; i++)
		{
			// All five buttons come from the same prefab; only their label and click handler
			// differ.
			this.m_Btn[i] = (UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/TeamManagement/MainBtn")) as GameObject);
			this.m_Btn[i].transform.parent = this.m_BtnList.transform;
			this.m_Btn[i].transform.localScale = Vector3.one;
			this.m_Btn[i].GetComponent<UIDragPanelContents_Btn>().Init();
			this.m_Btn[i].transform.Find("Label").GetComponent<UILabel>().color = new Color(0.84f, 0.84f, 0.84f);
		}
		// Makes the grid lay out the five new children.
		this.m_BtnList.GetComponent<UIGrid>().repositionNow = true;
		this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnVIPBtn);
		this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1006002u));
		this.m_Btn[1].transform.Find("NewTag").gameObject.SetActive(true);
		this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnPlayerBtn);
		this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1006003u));
		this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnUniformBtn);
		this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1006004u));
		this.m_Btn[2].transform.Find("NewTag").gameObject.SetActive(true);
		this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnItemBtn);
		this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(1006005u));
		this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().onClick = new UIDragPanelContents_Btn.VoidDelegate(this.OnLimitedBtn);
		this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetString(BCommonStringTBL.GetStringG(220808u));
		GameObject gameObject = GameObject.Find("HomeBtn");
		gameObject.GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnHomeBtn);
		gameObject.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		GameObject.Find("NextBtn").GetComponent<UIImageButton>().onClick = new UIImageButton.VoidDelegate(this.OnNextBtn);
		// Passes whether the previous scene was the main menu, which the helper uses to set up the
		// home button.
		Utility.ChangeHomeBtn(gameObject, GlobalData.GetLevelManager().m_GameSceneManager.IsPrevScene_MainMenu());
		this.m_ReadyLabel = GameObject.Find("ReadyLabel");
		// Hidden at start; SetCategory hides it again for categories 0, 3 and 5.
		this.m_ReadyLabel.SetActive(false);
		this.m_shopList = GameObject.Find("ShopList_Grid").GetComponent<UIGrid>();
		this.m_VipPoint = GameObject.Find("CurVipPoint").GetComponent<UILabel>();
		this.m_ShopPopUp.Initialize();
		// The limited button appears only when the shop table reports a popular item.
		if (BShopTBL.IsPopularItem())
		{
			this.m_Btn[0].SetActive(true);
		}
		else
		{
			this.m_Btn[0].SetActive(false);
		}
		this.UpdateVipPoint();
		return true;
	}

	public void SetShopSceneBtn(E_SHOP_PRODUCT_CATEGORY eCategory)
	{
		// The enum value is cast straight to a button index, so it has to lie in 0 to 4 or the
		// array access throws. This mapping differs from the byte mapping in SetCategory.
		this.m_Btn[(int)eCategory].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
	}

	public void OnNextBtn(GameObject go)
	{
		GlobalData.GetTutorialManager().ActiveHelpMenuPopup();
	}

	public void PlayCardOpenEffect(List<PlayerCard> CardList)
	{
		// Exactly one card uses the single-card effect; any other count, including zero, uses the
		// "_B" prefab. Each effect is created once and reused on later calls.
		if (CardList.Count == 1)
		{
			if (this.m_CardOpenEffect == null)
			{
				this.m_CardOpenEffect = CardOpenEffect.CreateThis("UI/Effect/CardOpenEffect");
			}
			this.m_CardOpenEffect.PlayEffect(CardList);
			return;
		}
		if (this.m_CardOpenEffect_many == null)
		{
			this.m_CardOpenEffect_many = CardOpenEffect.CreateThis("UI/Effect/CardOpenEffect_B");
		}
		this.m_CardOpenEffect_many.PlayEffect(CardList);
	}

	public void UpdateVipPoint()
	{
		// The "#,##0" format adds group separators and keeps a plain 0: 1234567 becomes
		// "1,234,567" under a culture that uses commas.
		this.m_VipPoint.text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString("#,##0");
	}

	public void SetCategory(byte eCategory)
	{
		// Category byte to button: 0 to 0, 2 to 1, 3 to 3, 4 to 2 and 5 to 4. Any other value,
		// such as 1, changes nothing.
		switch (eCategory)
		{
		case 0:
			this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
			this.m_Btn[0].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
			this.m_ReadyLabel.SetActive(false);
			break;
		case 2:
			this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
			this.m_Btn[1].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
			break;
		case 3:
			this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
			this.m_Btn[3].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
			this.m_ReadyLabel.SetActive(false);
			break;
		case 4:
			this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
			this.m_Btn[2].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
			break;
		case 5:
			this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().SetState(DragPanelContens_State.CLICK);
			this.m_Btn[4].GetComponent<UIDragPanelContents_Btn>().m_Selected = true;
			this.m_ReadyLabel.SetActive(false);
			break;
		}
	}

	public void ClearItem()
	{
		// Always removes child 0. The child is detached first because Destroy only takes effect at
		// the end of the frame, so without detaching, childCount would never drop and the loop
		// would not end.
		while (this.m_shopList.transform.childCount > 0)
		{
			Transform child = this.m_shopList.transform.GetChild(0);
			child.parent = null;
			UnityEngine.Object.Destroy(child.gameObject);
		}
	}

	public void AddItem(ShopProductInfo ItemInfo)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/Shop/ShopListItem")) as GameObject;
		// The product UID becomes the toggle's index, so the click handler receives it as
		// OnItemClick's uid.
		gameObject.GetComponent<UIDragPanelContents_Toggle>().onclick = new UIDragPanelContents_Toggle.ClickDelegate(this.OnItemClick);
		gameObject.GetComponent<UIDragPanelContents_Toggle>().m_Index = (int)ItemInfo.UID;
		gameObject.GetComponent<UIDragPanelContents_Toggle>().Normal = "item-list_1";
		gameObject.GetComponent<UIDragPanelContents_Toggle>().Select = "item-list_1";
		if (ItemInfo != null)
		{
			// BuyMethod 4 shows both prices, cash with the star icon and gold with the gold icon.
			// A sale value above zero on either currency turns that price cyan. Only index 0 of
			// each price and sale array is used.
			if (ItemInfo.BuyMethod == 4)
			{
				gameObject.transform.Find("Price1").GetComponent<UILabel>().text = ItemInfo.nPriceCash[0].ToString("#,##0");
				gameObject.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_star";
				gameObject.transform.Find("Price2").GetComponent<UILabel>().text = ItemInfo.nPriceGold[0].ToString("#,##0");
				gameObject.transform.Find("Price2_icon").GetComponent<UISprite>().spriteName = "NAVI_top_gold";
				if (ItemInfo.nCashSale[0] > 0)
				{
					gameObject.transform.Find("Price1").GetComponent<UILabel>().color = Color.cyan;
				}
				else
				{
					gameObject.transform.Find("Price1").GetComponent<UILabel>().color = Color.white;
				}
				if (ItemInfo.nPointSale[0] > 0)
				{
					gameObject.transform.Find("Price2").GetComponent<UILabel>().color = Color.cyan;
				}
				else
				{
					gameObject.transform.Find("Price2").GetComponent<UILabel>().color = Color.white;
				}
			}
			else if (ItemInfo.BuyMethod == 2)
			{
				gameObject.transform.Find("Price1").GetComponent<UILabel>().text = ItemInfo.nPriceCash[0].ToString("#,##0");
				gameObject.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_star";
				if (ItemInfo.nCashSale[0] > 0)
				{
					gameObject.transform.Find("Price1").GetComponent<UILabel>().color = Color.cyan;
				}
				else
				{
					gameObject.transform.Find("Price1").GetComponent<UILabel>().color = Color.white;
				}
				gameObject.transform.Find("Price2").gameObject.SetActive(false);
				gameObject.transform.Find("Price2_icon").gameObject.SetActive(false);
			}
			else if (ItemInfo.BuyMethod == 3)
			{
				gameObject.transform.Find("Price1").GetComponent<UILabel>().text = ItemInfo.nPriceGold[0].ToString("#,##0");
				gameObject.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "vip point icon";
				gameObject.transform.Find("Price1").GetComponent<UILabel>().color = Color.white;
				gameObject.transform.Find("Price2").gameObject.SetActive(false);
				gameObject.transform.Find("Price2_icon").gameObject.SetActive(false);
			}
			else
			{
				gameObject.transform.Find("Price1").GetComponent<UILabel>().text = ItemInfo.nPriceGold[0].ToString("#,##0");
				gameObject.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_gold";
				if (ItemInfo.nPointSale[0] > 0)
				{
					gameObject.transform.Find("Price2").GetComponent<UILabel>().color = Color.cyan;
				}
				else
				{
					gameObject.transform.Find("Price2").GetComponent<UILabel>().color = Color.white;
				}
				gameObject.transform.Find("Price2").gameObject.SetActive(false);
				gameObject.transform.Find("Price2_icon").gameObject.SetActive(false);
			}
			gameObject.transform.Find("Item_icon").GetComponent<UITexture>().mainTexture = BShopTBL.GetItemIconTexture(ItemInfo);
			gameObject.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemInfo.ProductName);
			gameObject.transform.Find("Grade").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG((uint)ItemInfo.nSubTitle);
			// A nonzero SaleIcon fills both ribbon text lines from SaleIconString[0] and [1] and
			// picks the background sprite through the shop table; zero hides the ribbon.
			if (ItemInfo.SaleIcon != 0)
			{
				gameObject.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_Text").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemInfo.SaleIconString[0]);
				gameObject.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_Text2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemInfo.SaleIconString[1]);
				gameObject.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_BG").GetComponent<UISprite>().spriteName = BShopTBL.GetSaleIcon(ItemInfo);
			}
			else
			{
				gameObject.transform.Find("Item_Ribbon1").gameObject.SetActive(false);
			}
			// The limited ribbon follows the same rule as the sale ribbon, driven by LimitedIcon
			// and LimitedString.
			if (ItemInfo.LimitedIcon != 0)
			{
				gameObject.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_Text").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemInfo.LimitedString[0]);
				gameObject.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_Text2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(ItemInfo.LimitedString[1]);
				gameObject.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_BG").GetComponent<UISprite>().spriteName = BShopTBL.GetLimitedIcon(ItemInfo);
			}
			else
			{
				gameObject.transform.Find("Item_Ribbon2").gameObject.SetActive(false);
			}
			if (ItemInfo.NewIcon == 0)
			{
				gameObject.transform.Find("NewIcon").gameObject.SetActive(false);
			}
			else
			{
				gameObject.transform.Find("NewIcon").gameObject.SetActive(true);
			}
		}
		// Setting the parent keeps the object's world scale, so localScale is reset to one
		// afterwards to match the grid. The grid is then told to lay out again.
		gameObject.transform.parent = this.m_shopList.transform;
		gameObject.transform.localScale = Vector3.one;
		this.m_shopList.repositionNow = true;
	}

	public uint GetCurItem()
	{
		// Returns the UID stored by OnItemClick, cast back to uint.
		return (uint)this.m_CurItem;
	}

	public void OnLimitedBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		// The cast assumes the current game manager is a ShopSceneManager; any other type throws
		// InvalidCastException.
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY.eSPC_HOT_ITEM);
		this.bPopular = true;
	}

	public void OnVIPBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY.eSPC_VIP);
	}

	public void OnPlayerBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY.eSPC_PLAYERCARD);
	}

	public void OnUniformBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY.eSPC_UNIFORM);
	}

	public void OnItemBtn()
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_CLICK, true);
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.REQ_SHOP_LIST(E_SHOP_PRODUCT_CATEGORY.eSPC_ITEM);
	}

	private void OnHomeBtn(GameObject go)
	{
		ShopSceneManager shopSceneManager = (ShopSceneManager)GlobalData.GetGameManager();
		shopSceneManager.OnBackButton();
	}

	/// <summary>
	/// Checks in a fixed order: the shop popup first, then the single-card effect, then the
	/// multi-card effect. The first one that handles the press ends the check with true; false
	/// means nothing here consumed it.
	/// </summary>
	public bool OnBack()
	{
		if (this.m_ShopPopUp.IsShow())
		{
			this.m_ShopPopUp.OnClose(null);
			return true;
		}
		if (this.m_CardOpenEffect != null && this.m_CardOpenEffect.OnBack())
		{
			return true;
		}
		if (this.m_CardOpenEffect_many != null && this.m_CardOpenEffect_many.OnBack())
		{
			return true;
		}
		return false;
	}

	private void OnItemClick(int uid)
	{
		CommonSoundManager.PlaySound(E_COMMON_SOUND_EFFECT.e_CSE_POPUP_OPEN, true);
		// The popup opens for the tapped UID before that UID is stored for GetCurItem.
		this.m_ShopPopUp.OnEnter(uid);
		this.m_CurItem = uid;
	}

	public void ShowRandomBox(List<int> UIDList, List<int> CountList, uint invenUID)
	{
		if (this.m_RandomBoxPopUp == null)
		{
			// Created under "Anchor" on first use and reused on later calls.
			this.m_RandomBoxPopUp = ICreate.Create<RandomBoxPopUp>("Anchor", "UI/Effect/Randombox");
		}
		this.m_RandomBoxPopUp.OnEnter(UIDList, CountList, invenUID);
	}

	public int GetBuyItemCount()
	{
		// Reads the count straight from the shop popup.
		return this.m_ShopPopUp.GetBuyItemCount();
	}
}
