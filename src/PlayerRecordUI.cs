/*
 * Builds the pitcher and batter record lists on the result screen from one team of a finished
 * simulation. Awake finds the list groups, panels, grids and the pitcher toggle by name, then sets
 * the column titles. SetTodayPlayerRecord clears old rows, shows the pitcher tab and adds one row
 * for each player with games today, using the same prefab for both lists. Pitchers are ordered by
 * PlayerOrderCompare before ranks are written, while batters keep lineup-then-bench order. The
 * exit delegate must be set before OnExit runs, because OnExit always calls it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerRecordUI : MonoBehaviour
{
    private GameObject m_PitcherListGroup = null;
    private GameObject m_BatterListGroup = null;

    private GameObject m_PitcherListPanel = null;
    private GameObject m_PitcherListGrid = null;

    private GameObject m_BatterListPanel = null;
    private GameObject m_BatterListGrid = null;

    UIToggle TogglePitcher;
	
  	/// <summary>
  	/// Called by OnExit after this object is hidden; the result screen sets it to return to the
  	/// inning record.
  	/// </summary>
  	public  ClickDelegate exit = null;


	public void Awake()
	{
		m_PitcherListGroup = GameObject.Find("PitcherListGroup");
		m_BatterListGroup = GameObject.Find("BatterListGroup");

		m_PitcherListPanel = GameObject.Find("PitcherListPanel");
		// FindChild looks up a direct child named Grid, which holds the instantiated rows that
		// ClearPlayerRecord later removes.
		m_PitcherListGrid = m_PitcherListPanel.transform.FindChild("Grid").gameObject;

		m_BatterListPanel = GameObject.Find("BatterListPanel");
		m_BatterListGrid = m_BatterListPanel.transform.FindChild("Grid").gameObject;

        TogglePitcher = GameObject.Find("TogglePitcher").GetComponent<UIToggle>();
		
		SetPlayerListTitleText();
	}
	
	
	public void OnExit()
    {
		// Hides this view before calling exit, whose handler shows the main group again.
		gameObject.SetActive(false);
		exit();
	}
	
    /// <summary>
    /// Batter and pitcher headers share the rank, position and name strings, and only the six
    /// record columns differ. Those columns must line up with the Record1 to Record6 values that
    /// AddBatterList and AddPitcherList write.
    /// </summary>
    void SetPlayerListTitleText()
	{
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009060);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009061);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009062);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009063);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009064);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009065);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009066);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009067);
		m_BatterListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009068);

		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Rank").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009060);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Position").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009061);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Name").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009062);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record1").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009069);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record2").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009070);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record3").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009071);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record4").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009072);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record5").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009073);
		m_PitcherListGroup.transform.FindChild("PlayerRecordTitle_Record6").GetComponent<UILabel>().text = BCommonStringTBL.GetStringG(1009074);
	}

	public void OnToggleBatter()
	{
 		m_PitcherListGroup.SetActive(false);
 		m_BatterListGroup.SetActive(true);
	}
	
	public void OnTogglePither()
    {
	 	m_PitcherListGroup.SetActive(true);
	 	m_BatterListGroup.SetActive(false);
	}

	public void SetTodayPlayerRecord(AISimulationManager simul)
	{
		ClearPlayerRecord();

		OnTogglePither();
		// Setting the toggle keeps its visual state in step with the pitcher list that was just
		// shown.
		TogglePitcher.value = true;

		AISimulationTeam team = null;
		// When g_bMyHomeGround is set the team is m_Team[1], otherwise m_Team[0], matching the
		// home and away indexing used on the result screen.
		if (GlobalData.g_bMyHomeGround)
		{
			team = simul.m_Team[1];
		}
		else
		{
			team = simul.m_Team[0];
		}

		// batter record
		for (int i = 0; i < team.m_BatterLineup.Length; ++i)
		{
			// Only players whose GAMES value today is above zero get a row.
			if (team.m_BatterLineup[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
                AddBatterList(team.m_BatterLineup[i].GetPlayerCardInfo());
		}
		
		// bench record
		for (int i = 0; i < team.m_BatterSub.Length; ++i)
		{
			// Bench slots also need a positive card ID, so slots with card ID 0 or below are
			// skipped.
			if (team.m_BatterSub[i].GetPlayerCardInfo().GetCardID() > 0 &&
                team.m_BatterSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
				AddBatterList(team.m_BatterSub[i].GetPlayerCardInfo());
		}

		// pitcher record
		List<PitcherRecordSortClass> sortClass = new List<PitcherRecordSortClass>();
		bool bFound = false;
		// Substitute pitchers with games today are collected. bFound records whether m_Pitcher's
		// card is among them.
		for (int i = 0; i < team.m_PitcherSub.Length; ++i)
		{
            if (team.m_PitcherSub[i].GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0)
            {
                if (team.m_PitcherSub[i].GetPlayerCardInfo().GetCardID() == team.m_Pitcher.GetPlayerCardInfo().GetCardID())
                {
                    bFound = true;
                }

				PitcherRecordSortClass order = new PitcherRecordSortClass();
                order.Pitcher = team.m_PitcherSub[i].GetPlayerCardInfo();
				sortClass.Add(order);
			}
		}
		
		// The current pitcher is added only if it played today and its card was not already
		// collected. A card that is both m_Pitcher and in m_PitcherSub therefore appears once.
		if (team.m_Pitcher.GetPlayerCardInfo().GetTodayRecordValue(PLAYERCARD_RECORD.GAMES) > 0 &&
			bFound == false)
		{
			PitcherRecordSortClass order = new PitcherRecordSortClass();
            order.Pitcher = team.m_Pitcher.GetPlayerCardInfo();
			sortClass.Add(order);
		}

		// Sorting happens before ranks are assigned, so a pitcher's rank is its position in the
		// sorted list starting at 1.
		sortClass.Sort(new PlayerOrderCompare());
		
		for (int i = 0; i < sortClass.Count; ++i)
		{
			AddPitcherList(sortClass[i].Pitcher, i + 1);
		}

		// Runs after every row exists, so both grids lay out the full lists.
		RepositionPlayerList();
	}

	public void AddPitcherList(PlayerCard card, int order)
	{
		// Parenting through transform.parent keeps the row's world scale, so localScale is reset
		// to one afterwards to give the row unit scale inside the grid.
		GameObject item = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;
		item.transform.parent = m_PitcherListGrid.transform;
		item.transform.localScale = Vector3.one;

		// Name and position come from the base info for this card ID, while the record figures
		// come from the card's today record.
		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(card.GetCardID());

		item.transform.FindChild("Rank").GetComponent<UILabel>().text = order.ToString();
		item.transform.FindChild("Name").GetComponent<UILabel>().text = info.GetName();

		// A pitcher shows its pitching sub-position; any other main position shows its defensive
		// position string.
		if (info.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetPitcherPositionString(info.GetSubPosition());
		}
		else
		{
			item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(info.GetMainPosition());
		}

		
        // Innings pitched is derived from the OUTS count by Utility.GetInningText.
        item.transform.FindChild("Record1").GetComponent<UILabel>().text = Utility.GetInningText(card.GetTodayRecordValue(PLAYERCARD_RECORD.OUTS));
		item.transform.FindChild("Record2").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_RUNS).ToString();
		item.transform.FindChild("Record3").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_STRIKEOUTS).ToString();
		item.transform.FindChild("Record4").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_BALLS).ToString();
		item.transform.FindChild("Record5").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HITS).ToString();
		item.transform.FindChild("Record6").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.P_HOMERUN).ToString();
	}
	
	public void AddBatterList(PlayerCard card)
	{
		GameObject item = UnityEngine.Object.Instantiate(Resources.Load("UI/MLB/PlayerRecordListItem")) as GameObject;
		item.transform.parent = m_BatterListGrid.transform;
		item.transform.localScale = Vector3.one;

		BPlayerCardBaseInfo info = new BPlayerCardBaseInfo();
		info.initialize(card.GetCardID());

		// A pitcher in the batting list shows P in the rank column. Other players show their
		// batting order plus one, so a GetBattingOrder of 0 displays 1.
		if (info.GetMainPosition() == BPLAYER_DEF_POSITION.eBPDP_PITCHER)
		{
			item.transform.FindChild("Rank").GetComponent<UILabel>().text = "P";
		}
		else
		{
			int order = card.GetBattingOrder() + 1;
			item.transform.FindChild("Rank").GetComponent<UILabel>().text = order.ToString();
		}

		item.transform.FindChild("Name").GetComponent<UILabel>().text = info.GetName();
		item.transform.FindChild("Position").GetComponent<UILabel>().text = Utility.GetDefPositionString(info.GetMainPosition());

		// At-bats and hits come from the today record object, and the other four columns are read
		// by record type.
		item.transform.FindChild("Record1").GetComponent<UILabel>().text = card.GetTodayRecord().GetAB().ToString();
		item.transform.FindChild("Record2").GetComponent<UILabel>().text = card.GetTodayRecord().GetHits().ToString();
		item.transform.FindChild("Record3").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.RBI).ToString();
		item.transform.FindChild("Record4").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.RUNS).ToString();
		item.transform.FindChild("Record5").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.HOMERUN).ToString();
		item.transform.FindChild("Record6").GetComponent<UILabel>().text = card.GetTodayRecordValue(PLAYERCARD_RECORD.STEAL_SUCCESS).ToString();
	}

    public void RepositionPlayerList()
	{
		// repositionNow asks each grid to lay out its rows, and TopLeftFill is called on each
		// panel after that.
		m_PitcherListGrid.GetComponent<UIGrid>().repositionNow = true;
		m_PitcherListPanel.GetComponent<UIPanel>().TopLeftFill();

		m_BatterListGrid.GetComponent<UIGrid>().repositionNow = true;
		m_BatterListPanel.GetComponent<UIPanel>().TopLeftFill();
	}

    void ClearPlayerRecord()
	{
		// Destroy is deferred to the end of the frame, so childCount stays fixed and the index
		// loop visits every child. DetachChildren then empties the grid at once, so rows added in
		// the same frame are not mixed with the old ones.
		for (int i = 0; i < m_PitcherListGrid.transform.childCount; ++i)
		{
			UnityEngine.GameObject.Destroy(m_PitcherListGrid.transform.GetChild(i).gameObject);
		}
		m_PitcherListGrid.transform.DetachChildren();

		for (int i = 0; i < m_BatterListGrid.transform.childCount; ++i)
		{
			UnityEngine.GameObject.Destroy(m_BatterListGrid.transform.GetChild(i).gameObject);
		}
		m_BatterListGrid.transform.DetachChildren();
	}

}
