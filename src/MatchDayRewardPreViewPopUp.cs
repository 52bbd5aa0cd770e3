/*
 * Popup that previews the ranking reward tiers. Awake caches the labels and seven toggles under
 * Frame. OnEnter shows tier 1 and the player's current rank from MatchDayManager. Each OnToggleN
 * handler re-renders tier N through UpdateRewardInfo, which compares that shared rank against the
 * tier's inclusive range.
 */
using UnityEngine;

public class MatchDayRewardPreViewPopUp : MonoBehaviour
{

	UILabel Possible;
	UILabel CurrentRank;

	UILabel CurrentSelectRankRange;
	UITexture RewardIcon;
	UILabel RewardIconCount;
	UILabel RewardItemName;
	/// <summary>
	/// Seven slots, one per OnToggle handler; Awake fills slot i from the child named Toggle(i+1),
	/// so Toggle1 lands in slot 0.
	/// </summary>
	UIToggle[] RewardToggle = new UIToggle[7];

	public void Awake()
	{
		Transform FrameTF = this.transform.Find("Frame");
		Possible = FrameTF.Find("PossibleLabel").GetComponent<UILabel>();
		CurrentRank = FrameTF.Find("CurrentRank").GetComponent<UILabel>();
		CurrentSelectRankRange = FrameTF.Find("CurrentSelectRankRange").GetComponent<UILabel>();
		RewardIcon = FrameTF.Find("RewardIcon").GetComponent<UITexture>();
		RewardIconCount = RewardIcon.transform.Find("RewardIconCount").GetComponent<UILabel>();
		RewardItemName = RewardIcon.transform.Find("RewardItemName").GetComponent<UILabel>();

		for (int i = 0; i < RewardToggle.Length; i++)
		{
			RewardToggle[i] = FrameTF.Find("Toggle" + (i + 1)).GetComponent<UIToggle>();
		}
	}

	public void OnEnter()
	{
		this.gameObject.SetActive(true);
		UpdateRewardInfo(1);

		// A rank of 0 is shown as a dash instead of a number.
		if (Singlton<MatchDayManager>.I.rank == 0)
		{
			CurrentRank.text = "-";
		}
		else
		{
			CurrentRank.text = Singlton<MatchDayManager>.I.rank.ToString();
		}
	}

	public void OnExit()
	{
		this.gameObject.SetActive(false);
	}

	void UpdateRewardInfo(int idx)
	{
		// Only the first item and count of the tier are displayed, even if the tier lists more.
		MatchDay_RewardInfo info = MatchDay_RewardTBL.GetRewardInfo(idx);

		ItemInfo item = BItemTBL.GetItem((uint)info.itemindex[0]);
		RewardIcon.mainTexture = BItemTBL.GetItemIconTexture(item);
		RewardItemName.text = BCommonStringTBL.GetStringG(item.ItemNameIndex);
		RewardIconCount.text = info.Itemnum[0].ToString();

		// Tiers 1 to 3 use a format that takes only minrank; every other tier fills both minrank
		// and maxrank into its format.
		if (idx == 1 || idx == 2 || idx == 3)
		{
			CurrentSelectRankRange.text = string.Format(BCommonStringTBL.GetStringG(1170141), info.minrank.ToString());
		}
		else
		{
			CurrentSelectRankRange.text = string.Format(BCommonStringTBL.GetStringG(1060292), info.minrank.ToString(), info.maxrank.ToString());
		}
        // Both bounds are inclusive: with minrank 4 and maxrank 10, ranks 4 and 10 both get the
        // first message and rank 11 gets the second.
        if ( info.minrank <= Singlton<MatchDayManager>.I.rank && info.maxrank >= Singlton<MatchDayManager>.I.rank )
        {
			Possible.text = BCommonStringTBL.GetStringG(220827);
		}
        else
        {
			Possible.text = BCommonStringTBL.GetStringG(220829);
		}

	}

	public void OnToggle1()
	{
		UpdateRewardInfo(1);
	}

	public void OnToggle2()
	{
		UpdateRewardInfo(2);
	}

	public void OnToggle3()
	{
		UpdateRewardInfo(3);
	}

	public void OnToggle4()
	{
		UpdateRewardInfo(4);
	}

	public void OnToggle5()
	{
		UpdateRewardInfo(5);
	}

	public void OnToggle6()
	{
		UpdateRewardInfo(6);
	}

	public void OnToggle7()
	{
		UpdateRewardInfo(7);
	}
}
