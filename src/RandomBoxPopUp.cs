/*
 * Shows the result of opening a random box in six item slots. With several results, OnEnter plays
 * them all at once through PlayAll. With one result, three slots are shown and the player taps
 * one. PlaySelect then puts the real item in that slot and fills the other two with different
 * items from the box's reward rule. bPlay blocks further taps once a reveal starts, and the close
 * button appears only then.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles for one slot. Index 0 of ItemName and ItemCount belongs to the Default animation, index
/// 1 to Choice.
/// </summary>
public class RandomBoxItem
{
	public Animation Choice;
	public Animation Default;
	public UITexture ChoiceTexture;
	public UITexture DefaultTexture;
	public GameObject Top;
	public UILabel[] ItemName = new UILabel[2];
	public UILabel[] ItemCount = new UILabel[2];
	public RandomBoxItem ()
	{
	}
	public void Init (Transform tr)
	{
		this.Top = tr.gameObject;
		this.Default = tr.Find("CYVERA14_Eff_B_Random_box_Result_All").GetComponent<Animation>();
		this.Choice = tr.Find("CYVERA14_Eff_B_Random_box_Choice").GetComponent<Animation>();
		this.ChoiceTexture = this.Choice.transform.Find("CYVERA14_Eff_B_Random_box_Result_Icon").GetComponent<UITexture>();
		this.DefaultTexture = this.Default.transform.Find("CYVERA14_Eff_B_Random_box_Result_Icon").GetComponent<UITexture>();
		this.ItemName[0] = this.DefaultTexture.transform.Find("Name").GetComponent<UILabel>();
		this.ItemCount[0] = this.DefaultTexture.transform.Find("count").GetComponent<UILabel>();
		this.ItemName[1] = this.ChoiceTexture.transform.Find("Name").GetComponent<UILabel>();
		this.ItemCount[1] = this.ChoiceTexture.transform.Find("count").GetComponent<UILabel>();
	}
}
public class RandomBoxPopUp : MonoBehaviour
{
	private GameObject CloseBtn;
	private ItemGetRule rule;
	public UILabel Title;
	private bool bPlay;
	private int length;
	/// <summary>
	/// Parallel arrays of six, so OnEnter handles at most six results.
	/// </summary>
	private ItemInfo[] resultItem = new ItemInfo[6];
	private int[] m_ItemCount = new int[6];
	private RandomBoxItem[] m_RandomBox = new RandomBoxItem[6];
	public RandomBoxPopUp ()
	{
	}
	public void Awake ()
	{
		this.CloseBtn = base.transform.Find("CloseButton").gameObject;
		this.CloseBtn.SetActive(false);
		this.Title = base.transform.Find("Title").GetComponent<UILabel>();
		for (int i = 0; i < this.m_RandomBox.Length; i++)
		{
			this.m_RandomBox[i] = new RandomBoxItem();
			this.m_RandomBox[i].Init(base.transform.Find("Item" + (i + 1).ToString()));
		}
	}
	public void OnEnter (List<int> UIDList, List<int> CountList, uint invenUID)
	{
		this.CloseBtn.SetActive(false);
		this.bPlay = false;
		base.gameObject.SetActive(true);
		// UIDs and counts are paired by index, so CountList must be at least as long as UIDList.
		// An unknown UID logs an error and hides the popup, but the loop and the rest of OnEnter
		// still run.
		this.length = UIDList.Count;
		for (int i = 0; i < this.length; i++)
		{
			this.m_ItemCount[i] = CountList[i];
			this.resultItem[i] = BItemTBL.GetItem((uint)UIDList[i]);
			if (this.resultItem[i] == null)
			{
				Debug.LogError(string.Format("UID Not exist {0}", UIDList[i].ToString()));
				this.OnClose();
			}
		}
		// Single-item mode: slots 0 to 2 return to y 0 with animations hidden, and slots 3 to 5
		// are hidden. The reward rule of the opened box is then loaded for PlaySelect.
		if (this.length == 1)
		{
			for (int j = 0; j < 3; j++)
			{
				this.m_RandomBox[j].Choice.gameObject.SetActive(false);
				this.m_RandomBox[j].Default.gameObject.SetActive(false);
				this.m_RandomBox[j].Top.transform.localPosition = new Vector3(this.m_RandomBox[j].Top.transform.localPosition.x, 0f, 0f);
				this.m_RandomBox[j].Default.Stop();
				this.m_RandomBox[j].Top.SetActive(true);
			}
			for (int k = 3; k < 6; k++)
			{
				this.m_RandomBox[k].Top.SetActive(false);
			}
			InvenData invenData;
			// invenUID locates the opened box in the inventory, and its item's EffectValue is the
			// rule key.
			GlobalData.GetLevelManager().m_MyItemManager.FindInven(invenUID, out invenData);
			ItemInfo item = BItemTBL.GetItem(invenData.ItemUID);
			this.rule = BRuleItemGetTBL.GetRuleData(item.EffectValue);
			if (this.rule == null)
			{
				Debug.LogError(string.Format("룰테이블데이터업음UID Not exist {0}", item.EffectValue.ToString()));
				this.OnClose();
			}
			this.Title.text = BCommonStringTBL.GetStringG(1060349u);
		}
		else
		{
			this.Title.text = BCommonStringTBL.GetStringG(1060350u);
			this.PlayAll();
		}
	}
	private void PlayAll ()
	{
		this.CloseBtn.SetActive(true);
		this.bPlay = true;
		// More than three results use two rows, so the first row is raised to y 65; three or fewer
		// keep it at y 0. Example: five items put slots 0 to 2 at y 65, show slots 3 and 4, and
		// hide slot 5.
		if (this.length > 3)
		{
			for (int i = 0; i < 3; i++)
			{
				this.m_RandomBox[i].Top.transform.localPosition = new Vector3(this.m_RandomBox[i].Top.transform.localPosition.x, 65f, 0f);
			}
		}
		else
		{
			for (int j = 0; j < 3; j++)
			{
				this.m_RandomBox[j].Top.transform.localPosition = new Vector3(this.m_RandomBox[j].Top.transform.localPosition.x, 0f, 0f);
			}
		}
		for (int k = 0; k < this.m_RandomBox.Length; k++)
		{
			if (k < this.length)
			{
				this.m_RandomBox[k].Choice.gameObject.SetActive(true);
				this.m_RandomBox[k].Choice.Play();
				this.m_RandomBox[k].ChoiceTexture.mainTexture = BItemTBL.GetItemIconTexture(this.resultItem[k]);
				this.m_RandomBox[k].Default.gameObject.SetActive(false);
				this.m_RandomBox[k].ItemName[1].text = BCommonStringTBL.GetStringG(this.resultItem[k].ItemNameIndex);
				this.m_RandomBox[k].ItemCount[1].text = "x" + this.m_ItemCount[k].ToString();
				this.m_RandomBox[k].Top.SetActive(true);
			}
			else
			{
				this.m_RandomBox[k].Top.SetActive(false);
			}
		}
	}
	private void PlaySelect (int idx)
	{
		this.bPlay = true;
		this.CloseBtn.SetActive(true);
		// The tapped slot always shows the real result, resultItem[0], with its count.
		this.m_RandomBox[idx].ChoiceTexture.mainTexture = BItemTBL.GetItemIconTexture(this.resultItem[0]);
		this.m_RandomBox[idx].Choice.gameObject.SetActive(true);
		this.m_RandomBox[idx].Choice.Play();
		this.m_RandomBox[idx].ItemName[1].text = BCommonStringTBL.GetStringG(this.resultItem[0].ItemNameIndex);
		this.m_RandomBox[idx].ItemCount[1].text = "x" + this.m_ItemCount[0].ToString();
		ItemInfo item = null;
		int num = 0;
		// Each of the other two slots takes the next of the first ten rule entries whose item
		// differs from the real result, and shows that entry's num as count. num resumes the scan
		// past the previous pick, so the two slots get different entries. Example: tap slot 1 with
		// entry 0 equal to the result; slot 0 skips entry 0 and takes entry 1, then slot 2 scans
		// from entry 2.
		for (int i = 0; i < 3; i++)
		{
			if (i != idx)
			{
				ItemGetRule.GetItem getItem = this.rule.arrProbability[0];
				for (int j = num; j < 10; j++)
				{
					getItem = this.rule.arrProbability[j];
					item = BItemTBL.GetItem(getItem.ItemUID);
					if (this.resultItem[0].UID != item.UID)
					{
						num = j + 1;
						break;
					}
				}
				this.m_RandomBox[i].Default.gameObject.SetActive(true);
				this.m_RandomBox[i].Default.Play();
				this.m_RandomBox[i].ItemName[0].text = BCommonStringTBL.GetStringG(item.ItemNameIndex);
				this.m_RandomBox[i].ItemCount[0].text = "x" + getItem.num.ToString();
				this.m_RandomBox[i].DefaultTexture.mainTexture = BItemTBL.GetItemIconTexture(item);
			}
		}
	}
	/// <summary>
	/// Tap handlers for the three single-mode slots; ignored once any reveal has played.
	/// </summary>
	public void OnItem ()
	{
		if (!this.bPlay)
		{
			this.PlaySelect(0);
		}
	}
	public void OnItem2 ()
	{
		if (!this.bPlay)
		{
			this.PlaySelect(1);
		}
	}
	public void OnItem3 ()
	{
		if (!this.bPlay)
		{
			this.PlaySelect(2);
		}
	}
	public void OnClose ()
	{
		base.gameObject.SetActive(false);
	}
}
