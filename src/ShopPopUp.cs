/*
 * Drives a shop purchase popup. Initialize looks up the popup's UI objects by name once, wires the
 * button callbacks and hides the popup; OnEnter then shows it for one shop product id and fills it
 * through SetItemInfo. The product id and the chosen quantity option (0 to 2) are kept in fields.
 * The option toggles and the gold, cash and mileage buttons later read the product again from the
 * shop table by that id and index its per-option arrays. Each buy handler sends a request to the
 * shop scene manager and closes the popup, and popularComparer orders products by their isPopular
 * value.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopPopUp
{
	/// <summary>
	/// Root of the popup; its active flag is what IsShow reports and what the handlers switch to
	/// open or close it.
	/// </summary>
	private GameObject m_Top;
	private GameObject m_ItemInfo;
	private GameObject m_CloseBtn;

	private GameObject m_GoldBtn;
	private GameObject m_CashBtn;
	private GameObject m_PointBtn;

	private UILabel	m_PopUpExplain;
	private UILabel	m_PopUpGrade;

    /// <summary>
    /// Quantity option toggles found as SELECT_Item_Num1 to SELECT_Item_Num3; array position
    /// matches the option index 0 to 2.
    /// </summary>
    private UIToggle[]  m_ItemNum = new UIToggle[3];

	/// <summary>
	/// Product id last shown by SetItemInfo; every buy and option handler looks the product up
	/// again with it.
	/// </summary>
	private uint m_SelctUID = 0;
	/// <summary>
	/// Chosen quantity option, 0 to 2, used as the index into per-option arrays such as nPriceGold,
	/// nPriceCash, nBonusItem and ItemNum.
	/// </summary>
	private int m_CurSelectItem = 0;

    private GameObject mileage;

    /// <summary>
    /// Quantity of the chosen option, written by SetBuyItemCount and read through GetBuyItemCount.
    /// </summary>
    private int m_CurSelectItemCount;

    /// <summary>
    /// Must run before any other member, since they all use the objects found here.
    /// </summary>
    public void Initialize()
    {
		// GameObject.Find only returns active objects, so these lookups need the popup active; it
		// is deactivated only at the end of this method, after every lookup is done.
		m_Top = GameObject.Find("PopUp");

		m_ItemInfo	= GameObject.Find("Item");
		m_CloseBtn	= GameObject.Find("CloseBtn");

		m_GoldBtn	= GameObject.Find("GoldBtn");
		m_CashBtn	= GameObject.Find("CashBtn");
		m_PointBtn	= GameObject.Find("PointBtn");

		m_PopUpExplain	= GameObject.Find("PopUpExplain").GetComponent<UILabel>();
		m_PopUpGrade	= GameObject.Find("PopUpGrade").GetComponent<UILabel>();
		
		GameObject.Find("PopUpTitle").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1006009);
		
		GameObject.Find("GoldBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1006009);
		GameObject.Find("CashBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1006009);
		GameObject.Find("PointBtn").transform.FindChild("Label").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1006009);

        // Builds the names SELECT_Item_Num1, 2 and 3 from i + 1.
        for (int i = 0; i < 3; ++i)
            m_ItemNum[i] = GameObject.Find("SELECT_Item_Num" + ( i + 1 ) ).GetComponent<UIToggle>();

        // Each toggle's button calls the handler for its own index, so toggle 0 runs Item1Select
        // and picks option 0.
        m_ItemNum[0].GetComponent<UIToggle>().gameObject.GetComponent<UIButton>().ClickDelegate = Item1Select;
        m_ItemNum[1].GetComponent<UIToggle>().gameObject.GetComponent<UIButton>().ClickDelegate = Item2Select;
        m_ItemNum[2].GetComponent<UIToggle>().gameObject.GetComponent<UIButton>().ClickDelegate = Item3Select;

		m_CloseBtn.GetComponent<UIImageButton>().onClick = OnClose;
		m_GoldBtn.GetComponent<UIImageButton>().onClick	 = OnGold;
		m_CashBtn.GetComponent<UIImageButton>().onClick	 = OnCash;
		m_PointBtn.GetComponent<UIImageButton>().onClick = OnMileage;

		m_CloseBtn.GetComponent<UIImageButton>().DefaultClickSound = E_COMMON_SOUND_EFFECT.e_CSE_POPUP_CANCEL;
		
		// The points button starts hidden; SetItemInfo shows it only for buy method 3.
		m_PointBtn.SetActive(false);

		m_Top.SetActive(false);
    }

	/// <summary>
	/// activeSelf is the popup's own flag, so this stays true even if a parent object is inactive.
	/// </summary>
	public bool IsShow()
	{
		return m_Top.activeSelf;
	}

	/// <summary>
	/// Opens the popup for product uID; if the shop table has no such entry, the error is logged
	/// and the popup is hidden again.
	/// </summary>
	public void OnEnter(int uID)
	{
		m_Top.SetActive(true);
		
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo shopProduct = null;
		if(pTable.GetShopData((uint)uID, out shopProduct) == false)
		{
			Debug.LogError("ERROR : ShopPopUp::OnEnter() Invalid Shop Data : " + uID);
			
			m_Top.SetActive(false);
			return;
		}

        // The selection is reset to the first option before SetItemInfo, because SetItemInfo reads
        // prices and bonuses at m_CurSelectItem; otherwise the index left by a previous product
        // would carry over.
        m_ItemNum[0].value = true;
        m_CurSelectItem = 0;

		SetItemInfo(shopProduct);         //contens select button상태 /가격 정의

        // Stores the quantity of option 0, e.g. 1 when ItemNum is {1, 5, 10}.
        SetBuyItemCount(m_CurSelectItem, shopProduct);
	}

	/// <summary>
	/// Fills every label, icon and button from one product at the current option index; it runs on
	/// open and again whenever the option changes.
	/// </summary>
	public void SetItemInfo(ShopProductInfo shopProduct)
	{
		// Later handlers find the product through this id instead of keeping the object.
		m_SelctUID = shopProduct.UID;

		m_ItemInfo.transform.Find("Title").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(shopProduct.ProductName);

		m_PopUpGrade.text		= BCommonStringTBL.GetStringG((uint)shopProduct.nSubTitle);	
		m_PopUpExplain.text		= BCommonStringTBL.GetStringG(shopProduct.ProductDesc);

		// Both buttons are re-enabled first because a branch below may have disabled or hidden
		// them for an earlier product.
		m_GoldBtn.SetActive(true);
		m_GoldBtn.GetComponent<UIImageButton>().isEnabled = true;

		m_CashBtn.SetActive(true);
		m_CashBtn.GetComponent<UIImageButton>().isEnabled = true;

		// The mileage rows are shown by default; only buy method 3 hides the Mileage row.
		m_ItemInfo.transform.Find("Mileage_Title").gameObject.SetActive(true);
		m_PointBtn.SetActive(false);
		m_ItemInfo.transform.Find("Mileage").gameObject.SetActive(true);

		// Method 4 shows two prices: cash in Price1 with the star sprite and gold in Price2 with
		// the gold sprite, with both buttons enabled. The format "#,##0" adds group separators, so
		// 12345 becomes "12,345" and 0 stays "0".
		if(shopProduct.BuyMethod == 4)	// 현금+보석 가격
		{
			m_ItemInfo.transform.Find("Price2").gameObject.SetActive(true);
			m_ItemInfo.transform.Find("Price2_icon").gameObject.SetActive(true);

			m_ItemInfo.transform.Find("Price1").GetComponent<UILabel>().text = shopProduct.nPriceCash[m_CurSelectItem].ToString("#,##0");
			m_ItemInfo.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_star";

			m_ItemInfo.transform.Find("Price2").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");
			m_ItemInfo.transform.Find("Price2_icon").GetComponent<UISprite>().spriteName = "NAVI_top_gold";
			
			m_GoldBtn.transform.Find("Price").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");
			m_CashBtn.transform.Find("Price").GetComponent<UILabel>().text = shopProduct.nPriceCash[m_CurSelectItem].ToString("#,##0");
		}
		else if(shopProduct.BuyMethod == 2)
		{
			// Method 2 is cash only: the gold button is disabled with its price cleared, and
			// Price1 shows the cash price.
			m_CashBtn.transform.Find("Price").GetComponent<UILabel>().text = shopProduct.nPriceCash[m_CurSelectItem].ToString("#,##0");

			m_GoldBtn.GetComponent<UIImageButton>().isEnabled = false;
			m_GoldBtn.transform.Find("Price").GetComponent<UILabel>().text = "";

			m_ItemInfo.transform.Find("Price1").GetComponent<UILabel>().text = shopProduct.nPriceCash[m_CurSelectItem].ToString("#,##0");
			m_ItemInfo.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_star";
		}
		else if(shopProduct.BuyMethod == 3) // VIP포인트
		{
			// Method 3 buys with points: the points button shows the nPriceGold value, the gold
			// button is hidden, the cash button disabled, and the Mileage row hidden.
			m_PointBtn.SetActive(true);
			m_PointBtn.transform.Find("Price").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");

			m_CashBtn.GetComponent<UIImageButton>().isEnabled = false;
			m_CashBtn.transform.Find("Price").GetComponent<UILabel>().text = "";
			m_GoldBtn.SetActive(false);

			m_ItemInfo.transform.Find("Price1").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");
			m_ItemInfo.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "vip point icon";
        
			m_ItemInfo.transform.Find("Mileage").gameObject.SetActive(false);
		}	
		else
		{
			// Any other method is gold only: the cash button is disabled and its price cleared.
			m_GoldBtn.transform.Find("Price").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");

			m_CashBtn.GetComponent<UIImageButton>().isEnabled = false;
			m_CashBtn.transform.Find("Price").GetComponent<UILabel>().text = "";

			m_ItemInfo.transform.Find("Price1").GetComponent<UILabel>().text = shopProduct.nPriceGold[m_CurSelectItem].ToString("#,##0");
			m_ItemInfo.transform.Find("Price1_icon").GetComponent<UISprite>().spriteName = "NAVI_top_gold";

		}

		// Price2 belongs only to method 4, so it is hidden for every other method.
		if(shopProduct.BuyMethod != 4)
		{
			m_ItemInfo.transform.Find("Price2").gameObject.SetActive(false);
			m_ItemInfo.transform.Find("Price2_icon").gameObject.SetActive(false);
		}

		m_ItemInfo.transform.Find("Item_icon").GetComponent<UITexture>().mainTexture = BShopTBL.GetItemIconTexture(shopProduct);
		
		// A nonzero SaleIcon shows the first ribbon with two strings and a background chosen by
		// BShopTBL.GetSaleIcon.
		if(shopProduct.SaleIcon != 0)
		{
			m_ItemInfo.transform.Find("Item_Ribbon1").gameObject.SetActive(true);
			m_ItemInfo.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_Text").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(shopProduct.SaleIconString[0]);
			m_ItemInfo.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_Text2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(shopProduct.SaleIconString[1]);
			m_ItemInfo.transform.Find("Item_Ribbon1").Find("Item_Ribbon1_BG").GetComponent<UISprite>().spriteName = BShopTBL.GetSaleIcon(shopProduct);
		
		}
		else
		{
			m_ItemInfo.transform.Find("Item_Ribbon1").gameObject.SetActive(false);
		}

		// The second ribbon follows LimitedIcon the same way, with its texts set before it is
		// shown.
		if(shopProduct.LimitedIcon != 0)
		{
			m_ItemInfo.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_Text").GetComponent<UILabel>().text  = BCommonStringTBL.GetStringG(shopProduct.LimitedString[0]);
			m_ItemInfo.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_Text2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(shopProduct.LimitedString[1]);
			m_ItemInfo.transform.Find("Item_Ribbon2").Find("Item_Ribbon2_BG").GetComponent<UISprite>().spriteName = BShopTBL.GetLimitedIcon(shopProduct);
		
			m_ItemInfo.transform.Find("Item_Ribbon2").gameObject.SetActive(true);
		}
		else
		{
			m_ItemInfo.transform.Find("Item_Ribbon2").gameObject.SetActive(false);
		}

		if(shopProduct.NewIcon == 0)
		{
			m_ItemInfo.transform.Find("NewIcon").gameObject.SetActive(false);
		}
		else
		{
			m_ItemInfo.transform.Find("NewIcon").gameObject.SetActive(true);
		}

		// A bonus of 0 for the chosen option hides the Bonus row; otherwise it reads as the bonus
		// name, " x" and the count, e.g. name + " x3".
		if(shopProduct.nBonusItem[m_CurSelectItem] == 0)
		{
			m_ItemInfo.transform.Find("Bonus").gameObject.SetActive(false);
		}
		else
		{
			m_ItemInfo.transform.Find("Bonus").gameObject.SetActive(true);
			m_ItemInfo.transform.Find("Bonus").FindChild("Bonus_Item").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(shopProduct.BonusString[m_CurSelectItem]) + " x" + shopProduct.nBonusItemCount[m_CurSelectItem].ToString();
		}

        // ItemNum needs at least three entries. A 0 entry disables that toggle with empty text;
        // otherwise category 4 shows the number and a table string, and other categories show "x"
        // and the number, e.g. "x5".
        for(int i = 0; i < 3; ++i) // 0 ~ 2
        {
            if(shopProduct.ItemNum[i] == 0)
            {
                m_ItemNum[i].isEnabled = false;
                m_ItemNum[i].Text = string.Empty;
            }
            else
            {
                // 스킬&아이템
                if(shopProduct.Category == 4)
                    m_ItemNum[i].Text = shopProduct.ItemNum[i].ToString() + " " + BCommonStringTBL.GetStringG(220747);
                else
                     m_ItemNum[i].Text = "x" + shopProduct.ItemNum[i].ToString();

                m_ItemNum[i].isEnabled = true;
            }
        }


		// Bonus mileage of the chosen option, shown beside the player's current mileage total.
		m_ItemInfo.transform.Find("Mileage").FindChild("Mileage_Item").GetComponent<UILabel>().text = shopProduct.nBonusMileage[m_CurSelectItem].ToString();
	
		m_ItemInfo.transform.Find("Mileage2").FindChild("Mileage_Item").GetComponent<UILabel>().text = GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage.ToString();
	}

	public void OnClose(GameObject go)
	{
		m_Top.SetActive(false);
	}

	/// <summary>
	/// Reads the product again by the stored id; a failed lookup logs and returns with the popup
	/// left open.
	/// </summary>
	public void OnGold(GameObject go)
	{
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo shopProduct = null;
		if(pTable.GetShopData(m_SelctUID, out shopProduct) == false)
		{
			Debug.LogError("ERROR : ShopPopUp::OnCash() Invalid Shop Data : " + m_SelctUID);
			return;
		}
		
		// If CheckGold rejects the gold price of the chosen option, the popup closes and no
		// request is sent.
		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckGold(shopProduct.nPriceGold[m_CurSelectItem]) == false)
		{
			m_Top.SetActive(false);
			
			return;
		}

		// The cast needs the current game manager to be a ShopSceneManager, or it throws
		// InvalidCastException. The request carries the product id, money type and option index.
		ShopSceneManager pGD = ( ShopSceneManager )GlobalData.GetGameManager();
		pGD.REQ_SHOP_BUY(m_SelctUID, E_GAME_MONEY_TYPE.eGM_POINT, m_CurSelectItem);
		
		m_Top.SetActive(false);
	}

	/// <summary>
	/// Same steps as OnGold, checking the cash price with CheckCash and requesting with the cash
	/// money type.
	/// </summary>
	public void OnCash(GameObject go)
	{
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo shopProduct = null;
		if(pTable.GetShopData(m_SelctUID, out shopProduct) == false)
		{
			Debug.LogError("ERROR : ShopPopUp::OnCash() Invalid Shop Data : " + m_SelctUID);
			return;
		}

		if(GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.CheckCash(shopProduct.nPriceCash[m_CurSelectItem]) == false)
		{
			m_Top.SetActive(false);
			
			
			return;
		}

		ShopSceneManager pGD = ( ShopSceneManager )GlobalData.GetGameManager();
		pGD.REQ_SHOP_BUY(m_SelctUID, E_GAME_MONEY_TYPE.eGM_CASH, m_CurSelectItem);

		m_Top.SetActive(false);
	}

    /// <summary>
    /// Each select handler stores its option index first, then redraws the popup for the stored
    /// product; if the lookup fails, the index stays changed but nothing is redrawn.
    /// </summary>
    public void Item1Select()
    {
        m_CurSelectItem = 0;
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

        ShopProductInfo shopProduct = null;
        if( pTable.GetShopData(m_SelctUID, out shopProduct) == false )
        {
            return;
        }

        SetItemInfo(shopProduct);

        SetBuyItemCount(m_CurSelectItem, shopProduct);
    }

    public void Item2Select()
    {
        m_CurSelectItem = 1;
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

        ShopProductInfo shopProduct = null;
        if(pTable.GetShopData(m_SelctUID, out shopProduct) == false)
        {
            return;
        }

        SetItemInfo(shopProduct);

        SetBuyItemCount(m_CurSelectItem, shopProduct);
    }

    public void Item3Select()
    {
        m_CurSelectItem = 2;
        
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

        ShopProductInfo shopProduct = null;

        if(pTable.GetShopData(m_SelctUID, out shopProduct) == false)
        {
            return;
        }

        SetItemInfo(shopProduct);

        SetBuyItemCount(m_CurSelectItem, shopProduct);
    }
	
	/// <summary>
	/// Buys with mileage, priced from nPriceGold of the chosen option.
	/// </summary>
	public void OnMileage(GameObject go)
	{
		BShopTBL pTable = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_SHOP_TBL) as BShopTBL;

		ShopProductInfo shopProduct = null;
		if(pTable.GetShopData(m_SelctUID, out shopProduct) == false)
		{
			Debug.LogError("ERROR : ShopPopUp::OnCash() Invalid Shop Data : " + m_SelctUID);
			return;
		}
		
		
		// A price equal to the player's mileage passes; only a higher price opens an OK popup, and
		// then this popup stays open, unlike in the gold and cash handlers.
		if( shopProduct.nPriceGold[m_CurSelectItem] > GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nMileage )
		{
			GamePopupUI.OpenPopup_Ok(new CPopupInfo_Ok( BCommonStringTBL.GetStringG(220567), BCommonStringTBL.GetStringG(220945), false, null, null));
			return;
		}

		ShopSceneManager pGD = ( ShopSceneManager )GlobalData.GetGameManager();
		pGD.REQ_SHOP_BUY(m_SelctUID, E_GAME_MONEY_TYPE.eGM_MILEAGE, m_CurSelectItem);
		
		m_Top.SetActive(false);
	}

    /// <summary>
    /// SelectItem must be 0 to 2; e.g. SelectItem 2 with ItemNum {1, 5, 10} stores 10.
    /// </summary>
    public void SetBuyItemCount(int SelectItem, ShopProductInfo nShopProductInfo)
    {
        m_CurSelectItemCount = nShopProductInfo.ItemNum[SelectItem];
    }
    public int GetBuyItemCount()
    {
        return m_CurSelectItemCount;
    }
}

/// <summary>
/// Sorts products in ascending isPopular order, e.g. values 2, 0, 1 become 0, 1, 2; equal values
/// compare as 0, leaving their order to the sort.
/// </summary>
class popularComparer : IComparer<ShopProductInfo>
{
	public int Compare(ShopProductInfo x, ShopProductInfo y)
	{
		if(x.isPopular < y.isPopular)	return  -1;
		if(x.isPopular > y.isPopular)   return   1;
		
		return 0;
	}
}
