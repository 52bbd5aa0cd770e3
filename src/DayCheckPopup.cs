/*
 * Shows a 28-slot attendance calendar popup. Awake caches the label, icon and check references of
 * each numbered slot, plus one extra panel that mirrors the 28th entry, so it has to run before
 * OnEnter. OnEnter reads one month's row of the attendance table, fills every slot and checks the
 * ones up to the given day. It also keeps that day's entry in m_Current, which OnClose uses to
 * open a reward popup after hiding this one.
 */
using UnityEngine;

public class DayCheckPopup : MonoBehaviour
{
	private UILabel Day;

	private DayCheckItem[] m_Day = new DayCheckItem[28];

	private DayCheckEndItem m_EndDay;

	private BattendanceInfo m_Current;

	public void Awake()
	{
		for (int i = 0; i < this.m_Day.Length; i++)
		{
			this.m_Day[i] = default(DayCheckItem);
			// Slot names are 1-based: i = 0 finds "DayCheckItem1" and i = 27 finds
			// "DayCheckItem28". The unnumbered "DayCheckItem" under this object is the end panel,
			// and inside each slot it is the icon texture.
			Transform transform = base.transform.FindChild("DayCheckItem" + (i + 1).ToString());
			this.m_Day[i].Check = transform.FindChild("DayCheckIcon").gameObject;
			this.m_Day[i].ItemIcon = transform.FindChild("DayCheckItem").GetComponent<UITexture>();
			this.m_Day[i].Desc = transform.FindChild("DayCheckItemDesc").GetComponent<UILabel>();
			this.m_Day[i].ItemNumBg = transform.FindChild("DayCheckItemNumBg").gameObject;
			this.m_Day[i].ItemNum = this.m_Day[i].ItemNumBg.transform.FindChild("DayCheckItemNum").GetComponent<UILabel>();
		}
		Transform endDayItem = base.transform.FindChild("DayCheckItem");
		this.m_EndDay.ItemName = endDayItem.FindChild("DayCheckItemName").GetComponent<UILabel>();
		this.m_EndDay.Title = endDayItem.FindChild("DayCheckTitle").GetComponent<UILabel>();
		this.m_EndDay.Desc = endDayItem.FindChild("DayCheckItemDesc").GetComponent<UILabel>();
		this.m_EndDay.ItemIcon = endDayItem.FindChild("DayCheckItem").GetComponent<UITexture>();
		this.Day = base.transform.Find("Day").GetComponent<UILabel>();
	}

	public void OnEnter(int month, int day)
	{
		base.gameObject.SetActive(true);
		BattendanceTBL battendanceTBL = GlobalData.GetLevelManager().m_TBLManager.GetTable(TBL_NAME.eTN_BATTENDANCE_TBL) as BattendanceTBL;
		// month and day are 1-based; day must be 1..31 to stay in the table.
		this.m_Current = battendanceTBL.m_TBL[month - 1, day - 1];
		for (int i = 0; i < 28; i++)
		{
			BattendanceInfo battendanceInfo = battendanceTBL.m_TBL[month - 1, i];
			this.m_Day[i].ItemIcon.mainTexture_noUpdate = (AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + battendanceInfo.Image, "MLB_UITexture/ItemIcon/" + battendanceInfo.Image, false) as Texture);
			this.m_Day[i].Desc.text = BCommonStringTBL.GetStringG((uint)battendanceInfo.ItemDesc);
			// The current day is checked as well: with day = 5, slots 0 to 4 (days 1 to 5) show
			// the check and slots 5 to 27 hide it.
			if (i < day)
			{
				this.m_Day[i].Check.SetActive(true);
			}
			else
			{
				this.m_Day[i].Check.SetActive(false);
			}
			// A count of zero or less hides the whole count badge; num = 3 shows "x3".
			if (battendanceInfo.num > 0)
			{
				this.m_Day[i].ItemNumBg.SetActive(true);
				this.m_Day[i].ItemNum.text = "x" + battendanceInfo.num;
			}
			else
			{
				this.m_Day[i].ItemNumBg.SetActive(false);
			}
			// The last slot's entry also fills the end panel, using its second description field
			// as that panel's text.
			if (i == 27)
			{
				this.m_EndDay.ItemName.text = BCommonStringTBL.GetStringG((uint)battendanceInfo.ItemDesc);
				this.m_EndDay.Desc.text = BCommonStringTBL.GetStringG((uint)battendanceInfo.ItemDesc2);
				this.m_EndDay.ItemIcon.mainTexture_noUpdate = (AssetBundleManager.LoadAssetBundleDataNew2("AssetBundle_MLB_UITexture_" + battendanceInfo.Image, "MLB_UITexture/ItemIcon/" + battendanceInfo.Image, false) as Texture);
			}
		}
	}

	public void OnClose()
	{
		base.gameObject.SetActive(false);
		// m_Current stays null until OnEnter has run, so closing before then opens no reward
		// popup.
		if (this.m_Current != null)
		{
			// The reward popup shows the item id and count from the entry that OnEnter picked for
			// the given day.
			GamePopupUI.OpenPopup_Icon(new CPopupInfo_Icon(BCommonStringTBL.GetStringG(1019229u), (uint)this.m_Current.item, (uint)this.m_Current.num, null));
		}
	}
}
