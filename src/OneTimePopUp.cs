/*
 * Drives a one-time sale popup. OnEnter fills it from a OneTimeInfo, and the buy button checks
 * cash before asking for confirmation. A confirmed purchase hides the popup and has
 * OneTimePopUpManager send the buy request.
 */
using UnityEngine;

internal class OneTimePopUP : MonoBehaviour
{
	private OneTimeInfo m_Info;
	private UITexture m_Texture;
	private UILabel m_Desc;
	public OneTimePopUP ()
	{
	}
	public void Awake ()
	{
		// The prefab must have an OkCancel_Frame child holding Texture and Desc children; a
		// missing child throws here.
		Transform transform = base.transform.Find("OkCancel_Frame");
		this.m_Texture = transform.Find("Texture").GetComponent<UITexture>();
		this.m_Desc = transform.Find("Desc").GetComponent<UILabel>();
	}
	public void OnEnter (OneTimeInfo Info)
	{
		this.m_Info = Info;
		// Activating first makes sure Awake has cached the texture and label if the object started
		// inactive.
		base.gameObject.SetActive(true);
		this.m_Texture.mainTexture = (AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_CYVERA_UITexture_" + this.m_Info.GetImg(), "CYVERA_UITexture/OneTimePopUp/" + this.m_Info.GetImg(), false) as Texture);
		this.m_Desc.text = BCommonStringTBL.GetStringG((uint)Info.desc);
	}
	public void OnExit ()
	{
		// Closing asks for confirmation. OK hides the popup; Cancel does nothing and leaves it
		// open.
		GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1170089u), false, new UIImageButton.VoidDelegate(this.OnCloseOk), new UIImageButton.VoidDelegate(this.OnCloseCancel), null, null, null, false, false));
	}
	public void OnCloseOk (GameObject go)
	{
		base.gameObject.SetActive(false);
	}
	public void OnCloseCancel (GameObject go)
	{
	}
	public void OnBuy ()
	{
		// Compares only against locally cached cash. With too little cash the cash shop is offered
		// instead of the purchase.
		if (GlobalData.GetLevelManager().m_GameDataStorage.m_PersonalInfo.m_nCash >= this.m_Info.Buy)
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1019250u), false, new UIImageButton.VoidDelegate(this.OnBuyOk), null, null, null, null, false, false));
		}
		else
		{
			GamePopupUI.OpenPopup_OkCancel(new CPopupInfo_OkCancel(string.Empty, BCommonStringTBL.GetStringG(1019251u), false, new UIImageButton.VoidDelegate(this.OnCashShopOk), null, null, null, null, false, false));
		}
	}
	public void OnBuyOk (GameObject go)
	{
		this.OnCloseOk(null);
		Singlton<OneTimePopUpManager>.I.REQ_BUY(this.m_Info.nID);
	}
	public void OnCashShopOk (GameObject go)
	{
		GlobalUIManager.Instance.OnChargeCash();
	}
}
