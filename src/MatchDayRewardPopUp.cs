/*
 * Shows one granted reward: OnEnter activates the panel and fills the icon and name from the item
 * table, and OnClose only hides it again.
 */
using UnityEngine;

public class MatchDayRewardPopUp : MonoBehaviour
{
	UITexture	RewardIcon;
	UILabel		RewardName;
	public void Awake()
	{
		Transform TF = this.transform.Find("RP_Frame");
		RewardIcon = TF.Find("RewardIcon").GetComponent<UITexture>();
		RewardName = TF.Find("RewardName").GetComponent<UILabel>();
	}
	public void OnClose()
	{
		this.gameObject.SetActive(false);
	}
	public void OnEnter(int UID1, int count)
	{
		this.gameObject.SetActive(true);
		ItemInfo item = BItemTBL.GetItem((uint)UID1);
		RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(item);
		// The count is added after the item name, so a count of 3 gives the name followed by "
		// x3".
		RewardName.text = BCommonStringTBL.GetStringG(item.ItemNameIndex) + " x" + count;
	}
}
